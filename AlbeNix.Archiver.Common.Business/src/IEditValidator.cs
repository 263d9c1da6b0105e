namespace AlbeNix.Archiver.Common.Business
{
    /// <summary>
    /// Validates user entries
    /// </summary>
    public interface IEditValidator
    {
        /// <summary>
        /// The value is passed by ref so the validator may replace it with a normalised form.
        /// </summary>
        bool IsValid(ref object value); 
    }
}
