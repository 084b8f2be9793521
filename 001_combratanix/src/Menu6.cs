namespace com.bratanix
{
	/// <summary>
	/// The lists in MENUREF by TYP: 1 payment methods, 2 jobs, 3 areas, 4 cities.
	/// </summary>
	public class Menu6 : TableEditor
	{
		public Menu6()
			: base("MENUREF", "Ήφαιστος - Λίστες")
		{
		}
	}
}
