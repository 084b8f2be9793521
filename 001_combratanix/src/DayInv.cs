using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// Lists the invoices whose INVDATE lies between two dates, of one document type (the ENTYPA
	/// ID kept in INVOICES.INVID) or of every type when it is 0. The chosen row's REFID is handed
	/// back in SelectedRefID, which stays -1 when nothing is chosen.
	/// </summary>
	public class DayInv : ListDialog
	{
		private int invid;
		private DateTime from;
		private DateTime to;
		private int selectedRefID = -1;

		public int SelectedRefID
		{
			get { return selectedRefID; }
		}

		/// <summary>
		/// Today's invoices of every type.
		/// </summary>
		public DayInv()
			: this(0, DateTime.Today, DateTime.Today + iFunc.ts235959)
		{
		}

		public DayInv(int invid, DateTime from, DateTime to)
			: base("Ήφαιστος - Παραστατικά", new Dictionary<string, string> {
				{ "INVTYP", "Παραστατικό" }, { "SEQ", "Σειρά" }, { "NR", "Α/Α" }, { "INVDATE", "Ημερομηνία" },
				{ "CODE", "Κωδικός" }, { "SURNAME", "Επώνυμο/-μία" }, { "NAME", "Όνομα" },
				{ "QUA", "Ποσότητα (lt)" }, { "VAL", "Αξία (€)" } })
		{
			this.invid = invid;
			this.from = from;
			this.to = to;
			VisibleChanged += new EventHandler(DayInv_VisibleChanged);
		}

		/// <summary>
		/// The invoices are read afresh on every show, so one inserted since the last show is
		/// listed.
		/// </summary>
		private void DayInv_VisibleChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			selectedRefID = -1;
			DataTable dt = new DataTable();
			using (SQLiteDataAdapter da = new SQLiteDataAdapter(
				"SELECT REFID,INVTYP,SEQ,NR,INVDATE,CODE,SURNAME,NAME,QUA,VAL FROM INVOICES " +
				"WHERE INVDATE BETWEEN ? AND ? AND (?=0 OR INVID=?) ORDER BY INVDATE", iFunc.DB))
			{
				SQLiteParameterCollection p = da.SelectCommand.Parameters;
				p.Add("FROM", DbType.DateTime).Value = from;
				p.Add("TO", DbType.DateTime).Value = to;
				p.Add("INVID", DbType.Int32).Value = invid;
				p.Add("INVID1", DbType.Int32).Value = invid;
				da.Fill(dt);
			}
			grid.DataSource = dt;
		}

		protected override void OnChoose(DataGridViewRow row)
		{
			selectedRefID = Convert.ToInt32(row.Cells["REFID"].Value);
		}
	}
}
