namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Flags read by the anti-spam checks; all are read-only, so one instance describes a fixed
	/// address-book verdict.
	/// </summary>
	public interface IAddressBook
    {
        /// <summary>
        /// Gets a value indicating whether [anti spam bypass].
        /// </summary>
        /// <value><c>true</c> if [anti spam bypass]; otherwise, <c>false</c>.</value>
        bool AntiSpamBypass
        {
            get;
        }
        /// <summary>
        /// Gets a value indicating whether [safe sender].
        /// </summary>
        /// <value><c>true</c> if [safe sender]; otherwise, <c>false</c>.</value>
        bool SafeSender
        {
            get;
        }
        /// <summary>
        /// Gets a value indicating whether [safe recipient].
        /// </summary>
        /// <value><c>true</c> if [safe recipient]; otherwise, <c>false</c>.</value>
        bool SafeRecipient
        {
            get;
        }
		/// <summary>
		/// Gets a value indicating whether [is addressbook].
		/// </summary>
		/// <value><c>true</c> if [is addressbook]; otherwise, <c>false</c>.</value>
        bool IsAddressbook
        {
            get;
        }
    }
}
