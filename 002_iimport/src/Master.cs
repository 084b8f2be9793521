/*
 * Holds shared static settings, the SQLite database file path plus several name strings and a port
 * default, and lists the column names of one table in that database. get_fileds_list builds its
 * connection from dbfile, reads the schema of all columns, keeps those whose table matches the
 * given name, and shows a warning box instead of throwing on errors.
 */
using System;
using System.Data.SQLite;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace iimport
{

    class Master
    {

        /// <summary>
        /// Read by get_fileds_list as the connection's Data Source, so it must be set before that
        /// call.
        /// </summary>
        public static string dbfile = null;
        public static string subkey = @"SOFTWARE\BrataNix\Ifestos";
        public static string valname = "DataPath";
        public static string epname = "EntyponPath";
        public static string entyponPath = null;
        public static string directPort = "LPT1";
        public static string dpname = "DirectPort";




        // ********************************************************************
        // get table fields of database reading from the columns schema
        // ********************************************************************


        public static string[] get_fileds_list(string tbName) {

            // Create a connection string
            string connectString = "Data Source=" + dbfile;

            SQLiteConnection dbconn = new SQLiteConnection(connectString);

            ArrayList fNames = new ArrayList();

            try
            {
                // Open the connection
                dbconn.Open();


                // The Columns schema holds rows for the columns of every table, so the loop below
                // filters them by table name.
                DataTable Columns = dbconn.GetSchema("Columns");

                if (Columns == null) { throw new Exception("Table not found: " + tbName); }

                for (int col = 0; col < Columns.Rows.Count; col++)
                {
                    // Matching ignores case, so "customers" finds columns of "Customers"; an
                    // unknown table yields an empty array, not an exception.
                    if (Columns.Rows[col]["TABLE_NAME"].ToString().Equals(tbName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        fNames.Add(Columns.Rows[col]["COLUMN_NAME"].ToString());
                    }

                }


                //Disconnect SQLite database

                dbconn.Close();
                return (string[])fNames.ToArray(typeof(string));

            }
            catch (Exception ex)
            {
                // On failure the connection is closed too; the warning box uses the product name as
                // its title.
                dbconn.Close();
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Callers must tell this null (an error) apart from an empty array (no matching
                // columns).
                return null;
            }


        }



    }

}
