/*
 * Drives the invoice screen directly through its controls and handlers and checks INVOICES and the
 * ENTYPA counter. The tests cover the insert, load, amend and delete cycle, keeping a stored
 * invoice's VAT rate, negated storage for a negative kind and loading an invoice from the list.
 */
using System;
using System.Windows.Forms;
using com.bratanix;
using Xunit;

namespace tests
{
	public class InvoiceTests
	{
		static InvoiceN Open()
		{
			Main m = TestApp.Start();
			m.invform.Show(m);
			return m.invform;
		}

		/// <summary>
		/// The price is set after FillInvoice so it replaces any price left in the box.
		/// </summary>
		static void NewInvoice(InvoiceN inv, string code, decimal qua, decimal price)
		{
			TestApp.FillInvoice(inv, code, qua);
			TestApp.Set(inv, "price", price);
		}

		[Fact]
		public void InsertLoadAmendAndDeleteAnInvoice()
		{
			InvoiceN inv = Open();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			using (Dialogs d = new Dialogs(DialogResult.Yes))
			{
				NewInvoice(inv, "C1", 500, 1.20m);
				Assert.Equal("Παπαδόπουλος", TestApp.Get<TextBox>(inv, "isurname").Text);
				// 500 litres at 1.20 give a value of 500 × 1.20 = 600.
				Assert.Equal(600m, TestApp.Get<NumericUpDown>(inv, "val").Value);
				TestApp.Handler(inv, "InsBtn_Click");
				Assert.Empty(d.Messages);
				// The insert advances the counter of the first document kind to 1, which is the
				// invoice's number.
				Assert.Equal(1L, TestApp.Scalar("SELECT NR FROM ENTYPA WHERE ID=1"));
				Assert.Equal(600m, TestApp.Scalar("SELECT VAL FROM INVOICES WHERE NR=1"));
				// The reset after the insert proposes the next number.
				Assert.Equal(2m, TestApp.Get<NumericUpDown>(inv, "nr").Value);

				TestApp.Set(inv, "nr", 1);
				TestApp.Handler(inv, "nr_Leave");
				// Leaving the number box with an existing number loads that invoice and flags it
				// as existing.
				Assert.True(inv.InvoiceExisted);
				Assert.Equal("C1", TestApp.Get<TextBox>(inv, "icode").Text);
				Assert.Equal(500m, TestApp.Get<NumericUpDown>(inv, "qua").Value);
				TestApp.Set(inv, "qua", 400);
				TestApp.Handler(inv, "AmeBtn_Click");
				// Amending to 400 at the same price recalculates the stored value: 400 × 1.20 =
				// 480.
				Assert.Equal(480m, TestApp.Scalar("SELECT VAL FROM INVOICES WHERE NR=1"));

				TestApp.Set(inv, "nr", 1);
				TestApp.Handler(inv, "nr_Leave");
				TestApp.Handler(inv, "DelBtn_Click");
				Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM INVOICES"));
				Assert.Equal(new[] { "Είστε σίγουροι ότι θέλετε να διαγράψετε την τρέχουσα εγγραφή;" }, d.Messages);
			}
		}

		[Fact]
		public void AnAmendKeepsTheVatOfTheStoredInvoice()
		{
			InvoiceN inv = Open();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			TestApp.AddCustomer("C2", "Γεωργίου");
			// C2 has NOVAT set, so its invoice is stored with VATPERC 0. The amend, made after
			// loading that invoice over C1's fields, must keep that 0.
			TestApp.Scalar("UPDATE CUSTOMERS SET NOVAT=1 WHERE CODE='C2'");
			NewInvoice(inv, "C2", 100, 1.20m);
			TestApp.Handler(inv, "InsBtn_Click");
			// A customer with VAT is on the form before the invoice without VAT is loaded.
			NewInvoice(inv, "C1", 100, 1.20m);
			TestApp.Set(inv, "nr", 1);
			TestApp.Handler(inv, "nr_Leave");
			TestApp.Handler(inv, "AmeBtn_Click");
			Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM INVOICES WHERE VATPERC=0"));
		}

		[Fact]
		public void ANegativeKindIsStoredNegatedAndShownPositive()
		{
			InvoiceN inv = Open();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			// Index 2 is a negative kind: quantity and value are stored negated, -100 and -(100 ×
			// 1.50) = -150, and shown positive when loaded. The kind is chosen again before
			// loading.
			TestApp.Get<ComboBox>(inv, "invtyp").SelectedIndex = 2;
			NewInvoice(inv, "C1", 100, 1.50m);
			TestApp.Handler(inv, "InsBtn_Click");
			Assert.Equal(-100m, TestApp.Scalar("SELECT QUA FROM INVOICES"));
			Assert.Equal(-150m, TestApp.Scalar("SELECT VAL FROM INVOICES"));
			TestApp.Get<ComboBox>(inv, "invtyp").SelectedIndex = 2;
			TestApp.Set(inv, "nr", 1);
			TestApp.Handler(inv, "nr_Leave");
			Assert.Equal(100m, TestApp.Get<NumericUpDown>(inv, "qua").Value);
			Assert.Equal(150m, TestApp.Get<NumericUpDown>(inv, "val").Value);
		}
	
		[Fact]
		public void TheInvoiceChosenFromTheListIsLoaded()
		{
			InvoiceN inv = Open();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			TestApp.AddCustomer("C2", "Γεωργίου");
			NewInvoice(inv, "C1", 100, 1.20m);
			TestApp.Handler(inv, "InsBtn_Click");
			NewInvoice(inv, "C2", 200, 1.30m);
			TestApp.Handler(inv, "InsBtn_Click");
			int listed = 0;
			using (new Dialogs(answer: f =>
			{
				DataGridView grid = TestApp.Get<DataGridView>(f, "grid");
				listed = grid.Rows.Count;
				// Row 1 of the two listed is the second invoice, number 2 for C2, valued 200 ×
				// 1.30 = 260.
				grid.CurrentCell = grid.Rows[1].Cells[1];
				TestApp.Handler(f, "OkBtn_Click");
			}))
				TestApp.Handler(inv, "button10_Click");
			Assert.Equal(2, listed);
			Assert.True(inv.InvoiceExisted);
			Assert.Equal("C2", TestApp.Get<TextBox>(inv, "icode").Text);
			Assert.Equal(2m, TestApp.Get<NumericUpDown>(inv, "nr").Value);
			Assert.Equal(260m, TestApp.Get<NumericUpDown>(inv, "val").Value);
		}
	}
}
