namespace QuariTo.Common
{
    public interface IUser
    {
        string Name { get; }
        int Hash { get; }
    }
}
