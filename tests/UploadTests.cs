/*
 * Tests the upload of stored invoices to a service that runs as a separate process for the test
 * class. ServiceFixture starts ifservice.exe, through mono when running on Mono, with the URL from
 * app settings and the test account. It kills the process when the class is done. WithInvoices
 * prepares the owner, account and stored invoices, and Upload opens the upload screen from
 * button04, presses upload through Dialogs' answer and returns the status label's text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using com.bratanix;
using Xunit;

namespace tests
{
	/// <summary>Runs the stand-in service, as the README starts it, for the upload tests.</summary>
	public sealed class ServiceFixture : IDisposable
	{
		private readonly Process service;

		public ServiceFixture()
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ifservice.exe");
			string args = ConfigurationManager.AppSettings["IfServiceUrl"] + " user1 secret";
			// A null Mono.Runtime type means the tests run on .NET Framework, where the exe can be
			// started directly.
			service = Type.GetType("Mono.Runtime") == null ? Process.Start(exe, args) : Process.Start("mono", exe + " " + args);
			// The pause gives the service time to start before the first upload.
			Thread.Sleep(1000);
		}

		public void Dispose()
		{
			service.Kill();
		}
	}

	public class UploadTests : IClassFixture<ServiceFixture>
	{
		static string Upload(Main m, Dialogs d)
		{
			string status = null;
			// Each call replaces the Dialogs' answer, so one Dialogs serves several uploads;
			// status stays null if the window is never answered.
			d.Answer = f =>
			{
				TestApp.Handler(f, "UploadBtn_Click");
				status = TestApp.Get<Label>(f, "status").Text;
				f.Close();
			};
			TestApp.Call(m, "button_Click", TestApp.Get<Button>(m, "button04"), EventArgs.Empty);
			return status;
		}

		static Main WithInvoices(string password, int count)
		{
			Main m = TestApp.Start();
			// The password is a parameter so that a test can store a wrong one.
			TestApp.Scalar("UPDATE TANK SET VAT='094014201', IFUSER='user1', IFPWD=?", password);
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			m.invform.Show(m);
			for (int i = 0; i < count; i++)
			{
				// Quantities 100, 101 and so on make each stored invoice differ.
				TestApp.FillInvoice(m.invform, "C1", 100 + i);
				TestApp.Handler(m.invform, "InsBtn_Click");
			}
			m.invform.Hide();
			return m;
		}

		[Fact]
		public void UploadStoresEachAnswerIdOnce()
		{
			Main m = WithInvoices("secret", 3);
			// The upload names the issuer by the owner's VAT number, not by the account's user.
			DataSet ds = new DataSet();
			new SQLiteDataAdapter(iFunc.Sql.SelectInvoices).Fill(ds);
			XmlDocument upload = new XmlDocument();
			upload.Load(new MemoryStream(iFunc.msFillData(ds, "user1", "094014201", 0).ToArray()));
			Assert.Equal("094014201", upload.DocumentElement.GetAttribute("AFM"));
			// Every message box is answered No, which is the answer used for the question nr_Leave
			// asks.
			using (Dialogs d = new Dialogs(DialogResult.No))
			{
				Assert.Equal("Στάλθηκαν 3 παραστατικά.", Upload(m, d));
				Assert.Equal(3L, TestApp.Scalar("SELECT COUNT(DISTINCT ANSWERID) FROM INVOICES WHERE ANSWERID>0"));
				// A second upload sends nothing, so invoices that already hold an answer id are
				// not sent again.
				Assert.Equal("Στάλθηκαν 0 παραστατικά.", Upload(m, d));
				Assert.Empty(d.Messages);

				// An invoice already sent is opened only after a question; No keeps it unchanged.
				m.invform.Show(m);
				// Invoice 2 is one of the three just sent.
				TestApp.Set(m.invform, "nr", 2);
				TestApp.Handler(m.invform, "nr_Leave");
				Assert.Equal(new[] { com.bratanix.Properties.Resources1.STR_InvoiceAlreadySent }, d.Messages);
				Assert.False(TestApp.Get<Button>(m.invform, "AmeBtn").Enabled);
				// The next invoice on the form may be deleted again.
				TestApp.Handler(m.invform, "Reset_Click");
				Assert.True(TestApp.Get<Button>(m.invform, "DelBtn").Enabled);
			}
		}

		[Fact]
		public void AWrongPasswordIsRefused()
		{
			Main m = WithInvoices("wrong", 1);
			using (Dialogs d = new Dialogs())
			{
				Assert.Equal("Στάλθηκαν 0 παραστατικά.", Upload(m, d));
				Assert.Equal(new[] { "Λάθος χρήστης ή κωδικός πρόσβασης." }, d.Messages);
			}
			// A refused login stores no answer id on any invoice.
			Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM INVOICES WHERE ANSWERID IS NOT NULL"));
		}
	}
}
