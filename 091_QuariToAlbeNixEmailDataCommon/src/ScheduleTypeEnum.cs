namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum ScheduleTypeEnum
	{
		/// <summary>
		/// Normal is 1, so 0 is not a member.
		/// </summary>
		Normal = 1,
		// Names the callers use that the members above lack.
		Combined = 1000, Daily = 1001, Filepath = 1002, Simple = 1003,
	}
}
