/*
 * A Windows Forms screen for adding, amending, deleting and browsing customer records in the
 * SQLite database held by iFunc.DB. The job, area and city combos are filled from one MENUREF
 * table through three DataViews, each filtered by its type. Leaving the code box, the arrow
 * buttons and the search dialog all go through iFunc.LoadCustomerFromDB, which sets existed and
 * calls LoadFields to fill the form and remember the loaded key in loadedrec. Insert, amend and
 * delete validate against existed and the field rules, then run one prepared command in a
 * transaction through UpdateDB, and clear the form only on success.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Text;
using System.Drawing;

namespace com.bratanix
{
  public class CustomersN : Form
  {

    /// <summary>
    /// Key of the last record LoadFields put on screen. The code becomes WHERECODE for amend and
    /// delete, and all four values are the starting point for the arrow buttons. A default value
    /// (loaded false, null strings) means no record is loaded.
    /// </summary>
    struct LoadedRec
    {
      public bool loaded;

      public string code;
      public string surname;
      public string name;
      public string fname;
    }

    /// <summary>
    /// Decides between full initialisation and a combo reload in CustomersN_VisibleChanged; it
    /// becomes false after the first show.
    /// </summary>
    private bool firstShow = true;

    /// <summary>
    /// Row filters on MENUREF views; each keeps the rows of one list by their TYP value.
    /// </summary>
    private const string STR_EPAGGELMATA = "TYP=2";
    private const string STR_PERIOXES = "TYP=3";
    private const string STR_CITIES = "TYP=4";

    const string STR_cAlreadyExists = "Η καταχώρηση δεν πραγματοποιήθηκε. Υπάρχει ήδη εγγραφή στη βάση.";
    const string STR_cNotExists = "Δεν έγινε διόρθωση. Ο Κωδικός δεν υπάρχει στη βάση.";
    const string STR_cNotExists2 = "Δεν έγινε διαγραφή. Ο Κωδικός δεν υπάρχει στη βάση.";

    const string STR_DEHWrong = "Ο Λογ. ΔΕΗ δεν είναι σωστός.";
    const string STR_DEHDigits = "Ο Λογ. ΔΕΗ πρέπει να έχει 12 ψηφία";
    const string STR_DEHMandatory = "Το πεδίο Λογ. ΔΕΗ είναι υποχρεωτικό";

    const string STR_VATMandatory = "Το πεδίο ΑΦΜ είναι υποχρεωτικό";
    const string STR_JobMandatory = "Το πεδίο Επάγγελμα είναι υποχρεωτικό";
    const string STR_CityMandatory = "Το πεδίο Πόλη είναι υποχρεωτικό";

    private System.ComponentModel.IContainer components = null;
    private PictureBox pictureBox2;
    private FlowLayoutPanel flowLayoutPanel5;
    private FlowLayoutPanel flowLayoutPanel6;
    private Label label2;
    private TextBox ccode;
    private Button cByCode;
    private Label label5;
    private TextBox csurname;
    private Button cByName;
    private Label label6;
    private TextBox cname;
    private Label label7;
    private TextBox cfname;
    private Label label3;
    private ComboBox cjob;
    private Label label4;
    private TextBox caddr;
    private Label label8;
    private ComboBox carea;
    private Label label9;
    private ComboBox ccity;
    private Label label10;
    private TextBox czip;
    private FlowLayoutPanel flowLayoutPanel7;
    private Label label11;
    private TextBox cvat;
    private CheckBox hasVat;
    private Label label12;
    private TextBox cdoy;
    private Label label13;
    private TextBox cid;
    private Label label14;
    private TextBox ctel;
    private Label label15;
    private TextBox cmobile;
    private Label label16;
    private TextBox cdeh;
    private Label label17;
    private TextBox cusage;
    private Label label18;
    private TextBox ccomment;
    private Button cReset;
    private Button cInsBtn;
    private Button cAmeBtn;
    private Button cDelBtn;
    private Button left;
    private Button right;
    private FlowLayoutPanel ButtonPanel;
    private Button Cancel;
    private Button InvBtn;
    private Button DlvBtn;

    /// <summary>
    /// Fetched from Main on first access through InvForm, then reused.
    /// </summary>
    private InvoiceN invform = null;
    public InvoiceN InvForm
    {
      get
      {
        if (invform == null)
          invform = (iFunc.Main as Main).invform;
        return invform;
      }
    }

    private Main m;

    /// <summary>
    /// The MENUREF rows, shared by dv1, dv2 and dv3, which are the combos' data sources.
    /// </summary>
    DataTable mr;

    SQLiteDataAdapter mrda;
    SQLiteCommandBuilder mrcb;
    DataView dv1, dv2, dv3;

    /// <summary>
    /// Set by reference through LoadCustomerFromDB and reset by ClearFields. DoCustomersChecks lets
    /// New through only when it is false, and Amend or Delete only when it is true.
    /// </summary>
    bool existed;

    LoadedRec loadedrec;

    /// <summary>
    /// Set from cjob.SelectedValue in combo_SelectionChanged.
    /// </summary>
    int jobid;

    private DeliveriesN dlvform = null;
    public DeliveriesN DlvForm
    {
      get
      {
        if (dlvform == null)
          dlvform = (iFunc.Main as Main).dlvform;
        return dlvform;
      }
    }

    public CustomersN()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomersN));
      this.pictureBox2 = new PictureBox();
      this.flowLayoutPanel5 = new FlowLayoutPanel();
      this.flowLayoutPanel6 = new FlowLayoutPanel();
      this.label2 = new Label();
      this.ccode = new TextBox();
      this.cByCode = new Button();
      this.label5 = new Label();
      this.csurname = new TextBox();
      this.cByName = new Button();
      this.label6 = new Label();
      this.cname = new TextBox();
      this.label7 = new Label();
      this.cfname = new TextBox();
      this.label3 = new Label();
      this.cjob = new ComboBox();
      this.label4 = new Label();
      this.caddr = new TextBox();
      this.label8 = new Label();
      this.carea = new ComboBox();
      this.label9 = new Label();
      this.ccity = new ComboBox();
      this.label10 = new Label();
      this.czip = new TextBox();
      this.flowLayoutPanel7 = new FlowLayoutPanel();
      this.label11 = new Label();
      this.cvat = new TextBox();
      this.hasVat = new CheckBox();
      this.label12 = new Label();
      this.cdoy = new TextBox();
      this.label13 = new Label();
      this.cid = new TextBox();
      this.label14 = new Label();
      this.ctel = new TextBox();
      this.label15 = new Label();
      this.cmobile = new TextBox();
      this.label16 = new Label();
      this.cdeh = new TextBox();
      this.label17 = new Label();
      this.cusage = new TextBox();
      this.label18 = new Label();
      this.ccomment = new TextBox();
      this.cReset = new Button();
      this.cInsBtn = new Button();
      this.cAmeBtn = new Button();
      this.cDelBtn = new Button();
      this.left = new Button();
      this.right = new Button();
      this.ButtonPanel = new FlowLayoutPanel();
      this.Cancel = new Button();
      this.InvBtn = new Button();
      this.DlvBtn = new Button();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.flowLayoutPanel5.SuspendLayout();
      this.flowLayoutPanel6.SuspendLayout();
      this.flowLayoutPanel7.SuspendLayout();
      this.ButtonPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new Point(282, 64);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new Size(445, 35);
      this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
      this.pictureBox2.TabIndex = 12;
      this.pictureBox2.TabStop = false;
      // 
      // flowLayoutPanel5
      // 
      this.flowLayoutPanel5.BackColor = Color.Transparent;
      this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel6);
      this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel7);
      this.flowLayoutPanel5.Controls.Add(this.cReset);
      this.flowLayoutPanel5.Controls.Add(this.cInsBtn);
      this.flowLayoutPanel5.Controls.Add(this.cAmeBtn);
      this.flowLayoutPanel5.Controls.Add(this.cDelBtn);
      this.flowLayoutPanel5.Controls.Add(this.left);
      this.flowLayoutPanel5.Controls.Add(this.right);
      this.flowLayoutPanel5.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
      this.flowLayoutPanel5.Location = new Point(94, 115);
      this.flowLayoutPanel5.Name = "flowLayoutPanel5";
      this.flowLayoutPanel5.Size = new Size(818, 352);
      this.flowLayoutPanel5.TabIndex = 13;
      // 
      // flowLayoutPanel6
      // 
      this.flowLayoutPanel6.Controls.Add(this.label2);
      this.flowLayoutPanel6.Controls.Add(this.ccode);
      this.flowLayoutPanel6.Controls.Add(this.cByCode);
      this.flowLayoutPanel6.Controls.Add(this.label5);
      this.flowLayoutPanel6.Controls.Add(this.csurname);
      this.flowLayoutPanel6.Controls.Add(this.cByName);
      this.flowLayoutPanel6.Controls.Add(this.label6);
      this.flowLayoutPanel6.Controls.Add(this.cname);
      this.flowLayoutPanel6.Controls.Add(this.label7);
      this.flowLayoutPanel6.Controls.Add(this.cfname);
      this.flowLayoutPanel6.Controls.Add(this.label3);
      this.flowLayoutPanel6.Controls.Add(this.cjob);
      this.flowLayoutPanel6.Controls.Add(this.label4);
      this.flowLayoutPanel6.Controls.Add(this.caddr);
      this.flowLayoutPanel6.Controls.Add(this.label8);
      this.flowLayoutPanel6.Controls.Add(this.carea);
      this.flowLayoutPanel6.Controls.Add(this.label9);
      this.flowLayoutPanel6.Controls.Add(this.ccity);
      this.flowLayoutPanel6.Controls.Add(this.label10);
      this.flowLayoutPanel6.Controls.Add(this.czip);
      this.flowLayoutPanel6.Location = new Point(3, 3);
      this.flowLayoutPanel6.Name = "flowLayoutPanel6";
      this.flowLayoutPanel6.Size = new Size(400, 292);
      this.flowLayoutPanel6.TabIndex = 6;
      // 
      // label2
      // 
      this.label2.Location = new Point(3, 0);
      this.label2.Name = "label2";
      this.label2.Size = new Size(110, 25);
      this.label2.TabIndex = 25;
      this.label2.Text = "Κωδικός πελάτη";
      // 
      // ccode
      // 
      this.ccode.Location = new Point(119, 3);
      this.ccode.Name = "ccode";
      this.ccode.Size = new Size(222, 24);
      this.ccode.TabIndex = 0;
      this.ccode.Leave += new EventHandler(this.ccode_Leave);
      // 
      // cByCode
      // 
      this.cByCode.Location = new Point(347, 3);
      this.cByCode.Name = "cByCode";
      this.cByCode.Size = new Size(42, 23);
      this.cByCode.TabIndex = 33;
      this.cByCode.Text = "...";
      this.cByCode.UseVisualStyleBackColor = true;
      this.cByCode.Click += new EventHandler(this.Find_Click);
      // 
      // label5
      // 
      this.label5.Location = new Point(3, 30);
      this.label5.Name = "label5";
      this.label5.Size = new Size(110, 25);
      this.label5.TabIndex = 27;
      this.label5.Text = "Επώνυμο/-μία";
      // 
      // csurname
      // 
      this.csurname.Location = new Point(119, 33);
      this.csurname.MaxLength = 80;
      this.csurname.Name = "csurname";
      this.csurname.Size = new Size(222, 24);
      this.csurname.TabIndex = 1;
      // 
      // cByName
      // 
      this.cByName.Location = new Point(347, 33);
      this.cByName.Name = "cByName";
      this.cByName.Size = new Size(42, 23);
      this.cByName.TabIndex = 34;
      this.cByName.Text = "...";
      this.cByName.UseVisualStyleBackColor = true;
      this.cByName.Click += new EventHandler(this.Find_Click);
      // 
      // label6
      // 
      this.label6.Location = new Point(3, 60);
      this.label6.Name = "label6";
      this.label6.Size = new Size(110, 25);
      this.label6.TabIndex = 29;
      this.label6.Text = "Όνομα";
      // 
      // cname
      // 
      this.cname.Location = new Point(119, 63);
      this.cname.MaxLength = 80;
      this.cname.Name = "cname";
      this.cname.Size = new Size(270, 24);
      this.cname.TabIndex = 2;
      // 
      // label7
      // 
      this.label7.Location = new Point(3, 90);
      this.label7.Name = "label7";
      this.label7.Size = new Size(110, 25);
      this.label7.TabIndex = 31;
      this.label7.Text = "Πατρώνυμο";
      // 
      // cfname
      // 
      this.cfname.Location = new Point(119, 93);
      this.cfname.MaxLength = 80;
      this.cfname.Name = "cfname";
      this.cfname.Size = new Size(270, 24);
      this.cfname.TabIndex = 3;
      // 
      // label3
      // 
      this.label3.Location = new Point(3, 120);
      this.label3.Name = "label3";
      this.label3.Size = new Size(110, 25);
      this.label3.TabIndex = 35;
      this.label3.Text = "Επάγγελμα";
      // 
      // cjob
      // 
      this.cjob.DisplayMember = "DESCR";
      this.cjob.FormattingEnabled = true;
      this.cjob.Location = new Point(119, 123);
      this.cjob.MaxLength = 80;
      this.cjob.Name = "cjob";
      this.cjob.Size = new Size(270, 26);
      this.cjob.TabIndex = 4;
      this.cjob.ValueMember = "ID";
      this.cjob.SelectionChangeCommitted += new EventHandler(this.combo_SelectionChanged);
      this.cjob.SelectedIndexChanged += new EventHandler(this.combo_SelectionChanged);
      // 
      // label4
      // 
      this.label4.Location = new Point(3, 152);
      this.label4.Name = "label4";
      this.label4.Size = new Size(110, 25);
      this.label4.TabIndex = 38;
      this.label4.Text = "Οδός";
      // 
      // caddr
      // 
      this.caddr.Location = new Point(119, 155);
      this.caddr.MaxLength = 80;
      this.caddr.Name = "caddr";
      this.caddr.Size = new Size(270, 24);
      this.caddr.TabIndex = 5;
      // 
      // label8
      // 
      this.label8.Location = new Point(3, 182);
      this.label8.Name = "label8";
      this.label8.Size = new Size(110, 25);
      this.label8.TabIndex = 40;
      this.label8.Text = "Περιοχή";
      // 
      // carea
      // 
      this.carea.DisplayMember = "DESCR";
      this.carea.FormattingEnabled = true;
      this.carea.Location = new Point(119, 185);
      this.carea.MaxLength = 80;
      this.carea.Name = "carea";
      this.carea.Size = new Size(270, 26);
      this.carea.TabIndex = 6;
      this.carea.ValueMember = "ID";
      // 
      // label9
      // 
      this.label9.Location = new Point(3, 214);
      this.label9.Name = "label9";
      this.label9.Size = new Size(110, 25);
      this.label9.TabIndex = 43;
      this.label9.Text = "Πόλη";
      // 
      // ccity
      // 
      this.ccity.DisplayMember = "DESCR";
      this.ccity.FormattingEnabled = true;
      this.ccity.Location = new Point(119, 217);
      this.ccity.MaxLength = 80;
      this.ccity.Name = "ccity";
      this.ccity.Size = new Size(270, 26);
      this.ccity.TabIndex = 7;
      this.ccity.ValueMember = "ID";
      // 
      // label10
      // 
      this.label10.Location = new Point(3, 246);
      this.label10.Name = "label10";
      this.label10.Size = new Size(110, 25);
      this.label10.TabIndex = 46;
      this.label10.Text = "Τ.Κ.";
      // 
      // czip
      // 
      this.czip.Location = new Point(119, 249);
      this.czip.Name = "czip";
      this.czip.Size = new Size(104, 24);
      this.czip.TabIndex = 8;
      // 
      // flowLayoutPanel7
      // 
      this.flowLayoutPanel7.Controls.Add(this.label11);
      this.flowLayoutPanel7.Controls.Add(this.cvat);
      this.flowLayoutPanel7.Controls.Add(this.hasVat);
      this.flowLayoutPanel7.Controls.Add(this.label12);
      this.flowLayoutPanel7.Controls.Add(this.cdoy);
      this.flowLayoutPanel7.Controls.Add(this.label13);
      this.flowLayoutPanel7.Controls.Add(this.cid);
      this.flowLayoutPanel7.Controls.Add(this.label14);
      this.flowLayoutPanel7.Controls.Add(this.ctel);
      this.flowLayoutPanel7.Controls.Add(this.label15);
      this.flowLayoutPanel7.Controls.Add(this.cmobile);
      this.flowLayoutPanel7.Controls.Add(this.label16);
      this.flowLayoutPanel7.Controls.Add(this.cdeh);
      this.flowLayoutPanel7.Controls.Add(this.label17);
      this.flowLayoutPanel7.Controls.Add(this.cusage);
      this.flowLayoutPanel7.Controls.Add(this.label18);
      this.flowLayoutPanel7.Controls.Add(this.ccomment);
      this.flowLayoutPanel7.Location = new Point(409, 3);
      this.flowLayoutPanel7.Name = "flowLayoutPanel7";
      this.flowLayoutPanel7.Size = new Size(400, 292);
      this.flowLayoutPanel7.TabIndex = 13;
      // 
      // label11
      // 
      this.label11.Location = new Point(3, 0);
      this.label11.Name = "label11";
      this.label11.Size = new Size(110, 25);
      this.label11.TabIndex = 47;
      this.label11.Text = "Α.Φ.Μ.";
      // 
      // cvat
      // 
      this.cvat.Location = new Point(119, 3);
      this.cvat.MaxLength = 9;
      this.cvat.Name = "cvat";
      this.cvat.Size = new Size(131, 24);
      this.cvat.TabIndex = 0;
      // 
      // hasVat
      // 
      this.hasVat.CheckAlign = ContentAlignment.MiddleRight;
      this.hasVat.Checked = true;
      this.hasVat.CheckState = CheckState.Checked;
      this.hasVat.Location = new Point(256, 3);
      this.hasVat.Name = "hasVat";
      this.hasVat.Size = new Size(131, 24);
      this.hasVat.TabIndex = 1;
      this.hasVat.Text = "ΦΠΑ";
      this.hasVat.TextAlign = ContentAlignment.MiddleRight;
      this.hasVat.UseVisualStyleBackColor = true;
      // 
      // label12
      // 
      this.label12.Location = new Point(3, 30);
      this.label12.Name = "label12";
      this.label12.Size = new Size(110, 25);
      this.label12.TabIndex = 50;
      this.label12.Text = "Δ.Ο.Υ.";
      // 
      // cdoy
      // 
      this.cdoy.Location = new Point(119, 33);
      this.cdoy.MaxLength = 80;
      this.cdoy.Name = "cdoy";
      this.cdoy.Size = new Size(268, 24);
      this.cdoy.TabIndex = 2;
      // 
      // label13
      // 
      this.label13.Location = new Point(3, 60);
      this.label13.Name = "label13";
      this.label13.Size = new Size(110, 25);
      this.label13.TabIndex = 52;
      this.label13.Text = "Ταυτότητα";
      // 
      // cid
      // 
      this.cid.Location = new Point(119, 63);
      this.cid.MaxLength = 30;
      this.cid.Name = "cid";
      this.cid.Size = new Size(268, 24);
      this.cid.TabIndex = 3;
      // 
      // label14
      // 
      this.label14.Location = new Point(3, 90);
      this.label14.Name = "label14";
      this.label14.Size = new Size(110, 25);
      this.label14.TabIndex = 54;
      this.label14.Text = "Τηλ.";
      // 
      // ctel
      // 
      this.ctel.Location = new Point(119, 93);
      this.ctel.MaxLength = 50;
      this.ctel.Name = "ctel";
      this.ctel.Size = new Size(268, 24);
      this.ctel.TabIndex = 4;
      // 
      // label15
      // 
      this.label15.Location = new Point(3, 120);
      this.label15.Name = "label15";
      this.label15.Size = new Size(110, 25);
      this.label15.TabIndex = 56;
      this.label15.Text = "Κιν.";
      // 
      // cmobile
      // 
      this.cmobile.Location = new Point(119, 123);
      this.cmobile.MaxLength = 50;
      this.cmobile.Name = "cmobile";
      this.cmobile.Size = new Size(268, 24);
      this.cmobile.TabIndex = 5;
      // 
      // label16
      // 
      this.label16.Location = new Point(3, 150);
      this.label16.Name = "label16";
      this.label16.Size = new Size(110, 25);
      this.label16.TabIndex = 56;
      this.label16.Text = "Λογ. ΔΕΗ";
      // 
      // cdeh
      // 
      this.cdeh.Location = new Point(119, 153);
      this.cdeh.MaxLength = 12;
      this.cdeh.Name = "cdeh";
      this.cdeh.Size = new Size(190, 24);
      this.cdeh.TabIndex = 6;
      this.cdeh.KeyPress += new KeyPressEventHandler(this.cdeh_KeyPress);
      // 
      // label17
      // 
      this.label17.Location = new Point(3, 180);
      this.label17.Name = "label17";
      this.label17.Size = new Size(110, 25);
      this.label17.TabIndex = 59;
      this.label17.Text = "Είδος χρήσης";
      // 
      // cusage
      // 
      this.cusage.Location = new Point(119, 183);
      this.cusage.MaxLength = 80;
      this.cusage.Name = "cusage";
      this.cusage.Size = new Size(268, 24);
      this.cusage.TabIndex = 7;
      // 
      // label18
      // 
      this.label18.Location = new Point(3, 210);
      this.label18.Name = "label18";
      this.label18.Size = new Size(110, 25);
      this.label18.TabIndex = 59;
      this.label18.Text = "Σχόλιο";
      // 
      // ccomment
      // 
      this.ccomment.Location = new Point(119, 213);
      this.ccomment.Multiline = true;
      this.ccomment.Name = "ccomment";
      this.ccomment.Size = new Size(268, 66);
      this.ccomment.TabIndex = 8;
      // 
      // cReset
      // 
      this.cReset.Location = new Point(3, 301);
      this.cReset.Name = "cReset";
      this.cReset.Size = new Size(140, 45);
      this.cReset.TabIndex = 0;
      this.cReset.Text = "Καθάρισμα";
      this.cReset.UseVisualStyleBackColor = true;
      this.cReset.Click += new EventHandler(this.cReset_Click);
      // 
      // cInsBtn
      // 
      this.cInsBtn.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
      this.cInsBtn.Location = new Point(149, 301);
      this.cInsBtn.Name = "cInsBtn";
      this.cInsBtn.Size = new Size(140, 45);
      this.cInsBtn.TabIndex = 1;
      this.cInsBtn.Text = "Καταχώρηση";
      this.cInsBtn.UseVisualStyleBackColor = true;
      this.cInsBtn.Click += new EventHandler(this.cInsBtn_Click);
      // 
      // cAmeBtn
      // 
      this.cAmeBtn.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(161)));
      this.cAmeBtn.Location = new Point(295, 301);
      this.cAmeBtn.Name = "cAmeBtn";
      this.cAmeBtn.Size = new Size(140, 45);
      this.cAmeBtn.TabIndex = 2;
      this.cAmeBtn.Text = "Διόρθωση";
      this.cAmeBtn.UseVisualStyleBackColor = true;
      this.cAmeBtn.Click += new EventHandler(this.AmeBtn_Click);
      // 
      // cDelBtn
      // 
      this.cDelBtn.Location = new Point(441, 301);
      this.cDelBtn.Name = "cDelBtn";
      this.cDelBtn.Size = new Size(140, 45);
      this.cDelBtn.TabIndex = 3;
      this.cDelBtn.Text = "Διαγραφή";
      this.cDelBtn.UseVisualStyleBackColor = true;
      this.cDelBtn.Click += new EventHandler(this.DelBtn_Click);
      // 
      // left
      // 
      this.left.BackgroundImage = ((Image)(resources.GetObject("left.BackgroundImage")));
      this.left.BackgroundImageLayout = ImageLayout.Center;
      this.left.Enabled = false;
      this.left.Location = new Point(587, 301);
      this.left.Name = "left";
      this.left.Size = new Size(53, 45);
      this.left.TabIndex = 4;
      this.left.UseVisualStyleBackColor = true;
      this.left.Click += new EventHandler(this.left_Click);
      // 
      // right
      // 
      this.right.BackgroundImage = ((Image)(resources.GetObject("right.BackgroundImage")));
      this.right.BackgroundImageLayout = ImageLayout.Center;
      this.right.Enabled = false;
      this.right.Location = new Point(646, 301);
      this.right.Name = "right";
      this.right.Size = new Size(53, 45);
      this.right.TabIndex = 5;
      this.right.UseVisualStyleBackColor = true;
      this.right.Click += new EventHandler(this.right_Click);
      // 
      // ButtonPanel
      // 
      this.ButtonPanel.BackColor = Color.Transparent;
      this.ButtonPanel.Controls.Add(this.Cancel);
      this.ButtonPanel.Controls.Add(this.InvBtn);
      this.ButtonPanel.Controls.Add(this.DlvBtn);
      this.ButtonPanel.Location = new Point(70, 500);
      this.ButtonPanel.Name = "ButtonPanel";
      this.ButtonPanel.Size = new Size(905, 47);
      this.ButtonPanel.TabIndex = 16;
      // 
      // Cancel
      // 
      this.Cancel.BackgroundImage = ((Image)(resources.GetObject("Cancel.BackgroundImage")));
      this.Cancel.BackgroundImageLayout = ImageLayout.Stretch;
      this.Cancel.DialogResult = DialogResult.Cancel;
      this.Cancel.Location = new Point(3, 3);
      this.Cancel.MaximumSize = new Size(180, 45);
      this.Cancel.MinimumSize = new Size(180, 45);
      this.Cancel.Name = "Cancel";
      this.Cancel.Size = new Size(180, 45);
      this.Cancel.TabIndex = 0;
      this.Cancel.UseVisualStyleBackColor = true;
      this.Cancel.Click += new EventHandler(this.Cancel_Click);
      // 
      // InvBtn
      // 
      this.InvBtn.BackgroundImage = ((Image)(resources.GetObject("InvBtn.BackgroundImage")));
      this.InvBtn.BackgroundImageLayout = ImageLayout.Stretch;
      this.InvBtn.Location = new Point(189, 3);
      this.InvBtn.Name = "InvBtn";
      this.InvBtn.Size = new Size(280, 45);
      this.InvBtn.TabIndex = 1;
      this.InvBtn.Tag = "Έκδοση Στοιχείων";
      this.InvBtn.UseVisualStyleBackColor = true;
      this.InvBtn.Click += new EventHandler(this.InvBtn_Click);
      // 
      // DlvBtn
      // 
      this.DlvBtn.BackgroundImage = ((Image)(resources.GetObject("DlvBtn.BackgroundImage")));
      this.DlvBtn.BackgroundImageLayout = ImageLayout.Stretch;
      this.DlvBtn.Location = new Point(475, 3);
      this.DlvBtn.Name = "DlvBtn";
      this.DlvBtn.Size = new Size(280, 45);
      this.DlvBtn.TabIndex = 2;
      this.DlvBtn.Tag = "Παραγγελίες";
      this.DlvBtn.UseVisualStyleBackColor = true;
      this.DlvBtn.Click += new EventHandler(this.DlvBtn_Click);
      // 
      // CustomersN
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.CancelButton = this.Cancel;
      this.ClientSize = new Size(1008, 562);
      this.Controls.Add(this.ButtonPanel);
      this.Controls.Add(this.flowLayoutPanel5);
      this.Controls.Add(this.pictureBox2);
      this.DoubleBuffered = true;
      this.Name = "CustomersN";
      this.StartPosition = FormStartPosition.Manual;
      this.Text = "Ήφαιστος - Συναλλασσόμενοι";
      this.VisibleChanged += new EventHandler(this.CustomersN_VisibleChanged);
      this.FormClosing += new FormClosingEventHandler(this.CustomersN_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.flowLayoutPanel5.ResumeLayout(false);
      this.flowLayoutPanel6.ResumeLayout(false);
      this.flowLayoutPanel6.PerformLayout();
      this.flowLayoutPanel7.ResumeLayout(false);
      this.flowLayoutPanel7.PerformLayout();
      this.ButtonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void cReset_Click(object sender, EventArgs e)
    {
      ClearFields();
    }

    /// <summary>
    /// The fields are cleared only after a committed write, so input that fails a check or the
    /// database stays on screen for correction.
    /// </summary>
    private void cInsBtn_Click(object sender, EventArgs e)
    {
      bool success = false;

      TrimFields();

      if (DoChecks(Function.New))
        success = WriteRec();

      if (success)
        AfterSuccess();
    }

    private void AmeBtn_Click(object sender, EventArgs e)
    {
      bool success = false;

      TrimFields();

      if (DoChecks(Function.Amend))
        success = UpdateRec();

      if (success)
        AfterSuccess();
    }

    /// <summary>
    /// Delete skips trimming and the field rules: it needs only a loaded record (existed) and the
    /// user's confirmation.
    /// </summary>
    private void DelBtn_Click(object sender, EventArgs e)
    {
      bool success = false;

      if (DoChecks(Function.Delete))
      {
        if (DialogResult.Yes == iFunc.ConfirmDeletion())
        {
          success = DelRec();
        }
      }

      if (success)
        AfterSuccess();
    }

    private bool WriteRec()
    {
      return UpdateDB(Function.New, iFunc.Sql.InsertCustomer);
    }

    private void AfterSuccess()
    {
      ClearFields();
    }

    private bool DoChecks(Function func)
    {
      string msg = string.Empty;
      string caption = Properties.Resources1.STR_ValidityCheck;
      bool ret = false;

      // DoCustomersChecks sets ret to true only when every rule passes; otherwise msg holds the
      // first failure, and only that one is shown.
      DoCustomersChecks(func, ref msg, ref ret);

      if (!ret)
        MessageBox.Show(msg, caption);

      return ret;
    }

    /// <summary>
    /// Trimming runs before the checks, so a code or surname made only of spaces becomes empty and
    /// fails its mandatory check.
    /// </summary>
    private void TrimFields()
    {
      ccode.Text = ccode.Text.Trim();
      csurname.Text = csurname.Text.Trim();
      cname.Text = cname.Text.Trim();
      cfname.Text = cfname.Text.Trim();
      cjob.Text = cjob.Text.Trim();
      caddr.Text = caddr.Text.Trim();
      carea.Text = carea.Text.Trim();
      ccity.Text = ccity.Text.Trim();
      czip.Text = czip.Text.Trim();
      cvat.Text = cvat.Text.Trim();
      cdoy.Text = cdoy.Text.Trim();
      cid.Text = cid.Text.Trim();
      ctel.Text = ctel.Text.Trim();
      cmobile.Text = cmobile.Text.Trim();
      cusage.Text = cusage.Text.Trim();
      ccomment.Text = ccomment.Text.Trim();
    }

    /// <summary>
    /// Nulls the adapter and builder so cPrepareCombos builds them from scratch without disposing
    /// anything, and gives loadedrec its empty default.
    /// </summary>
    private void cInit()
    {
      mr = null;

      mrda = null;
      mrcb = null;
      jobid = 0;

      dv1 = dv2 = dv3 = null;

      existed = false;

      loadedrec = new LoadedRec();

      cPrepareCombos();
    }

    void cPrepareCombos()
    {
      // The adapter and builder of the previous show are released, and the texts on screen are
      // put back after the binding, which selects each list's first item.
      if (mrda != null)
      {
        mrcb.Dispose();
        mrda.Dispose();
      }
      // Binding a new DataSource changes each combo's selection and text, so the typed or loaded
      // texts are saved here and written back at the end.
      string job = cjob.Text, area = carea.Text, city = ccity.Text;
      mr = new DataTable();
      mrda = new SQLiteDataAdapter("SELECT * FROM MENUREF", iFunc.DB);
      mrcb = new SQLiteCommandBuilder(mrda);
      // MENUREF is read once; the three views then filter these rows in memory.
      mrda.Fill(mr);

      // Job combo
      dv1 = new DataView(mr);
      dv1.RowFilter = STR_EPAGGELMATA;
      cjob.DataSource = dv1;

      // Area combo
      dv2 = new DataView(mr);
      dv2.RowFilter = STR_PERIOXES;
      carea.DataSource = dv2;

      // City combo
      dv3 = new DataView(mr);
      dv3.RowFilter = STR_CITIES;
      ccity.DataSource = dv3;

      cjob.Text = job;
      carea.Text = area;
      ccity.Text = city;
    }

    /// <summary>
    /// Callback for LoadCustomerFromDB. It turns on the arrows, because browsing needs a loaded
    /// record to start from, and copies code and names into loadedrec.
    /// </summary>
    private void LoadFields(IDataReader dr)
    {
      loadedrec.loaded = true;
      left.Enabled = right.Enabled = true;

      loadedrec.code = ccode.Text = Convert.ToString(dr["CODE"]);
      loadedrec.surname = csurname.Text = Convert.ToString(dr["SURNAME"]);
      loadedrec.name = cname.Text = Convert.ToString(dr["NAME"]);
      loadedrec.fname = cfname.Text = Convert.ToString(dr["FATHERNAME"]);
      cjob.Text = Convert.ToString(dr["JOB"]);
      caddr.Text = Convert.ToString(dr["ADDRESS"]);      
      carea.Text = Convert.ToString(dr["AREA"]);
      ccity.Text = Convert.ToString(dr["CITY"]);
      czip.Text = Convert.ToString(dr["ZIP"]);
      cvat.Text = Convert.ToString(dr["VAT"]);
      // NOVAT is the inverse of the check box: 1 means no VAT. LoadParameters writes 0 when the
      // box is checked.
      hasVat.Checked = !Convert.ToBoolean(dr["NOVAT"]);
      cdoy.Text = Convert.ToString(dr["DOY"]);
      cid.Text = Convert.ToString(dr["ID"]);
      ctel.Text = Convert.ToString(dr["TEL"]);
      cmobile.Text = Convert.ToString(dr["MOBILE"]);
      cdeh.Text = Convert.ToString(dr["DEH"]);
      cusage.Text = Convert.ToString(dr["USAGE"]);
      // COMMENT is stored as UTF-8 bytes, the form LoadParameters writes, and is decoded back to
      // text here.
      ccomment.Text = new string(Encoding.UTF8.GetChars((byte[])dr["COMMENT"]));
    }

    /// <summary>
    /// Clearing existed and loadedrec makes the next insert pass the existence check. hasVat goes
    /// back to checked, the designer's default.
    /// </summary>
    private void ClearFields()
    {
      loadedrec = new LoadedRec();
      left.Enabled = right.Enabled = false;
      existed = false;

      ccode.Text = csurname.Text = cname.Text = cfname.Text = cjob.Text = caddr.Text = carea.Text = ccity.Text = czip.Text
      = cvat.Text = cdoy.Text = cid.Text = ctel.Text = cmobile.Text = cdeh.Text 
      = cusage.Text = ccomment.Text = string.Empty;
      hasVat.Checked = true;

      ccode.Focus();
    }

    /// <summary>
    /// Runs one customer command in its own transaction and returns true only if it committed. Any
    /// exception rolls back, shows its message and returns false, so the caller keeps the fields on
    /// screen.
    /// </summary>
    private bool UpdateDB(Function func, SQLiteCommand cmd)
    {
      SQLiteTransaction trn = null;
      SQLiteParameterCollection pc = cmd.Parameters;

      bool retVal = false;

      try
      {
        // Delete needs only WHERECODE. New needs only the field values. Amend needs both, and
        // WHERECODE is the code that was loaded, so an amend can change the code itself: code 100
        // loaded and edited to 101 gives CODE=101 and WHERECODE=100.
        if (func != Function.Delete)
          LoadParameters(pc);

        if (func != Function.New)
          pc["WHERECODE"].Value = loadedrec.code;

        // The transaction starts only after the parameters are set, so a failure while setting
        // them leaves trn null and nothing is rolled back.
        cmd.Transaction = trn = iFunc.DB.BeginTransaction();
        cmd.ExecuteNonQuery();
        trn.Commit();

        retVal = true;
      }
      catch (Exception ex)
      {
        if (trn != null)
          trn.Rollback();
        MessageBox.Show(ex.Message, Application.ProductName);
      }
      return retVal;
    }

    private void LoadParameters(SQLiteParameterCollection p)
    {
      p["CODE"].Value = ccode.Text;
      p["SURNAME"].Value = csurname.Text;
      p["NAME"].Value = cname.Text;
      p["FATHERNAME"].Value = cfname.Text;
      p["JOB"].Value = cjob.Text;
      p["ADDRESS"].Value = caddr.Text;
      p["AREA"].Value = carea.Text;
      p["CITY"].Value = ccity.Text;
      p["ZIP"].Value = czip.Text;
      p["VAT"].Value = cvat.Text;
      p["NOVAT"].Value = hasVat.Checked ? 0 : 1;
      p["DOY"].Value = cdoy.Text;
      p["ID"].Value = cid.Text;
      p["TEL"].Value = ctel.Text;
      p["MOBILE"].Value = cmobile.Text;
      p["DEH"].Value = cdeh.Text;
      p["USAGE"].Value = cusage.Text;
      p["COMMENT"].Value = Encoding.UTF8.GetBytes(ccomment.Text.ToCharArray());
    }

    /// <summary>
    /// Steps back from the record on screen, using the current code and the loaded names as the
    /// position.
    /// </summary>
    private void left_Click(object sender, EventArgs e)
    {
      iFunc.LoadCustomerFromDB(ccode.Text.Trim(), 
        loadedrec.surname, loadedrec.name, loadedrec.fname, 
        Direction.Back, 
        ref existed, 
        LoadFields);
    }

    private void right_Click(object sender, EventArgs e)
    {
      iFunc.LoadCustomerFromDB(ccode.Text.Trim(), 
        loadedrec.surname, loadedrec.name, loadedrec.fname, 
        Direction.Fore, 
        ref existed, 
        LoadFields);
    }

    /// <summary>
    /// The checks run in this order and the first failure returns. For example, a VAT number of 8
    /// characters stops at the length check, and iFunc.CheckVAT is not reached.
    /// </summary>
    private void DoCustomersChecks(Function func, ref string msg, ref bool ret)
    {
      switch (func)
      {
        case Function.New:
          if (existed)
          {
            msg = STR_cAlreadyExists;
            return;
          }
          break;
        default:
          if (!existed)
          {
            if (func == Function.Amend)
              msg = STR_cNotExists;
            else
              msg = STR_cNotExists2;
            return;
          }
          break;
      }

      // Field rules apply to New and Amend only. VAT must be exactly 9 characters and DEH exactly
      // 12, and each must then pass its iFunc check.
      if (func != Function.Delete)
      {
        if (string.IsNullOrEmpty(ccode.Text))
        {
          msg = Properties.Resources1.STR_CodeMandatory;
          return;
        }

        if (string.IsNullOrEmpty(csurname.Text))
        {
          msg = Properties.Resources1.STR_SurnameMandatory;
          return;
        }

        if (string.IsNullOrEmpty(cjob.Text))
        {
          msg = STR_JobMandatory;
          return;
        }

        if (string.IsNullOrEmpty(ccity.Text))
        {
          msg = STR_CityMandatory;
          return;
        }

        if (string.IsNullOrEmpty(cvat.Text))
        {
          msg = STR_VATMandatory;
          return;
        }

        // 9 = VAT number length
        if (cvat.Text.Length != 9)
        {
          msg = Properties.Resources1.STR_VATDigits;
          return;
        }

        if (!iFunc.CheckVAT(cvat.Text))
        {
          msg = Properties.Resources1.STR_VATWrong;
          return;
        }

        if (string.IsNullOrEmpty(cdeh.Text))
        {
          msg = STR_DEHMandatory;
          return;
        }

        // 12 = DEH length
        if (cdeh.Text.Length != 12)
        {
          msg = STR_DEHDigits;
          return;
        }

        if (!iFunc.CheckDEH(cdeh.Text))
        {
          msg = STR_DEHWrong;
          return;
        }
      }
      ret = true;
    }

    private void combo_SelectionChanged(object sender, EventArgs e)
    {
      try
      {
        // Only the job combo is handled. A conversion exception is swallowed and leaves jobid
        // unchanged.
        if (sender == cjob && cjob.SelectedIndex != -1)
        {
          jobid = Convert.ToInt32(cjob.SelectedValue);
        }
      }
      catch { }
    }

    /// <summary>
    /// Looks up exactly the typed code (Direction.Here), filling the fields and setting existed.
    /// </summary>
    private void ccode_Leave(object sender, EventArgs e)
    {
      iFunc.LoadCustomerFromDB(ccode.Text.Trim(), 
        loadedrec.surname, loadedrec.name, loadedrec.fname, 
        Direction.Here, 
        ref existed, 
        LoadFields);
    }

    private bool DelRec()
    {
      return UpdateDB(Function.Delete, iFunc.Sql.DeleteCustomer);
    }

    private bool UpdateRec()
    {
      return UpdateDB(Function.Amend, iFunc.Sql.UpdateCustomer);
    }

    private void InvBtn_Click(object sender, EventArgs e)
    {
      InvForm.Show(iFunc.Main);
    }

    private void DlvBtn_Click(object sender, EventArgs e)
    {
      DlvForm.Show(iFunc.Main);
    }

    private void Find_Click(object sender, EventArgs e)
    {
      DialogResult result;
      bool bycode;
      string qv;

      if (sender == cByCode)
      {
        bycode = true;
        qv = ccode.Text.Trim();
      }
      else
      {
        bycode = false;
        qv = csurname.Text.Trim();
      }

      // On OK, focus goes to ccode, the chosen code is written, then focus moves to cname. Leaving
      // ccode raises ccode_Leave, which loads that customer.
      using (SCust scust = new SCust(bycode, qv))
      {
        result = scust.ShowDialog(this);

        if (result == DialogResult.OK)
        {
          ccode.Focus();
          ccode.Text = scust.SelectedCode;
          cname.Focus();
        }
      }
    }

    private void cdeh_KeyPress(object sender, KeyPressEventArgs e)
    {
      iFunc.OnlyDigits(e);
    }

    void CustomersN_FormClosing(object sender, FormClosingEventArgs e)
    {
      iFunc.OnFormClosing(sender, e);
    }

    /// <summary>
    /// Runs on every show and hide. MENUREF is reloaded on each show so the combos pick up list
    /// changes made elsewhere, but the fields and the loaded record are cleared only on the first
    /// show, so a customer being edited survives switching screens.
    /// </summary>
    void CustomersN_VisibleChanged(object sender, EventArgs e)
    {
      if (m == null)
        m = iFunc.Main as Main;
      // Main keeps a shown flag for each screen. When this screen appears, the invoice and
      // delivery screens are hidden if their flags are set.
      m.cShown = this.Visible;
      if (this.Visible)
      {
        // The first show clears everything. Later shows only rebind the combos, keeping the record
        // on screen.
        if (firstShow)
        {
          cInit();
          ClearFields();
          firstShow = false;
        }
        else
          cPrepareCombos();
        if (m.iShown)
          InvForm.Hide();

        if (m.dShown)
          DlvForm.Hide();

        this.BringToFront();
      }
    }

    private void Cancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
