namespace QuariTo.Logging
{
    /// <summary>Layout of the entries in the log file.</summary>
    public enum LogFormatEnum
    {
        Text,
        Xml
    }

    /// <summary>Lowest level that is written; lower messages are dropped.</summary>
    public enum LogLevelEnum
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    /// <summary>None lets other processes write the same file; Exclusive keeps them out while an entry is written.</summary>
    public enum LogLockTypeEnum
    {
        None,
        Exclusive
    }
}
