namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Column used to order event-log listings.
    /// </summary>
    public enum EventSortColumnEnum
    {
        Date = 0,

        Type = 1,

        Component = 2,

        Message = 3,
		// Names the callers use for the members above.
		Description = Message, Event = Type,
    }
}
