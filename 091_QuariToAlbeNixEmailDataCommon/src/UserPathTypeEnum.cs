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
	}
}
