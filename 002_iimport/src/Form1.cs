/*
 * Imports a delimited text file into the CUSTOMERS table of an SQLite database the user picks. On
 * load, saved paths come from the current user's registry. Opening a file fetches the target field
 * names through Master and calls preview_file, which reads up to 100 lines with parse_line into
 * the list view and builds a context menu of those names. Clicking a column header records hitCol
 * and shows that menu, so the user maps each column to a field, or to "*" to skip it;
 * tryApplyHeaders can map from a header row instead. The load button then builds one parameterized
 * INSERT from the mapped headers and runs it for each line inside a single transaction, relying on
 * the separator and columns left by the last preview.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Reflection;

namespace iimport
{
public partial class Form1 : Form
{
    /// <summary>
    /// Holds the current separator in its only slot. preview_file writes it and parse_line reads
    /// it, so an import splits lines with whatever separator the last preview chose. It starts as
    /// '\0', which preview_file treats as unset.
    /// </summary>
    char[] sea = new char[1];

    public Form1()
    { InitializeComponent(); }
    /// <summary>
    /// Only the asciifile property sets this, so the file label always shows the same path.
    /// </summary>
    private string _filename;
    /// <summary>
    /// Index of the column whose header was last clicked; tsi_onClick renames that column.
    /// </summary>
    private int hitCol;
    /// <summary>
    /// Total line count from the last preview, header included and counting lines past the 100
    /// shown; the import's progress label divides by it.
    /// </summary>
    private int linesCount;
    /// <summary>
    /// Target field names fetched through Master; they fill the column menu and are matched against
    /// a header row.
    /// </summary>
    private string[] fields;

    public string asciifile
    { set { _filename = value; labelFi.Text = _filename; } get { return _filename; } }

    private void Form1_Load(object sender, EventArgs e)
    {
        // Setting both indexes fires their change handlers, which do nothing yet because no file
        // has been chosen.
        comboBoxEnc.SelectedIndex = 0;
        comboBoxSep.SelectedIndex = 0;


        try
        {
            // If the key is missing, k is null and each GetValue throws; the empty catches leave
            // that Master value as it was, so a new user falls through to the prompts below.
            RegistryKey k = Registry.CurrentUser.OpenSubKey(Master.subkey);
            try { Master.dbfile = (string)k.GetValue(Master.valname); }
            catch { }
            try { Master.directPort = (string)k.GetValue(Master.dpname); }
            catch { }
            try { Master.entyponPath = (string)k.GetValue(Master.epname); }
            catch { }
        }
        catch { }

        // Without a database path nothing can be imported, so the user is asked once, and the
        // application exits if they still give none.
        if (String.IsNullOrEmpty(Master.dbfile))
        {
            set_database();
            if (String.IsNullOrEmpty(Master.dbfile))
            { MessageBox.Show("Datapath empty or not defined.", Application.ProductName); Application.Exit(); }
        }

        // Falls back to the executable's folder; this default is not written to the registry.
        if (String.IsNullOrEmpty(Master.entyponPath))
        { Master.entyponPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
    }

    /// <summary>
    /// Lets the user pick a .db3 file, starting from the current path, and saves it under
    /// Master.valname in the current user's registry. A registry failure is only shown, and the new
    /// path still holds for this session. On cancel nothing changes.
    /// </summary>
    private void set_database()
    {
        openFileDialog1.Filter = "Database files (*.db3)|*.db3";
        openFileDialog1.Title = "Database file";
        openFileDialog1.FileName = Master.dbfile;

        if (openFileDialog1.ShowDialog() == DialogResult.OK)
        {
            Master.dbfile = openFileDialog1.FileName;

            try
            {
                RegistryKey kk = Registry.CurrentUser.CreateSubKey(Master.subkey);
                kk.SetValue(Master.valname, Master.dbfile);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, Application.ProductName); }
        }
    }

    /// <summary>
    /// Inserts one row into table_a for each entry of the system32 folder, with CODE as the entry's
    /// index in the listing and NAME as its file name, all in one transaction.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        string[] d = Directory.GetFileSystemEntries(@"c:\windows\system32");
        string[] fns = new string[d.Length];
        for (int i = 0; i < d.Length; i++)
        { fns[i] = Path.GetFileName(d[i]); }

        SQLiteConnection con = new SQLiteConnection(@"Data Source=" + Master.dbfile);
        con.Open();

        SQLiteTransaction tran = con.BeginTransaction();

        try
        {
            using (SQLiteCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO table_a (CODE, NAME) VALUES(@CODE, @NAME)";
                SQLiteParameter p_code = new SQLiteParameter("@CODE");
                SQLiteParameter p_name = new SQLiteParameter("@NAME");
                cmd.Parameters.Add(p_code);
                cmd.Parameters.Add(p_name);
                for (int i = 0; i < d.Length; i++)
                {
                    p_code.Value = i;
                    p_name.Value = fns[i];
                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show(String.Format("Inserted {0} records", d.Length), Application.ProductName);
            }
        }
        catch (Exception ex)
        { MessageBox.Show(ex.Message, Application.ProductName); }

        // Commit also runs after the catch, so rows inserted before an error are kept.
        tran.Commit();
        con.Close();
    }

    /// <summary>
    /// Deletes every row of table_a without a transaction and reports the count SQLite returns.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        SQLiteConnection con = new SQLiteConnection(@"Data Source=" + Master.dbfile);
        con.Open();
        try
        {
            using (SQLiteCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM table_a";
                int nr = cmd.ExecuteNonQuery();
                MessageBox.Show(String.Format("Deleted {0} records", nr), Application.ProductName);
            }
        }
        catch (Exception ex)
        { MessageBox.Show(ex.Message, Application.ProductName); }

        con.Close();
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    { Application.Exit(); }

    private void toolStripMenuItem1_Click(object sender, EventArgs e)
    {
        openFileDialog1.FileName = "";
        openFileDialog1.Filter = "Text files|*.txt|All files|*.*";
        openFileDialog1.Title = "Ascii file";
        if (openFileDialog1.ShowDialog() == DialogResult.OK)
        {
            asciifile = openFileDialog1.FileName;
            // The field list is reloaded before previewing, so the column menu and header matching
            // use current names.
            fields = Master.get_fileds_list("CUSTOMERS");

            preview_file();
        }
    }
    /// <summary>
    /// Gives the clicked column the chosen menu text and turns any other column already bearing
    /// that text into "*", so each field name labels at most one column. For example, with columns
    /// [CODE, *, NAME], choosing CODE on column 1 gives [*, CODE, NAME]. Picking "*" just marks
    /// hitCol as skipped.
    /// </summary>
    void tsi_onClick(object sender, EventArgs e)
    {
        try
        {
            ToolStripItem si = (ToolStripItem)sender;
            String text = si.Text;
            for (int i = 0; i < listView1.Columns.Count; i++)
            {
                if (i == hitCol)
                { listView1.Columns[i].Text = text; }
                else
                {
                    if (listView1.Columns[i].Text == text)
                    { listView1.Columns[i].Text = "*"; }
                }
            }
        }
        catch { }
    }
    /// <summary>
    /// Rebuilds the grid and column menu from scratch. Each field gets a column headed "*", and a
    /// line with more values adds blank-headed columns, which the import also skips. A missing
    /// field list, file or separator is shown as a warning and stops the preview at that point.
    /// </summary>
    private void preview_file()
    {
        listView1.Clear();

        contextMenuStrip1.Items.Clear();

        labelRec.Text = "";

        try
        {
            if (fields == null)
            { throw new Exception("Δεν υπάρχουν πληροφορίες για το αρχείο CUSTOMERS."); }

            for (int i = 0; i < fields.Length; i++)
            {
                listView1.Columns.Add("*");

                ToolStripItem ms = contextMenuStrip1.Items.Add(fields[i]);
                ms.Click += new EventHandler(tsi_onClick);
            }
            { ToolStripItem msx = contextMenuStrip1.Items.Add("*"); msx.Click += new EventHandler(tsi_onClick); }


            if (String.IsNullOrEmpty(asciifile))
            { throw new Exception("Δεν ορίσατε αρχείο!"); }

            // Index 0 reads code page 1253 and any other index reads UTF-8; buttonOk makes the
            // same choice, so the import decodes the file as the preview did.
            Encoding enc = comboBoxEnc.SelectedIndex == 0 ? Encoding.GetEncoding(1253) : Encoding.UTF8;

            switch (comboBoxSep.SelectedIndex)
            {
                case 0: sea[0] = '\t'; break;
                case 1: sea[0] = ','; break;
                case 2: sea[0] = ';'; break;
                // If Other is chosen and the box is empty, sea keeps the separator from the
                // previous preview, so the check below fires only if none was ever set.
                case 3: if (textBoxOther.Text != String.Empty) sea[0] = textBoxOther.Text[0]; break;
            }
            if (sea[0] == '\0') throw new Exception("Separator not specified!");

            linesCount = 0;
            using (StreamReader sr = new StreamReader(asciifile, enc))
            {
                string ln;
                while ((ln = sr.ReadLine()) != null)
                {
                    if ((++linesCount) > 100) continue;
                    string[] nv = parse_line(ln);
                    if (nv == null) continue;
                    if (nv.Length == 0) continue;
                    // Lines can have different lengths. Columns are only ever added, so the grid
                    // ends as wide as the widest line or the field list, whichever is wider.
                    while (listView1.Columns.Count < nv.Length)
                    { listView1.Columns.Add(""); }

                    ListViewItem lvi = new ListViewItem(nv[0]);
                    for (int i = 1; i < nv.Length; i++)
                    { lvi.SubItems.Add(nv[i]); }
                    listView1.Items.Add(lvi);
                }
            }
            labelRec.Text = String.Format("{0} εγγραφές", linesCount);

            // Header matching runs last because it reads the first grid row.
            if (checkBoxHdr.Checked)
            { tryApplyHeaders(); }
        }
        catch (Exception ex)
        { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
      }
    /// <summary>
    /// Treats the first grid row as a header: a cell equal to a field name, ignoring case, names
    /// its column with the field's own spelling. The second pass walks right to left and turns any
    /// name already used further left into "*", so the leftmost column wins. For example, [CODE,
    /// NAME, code] becomes [CODE, NAME, *]. Repeated blank headers also become "*".
    /// </summary>
    public void tryApplyHeaders()
    {
        if (listView1.Items.Count== 0) return;

        for (int i = 0; i < listView1.Columns.Count; i++)
        {
            if (i < listView1.Items[0].SubItems.Count)
            {
                for (int j = 0; j < fields.Length; j++)
                {
                    String s = listView1.Items[0].SubItems[i].Text;
                    if (s.Equals(fields[j], StringComparison.InvariantCultureIgnoreCase))
                    {
                        listView1.Columns [i].Text = fields[j];
                        break;
                    }
                }
            }
        }
        for(int j = listView1.Columns.Count -1; j >= 1; j--)
        {
            String s = listView1.Columns[j].Text;
            for (int i = 0; i < j; i++)
            {
                if (listView1.Columns[i].Text == s)
                { listView1.Columns[j].Text = "*"; break; }
            }
        }
    }
    /// <summary>
    /// Splits one line on sea[0]. A doubled quote adds one literal quote, and a single quote is
    /// dropped from the field; a separator between single quotes stays in the field, so
    /// "\"a,b\",c" gives ["a,b", "c"]. Two separators in a row give an empty string. A trailing separator
    /// adds no empty last field, so "a,\"b\"\"c\"," gives ["a", "b\"c"]. An empty line returns
    /// null.
    /// </summary>
    public string[] parse_line(String line)
    {
        ArrayList ar = new ArrayList();
        string field = null;
        bool inString = false;
        int i;
        char se = sea[0];

        for (i = 0; i < line.Length; i++)
        {
            if (line[i] == '\"')
            {
                // The bounds test keeps a quote at the very end of the line from reading past it;
                // the i++ consumes the second quote of the pair.
                if (i < line.Length - 1 && line[i + 1] == '\"')
                { field += '\"'; i++; }
                else
                {
                    // A lone quote toggles quoting wherever it appears, not only at the start of a
                    // field: a"b,c"d yields the single field ab,cd.
                    if (inString) inString = false;
                    else inString = true;
                }

            }
            else if (line[i] == se && !inString)
            {
                if (field == null) field = "";
                ar.Add(field);
                field = null;
            }
            else
            {
                if (field == null) { field = ""; }
                field += line[i];
            }
        }
        if (field != null)
        { ar.Add(field); }

        // A line made of a single quote character also ends here, since quotes alone add no field.
        if (ar.Count == 0) return null;
        return (String[])ar.ToArray(typeof(String));
    }

    private void comboBoxEnc_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Re-previews so the grid shows the file decoded the new way; the rebuild also resets
        // every column mapping.
        if (!String.IsNullOrEmpty(asciifile)) preview_file();
    }

    private void comboBoxSep_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new separator changes how lines split, so the grid and its mappings are rebuilt.
        if (!String.IsNullOrEmpty(asciifile)) preview_file();
    }

    private void textBoxOther_TextChanged(object sender, EventArgs e)
    {
        // Each keystroke re-previews; only the first character of the box is used.
        if (!String.IsNullOrEmpty(asciifile)) preview_file();
    }

    private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
    { hitCol = e.Column; contextMenuStrip1.Show(System.Windows.Forms.Cursor.Position); }

    /// <summary>
    /// Imports every line of the file into CUSTOMERS in one transaction, using column headers as
    /// both column names and parameter names. If checkBoxDel is checked, existing rows are deleted
    /// first in the same transaction.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e)
    {
        labelRec.Text = "";
        try
        {
            Encoding enc = comboBoxEnc.SelectedIndex == 0 ? Encoding.GetEncoding(1253) : Encoding.UTF8;

            SQLiteConnection con = new SQLiteConnection(@"Data Source=" + Master.dbfile);
            con.Open();

            SQLiteTransaction tran = con.BeginTransaction();

            try
            {
                using (SQLiteCommand cmd = con.CreateCommand())
                {
                    if (checkBoxDel.Checked)
                    {
                        cmd.CommandText = "DELETE FROM CUSTOMERS";
                        cmd.ExecuteNonQuery();
                    }
                    int i, z;
                    int numFields = listView1.Columns.Count;
                    // Columns headed "*" or blank are skipped in all three loops, so the column
                    // list, placeholders and parameters line up. For example, headers [CODE, *,
                    // NAME] give INSERT INTO CUSTOMERS (CODE, NAME) VALUES(@CODE, @NAME).
                    String query = "INSERT INTO CUSTOMERS (";
                    z = 0;
                    for (i = 0; i < numFields; i++)
                    {
                        string s = listView1.Columns[i].Text;
                        if (s == "*" || s == "") continue;
                        if (z++ > 0) query += ", ";
                        query += s;
                    }

                    query += ") VALUES(";
                    z = 0;
                    for (i = 0; i < numFields; i++)
                    {
                        string s = listView1.Columns[i].Text;
                        if (s == "*" || s == "") continue;
                        if (z++ > 0) query += ", ";
                        query += "@" + s;
                    }
                    query += ")";

                    cmd.CommandText = query;
                    for (i = 0; i < numFields; i++)
                    {
                        string s = listView1.Columns[i].Text;
                        if (s == "*" || s == "") continue;
                        SQLiteParameter p_t = new SQLiteParameter("@" + s);
                        cmd.Parameters.Add(p_t);
                    }

                    using (StreamReader sr = new StreamReader(asciifile, enc))
                    {
                        string ln;
                        int idx = 0;
                        while ((ln = sr.ReadLine()) != null)
                        {
                            // idx is 0 only before the first line, so a header line is skipped
                            // once; the increment makes the progress count include that line.
                            if (idx == 0 && checkBoxHdr.Checked) { idx++; continue; }
                            string[] nv = parse_line(ln);
                            if (nv == null) continue;
                            if (nv.Length == 0) continue;
                            // The same two skip rules decide which columns get a parameter, so
                            // nv[i] always lands on the parameter named by column i's header. A
                            // column past the end of the line gets an empty value, as an empty field does.
                            for (i = 0; i < numFields; i++)
                            {
                                string s = listView1.Columns[i].Text;
                                if (s == "*" || s == "") continue;
                                cmd.Parameters["@" + s].Value = i < nv.Length ? nv[i] : "";
                            }
                            // If checkBoxErrIgn is checked, a failed row only shows its error in
                            // the label and is passed over. Otherwise the user is asked whether to
                            // go on, and No stops reading.
                            try
                            {
                                cmd.ExecuteNonQuery();
                                labelRec.Text = String.Format("{0}/{1} εγγραφές", ++idx, linesCount);
                                // Refresh repaints at once, since this loop runs on the UI thread
                                // and would otherwise hold back painting until it ends.
                                labelRec.Refresh();
                            }
                            catch (Exception ex)
                            {
                                if (checkBoxErrIgn.Checked) { labelRec.Text = ex.Message; }
                                else if (MessageBox.Show(ex.Message + "\r\nΣυνέχεια?", Application.ProductName,
                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, Application.ProductName); }

            // Commit also runs after the inner catch, so the delete and every row inserted before
            // a stop or error are kept.
            tran.Commit();
            con.Close();
        }
        catch (Exception ex)
            { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
   }

    private void σχετικάToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Shows the window title with the product version.
        string txt = string.Format ("{0}\r\nΕκδοση {1}", this.Text, Application.ProductVersion);
        MessageBox.Show(txt, "Σχετικά");
    }

    private void checkBoxHdr_CheckedChanged(object sender, EventArgs e)
    { 
        // Applies header matching at once; with no rows loaded it returns without change.
        tryApplyHeaders();
    }

    private void databaseFileToolStripMenuItem_Click(object sender, EventArgs e)
    { set_database(); }

    /// <summary>
    /// Works like set_database but for a folder: the current path is preselected, and the choice is
    /// kept for the session and saved under Master.epname. Registry errors are only shown.
    /// </summary>
    private void entyponPathToolStripMenuItem_Click(object sender, EventArgs e)
    {
        folderBrowserDialog1.SelectedPath = Master.entyponPath;
        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
            Master.entyponPath = folderBrowserDialog1.SelectedPath;

            try
            {
                RegistryKey kk = Registry.CurrentUser.CreateSubKey(Master.subkey);
                kk.SetValue(Master.epname, Master.entyponPath);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, Application.ProductName); }
        }
    }
}
}
