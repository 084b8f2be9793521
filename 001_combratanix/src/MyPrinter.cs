using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// Sends a filled text template to a printer port. The port is opened as a file, so a device
	/// name or a file path both work; the text goes out in the Greek code page 1253.
	/// </summary>
	public class MyPrinter
	{
		public void Print(string port, string text)
		{
			try
			{
				using (StreamWriter w = new StreamWriter(new FileStream(port, FileMode.Create, FileAccess.Write),
					Encoding.GetEncoding(1253)))
				{
					w.Write(text);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
