using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// Customer search: lists the customers whose code (bycode) or surname starts with qv, ordered
	/// by that column. The chosen row's CODE is handed back in SelectedCode.
	/// </summary>
	public class SCust : ListDialog
	{
		private string selectedCode;

		public string SelectedCode
		{
			get { return selectedCode; }
		}

		public SCust(bool bycode, string qv)
			: base("Ήφαιστος - Αναζήτηση Πελάτη", new Dictionary<string, string> {
				{ "CODE", "Κωδικός" }, { "SURNAME", "Επώνυμο/-μία" }, { "NAME", "Όνομα" },
				{ "FATHERNAME", "Πατρώνυμο" }, { "ADDRESS", "Οδός" }, { "CITY", "Πόλη" } })
		{
			string column = bycode ? "CODE" : "SURNAME";
			DataTable dt = new DataTable();
			using (SQLiteDataAdapter da = new SQLiteDataAdapter(
				"SELECT CODE,SURNAME,NAME,FATHERNAME,ADDRESS,CITY FROM CUSTOMERS WHERE " + column +
				" LIKE ? ORDER BY " + column, iFunc.DB))
			{
				da.SelectCommand.Parameters.Add("QV", DbType.String).Value = qv + "%";
				da.Fill(dt);
			}
			grid.DataSource = dt;
		}

		protected override void OnChoose(DataGridViewRow row)
		{
			selectedCode = Convert.ToString(row.Cells["CODE"].Value);
		}
	}
}
