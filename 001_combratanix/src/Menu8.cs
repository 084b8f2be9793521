using System.Data.SQLite;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// Printer settings: direct printing, the port and the templates' folder, written through
	/// MainCommands.UpdatePrinter.
	/// </summary>
	public class Menu8 : TankSettings
	{
		public Menu8()
			: base("Ήφαιστος - Εκτυπωτής")
		{
			AddField("DIRECTPRINT", "Απευθείας εκτύπωση", new CheckBox());
			AddField("PRINTPORT", "Θύρα εκτυπωτή", new TextBox());
			AddField("FLEXPATH", "Φάκελος εντύπων", new TextBox());
		}

		internal override SQLiteCommand SaveCommand
		{
			get { return iFunc.Sql.UpdatePrinter; }
		}
	}
}
