/*
 * Holds one setting version, 1, under many names; every alias equals AlbeNixEmail8, so no
 * comparison or switch can tell any two of them apart, and parsing any listed name yields 1.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SettingVersionEnum
	{
		AlbeNixEmail8 = 1,
		// Names the callers use for the only setting version (settings are found by name alone).
		Current = AlbeNixEmail8, DefaultVersion = AlbeNixEmail8, GlobalSetting = AlbeNixEmail8,
		/// <summary>
		/// Invalid is also 1, so it matches the one real version.
		/// </summary>
		Installed = AlbeNixEmail8, Invalid = AlbeNixEmail8, One = AlbeNixEmail8, PP5_V1_0_RTM = AlbeNixEmail8,
		PPE_700 = AlbeNixEmail8, ProductVersion = AlbeNixEmail8, Revision1 = AlbeNixEmail8,
		Settings = AlbeNixEmail8, V1 = AlbeNixEmail8, Ver100 = AlbeNixEmail8, Ver2 = AlbeNixEmail8,
		Version1 = AlbeNixEmail8, Version2 = AlbeNixEmail8, Version2_5_1 = AlbeNixEmail8,
		VersionOne = AlbeNixEmail8, Version_1 = AlbeNixEmail8, Version_30_10 = AlbeNixEmail8,
		WebManagerOptionsVersion1 = AlbeNixEmail8, _1 = AlbeNixEmail8, v1 = AlbeNixEmail8, v1_0 = AlbeNixEmail8,
	}
}
