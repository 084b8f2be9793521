using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// The frame shared by the menu screens and the lists: the screens' font and size and a row of
	/// buttons along the bottom, the last of which closes the screen.
	/// </summary>
	public class MenuForm : Form
	{
		private FlowLayoutPanel ButtonPanel;
		private Button Cancel;

		internal MenuForm(string title, string cancelText)
		{
			this.ButtonPanel = new FlowLayoutPanel();
			this.Cancel = new Button();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.BackColor = Color.Transparent;
			this.ButtonPanel.Controls.Add(this.Cancel);
			this.ButtonPanel.Dock = DockStyle.Bottom;
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new Size(1008, 51);
			// 
			// Cancel
			// 
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new Size(140, 45);
			this.Cancel.Text = cancelText;
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new EventHandler(this.Cancel_Click);
			// 
			// MenuForm
			// 
			this.CancelButton = this.Cancel;
			this.ClientSize = new Size(1008, 562);
			this.Controls.Add(this.ButtonPanel);
			this.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
			this.StartPosition = FormStartPosition.Manual;
			this.Text = title;
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds a button before the closing one.
		/// </summary>
		protected Button AddButton(string text, EventHandler click)
		{
			Button b = new Button();
			b.Size = new Size(140, 45);
			b.Text = text;
			b.UseVisualStyleBackColor = true;
			b.Click += click;
			ButtonPanel.Controls.Add(b);
			ButtonPanel.Controls.SetChildIndex(b, ButtonPanel.Controls.Count - 2);
			return b;
		}

		/// <summary>
		/// Adds the screen's content above the buttons; a docked one takes the room they leave.
		/// </summary>
		protected void AddBody(Control c)
		{
			Controls.Add(c);
			c.BringToFront();
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
