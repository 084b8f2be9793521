using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.bratanix;
using iimport;
using Xunit;

namespace tests
{
	public class ImportTests
	{
		/// <summary>
		/// Opens a text file in the import window on the given database, as File > Open does.
		/// </summary>
		static Form1 Open(string db, string text, Encoding enc, int encIndex, int sepIndex)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, text, enc);
			Master.dbfile = db;
			Form1 f = new Form1();
			TestApp.Get<ComboBox>(f, "comboBoxEnc").SelectedIndex = encIndex;
			TestApp.Get<ComboBox>(f, "comboBoxSep").SelectedIndex = sepIndex;
			f.asciifile = file;
			typeof(Form1).GetField("fields", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.SetValue(f, Master.get_fileds_list("CUSTOMERS"));
			TestApp.Call(f, "preview_file");
			return f;
		}

		static string Headers(Form1 f)
		{
			string s = "";
			foreach (ColumnHeader c in TestApp.Get<ListView>(f, "listView1").Columns)
				s += c.Text + "|";
			return s;
		}

		[Fact]
		public void ParseLineKeepsQuotedSeparatorsAndDoubledQuotes()
		{
			Form1 f = new Form1();
			TestApp.Get<char[]>(f, "sea")[0] = ',';
			Assert.Equal(new[] { "a,b", "c\"d", "", "e" }, f.parse_line("\"a,b\",c\"\"d,,e,"));
			Assert.Null(f.parse_line(""));
		}

		[Fact]
		public void PreviewMapsHeadersOneColumnPerField()
		{
			TestApp.Start();
			Form1 f = Open(iFunc.DBPath + iFunc.STR_Ifestosdb3, "code,x,Surname,CODE\n1,2,3,4\n", Encoding.UTF8, 1, 1);
			TestApp.Get<CheckBox>(f, "checkBoxHdr").Checked = true;
			Assert.StartsWith("CODE|*|SURNAME|*|", Headers(f));

			// A field chosen from the header menu leaves the column that held it.
			TestApp.Call(f, "listView1_ColumnClick", f, new ColumnClickEventArgs(3));
			foreach (ToolStripItem i in TestApp.Get<ContextMenuStrip>(f, "contextMenuStrip1").Items)
				if (i.Text == "CODE") i.PerformClick();
			Assert.StartsWith("*|*|SURNAME|CODE|", Headers(f));

			// "Other" with nothing typed keeps the comma.
			TestApp.Get<ComboBox>(f, "comboBoxSep").SelectedIndex = 3;
			Assert.Equal(',', TestApp.Get<char[]>(f, "sea")[0]);
			Assert.Equal("4", TestApp.Get<ListView>(f, "listView1").Items[1].SubItems[3].Text);
		}

		[Fact]
		public void LoadInsertsTheMappedColumnsIntoTheMainDatabase()
		{
			Main m = TestApp.Start();
			TestApp.AddCustomer("OLD", "Παλαιός");
			Form1 f = Open(iFunc.DBPath + iFunc.STR_Ifestosdb3,
				"CODE;SURNAME;NAME;ADDRESS\nG1;Ζαχαρίου;Γιάννης;\"Ερμού 10; Α όροφος\"\nG2;Ηλιόπουλος;Μαρία;Σταδίου 5\nG3;Παππάς;Νίκος\n",
				Encoding.GetEncoding(1253), 0, 2);
			TestApp.Get<CheckBox>(f, "checkBoxHdr").Checked = true;
			TestApp.Handler(f, "buttonOk_Click");
			Assert.Equal(3L, TestApp.Scalar("SELECT COUNT(*) FROM CUSTOMERS"));
			Assert.Equal("Ερμού 10; Α όροφος", TestApp.Scalar("SELECT ADDRESS FROM CUSTOMERS WHERE CODE='G1'"));
			// A line with fewer fields stores its missing column empty, not the line before's value.
			Assert.Equal("", TestApp.Scalar("SELECT ADDRESS FROM CUSTOMERS WHERE CODE='G3'"));

			m.invform.Show(m);
			TestApp.Handler(m.invform, "CustBtn_Click");
			TestApp.Set(m.custform, "ccomment", "x");
			TestApp.Set(m.custform, "ccode", "G2");
			TestApp.Handler(m.custform, "ccode_Leave");
			// The comment, read last, is the column default of a row the import wrote.
			Assert.Equal("Ηλιόπουλος", TestApp.Get<TextBox>(m.custform, "csurname").Text);
			Assert.Equal("", TestApp.Get<TextBox>(m.custform, "ccomment").Text);
		}
	}
}
