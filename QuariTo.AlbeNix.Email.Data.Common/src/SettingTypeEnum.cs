namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SettingTypeEnum
	{
		/// <summary>
		/// User is 1, so 0 is not a member.
		/// </summary>
		User = 1,
		// Names the callers use for the only setting type (settings are found by name alone).
		AlbeNix = User, AntiSpam = User, AntiVirusSettings = User, Application = User,
		BitDefenderVirusScanner = User, Both = User, CentralRepository = User, Client = User, Common = User,
		Config = User, General = User, Generic = User, Global = User, Greylist = User, Installation = User,
		Internal = User, KasperskyVirusScanner = User, Local = User, Mailbackup = User, Product = User,
		Reporting = User, Security = User, Setting = User, Settings = User, System = User, Table = User,
		TableSetting = User, USER = User, UserInterface = User, UserPreference = User,
	}
}
