namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Adds Replace and the methods that look up the position in content.
    /// </summary>
    public interface ICustomDisclaimerPosition2 : ICustomDisclaimerPosition
    {
        bool Replace { get; set; }

        int Find(string content); // for HTML and Plain
        /// <summary>
        /// RTF content is searched as bytes, while HTML and plain text are searched as strings.
        /// </summary>
        int FindRtf(byte[] content, bool useMFTEdit); // for RTF
    }
}
