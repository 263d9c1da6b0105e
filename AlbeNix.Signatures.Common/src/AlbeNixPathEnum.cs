/*
 * Names the product folders that ProductInformation stores as registry values; the later members
 * are aliases, so DataFolder, Workspace and VarPath all reach the DataPath value.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
    public enum AlbeNixPathEnum
    {
        InstallationPath,
        LogPath,
        TempPath,
        DataPath,
        ProcessorPath,
        ToolsPath,
        HelpPath,
        AuditLogPath,
        DataFolder = DataPath,
        WorkingData = DataPath,
        Workspace = DataPath,
        VarPath = DataPath,
        UpdatesPath = TempPath,
        Help = HelpPath,
        ProductBaseFolder = InstallationPath
    }
}
