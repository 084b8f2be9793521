/*
 * Static helpers for a WinForms program built around one shared SQLite connection. They validate
 * 12-character and 9-character codes by check digit, lay out forms so owned windows stay stacked
 * over their owner, open the database and create or upgrade its tables from an XML file, read
 * single rows into callbacks, and export records as XML. InitDB must succeed before the database
 * helpers run, because they use the connection it stores; CloseDB clears that connection.
 * SetMainForm and SetMainCommands must also be called first, since the form and command code reads
 * what they store. Many failures end in a false or null result rather than an exception.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;

namespace com.bratanix
{
    internal static class iFunc
    {
        #region Variables
        private const int ALPHA = 200;
        private const string STR_TableCreationFailed = "Table creation failed";
        private const string STR_Chktablexml = "chktable.xml";
        /// <summary>
        /// Public and not const, unlike the constants above, so other code can change it at run
        /// time.
        /// </summary>
        public static string STR_Ifestosdb3 = "ifestos.db3";

        private static string m_DBPath;
        private static string m_AppPath;

        /// <summary>
        /// The shared connection. Only a successful InitDB assigns it, and CloseDB clears it.
        /// GetTank and GetFieldsList read it through DB.
        /// </summary>
        private static SQLiteConnection db;

        /// <summary>
        /// Re-entrancy flag for OnMoveResizeForm, which moves other forms and so raises their Move
        /// and Resize events again.
        /// </summary>
        private static bool inmoveresize = false;
        /// <summary>
        /// OnMoveResizeForm locks on this form, so SetMainForm must run before any initialised form
        /// is moved or resized.
        /// </summary>
        private static Form m_Main;
        private static MainCommands m_Sql;
        /// <summary>
        /// Created once and then reused, so every form subscribes the same delegate instance.
        /// </summary>
        private static EventHandler mvrszevh;
        #endregion Variables
        #region Methods
        #region CheckMethods
        /// <summary>
        /// Splits the 12 characters into an 11-digit number and a check digit. The number mod 11
        /// must equal the digit, with a remainder of 10 counted as 1. For example, "000000000101"
        /// gives 10, which becomes 1 and matches the final '1'. Wrong length or a parse failure
        /// gives false.
        /// </summary>
        internal static bool CheckDEH(string deh)
        {
            bool retvalue = false;
            if (deh.Length == 12)
                try
                {
                    decimal result = decimal.Parse(deh.Substring(0, 11));
                    decimal ost = result % 11;
                    if (ost == 10)
                        ost = 1;
                    // A last character that is not a digit gives a value outside 0 to 9, so the
                    // check fails.
                    if (ost == (deh[11] - '0')) retvalue = true;
                }
                catch { }
            return retvalue;
        }

        /// <summary>
        /// Checks a 9-digit number. The first eight digits are weighted 256, 128, … 2 and summed,
        /// and the sum mod 11 must equal the ninth digit, with a remainder of 10 counted as 0. For
        /// example, "000000012" sums to 1×2 = 2, and 2 mod 11 = 2 matches the last '2'.
        /// </summary>
        internal static bool CheckVAT(string vat)
        {
            bool retvalue = false;
            if (vat.Length == 9)
            {
                int i = 0;
                int temp = 0;
                int weight = 256;
                for (; i < 9; i++)
                {
                    // Any non-digit ends the loop early, so i stays below 9 and the result stays
                    // false.
                    if (vat[i] < '0' || vat[i] > '9')
                        break;
                    else if (i == 8)
                    {
                        int ost = temp % 11;
                        if (ost == 10) ost = 0;
                        // `continue` lets i reach 9 only when the check digit matches; a mismatch
                        // breaks out with i = 8.
                        if (ost == (vat[8] - '0')) continue;
                        else break;
                    }
                    temp = temp + (weight * (vat[i] - '0'));
                    weight = weight >> 1;
                }
                if (i == 9)
                    retvalue = true;
            }
            return retvalue;
        }
        #endregion CheckMethods
        #region Properties
        internal static MainCommands Sql
        {
            get { return m_Sql; }
        }

        internal static Form Main
        {
            get { return m_Main; }
        }
        #endregion Properties
        #region formAPIs
        /// <summary>
        /// Closing a visible form only hides it and cancels the close, so the form instance can be
        /// shown again. The main form comes back to the front once none of its three shown flags is
        /// set.
        /// </summary>
        internal static void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            Form f = sender as Form;
            if (f != null)
            {
                if (f.Visible)
                {
                    f.Hide();
                    e.Cancel = true;
                }
                // Main returns a Form; this cast succeeds only when the stored form is of the Main
                // class, which holds the flags.
                Main main = Main as Main;
                if (main != null && !main.iShown && !main.cShown && !main.dShown)
                {
                    main.Show();
                    main.BringToFront();
                }
            }
        }
        #endregion formAPIs
        #region TankAPIs
        /// <summary>
        /// The callback gets the reader already positioned on the found row. The reader is closed
        /// as soon as the callback returns, so the callback must not keep it.
        /// </summary>
        public delegate void WithDataReader(IDataReader r);

        /// <summary>
        /// Reads the TANK table and passes only its first row to func. Nothing is called when the
        /// table is empty, and query errors are swallowed. Passing a transaction lets the read see
        /// uncommitted changes made inside it.
        /// </summary>
        internal static void GetTank(WithDataReader func, SQLiteTransaction trans)
        {
            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;
            try
            {
                cmd = new SQLiteCommand("SELECT * FROM TANK", DB);
                if (trans != null)
                    cmd.Transaction = trans;
                reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                if (reader.Read())
                {
                    func(reader);
                }
                // The finally block still runs after this return and closes the reader.
                return;
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }

        internal static void GetTank(WithDataReader func)
        {
            GetTank(func, null);
        }
        #endregion TankAPIs --> To be used in main

        #region Init
        internal static void SetMainForm(Form f)
        {
            m_Main = f;
        }

        internal static SQLiteConnection DB
        {
            get { return db; }
        }

        internal static void InitForm(Form f)
        {
            InitForm(f, true);
        }
        internal static void InitForm(Form f, bool hideowner)
        {
            if (mvrszevh == null) mvrszevh = new EventHandler(OnMoveResizeForm);
            f.BackgroundImageLayout = ImageLayout.Stretch;
            // Every form except the main one stays off the taskbar, so the program appears there
            // only once.
            if (f != Main)
                f.ShowInTaskbar = false;
            // An owned form takes the owner's position, size limits and icon, and follows move and
            // resize through the shared handler.
            if (f.Owner != null)
            {
                f.Location = f.Owner.Location;
                f.MinimumSize = f.Owner.MinimumSize;
                f.MaximumSize = f.Owner.MaximumSize;
                f.Icon = f.Owner.Icon;
                f.Move += mvrszevh;
                f.Resize += mvrszevh;
            }
            else
            {
                // A top-level form is fixed at the screen origin, with equal minimum and maximum
                // size, capped at 1024×600. A 1920×1040 working area gives 1024×600; an 800×560
                // area gives 800×560.
                int width = Screen.PrimaryScreen.WorkingArea.Size.Width > 1024 ?
                    1024 : Screen.PrimaryScreen.WorkingArea.Size.Width;
                int height = Screen.PrimaryScreen.WorkingArea.Size.Height > 600 ?
                    600 : Screen.PrimaryScreen.WorkingArea.Size.Height;
                f.Top = f.Left = 0;
                f.MaximumSize = f.MinimumSize = new Size(width, height);
            }
        }

        /// <summary>
        /// Keeps an owner and all its owned forms on the same rectangle. When an owned form moves,
        /// its bounds are copied to the owner first and then pushed from the owner to every owned
        /// form. When a top-level form moves, its own bounds are pushed to its owned forms.
        /// </summary>
        internal static void OnMoveResizeForm(object sender, EventArgs e)
        {
            // Setting Top, Left, Width or Height below raises events that re-enter this handler;
            // the flag makes those nested calls return at once.
            if (inmoveresize) return;
            lock (Main) { inmoveresize = true; }
            Form aa = sender as Form;
            if (aa == null) return;
            Form a;
            if (aa.Owner == null) a = aa;
            else
            {
                a = aa.Owner;
                a.Top = aa.Top;
                a.Left = aa.Left;
                a.Width = aa.Width;
                a.Height = aa.Height;
            }
            // The sender is included here when it is owned, which just reassigns the bounds it
            // already has.
            foreach (Form f in a.OwnedForms)
            {
                f.Top = a.Top;
                f.Left = a.Left;
                f.Width = a.Width;
                f.Height = a.Height;
            }
            lock (Main) { inmoveresize = false; }
        }

        /// <summary>
        /// Walks the control tree depth-first. Only panels, labels and check boxes get a
        /// transparent background, but the walk descends into every control that has children.
        /// </summary>
        private static void MakeChildrenTransparent(Control c)
        {
            foreach (Control c1 in c.Controls)
            {
                if (c1 is Panel || c1 is Label || c1 is CheckBox)
                    c1.BackColor = Color.Transparent;
                if (c1.Controls.Count > 0)
                    MakeChildrenTransparent(c1);
            }
        }

        /// <summary>
        /// Opens the database file, creating an empty file if none exists. It then runs the schema
        /// check described by chktable.xml in the program folder. On any failure the connection is
        /// closed and null is returned, and the stored connection keeps its previous value.
        /// </summary>
        internal static SQLiteConnection InitDB(string f)
        {
            SQLiteConnection con = null;
            try
            {
                if (!File.Exists(f))
                {
                    SQLiteConnection.CreateFile(f);
                }
                SQLiteConnectionStringBuilder scb = new SQLiteConnectionStringBuilder();
                scb.DataSource = f;
                con = new SQLiteConnection(scb.ConnectionString);
                con.Open();
                // Create the tables here.
                SQLiteCommand c1 = new SQLiteCommand();
                // A missing or unreadable XML file also returns false here, so the whole
                // initialisation fails.
                if (!CheckTablesByXML(con, AppPath + STR_Chktablexml, c1))
                {
                    throw new Exception(STR_TableCreationFailed);
                }
                // The connection is stored only after the schema check passes.
                db = con;
                return con;
            }
            catch (Exception)
            {
                if (con != null)
                {
                    if (con.State == ConnectionState.Open || con.State == ConnectionState.Broken)
                        con.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// Falls back to AppPath while no database folder is set.
        /// </summary>
        internal static string DBPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_DBPath))
                {
                    m_DBPath = AppPath;
                }
                return m_DBPath;
            }
        }

        /// <summary>
        /// Computed once and cached. For "C:\app\prog.exe" as the first command-line argument, it
        /// gives "C:\app\".
        /// </summary>
        internal static string AppPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_AppPath))
                {
                    string[] args = Environment.GetCommandLineArgs();
                    if (args.Length >= 1)
                    {
                        m_AppPath = Path.GetDirectoryName(args[0]);
                        string norm = new string(Path.DirectorySeparatorChar, 1);
                        string alt = new string(Path.AltDirectorySeparatorChar, 1);
                        // A trailing separator is added so callers can append a file name
                        // directly, as InitDB does with chktable.xml.
                        if (!m_AppPath.EndsWith(norm) && !m_AppPath.EndsWith(alt))
                            m_AppPath += norm;
                    }
                }
                return m_AppPath;
            }
        }

        /// <summary>
        /// After this, DB returns null until InitDB succeeds again.
        /// </summary>
        internal static void CloseDB()
        {
            if (db != null)
            {
                db.Close();
                db = null;
            }
        }

        /// <summary>
        /// Reads each &lt;table name="..."&gt; element into an mstruct. &lt;command&gt; texts
        /// create the table, &lt;excommand&gt; texts run when it already exists, and
        /// &lt;notexccommand column="..."&gt; texts add a missing column. The tables are then
        /// checked in document order, and the first failing table stops the run with false.
        /// </summary>
        internal static bool CheckTablesByXML(IDbConnection con, string xmlfile, IDbCommand cmd)
        {
            if (xmlfile == null || !File.Exists(xmlfile))
                return false;
            ArrayList l1 = new ArrayList();
            try
            {
                XmlDocument x = new XmlDocument();
                x.Load(xmlfile);
                XmlNodeList nl = x.GetElementsByTagName("table");
                foreach (XmlNode node in nl)
                {
                    // A table element that throws while being read, for example one with no name
                    // attribute, is dropped silently and never checked.
                    try
                    {
                        string tableName = node.Attributes["name"].Value;
                        if (!node.HasChildNodes) continue;
                        mstruct m = new mstruct(tableName);

                        foreach (XmlNode cmdnode in node.ChildNodes)
                        {
                            if (cmdnode.NodeType == XmlNodeType.Element)
                            {
                                if (cmdnode.Name == "command")
                                {
                                    m.cmds.Add(cmdnode.InnerText.Trim());
                                }
                                else if (cmdnode.Name == "excommand")
                                {
                                    m.excmds.Add(cmdnode.InnerText.Trim());
                                }
                                else if (cmdnode.Name == "notexccommand")
                                {
                                    // Repeated elements for the same column add to one list. For
                                    // example, text "A; B" adds the statements "A" and "B". A
                                    // statement that itself contains ';' would be split apart.
                                    string column = cmdnode.Attributes["column"].InnerText;
                                    List<string> cols;
                                    if (m.notexccmds.ContainsKey(column))
                                        cols = m.notexccmds[column];
                                    else
                                        m.notexccmds[column] = cols = new List<string>();
                                    column = cmdnode.InnerText.Trim();
                                    string[] colsnames = column.Split(';');
                                    foreach (string cole in colsnames)
                                        cols.Add(cole.Trim());
                                }
                            }
                        }
                        l1.Add(m);
                    }
                    catch { }
                }
                foreach (mstruct m in l1)
                {
                    if (!CheckTable(con, m, cmd)) return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Load or parse errors of the XML file are shown to the user before returning
                // false.
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs the statements for one table on the given command object. Statements stop at the
        /// first failure, which makes the result false. Columns are checked only when the table
        /// already existed. TBLUPDATES rows for the table are cleared after a creation or after any
        /// column was added, and errors from that delete are ignored.
        /// </summary>
        private static bool CheckTable(IDbConnection con, mstruct m, IDbCommand c1)
        {
            int countupdates = 0;
            c1.Connection = con;
            // The table name from the XML goes into the SQL unchanged. If this probe throws, the
            // result stays null and the table is treated as missing.
            c1.CommandText = string.Format("SELECT COUNT(*) FROM {0}", m.table);
            object dummy = null;
            try
            {
                dummy = c1.ExecuteScalar();
            }
            catch
            {
            }
            List<string> cmds = dummy == null ? m.cmds : m.excmds;
            bool retValue = true;
            foreach (string icmd in cmds)
            {
                c1.CommandText = icmd;
                try
                {
                    c1.ExecuteNonQuery();
                }
                catch
                {
                    retValue = false;
                    break;
                }
            }
            if (cmds == m.excmds)
            {
                // only if the table existed, then - 4.3.6
                // we check if fields exist and add them if they do not - 4.3.6

                int count = m.notexccmds.Count;
                string[] flds = null;
                List<string>[] lines = null;
                if (count > 0)
                {
                    flds = new string[count];
                    lines = new List<string>[count];
                    // A Dictionary enumerates Keys and Values in the same order, so flds[j] lines
                    // up with lines[j].
                    m.notexccmds.Keys.CopyTo(flds, 0);
                    m.notexccmds.Values.CopyTo(lines, 0);
                }
                // A failed excommand skips the column checks, so the table check fails.
                for (int j = 0; retValue && j < count; j++)
                {
                    try
                    {
                        // Probing one column; an error means the column is missing.
                        c1.CommandText = string.Format("SELECT COUNT({0}) FROM {1}", flds[j], m.table);
                        dummy = c1.ExecuteScalar();
                        // Any returned value becomes a fresh object, so only whether the probe
                        // succeeded matters below.
                        dummy = (dummy == null) ? null : new object();
                    }
                    catch
                    {
                        dummy = null;
                    }
                    if (dummy == null)
                    {
                        foreach (string line in lines[j])
                        {
                            try
                            {
                                c1.CommandText = line;
                                c1.ExecuteNonQuery();
                                countupdates++;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message); // 4.3.6
                                retValue = false;
                                break;
                            }
                        }
                    }
                    if (!retValue) break; // 4.3.6
                }
                if (countupdates > 0)
                {
                    try
                    {
                        c1.CommandText =
                            string.Format("DELETE FROM TBLUPDATES WHERE TABLENAME='{0}'", m.table);
                        c1.ExecuteNonQuery();
                    }
                    catch { }
                }
            }
            if (cmds == m.cmds || countupdates > 0) // 4.3.6
            {
                try
                {
                    c1.CommandText = string.Format(
                        "DELETE FROM TBLUPDATES WHERE TABLENAME='{0}'", m.table);
                    c1.ExecuteNonQuery();
                }
                catch { }
            }
            return retValue;
        }

        /// <summary>
        /// Per-table holder built from the XML and used by CheckTable.
        /// </summary>
        private class mstruct
        {
            internal string table;
            internal List<string> cmds;
            internal List<string> excmds;
            internal Dictionary<string, List<string>> notexccmds;
            internal mstruct()
            {
                inner(String.Empty);
            }
            internal mstruct(string table)
            {
                inner(table);
            }
            private void inner(string s)
            {
                table = s;
                cmds = new List<string>();
                excmds = new List<string>();
                notexccmds = new Dictionary<string, List<string>>();
            }
        }


        #endregion Init

        #region General
        internal static void SetMainCommands(MainCommands mainCommands)
        {
            m_Sql = mainCommands;
        }

        /// <summary>
        /// Reads a decimal from a data record (such as an open reader), a DataRow or a DataRowView,
        /// which is redirected to its row. DBNull, an unknown source type, a missing field or a
        /// failed conversion all give 0.
        /// </summary>
        internal static decimal SafeReadDecimal<T>(T _dr, string field)
        {
            decimal result = 0.0M;
            try
            {
                if (_dr is IDataRecord)
                {
                    IDataRecord dr = _dr as IDataRecord;
                    int ord = dr.GetOrdinal(field);
                    result = dr.IsDBNull(ord) ? 0.0M : Convert.ToDecimal(dr[ord]);
                    return result;
                }
                else if (_dr is DataRow)
                {
                    DataRow dr = _dr as DataRow;
                    result = dr.IsNull(field) ? 0.0M : Convert.ToDecimal(dr[field]);
                    return result;
                }
                else if (_dr is DataRowView)
                {
                    DataRowView dr = _dr as DataRowView;
                    return SafeReadDecimal<DataRow>(dr.Row, field);
                }
                else
                    return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Yes/No deletion prompt with No as the default button, so pressing Enter does not delete.
        /// </summary>
        internal static DialogResult ConfirmDeletion()
        {
            return MessageBox.Show("Είστε σίγουροι ότι θέλετε να διαγράψετε την τρέχουσα εγγραφή;",
                "Επιβεβαίωση Διαγραφής", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// Exact lookup by code only; whether the row existed is discarded.
        /// </summary>
        internal static bool LoadCustomerFromDB(string code, WithDataReader onfind)
        {
            bool existed = false;
            return LoadCustomerFromDB(code, null, null, null, Direction.Here, ref existed, onfind);
        }
        /// <summary>
        /// Picks the current, previous or next customer command; any direction other than Here and
        /// Back selects the next one. Returns true and calls onfind only when a row is read. Errors
        /// are swallowed and give false, and they leave existed unchanged if they occur before the
        /// read.
        /// </summary>
        internal static bool LoadCustomerFromDB(string code, string surname, string name, string fathername,
            Direction direction, ref bool existed, WithDataReader onfind)
        {
            SQLiteCommand selectCustomer = null;
            SQLiteParameterCollection cmdParams = null;
            SQLiteDataReader dbReader = null;
            bool retvalue = false;
            try
            {
                if (direction == Direction.Here)
                    selectCustomer = Sql.SelectCustomer;
                else if (direction == Direction.Back)
                    selectCustomer = Sql.PreviousCustomer;
                else selectCustomer = Sql.NextCustomer;
                cmdParams = selectCustomer.Parameters;
                cmdParams["CODE"].Value = code;
                // Moving back or forward also needs the name fields, each bound to several
                // parameter slots of the command.
                if (direction != Direction.Here)
                {
                    cmdParams["SURNAME"].Value = cmdParams["SURNAME1"].Value =
                        cmdParams["SURNAME2"].Value = cmdParams["SURNAME3"].Value = surname;
                    cmdParams["NAME"].Value = cmdParams["NAME1"].Value =
                        cmdParams["NAME2"].Value = name;
                    cmdParams["FATHERNAME"].Value = cmdParams["FATHERNAME1"].Value = fathername;
                }
                dbReader = selectCustomer.ExecuteReader(CommandBehavior.SingleRow);
                // This is an assignment, so existed receives the result of Read before the test.
                if (existed = dbReader.Read())
                {
                    if (onfind != null)
                        onfind(dbReader);
                    retvalue = true;
                }
            }
            catch
            {
            }
            finally
            {
                if (dbReader != null)
                {
                    dbReader.Close();
                    dbReader = null;
                }
            }
            return retvalue;
        }

        /// <summary>
        /// Rejects printable non-digit keys but lets control characters below space, such as
        /// Backspace, through. For example, 'a' is blocked and '\b' is not.
        /// </summary>
        internal static void OnlyDigits(KeyPressEventArgs e)
        {
            e.Handled = e.KeyChar >= ' ' && (e.KeyChar < '0' || e.KeyChar > '9');
        }

        /// <summary>
        /// Filters the schema rows of every table by table name, ignoring case. An unknown table
        /// yields an empty array; errors, including a closed database, show a warning and return
        /// null.
        /// </summary>
        public static string[] GetFieldsList(string tbName)
        {
            List<string> l = new List<string>();

            try
            {
                DataTable table = DB.GetSchema("Columns");
                if (table == null)
                    throw new Exception("Table not found: " + tbName);
                for (int i=0; i<table.Rows.Count; i++)
                    if (table.Rows[i]["TABLE_NAME"].ToString().Equals(
                        tbName, StringComparison.InvariantCultureIgnoreCase))
                        l.Add(Convert.ToString(table.Rows[i]["COLUMN_NAME"]));
                return l.ToArray();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        /// <summary>
        /// Writes an &lt;upload&gt; document into a new MemoryStream. It has one parast_d element
        /// for each row of the first table's default view whose REFID is positive. It returns null
        /// with a message when Afm is empty, when there are no rows, or when any field fails to
        /// convert.
        /// </summary>
        public static MemoryStream msFillData(DataSet ds, string User, string Afm, int Branch)
        {
            DateTime _date = DateTime.Now;
            MemoryStream msr = new MemoryStream();
            if (string.IsNullOrEmpty(Afm))
            {
                MessageBox.Show("Δεν καθορίστηκε ο ΑΦΜ του εκδότη!", Application.ProductName);
                return null;
            }
            try
            {
                DataView dv = ds.Tables[0].DefaultView;

                if (dv.Count == 0)
                {
                    MessageBox.Show("Δεν υπάρχουν εγγραφές!", Application.ProductName);
                    return null;
                }

                // Greek single-byte encoding from ISO 8859-7.
                XmlTextWriter w = new XmlTextWriter(msr,
                    System.Text.Encoding.GetEncoding("iso-8859-7"));

                w.WriteStartDocument();
                w.WriteWhitespace("\r\n");
                w.WriteStartElement("upload");
                w.WriteAttributeString("DateCreated", _date.ToString("yyyy-MM-dd"));
                w.WriteAttributeString("AFM", Afm);
                int count = 0;
                for (int i = 0; i < dv.Count; i++)
                {
                    // Convert.ToInt32 throws on a null REFID, which ends the whole export in the
                    // catch below.
                    if (Convert.ToInt32(dv[i]["REFID"]) > 0)
                    {
                        w.WriteStartElement("parast_d");
                        w.WriteAttributeString("PARAST_KIND", dv[i]["INVPKIND"].ToString());
                        w.WriteAttributeString("OP_AFM", dv[i]["VAT"].ToString());
                        w.WriteAttributeString("op_Descr", string.Format("{0} {1}",
                            dv[i]["SURNAME"].ToString(), dv[i]["NAME"].ToString()).Trim());
                        w.WriteAttributeString("DEH_ID", dv[i]["DEH"].ToString());
                        // Replacing ',' with '.' gives dot decimals even when the current culture
                        // formats numbers with a comma.
                        w.WriteAttributeString("FPA", dv[i]["VATPERC"].ToString().Replace(',', '.'));
                        w.WriteAttributeString("EFK", dv[i]["EFK"].ToString().Replace(',', '.'));
                        w.WriteAttributeString("QTY", dv[i]["QUA"].ToString().Replace(',', '.'));
                        // For example, SEQ "A " and NR " 15" give "A15".
                        w.WriteAttributeString("INVOICE_NUM",
                            Convert.ToString(dv[i]["SEQ"]).Trim() + dv[i]["NR"].ToString().Trim());
                        w.WriteAttributeString("INVOICE_DATE",
                            Convert.ToDateTime(dv[i]["INVDATE"]).ToString("yyyy-MM-dd"));
                        w.WriteAttributeString("TRANSPORT_ID", Convert.ToInt32(dv[i]["TRANSPORTCODE"]).ToString());
                        w.WriteAttributeString("TRANSPORT_NAME", Convert.ToString(dv[i]["TRANSPORTID"]));
                        w.WriteAttributeString("REF_ID", Convert.ToInt32(dv[i]["REFID"]).ToString());
                        w.WriteEndElement();
                        w.WriteWhitespace("\r\n");
                        // The counter is incremented after the element is written, so the element
                        // that takes it to 101 is kept before the loop breaks.
                        if (++count > 100)
                            break;
                    }
                }
                w.WriteEndElement();
                w.WriteWhitespace("\r\n");
                w.WriteEndDocument();
                w.WriteWhitespace("\r\n");
                // The writer is flushed but not closed, which leaves the stream open. Its position
                // is at the end, so callers must rewind it before reading.
                w.Flush();
                return msr;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        /// <summary>
        /// Meant for DocumentCompleted. It prints the loaded page and then disposes the browser, so
        /// each browser serves one print.
        /// </summary>
        public static void PrintDocument(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser p = sender as WebBrowser;
            if (p != null)
            {
                p.Print();
                p.Dispose();
            }
        }

        /// <summary>
        /// Adding this to a midnight DateTime gives the last whole second of that day.
        /// </summary>
        public static TimeSpan ts235959 = new TimeSpan(23, 59, 59);

        #endregion General
        #endregion Methods
    }
}
