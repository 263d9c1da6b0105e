namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so a default of 0 is not a valid filter type.
    /// </summary>
    public enum FilterTypeEnum
    {
        Word = 1,

        File = 2,

        Email = 3,
		// Names the callers use for the members above.
		AddSenderFilter = Email, AutoReply = Email, Filter_MsgHeaders = Email, FiltersAndGroups = Email, MIME = Email,
		Message = Email, MessageCenter = Email, RegExEmail = Email, RegExFile = File, RegExWord = Word, Service = Email,
		Simple = Word, Spam = Email,
		// A version 7 filter kind that the migration only tests for; no member holds URLs.
		URL = 1013, Url = URL,
    }
}
