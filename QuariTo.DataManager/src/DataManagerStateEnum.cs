namespace QuariTo.DataManager
{
    public enum DataManagerStateEnum
    {
        Stopped,
        Starting,
        Running,
        Started = Running,
        Stopping
    }
}
