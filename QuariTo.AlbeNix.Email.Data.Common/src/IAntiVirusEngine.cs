/*
 * Antivirus engine used by several installations: it reports its type, version, state and update
 * settings, scans a file or updates itself under option flags, and returns a per-installation
 * IAntiVirusInstance from GetInstance. The AnyInstance flags summarise across those instances.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAntiVirusEngine
    {
        AntiVirusEngineTypeEnum Type { get; }

        string DisplayName { get; }

        string Version { get; }

        void UpdateLicenseKey(string license);

        AntiVirusEngineStateEnum State { get; }

        IUpdateSetting UpdateSettings { get; }

        AntiVirusForceUpdateResultEnum UpdateNow();

        bool Init(bool reinit);

        void Reload();

        IAntiVirusInstance GetInstance(int installationId);

        bool AnyInstanceLicenseValid { get; }

        bool AnyInstanceEnabled { get; }

        AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options);

        AntiVirusUpdateResult Update(AntiVirusEngineUpdateOptionsEnum options);
    }
}
