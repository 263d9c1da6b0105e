namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Skip is 9, not 3, so these values are compared by name, not by range.
	/// </summary>
	public enum ProcessStatusEnum
	{
		/// <summary>
		/// Process as normal.
		/// </summary>
		Process = 1,
		/// <summary>
		/// Stop processing.
		/// </summary>
		Stop = 2,
		/// <summary>
		/// Skip the message.
		/// </summary>
		Skip = 9
	}
}
