namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserPathTypeEnum
	{
		/// <summary>
		/// Manual is 0; the others follow as 1 to 4.
		/// </summary>
		Manual = 0,
		ActiveDirectory,
		Exchange55,
		Domino,
		Other,
		// Names the callers use for the members above: directory paths, Notes, manual entries; a new
		// selection starts as Other, which no import choice matches.
		AD = ActiveDirectory, ADBacked = ActiveDirectory, Computer = ActiveDirectory, NoPath = ActiveDirectory,
		Path = ActiveDirectory, Notes = Domino, DominoPerson = Domino, DefinedByUser = Manual, Unset = Manual,
		Undefined = Other,
	}
}
