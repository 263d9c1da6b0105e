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
		// Names the callers use that the members above lack.
		AD = 1000, ADBacked = 1001, Computer = 1002, DefinedByUser = 1003, DominoPerson = 1004, NoPath = 1005,
		Notes = 1006, Path = 1007, Undefined = 1008, Unset = 1009,
	}
}
