/*
 * Table record for one proxy email address of a licensed user, with a proxy type.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface ILicensedUserProxy : ITableRecord
		{
		IInstallation Installation { get; }
		ILicensedUser User { get; }
		UserProxyTypeEnum Type { get; }
		string EmailAddress { get; set; }
		}
	}
