namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Tells whether a fork's content is held in ContentFile or in ContentBuffer.
    /// </summary>
    public enum EmailMessageForkContentLocationEnumEx
    {
        None = 0,

        File = 1,

        Stream = 2,
		// Names the callers use for the members above.
		Buffer = Stream, Db = Stream, DocumentItem = Stream,
		// The Exchange 2003 and 2007 hosts' names: content kept in the command (sent over the pipe or TCP) or in a
		// local file beside it.
		Internal = Buffer, Memory = Buffer, NamedPipe = Buffer, ExternalLocal = File,
    }
}
