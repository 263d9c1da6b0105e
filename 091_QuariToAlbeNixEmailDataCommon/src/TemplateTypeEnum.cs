namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum TemplateTypeEnum
	{
		/// <summary>
		/// The numbering starts at 1, so a value of 0 is not a member.
		/// </summary>
		Notification = 1,
		Tag,
		Disclaimer,
		Stationary,
		// Names the callers use that the members above lack.
		AutoReply = 1000, DisclaimerStandard = Disclaimer, DisclaimerStationary = Stationary, Email = Notification,
		External = 1001, PlainText = 1002, RULES_TAGS = 1003, Signature = 1004, Stationery = Stationary, Text = 1005,
	}
}
