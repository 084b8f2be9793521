/*
 * Drives the deliveries screen, opened from the invoice screen, through its handlers and checks
 * DELIVERIES and the list. One test inserts, amends and deletes a delivery. The other turns a
 * chosen delivery into an invoice and checks that the delivery is then marked executed and left
 * out of the list.
 */
using System;
using System.Windows.Forms;
using com.bratanix;
using Xunit;

namespace tests
{
	public class DeliveriesTests
	{
		static DeliveriesN Open(out Main m)
		{
			m = TestApp.Start();
			m.invform.Show(m);
			TestApp.Handler(m.invform, "DlvBtn_Click");
			return m.dlvform;
		}

		/// <summary>
		/// Date and time are separate controls and the stored DLVDATE joins them, so a time of 0930
		/// gives 9:30 on the chosen day.
		/// </summary>
		static void Fill(DeliveriesN d, string code, decimal qua, decimal price)
		{
			TestApp.Set(d, "dcode", code);
			TestApp.Handler(d, "dcode_Leave");
			TestApp.Set(d, "dqua", qua);
			TestApp.Set(d, "dprice", price);
			TestApp.Get<DateTimePicker>(d, "ddate").Value = new DateTime(2026, 3, 2);
			TestApp.Set(d, "dtime", "0930");
		}

		static void Choose(DeliveriesN d, int row)
		{
			// A cell click on column 0 of the given row loads that delivery into the edit fields.
			TestApp.Call(d, "list_CellClick", d, new DataGridViewCellEventArgs(0, row));
		}

		[Fact]
		public void InsertAmendAndDeleteADelivery()
		{
			Main m;
			DeliveriesN d = Open(out m);
			Assert.True(m.dShown);
			Assert.False(m.invform.Visible);
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			using (Dialogs dlg = new Dialogs(DialogResult.Yes))
			{
				Fill(d, "C1", 500, 1.20m);
				Assert.Equal("Παπαδόπουλος", TestApp.Get<TextBox>(d, "dsurname").Text);
				TestApp.Handler(d, "dInsBtn_Click");
				Assert.Empty(dlg.Messages);
				Assert.Single(TestApp.Get<DataGridView>(d, "list").Rows);
				Assert.Equal(new DateTime(2026, 3, 2, 9, 30, 0), TestApp.Scalar("SELECT DLVDATE FROM DELIVERIES"));

				// A second insert for C1 leaves DELIVERIES at one row and brings up one message.
				Fill(d, "C1", 300, 1.20m);
				TestApp.Handler(d, "dInsBtn_Click");
				Assert.Single(dlg.Messages);
				Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM DELIVERIES"));

				Choose(d, 0);
				Assert.Equal(500m, TestApp.Get<NumericUpDown>(d, "dqua").Value);
				TestApp.Set(d, "dqua", 450);
				TestApp.Handler(d, "dAmeBtn_Click");
				Assert.Equal(450m, TestApp.Scalar("SELECT QUA FROM DELIVERIES"));

				Choose(d, 0);
				TestApp.Handler(d, "dDelBtn_Click");
				Assert.Empty(TestApp.Get<DataGridView>(d, "list").Rows);
				Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM DELIVERIES"));
			}
		}

		[Fact]
		public void AnInvoicedDeliveryIsExecuted()
		{
			Main m;
			DeliveriesN d = Open(out m);
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			Fill(d, "C1", 500, 1.20m);
			TestApp.Handler(d, "dInsBtn_Click");
			Choose(d, 0);
			// Invoicing hides this screen and shows the invoice screen, filled with the delivery's
			// customer, quantity, price and day.
			TestApp.Handler(d, "dInvoice_Click");
			InvoiceN inv = m.invform;
			Assert.True(inv.Visible);
			Assert.False(d.Visible);
			Assert.Equal("C1", TestApp.Get<TextBox>(inv, "icode").Text);
			Assert.Equal(500m, TestApp.Get<NumericUpDown>(inv, "qua").Value);
			Assert.Equal(1.20m, TestApp.Get<NumericUpDown>(inv, "price").Value);
			Assert.Equal(new DateTime(2026, 3, 2), TestApp.Get<DateTimePicker>(inv, "date").Value);
			TestApp.Handler(inv, "InsBtn_Click");
			Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM INVOICES WHERE QUA=500"));
			// Inserting that invoice marks the delivery executed, and reopening the deliveries
			// screen no longer lists it.
			Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM DELIVERIES WHERE EXECUTED=1"));
			TestApp.Handler(inv, "DlvBtn_Click");
			Assert.Empty(TestApp.Get<DataGridView>(d, "list").Rows);
		}
	}
}
