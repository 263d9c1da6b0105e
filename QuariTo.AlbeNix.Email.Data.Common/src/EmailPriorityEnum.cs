namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Normal is 0, so an unset priority reads as normal.
    /// </summary>
    public enum EmailPriorityEnum
    {
        Normal = 0,

        Urgent = 1,

        NonUrgent = 2,
		// Names the callers use for the members above.
		High = Urgent, Low = NonUrgent,
    }
}
