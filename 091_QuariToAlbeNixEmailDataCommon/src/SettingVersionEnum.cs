namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SettingVersionEnum
	{
		/// <summary>
		/// The numbering starts at 1, so 0 is not a member.
		/// </summary>
		AlbeNixEmail8 = 1,
	}
}
