using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// The web manager's link and the list rights users get there (setting PPE_WEB_MANAGER_OPTIONS).
	/// </summary>
	[Serializable]
	public class WebManagerOptions : IWebManagerOptions
	{
		public WebManagerOptions(Uri link, bool whitelistEmail, bool whitelistDomain, bool whitelistIp, bool blacklistEmail, bool blacklistDomain, bool blacklistIp, bool userBasedLists)
		{
			Link = link;
			WhitelistEmail = whitelistEmail;
			WhitelistDomain = whitelistDomain;
			WhitelistIp = whitelistIp;
			BlacklistEmail = blacklistEmail;
			BlacklistDomain = blacklistDomain;
			BlacklistIp = blacklistIp;
			UserBasedLists = userBasedLists;
		}

		public Uri Link { get; set; }
		public bool WhitelistEmail { get; set; }
		public bool WhitelistDomain { get; set; }
		public bool WhitelistIp { get; set; }
		public bool BlacklistEmail { get; set; }
		public bool BlacklistDomain { get; set; }
		public bool BlacklistIp { get; set; }
		public bool UserBasedLists { get; set; }
	}
}
