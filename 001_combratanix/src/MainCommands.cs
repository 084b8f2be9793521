/*
 * Builds and caches the parameterised SQLite commands that the program uses to read and write
 * customers, invoices, deliveries, the single TANK settings row and the ENTYPA counters. The
 * constructor only stores the connection. Most properties create their command on first read, keep
 * it in a private field and hand back that same object on later reads; HeaderCommand builds a new
 * one every time. Placeholders are positional ?, so the order of the Add calls, including those in
 * the shared Add...Parameters helpers, must follow the order of the ? marks in each SQL text. The
 * cmd and p fields are scratch slots that whichever property is building a command overwrites.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;

namespace com.bratanix
{
    internal class MainCommands
    {
        /// <summary>
        /// Cache fields, one per property below. Each stays null until its property is first read.
        /// It also stays null when building threw inside a property's empty catch, so the next read
        /// simply tries again.
        /// </summary>
        private SQLiteCommand mSCust;
        private SQLiteCommand mICust;
        private SQLiteCommand mDCust;
        private SQLiteCommand mNCust;
        private SQLiteCommand mPCust;
        private SQLiteCommand mUCust;

        /// <summary>
        /// Both target the single TANK row with ID 1: mUTank writes the capacity and pricing
        /// columns, and mUOTank writes the name and contact columns.
        /// </summary>
        private SQLiteCommand mUTank, mUOTank;

        /// <summary>
        /// The two invoice write commands built outside the Invoices group: the plain INSERT and
        /// the REFID-keyed update of ANSWERID.
        /// </summary>
        private SQLiteCommand mInsInv;
        private SQLiteCommand mIfUInv;

        //Invoices
        private SQLiteCommand mSInv;
        private SQLiteCommand mSInvR;
        private SQLiteCommand mDInv;
        private SQLiteCommand mUInv;
        //Deliveries
        private SQLiteCommand mSDlv;
        private SQLiteCommand mCDlv;
        private SQLiteCommand mIDlv;
        private SQLiteCommand mUDlv;
        private SQLiteCommand mDDlv;
        private SQLiteCommand mMEx;
        //Printer
        private SQLiteCommand mUPrn;
        private SQLiteCommand mIPrn;
        private SQLiteCommand mIncC;
        private SQLiteCommand mSInvs;
        private SQLiteCommand mSEnt;
        private SQLiteCommand mRInv;
        private System.Windows.Forms.Form Owner;
        /// <summary>
        /// Scratch slot. A building property assigns its new command here before copying it into
        /// its own cache field, so this holds whatever command was built last and nothing reads it
        /// as state.
        /// </summary>
        private SQLiteCommand cmd;
        //**************************************************************************************************
        public SQLiteCommand UpdateInvoiceFromIfestos
        {
            get
            {
                // The values bind by position: ANSWERID is the first placeholder and REFID, the
                // row key, is the second. A REFID with no row updates nothing and raises no error.
                if (mIfUInv == null)
                {
                    try
                    {
                        String sql = "UPDATE INVOICES SET ANSWERID=? WHERE REFID=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("ANSWERID", DbType.Int32);
                        p.Add("REFID", DbType.Int32);
                        mIfUInv = cmd;
                    }
                    catch { }
                }
                // Null if building threw. Because the cache field is still null, the next read
                // rebuilds the command.
                return mIfUInv;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand InsertInvoice
        {
            get
            {
                if (mInsInv == null)
                {
                    try
                    {
                        // The INSERT lists 34 columns, and AddStdInvoiceParameters adds 34
                        // parameters in the same order. A new column must go into this list, into
                        // the helper at the same position, and into UpdateInvoice's SET list,
                        // since UpdateInvoice shares the helper.
                        String sql = "INSERT INTO INVOICES (INVTYP,INVSDESC,INVPKIND,INVID,SEQ,NR,INVDATE,CODE,SURNAME,NAME,FATHERNAME,DOY,VAT,"+
                            "DEH,USAGE,ADDRESS,AREA,CITY,ZIP,VATPERC,TRANSPORTCODE,TRANSPORT,TRANSPORTID,EFK,ITEM,QUA,PRICE,DISCPERC,VAL,PAYMETHODID,"+
                            "PAYMETHOD,HEIGHTBEFORE,HEIGHTAFTER,RELATIVE) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                        cmd = new SQLiteCommand(sql, db);
                        AddStdInvoiceParameters(cmd.Parameters);
                        mInsInv = cmd;
                    }
                    catch { }
                }
                return mInsInv;
            }
        }
        /// <summary>
        /// Shared by InsertInvoice and UpdateInvoice. The names are only labels for lookup in the
        /// collection. Values bind by position, so this order must track both SQL texts.
        /// </summary>
        private void AddStdInvoiceParameters(SQLiteParameterCollection p)
        {
            p.Add("INVTYP", DbType.String);
            p.Add("INVSDESC", DbType.String);
            p.Add("INVPKIND", DbType.Int32);
            p.Add("INVID", DbType.Int32);
            p.Add("SEQ", DbType.String);
            p.Add("NR", DbType.Int32);
            // INVDATE is bound as DateTime here, while ReportInvoices filters the same column with
            // Date-typed bounds.
            p.Add("INVDATE", DbType.DateTime);
            p.Add("CODE", DbType.String);
            p.Add("SURNAME", DbType.String);
            p.Add("NAME", DbType.String);
            p.Add("FATHERNAME", DbType.String);
            p.Add("DOY", DbType.String);
            p.Add("VAT", DbType.String);
            p.Add("DEH", DbType.String);
            p.Add("USAGE", DbType.String);
            p.Add("ADDRESS", DbType.String);
            p.Add("AREA", DbType.String);
            p.Add("CITY", DbType.String);
            p.Add("ZIP", DbType.String);
            // VATPERC and the other money, quantity and percentage fields are Decimal. VAT and DOY
            // are strings, not numbers.
            p.Add("VATPERC", DbType.Decimal);
            p.Add("TRANSPORTCODE", DbType.Int32);
            p.Add("TRANSPORT", DbType.String);
            p.Add("TRANSPORTID", DbType.String);
            p.Add("EFK", DbType.Decimal);
            p.Add("ITEM", DbType.String);
            p.Add("QUA", DbType.Decimal);
            p.Add("PRICE", DbType.Decimal);
            p.Add("DISCPERC", DbType.Decimal);
            p.Add("VAL", DbType.Decimal);
            p.Add("PAYMETHODID", DbType.Int32);
            p.Add("PAYMETHOD", DbType.String);
            p.Add("HEIGHTBEFORE", DbType.Decimal);
            p.Add("HEIGHTAFTER", DbType.Decimal);
            p.Add("RELATIVE", DbType.String);
        }
        //**************************************************************************************************
        public SQLiteCommand InsertCustomer
        {
            get
            {
                if (mICust == null)
                {
                    try
                    {
                        // The 18 columns here match AddCustomerStandardParameters one for one and
                        // in the same order.
                        String sql = "INSERT INTO CUSTOMERS (CODE,SURNAME,NAME,FATHERNAME,JOB,ADDRESS,AREA,CITY,ZIP,VAT,NOVAT,ID,DOY,TEL,MOBILE,DEH,USAGE,COMMENT)"+
                            "VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        AddCustomerStandardParameters(p);
                        mICust = cmd;
                    }
                    catch { }
                }
                return mICust;
            }
        }
        //**************************************************************************************************
        private void AddCustomerStandardParameters(SQLiteParameterCollection p)
        {
            // Shared by InsertCustomer and UpdateCustomer. The order must match both the INSERT
            // column list and the UPDATE SET list, because values bind by position.
            p.Add("CODE", DbType.String);
            p.Add("SURNAME", DbType.String);
            p.Add("NAME", DbType.String);
            p.Add("FATHERNAME", DbType.String);
            p.Add("JOB", DbType.String);
            p.Add("ADDRESS", DbType.String);
            p.Add("AREA", DbType.String);
            p.Add("CITY", DbType.String);
            p.Add("ZIP", DbType.String);
            p.Add("VAT", DbType.String);
            // NOVAT is bound as a signed byte flag.
            p.Add("NOVAT", DbType.SByte);
            p.Add("ID", DbType.String);
            p.Add("DOY", DbType.String);
            p.Add("TEL", DbType.String);
            p.Add("MOBILE", DbType.String);
            p.Add("DEH", DbType.String);
            p.Add("USAGE", DbType.String);
            // COMMENT is typed Object, so any value can be bound here, including DBNull.Value for
            // NULL.
            p.Add("COMMENT", DbType.Object);
        }
        //**************************************************************************************************
        internal SQLiteCommand SelectCustomer
        {
            get
            {
                if (mSCust == null)
                {
                    try
                    {
                        // Lookup by CODE, the same key that DeleteCustomer and UpdateCustomer use
                        // in their WHERE clauses.
                        string sql = "SELECT * FROM CUSTOMERS WHERE CODE=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("CODE", DbType.String);
                        mSCust = cmd;

                    }
                    catch { }
                }
                return mSCust;
            }
        }
        //**************************************************************************************************
        internal SQLiteCommand NextCustomer
        {
            get
            {
                if (mNCust == null)
                {
                    try
                    {
                        // Finds the customer just after the current one in SURNAME, NAME,
                        // FATHERNAME, CODE order. A row qualifies if it is greater at the first
                        // field where it differs, and ORDER BY with LIMIT 1 keeps the nearest.
                        // Example: for current key (B,C,D,10), row (B,C,D,11) matches the last
                        // branch and row (B,E,A,01) matches the second; (B,C,D,11) sorts first and
                        // is returned. At the last customer no row comes back. A NULL key field
                        // fails every = and > test.
                        string sql = "SELECT * FROM CUSTOMERS WHERE SURNAME>? OR (SURNAME=? AND NAME>?) OR (SURNAME=? AND NAME=? " +
                                        "AND FATHERNAME>?) OR (SURNAME=? AND NAME=? AND FATHERNAME=? AND CODE>?)" +
                                        "ORDER BY SURNAME,NAME,FATHERNAME,CODE " +
                                        "LIMIT 1";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        // The suffixes keep the ten labels distinct. Binding is still by position,
                        // so the caller fills them in this order with the current key's values.
                        p.Add("SURNAME", System.Data.DbType.String);
                        p.Add("SURNAME1", System.Data.DbType.String);
                        p.Add("NAME", System.Data.DbType.String);
                        p.Add("SURNAME2", System.Data.DbType.String);
                        p.Add("NAME1", System.Data.DbType.String);
                        p.Add("FATHERNAME", System.Data.DbType.String);
                        p.Add("SURNAME3", System.Data.DbType.String);
                        p.Add("NAME2", System.Data.DbType.String);
                        p.Add("FATHERNAME1", System.Data.DbType.String);
                        p.Add("CODE", System.Data.DbType.String);
                        mNCust = cmd;

                    }
                    catch { }
                }
                return mNCust;
            }
        }
        //**************************************************************************************************
        internal SQLiteCommand PreviousCustomer
        {
            get
            {
                if (mPCust == null)
                {
                    try
                    {
                        // Mirror of NextCustomer with every comparison and the order reversed, so
                        // LIMIT 1 picks the nearest row before the current key. The ten
                        // parameters take the same values in the same order: S, S, N, S, N, F, S,
                        // N, F, C.
                        string sql = "SELECT * FROM CUSTOMERS WHERE SURNAME<? OR (SURNAME=? AND NAME<?) OR (SURNAME=? AND NAME=? " +
                                        "AND FATHERNAME<?) OR (SURNAME=? AND NAME=? AND FATHERNAME=? AND CODE<?)" +
                                        "ORDER BY SURNAME DESC,NAME DESC,FATHERNAME DESC,CODE DESC " +
                                        "LIMIT 1";
                        // At the first customer in the order no row is returned, just as
                        // NextCustomer returns none at the last.
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        // Same labels and same order as NextCustomer, so one routine can fill
                        // either command.
                        p.Add("SURNAME", System.Data.DbType.String);
                        p.Add("SURNAME1", System.Data.DbType.String);
                        p.Add("NAME", System.Data.DbType.String);
                        p.Add("SURNAME2", System.Data.DbType.String);
                        p.Add("NAME1", System.Data.DbType.String);
                        p.Add("FATHERNAME", System.Data.DbType.String);
                        p.Add("SURNAME3", System.Data.DbType.String);
                        p.Add("NAME2", System.Data.DbType.String);
                        p.Add("FATHERNAME1", System.Data.DbType.String);
                        p.Add("CODE", System.Data.DbType.String);
                        mPCust = cmd;

                    }
                    catch { }
                }
                return mPCust;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand DeleteCustomer
        {
            get
            {
                if (mDCust == null)
                {
                    try
                    {
                        // There is a single placeholder, so the WHERECODE label binds to the CODE
                        // in the WHERE clause. UpdateCustomer uses the same label for its WHERE
                        // value.
                        string sql = "DELETE FROM CUSTOMERS WHERE CODE=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("WHERECODE", System.Data.DbType.String);
                        mDCust = cmd;

                    }
                    catch { }
                }
                return mDCust;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand UpdateCustomer
        {
            get
            {
                if (mUCust == null)
                {
                    try
                    {
                        // There are 19 placeholders: the 18 SET values from
                        // AddCustomerStandardParameters, then WHERECODE for the WHERE. CODE
                        // appears in both places, so a customer can be recoded. For example, CODE
                        // 12 with WHERECODE 07 moves the row stored as 07 to code 12. For a plain
                        // edit, pass the same code in both.
                        string sql = "UPDATE CUSTOMERS SET CODE=?,SURNAME=?,NAME=?,FATHERNAME=?,JOB=?,ADDRESS=?,AREA=?,CITY=?,ZIP=?," +
                                     "VAT=?,NOVAT=?,ID=?,DOY=?,TEL=?,MOBILE=?,DEH=?,USAGE=?,COMMENT=? " +
                                     "WHERE CODE=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        AddCustomerStandardParameters(p);
                        p.Add("WHERECODE", System.Data.DbType.String);
                        mUCust = cmd;
                    }
                    catch { }
                }
                return mUCust;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand SelectInvoice
        {
            get
            {
                if (mSInv == null)
                {
                    try
                    {
                        // Finds an invoice by its three-part number INVTYP, SEQ and NR, unlike the
                        // REFID lookups below.
                        string sql = "SELECT * FROM INVOICES WHERE INVTYP=? AND SEQ=? AND NR=?";
                        // This local cmd hides the cmd field, so the property leaves the shared
                        // scratch slot alone. Returning from inside the try gives the same object
                        // as the final return.
                        SQLiteCommand cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("INVTYP", System.Data.DbType.String);
                        p.Add("SEQ", System.Data.DbType.String);
                        p.Add("NR", System.Data.DbType.Int32);
                        mSInv = cmd;
                        return cmd;
                    }
                    catch { }
                }
                return mSInv;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand SelectInvoiceByRefId
        {
            get
            {
                if (mSInvR == null)
                {
                    try
                    {
                        // REFID is the row key that DeleteInvoice, UpdateInvoice, PrintCommand and
                        // UpdateInvoiceFromIfestos also use in their WHERE clauses.
                        string sql = "SELECT * FROM INVOICES WHERE REFID=?";
                        SQLiteCommand cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("REFID", DbType.Int32);
                        mSInvR = cmd;
                        return cmd;
                    }
                    catch { }
                }
                return mSInvR;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand DeleteInvoice
        {
            get
            {
                if (mDInv == null)
                {
                    try
                    {
                        string sql = "DELETE FROM INVOICES WHERE REFID=?";
                        SQLiteCommand cmd = new SQLiteCommand(sql, db);
                        // AddExtraInvoiceParameters supplies the single REFID parameter.
                        // UpdateInvoice appends that same parameter after the 34 standard ones.
                        AddExtraInvoiceParameters(cmd.Parameters);
                        mDInv = cmd;
                        return cmd;
                    }
                    catch { }
                }
                return mDInv;
            }
        }
        /// <summary>
        /// Adds the REFID key. When combined with the standard parameters it must come last,
        /// because WHERE REFID=? is the final placeholder.
        /// </summary>
        private void AddExtraInvoiceParameters(SQLiteParameterCollection p)
        {
            p.Add("REFID", DbType.Int32);
        }
        //**************************************************************************************************
        public SQLiteCommand UpdateInvoice
        {
            get
            {
                if (mUInv == null)
                {
                    try
                    {
                        // There are 35 placeholders: the 34 SET columns in AddStdInvoiceParameters
                        // order, then REFID. The SET list mirrors InsertInvoice's column list, so
                        // the two texts and the helper change together. REFID itself is never
                        // rewritten, and ANSWERID is left as stored.
                        String sql = "UPDATE INVOICES SET INVTYP=?,INVSDESC=?,INVPKIND=?,INVID=?,SEQ=?,NR=?,INVDATE=?,CODE=?,SURNAME=?,NAME=?," +
                            "FATHERNAME=?,DOY=?,VAT=?,DEH=?,USAGE=?,ADDRESS=?,AREA=?,CITY=?,ZIP=?,VATPERC=?,TRANSPORTCODE=?,TRANSPORT=?," +
                            "TRANSPORTID=?,EFK=?,ITEM=?,QUA=?,PRICE=?,DISCPERC=?,VAL=?,PAYMETHODID=?,PAYMETHOD=?,HEIGHTBEFORE=?,HEIGHTAFTER=?," + 
                            "RELATIVE=? WHERE REFID=?";
                        cmd = new SQLiteCommand(sql, db);
                        AddStdInvoiceParameters(cmd.Parameters);
                        AddExtraInvoiceParameters(cmd.Parameters);
                        mUInv = cmd;
                    }
                    catch { }
                }
                return mUInv;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand SelectDelivery
        {
            get
            {
                if (mSDlv == null)
                {
                    try
                    {
                        // Finds a delivery by its DLVID, the key that UpdateDelivery,
                        // DeleteDelivery and MarkAsExecuted also filter on.
                        String sql = "SELECT * FROM DELIVERIES WHERE DLVID=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("DLVID", DbType.Int32);
                        mSDlv = cmd;

                    }
                    catch { }
                }
                return mSDlv;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand CountDelivery
        {
            get
            {
                if (mCDlv == null)
                {
                    try
                    {
                        // Yields a single COUNT(*) column, for example through ExecuteScalar. All
                        // five fields are compared with =, so a row with NULL in any of them is
                        // never counted, and DLVDATE must equal the stored value exactly. A result
                        // above zero means a delivery with that date and customer already exists.
                        String sql = "SELECT COUNT(*) FROM DELIVERIES WHERE DLVDATE=? AND SURNAME=? AND NAME=? AND FATHERNAME=? AND CODE=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("DLVDATE", DbType.DateTime);
                        p.Add("SURNAME", DbType.String);
                        p.Add("NAME", DbType.String);
                        p.Add("FATHERNAME", DbType.String);
                        p.Add("CODE", DbType.String);
                        mCDlv = cmd;

                    }
                    catch { }
                }
                return mCDlv;
            }
        }

        //**************************************************************************************************
        public SQLiteCommand InsertDelivery
        {
            get
            {
                if (mIDlv == null)
                {
                    try
                    {
                        // The 12 columns bind in AddStdDeliveryParameters order. DLVID and
                        // EXECUTED are not written, so they take whatever the table supplies for a
                        // new row.
                        string sql = "INSERT INTO DELIVERIES (CODE,SURNAME,NAME,FATHERNAME,ADDRESS,AREA,CITY,ZIP,QUA,PRICE,DLVDATE,"+
                            "COMMENT) VALUES (?,?,?,?,?,?,?,?,?,?,?,?)";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        AddStdDeliveryParameters(p);
                        mIDlv = cmd;
                    }
                    catch { }
                }
                return mIDlv;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand UpdateDelivery
        {
            get
            {
                if (mUDlv == null)
                {
                    try
                    {
                        // There are 13 placeholders: the 12 standard delivery values, then DLVID.
                        // EXECUTED is not in the SET list, so editing a delivery leaves that flag
                        // unchanged; in this class only MarkAsExecuted writes it.
                        string sql = "UPDATE DELIVERIES SET CODE=?,SURNAME=?,NAME=?,FATHERNAME=?,ADDRESS=?,AREA=?,CITY=?,"+
                                "ZIP=?,QUA=?,PRICE=?,DLVDATE=?,COMMENT=? WHERE DLVID=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        AddStdDeliveryParameters(p);
                        p.Add("DLVID", DbType.Int32);
                        mUDlv = cmd;

                    }
                    catch { }
                }
                return mUDlv;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand DeleteDelivery
        {
            get
            {
                if (mDDlv == null)
                {
                    try
                    {
                        // Removes one delivery by DLVID. An unknown DLVID deletes nothing and
                        // raises no error.
                        string sql="DELETE FROM DELIVERIES WHERE DLVID=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("DLVID", DbType.Int32);
                        mDDlv = cmd;

                    }
                    catch { }
                }
                return mDDlv;
            }
        }

        //**************************************************************************************************
        private void AddStdDeliveryParameters(SQLiteParameterCollection p)
        {
            // The order matches both the INSERT column list and the UPDATE SET list. QUA and PRICE
            // are Decimal, DLVDATE is DateTime, and COMMENT is untyped so NULL can be bound.
            p.Add("CODE", DbType.String);
            p.Add("SURNAME", DbType.String);
            p.Add("NAME", DbType.String);
            p.Add("FATHERNAME", DbType.String);
            p.Add("ADDRESS", DbType.String);
            p.Add("AREA", DbType.String);
            p.Add("CITY", DbType.String);
            p.Add("ZIP", DbType.String);
            p.Add("QUA", DbType.Decimal);
            p.Add("PRICE", DbType.Decimal);
            p.Add("DLVDATE", DbType.DateTime);
            p.Add("COMMENT", DbType.Object);
        }
        //**************************************************************************************************
        public SQLiteCommand MarkAsExecuted
        {
            get
            {
                if (mMEx == null)
                {
                    try
                    {
                        // The flag value is fixed in the SQL, so DLVID is the only parameter.
                        // Running it again on the same row changes nothing further, and an unknown
                        // DLVID updates no row.
                        string sql = "UPDATE DELIVERIES SET EXECUTED=1 WHERE DLVID=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("DLVID", DbType.Int32);
                        mMEx = cmd;

                    }
                    catch { }
                }
                return mMEx;
            }
        }
        
        
        /// <summary>
        /// The connection passed to the constructor. Every command built here is attached to it, so
        /// it must be open when any of them executes.
        /// </summary>
        private SQLiteConnection db;
        /// <summary>
        /// Scratch slot for the parameter collection of the command being built. It is overwritten
        /// in the same way as cmd.
        /// </summary>
        private SQLiteParameterCollection p;
        //**************************************************************************************************
        public SQLiteCommand SelectEntypa
        {
            get
            {
                if (mSEnt == null)
                {
                    try
                    {
                        // ENTYPA rows are keyed by ID, the value that INVOICES stores in INVID, as
                        // the joins in ReportInvoices and PrintCommand show.
                        string sql = "SELECT * FROM ENTYPA WHERE ID=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("ID", DbType.Int32);
                        mSEnt = cmd;
                    }
                    catch { }
                }
                return mSEnt;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand SelectInvoices
        {
            get
            {
                if (mSInvs == null)
                {
                    // Has no parameters and no try/catch, so an exception while building reaches
                    // the caller rather than leaving null. With no ORDER BY, the row order is
                    // unspecified.
                    string sql = "SELECT * FROM INVOICES";
                    cmd = new SQLiteCommand(sql, db);
                    mSInvs = cmd;
                }
                return mSInvs;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand ReportInvoices
        {
            get
            {
                if (mRInv == null)
                {
                    // Returns one customer's invoices whose INVDATE lies between FROM and TO, both
                    // ends included. The LEFT JOIN keeps invoices with no matching ENTYPA row,
                    // with that table's columns NULL. SELECT * returns the columns of both tables,
                    // and both have SEQ and NR.
                    string sql = "SELECT * FROM INVOICES LEFT JOIN ENTYPA ON (INVID=ID) WHERE CODE=? AND INVDATE BETWEEN ? AND ?";
                    cmd = new SQLiteCommand(sql, db);
                    p = cmd.Parameters;
                    p.Add("CODE", System.Data.DbType.String);
                    // The FROM and TO bounds are bound as Date, while INVDATE is written as
                    // DateTime by the invoice commands.
                    p.Add("FROM", DbType.Date);
                    p.Add("TO", DbType.Date);
                    mRInv = cmd;
                }
                return mRInv;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand UpdatePrinter
        {
            get
            {
                if (mUPrn == null)
                {
                    // Writes the print settings onto the TANK row with ID 1, with DIRECTPRINT as a
                    // byte flag. If that row is missing, nothing is updated and no error is
                    // raised. Like the other unguarded properties, it lets a build exception
                    // propagate.
                    String sql = "UPDATE TANK SET DIRECTPRINT=?,PRINTPORT=?,FLEXPATH=? WHERE ID=1";
                    cmd = new SQLiteCommand(sql, db);
                    p = cmd.Parameters;
                    p.Add("DIRECTPRINT", DbType.Byte);
                    p.Add("PRINTPORT", DbType.String);
                    p.Add("FLEXPATH", DbType.String);
                    mUPrn = cmd;
                }
                return mUPrn;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand HeaderCommand
        {
            get
            {
                // Not cached: each read builds a new command over the whole TANK table, and the
                // caller owns it. Being local, this cmd leaves the shared scratch field untouched.
                SQLiteCommand cmd = new SQLiteCommand(db);
                cmd.CommandText = "SELECT * FROM TANK";
                return cmd;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand PrintCommand
        {
            get
            {
                if (mIPrn == null)
                {
                    // Takes only FLEXNO from ENTYPA, so the row holds the INVOICES columns under
                    // their own names plus that one field. The LEFT JOIN keeps the invoice when no
                    // ENTYPA row matches, with FLEXNO NULL.
                    string sql = "SELECT T1.*, T2.FLEXNO FROM INVOICES T1 LEFT JOIN ENTYPA T2 ON (T2.ID=T1.INVID) WHERE REFID=?";
                    // Assigned straight to the cache field, without the cmd scratch slot or a
                    // catch.
                    mIPrn = new SQLiteCommand(sql, db);
                    mIPrn.Parameters.Add("REFID", System.Data.DbType.Int32);
                }
                return mIPrn;
            }
        }

        /// <summary>
        /// Only stores the form and the connection. No command exists until its property is first
        /// read, so constructing this object does not touch the database.
        /// </summary>
        internal MainCommands(Form f, SQLiteConnection db)
        {
            Owner = f;
            this.db = db; 

        }
        //**************************************************************************************************
        public SQLiteCommand UpdateTank
        {
            get
            {
                if (mUTank == null)
                {
                    try
                    {
                        // The 12 placeholders bind in Add order and update only the row with ID 1.
                        // BRANCH, VAT and DOY are also written by UpdateTankOwner, so whichever of
                        // the two runs last sets their stored values.
                        String sql = "UPDATE TANK SET CAPACITY=?,SUPDOC=?,PRICE=?,TRANSPORTCODE=?,TRANSPORT=?,TRANSPORTID=?,VATPERC=?," + 
                            "MINFACTOR=?,MAXFACTOR=?,BRANCH=?,VAT=?,DOY=? WHERE ID=1";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("CAPACITY", DbType.Decimal);
                        p.Add("SUPDOC", DbType.String);
                        p.Add("PRICE", DbType.Decimal);
                        p.Add("TRANSPORTCODE", DbType.Int32);
                        p.Add("TRANSPORT", DbType.String);
                        p.Add("TRANSPORTID", DbType.String);
                        p.Add("VATPERC", DbType.Decimal);
                        p.Add("MINFACTOR", DbType.Decimal);
                        p.Add("MAXFACTOR", DbType.Decimal);
                        p.Add("BRANCH", DbType.Int32);
                        p.Add("VAT", DbType.String);
                        p.Add("DOY", DbType.String);
                        mUTank = cmd;
                    }
                    catch { }
                }
                return mUTank;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand UpdateTankOwner
        {
            get
            {
                if (mUOTank == null)
                {
                    try
                    {
                        // The 13 placeholders bind in Add order against the row with ID 1. IFDEMO
                        // is a signed byte flag, and the other twelve values are strings apart
                        // from the Int32 BRANCH.
                        String sql = "UPDATE TANK SET NAME=?,JOB=?,ADDRESS=?,CITY=?,ZIP=?,PHONE=?,EMAIL=?,BRANCH=?,VAT=?,DOY=?," +
                                "IFUSER=?,IFPWD=?,IFDEMO=? WHERE ID=1";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("NAME", DbType.String);
                        p.Add("JOB", DbType.String);
                        p.Add("ADDRESS", DbType.String);
                        p.Add("CITY", DbType.String);
                        p.Add("ZIP", DbType.String);
                        p.Add("PHONE", DbType.String);
                        p.Add("EMAIL", DbType.String);
                        p.Add("BRANCH", DbType.Int32);
                        p.Add("VAT", DbType.String);
                        p.Add("DOY", DbType.String);
                        p.Add("IFUSER", DbType.String);
                        p.Add("IFPWD", DbType.String);
                        p.Add("IFDEMO", DbType.SByte);
                        mUOTank = cmd;
                    }
                    catch { }
                }
                return mUOTank;
            }
        }
        //**************************************************************************************************
        public SQLiteCommand IncreaseCounter
        {
            get
            {
                if (mIncC == null)
                {
                    try
                    {
                        // The SQL does no arithmetic: it stores whatever SEQ and NR the caller
                        // passes for ENTYPA row ID. The caller must compute the next value itself,
                        // for example read NR 41 and pass 42. The placeholders bind SEQ, then NR,
                        // then the ID key.
                        String sql = "UPDATE ENTYPA SET SEQ=?,NR=? WHERE ID=?";
                        cmd = new SQLiteCommand(sql, db);
                        p = cmd.Parameters;
                        p.Add("SEQ", DbType.String);
                        p.Add("NR", DbType.Int32);
                        p.Add("ID", DbType.Int32);
                        mIncC = cmd;
                    }
                    catch { }
                }
                return mIncC;
            }
        }
    }
}
