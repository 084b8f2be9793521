/*
 * Each show reads the issuer's name afresh through HeaderCommand. The customer code is resolved to
 * a name when its field is left, or when a code is chosen in SCust. The Show button then fills the
 * grid from ReportInvoices with that code and the picked dates.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// Customer statement: a customer's invoices between two dates (MainCommands.ReportInvoices),
	/// each with its document type, under the issuer's name from the TANK row.
	/// </summary>
	public class Menu3 : MenuForm
	{
		private FlowLayoutPanel filterPanel;
		private Label issuer;
		private Label label1;
		private TextBox rcode;
		private Button rByCode;
		private Label rnames;
		private Label label2;
		private DateTimePicker from;
		private Label label3;
		private DateTimePicker to;
		private Button ShowBtn;
		private DataGridView grid;

		public Menu3()
			: base("Ήφαιστος - Καρτέλα Πελάτη", "Κλείσιμο")
		{
			InitializeComponent();
		}

		private void Menu3_VisibleChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			// HeaderCommand gives a new command on every access; it is disposed here.
			using (SQLiteCommand cmd = iFunc.Sql.HeaderCommand)
			using (SQLiteDataReader dr = cmd.ExecuteReader())
			{
				// With no TANK row, the issuer's name is left blank.
				issuer.Text = dr.Read() ? Convert.ToString(dr["NAME"]) : string.Empty;
			}
		}

		private void LoadNames(IDataReader dr)
		{
			// Null columns come back as DBNull, whose text is empty, so a missing name leaves
			// extra spaces rather than an error.
			rnames.Text = string.Format("{0} {1} {2}", dr["SURNAME"], dr["NAME"], dr["FATHERNAME"]);
		}

		private void rcode_Leave(object sender, EventArgs e)
		{
			// An unknown code blanks the name, so a name never stays beside a code it does not
			// belong to.
			if (!iFunc.LoadCustomerFromDB(rcode.Text.Trim(), LoadNames))
				rnames.Text = string.Empty;
		}

		private void rByCode_Click(object sender, EventArgs e)
		{
			using (SCust scust = new SCust(true, rcode.Text.Trim()))
			{
				if (scust.ShowDialog(this) == DialogResult.OK)
				{
					rcode.Text = scust.SelectedCode;
					// Same lookup as leaving the field.
					rcode_Leave(rcode, EventArgs.Empty);
				}
			}
		}

		private void ShowBtn_Click(object sender, EventArgs e)
		{
			// The range runs from the first day's midnight to the last second of the last day, so
			// invoices of both end days are listed.
			SQLiteCommand cmd = iFunc.Sql.ReportInvoices;
			// The code goes to the query trimmed, as typed, whether or not it matched a customer.
			cmd.Parameters["CODE"].Value = rcode.Text.Trim();
			cmd.Parameters["FROM"].Value = from.Value.Date;
			cmd.Parameters["TO"].Value = to.Value.Date + iFunc.ts235959;
			DataTable dt = new DataTable();
			new SQLiteDataAdapter(cmd).Fill(dt);
			grid.DataSource = dt;
		}

		private void InitializeComponent()
		{
			this.filterPanel = new FlowLayoutPanel();
			this.issuer = new Label();
			this.label1 = new Label();
			this.rcode = new TextBox();
			this.rByCode = new Button();
			this.rnames = new Label();
			this.label2 = new Label();
			this.from = new DateTimePicker();
			this.label3 = new Label();
			this.to = new DateTimePicker();
			this.ShowBtn = new Button();
			this.grid = new DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.filterPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// filterPanel
			// 
			this.filterPanel.Controls.Add(this.issuer);
			this.filterPanel.Controls.Add(this.label1);
			this.filterPanel.Controls.Add(this.rcode);
			this.filterPanel.Controls.Add(this.rByCode);
			this.filterPanel.Controls.Add(this.rnames);
			this.filterPanel.Controls.Add(this.label2);
			this.filterPanel.Controls.Add(this.from);
			this.filterPanel.Controls.Add(this.label3);
			this.filterPanel.Controls.Add(this.to);
			this.filterPanel.Controls.Add(this.ShowBtn);
			this.filterPanel.SetFlowBreak(this.issuer, true);
			this.filterPanel.SetFlowBreak(this.rnames, true);
			this.filterPanel.Dock = DockStyle.Top;
			this.filterPanel.Name = "filterPanel";
			this.filterPanel.Size = new Size(1008, 100);
			this.filterPanel.TabIndex = 0;
			// 
			// issuer
			// 
			this.issuer.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
			this.issuer.Name = "issuer";
			this.issuer.Size = new Size(1000, 25);
			// 
			// label1
			// 
			this.label1.Name = "label1";
			this.label1.Size = new Size(150, 25);
			this.label1.Text = "Κωδικός πελάτη";
			// 
			// rcode
			// 
			this.rcode.Name = "rcode";
			this.rcode.Size = new Size(150, 24);
			this.rcode.TabIndex = 1;
			this.rcode.Leave += new EventHandler(this.rcode_Leave);
			// 
			// rByCode
			// 
			this.rByCode.Name = "rByCode";
			this.rByCode.Size = new Size(42, 23);
			this.rByCode.TabIndex = 2;
			this.rByCode.Text = "...";
			this.rByCode.UseVisualStyleBackColor = true;
			this.rByCode.Click += new EventHandler(this.rByCode_Click);
			// 
			// rnames
			// 
			this.rnames.Name = "rnames";
			this.rnames.Size = new Size(500, 25);
			// 
			// label2
			// 
			this.label2.Name = "label2";
			this.label2.Size = new Size(120, 25);
			this.label2.Text = "Από";
			// 
			// from
			// 
			this.from.Format = DateTimePickerFormat.Short;
			this.from.Name = "from";
			this.from.Size = new Size(121, 24);
			this.from.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Name = "label3";
			this.label3.Size = new Size(60, 25);
			this.label3.Text = "Έως";
			// 
			// to
			// 
			this.to.Format = DateTimePickerFormat.Short;
			this.to.Name = "to";
			this.to.Size = new Size(121, 24);
			this.to.TabIndex = 4;
			// 
			// ShowBtn
			// 
			this.ShowBtn.Name = "ShowBtn";
			this.ShowBtn.Size = new Size(140, 30);
			this.ShowBtn.TabIndex = 5;
			this.ShowBtn.Text = "Εμφάνιση";
			this.ShowBtn.UseVisualStyleBackColor = true;
			this.ShowBtn.Click += new EventHandler(this.ShowBtn_Click);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.TabIndex = 6;
			// 
			// Menu3
			// 
			this.AddBody(this.filterPanel);
			this.AddBody(this.grid);
			this.Name = "Menu3";
			this.VisibleChanged += new EventHandler(this.Menu3_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.filterPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
