/*
 * Main menu window of a Windows Forms app. Constructing it registers the form with iFunc, creates
 * the database folder if needed, initializes the database and installs a MainCommands object built
 * on iFunc.DB. On Load it queues FormsCreation with BeginInvoke, so the child forms are built
 * after the Load handler returns; the menu buttons stay disabled until then. Clicks and closing
 * first wait on that queued call, so no child form is used before it exists, and closing then
 * closes the database.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using com.bratanix.Properties;

namespace com.bratanix
{
	public class Main : Form
	{
		/// <summary>
		/// Child forms: null until FormsCreation creates each one, then reused for every later
		/// click.
		/// </summary>
		internal InvoiceN        invform;
		Menu3        menu3;
		Menu4        menu4;
		Menu5        menu5;
		Menu6        menu6;
		Menu7        menu7;
		internal CustomersN     custform;
		internal DeliveriesN    dlvform;
		internal DayInv           di;
		Tank        tank;
		Menu8        menu8;
		/// <summary>
		/// Result of the BeginInvoke issued in Main_Load; null before Load and again once
		/// WaitForFormsCreation has consumed it.
		/// </summary>
		IAsyncResult  iar;

		public bool iShown = false, cShown = false, dShown = false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button button07;
		private System.Windows.Forms.Button button08;
		private System.Windows.Forms.Button button05;
		private System.Windows.Forms.Button button04;
		private System.Windows.Forms.Button button02;
		private System.Windows.Forms.Button button06;
		private System.Windows.Forms.Button button01;
		private System.Windows.Forms.Button button03;

		public Main()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			// Set before InitializeComponent: its auto-scaling can raise Resize, whose handler
			// locks on iFunc.Main.
			iFunc.SetMainForm(this);
			InitializeComponent();

			// Database
			string dbase_dir = iFunc.DBPath;
			if (!Directory.Exists(dbase_dir))
				Directory.CreateDirectory(dbase_dir);

			// The path is a plain concatenation of the folder and the file-name constant.
			string dbase_path = dbase_dir + iFunc.STR_Ifestosdb3;
			iFunc.InitDB(dbase_path);
			// Must follow InitDB, because MainCommands receives iFunc.DB.
			iFunc.SetMainCommands(new MainCommands(this, iFunc.DB));
		}
		private delegate void VoidMethodDelegate();

		void FormsCreation()
		{
			// Eleven slots, one per null check below; forms that already exist leave their slot
			// null, and the loop skips those.
			Form[] customForms = new Form[11];
			int count = 0;
			if (tank == null) customForms[count++] = tank = new Tank();
			if (invform == null) customForms[count++] = invform = new InvoiceN();
			if (menu3 == null) customForms[count++] = menu3 = new Menu3();
			if (menu4 == null) customForms[count++] = menu4 = new Menu4();
			if (menu5 == null) customForms[count++] = menu5 = new Menu5();
			if (menu6 == null) customForms[count++] = menu6 = new Menu6();
			if (menu7 == null) customForms[count++] = menu7 = new Menu7();
			if (menu8 == null) customForms[count++] = menu8 = new Menu8();
			if (dlvform == null) customForms[count++] = dlvform = new DeliveriesN();
			if (custform == null) customForms[count++] = custform = new CustomersN();
			if (di == null) customForms[count++] = di = new DayInv();

			iFunc.InitForm(this);

			foreach (Form f in customForms)
			{
				if (f != null)
				{
					// An owned form is minimized and closed along with its owner and stays above
					// it.
					f.Owner = this;
					iFunc.InitForm(f, false);
				}
			}
			// Buttons start disabled in the designer and are enabled only here, after every child
			// form exists, so a click cannot reach a null form.
			foreach (Control c in Controls)
			{
				if (c is Button)
					c.Enabled = true;
			}
		}
		/// <summary>
		/// Does nothing when no call is pending; otherwise blocks until FormsCreation has run.
		/// EndInvoke rethrows any exception it raised, and clearing iar makes later calls no-ops.
		/// </summary>
		void WaitForFormsCreation()
		{
			if (iar == null) return;
			iar.AsyncWaitHandle.WaitOne();
			EndInvoke(iar);
			iar = null;
		}
		void button_Click(object sender, EventArgs e)
		{
			WaitForFormsCreation();
			// The invoice form opens modeless with Show; every other button opens its form
			// modally.
			if (sender == button02) invform.Show(this);
			else if (sender == button01) tank.ShowDialog(this);
			else if (sender == button03) menu3.ShowDialog(this);
			else if (sender == button04) menu4.ShowDialog(this);
			else if (sender == button05) menu5.ShowDialog(this);
			else if (sender == button06) menu6.ShowDialog(this);
			else if (sender == button07) menu7.ShowDialog(this);
			else if (sender == button08) menu8.ShowDialog(this);
		}
		
		#region Form Crap
		void Main_FormClosing(object sender, FormClosingEventArgs e)
		{
			WaitForFormsCreation();
			// Runs after the wait, so FormsCreation has finished before the database closes.
			iFunc.CloseDB();
		}
		void Main_Load(object sender, EventArgs e)
		{
			// Posts FormsCreation to this form's message queue instead of running it inline, so
			// Load returns first.
			iar = BeginInvoke(new VoidMethodDelegate(FormsCreation));
		}
		void button01_MouseEnter(object sender, EventArgs e)
		{
			button01.BackgroundImage = Resources1.MENU_0_1b;
		}
		void button01_MouseLeave(object sender, EventArgs e)
		{
			button01.BackgroundImage = Resources1.MENU_0_1;
		}
		void button02_MouseEnter(object sender, EventArgs e)
		{
			button02.BackgroundImage = Resources1.MENU_0_2b;
		}
		void button02_MouseLeave(object sender, EventArgs e)
		{
			button02.BackgroundImage = Resources1.MENU_0_2;
		}
		void button03_MouseEnter(object sender, EventArgs e)
		{
			button03.BackgroundImage = Resources1.MENU_0_3b;
		}
		void button03_MouseLeave(object sender, EventArgs e)
		{
			button03.BackgroundImage = Resources1.MENU_0_3;
		}
		void button04_MouseEnter(object sender, EventArgs e)
		{
			button04.BackgroundImage = Resources1.MENU_0_4b;
		}
		void button04_MouseLeave(object sender, EventArgs e)
		{
			button04.BackgroundImage = Resources1.MENU_0_4;
		}
		void button05_MouseEnter(object sender, EventArgs e)
		{
			button05.BackgroundImage = Resources1.MENU_0_5b;
		}
		void button05_MouseLeave(object sender, EventArgs e)
		{
			button05.BackgroundImage = Resources1.MENU_0_5;
		}
		void button06_MouseEnter(object sender, EventArgs e)
		{
			button06.BackgroundImage = Resources1.MENU_0_6b;
		}
		void button06_MouseLeave(object sender, EventArgs e)
		{
			button06.BackgroundImage = Resources1.MENU_0_6;
		}
		void button07_MouseEnter(object sender, EventArgs e)
		{
			button07.BackgroundImage = Resources1.MENU_0_7b;
		}
		void button07_MouseLeave(object sender, EventArgs e)
		{
			button07.BackgroundImage = Resources1.MENU_0_7;
		}
		void button08_MouseEnter(object sender, EventArgs e)
		{
			button08.BackgroundImage = Resources1.MENU_0_8b;
		}
		void button08_MouseLeave(object sender, EventArgs e)
		{
			button08.BackgroundImage = Resources1.MENU_0_8;
		}
		
		/// <summary>
		/// Move and Resize both route here, so iFunc gets every position and size change.
		/// </summary>
		void Main_MoveResize(object sender, EventArgs e)
		{
			iFunc.OnMoveResizeForm(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout: all eight buttons share button_Click and start with Enabled
		/// false.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			this.button07 = new System.Windows.Forms.Button();
			this.button08 = new System.Windows.Forms.Button();
			this.button05 = new System.Windows.Forms.Button();
			this.button04 = new System.Windows.Forms.Button();
			this.button02 = new System.Windows.Forms.Button();
			this.button06 = new System.Windows.Forms.Button();
			this.button01 = new System.Windows.Forms.Button();
			this.button03 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button07
			// 
			this.button07.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button07.BackgroundImage")));
			this.button07.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button07.Enabled = false;
			this.button07.Location = new System.Drawing.Point(820, 349);
			this.button07.Name = "button07";
			this.button07.Size = new System.Drawing.Size(120, 45);
			this.button07.TabIndex = 7;
			this.button07.UseVisualStyleBackColor = true;
			this.button07.MouseLeave += new System.EventHandler(this.button07_MouseLeave);
			this.button07.Click += new System.EventHandler(this.button_Click);
			this.button07.MouseEnter += new System.EventHandler(this.button07_MouseEnter);
			// 
			// button08
			// 
			this.button08.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button08.BackgroundImage")));
			this.button08.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button08.Enabled = false;
			this.button08.Location = new System.Drawing.Point(820, 420);
			this.button08.Name = "button08";
			this.button08.Size = new System.Drawing.Size(120, 70);
			this.button08.TabIndex = 8;
			this.button08.UseVisualStyleBackColor = true;
			this.button08.MouseLeave += new System.EventHandler(this.button08_MouseLeave);
			this.button08.Click += new System.EventHandler(this.button_Click);
			this.button08.MouseEnter += new System.EventHandler(this.button08_MouseEnter);
			// 
			// button05
			// 
			this.button05.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button05.BackgroundImage")));
			this.button05.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button05.Enabled = false;
			this.button05.Location = new System.Drawing.Point(634, 445);
			this.button05.MaximumSize = new System.Drawing.Size(180, 45);
			this.button05.MinimumSize = new System.Drawing.Size(180, 45);
			this.button05.Name = "button05";
			this.button05.Size = new System.Drawing.Size(180, 45);
			this.button05.TabIndex = 5;
			this.button05.UseVisualStyleBackColor = true;
			this.button05.MouseLeave += new System.EventHandler(this.button05_MouseLeave);
			this.button05.Click += new System.EventHandler(this.button_Click);
			this.button05.MouseEnter += new System.EventHandler(this.button05_MouseEnter);
			// 
			// button04
			// 
			this.button04.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button04.BackgroundImage")));
			this.button04.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button04.Enabled = false;
			this.button04.Location = new System.Drawing.Point(248, 445);
			this.button04.Name = "button04";
			this.button04.Size = new System.Drawing.Size(380, 45);
			this.button04.TabIndex = 4;
			this.button04.UseVisualStyleBackColor = true;
			this.button04.MouseLeave += new System.EventHandler(this.button04_MouseLeave);
			this.button04.Click += new System.EventHandler(this.button_Click);
			this.button04.MouseEnter += new System.EventHandler(this.button04_MouseEnter);
			// 
			// button02
			// 
			this.button02.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button02.BackgroundImage")));
			this.button02.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button02.Enabled = false;
			this.button02.Location = new System.Drawing.Point(62, 349);
			this.button02.Name = "button02";
			this.button02.Size = new System.Drawing.Size(180, 90);
			this.button02.TabIndex = 2;
			this.button02.UseVisualStyleBackColor = true;
			this.button02.MouseLeave += new System.EventHandler(this.button02_MouseLeave);
			this.button02.Click += new System.EventHandler(this.button_Click);
			this.button02.MouseEnter += new System.EventHandler(this.button02_MouseEnter);
			// 
			// button06
			// 
			this.button06.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button06.BackgroundImage")));
			this.button06.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button06.Enabled = false;
			this.button06.Location = new System.Drawing.Point(820, 298);
			this.button06.Name = "button06";
			this.button06.Size = new System.Drawing.Size(120, 45);
			this.button06.TabIndex = 6;
			this.button06.UseVisualStyleBackColor = true;
			this.button06.MouseLeave += new System.EventHandler(this.button06_MouseLeave);
			this.button06.Click += new System.EventHandler(this.button_Click);
			this.button06.MouseEnter += new System.EventHandler(this.button06_MouseEnter);
			// 
			// button01
			// 
			this.button01.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button01.BackgroundImage")));
			this.button01.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button01.Enabled = false;
			this.button01.Location = new System.Drawing.Point(62, 298);
			this.button01.Name = "button01";
			this.button01.Size = new System.Drawing.Size(180, 45);
			this.button01.TabIndex = 1;
			this.button01.UseVisualStyleBackColor = true;
			this.button01.MouseLeave += new System.EventHandler(this.button01_MouseLeave);
			this.button01.Click += new System.EventHandler(this.button_Click);
			this.button01.MouseEnter += new System.EventHandler(this.button01_MouseEnter);
			// 
			// button03
			// 
			this.button03.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button03.BackgroundImage")));
			this.button03.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button03.Enabled = false;
			this.button03.Location = new System.Drawing.Point(62, 445);
			this.button03.Name = "button03";
			this.button03.Size = new System.Drawing.Size(180, 45);
			this.button03.TabIndex = 3;
			this.button03.UseVisualStyleBackColor = true;
			this.button03.MouseLeave += new System.EventHandler(this.button03_MouseLeave);
			this.button03.Click += new System.EventHandler(this.button_Click);
			this.button03.MouseEnter += new System.EventHandler(this.button03_MouseEnter);
			// 
			// Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(1008, 562);
			this.Controls.Add(this.button03);
			this.Controls.Add(this.button01);
			this.Controls.Add(this.button06);
			this.Controls.Add(this.button02);
			this.Controls.Add(this.button04);
			this.Controls.Add(this.button05);
			this.Controls.Add(this.button08);
			this.Controls.Add(this.button07);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Ήφαιστος - Diesel Online";
			this.Load += new System.EventHandler(this.Main_Load);
			this.Move += new System.EventHandler(this.Main_MoveResize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
			this.Resize += new System.EventHandler(this.Main_MoveResize);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
