/*
 * Lists the owner's-details columns with their captions and controls; the TankSettings base fills
 * them from the TANK row whenever the screen is shown and saves each into the UpdateTankOwner
 * parameter named after its column.
 */
using System.Data.SQLite;
using System.Windows.Forms;

namespace com.bratanix
{
	/// <summary>
	/// The owner's details and the online service's account, written through
	/// MainCommands.UpdateTankOwner.
	/// </summary>
	public class Menu7 : TankSettings
	{
		public Menu7()
			: base("Ήφαιστος - Στοιχεία Επιχείρησης")
		{
			AddField("NAME", "Επωνυμία", new TextBox());
			AddField("JOB", "Επάγγελμα", new TextBox());
			AddField("ADDRESS", "Οδός", new TextBox());
			AddField("CITY", "Πόλη", new TextBox());
			AddField("ZIP", "Τ.Κ.", new TextBox());
			AddField("PHONE", "Τηλ.", new TextBox());
			AddField("EMAIL", "Email", new TextBox());
			AddField("BRANCH", "Υποκατάστημα", Number(0));
			AddField("VAT", "Α.Φ.Μ.", new TextBox());
			AddField("DOY", "Δ.Ο.Υ.", new TextBox());
			AddField("IFUSER", "Χρήστης", new TextBox());
			// Only the display is masked with asterisks; the value is saved as trimmed text like
			// the other text boxes.
			TextBox pwd = new TextBox();
			pwd.PasswordChar = '*';
			AddField("IFPWD", "Κωδικός πρόσβασης", pwd);
			AddField("IFDEMO", "Δοκιμαστική λειτουργία", new CheckBox());
		}

		internal override SQLiteCommand SaveCommand
		{
			get { return iFunc.Sql.UpdateTankOwner; }
		}
	}
}
