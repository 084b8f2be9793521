/*
 * Turns the fields a subclass adds into a two-column form over one row of TANK. Each field is kept
 * with its column name, which serves both to read the row in LoadFields and to pick the parameter
 * of the subclass's SaveCommand. Showing the screen reloads the row, so edits left unsaved are
 * replaced. Saving fills every parameter, runs the command in a transaction and closes the screen
 * only when that commits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// A screen over some columns of the TANK row, shared by Tank, Menu7 and Menu8. Each time it
	/// is shown it loads the row through iFunc.GetTank; Save writes every field through the
	/// screen's update command, whose parameters carry the column names, in a transaction.
	/// </summary>
	public abstract class TankSettings : MenuForm
	{
		/// <summary>
		/// Kept in the order added, which is also the order of loading and saving; each key must
		/// name both a reader column and a parameter of SaveCommand.
		/// </summary>
		private List<KeyValuePair<string, Control>> fields = new List<KeyValuePair<string, Control>>();

		private TableLayoutPanel table;

		internal TankSettings(string title)
			: base(title, "Ακύρωση")
		{
			InitializeComponent();
		}

		/// <summary>UpdateTank, UpdateTankOwner or UpdatePrinter.</summary>
		internal abstract SQLiteCommand SaveCommand { get; }

		protected void AddField(string column, string caption, Control c)
		{
			Label l = new Label();
			l.AutoSize = true;
			l.Text = caption;
			c.Name = column;
			c.Width = 300;
			table.Controls.Add(l);
			table.Controls.Add(c);
			fields.Add(new KeyValuePair<string, Control>(column, c));
		}

		protected static NumericUpDown Number(int decimals)
		{
			NumericUpDown n = new NumericUpDown();
			n.DecimalPlaces = decimals;
			n.Maximum = 99999999;
			return n;
		}

		private void LoadFields(IDataReader dr)
		{
			foreach (KeyValuePair<string, Control> f in fields)
			{
				// A check box is ticked for any non-zero value and is saved back as 1 or 0; text
				// fields get the column's string form.
				if (f.Value is NumericUpDown)
					((NumericUpDown)f.Value).Value = iFunc.SafeReadDecimal(dr, f.Key);
				else if (f.Value is CheckBox)
					((CheckBox)f.Value).Checked = iFunc.SafeReadDecimal(dr, f.Key) != 0;
				else
					f.Value.Text = Convert.ToString(dr[f.Key]);
			}
		}

		private void TankSettings_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
				iFunc.GetTank(LoadFields);
		}

		private void SaveBtn_Click(object sender, EventArgs e)
		{
			SQLiteCommand cmd = SaveCommand;
			SQLiteTransaction trn = null;
			try
			{
				foreach (KeyValuePair<string, Control> f in fields)
				{
					object value;
					if (f.Value is NumericUpDown)
						value = ((NumericUpDown)f.Value).Value;
					else if (f.Value is CheckBox)
						value = ((CheckBox)f.Value).Checked ? 1 : 0;
					else
						value = f.Value.Text.Trim();
					cmd.Parameters[f.Key].Value = value;
				}
				// The transaction begins only once every parameter is set, so a missing parameter
				// name throws while trn is still null and nothing is rolled back.
				cmd.Transaction = trn = iFunc.DB.BeginTransaction();
				cmd.ExecuteNonQuery();
				trn.Commit();
				Close();
			}
			catch (Exception ex)
			{
				if (trn != null)
					trn.Rollback();
				MessageBox.Show(ex.Message, Application.ProductName);
			}
		}

		private void InitializeComponent()
		{
			this.table = new TableLayoutPanel();
			this.SuspendLayout();
			// 
			// table
			// 
			this.table.AutoSize = true;
			this.table.BackColor = Color.Transparent;
			this.table.ColumnCount = 2;
			this.table.Location = new Point(94, 80);
			this.table.Name = "table";
			this.table.TabIndex = 0;
			// 
			// TankSettings
			// 
			this.AddButton("Αποθήκευση", new EventHandler(this.SaveBtn_Click));
			this.AddBody(this.table);
			this.Name = "TankSettings";
			this.VisibleChanged += new EventHandler(this.TankSettings_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
