namespace QuariTo.AlbeNix.Archiver.Interfaces
{
    /// <summary>
    /// A class that turns itself into bytes (see ASerializableClass).
    /// </summary>
    public interface ISerializableClass
    {
        byte[] Serialize();
    }
}
