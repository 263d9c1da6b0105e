namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SettingTypeEnum
	{
		/// <summary>
		/// User is 1, so 0 is not a member.
		/// </summary>
		User = 1,
	}
}
