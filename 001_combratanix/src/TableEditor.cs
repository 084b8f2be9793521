using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// A grid over every column of one table, shared by Menu5 (ENTYPA) and Menu6 (MENUREF). It is
	/// filled afresh on every show through a SQLiteDataAdapter with a SQLiteCommandBuilder, rows
	/// can be added, changed and deleted, and Save writes the changes back through the adapter.
	/// </summary>
	public class TableEditor : Form
	{
		private string tableName;
		private DataTable dt;
		private SQLiteDataAdapter da;

		private DataGridView grid;
		private FlowLayoutPanel ButtonPanel;
		private Button SaveBtn;
		private Button Cancel;

		internal TableEditor(string tableName, string title)
		{
			this.tableName = tableName;
			InitializeComponent();
			Text = title;
		}

		private void TableEditor_VisibleChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			dt = new DataTable();
			da = new SQLiteDataAdapter("SELECT * FROM " + tableName, iFunc.DB);
			new SQLiteCommandBuilder(da);
			da.Fill(dt);
			grid.DataSource = dt;
		}

		private void SaveBtn_Click(object sender, EventArgs e)
		{
			try
			{
				grid.EndEdit();
				BindingContext[dt].EndCurrentEdit();
				da.Update(dt);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName);
			}
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.grid = new DataGridView();
			this.ButtonPanel = new FlowLayoutPanel();
			this.SaveBtn = new Button();
			this.Cancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.SaveBtn);
			this.ButtonPanel.Controls.Add(this.Cancel);
			this.ButtonPanel.Dock = DockStyle.Bottom;
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new Size(1008, 51);
			this.ButtonPanel.TabIndex = 1;
			// 
			// SaveBtn
			// 
			this.SaveBtn.Name = "SaveBtn";
			this.SaveBtn.Size = new Size(140, 45);
			this.SaveBtn.TabIndex = 0;
			this.SaveBtn.Text = "Αποθήκευση";
			this.SaveBtn.UseVisualStyleBackColor = true;
			this.SaveBtn.Click += new EventHandler(this.SaveBtn_Click);
			// 
			// Cancel
			// 
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new Size(140, 45);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "Κλείσιμο";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new EventHandler(this.Cancel_Click);
			// 
			// TableEditor
			// 
			this.CancelButton = this.Cancel;
			this.ClientSize = new Size(1008, 562);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.ButtonPanel);
			this.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
			this.Name = "TableEditor";
			this.StartPosition = FormStartPosition.Manual;
			this.VisibleChanged += new EventHandler(this.TableEditor_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
