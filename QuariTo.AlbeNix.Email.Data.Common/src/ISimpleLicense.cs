/*
 * Read-only licence summary: the serial number raw and formatted, validity, category, application,
 * product type, version, user count and expiry.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common {
public interface ISimpleLicense
{
		string SerialNumber { get; }
		string FormattedSerialNumber { get; }
		bool IsValid { get; }
		LicenseCategoryEnum Category { get; }
 		LicenseApplicationTypeEnum Application { get; }
		LicenseProductTypeEnum Type { get; }
		Int16 Version { get; }
		int UserCount { get; }
		DateTime Expires { get; }
	}
}
