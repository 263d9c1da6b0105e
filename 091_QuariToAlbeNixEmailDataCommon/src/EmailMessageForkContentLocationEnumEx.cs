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
		// Names the callers use that the members above lack.
		Buffer = 1000, Db = 1001, DocumentItem = 1002, ExternalLocal = 1003, Internal = 1004, Memory = 1005,
		NamedPipe = 1006,
    }
}
