/*
 * Read-only license details: validity, application and product type, licensed user count and
 * expiry time.
 */
using System;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public interface IAlbeNixEmailLicense
    {
        bool IsValid { get; }

        LicenseApplicationTypeEnum Application { get; }

        LicenseProductTypeEnum Type { get; }

        int UserCount { get; }

        DateTime Expires { get; }
    }
}
