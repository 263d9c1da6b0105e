/*
 * Supplies a constant driver name, visible only inside this assembly.
 */
namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    internal static class Config
    {
        public static string DriverName { get { return "AlbeNix.Archiver.Data.Storage.MSSQLFS"; } }
    }
}
