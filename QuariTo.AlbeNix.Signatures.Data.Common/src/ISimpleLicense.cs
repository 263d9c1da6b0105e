/*
 * Exposes a license read-only: its serial number in raw and formatted form, validity, category,
 * application, product type, version, user count and expiry.
 */
using System;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public interface ISimpleLicense {
        string                      SerialNumber           { get; }
        string                      FormattedSerialNumber  { get; }
        bool                        IsValid                { get; }
        LicenseCategoryEnum         Category               { get; }   
        LicenseApplicationTypeEnum  Application            { get; }
        /// <summary>
        /// Alias members share values, so Trial, Evaluation and TrialAnonymous all read as the same
        /// Type.
        /// </summary>
        LicenseProductTypeEnum      Type                   { get; }   
        short                       Version                { get; }
        int                         UserCount              { get; }
        DateTime                    Expires                { get; }
    }
}
