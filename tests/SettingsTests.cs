/*
 * Tests that the settings screens opened from Main's menu buttons store their values in TANK and
 * feed the invoice screen and printing. SaveThrough opens a screen with button_Click, fills its
 * controls by name and presses save while the window is modal. It asserts that no message box
 * appeared. The print tests use a temporary file as the print port and read back what was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.bratanix;
using Xunit;

namespace tests
{
	public class SettingsTests
	{
		/// <summary>
		/// Opens a settings screen with one of Main's menu buttons, enters the values by column
		/// name and saves.
		/// </summary>
		static void SaveThrough(Main m, string button, Dictionary<string, object> values)
		{
			// button_Click does not return until the modal settings window closes, so the values
			// are entered from Dialogs' answer callback.
			using (Dialogs d = new Dialogs(answer: f =>
			{
				foreach (KeyValuePair<string, object> v in values)
				{
					// Searching all children finds controls nested in panels; indexing [0] throws
					// when a key names no control, failing the test.
					Control c = f.Controls.Find(v.Key, true)[0];
					// Each value must match its control's kind: a decimal for a NumericUpDown
					// (hence the m suffixes), a bool for a CheckBox and a string otherwise.
					if (c is NumericUpDown) ((NumericUpDown)c).Value = (decimal)v.Value;
					else if (c is CheckBox) ((CheckBox)c).Checked = (bool)v.Value;
					else c.Text = (string)v.Value;
				}
				TestApp.Handler(f, "SaveBtn_Click");
			}))
			{
				// The button itself is passed as sender, as a real click would pass it.
				TestApp.Call(m, "button_Click", TestApp.Get<Button>(m, button), EventArgs.Empty);
				Assert.Empty(d.Messages);
			}
		}

		static InvoiceN NewInvoice(Main m, decimal qua)
		{
			InvoiceN inv = m.invform;
			inv.Show(m);
			TestApp.FillInvoice(inv, "C1", qua);
			return inv;
		}

		[Fact]
		public void TankSettingsAreTheInvoiceDefaults()
		{
			Main m = TestApp.Start();
			SaveThrough(m, "button01", new Dictionary<string, object> {
				{ "PRICE", 1.35m }, { "VATPERC", 24m }, { "TRANSPORTID", "ΙΚΥ-1234" }, { "CAPACITY", 20000m } });
			Assert.Equal(1.35m, TestApp.Scalar("SELECT PRICE FROM TANK"));
			Assert.Equal(20000m, TestApp.Scalar("SELECT CAPACITY FROM TANK"));
			// An invoice screen shown after the save takes the stored price and transport id as
			// its defaults.
			m.invform.Show(m);
			Assert.Equal(1.35m, TestApp.Get<NumericUpDown>(m.invform, "price").Value);
			Assert.Equal("ΙΚΥ-1234", TestApp.Get<TextBox>(m.invform, "transportid").Text);
		}

		[Fact]
		public void OwnerAndAccountAreStored()
		{
			Main m = TestApp.Start();
			SaveThrough(m, "button07", new Dictionary<string, object> {
				{ "NAME", "Καύσιμα Α.Ε." }, { "VAT", "094014201" }, { "IFUSER", "user1" }, { "IFPWD", "secret" }, { "IFDEMO", false } });
			// The columns are joined into one string so a single scalar checks them all; the false
			// checkbox is stored as 0.
			Assert.Equal("Καύσιμα Α.Ε.|094014201|user1|secret|0", TestApp.Scalar("SELECT NAME||'|'||VAT||'|'||IFUSER||'|'||IFPWD||'|'||IFDEMO FROM TANK"));
		}

		[Fact]
		public void PrintWritesTheFilledTemplateToThePort()
		{
			Main m = TestApp.Start();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			string port = Path.GetTempFileName();
			SaveThrough(m, "button07", new Dictionary<string, object> { { "NAME", "Καύσιμα Α.Ε." } });
			SaveThrough(m, "button08", new Dictionary<string, object> {
				{ "DIRECTPRINT", true }, { "PRINTPORT", port },
				{ "FLEXPATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates") } });
			InvoiceN inv = NewInvoice(m, 500);
			TestApp.Handler(inv, "PrtBtn_Click");
			// The port file is read with the Windows Greek code page 1253.
			string[] text = File.ReadAllLines(port, Encoding.GetEncoding(1253));
			Assert.StartsWith("Καύσιμα Α.Ε. ", text[0]);
			Assert.Matches(@"Σειρά Α\s+Αρ\. 1\s*$", text[4]);
			Assert.Matches(@"^Πελάτης C1\s+Παπαδόπουλος\s+Νίκος", text[7]);
			// The figures fit a 1.20 price that includes 24% VAT: 500 × 1.20 = 600.00, 600 / 1.24
			// = 483.87 net, 600 − 483.87 = 116.13 VAT and 1.20 / 1.24 = 0.9677; [.,] accepts
			// either decimal separator.
			Assert.Matches(@"^Πετρέλαιο Diesel - Θέρμανσης\s+500\s+1[.,]20\s+0[.,]9677\s+483[.,]87\s+116[.,]13\s+600[.,]00", text[12]);

			// A new invoice that fails its checks is not stored, so nothing is printed.
			File.WriteAllText(port, "");
			TestApp.FillInvoice(inv, "C1", 100);
			TestApp.Set(inv, "hbefore", 120);
			TestApp.Set(inv, "hafter", 80);
			// Without an answer callback the height message box is answered OK.
			using (new Dialogs())
				TestApp.Handler(inv, "PrtBtn_Click");
			// An empty file shows that nothing reached the port.
			Assert.Equal(0L, new FileInfo(port).Length);
		}

		[Fact]
		public void AnEmptyPortIsRefused()
		{
			Main m = TestApp.Start();
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			SaveThrough(m, "button08", new Dictionary<string, object> { { "PRINTPORT", "" } });
			InvoiceN inv = NewInvoice(m, 500);
			using (Dialogs d = new Dialogs())
			{
				TestApp.Handler(inv, "PrtBtn_Click");
				Assert.Equal(new[] { com.bratanix.Properties.Resources1.STR_InvalidPort }, d.Messages);
			}
			// The invoice was stored by pressing print even though the empty port was then
			// refused.
			Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM INVOICES"));
		}
	}
}
