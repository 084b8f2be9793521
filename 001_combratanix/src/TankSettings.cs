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
	public abstract class TankSettings : Form
	{
		private List<KeyValuePair<string, Control>> fields = new List<KeyValuePair<string, Control>>();

		private TableLayoutPanel table;
		private FlowLayoutPanel ButtonPanel;
		private Button SaveBtn;
		private Button Cancel;

		internal TankSettings(string title)
		{
			InitializeComponent();
			Text = title;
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

		private void Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.table = new TableLayoutPanel();
			this.ButtonPanel = new FlowLayoutPanel();
			this.SaveBtn = new Button();
			this.Cancel = new Button();
			this.ButtonPanel.SuspendLayout();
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
			// ButtonPanel
			// 
			this.ButtonPanel.BackColor = Color.Transparent;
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
			this.Cancel.Text = "Ακύρωση";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new EventHandler(this.Cancel_Click);
			// 
			// TankSettings
			// 
			this.CancelButton = this.Cancel;
			this.ClientSize = new Size(1008, 562);
			this.Controls.Add(this.table);
			this.Controls.Add(this.ButtonPanel);
			this.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
			this.Name = "TankSettings";
			this.StartPosition = FormStartPosition.Manual;
			this.VisibleChanged += new EventHandler(this.TankSettings_VisibleChanged);
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
