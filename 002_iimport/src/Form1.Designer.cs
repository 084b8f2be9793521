namespace iimport
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.αρχείοToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.εξοδοςToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.ProtimToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entyponPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.βοήθειαToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.σχετικάToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelFi = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxErrIgn = new System.Windows.Forms.CheckBox();
            this.labelRec = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.checkBoxDel = new System.Windows.Forms.CheckBox();
            this.checkBoxHdr = new System.Windows.Forms.CheckBox();
            this.textBoxOther = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxSep = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEnc = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.αρχείοToolStripMenuItem,
            this.toolStripMenuItem5,
            this.βοήθειαToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(639, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // αρχείοToolStripMenuItem
            // 
            this.αρχείοToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripSeparator1,
            this.εξοδοςToolStripMenuItem});
            this.αρχείοToolStripMenuItem.Name = "αρχείοToolStripMenuItem";
            this.αρχείοToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.αρχείοToolStripMenuItem.Text = "Αρχείο";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem1.Text = "Ανοιγμα";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // εξοδοςToolStripMenuItem
            // 
            this.εξοδοςToolStripMenuItem.Name = "εξοδοςToolStripMenuItem";
            this.εξοδοςToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.εξοδοςToolStripMenuItem.Text = "Εξοδος";
            this.εξοδοςToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProtimToolStripMenuItem});
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(66, 20);
            this.toolStripMenuItem5.Text = "Διόρθωση";
            // 
            // ProtimToolStripMenuItem
            // 
            this.ProtimToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseFileToolStripMenuItem,
            this.entyponPathToolStripMenuItem});
            this.ProtimToolStripMenuItem.Name = "ProtimToolStripMenuItem";
            this.ProtimToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ProtimToolStripMenuItem.Text = "Προτιμήσεις";
            // 
            // databaseFileToolStripMenuItem
            // 
            this.databaseFileToolStripMenuItem.Name = "databaseFileToolStripMenuItem";
            this.databaseFileToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.databaseFileToolStripMenuItem.Text = "Database file";
            this.databaseFileToolStripMenuItem.Click += new System.EventHandler(this.databaseFileToolStripMenuItem_Click);
            // 
            // entyponPathToolStripMenuItem
            // 
            this.entyponPathToolStripMenuItem.Name = "entyponPathToolStripMenuItem";
            this.entyponPathToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.entyponPathToolStripMenuItem.Text = "Entypon path";
            this.entyponPathToolStripMenuItem.Click += new System.EventHandler(this.entyponPathToolStripMenuItem_Click);
            // 
            // βοήθειαToolStripMenuItem
            // 
            this.βοήθειαToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.σχετικάToolStripMenuItem});
            this.βοήθειαToolStripMenuItem.Name = "βοήθειαToolStripMenuItem";
            this.βοήθειαToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.βοήθειαToolStripMenuItem.Text = "Βοήθεια";
            // 
            // σχετικάToolStripMenuItem
            // 
            this.σχετικάToolStripMenuItem.Name = "σχετικάToolStripMenuItem";
            this.σχετικάToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.σχετικάToolStripMenuItem.Text = "Σχετικά";
            this.σχετικάToolStripMenuItem.Click += new System.EventHandler(this.σχετικάToolStripMenuItem_Click);
            // 
            // labelFi
            // 
            this.labelFi.AutoSize = true;
            this.labelFi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFi.Location = new System.Drawing.Point(92, 54);
            this.labelFi.Name = "labelFi";
            this.labelFi.Size = new System.Drawing.Size(43, 15);
            this.labelFi.TabIndex = 0;
            this.labelFi.Text = "Αρχείο";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxErrIgn);
            this.groupBox1.Controls.Add(this.labelRec);
            this.groupBox1.Controls.Add(this.buttonOk);
            this.groupBox1.Controls.Add(this.checkBoxDel);
            this.groupBox1.Controls.Add(this.checkBoxHdr);
            this.groupBox1.Controls.Add(this.textBoxOther);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxSep);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxEnc);
            this.groupBox1.Controls.Add(this.labelFi);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 312);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(639, 118);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Αρχείο";
            // 
            // checkBoxErrIgn
            // 
            this.checkBoxErrIgn.AutoSize = true;
            this.checkBoxErrIgn.Location = new System.Drawing.Point(153, 89);
            this.checkBoxErrIgn.Name = "checkBoxErrIgn";
            this.checkBoxErrIgn.Size = new System.Drawing.Size(122, 17);
            this.checkBoxErrIgn.TabIndex = 11;
            this.checkBoxErrIgn.Text = "Τα λάθη αγνούνται";
            this.checkBoxErrIgn.UseVisualStyleBackColor = true;
            // 
            // labelRec
            // 
            this.labelRec.AutoSize = true;
            this.labelRec.Location = new System.Drawing.Point(388, 90);
            this.labelRec.Name = "labelRec";
            this.labelRec.Size = new System.Drawing.Size(58, 13);
            this.labelRec.TabIndex = 10;
            this.labelRec.Text = "Εγγραφές";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(307, 83);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "Φόρτωση";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // checkBoxDel
            // 
            this.checkBoxDel.AutoSize = true;
            this.checkBoxDel.Checked = true;
            this.checkBoxDel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDel.Location = new System.Drawing.Point(14, 89);
            this.checkBoxDel.Name = "checkBoxDel";
            this.checkBoxDel.Size = new System.Drawing.Size(121, 17);
            this.checkBoxDel.TabIndex = 8;
            this.checkBoxDel.Text = "Διαγραφή παλαιών";
            this.checkBoxDel.UseVisualStyleBackColor = true;
            // 
            // checkBoxHdr
            // 
            this.checkBoxHdr.AutoSize = true;
            this.checkBoxHdr.Location = new System.Drawing.Point(448, 20);
            this.checkBoxHdr.Name = "checkBoxHdr";
            this.checkBoxHdr.Size = new System.Drawing.Size(88, 17);
            this.checkBoxHdr.TabIndex = 7;
            this.checkBoxHdr.Text = "Επικεφαλίδα";
            this.checkBoxHdr.UseVisualStyleBackColor = true;
            this.checkBoxHdr.CheckedChanged += new System.EventHandler(this.checkBoxHdr_CheckedChanged);
            // 
            // textBoxOther
            // 
            this.textBoxOther.Location = new System.Drawing.Point(388, 18);
            this.textBoxOther.Name = "textBoxOther";
            this.textBoxOther.Size = new System.Drawing.Size(39, 20);
            this.textBoxOther.TabIndex = 6;
            this.textBoxOther.TextChanged += new System.EventHandler(this.textBoxOther_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Ονομασία";
            // 
            // comboBoxSep
            // 
            this.comboBoxSep.FormattingEnabled = true;
            this.comboBoxSep.Items.AddRange(new object[] {
            "Tab",
            "Κόμμα (,)",
            "Delimiter (;)",
            "Αλλο"});
            this.comboBoxSep.Location = new System.Drawing.Point(307, 17);
            this.comboBoxSep.Name = "comboBoxSep";
            this.comboBoxSep.Size = new System.Drawing.Size(75, 21);
            this.comboBoxSep.TabIndex = 4;
            this.comboBoxSep.SelectedIndexChanged += new System.EventHandler(this.comboBoxSep_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(229, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Διαχωριστής";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Κωδικοποίηση";
            // 
            // comboBoxEnc
            // 
            this.comboBoxEnc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnc.FormattingEnabled = true;
            this.comboBoxEnc.Items.AddRange(new object[] {
            "Ελληνικά 928",
            "Utf-8"});
            this.comboBoxEnc.Location = new System.Drawing.Point(92, 16);
            this.comboBoxEnc.Name = "comboBoxEnc";
            this.comboBoxEnc.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEnc.TabIndex = 1;
            this.comboBoxEnc.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnc_SelectedIndexChanged);
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 24);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(639, 288);
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Text files|*.txt|All files|*.*";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 430);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "ΗΦΑΙΣΤΟΣ Εισαγωγές/Εξαγωγές";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem αρχείοToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem εξοδοςToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label labelFi;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxEnc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxSep;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxOther;
        private System.Windows.Forms.CheckBox checkBoxHdr;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.CheckBox checkBoxDel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label labelRec;
        private System.Windows.Forms.CheckBox checkBoxErrIgn;
        private System.Windows.Forms.ToolStripMenuItem βοήθειαToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem σχετικάToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem ProtimToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem entyponPathToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
