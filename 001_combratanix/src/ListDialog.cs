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
	public class ListDialog : MenuForm
	{
		private Dictionary<string, string> captions;

		protected DataGridView grid;

		internal ListDialog(string title, Dictionary<string, string> captions)
			: base(title, "Ακύρωση")
		{
			this.captions = captions;
			InitializeComponent();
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
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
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
			// ListDialog
			// 
			this.AcceptButton = AddButton("Επιλογή", new EventHandler(this.OkBtn_Click));
			this.AddBody(this.grid);
			this.ClientSize = new Size(900, 450);
			this.Name = "ListDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
