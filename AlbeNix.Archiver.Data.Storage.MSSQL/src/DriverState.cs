/*
 * Enumerates two driver states, Loaded as 0 and Unloaded as 1.
 */
namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    public enum DriverState
    {
        Loaded = 0,
        Unloaded = 1,
    }

}
