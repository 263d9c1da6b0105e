/*
 * A web link plus switches enabling email, domain and IP white and black lists and per-user lists.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IWebManagerOptions {
		Uri Link { get; set; }
		bool WhitelistEmail { get; set; }
		bool WhitelistDomain { get; set; }
		bool WhitelistIp { get; set; }
		bool BlacklistEmail { get; set; }
		bool BlacklistDomain { get; set; }
		bool BlacklistIp { get; set; }
		bool UserBasedLists { get; set; }
	}
}
