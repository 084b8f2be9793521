/*
 * Keeps the form's fields and the chosen delivery in step with the DELIVERIES table. A click on
 * the list loads one delivery into the fields and sets dlvid, while leaving the code field loads
 * only the customer's details. Insert, amend and delete each pass DoChecks first. UpdateDB then
 * runs the matching iFunc.Sql command in a transaction and, on commit, clears the fields and
 * reloads the list. On each show the form records itself in Main's dShown flag and hides the
 * invoice and customer screens when Main's flags mark them as shown.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.bratanix.Properties;

namespace com.bratanix
{
	/// <summary>
	/// Deliveries (orders) not yet invoiced: entered, amended and deleted here through the
	/// delivery commands of MainCommands, and handed to the invoice screen with SetDlvId.
	/// </summary>
	public class DeliveriesN : Form
	{
		const string STR_dAlreadyExists = "Η καταχώρηση δεν πραγματοποιήθηκε. Υπάρχει ήδη παραγγελία του πελάτη την ίδια ημερομηνία και ώρα.";
		const string STR_dNotSelected = "Δεν έχει επιλεγεί παραγγελία από τη λίστα.";
		const string STR_dNoCustomer = "Ο Κωδικός πελάτη δεν υπάρχει στη βάση.";

		private bool first2 = true;
		/// <summary>
		/// Whether the code in dcode matched a customer when last looked up. ClearFields resets it,
		/// and DoChecks refuses insert, amend and invoicing while it is false.
		/// </summary>
		private bool cexisted;
		/// <summary>The delivery loaded from the list, -1 for none.</summary>
		private int dlvid = -1;
		private Main m;

		private InvoiceN invform = null;
		public InvoiceN InvForm
		{
			get
			{
				// Taken from Main on first use and kept, so this screen always works with Main's
				// own invoice screen rather than a new one.
				if (invform == null)
					invform = (iFunc.Main as Main).invform;
				return invform;
			}
		}

		private CustomersN custform = null;
		public CustomersN CustForm
		{
			get
			{
				if (custform == null)
					custform = (iFunc.Main as Main).custform;
				return custform;
			}
		}

		private FlowLayoutPanel fieldPanel;
		private Label label1;
		private TextBox dcode;
		private Button dByCode;
		private Label label2;
		private TextBox dsurname;
		private Label label3;
		private TextBox dname;
		private Label label4;
		private TextBox dfname;
		private Label label5;
		private TextBox daddr;
		private Label label6;
		private TextBox darea;
		private Label label7;
		private TextBox dcity;
		private Label label8;
		private TextBox dzip;
		private Label label9;
		private NumericUpDown dqua;
		private Label label10;
		private NumericUpDown dprice;
		private Label label11;
		private DateTimePicker ddate;
		private MaskedTextBox dtime;
		private Label label12;
		private TextBox dcomment;
		private Button dReset;
		private Button dInsBtn;
		private Button dAmeBtn;
		private Button dDelBtn;
		private Button dInvoice;
		private DataGridView list;
		private FlowLayoutPanel ButtonPanel;
		private Button Cancel;
		private Button CustBtn;
		private Button InvBtn;

		public DeliveriesN()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The deliveries not yet executed, by date.
		/// </summary>
		private void RefreshList()
		{
			DataTable dt = new DataTable();
			using (SQLiteDataAdapter da = new SQLiteDataAdapter(
				"SELECT DLVID AS [Α/Α],DLVDATE AS [Ημερομηνία],CODE AS [Κωδικός],SURNAME AS [Επώνυμο/-μία]," +
				"NAME AS [Όνομα],QUA AS [Ποσότητα (lt)],PRICE AS [Τιμή (€)] FROM DELIVERIES " +
				"WHERE EXECUTED IS NULL OR EXECUTED<>1 ORDER BY DLVDATE", iFunc.DB))
			{
				da.Fill(dt);
			}
			list.DataSource = dt;
		}

		private void ClearFields()
		{
			// With dlvid at -1, DoChecks refuses amend, delete and invoicing until a row of the
			// list is loaded again.
			dlvid = -1;
			cexisted = false;
			dcode.Text = dsurname.Text = dname.Text = dfname.Text = daddr.Text = darea.Text = dcity.Text
				= dzip.Text = dcomment.Text = string.Empty;
			dqua.Value = 0;
			dprice.Value = 0;
			DateTime dt = DateTime.Now;
			ddate.Value = dt.Date;
			// HHmm gives four digits, such as 0930 at half past nine, which the 90:00 mask shows
			// as 09:30 for DeliveryDate to parse.
			dtime.Text = dt.ToString("HHmm");
			dcode.Focus();
		}

		private void LoadCustomer(IDataReader dr)
		{
			dcode.Text = Convert.ToString(dr["CODE"]);
			dsurname.Text = Convert.ToString(dr["SURNAME"]);
			dname.Text = Convert.ToString(dr["NAME"]);
			dfname.Text = Convert.ToString(dr["FATHERNAME"]);
			daddr.Text = Convert.ToString(dr["ADDRESS"]);
			darea.Text = Convert.ToString(dr["AREA"]);
			dcity.Text = Convert.ToString(dr["CITY"]);
			dzip.Text = Convert.ToString(dr["ZIP"]);
		}

		private void LoadFields(IDataReader dr)
		{
			dlvid = Convert.ToInt32(dr["DLVID"]);
			LoadCustomer(dr);
			dqua.Value = iFunc.SafeReadDecimal(dr, "QUA");
			dprice.Value = iFunc.SafeReadDecimal(dr, "PRICE");
			DateTime dt = Convert.ToDateTime(dr["DLVDATE"]);
			ddate.Value = dt.Date;
			dtime.Text = dt.ToString("HHmm");
			// COMMENT is read back as the UTF-8 bytes LoadParameters writes; a value that is not a
			// byte array, such as a null, shows as empty.
			byte[] comment = dr["COMMENT"] as byte[];
			dcomment.Text = comment == null ? string.Empty : Encoding.UTF8.GetString(comment);
			// A null callback only checks that the code exists, so the customer details stored
			// with the delivery stay as loaded and are not replaced by the current customer
			// record.
			cexisted = iFunc.LoadCustomerFromDB(dcode.Text, null);
		}

		private void LoadParameters(SQLiteParameterCollection p)
		{
			p["CODE"].Value = dcode.Text.Trim();
			p["SURNAME"].Value = dsurname.Text.Trim();
			p["NAME"].Value = dname.Text.Trim();
			p["FATHERNAME"].Value = dfname.Text.Trim();
			p["ADDRESS"].Value = daddr.Text.Trim();
			p["AREA"].Value = darea.Text.Trim();
			p["CITY"].Value = dcity.Text.Trim();
			p["ZIP"].Value = dzip.Text.Trim();
			p["QUA"].Value = dqua.Value;
			p["PRICE"].Value = dprice.Value;
			p["DLVDATE"].Value = DeliveryDate;
			// Stored as the customers screen stores its comment, UTF-8 bytes.
			p["COMMENT"].Value = Encoding.UTF8.GetBytes(dcomment.Text.Trim());
		}

		private DateTime DeliveryDate
		{
			// The picker's date at midnight plus the masked time: a date with 09:30 in dtime gives
			// that date at 09:30. TimeSpan.Parse throws on a time that does not parse, and
			// DoChecks and UpdateDB catch that.
			get { return ddate.Value.Date + TimeSpan.Parse(dtime.Text); }
		}

		/// <summary>
		/// Runs one delivery command in its own transaction, as the customers screen does, and
		/// refreshes the list after a commit.
		/// </summary>
		private bool UpdateDB(Function func, SQLiteCommand cmd)
		{
			SQLiteTransaction trn = null;
			try
			{
				// Delete needs only the key. An insert has no DLVID yet, so the key is set only
				// for amend and delete.
				if (func != Function.Delete)
					LoadParameters(cmd.Parameters);
				if (func != Function.New)
					cmd.Parameters["DLVID"].Value = dlvid;
				// An exception before this line, such as a bad time in LoadParameters, leaves trn
				// null, so the catch rolls back only a transaction that was actually begun.
				cmd.Transaction = trn = iFunc.DB.BeginTransaction();
				cmd.ExecuteNonQuery();
				trn.Commit();
			}
			catch (Exception ex)
			{
				if (trn != null)
					trn.Rollback();
				MessageBox.Show(ex.Message, Application.ProductName);
				return false;
			}
			// Clearing resets dlvid before the reload, so the next amend, delete or invoice needs
			// a fresh choice from the list.
			ClearFields();
			RefreshList();
			return true;
		}

		private bool DoChecks(Function func)
		{
			string msg = null;
			// The checks run in order and only the first failure is shown. Amend and delete need a
			// loaded delivery, and insert and amend need a known customer. Insert also refuses a
			// second delivery for the same customer at the same DeliveryDate, as counted by
			// CountDelivery.
			if (func != Function.New && dlvid < 0)
				msg = STR_dNotSelected;
			else if (func != Function.Delete && !cexisted)
				msg = STR_dNoCustomer;
			else if (func == Function.New)
			{
				try
				{
					SQLiteCommand cmd = iFunc.Sql.CountDelivery;
					SQLiteParameterCollection p = cmd.Parameters;
					p["DLVDATE"].Value = DeliveryDate;
					p["SURNAME"].Value = dsurname.Text.Trim();
					p["NAME"].Value = dname.Text.Trim();
					p["FATHERNAME"].Value = dfname.Text.Trim();
					p["CODE"].Value = dcode.Text.Trim();
					if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
						msg = STR_dAlreadyExists;
				}
				catch (Exception ex)
				{
					// A time that does not parse, as in the invoice screen.
					msg = ex.Message;
				}
			}
			if (msg != null)
				MessageBox.Show(msg, Resources1.STR_ValidityCheck);
			return msg == null;
		}

		private void dInsBtn_Click(object sender, EventArgs e)
		{
			if (DoChecks(Function.New))
				UpdateDB(Function.New, iFunc.Sql.InsertDelivery);
		}

		private void dAmeBtn_Click(object sender, EventArgs e)
		{
			if (DoChecks(Function.Amend))
				UpdateDB(Function.Amend, iFunc.Sql.UpdateDelivery);
		}

		private void dDelBtn_Click(object sender, EventArgs e)
		{
			// The confirmation is asked only after the checks pass.
			if (DoChecks(Function.Delete) && DialogResult.Yes == iFunc.ConfirmDeletion())
				UpdateDB(Function.Delete, iFunc.Sql.DeleteDelivery);
		}

		private void dReset_Click(object sender, EventArgs e)
		{
			ClearFields();
		}

		/// <summary>
		/// Hands the loaded delivery to the invoice screen, which takes it on its next reset.
		/// </summary>
		private void dInvoice_Click(object sender, EventArgs e)
		{
			// Amend's checks require both a loaded delivery and a known customer before it is
			// handed on.
			if (!DoChecks(Function.Amend)) return;
			InvForm.SetDlvId(dlvid);
			InvForm.Show(iFunc.Main);
		}

		private void list_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A click on the header row gives a row index of -1.
			if (e.RowIndex < 0) return;
			SQLiteCommand cmd = iFunc.Sql.SelectDelivery;
			// Cells[0] is the DLVID column, the first in RefreshList's SELECT.
			cmd.Parameters["DLVID"].Value = Convert.ToInt32(list.Rows[e.RowIndex].Cells[0].Value);
			using (SQLiteDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow))
			{
				if (dr.Read())
					LoadFields(dr);
			}
		}

		private void dcode_Leave(object sender, EventArgs e)
		{
			cexisted = iFunc.LoadCustomerFromDB(dcode.Text.Trim(), LoadCustomer);
		}

		private void Find_Click(object sender, EventArgs e)
		{
			using (SCust scust = new SCust(true, dcode.Text.Trim()))
			{
				if (scust.ShowDialog(this) == DialogResult.OK)
				{
					dcode.Text = scust.SelectedCode;
					// Runs the same lookup as leaving the field, filling the customer fields and
					// setting cexisted.
					dcode_Leave(dcode, EventArgs.Empty);
				}
			}
		}

		private void CustBtn_Click(object sender, EventArgs e)
		{
			CustForm.Show(iFunc.Main);
		}

		private void InvBtn_Click(object sender, EventArgs e)
		{
			InvForm.Show(iFunc.Main);
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		void DeliveriesN_FormClosing(object sender, FormClosingEventArgs e)
		{
			iFunc.OnFormClosing(sender, e);
		}

		/// <summary>
		/// The list is read afresh on every show; the fields are cleared only on the first, so a
		/// delivery being edited survives switching screens.
		/// </summary>
		void DeliveriesN_VisibleChanged(object sender, EventArgs e)
		{
			if (m == null)
				m = iFunc.Main as Main;
			// Main keeps one flag per screen. This screen sets its own and hides the other two
			// when theirs show them as up.
			m.dShown = Visible;
			if (Visible)
			{
				RefreshList();
				if (first2)
				{
					ClearFields();
					first2 = false;
				}
				if (m.iShown)
					InvForm.Hide();
				if (m.cShown)
					CustForm.Hide();
				BringToFront();
			}
		}

		/// <summary>
		/// The fields sit in a FlowLayoutPanel, so only size and tab order place each control here,
		/// and SetFlowBreak ends the rows.
		/// </summary>
		private static void Field(Control c, int tabIndex, int width)
		{
			c.Size = new Size(width, 24);
			c.TabIndex = tabIndex;
		}

		private static void Caption(Label l, string text)
		{
			l.Size = new Size(110, 25);
			l.Text = text;
		}

		private static void ActionButton(Button b, string text, EventHandler click)
		{
			b.Size = new Size(140, 45);
			b.Text = text;
			b.UseVisualStyleBackColor = true;
			b.Click += click;
		}

		private void InitializeComponent()
		{
			this.fieldPanel = new FlowLayoutPanel();
			this.label1 = new Label();
			this.dcode = new TextBox();
			this.dByCode = new Button();
			this.label2 = new Label();
			this.dsurname = new TextBox();
			this.label3 = new Label();
			this.dname = new TextBox();
			this.label4 = new Label();
			this.dfname = new TextBox();
			this.label5 = new Label();
			this.daddr = new TextBox();
			this.label6 = new Label();
			this.darea = new TextBox();
			this.label7 = new Label();
			this.dcity = new TextBox();
			this.label8 = new Label();
			this.dzip = new TextBox();
			this.label9 = new Label();
			this.dqua = new NumericUpDown();
			this.label10 = new Label();
			this.dprice = new NumericUpDown();
			this.label11 = new Label();
			this.ddate = new DateTimePicker();
			this.dtime = new MaskedTextBox();
			this.label12 = new Label();
			this.dcomment = new TextBox();
			this.dReset = new Button();
			this.dInsBtn = new Button();
			this.dAmeBtn = new Button();
			this.dDelBtn = new Button();
			this.dInvoice = new Button();
			this.list = new DataGridView();
			this.ButtonPanel = new FlowLayoutPanel();
			this.Cancel = new Button();
			this.CustBtn = new Button();
			this.InvBtn = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dqua)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dprice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
			this.fieldPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// fieldPanel
			// 
			this.fieldPanel.BackColor = Color.Transparent;
			this.fieldPanel.Controls.AddRange(new Control[] {
				this.label1, this.dcode, this.dByCode, this.label2, this.dsurname, this.label3, this.dname,
				this.label4, this.dfname, this.label5, this.daddr, this.label6, this.darea, this.label7, this.dcity,
				this.label8, this.dzip, this.label9, this.dqua, this.label10, this.dprice, this.label11, this.ddate,
				this.dtime, this.label12, this.dcomment, this.dReset, this.dInsBtn, this.dAmeBtn, this.dDelBtn,
				this.dInvoice });
			this.fieldPanel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
			this.fieldPanel.Location = new Point(20, 20);
			this.fieldPanel.Name = "fieldPanel";
			this.fieldPanel.Size = new Size(460, 470);
			this.fieldPanel.TabIndex = 0;
			Caption(this.label1, "Κωδικός πελάτη");
			Field(this.dcode, 0, 222);
			this.dcode.Name = "dcode";
			this.dcode.Leave += new EventHandler(this.dcode_Leave);
			this.dByCode.Name = "dByCode";
			this.dByCode.Size = new Size(42, 23);
			this.dByCode.TabIndex = 1;
			this.dByCode.Text = "...";
			this.dByCode.UseVisualStyleBackColor = true;
			this.dByCode.Click += new EventHandler(this.Find_Click);
			Caption(this.label2, "Επώνυμο/-μία");
			Field(this.dsurname, 2, 300);
			Caption(this.label3, "Όνομα");
			Field(this.dname, 3, 300);
			Caption(this.label4, "Πατρώνυμο");
			Field(this.dfname, 4, 300);
			Caption(this.label5, "Οδός");
			Field(this.daddr, 5, 300);
			Caption(this.label6, "Περιοχή");
			Field(this.darea, 6, 300);
			Caption(this.label7, "Πόλη");
			Field(this.dcity, 7, 300);
			Caption(this.label8, "Τ.Κ.");
			Field(this.dzip, 8, 104);
			Caption(this.label9, "Ποσότητα (lt)");
			Field(this.dqua, 9, 120);
			this.dqua.DecimalPlaces = 3;
			this.dqua.Maximum = 999999;
			this.dqua.Name = "dqua";
			Caption(this.label10, "Τιμή (€)");
			Field(this.dprice, 10, 97);
			this.dprice.DecimalPlaces = 2;
			this.dprice.Maximum = 9999;
			this.dprice.Name = "dprice";
			Caption(this.label11, "Ημερομηνία");
			Field(this.ddate, 11, 121);
			this.ddate.Format = DateTimePickerFormat.Short;
			Field(this.dtime, 12, 46);
			this.dtime.Mask = "90:00";
			this.dtime.ValidatingType = typeof(DateTime);
			Caption(this.label12, "Σχόλιο");
			Field(this.dcomment, 13, 300);
			this.fieldPanel.SetFlowBreak(this.dzip, true);
			this.fieldPanel.SetFlowBreak(this.dprice, true);
			this.fieldPanel.SetFlowBreak(this.dtime, true);
			this.fieldPanel.SetFlowBreak(this.dcomment, true);
			ActionButton(this.dReset, "Καθάρισμα", new EventHandler(this.dReset_Click));
			ActionButton(this.dInsBtn, "Καταχώρηση", new EventHandler(this.dInsBtn_Click));
			ActionButton(this.dAmeBtn, "Διόρθωση", new EventHandler(this.dAmeBtn_Click));
			ActionButton(this.dDelBtn, "Διαγραφή", new EventHandler(this.dDelBtn_Click));
			ActionButton(this.dInvoice, "Τιμολόγηση", new EventHandler(this.dInvoice_Click));
			// 
			// list
			// 
			this.list.AllowUserToAddRows = false;
			this.list.AllowUserToDeleteRows = false;
			this.list.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.list.Location = new Point(490, 20);
			this.list.MultiSelect = false;
			this.list.Name = "list";
			this.list.ReadOnly = true;
			this.list.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.list.Size = new Size(500, 470);
			this.list.TabIndex = 1;
			this.list.CellClick += new DataGridViewCellEventHandler(this.list_CellClick);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.BackColor = Color.Transparent;
			this.ButtonPanel.Controls.Add(this.Cancel);
			this.ButtonPanel.Controls.Add(this.CustBtn);
			this.ButtonPanel.Controls.Add(this.InvBtn);
			this.ButtonPanel.Location = new Point(70, 500);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new Size(857, 50);
			this.ButtonPanel.TabIndex = 2;
			ActionButton(this.Cancel, "Επιστροφή", new EventHandler(this.Cancel_Click));
			this.Cancel.Size = new Size(180, 45);
			ActionButton(this.CustBtn, "Συναλλασσόμενοι", new EventHandler(this.CustBtn_Click));
			this.CustBtn.Size = new Size(280, 45);
			ActionButton(this.InvBtn, "Έκδοση Στοιχείων", new EventHandler(this.InvBtn_Click));
			this.InvBtn.Size = new Size(280, 45);
			// 
			// DeliveriesN
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new Size(1008, 562);
			this.Controls.Add(this.fieldPanel);
			this.Controls.Add(this.list);
			this.Controls.Add(this.ButtonPanel);
			this.DoubleBuffered = true;
			this.Name = "DeliveriesN";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Ήφαιστος - Παραγγελίες";
			this.VisibleChanged += new EventHandler(this.DeliveriesN_VisibleChanged);
			this.FormClosing += new FormClosingEventHandler(this.DeliveriesN_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dqua)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dprice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
			this.fieldPanel.ResumeLayout(false);
			this.fieldPanel.PerformLayout();
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
