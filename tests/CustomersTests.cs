/*
 * Drives the customer screen, reached through the invoice screen's customer button, by setting its
 * controls and calling its handlers directly, then checks the CUSTOMERS table and the loaded
 * fields. The tests cover insert, amend with a code change, delete, amending after a screen
 * switch, search by surname prefix and stepping with the arrows.
 */
using System.Windows.Forms;
using com.bratanix;
using Xunit;

namespace tests
{
	public class CustomersTests
	{
		static CustomersN Open(out Main m)
		{
			m = TestApp.Start();
			m.invform.Show(m);
			TestApp.Handler(m.invform, "CustBtn_Click");
			return m.custform;
		}

		/// <summary>
		/// ccode_Leave runs right after the code is set, as leaving the box would. The other fields
		/// are typed after it, so anything that handler loads cannot overwrite them.
		/// </summary>
		static void Fill(CustomersN c, string code, string surname, string vat = "012345670", string deh = "123456789016")
		{
			TestApp.Set(c, "ccode", code);
			TestApp.Handler(c, "ccode_Leave");
			TestApp.Set(c, "csurname", surname);
			TestApp.Set(c, "cname", "Νίκος");
			TestApp.Set(c, "cfname", "Γεώργιος");
			TestApp.Set(c, "cjob", "Ιδιώτης");
			TestApp.Set(c, "ccity", "Αθήνα");
			TestApp.Set(c, "cvat", vat);
			TestApp.Set(c, "cdeh", deh);
		}

		[Fact]
		public void InsertAmendAndDeleteACustomer()
		{
			Main m;
			CustomersN c = Open(out m);
			Assert.True(m.cShown);
			Assert.False(m.invform.Visible);
			using (Dialogs d = new Dialogs(DialogResult.Yes))
			{
				Fill(c, "C1", "Παπαδόπουλος");
				TestApp.Handler(c, "cInsBtn_Click");
				Assert.Empty(d.Messages);
				Assert.Equal("Παπαδόπουλος", TestApp.Scalar("SELECT SURNAME FROM CUSTOMERS WHERE CODE='C1'"));

				TestApp.Set(c, "ccode", "C1");
				TestApp.Handler(c, "ccode_Leave");
				Assert.Equal("Νίκος", TestApp.Get<TextBox>(c, "cname").Text);
				// Changing the loaded code to C2 and amending moves the row: afterwards C2 is
				// present and C1 is gone.
				TestApp.Set(c, "ccode", "C2");
				TestApp.Handler(c, "AmeBtn_Click");
				Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM CUSTOMERS WHERE CODE='C2'"));
				Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM CUSTOMERS WHERE CODE='C1'"));

				TestApp.Set(c, "ccode", "C2");
				TestApp.Handler(c, "ccode_Leave");
				TestApp.Handler(c, "DelBtn_Click");
				Assert.Equal(0L, TestApp.Scalar("SELECT COUNT(*) FROM CUSTOMERS"));
				// After the insert, only one message box came up across the amend and the delete.
				Assert.Single(d.Messages);
			}
		}
	
		[Fact]
		public void ACustomerLoadedBeforeAScreenSwitchIsAmendedWithItsLists()
		{
			Main m;
			CustomersN c = Open(out m);
			TestApp.AddCustomer("C1", "Παπαδόπουλος");
			// The list-backed columns are set so that the amend after the screen switch has to
			// write them back unchanged.
			TestApp.Scalar("UPDATE CUSTOMERS SET JOB='Ελεύθερος επαγγελματίας', AREA='Βόρεια Προάστια', CITY='Θεσσαλονίκη'");
			TestApp.Set(c, "ccode", "C1");
			TestApp.Handler(c, "ccode_Leave");
			TestApp.Handler(c, "InvBtn_Click");
			TestApp.Handler(m.invform, "CustBtn_Click");
			TestApp.Set(c, "caddr", "Ερμού 2");
			using (Dialogs d = new Dialogs())
			{
				TestApp.Handler(c, "AmeBtn_Click");
				Assert.Empty(d.Messages);
			}
			Assert.Equal("Ερμού 2|Ελεύθερος επαγγελματίας|Βόρεια Προάστια|Θεσσαλονίκη", TestApp.Scalar("SELECT ADDRESS||'|'||JOB||'|'||AREA||'|'||CITY FROM CUSTOMERS"));
		}

		[Fact]
		public void SearchBySurnamePrefixLoadsTheChosenCustomer()
		{
			Main m;
			CustomersN c = Open(out m);
			TestApp.AddCustomer("K1", "Κωστόπουλος");
			TestApp.AddCustomer("P1", "Παπαδάκης", "Μαρία");
			TestApp.AddCustomer("P2", "Παπαδόπουλος", "Ελένη");
			// It starts at -1 so the assert fails if the search dialog never opened.
			int listed = -1;
			TestApp.Set(c, "csurname", "Παπαδό");
			using (new Dialogs(answer: f =>
			{
				DataGridView grid = TestApp.Get<DataGridView>(f, "grid");
				listed = grid.Rows.Count;
				grid.CurrentCell = grid.Rows[0].Cells[0];
				TestApp.Handler(f, "OkBtn_Click");
			}))
				TestApp.Call(c, "Find_Click", TestApp.Get<Button>(c, "cByName"), System.EventArgs.Empty);
			// Of the three surnames only Παπαδόπουλος begins with Παπαδό, so one row is listed and
			// P2 is loaded.
			Assert.Equal(1, listed);
			Assert.Equal("P2", TestApp.Get<TextBox>(c, "ccode").Text);
			Assert.Equal("Ελένη", TestApp.Get<TextBox>(c, "cname").Text);
		}

		[Fact]
		public void ArrowsStepInSurnameNameFathernameCodeOrder()
		{
			Main m;
			CustomersN c = Open(out m);
			// Sorted by surname, name, fathername and code, these rows come out as 1, 2, 3, 4:
			// customers 3 and 4 tie on all the names, so the code decides.
			TestApp.AddCustomer("3", "Β", "Α", "Κ");
			TestApp.AddCustomer("1", "Α", "Ω", "Ω");
			TestApp.AddCustomer("4", "Β", "Α", "Κ");
			TestApp.AddCustomer("2", "Β", "Α", "Α");
			TestApp.Set(c, "ccode", "1");
			TestApp.Handler(c, "ccode_Leave");
			string order = "1";
			for (int i = 0; i < 4; i++)
			{
				TestApp.Handler(c, "right_Click");
				order += TestApp.Get<TextBox>(c, "ccode").Text;
			}
			for (int i = 0; i < 3; i++)
			{
				TestApp.Handler(c, "left_Click");
				order += TestApp.Get<TextBox>(c, "ccode").Text;
			}
			// Four steps right from 1 give 2, 3, 4 and 4 again, because the last customer stays
			// put; three steps left then give 3, 2, 1.
			Assert.Equal("12344321", order);
		}
	}
}
