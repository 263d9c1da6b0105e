namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Tells whether a fork's content is held in ContentFile or in ContentBuffer.
    /// </summary>
    public enum EmailMessageForkContentLocationEnumEx
    {
        None = 0,

        File = 1,

        Stream = 2
    }
}
