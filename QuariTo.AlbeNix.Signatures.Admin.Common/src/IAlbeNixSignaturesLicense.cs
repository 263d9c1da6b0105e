/*
 * Describes a license through read-only values: validity, application and product types, user
 * count and expiry date.
 */
using System;

using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public interface IAlbeNixSignaturesLicense 
	{
		bool IsValid { get; }
		LicenseApplicationTypeEnum Application { get; }
		LicenseProductTypeEnum Type { get; }
		int UserCount { get; }
		DateTime Expires { get; }
	}
}
