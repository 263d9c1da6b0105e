/*
 * License table record for an installation; GetAsSimpleLicense returns it as an ISimpleLicense.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface ILicense : ITableRecord, ISimpleLicense
		{
		IInstallation Installation { get; }
		ISimpleLicense GetAsSimpleLicense();
		}
	}
