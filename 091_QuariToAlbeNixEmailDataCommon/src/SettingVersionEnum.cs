namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SettingVersionEnum
	{
		/// <summary>
		/// The numbering starts at 1, so 0 is not a member.
		/// </summary>
		AlbeNixEmail8 = 1,
		// Names the callers use that the members above lack.
		Current = 1000, DefaultVersion = 1001, GlobalSetting = 1002, Installed = 1003, Invalid = 1004, One = 1005,
		PP5_V1_0_RTM = 1006, PPE_700 = 1007, ProductVersion = 1008, Revision1 = 1009, Settings = 1010, V1 = 1011,
		Ver100 = 1012, Ver2 = 1013, Version1 = 1014, Version2 = 1015, Version2_5_1 = 1016, VersionOne = 1017,
		Version_1 = Version1, Version_30_10 = 1018, WebManagerOptionsVersion1 = 1019, _1 = 1020, v1 = V1,
		v1_0 = 1021,
	}
}
