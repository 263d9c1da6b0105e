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
		Skip = 9,
		// Names the engine uses for the members above: a message still in processing (being
		// delivered), one whose processing a stop action completed, one excluded by IP.
		Processing = Process, Delivering = Process, Valid = Process, Completed = Stop, ExcludeProcess = Skip
	}
}
