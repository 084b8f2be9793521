namespace com.bratanix
{
	/// <summary>What a screen's checks and commands are run for.</summary>
	internal enum Function { New, Amend, Delete }

	/// <summary>Which customer LoadCustomerFromDB reads: the code itself, the previous or the next.</summary>
	internal enum Direction { Here, Back, Fore }
}
