namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum ScheduleTypeEnum
	{
		/// <summary>
		/// Normal is 1, so 0 is not a member.
		/// </summary>
		Normal = 1,
		// Names the callers use for the members above.
		Simple = Normal, Combined = Normal, Filepath = Normal,
	}
}
