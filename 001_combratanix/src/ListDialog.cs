using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// A list to choose one row from, shared by SCust and DayInv. A double click or OK on a row
	/// hands it to OnChoose and closes with DialogResult.OK; OK with no row, or Cancel, closes
	/// with DialogResult.Cancel. Only the columns named in captions are shown.
	/// </summary>
	public class ListDialog : Form
	{
		private Dictionary<string, string> captions;

		protected DataGridView grid;
		private FlowLayoutPanel ButtonPanel;
		private Button OkBtn;
		private Button Cancel;

		internal ListDialog(string title, Dictionary<string, string> captions)
		{
			this.captions = captions;
			InitializeComponent();
			Text = title;
		}

		protected virtual void OnChoose(DataGridViewRow row)
		{
		}

		private void Choose()
		{
			if (grid.CurrentRow == null)
			{
				DialogResult = DialogResult.Cancel;
				return;
			}
			OnChoose(grid.CurrentRow);
			DialogResult = DialogResult.OK;
		}

		private void OkBtn_Click(object sender, EventArgs e)
		{
			Choose();
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
				Choose();
		}

		private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			foreach (DataGridViewColumn c in grid.Columns)
			{
				string caption;
				if (c.Visible = captions.TryGetValue(c.Name, out caption))
					c.HeaderText = caption;
			}
		}

		private void InitializeComponent()
		{
			this.grid = new DataGridView();
			this.ButtonPanel = new FlowLayoutPanel();
			this.OkBtn = new Button();
			this.Cancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.Dock = DockStyle.Fill;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.TabIndex = 0;
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grid_DataBindingComplete);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.OkBtn);
			this.ButtonPanel.Controls.Add(this.Cancel);
			this.ButtonPanel.Dock = DockStyle.Bottom;
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new Size(900, 51);
			this.ButtonPanel.TabIndex = 1;
			// 
			// OkBtn
			// 
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new Size(140, 45);
			this.OkBtn.TabIndex = 0;
			this.OkBtn.Text = "Επιλογή";
			this.OkBtn.UseVisualStyleBackColor = true;
			this.OkBtn.Click += new EventHandler(this.OkBtn_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = DialogResult.Cancel;
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new Size(140, 45);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "Ακύρωση";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// ListDialog
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.Cancel;
			this.ClientSize = new Size(900, 450);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.ButtonPanel);
			this.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
			this.Name = "ListDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
