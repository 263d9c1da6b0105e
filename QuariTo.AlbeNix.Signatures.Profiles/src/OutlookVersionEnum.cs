/*
 * Lists the Outlook releases a profile can be detected as, with None for no detected release.
 */
using Microsoft.Win32;

namespace QuariTo.AlbeNix.Signatures.Profiles
{
	/// <summary>
	/// Outlook version.
	/// </summary>
	public enum OutlookVersionEnum
	{
		None,
		OutlookXP,
		Outlook2003,
		Outlook2007,
		Outlook2010,
		Outlook2013,
	}
}
