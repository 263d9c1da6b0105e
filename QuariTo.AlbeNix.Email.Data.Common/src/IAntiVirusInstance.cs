/*
 * One installation's use of an antivirus engine: enable switch, licence, statistics and a scan
 * entry point. Nullable ids select the generic actions for infected, suspicious and
 * password-protected files, and a disclaimer template.
 */
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAntiVirusInstance
    {
        IInstallation Installation { get; }

        bool Enable { get; set; }

        IAntiVirusEngine Engine { get; }

        ISimpleLicense License { get; }

        IAntiVirusStatistics Statistics { get; }

        int? DisclaimerTemplateId { get; set; }

        AddLicenseResultEnum AddNewLicense(IUser user, string serialNumber);

        AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options);

        int? InfectedGenericActionId { get; set; }

        int? SuspiciousGenericActionId { get; set; }

        int? PasswordProtectedGenericActionId { get; set; }

        IUserModification LastModified { get; }

        void Reload();
    }
}
