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
		// Names the callers use that the members above lack.
		AddSenderFilter = 1000, AutoReply = 1001, Filter_MsgHeaders = 1002, FiltersAndGroups = 1003, MIME = 1004,
		Message = 1005, MessageCenter = 1006, RegExEmail = 1007, RegExFile = 1008, RegExWord = 1009, Service = 1010,
		Simple = 1011, Spam = 1012, URL = 1013, Url = URL,
    }
}
