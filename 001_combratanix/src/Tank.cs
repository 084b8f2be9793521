/*
 * Lists the tank columns with captions and controls in screen order; the TankSettings base loads
 * them from the TANK row on each show and saves every one into the like-named parameter of
 * UpdateTank.
 */
using System.Data.SQLite;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// Tank settings: capacity, default price, vehicle, VAT rate and factors, written through
	/// MainCommands.UpdateTank.
	/// </summary>
	public class Tank : TankSettings
	{
		public Tank()
			: base("Ήφαιστος - Δεξαμενή")
		{
			// Number's argument is the number of decimal places shown: whole litres here, two for
			// the price and VAT rate, three for the factors.
			AddField("CAPACITY", "Χωρητικότητα (lt)", Number(0));
			AddField("SUPDOC", "Παραστατικό προμήθειας", new TextBox());
			AddField("PRICE", "Τιμή (€)", Number(2));
			AddField("TRANSPORTCODE", "Κωδ. Μεταφ. Μέσου", Number(0));
			AddField("TRANSPORT", "Μεταφ. Μέσο", new TextBox());
			AddField("TRANSPORTID", "Αρ. Κυκλοφ.", new TextBox());
			AddField("VATPERC", "ΦΠΑ (%)", Number(2));
			AddField("MINFACTOR", "Ελάχ. συντελεστής", Number(3));
			AddField("MAXFACTOR", "Μέγ. συντελεστής", Number(3));
			AddField("BRANCH", "Υποκατάστημα", Number(0));
			AddField("VAT", "Α.Φ.Μ.", new TextBox());
			AddField("DOY", "Δ.Ο.Υ.", new TextBox());
		}

		internal override SQLiteCommand SaveCommand
		{
			get { return iFunc.Sql.UpdateTank; }
		}
	}
}
