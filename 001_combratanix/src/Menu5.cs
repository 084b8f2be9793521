namespace com.bratanix
{
	/// <summary>
	/// The document types (ENTYPA): description, series, number counter, short description, kind
	/// and print template.
	/// </summary>
	public class Menu5 : TableEditor
	{
		public Menu5()
			: base("ENTYPA", "Ήφαιστος - Παραστατικά")
		{
		}
	}
}
