namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SettingTypeEnum
	{
		/// <summary>
		/// User is 1, so 0 is not a member.
		/// </summary>
		User = 1,
		// Names the callers use that the members above lack.
		AlbeNix = 1000, AntiSpam = 1001, AntiVirusSettings = 1002, Application = 1003,
		BitDefenderVirusScanner = 1004, Both = 1005, CentralRepository = 1006, Client = 1007, Common = 1008,
		Config = 1009, General = 1010, Generic = 1011, Global = 1012, Greylist = 1013, Installation = 1014,
		Internal = 1015, KasperskyVirusScanner = 1016, Local = 1017, Mailbackup = 1018, Product = 1019,
		Reporting = 1020, Security = 1021, Setting = 1022, Settings = 1023, System = 1024, Table = 1025,
		TableSetting = 1026, USER = User, UserInterface = 1027, UserPreference = 1028,
	}
}
