/*
 * Windows Forms screen for entering, amending, deleting and printing single-line invoices kept in
 * a SQLite database. Each time the form is shown it resets its state, binds the invoice-type and
 * payment combos, reads defaults from the TANK row and clears the fields. Choosing a type fills in
 * the series and the next number. Leaving the number box, or picking from the day list, loads a
 * stored invoice and switches the buttons from insert to amend mode. An insert runs the type
 * counter update, the invoice insert and the optional delivery mark in one transaction. Printing
 * saves the form first, then fills a flex template from the stored row and sends it to a port as
 * text or to the browser printer as HTML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using com.bratanix.Properties;

namespace com.bratanix
{
	/// <summary>
	/// Holds one invoice at a time. The InvoiceExisted flag decides whether Insert or Amend is
	/// shown, and linv keeps the key of the row those buttons act on.
	/// </summary>
	public class InvoiceN : System.Windows.Forms.Form
	{
		#region | Class Variables |

		/// <summary>
		/// RowFilter for the MENUREF view, keeping only the rows that feed the payment-method
		/// combo.
		/// </summary>
		private const string STR_PAYMENTS = "TYP=1";
		private const string STR_iAlreadyExists = "Η καταχώρηση δεν πραγματοποιήθηκε. Υπάρχει ήδη εγγραφή στη βάση.";
		private const string STR_iNotExists = "Δεν έγινε διόρθωση. To παραστατικό δεν υπάρχει στη βάση.";
		private const string STR_iNotExists2 = "Δεν έγινε διαγραφή. Το παραστατικό δεν υπάρχει στη βάση.";

		/// <summary>
		/// Both forms are taken from Main on first use by DlvForm and CustForm, then reused.
		/// </summary>
		private DeliveriesN dlvform;
		private CustomersN custform;
		private Main m;

		private string cur_code;
		private string cur_surname;

		private string sdesc;
		private string port;
		private string flexpath;

		private bool cexisted;
		private bool iexisted;

		/// <summary>
		/// Key of the invoice the form is bound to; refid 0 marks a just-inserted row, which
		/// read_invoice_data resolves to the highest REFID.
		/// </summary>
		private LoadedInvoice linv;

		/// <summary>
		/// oldnr keeps the ENTYPA counter of the selected type, and the number offered is oldnr +
		/// 1. minefk is written as EFK on every insert and amend.
		/// </summary>
		private decimal oldnr;
		private decimal minefk;
		private decimal maxefk;
		
		private int answerid;
		private int entyp_rowid;
		/// <summary>
		/// Delivery hand-off pair. Index 0 holds a delivery waiting to be loaded by Reset_Click
		/// (set through SetDlvId), and index 1 holds the delivery now on the form, which WriteRec
		/// marks as executed; -1 means none.
		/// </summary>
		int[] dlvid = new int[] { -1, -1 };

		int payid;
		/// <summary>
		/// PARAST_KIND of the selected type; when it is negative, quantity and value are stored
		/// negated and shown positive.
		/// </summary>
		int pkind;
		/// <summary>
		/// False when the customer has NOVAT set or a loaded invoice was stored with zero VATPERC;
		/// LoadParameters then writes VATPERC 0.
		/// </summary>
		bool hasVat;
		bool saved;		// set by AfterSuccess, read by PrtBtn_Click
		/// <summary>
		/// directprn, port and flexpath come from the TANK row and choose how PrtBtn_Click prints,
		/// and from which folder.
		/// </summary>
		bool directprn;
		decimal tprice;		// ΤΙΜΗ στον πίνακα TANK
		int transportcode;
		decimal vatperc;
		DayInv di = new DayInv(0, DateTime.MinValue, DateTime.MaxValue);

		#endregion

		#region | Properties |

		public CustomersN CustForm
		{
			get
			{
				if (custform == null)
				{
					custform = (iFunc.Main as Main).custform;
				}
				return custform;
			}
		}

		/// <summary>
		/// di starts non-null, so this returns the form's own DayInv unless the field has been
		/// cleared, in which case Main's instance is used.
		/// </summary>
		public DayInv DayInvoices
		{
			get
			{
				if (di == null)
				{
					di = (iFunc.Main as Main).di;
				}
				return di;
			}
		}

		public bool InvoiceExisted
		{
			get { return iexisted; }
			// The chained assignment stores the flag, shows and enables Amend when it is true and
			// shows Insert only when it is false. Insert and Print are enabled when either an
			// invoice or a known customer is on the form.
			set
			{
				InsBtn.Visible = !(AmeBtn.Visible = AmeBtn.Enabled = iexisted = value);
				InsBtn.Enabled = PrtBtn.Enabled = iexisted || CustomerExisted;
				// A sent invoice answered No keeps Delete off for that load only.
				DelBtn.Enabled = true;
			}
		}

		public bool CustomerExisted
		{
			get { return cexisted; }
			// While no invoice is loaded, a known customer is what enables Insert and Print; with
			// an invoice loaded the buttons stay as InvoiceExisted left them.
			set
			{
				cexisted = value;
				if (!InvoiceExisted) InsBtn.Enabled = PrtBtn.Enabled = cexisted;
			}
		}

		#endregion

		#region | Methods |

		/// <summary>
		/// Runs each time the form becomes visible. The combos must be bound and the TANK row read
		/// before the reset click, because Reset_Click selects index 0 in both combos and copies
		/// tprice into the price field.
		/// </summary>
		void iInit()
		{
			cur_code = null;
			cur_surname = null;
			sdesc = null;
			cexisted = false;
			iexisted = false;
			linv = new LoadedInvoice();
			oldnr = minefk = maxefk = vatperc = 0m;
			answerid = entyp_rowid = payid = pkind = 0;
			hasVat = true;
			directprn = false;
			port = null;
			iPrepareCombos();
			iFunc.GetTank(LoadTankFields, null);
			ireset.PerformClick();
		}

		/// <summary>
		/// ENTYPA rows feed the type combo directly, and MENUREF rows feed the payment combo
		/// through a view filtered by STR_PAYMENTS; both combos show DESCR and yield ID.
		/// </summary>
		void iPrepareCombos()
		{
			DataTable dt1 = null, dt2 = null;
			SQLiteDataAdapter sqlda = null;
			SQLiteDataAdapter sqlda2 = null;
			DataView dv1 = null;

			dt1 = new DataTable();
			sqlda = new SQLiteDataAdapter("SELECT * FROM ENTYPA", iFunc.DB);
			new SQLiteCommandBuilder(sqlda);
			sqlda.Fill(dt1);
			invtyp.DataSource = dt1;

			dt2 = new DataTable();
			sqlda2 = new SQLiteDataAdapter("SELECT * FROM MENUREF", iFunc.DB);
			new SQLiteCommandBuilder(sqlda2);
			sqlda2.Fill(dt2);
			dv1 = new DataView(dt2);
			dv1.RowFilter = STR_PAYMENTS;
			pay.DataSource = dv1;								// payments per client

			invtyp.DisplayMember = pay.DisplayMember = "DESCR";	// displayed field
			invtyp.ValueMember = pay.ValueMember = "ID";		// value field
		}

		/// <summary>
		/// Callback for iFunc.GetTank that copies the TANK defaults. A DIRECTPRINT other than 0
		/// selects plain-text printing to PRINTPORT; otherwise the HTML template is printed through
		/// a browser control.
		/// </summary>
		private void LoadTankFields(IDataReader dr)
		{
			transportcode = Convert.ToInt32(dr["TRANSPORTCODE"]);
			transport.Text = Convert.ToString(dr["TRANSPORT"]);
			transportid.Text = Convert.ToString(dr["TRANSPORTID"]);
			vatperc = iFunc.SafeReadDecimal(dr, "VATPERC");
			minefk = iFunc.SafeReadDecimal(dr, "MINFACTOR");
			maxefk = iFunc.SafeReadDecimal(dr, "MAXFACTOR");
			tprice = iFunc.SafeReadDecimal(dr, "PRICE");

			directprn = (Convert.ToSByte(dr["DIRECTPRINT"]) != 0);
			port = Convert.ToString(dr["PRINTPORT"]);
			flexpath = Convert.ToString(dr["FLEXPATH"]);
		}

		/// <summary>
		/// Clears only the visible customer boxes; the hidden address, iarea, icity and izip labels
		/// keep their values until the next customer load.
		/// </summary>
		void ClearCustomerFields()
		{
			icode.Text =
			isurname.Text =
			iname.Text =
			ifname.Text =
			ivat.Text =
			idoy.Text =
			ideh.Text =
			iusage.Text = string.Empty;
		}

		/// <summary>
		/// Callback for iFunc.LoadCustomerFromDB. cur_code records the code that was found, and a
		/// NOVAT other than 0 turns VAT off for this invoice.
		/// </summary>
		private void LoadCustomerFields(System.Data.IDataReader dr)
		{
			cur_code = icode.Text = Convert.ToString(dr["CODE"]);
			isurname.Text = Convert.ToString(dr["SURNAME"]);
			iname.Text = Convert.ToString(dr["NAME"]);
			ifname.Text = Convert.ToString(dr["FATHERNAME"]);
			ivat.Text = Convert.ToString(dr["VAT"]);
			idoy.Text = Convert.ToString(dr["DOY"]);
			ideh.Text = Convert.ToString(dr["DEH"]);
			iusage.Text = Convert.ToString(dr["USAGE"]);
			address.Text = Convert.ToString(dr["ADDRESS"]);
			iarea.Text = Convert.ToString(dr["AREA"]);
			icity.Text = Convert.ToString(dr["CITY"]);
			izip.Text = Convert.ToString(dr["ZIP"]);
			hasVat = (Convert.ToInt32(dr["NOVAT"]) == 0);
		}

		/// <summary>
		/// Run before insert and amend, so the series and related-document text are checked and
		/// stored without surrounding blanks.
		/// </summary>
		void TrimFields()
		{
			seq.Text = seq.Text.Trim();
			relative.Text = relative.Text.Trim();
		}

		/// <summary>
		/// All three steps share one transaction: the type counter is updated, the invoice is
		/// inserted and, when a delivery came with the form, that delivery is marked executed. Any
		/// false result rolls every step back, so the counter is not advanced without its invoice.
		/// dlvid[1] is cleared only after a successful mark.
		/// </summary>
		bool WriteRec()
		{
			bool ok = false;
			int id = Convert.ToInt32(invtyp.SelectedValue);
			SQLiteTransaction tr = iFunc.DB.BeginTransaction();

			ok = IncreaseCounter(tr, id);
			if (ok) ok = UpdateDB(Function.New, iFunc.Sql.InsertInvoice, tr);
			if (ok && dlvid[1] >= 0)
			{
				ok = MarkAsExecuted(dlvid[1], tr);
				if (ok) dlvid[1] = -1;
			}

			if (ok) tr.Commit();
			else tr.Rollback();

			return ok;
		}

		/// <summary>
		/// Returns true only when at least one row was affected; an exception is swallowed and
		/// reported as false, which makes WriteRec roll back.
		/// </summary>
		bool MarkAsExecuted(int dlvid, SQLiteTransaction tr)
		{
			bool ok = false;
			SQLiteCommand cmd = iFunc.Sql.MarkAsExecuted;
			SQLiteParameterCollection pc = cmd.Parameters;

			try
			{
				cmd.Transaction = tr;
				pc["DLVID"].Value = dlvid;
				int res = cmd.ExecuteNonQuery();
				if (res > 0) ok = true;
			}
			catch
			{
			}

			return ok;
		}

		/// <summary>
		/// Binds the series, the number on the form and the ENTYPA row id. Zero affected rows or an
		/// exception gives false, and WriteRec then rolls the insert back.
		/// </summary>
		bool IncreaseCounter(SQLiteTransaction tr, int id)
		{
			bool ok = false;
			SQLiteCommand cmd = iFunc.Sql.IncreaseCounter;
			SQLiteParameterCollection pc = cmd.Parameters;

			try
			{
				cmd.Transaction = tr;
				pc["SEQ"].Value = seq.Text;
				pc["NR"].Value = (int)nr.Value;
				pc["ID"].Value = id;
				int res = cmd.ExecuteNonQuery();
				if (res > 0) ok = true;
			}
			catch
			{
			}

			return ok;
		}

		/// <summary>
		/// With _tr null the method owns its transaction and commits or rolls it back itself; with
		/// a caller's transaction it only executes. Any exception, including an unparsable time in
		/// LoadParameters, is shown in a message box and yields false.
		/// </summary>
		bool UpdateDB(Function func, SQLiteCommand cmd, SQLiteTransaction _tr)
		{
			SQLiteTransaction tr = null;
			SQLiteParameterCollection pc = cmd.Parameters;
			bool ok = false;

			try
			{
				if (_tr == null)	// not any transaction that maybe is in effect
					tr = iFunc.DB.BeginTransaction();
				else
					tr = _tr;

				// Delete needs only REFID, so the form fields are not bound for it.
				if (func != Function.Delete)
					LoadParameters(pc);

				if (func != Function.New)
				{
					pc["REFID"].Value = linv.refid;
				}
				else
				{
					// A new row has no REFID yet, so linv.refid becomes 0 and linv takes its type,
					// number and series from the values just bound.
					linv.refid = 0;
					linv.invtyp = (string)pc["INVTYP"].Value;
					linv.nr = (int)pc["NR"].Value;
					linv.seq = (string)pc["SEQ"].Value;
				}

				cmd.Transaction = tr;
				cmd.ExecuteNonQuery();

				if (_tr == null) tr.Commit();
				ok = true;
			}
			catch (Exception e)
			{
				if (_tr == null && tr != null)	// not any transaction that maybe is in effect
					tr.Rollback();

				MessageBox.Show(e.Message);
			}

			return ok;
		}

		/// <summary>
		/// Binds every form field to the shared command's named parameters; the command must
		/// declare each name used here.
		/// </summary>
		void LoadParameters(SQLiteParameterCollection p)
		{
			p["INVTYP"].Value = invtyp.Text;
			p["INVSDESC"].Value = sdesc;
			p["INVPKIND"].Value = pkind;
			p["INVID"].Value = entyp_rowid;
			p["SEQ"].Value = seq.Text.Trim();
			p["NR"].Value = (int)nr.Value;
			// time shows HHmm digits under a 90:00 mask, so its text reads like 09:30 and parses
			// to 9 h 30 min, which is added to the picked date.
			p["INVDATE"].Value = date.Value.Date + TimeSpan.Parse(time.Text);
			p["CODE"].Value = icode.Text;
			p["SURNAME"].Value = isurname.Text;
			p["NAME"].Value = iname.Text;
			p["FATHERNAME"].Value = ifname.Text;
			p["DOY"].Value = idoy.Text;
			p["VAT"].Value = ivat.Text;
			p["DEH"].Value = ideh.Text;
			p["USAGE"].Value = iusage.Text;
			p["ADDRESS"].Value = address.Text;
			p["AREA"].Value = iarea.Text;
			p["CITY"].Value = icity.Text;
			p["ZIP"].Value = izip.Text;
			p["VATPERC"].Value = (hasVat ? vatperc : 0m);
			p["TRANSPORTCODE"].Value = transportcode;
			p["TRANSPORT"].Value = transport.Text;
			p["TRANSPORTID"].Value = transportid.Text;
			p["EFK"].Value = minefk;
			p["ITEM"].Value = item.Text;
			// For a type with negative pkind, a quantity of 100 is stored as -100, and val is
			// negated the same way; LoadFields reverses the sign when reading.
			p["QUA"].Value = (pkind < 0 ? -qua.Value : qua.Value);
			p["PRICE"].Value = price.Value;
			p["DISCPERC"].Value = disc.Value;
			p["VAL"].Value = (pkind < 0 ? -val.Value : val.Value);
			p["PAYMETHODID"].Value = pay.SelectedValue;
			p["PAYMETHOD"].Value = pay.Text;
			p["HEIGHTBEFORE"].Value = hbefore.Value;
			p["HEIGHTAFTER"].Value = hafter.Value;
			p["RELATIVE"].Value = relative.Text;
		}

		/// <summary>
		/// Sets ret to true only when every check passes; otherwise msg carries the text that
		/// DoChecks shows. Insert needs no invoice on the form, while amend and delete need one.
		/// For insert and amend the height before may not exceed the height after, so 120 before
		/// and 80 after fails and moves focus to hbefore.
		/// </summary>
		void DoInvoiceChecks(Function func, ref string msg, ref bool ret)
		{
			if (func == Function.New)
			{
				if (InvoiceExisted)
				{
					msg = STR_iAlreadyExists;
					return;
				}
			}
			else
			{
				if (!InvoiceExisted)
				{
					if (func == Function.Amend)
						msg = STR_iNotExists;
					else
						msg = STR_iNotExists2;
					return;
				}
			}

			if (func != Function.Delete && hbefore.Value > hafter.Value)
			{
				msg = "Το Ύψος Δεξ. Πριν δεν μπορεί να είναι μεγαλύτερο από το Μετά";
				hbefore.Focus();
				return;
			}

			ret = true;
		}

		private void LoadFields(SQLiteDataReader dr)
		{
			linv.refid = Convert.ToInt32(dr["REFID"]);
			refid.Text = linv.refid.ToString();
			// invtyp is set before the series, number, sdesc, pkind and INVID, so anything the
			// type-selection handler writes into those fields is replaced by the stored values.
			linv.invtyp = invtyp.Text = Convert.ToString(dr["INVTYP"]);
			linv.seq = seq.Text = Convert.ToString(dr["SEQ"]);
			linv.nr = Convert.ToInt32(dr["NR"]);
			nr.Value = linv.nr;
			sdesc = Convert.ToString(dr["INVSDESC"]);
			pkind = Convert.ToInt32(dr["INVPKIND"]);
			entyp_rowid = Convert.ToInt32(dr["INVID"]);
			DateTime dt = Convert.ToDateTime(dr["INVDATE"]);
			date.Value = dt.Date;
			time.Text = dt.ToString("HHmm");
			icode.Text = Convert.ToString(dr["CODE"]);
			isurname.Text = Convert.ToString(dr["SURNAME"]);
			iname.Text = Convert.ToString(dr["NAME"]);
			ifname.Text = Convert.ToString(dr["FATHERNAME"]);
			idoy.Text = Convert.ToString(dr["DOY"]);
			ivat.Text = Convert.ToString(dr["VAT"]);
			ideh.Text = Convert.ToString(dr["DEH"]);
			iusage.Text = Convert.ToString(dr["USAGE"]);
			address.Text = Convert.ToString(dr["ADDRESS"]);
			iarea.Text = Convert.ToString(dr["AREA"]);
			icity.Text = Convert.ToString(dr["CITY"]);
			izip.Text = Convert.ToString(dr["ZIP"]);
			// An amend keeps VAT only if the stored invoice had it.
			hasVat = iFunc.SafeReadDecimal(dr, "VATPERC") != 0;
			transportcode = Convert.ToInt32(dr["TRANSPORTCODE"]);
			transport.Text = Convert.ToString(dr["TRANSPORT"]);
			transportid.Text = Convert.ToString(dr["TRANSPORTID"]);
			item.Text = Convert.ToString(dr["ITEM"]);
			// Stored quantity and value carry the sign of the document kind; -100 with a negative
			// pkind is shown as 100.
			decimal quantity = iFunc.SafeReadDecimal(dr, "QUA");
			decimal value = iFunc.SafeReadDecimal(dr, "VAL");
			qua.Value = (pkind < 0 ? -quantity : quantity);
			price.Value = iFunc.SafeReadDecimal(dr, "PRICE");
			disc.Value = iFunc.SafeReadDecimal(dr, "DISCPERC");
			val.Value = (pkind < 0 ? -value : value);
			pay.SelectedValue = Convert.ToInt32(dr["PAYMETHODID"]);
			pay.Text = Convert.ToString(dr["PAYMETHOD"]);
			hbefore.Value = iFunc.SafeReadDecimal(dr, "HEIGHTBEFORE");
			hafter.Value = iFunc.SafeReadDecimal(dr, "HEIGHTAFTER");
			answerid = (dr["ANSWERID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ANSWERID"]));
		}

		/// <summary>
		/// Shows the day-invoice list; a SelectedRefID of -1 after OK means no row was picked.
		/// </summary>
		private void button10_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == DayInvoices.ShowDialog(iFunc.Main))
			{
				if (DayInvoices.SelectedRefID != -1)
					SelectInvoice(DayInvoices.SelectedRefID);
			}
		}

		public DeliveriesN DlvForm
		{
			get
			{
				if (dlvform == null)
				{
					dlvform = (iFunc.Main as Main).dlvform;
				}
				return dlvform;
			}
		}

		public InvoiceN()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Loads the delivery whose id is in dlvid[0]: the customer by code through code_Leave,
		/// then quantity, price and the delivery date and time. On success the id moves to dlvid[1]
		/// for WriteRec to mark, and dlvid[0] becomes -1. A missing row or any error returns false
		/// and leaves the array unchanged.
		/// </summary>
		bool LoadDelivery(int[] dlvid)
		{
			bool ok = false;
			SQLiteCommand cmd = null;
			SQLiteParameterCollection pc = null;
			SQLiteDataReader dr = null;

			try
			{
				cmd = iFunc.Sql.SelectDelivery;
				pc = cmd.Parameters;
				pc["DLVID"].Value = dlvid[0];
				dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

				if (dr.Read())
				{
					icode.Focus();
					icode.Text = Convert.ToString(dr["CODE"]);
					code_Leave(icode, EventArgs.Empty);
					qua.Value = iFunc.SafeReadDecimal(dr, "QUA");
					price.Value = iFunc.SafeReadDecimal(dr, "PRICE");
					DateTime dt = Convert.ToDateTime(dr["DLVDATE"]);
					date.Value = dt.Date;
					time.Text = dt.ToString("HHmm");
					qua.Focus();
					dlvid[1] = dlvid[0];
					dlvid[0] = -1;
					ok = true;
				}
			}
			catch
			{
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
					dr = null;
				}
			}

			return ok;
		}

		/// <summary>
		/// While a known customer is on the form the surname cannot be edited: the text saved by
		/// surname_Enter is restored on leaving.
		/// </summary>
		private void surname_Leave(object sender, EventArgs e)
		{
			if (sender == isurname && CustomerExisted)
				isurname.Text = cur_surname;
		}

		private void surname_Enter(object sender, EventArgs e)
		{
			if (sender == isurname)
			{
				if (CustomerExisted)
					cur_surname = isurname.Text;
				else
					cur_surname = string.Empty;
			}
		}

		/// <summary>
		/// Returns the form to insert mode with no customer, zero amounts, the current date and
		/// time, and the tank price.
		/// </summary>
		private void Reset_Click(object sender, EventArgs e)
		{
			InvoiceExisted = CustomerExisted = false;
			ClearCustomerFields();
			qua.Value = price.Value = disc.Value = val.Value = hbefore.Value = hafter.Value = 0;
			// Going to -1 before 0 forces SelectedIndexChanged even when index 0 was already
			// selected, so the series and next number are read again from ENTYPA.
			invtyp.SelectedIndex =
			pay.SelectedIndex = -1;
			invtyp.SelectedIndex =
			pay.SelectedIndex = 0;
			DateTime dt = DateTime.Now;
			date.Value = dt.Date;
			time.Text = dt.ToString("HHmm");
			price.Value = tprice;
			icode.Focus();
			// A delivery queued by SetDlvId is loaded now; otherwise any earlier delivery link is
			// dropped, so the next insert marks nothing.
			if (dlvid[0] >= 0)
				LoadDelivery(dlvid);
			else
				dlvid[1] = -1;
		}

		/// <summary>
		/// Wired to both SelectionChangeCommitted and SelectedIndexChanged of both combos. For a
		/// type it reads the series, counter, short description and kind from ENTYPA; a counter of
		/// 41 offers number 42.
		/// </summary>
		private void combo_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				if (sender == invtyp)
				{
					int index = invtyp.SelectedIndex;
					if (index != -1)
					{
						entyp_rowid = Convert.ToInt32(invtyp.SelectedValue);

						SQLiteCommand cmd = iFunc.Sql.SelectEntypa;
						SQLiteDataReader dr = null;
						try
						{
							cmd.Parameters["ID"].Value = entyp_rowid;
							dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
							if (dr.Read())
							{
								seq.Text = Convert.ToString(dr["SEQ"]);
								nr.Value = (oldnr = Convert.ToInt32(dr["NR"])) + 1;
								sdesc = Convert.ToString(dr["SDESC"]);
								pkind = Convert.ToInt32(dr["PARAST_KIND"]);
							}
							else
								throw new Exception();
						}
						catch
						{
							// A missing ENTYPA row (the explicit throw) or a read error falls back
							// to number 1, an empty series and kind 0.
							nr.Value = 1;
							seq.Text = sdesc = string.Empty;
							pkind = entyp_rowid = 0;
							oldnr = 0m;
						}
						finally
						{
							if (dr != null) dr.Close();
						}
					}
				}
				else if (sender == pay)
				{
					if (pay.SelectedIndex != -1)
					{
						payid = Convert.ToInt32(pay.SelectedValue);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Recomputes the value whenever quantity, price or discount changes: 1000 lt at 1.20 with
		/// a 5 % discount gives 1000 × 1.20 × 0.95 = 1140.00.
		/// </summary>
		private void numericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			val.Value = qua.Value * price.Value * ((100 - disc.Value) / 100);
		}

		/// <summary>
		/// Looks up the trimmed code. On a hit LoadCustomerFields fills the customer fields and
		/// focus moves to the quantity.
		/// </summary>
		private void code_Leave(object sender, EventArgs e)
		{
			CustomerExisted = iFunc.LoadCustomerFromDB(icode.Text.Trim(), LoadCustomerFields);
			if (CustomerExisted)
				qua.Focus();
			else
			{
				// if Find_Click executed previously, then it will not clear the fields, so we do it here
				if (!iByCode.Focused)
					ClearCustomerFields();
			}
		}

		/// <summary>
		/// Insert path: the checks run first, then the transactional WriteRec; AfterSuccess runs
		/// only when every step committed.
		/// </summary>
		private void InsBtn_Click(object sender, EventArgs e)
		{
			bool ok = false;

			TrimFields();
			if (DoChecks(Function.New)) ok = WriteRec();
			if (ok) AfterSuccess();
		}

		private void AmeBtn_Click(object sender, EventArgs e)
		{
			bool ok = false;

			TrimFields();

			if (DoChecks(Function.Amend)) ok = UpdateRec();
			if (ok) AfterSuccess();
		}

		private void PrtBtn_Click(object sender, EventArgs e)
		{
			// The form is saved first so the template is filled from the stored row. After an
			// insert, linv.refid is 0 and the newest invoice is printed; a new invoice that failed
			// its checks or its insert is not stored, so nothing is printed.
			saved = !InsBtn.Visible;
			// AfterSuccess sets saved, so after this point saved is true when an insert succeeded,
			// and always when the form was already in amend mode.
			if (InsBtn.Visible)
				InsBtn.PerformClick();
			else if (AmeBtn.Visible)
				AmeBtn.PerformClick();
			if (!saved) return;

			// Checked after saving, so an empty PRINTPORT still lets the insert or amend go
			// through but stops the print.
			if (string.IsNullOrEmpty(port))
			{
				MessageBox.Show(Resources1.STR_InvalidPort, Application.ProductName);
				return;
			}

			string str = null;

			if (directprn)
			{
				// we print text document directly
				str = read_invoice(flexpath, ".txt", linv.refid);

				if (str != null)
				{
					MyPrinter mp = new MyPrinter();
					mp.Print(port, str);
				}
			}
			else
			{
				// print htm file from windows printing system (through browser)
				str = read_invoice(flexpath, ".htm", linv.refid);

				if (str != null)
				{
					WebBrowser wb = new WebBrowser();
					// The handler is attached before DocumentText is set, so it runs once the HTML
					// has loaded.
					wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(iFunc.PrintDocument);
					wb.DocumentText = str;
				}
			}

			// str stays null when read_invoice_data finds no row or fails.
			if (str == null)
				MessageBox.Show("Απέτυχε η ανεύρεση του τιμολογίου με id=" + linv.refid.ToString(), Application.ProductName);
		}

		/// <summary>
		/// Delete runs only when an invoice is on the form and the user confirms; the row is
		/// removed by REFID in its own transaction.
		/// </summary>
		private void DelBtn_Click(object sender, EventArgs e)
		{
			bool ok = false;

			if (DoChecks(Function.Delete) && DialogResult.Yes == iFunc.ConfirmDeletion()) ok = DelRec();
			if (ok) AfterSuccess();
		}

		/// <summary>
		/// Marks the save for PrtBtn_Click and clears the form through the reset button. linv is
		/// kept, so a following print still targets the saved row.
		/// </summary>
		void AfterSuccess()
		{
			saved = true;
			ireset.PerformClick();
		}

		bool DoChecks(Function func)
		{
			string msg = string.Empty;
			string title = Resources1.STR_ValidityCheck;
			bool ret = false;

			DoInvoiceChecks(func, ref msg, ref ret);

			if (!ret) MessageBox.Show(msg, title);
			return ret;
		}

		/// <summary>
		/// Opens the customer search, queried by code or by surname depending on which button was
		/// pressed. Focusing icode and then qua makes icode's Leave fire, so code_Leave loads the
		/// chosen customer.
		/// </summary>
		private void Find_Click(object sender, EventArgs e)
		{
			bool bycode;
			string qv;
			if (sender == iByCode)
			{
				bycode = true;
				qv = icode.Text.Trim();
			}
			else
			{
				bycode = false;
				qv = isurname.Text.Trim();
			}
			using (SCust scust = new SCust(bycode, qv))
			{
				if (scust.ShowDialog(this) == DialogResult.OK)
				{
					icode.Focus();
					icode.Text = scust.SelectedCode;
					qua.Focus();
				}
			}
		}

		/// <summary>
		/// Looks up an invoice with the current type, series and number; a hit switches the form to
		/// amend mode.
		/// </summary>
		private void nr_Leave(object sender, EventArgs e)
		{
			LoadInvoiceFromDB(false);
		}

		/// <summary>
		/// With byref true it reads the REFID held in the hidden refid label; otherwise it uses the
		/// type text, series and number. InvoiceExisted is set from the read result, so a miss
		/// returns the form to insert mode and clears linv. When ANSWERID is not 0 the user is
		/// asked whether to go on, and No disables amend and delete for this load. Errors are
		/// swallowed.
		/// </summary>
		private void LoadInvoiceFromDB(bool byref)
		{
			SQLiteCommand cmd = null;
			SQLiteParameterCollection pc = null;
			SQLiteDataReader dr = null;

			try
			{
				cmd = byref ? iFunc.Sql.SelectInvoiceByRefId : iFunc.Sql.SelectInvoice;
				pc = cmd.Parameters;
				if (byref)
				{
					pc["REFID"].Value = Convert.ToInt32(refid.Text);
				}
				else
				{
					pc["INVTYP"].Value = invtyp.Text.Trim();
					pc["SEQ"].Value = seq.Text.Trim();
					pc["NR"].Value = (int)nr.Value;
				}
				dr = cmd.ExecuteReader(CommandBehavior.SingleRow);

				if (InvoiceExisted = dr.Read())
				{
					LoadFields(dr);
					if (Convert.ToInt32(dr["ANSWERID"]) != 0)	// edited invoice exists also in races dbase
					{
						DialogResult res = MessageBox.Show(Resources1.STR_InvoiceAlreadySent,
							Resources1.STR_Attention, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						if (res == DialogResult.No) AmeBtn.Enabled = DelBtn.Enabled = false;
					}
				}
				else
				{
					linv = new LoadedInvoice();
				}
			}
			catch
			{
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
					dr = null;
				}
			}
		}

		/// <summary>
		/// Used by the day-invoice list: stores the REFID in the hidden label and loads the invoice
		/// by it.
		/// </summary>
		internal void SelectInvoice(int p)
		{
			refid.Text = p.ToString();
			LoadInvoiceFromDB(true);
		}

		bool DelRec()
		{
			return UpdateDB(Function.Delete, iFunc.Sql.DeleteInvoice, null);
		}

		bool UpdateRec()
		{
			return UpdateDB(Function.Amend, iFunc.Sql.UpdateInvoice, null);
		}

		private void CustBtn_Click(object sender, EventArgs e)
		{
			CustForm.Show(iFunc.Main);
		}

		private void DlvBtn_Click(object sender, EventArgs e)
		{
			DlvForm.Show(iFunc.Main);
		}

		private void InvoiceN_FormClosing(object sender, FormClosingEventArgs e)
		{
			iFunc.OnFormClosing(sender, e);
		}

		private void InvoiceN_VisibleChanged(object sender, EventArgs e)
		{
			if (m == null)
			{
				m = iFunc.Main as Main;
			}
			m.iShown = Visible;
			if (Visible)
			{
				iInit();
				if (m.cShown)
					CustForm.Hide();
				if (m.dShown)
					DlvForm.Hide();
				BringToFront();
			}
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Queues a delivery, which is loaded at the next reset, whether from showing the form or
		/// clearing it.
		/// </summary>
		internal void SetDlvId(int SelectedDlvId)
		{
			dlvid[0] = SelectedDlvId;
		}

		private struct LoadedInvoice
		{
			public int refid;
			public int nr;
			public string invtyp;
			public string seq;
		}

		/// <summary>
		/// Opens a reader over TANK on the caller's connection, and the caller closes it. On error
		/// it shows the message and returns null.
		/// </summary>
		SQLiteDataReader ReadHeaderData(SQLiteConnection conn)
		{
			try
			{
				SQLiteCommand cmd = conn.CreateCommand();
				cmd.CommandText = "SELECT * FROM TANK";
				return cmd.ExecuteReader();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return null;
			}
		}

		// replace a string portion (es) with data, found by key
		// inconsistencies in field length are being adjusted
		public string Replace2(string es, string key, string data)
		{
			// The field width is the key plus the blanks that follow it in the template. In "AB%K%
			// CD" the key %K% at index 2 has three trailing blanks, giving width 6. Data "hello
			// world" is cut to "hello " and the result is "ABhello CD", while "ab" would be padded
			// to "ab    ". Only the first occurrence is replaced, and a missing key returns es
			// unchanged.
			int l = es.Length;
			int index = es.IndexOf(key);

			if (index >= 0)
			{
				int cnt = key.Length;	// ποσά γράμματα λείπουν στο κλειδί
				int i;

				while (index + cnt < l && es[index + cnt] == ' ') cnt++;

				if (data.Length > cnt)
					data = data.Substring(0, cnt);

				// pad to the right with blanks; just in case data is shorter than the reserved length
				for (i = data.Length; i < cnt; i++)
					data += " ";

				// cnt now equals the reserved width, so exactly the key and its blanks are cut
				// out.
				cnt = data.Length;
				return es.Substring(0, index) + data + es.Substring(index + cnt);
			}

			return es;
		}

		/// <summary>
		/// Builds the placeholder dictionary for one invoice on a separate connection. It holds
		/// every INVOICES column plus the type's FLEXNO and the customer's JOB and ID, the derived
		/// NETPRICE, NETVAL and TAXVAL, and each TANK column under a TANK. prefix. A refid of 0 or
		/// less means the newest invoice. Returns false when no row is found, or on any error after
		/// showing the message.
		/// </summary>
		private bool read_invoice_data(int refid, ref Dictionary<string, string> dic)
		{
			SQLiteConnection conn = null;
			SQLiteCommand cmd = null;
			int i;
			string key;

			try
			{
				conn = new SQLiteConnection("Data Source=" + iFunc.DBPath + iFunc.STR_Ifestosdb3);
				conn.Open();

				if (refid <= 0)
				{
					cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT MAX(REFID) FROM INVOICES";
					object val = cmd.ExecuteScalar();
					if (val != null) refid = Convert.ToInt32(val);
				}

				cmd = conn.CreateCommand();
				cmd.CommandText =
					string.Format(
					"SELECT T1.*, T2.FLEXNO, T3.JOB, T3.ID FROM INVOICES T1 LEFT JOIN ENTYPA T2 ON (T2.ID=T1.INVID) LEFT JOIN CUSTOMERS T3 ON (T3.CODE=T1.CODE) WHERE REFID={0}"
					, refid);
				SQLiteDataReader dr = cmd.ExecuteReader();
				if (dr != null)
				{
					if (dr.Read())
					{
						for (i = 0; i < dr.FieldCount; i++)
							dic.Add(dr.GetName(i), dr[i].ToString());
					}
					dr.Close();
				}

				if (dic.Count == 0)
				{
					conn.Close();
					return false;
				}

				// PRICE and VAL are rewritten with two decimals; a value that does not parse
				// counts as 0 and keeps its stored text.
				double _price;

				// with vat price of one unit
				try
				{
					_price = Convert.ToDouble(dic["PRICE"]);
					dic["PRICE"] = string.Format("{0:0.00}", _price);
				}
				catch
				{
					_price = 0d;
				}

				double vatperc;
				try
				{
					vatperc = Convert.ToDouble(dic["VATPERC"]);
				}
				catch
				{
					vatperc = 0d;
				}

				// net price of one unit
				double _nprice = _price / (100d + vatperc) * 100d;
				// Prices include VAT: with PRICE 1.24 and VATPERC 24 the net unit price is 1.24 /
				// 124 × 100 = 1.0000.
				dic["NETPRICE"] = string.Format("{0:0.0000}", _nprice);

				// with vat value
				double _val;
				try
				{
					_val = Convert.ToDouble(dic["VAL"]);
					dic["VAL"] = string.Format("{0:0.00}", _val);
				}
				catch
				{
					_val = 0d;
				}

				// net value
				double _nv = _val / (100d + vatperc) * 100d;
				// With VAL 124.00 at 24 %, NETVAL is 100.00 and TAXVAL is 24.00.
				dic["NETVAL"] = string.Format("{0:0.00}", _nv);

				// taxes value
				double _tax = (_val - _nv);
				dic["TAXVAL"] = string.Format("{0:0.00}", _tax);

				/* **********************************
				 * 
				 * Read and load the header data into dictionary
				 * 
				 * return dic with all fields' values
				 *
				 */
				SQLiteDataReader dr2 = ReadHeaderData(conn);
				if (dr2 != null)
				{
					if (dr2.Read())
					{
						for (i = 0; i < dr2.FieldCount; i++)
						{
							// The TANK. prefix keeps header columns apart from invoice columns of
							// the same name.
							key = string.Format("TANK.{0}", dr2.GetName(i));
							dic.Add(key, dr2[i].ToString());
						}
					}
					dr2.Close();
				}

				conn.Close();
				return true;

			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				if (conn != null) conn.Close();
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Reads the template flex{FLEXNO}{ext} from flexpath, so FLEXNO 2 with .txt gives
		/// flex2.txt, and fills its placeholders. %KEY% takes the whole value, while %KEY:1% and
		/// %KEY:2% take the first and second blank-separated words: ALPHA BETA gives ALPHA and
		/// BETA, and a one-word value leaves :2 empty. Returns null when the data cannot be read.
		/// </summary>
		private string read_invoice(string flexpath, string ext, int refid)
		{
			string str = null;
			Dictionary<string, string> dic = new Dictionary<string, string>();

			if (!read_invoice_data(refid, ref dic)) return null;

			int flexno = Convert.ToInt32(dic["FLEXNO"]);
			string flexname = Path.Combine(flexpath, string.Format("flex{0}{1}", flexno, ext));

			char[] seps = { ' ' };
			using (StreamReader sr = new StreamReader(flexname))
			{
				str = sr.ReadToEnd();
			}

			foreach (KeyValuePair<string, string> kpv in dic)
			{
				string key = string.Format("%{0}%", kpv.Key);
				string key1 = string.Format("%{0}:1%", kpv.Key);
				string key2 = string.Format("%{0}:2%", kpv.Key);

				// Text templates go through Replace2 so each field keeps its column width; HTML
				// templates use String.Replace, which replaces all occurrences in one call.
				if (ext == ".txt")
				{
					// this is for string processing (use txt file)
					while (str.Contains(key))
					{
						str = Replace2(str, key, kpv.Value);
					}
					while (str.Contains(key1) || str.Contains(key2))
					{
						string[] tmp = kpv.Value.Split(seps);
						if (tmp.Length > 0)
							str = Replace2(str, key1, tmp[0]);
						if (tmp.Length >= 2)
							str = Replace2(str, key2, tmp[1]);
						else
							str = Replace2(str, key2, string.Empty);
					}
				}
				else
				{
					// this is for browser (use htm file)
					while (str.Contains(key))
					{
						str = str.Replace(key, kpv.Value);
					}
					while (str.Contains(key1) || str.Contains(key2))
					{
						string[] tmp = kpv.Value.Split(seps);
						if (tmp.Length > 0)
							str = str.Replace(key1, tmp[0]);
						if (tmp.Length >= 2)
							str = str.Replace(key2, tmp[1]);
						else
							str = str.Replace(key2, string.Empty);
					}
				}
			}

			return str;
		}

		private void InvoiceN_Load(object sender, EventArgs e)
		{
			// item has a single entry, so the selection is fixed to it.
			item.SelectedIndex = 0;
		}

		#region | Designer |

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.BindingSource bindingSource2;
		/// <summary>
		/// Hidden panel holding fields that carry data for saving without being shown: the address
		/// labels, idoy, ivat and the refid label.
		/// </summary>
		private System.Windows.Forms.Panel NonVisiblePanel;
		private System.Windows.Forms.Label izip;
		private System.Windows.Forms.Label icity;
		private System.Windows.Forms.Label iarea;
		private System.Windows.Forms.Label address;
		private System.Windows.Forms.Label refid;
		private System.Windows.Forms.TextBox idoy;
		private System.Windows.Forms.TextBox ivat;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ComboBox invtyp;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox seq;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.NumericUpDown nr;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox icode;
		private System.Windows.Forms.Button iByCode;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox isurname;
		private System.Windows.Forms.Button iByName;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox iname;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox ifname;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.NumericUpDown qua;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.NumericUpDown price;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.NumericUpDown disc;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.NumericUpDown val;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.ComboBox pay;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.DateTimePicker date;
		private System.Windows.Forms.MaskedTextBox time;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox transportid;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox transport;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox ideh;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox iusage;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.NumericUpDown hbefore;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.NumericUpDown hafter;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox relative;
		private System.Windows.Forms.Button ireset;
		private System.Windows.Forms.Button InsBtn;
		private System.Windows.Forms.Button AmeBtn;
		private System.Windows.Forms.Button PrtBtn;
		private System.Windows.Forms.Button DelBtn;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.FlowLayoutPanel ButtonPanel;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button CustBtn;
		private System.Windows.Forms.Button DlvBtn;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox item;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout, which also wires the behaviour. qua, price and disc ValueChanged
		/// recompute val, which is disabled and read-only. The Leave events of nr and icode trigger
		/// the invoice and customer lookups. Both combos send two selection events to
		/// combo_SelectionChanged, and the three-dot buttons open the day list and the customer
		/// search.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceN));
			this.NonVisiblePanel = new System.Windows.Forms.Panel();
			this.izip = new System.Windows.Forms.Label();
			this.icity = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.iarea = new System.Windows.Forms.Label();
			this.address = new System.Windows.Forms.Label();
			this.refid = new System.Windows.Forms.Label();
			this.idoy = new System.Windows.Forms.TextBox();
			this.ivat = new System.Windows.Forms.TextBox();
			this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
			this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
			this.label19 = new System.Windows.Forms.Label();
			this.invtyp = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.seq = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.nr = new System.Windows.Forms.NumericUpDown();
			this.button1 = new System.Windows.Forms.Button();
			this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
			this.label22 = new System.Windows.Forms.Label();
			this.icode = new System.Windows.Forms.TextBox();
			this.iByCode = new System.Windows.Forms.Button();
			this.label23 = new System.Windows.Forms.Label();
			this.isurname = new System.Windows.Forms.TextBox();
			this.iByName = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.iname = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.ifname = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.item = new System.Windows.Forms.ComboBox();
			this.label27 = new System.Windows.Forms.Label();
			this.qua = new System.Windows.Forms.NumericUpDown();
			this.label28 = new System.Windows.Forms.Label();
			this.price = new System.Windows.Forms.NumericUpDown();
			this.label29 = new System.Windows.Forms.Label();
			this.disc = new System.Windows.Forms.NumericUpDown();
			this.label30 = new System.Windows.Forms.Label();
			this.val = new System.Windows.Forms.NumericUpDown();
			this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
			this.label31 = new System.Windows.Forms.Label();
			this.pay = new System.Windows.Forms.ComboBox();
			this.label32 = new System.Windows.Forms.Label();
			this.date = new System.Windows.Forms.DateTimePicker();
			this.time = new System.Windows.Forms.MaskedTextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.transportid = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.transport = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.ideh = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.iusage = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.hbefore = new System.Windows.Forms.NumericUpDown();
			this.label38 = new System.Windows.Forms.Label();
			this.hafter = new System.Windows.Forms.NumericUpDown();
			this.label39 = new System.Windows.Forms.Label();
			this.relative = new System.Windows.Forms.TextBox();
			this.ireset = new System.Windows.Forms.Button();
			this.InsBtn = new System.Windows.Forms.Button();
			this.AmeBtn = new System.Windows.Forms.Button();
			this.PrtBtn = new System.Windows.Forms.Button();
			this.DelBtn = new System.Windows.Forms.Button();
			this.ButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.Cancel = new System.Windows.Forms.Button();
			this.CustBtn = new System.Windows.Forms.Button();
			this.DlvBtn = new System.Windows.Forms.Button();
			this.NonVisiblePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
			this.flowLayoutPanel9.SuspendLayout();
			this.flowLayoutPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nr)).BeginInit();
			this.flowLayoutPanel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qua)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.price)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.disc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.val)).BeginInit();
			this.flowLayoutPanel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hbefore)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hafter)).BeginInit();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// NonVisiblePanel
			// 
			this.NonVisiblePanel.BackColor = System.Drawing.Color.Transparent;
			this.NonVisiblePanel.Controls.Add(this.izip);
			this.NonVisiblePanel.Controls.Add(this.icity);
			this.NonVisiblePanel.Controls.Add(this.pictureBox3);
			this.NonVisiblePanel.Controls.Add(this.iarea);
			this.NonVisiblePanel.Controls.Add(this.address);
			this.NonVisiblePanel.Controls.Add(this.refid);
			this.NonVisiblePanel.Controls.Add(this.idoy);
			this.NonVisiblePanel.Controls.Add(this.ivat);
			this.NonVisiblePanel.Location = new System.Drawing.Point(12, 1);
			this.NonVisiblePanel.Name = "NonVisiblePanel";
			this.NonVisiblePanel.Size = new System.Drawing.Size(583, 66);
			this.NonVisiblePanel.TabIndex = 14;
			this.NonVisiblePanel.Visible = false;
			// 
			// izip
			// 
			this.izip.Location = new System.Drawing.Point(333, 47);
			this.izip.Name = "izip";
			this.izip.Size = new System.Drawing.Size(100, 23);
			this.izip.TabIndex = 76;
			this.izip.Visible = false;
			// 
			// icity
			// 
			this.icity.Location = new System.Drawing.Point(226, 47);
			this.icity.Name = "icity";
			this.icity.Size = new System.Drawing.Size(100, 23);
			this.icity.TabIndex = 75;
			this.icity.Visible = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(362, 65);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(445, 35);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox3.TabIndex = 15;
			this.pictureBox3.TabStop = false;
			// 
			// iarea
			// 
			this.iarea.Location = new System.Drawing.Point(120, 47);
			this.iarea.Name = "iarea";
			this.iarea.Size = new System.Drawing.Size(100, 23);
			this.iarea.TabIndex = 74;
			this.iarea.Visible = false;
			// 
			// address
			// 
			this.address.Location = new System.Drawing.Point(14, 47);
			this.address.Name = "address";
			this.address.Size = new System.Drawing.Size(100, 23);
			this.address.TabIndex = 73;
			this.address.Visible = false;
			// 
			// refid
			// 
			this.refid.Location = new System.Drawing.Point(151, 17);
			this.refid.Name = "refid";
			this.refid.Size = new System.Drawing.Size(100, 23);
			this.refid.TabIndex = 72;
			this.refid.Visible = false;
			// 
			// idoy
			// 
			this.idoy.Location = new System.Drawing.Point(395, 20);
			this.idoy.MaxLength = 80;
			this.idoy.Name = "idoy";
			this.idoy.Size = new System.Drawing.Size(100, 20);
			this.idoy.TabIndex = 70;
			this.idoy.Visible = false;
			// 
			// ivat
			// 
			this.ivat.Location = new System.Drawing.Point(277, 20);
			this.ivat.MaxLength = 9;
			this.ivat.Name = "ivat";
			this.ivat.Size = new System.Drawing.Size(100, 20);
			this.ivat.TabIndex = 69;
			this.ivat.Visible = false;
			// 
			// flowLayoutPanel9
			// 
			this.flowLayoutPanel9.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel9.Controls.Add(this.flowLayoutPanel10);
			this.flowLayoutPanel9.Controls.Add(this.flowLayoutPanel11);
			this.flowLayoutPanel9.Controls.Add(this.flowLayoutPanel12);
			this.flowLayoutPanel9.Controls.Add(this.label39);
			this.flowLayoutPanel9.Controls.Add(this.relative);
			this.flowLayoutPanel9.Controls.Add(this.ireset);
			this.flowLayoutPanel9.Controls.Add(this.InsBtn);
			this.flowLayoutPanel9.Controls.Add(this.AmeBtn);
			this.flowLayoutPanel9.Controls.Add(this.PrtBtn);
			this.flowLayoutPanel9.Controls.Add(this.DelBtn);
			this.flowLayoutPanel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.flowLayoutPanel9.Location = new System.Drawing.Point(89, 107);
			this.flowLayoutPanel9.Name = "flowLayoutPanel9";
			this.flowLayoutPanel9.Size = new System.Drawing.Size(838, 374);
			this.flowLayoutPanel9.TabIndex = 14;
			// 
			// flowLayoutPanel10
			// 
			this.flowLayoutPanel10.Controls.Add(this.label19);
			this.flowLayoutPanel10.Controls.Add(this.invtyp);
			this.flowLayoutPanel10.Controls.Add(this.label20);
			this.flowLayoutPanel10.Controls.Add(this.seq);
			this.flowLayoutPanel10.Controls.Add(this.label21);
			this.flowLayoutPanel10.Controls.Add(this.nr);
			this.flowLayoutPanel10.Controls.Add(this.button1);
			this.flowLayoutPanel10.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel10.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanel10.Name = "flowLayoutPanel10";
			this.flowLayoutPanel10.Size = new System.Drawing.Size(835, 61);
			this.flowLayoutPanel10.TabIndex = 3;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(3, 0);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(300, 25);
			this.label19.TabIndex = 4;
			this.label19.Text = "Παραστατικό";
			// 
			// invtyp
			// 
			this.invtyp.DisplayMember = "DESCR";
			this.invtyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.invtyp.FormattingEnabled = true;
			this.invtyp.Location = new System.Drawing.Point(3, 28);
			this.invtyp.Name = "invtyp";
			this.invtyp.Size = new System.Drawing.Size(526, 26);
			this.invtyp.TabIndex = 1;
			this.invtyp.ValueMember = "ID";
			this.invtyp.SelectionChangeCommitted += new System.EventHandler(this.combo_SelectionChanged);
			this.invtyp.SelectedIndexChanged += new System.EventHandler(this.combo_SelectionChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(535, 0);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(47, 25);
			this.label20.TabIndex = 0;
			this.label20.Text = "Σειρά";
			// 
			// seq
			// 
			this.seq.Location = new System.Drawing.Point(535, 28);
			this.seq.MaxLength = 5;
			this.seq.Name = "seq";
			this.seq.Size = new System.Drawing.Size(126, 24);
			this.seq.TabIndex = 1;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(667, 0);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(30, 25);
			this.label21.TabIndex = 2;
			this.label21.Text = "Α/Α";
			// 
			// nr
			// 
			this.nr.Location = new System.Drawing.Point(667, 28);
			this.nr.Maximum = new decimal(new int[] {
			9999999,
			0,
			0,
			0});
			this.nr.Name = "nr";
			this.nr.Size = new System.Drawing.Size(93, 24);
			this.nr.TabIndex = 3;
			this.nr.Leave += new System.EventHandler(this.nr_Leave);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(766, 3);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(47, 49);
			this.button1.TabIndex = 5;
			this.button1.Text = "...";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button10_Click);
			// 
			// flowLayoutPanel11
			// 
			this.flowLayoutPanel11.Controls.Add(this.label22);
			this.flowLayoutPanel11.Controls.Add(this.icode);
			this.flowLayoutPanel11.Controls.Add(this.iByCode);
			this.flowLayoutPanel11.Controls.Add(this.label23);
			this.flowLayoutPanel11.Controls.Add(this.isurname);
			this.flowLayoutPanel11.Controls.Add(this.iByName);
			this.flowLayoutPanel11.Controls.Add(this.label24);
			this.flowLayoutPanel11.Controls.Add(this.iname);
			this.flowLayoutPanel11.Controls.Add(this.label25);
			this.flowLayoutPanel11.Controls.Add(this.ifname);
			this.flowLayoutPanel11.Controls.Add(this.label26);
			this.flowLayoutPanel11.Controls.Add(this.item);
			this.flowLayoutPanel11.Controls.Add(this.label27);
			this.flowLayoutPanel11.Controls.Add(this.qua);
			this.flowLayoutPanel11.Controls.Add(this.label28);
			this.flowLayoutPanel11.Controls.Add(this.price);
			this.flowLayoutPanel11.Controls.Add(this.label29);
			this.flowLayoutPanel11.Controls.Add(this.disc);
			this.flowLayoutPanel11.Controls.Add(this.label30);
			this.flowLayoutPanel11.Controls.Add(this.val);
			this.flowLayoutPanel11.Location = new System.Drawing.Point(3, 70);
			this.flowLayoutPanel11.Name = "flowLayoutPanel11";
			this.flowLayoutPanel11.Size = new System.Drawing.Size(410, 220);
			this.flowLayoutPanel11.TabIndex = 5;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(3, 0);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(120, 27);
			this.label22.TabIndex = 5;
			this.label22.Text = "Κωδικός πελάτη";
			// 
			// icode
			// 
			this.icode.Location = new System.Drawing.Point(129, 3);
			this.icode.Name = "icode";
			this.icode.Size = new System.Drawing.Size(224, 24);
			this.icode.TabIndex = 6;
			this.icode.Leave += new System.EventHandler(this.code_Leave);
			// 
			// iByCode
			// 
			this.iByCode.Location = new System.Drawing.Point(359, 3);
			this.iByCode.Name = "iByCode";
			this.iByCode.Size = new System.Drawing.Size(41, 23);
			this.iByCode.TabIndex = 23;
			this.iByCode.Text = "...";
			this.iByCode.UseVisualStyleBackColor = true;
			this.iByCode.Click += new System.EventHandler(this.Find_Click);
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(3, 30);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(120, 30);
			this.label23.TabIndex = 7;
			this.label23.Text = "Επώνυμο/-μία";
			// 
			// isurname
			// 
			this.isurname.AcceptsTab = true;
			this.isurname.Location = new System.Drawing.Point(129, 33);
			this.isurname.Name = "isurname";
			this.isurname.Size = new System.Drawing.Size(224, 24);
			this.isurname.TabIndex = 8;
			this.isurname.Leave += new System.EventHandler(this.surname_Leave);
			this.isurname.Enter += new System.EventHandler(this.surname_Enter);
			// 
			// iByName
			// 
			this.iByName.Location = new System.Drawing.Point(359, 33);
			this.iByName.Name = "iByName";
			this.iByName.Size = new System.Drawing.Size(41, 23);
			this.iByName.TabIndex = 24;
			this.iByName.Text = "...";
			this.iByName.UseVisualStyleBackColor = true;
			this.iByName.Click += new System.EventHandler(this.Find_Click);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(3, 60);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(120, 30);
			this.label24.TabIndex = 9;
			this.label24.Text = "Όνομα";
			// 
			// iname
			// 
			this.iname.Location = new System.Drawing.Point(129, 63);
			this.iname.Name = "iname";
			this.iname.ReadOnly = true;
			this.iname.Size = new System.Drawing.Size(271, 24);
			this.iname.TabIndex = 10;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(3, 90);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(120, 30);
			this.label25.TabIndex = 11;
			this.label25.Text = "Πατρώνυμο";
			// 
			// ifname
			// 
			this.ifname.Location = new System.Drawing.Point(129, 93);
			this.ifname.Name = "ifname";
			this.ifname.ReadOnly = true;
			this.ifname.Size = new System.Drawing.Size(271, 24);
			this.ifname.TabIndex = 12;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(3, 120);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(120, 30);
			this.label26.TabIndex = 13;
			this.label26.Text = "Είδος";
			// 
			// item
			// 
			this.item.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.item.FormattingEnabled = true;
			this.item.Items.AddRange(new object[] {
			"Πετρέλαιο Diesel - Θέρμανσης"});
			this.item.Location = new System.Drawing.Point(129, 123);
			this.item.Name = "item";
			this.item.Size = new System.Drawing.Size(270, 26);
			this.item.TabIndex = 25;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(3, 152);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(120, 30);
			this.label27.TabIndex = 15;
			this.label27.Text = "Ποσότητα (lt)";
			// 
			// qua
			// 
			this.qua.DecimalPlaces = 3;
			this.qua.Increment = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.qua.Location = new System.Drawing.Point(129, 155);
			this.qua.Maximum = new decimal(new int[] {
			1410065407,
			2,
			0,
			196608});
			this.qua.Name = "qua";
			this.qua.Size = new System.Drawing.Size(88, 24);
			this.qua.TabIndex = 16;
			this.qua.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(223, 152);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(74, 30);
			this.label28.TabIndex = 17;
			this.label28.Text = "Τιμή (€)";
			// 
			// price
			// 
			this.price.DecimalPlaces = 2;
			this.price.Location = new System.Drawing.Point(303, 155);
			this.price.Maximum = new decimal(new int[] {
			999999,
			0,
			0,
			131072});
			this.price.Name = "price";
			this.price.Size = new System.Drawing.Size(97, 24);
			this.price.TabIndex = 18;
			this.price.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(3, 182);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(120, 30);
			this.label29.TabIndex = 19;
			this.label29.Text = "Ποσ. έκπτωσης (%)";
			// 
			// disc
			// 
			this.disc.DecimalPlaces = 2;
			this.disc.Location = new System.Drawing.Point(129, 185);
			this.disc.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			131072});
			this.disc.Name = "disc";
			this.disc.Size = new System.Drawing.Size(88, 24);
			this.disc.TabIndex = 20;
			this.disc.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(223, 182);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(74, 30);
			this.label30.TabIndex = 21;
			this.label30.Text = "Αξία  (€)";
			// 
			// val
			// 
			this.val.DecimalPlaces = 2;
			this.val.Enabled = false;
			this.val.Location = new System.Drawing.Point(303, 185);
			this.val.Maximum = new decimal(new int[] {
			1316134911,
			2328,
			0,
			131072});
			this.val.Name = "val";
			this.val.ReadOnly = true;
			this.val.Size = new System.Drawing.Size(96, 24);
			this.val.TabIndex = 22;
			// 
			// flowLayoutPanel12
			// 
			this.flowLayoutPanel12.Controls.Add(this.label31);
			this.flowLayoutPanel12.Controls.Add(this.pay);
			this.flowLayoutPanel12.Controls.Add(this.label32);
			this.flowLayoutPanel12.Controls.Add(this.date);
			this.flowLayoutPanel12.Controls.Add(this.time);
			this.flowLayoutPanel12.Controls.Add(this.label33);
			this.flowLayoutPanel12.Controls.Add(this.transportid);
			this.flowLayoutPanel12.Controls.Add(this.label34);
			this.flowLayoutPanel12.Controls.Add(this.transport);
			this.flowLayoutPanel12.Controls.Add(this.label35);
			this.flowLayoutPanel12.Controls.Add(this.ideh);
			this.flowLayoutPanel12.Controls.Add(this.label36);
			this.flowLayoutPanel12.Controls.Add(this.iusage);
			this.flowLayoutPanel12.Controls.Add(this.label37);
			this.flowLayoutPanel12.Controls.Add(this.hbefore);
			this.flowLayoutPanel12.Controls.Add(this.label38);
			this.flowLayoutPanel12.Controls.Add(this.hafter);
			this.flowLayoutPanel12.Location = new System.Drawing.Point(419, 70);
			this.flowLayoutPanel12.Name = "flowLayoutPanel12";
			this.flowLayoutPanel12.Size = new System.Drawing.Size(410, 220);
			this.flowLayoutPanel12.TabIndex = 6;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(3, 0);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(120, 30);
			this.label31.TabIndex = 0;
			this.label31.Text = "Τρόπος πληρωμής";
			// 
			// pay
			// 
			this.pay.AllowDrop = true;
			this.pay.DisplayMember = "DESCR";
			this.pay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pay.FormattingEnabled = true;
			this.pay.Location = new System.Drawing.Point(129, 3);
			this.pay.Name = "pay";
			this.pay.Size = new System.Drawing.Size(266, 26);
			this.pay.TabIndex = 1;
			this.pay.ValueMember = "ID";
			this.pay.SelectionChangeCommitted += new System.EventHandler(this.combo_SelectionChanged);
			this.pay.SelectedIndexChanged += new System.EventHandler(this.combo_SelectionChanged);
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(3, 32);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(120, 30);
			this.label32.TabIndex = 2;
			this.label32.Text = "Ημερομηνία";
			// 
			// date
			// 
			this.date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.date.Location = new System.Drawing.Point(129, 35);
			this.date.Name = "date";
			this.date.Size = new System.Drawing.Size(121, 24);
			this.date.TabIndex = 3;
			// 
			// time
			// 
			this.time.Location = new System.Drawing.Point(256, 35);
			this.time.Mask = "90:00";
			this.time.Name = "time";
			this.time.Size = new System.Drawing.Size(46, 24);
			this.time.TabIndex = 4;
			this.time.ValidatingType = typeof(System.DateTime);
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(3, 62);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(120, 30);
			this.label33.TabIndex = 5;
			this.label33.Text = "Αρ. Κυκλοφ.";
			// 
			// transportid
			// 
			this.transportid.Location = new System.Drawing.Point(129, 65);
			this.transportid.Name = "transportid";
			this.transportid.ReadOnly = true;
			this.transportid.Size = new System.Drawing.Size(266, 24);
			this.transportid.TabIndex = 6;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(3, 92);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(120, 30);
			this.label34.TabIndex = 7;
			this.label34.Text = "Μεταφ. Μέσο";
			// 
			// transport
			// 
			this.transport.Location = new System.Drawing.Point(129, 95);
			this.transport.Name = "transport";
			this.transport.ReadOnly = true;
			this.transport.Size = new System.Drawing.Size(266, 24);
			this.transport.TabIndex = 8;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(3, 122);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(120, 30);
			this.label35.TabIndex = 9;
			this.label35.Text = "Λογ. ΔΕΗ";
			// 
			// ideh
			// 
			this.ideh.AcceptsReturn = true;
			this.ideh.Location = new System.Drawing.Point(129, 125);
			this.ideh.Name = "ideh";
			this.ideh.ReadOnly = true;
			this.ideh.Size = new System.Drawing.Size(266, 24);
			this.ideh.TabIndex = 10;
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(3, 152);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(120, 30);
			this.label36.TabIndex = 9;
			this.label36.Text = "Είδος χρήσης";
			// 
			// iusage
			// 
			this.iusage.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.iusage.Location = new System.Drawing.Point(129, 155);
			this.iusage.Name = "iusage";
			this.iusage.ReadOnly = true;
			this.iusage.Size = new System.Drawing.Size(266, 24);
			this.iusage.TabIndex = 8;
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(3, 182);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(120, 30);
			this.label37.TabIndex = 9;
			this.label37.Text = "Ύψος Δεξ. Πριν";
			// 
			// hbefore
			// 
			this.hbefore.Location = new System.Drawing.Point(129, 185);
			this.hbefore.Maximum = new decimal(new int[] {
			99999,
			0,
			0,
			0});
			this.hbefore.Name = "hbefore";
			this.hbefore.Size = new System.Drawing.Size(65, 24);
			this.hbefore.TabIndex = 11;
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(200, 182);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(45, 18);
			this.label38.TabIndex = 12;
			this.label38.Text = "Μετά";
			// 
			// hafter
			// 
			this.hafter.Location = new System.Drawing.Point(251, 185);
			this.hafter.Maximum = new decimal(new int[] {
			99999,
			0,
			0,
			0});
			this.hafter.Name = "hafter";
			this.hafter.Size = new System.Drawing.Size(57, 24);
			this.hafter.TabIndex = 11;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(3, 293);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(107, 18);
			this.label39.TabIndex = 7;
			this.label39.Text = "Συνδ. Παραστ.";
			// 
			// relative
			// 
			this.relative.Location = new System.Drawing.Point(116, 296);
			this.relative.MaxLength = 160;
			this.relative.Name = "relative";
			this.relative.Size = new System.Drawing.Size(713, 24);
			this.relative.TabIndex = 8;
			// 
			// ireset
			// 
			this.ireset.Location = new System.Drawing.Point(3, 326);
			this.ireset.Name = "ireset";
			this.ireset.Size = new System.Drawing.Size(140, 45);
			this.ireset.TabIndex = 9;
			this.ireset.Text = "Καθάρισμα";
			this.ireset.UseVisualStyleBackColor = true;
			this.ireset.Click += new System.EventHandler(this.Reset_Click);
			// 
			// InsBtn
			// 
			this.InsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.InsBtn.Location = new System.Drawing.Point(149, 326);
			this.InsBtn.Name = "InsBtn";
			this.InsBtn.Size = new System.Drawing.Size(140, 45);
			this.InsBtn.TabIndex = 10;
			this.InsBtn.Text = "Καταχώρηση";
			this.InsBtn.UseVisualStyleBackColor = true;
			this.InsBtn.Click += new System.EventHandler(this.InsBtn_Click);
			// 
			// AmeBtn
			// 
			this.AmeBtn.Enabled = false;
			this.AmeBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.AmeBtn.Location = new System.Drawing.Point(295, 326);
			this.AmeBtn.Name = "AmeBtn";
			this.AmeBtn.Size = new System.Drawing.Size(140, 45);
			this.AmeBtn.TabIndex = 13;
			this.AmeBtn.Text = "Διόρθωση";
			this.AmeBtn.UseVisualStyleBackColor = true;
			this.AmeBtn.Visible = false;
			this.AmeBtn.Click += new System.EventHandler(this.AmeBtn_Click);
			// 
			// PrtBtn
			// 
			this.PrtBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.PrtBtn.Location = new System.Drawing.Point(441, 326);
			this.PrtBtn.Name = "PrtBtn";
			this.PrtBtn.Size = new System.Drawing.Size(140, 45);
			this.PrtBtn.TabIndex = 11;
			this.PrtBtn.Text = "Εκτύπωση";
			this.PrtBtn.UseVisualStyleBackColor = true;
			this.PrtBtn.Click += new System.EventHandler(this.PrtBtn_Click);
			// 
			// DelBtn
			// 
			this.DelBtn.Location = new System.Drawing.Point(587, 326);
			this.DelBtn.Name = "DelBtn";
			this.DelBtn.Size = new System.Drawing.Size(140, 45);
			this.DelBtn.TabIndex = 12;
			this.DelBtn.Text = "Διαγραφή";
			this.DelBtn.UseVisualStyleBackColor = true;
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.BackColor = System.Drawing.Color.Transparent;
			this.ButtonPanel.Controls.Add(this.Cancel);
			this.ButtonPanel.Controls.Add(this.CustBtn);
			this.ButtonPanel.Controls.Add(this.DlvBtn);
			this.ButtonPanel.Location = new System.Drawing.Point(70, 500);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(857, 50);
			this.ButtonPanel.TabIndex = 16;
			// 
			// Cancel
			// 
			this.Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancel.BackgroundImage")));
			this.Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(3, 3);
			this.Cancel.MaximumSize = new System.Drawing.Size(180, 45);
			this.Cancel.MinimumSize = new System.Drawing.Size(180, 45);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(180, 45);
			this.Cancel.TabIndex = 7;
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// CustBtn
			// 
			this.CustBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CustBtn.BackgroundImage")));
			this.CustBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CustBtn.Location = new System.Drawing.Point(189, 3);
			this.CustBtn.Name = "CustBtn";
			this.CustBtn.Size = new System.Drawing.Size(280, 45);
			this.CustBtn.TabIndex = 9;
			this.CustBtn.Tag = "Συναλλασσόμενοι";
			this.CustBtn.UseVisualStyleBackColor = true;
			this.CustBtn.Click += new System.EventHandler(this.CustBtn_Click);
			// 
			// DlvBtn
			// 
			this.DlvBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DlvBtn.BackgroundImage")));
			this.DlvBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.DlvBtn.Location = new System.Drawing.Point(475, 3);
			this.DlvBtn.Name = "DlvBtn";
			this.DlvBtn.Size = new System.Drawing.Size(280, 45);
			this.DlvBtn.TabIndex = 10;
			this.DlvBtn.Tag = "Παραγγελίες";
			this.DlvBtn.UseVisualStyleBackColor = true;
			this.DlvBtn.Click += new System.EventHandler(this.DlvBtn_Click);
			// 
			// InvoiceN
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(1008, 562);
			this.Controls.Add(this.NonVisiblePanel);
			this.Controls.Add(this.ButtonPanel);
			this.Controls.Add(this.flowLayoutPanel9);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
			this.Name = "InvoiceN";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Ήφαιστος - Έκδοση Στοιχείων";
			this.Load += new System.EventHandler(this.InvoiceN_Load);
			this.VisibleChanged += new System.EventHandler(this.InvoiceN_VisibleChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InvoiceN_FormClosing);
			this.NonVisiblePanel.ResumeLayout(false);
			this.NonVisiblePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
			this.flowLayoutPanel9.ResumeLayout(false);
			this.flowLayoutPanel9.PerformLayout();
			this.flowLayoutPanel10.ResumeLayout(false);
			this.flowLayoutPanel10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nr)).EndInit();
			this.flowLayoutPanel11.ResumeLayout(false);
			this.flowLayoutPanel11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.qua)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.price)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.disc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.val)).EndInit();
			this.flowLayoutPanel12.ResumeLayout(false);
			this.flowLayoutPanel12.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hbefore)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hafter)).EndInit();
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
