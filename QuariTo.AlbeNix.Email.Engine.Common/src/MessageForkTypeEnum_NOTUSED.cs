/*
 * Four fork kinds numbered from 1: licensed users, unlicensed users, anti-spam, rules.
 */
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public enum MessageForkTypeEnum_NOTUSED
	{
		LicensedUsersFork = 1,
		UnlicensedUsersFork = 2,
		AntiSpamFork = 3,
		RulesFork = 4
	}
}
