/*
 * Tests the customer and invoice checks, the check-digit helpers and the window placement Main
 * shares with its screens. Each test starts the program on a new database and runs the screens'
 * private handlers through TestApp. Dialogs answers every message box and records its text. The
 * tests then assert the exact list of messages and the row counts, so a check that lets a bad
 * record through, or shows a different text, fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.bratanix;
using Xunit;

namespace tests
{
	public class RulesTests
	{
		[Fact]
		public void VatAndDehCheckDigits()
		{
			// Only nine-digit strings whose last digit matches are accepted; "012345671" changes
			// just that digit, and eight digits or a letter are refused before any digit is
			// checked.
			Assert.True(iFunc.CheckVAT("012345670"));
			Assert.True(iFunc.CheckVAT("094014201"));
			Assert.False(iFunc.CheckVAT("012345671"));
			Assert.False(iFunc.CheckVAT("01234567"));
			Assert.False(iFunc.CheckVAT("01234567a"));
			// The DEH account needs exactly twelve digits with a matching last one; changing the
			// final digit or dropping one digit refuses it.
			Assert.True(iFunc.CheckDEH("123456789016"));
			Assert.False(iFunc.CheckDEH("123456789017"));
			Assert.False(iFunc.CheckDEH("12345678901"));
		}

		[Fact]
		public void CustomerChecksRefuseWithTheirMessage()
		{
			Main m = TestApp.Start();
			m.invform.Show(m);
			TestApp.Handler(m.invform, "CustBtn_Click");
			CustomersN c = m.custform;
			// C1 is written straight to the table so that the first case can meet the
			// duplicate-code refusal.
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			// Every field here passes, so each case below breaks exactly one field and triggers
			// exactly one message.
			Dictionary<string, string> valid = new Dictionary<string, string> {
				{ "ccode", "C2" }, { "csurname", "Γεωργίου" }, { "cjob", "Ιδιώτης" }, { "ccity", "Αθήνα" },
				{ "cvat", "012345670" }, { "cdeh", "123456789016" } };
			// Each row holds the field, its bad value and the expected message; Messages is
			// compared as a list, so the order of these rows is the order of the assertions.
			string[][] cases = {
				new[] { "ccode", "C1", "Η καταχώρηση δεν πραγματοποιήθηκε. Υπάρχει ήδη εγγραφή στη βάση." },
				new[] { "ccode", " ", com.bratanix.Properties.Resources1.STR_CodeMandatory },
				new[] { "csurname", "", com.bratanix.Properties.Resources1.STR_SurnameMandatory },
				new[] { "cjob", "", "Το πεδίο Επάγγελμα είναι υποχρεωτικό" },
				new[] { "ccity", "", "Το πεδίο Πόλη είναι υποχρεωτικό" },
				new[] { "cvat", "", "Το πεδίο ΑΦΜ είναι υποχρεωτικό" },
				new[] { "cvat", "01234567", com.bratanix.Properties.Resources1.STR_VATDigits },
				new[] { "cvat", "012345671", com.bratanix.Properties.Resources1.STR_VATWrong },
				new[] { "cdeh", "", "Το πεδίο Λογ. ΔΕΗ είναι υποχρεωτικό" },
				new[] { "cdeh", "12345678901", "Ο Λογ. ΔΕΗ πρέπει να έχει 12 ψηφία" },
				new[] { "cdeh", "123456789017", "Ο Λογ. ΔΕΗ δεν είναι σωστός." } };
			using (Dialogs d = new Dialogs())
			{
				foreach (string[] bad in cases)
				{
					// Resetting first keeps the previous case's values from leaking into the next
					// insert.
					TestApp.Handler(c, "cReset_Click");
					foreach (KeyValuePair<string, string> v in valid)
						TestApp.Set(c, v.Key, v.Key == bad[0] ? bad[1] : v.Value);
					// The code field's leave handler runs before the insert, as it would when the
					// user tabs out of the field.
					TestApp.Handler(c, "ccode_Leave");
					TestApp.Handler(c, "cInsBtn_Click");
				}
				// An amend of the unknown code C9 must be refused, adding one last message after
				// the eleven insert refusals.
				TestApp.Handler(c, "cReset_Click");
				TestApp.Set(c, "ccode", "C9");
				TestApp.Handler(c, "ccode_Leave");
				TestApp.Handler(c, "AmeBtn_Click");
				List<string> expected = new List<string>();
				foreach (string[] bad in cases) expected.Add(bad[2]);
				expected.Add("Δεν έγινε διόρθωση. Ο Κωδικός δεν υπάρχει στη βάση.");
				Assert.Equal(expected, d.Messages);
			}
			// C1 is still the only row, so none of the eleven refused inserts stored anything.
			Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM CUSTOMERS"));
		}

		[Fact]
		public void DehTakesDigitsOnly()
		{
			// Handled set to true swallows the key; backspace must pass so that the field can
			// still be edited.
			KeyPressEventArgs letter = new KeyPressEventArgs('a'), digit = new KeyPressEventArgs('7'), back = new KeyPressEventArgs('\b');
			iFunc.OnlyDigits(letter);
			iFunc.OnlyDigits(digit);
			iFunc.OnlyDigits(back);
			Assert.True(letter.Handled);
			Assert.False(digit.Handled || back.Handled);
		}

		[Fact]
		public void InvoiceChecksRefuseWithTheirMessage()
		{
			Main m = TestApp.Start();
			InvoiceN inv = m.invform;
			inv.Show(m);
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			using (Dialogs d = new Dialogs())
			{
				// Before 120 is greater than after 80, so the insert is refused with the height
				// message, and the amend then finds nothing stored.
				TestApp.FillInvoice(inv, "C1", 100);
				TestApp.Set(inv, "hbefore", 120);
				TestApp.Set(inv, "hafter", 80);
				TestApp.Handler(inv, "InsBtn_Click");
				TestApp.Handler(inv, "AmeBtn_Click");
				Assert.Equal(new[] { "Το Ύψος Δεξ. Πριν δεν μπορεί να είναι μεγαλύτερο από το Μετά",
					"Δεν έγινε διόρθωση. To παραστατικό δεν υπάρχει στη βάση." }, d.Messages);
			}
			Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM INVOICES"));
		}

		[Fact]
		public void AFailedInsertLeavesTheCounter()
		{
			Main m = TestApp.Start();
			InvoiceN inv = m.invform;
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			// On an empty table this row gets id 1, which SetDlvId then links to the invoice.
			TestApp.Scalar("INSERT INTO DELIVERIES (CODE,QUA,PRICE,DLVDATE) VALUES ('C1',500,1.2,'2026-03-02 09:30:00')");
			inv.SetDlvId(1);
			inv.Show(m);
			// The delivery goes before the invoice is stored, so marking it executed fails.
			TestApp.Scalar("DELETE FROM DELIVERIES");
			TestApp.Handler(inv, "InsBtn_Click");
			Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM INVOICES"));
			// The numbering counter in ENTYPA row 1 still reads 0, so the refused insert took no
			// invoice number.
			Assert.Equal(0L, TestApp.Scalar("SELECT NR FROM ENTYPA WHERE ID=1"));
		}

		[Fact]
		public void ScreensShareOneRectangleAndClosingReturnsToMain()
		{
			Main m = TestApp.Start();
			m.invform.Show(m);
			TestApp.Handler(m.invform, "CustBtn_Click");
			// Moving the customer screen moves Main and the invoice screen to the same rectangle.
			m.custform.Bounds = new Rectangle(40, 30, 900, 560);
			Assert.Equal(m.custform.Bounds, m.Bounds);
			Assert.Equal(m.custform.Bounds, m.invform.Bounds);
			// Close only hides the screen and clears cShown while Main shows again, and a later
			// Show sets cShown again.
			m.custform.Close();
			Assert.False(m.custform.Visible || m.cShown);
			Assert.True(m.Visible);
			m.custform.Show(m);
			Assert.True(m.cShown);
		}
	}
}
