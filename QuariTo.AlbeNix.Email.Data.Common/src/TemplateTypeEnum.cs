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
		// Names the callers use for the members above.
		AutoReply = Notification, DisclaimerStandard = Disclaimer, DisclaimerStationary = Stationary, Email = Notification,
		External = Notification, PlainText = Notification, RULES_TAGS = Tag, Signature = Disclaimer, Stationery = Stationary, Text = Tag,
	}
}
