namespace QuariTo.Common
{
    /// <summary>
    /// A computer running a product, reached over remoting on RemotePort (0 means this process).
    /// </summary>
    public interface IComputer
    {
        string Name { get; }
        ProductTypeEnum ProductType { get; }
        int RemotePort { get; }
    }
}
