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
	/// can be added (with the new-row button: Mono's grid loses its own new row), changed and
	/// deleted, and Save writes the changes back through the adapter.
	/// </summary>
	public class TableEditor : MenuForm
	{
		private string tableName;
		private DataTable dt;
		private SQLiteDataAdapter da;

		private DataGridView grid;

		internal TableEditor(string tableName, string title)
			: base(title, "Κλείσιμο")
		{
			this.tableName = tableName;
			InitializeComponent();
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

		/// <summary>
		/// Adds a row to the table and makes its first cell after the ID current, so what is
		/// typed goes into it.
		/// </summary>
		private void NewBtn_Click(object sender, EventArgs e)
		{
			DataRow r = dt.Rows.Add();
			foreach (DataGridViewRow gr in grid.Rows)
				if (((DataRowView)gr.DataBoundItem).Row == r) grid.CurrentCell = gr.Cells[1];
			grid.Focus();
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

		private void InitializeComponent()
		{
			this.grid = new DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// TableEditor
			// 
			this.AddButton("Νέα εγγραφή", new EventHandler(this.NewBtn_Click));
			this.AddButton("Αποθήκευση", new EventHandler(this.SaveBtn_Click));
			this.AddBody(this.grid);
			this.Name = "TableEditor";
			this.VisibleChanged += new EventHandler(this.TableEditor_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
