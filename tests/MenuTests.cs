/*
 * Opens screens with Main's menu buttons inside a dialog scope, works them through their controls
 * and handlers, and checks what reaches the database and the other screens. The tests cover the
 * customer statement's date range, a new document kind in ENTYPA and list changes in MENUREF.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using com.bratanix;
using Xunit;

namespace tests
{
	public class MenuTests
	{
		/// <summary>Opens a screen with one of Main's menu buttons and hands it to use.</summary>
		static void Through(Main m, string button, Action<Form> use)
		{
			// The answer callback runs use on the screen the button opens and then closes that
			// screen.
			using (new Dialogs(answer: f => { use(f); f.Close(); }))
				TestApp.Call(m, "button_Click", TestApp.Get<Button>(m, button), EventArgs.Empty);
		}

		/// <summary>Adds a row with the new-row button and types the values from its current cell on.</summary>
		static void NewRow(Form f, params object[] values)
		{
			TestApp.Handler(f, "NewBtn_Click");
			DataGridView grid = TestApp.Get<DataGridView>(f, "grid");
			for (int i = 0; i < values.Length; i++)
				grid.CurrentRow.Cells[grid.CurrentCell.ColumnIndex + i].Value = values[i];
		}

		static void Invoice(InvoiceN inv, string code, DateTime date)
		{
			TestApp.FillInvoice(inv, code, 100);
			TestApp.Get<DateTimePicker>(inv, "date").Value = date;
			TestApp.Set(inv, "time", "1830");
			TestApp.Handler(inv, "InsBtn_Click");
		}

		[Fact]
		public void StatementListsTheCustomersInvoicesOfBothEndDays()
		{
			Main m = TestApp.Start();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			TestApp.AddCustomer("C2", "Γεωργίου");
			m.invform.Show(m);
			// C1 gets invoices on days 1, 10 and 20 and C2 one on day 5, all at 18:30. A statement
			// for C1 from day 1 to day 10 must list days 1 and 10, so the end day counts in full
			// despite the evening time.
			foreach (int day in new[] { 1, 10, 20 })
				Invoice(m.invform, "C1", new DateTime(2026, 5, day));
			Invoice(m.invform, "C2", new DateTime(2026, 5, 5));
			m.invform.Hide();
			TestApp.Scalar("UPDATE TANK SET NAME='Καύσιμα Α.Ε.'");

			List<string> rows = new List<string>();
			string issuer = null;
			Through(m, "button03", f =>
			{
				issuer = TestApp.Get<Label>(f, "issuer").Text;
				TestApp.Set(f, "rcode", "C1");
				TestApp.Get<DateTimePicker>(f, "from").Value = new DateTime(2026, 5, 1);
				TestApp.Get<DateTimePicker>(f, "to").Value = new DateTime(2026, 5, 10);
				TestApp.Handler(f, "ShowBtn_Click");
				foreach (DataRow r in ((DataTable)TestApp.Get<DataGridView>(f, "grid").DataSource).Rows)
					rows.Add(string.Format("{0} {1:dd}", r["DESCR"], r["INVDATE"]));
				// An unknown code gives an empty statement.
				TestApp.Set(f, "rcode", "C3");
				TestApp.Handler(f, "ShowBtn_Click");
				Assert.Empty(((DataTable)TestApp.Get<DataGridView>(f, "grid").DataSource).Rows);
			});
			Assert.Equal("Καύσιμα Α.Ε.", issuer);
			Assert.Equal(new[] { "Τιμολόγιο - Δελτίο Αποστολής 01", "Τιμολόγιο - Δελτίο Αποστολής 10" }, rows);
		}

		[Fact]
		public void ANewDocumentTypeIsOfferedWithItsCounter()
		{
			Main m = TestApp.Start();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			Through(m, "button05", f =>
			{
				// The value 100 goes in as the counter, so the invoice screen proposes 101 for
				// that kind and the insert stores 101 back.
				NewRow(f, "Δελτίο Αποστολής", "Δ", 100, "ΔΑ", 1, 1);
				TestApp.Handler(f, "SaveBtn_Click");
			});
			InvoiceN inv = m.invform;
			inv.Show(m);
			ComboBox invtyp = TestApp.Get<ComboBox>(inv, "invtyp");
			invtyp.SelectedIndex = invtyp.FindStringExact("Δελτίο Αποστολής");
			Assert.Equal("Δ", TestApp.Get<TextBox>(inv, "seq").Text);
			Assert.Equal(101m, TestApp.Get<NumericUpDown>(inv, "nr").Value);
			Invoice(inv, "C1", DateTime.Today);
			Assert.Equal(101L, TestApp.Scalar("SELECT NR FROM ENTYPA WHERE DESCR='Δελτίο Αποστολής'"));
		}

		[Fact]
		public void ListChangesReachTheScreensCombos()
		{
			Main m = TestApp.Start();
			Through(m, "button06", f =>
			{
				DataTable dt = (DataTable)TestApp.Get<DataGridView>(f, "grid").DataSource;
				NewRow(f, 1, "Κάρτα");
				NewRow(f, 4, "Πάτρα");
				// Αθήνα is deleted as a DataRow, so the adapter's Update sends a delete alongside
				// the two inserts.
				dt.Select("DESCR='Αθήνα'")[0].Delete();
				TestApp.Handler(f, "SaveBtn_Click");
			});
			m.invform.Show(m);
			// The combos are refilled from MENUREF, so the added Κάρτα and Πάτρα appear and the
			// deleted Αθήνα does not.
			Assert.NotEqual(-1, TestApp.Get<ComboBox>(m.invform, "pay").FindStringExact("Κάρτα"));
			TestApp.Handler(m.invform, "CustBtn_Click");
			ComboBox city = TestApp.Get<ComboBox>(m.custform, "ccity");
			Assert.NotEqual(-1, city.FindStringExact("Πάτρα"));
			Assert.Equal(-1, city.FindStringExact("Αθήνα"));
		}
	}
}
