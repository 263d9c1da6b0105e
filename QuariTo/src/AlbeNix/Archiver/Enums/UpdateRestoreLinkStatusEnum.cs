namespace QuariTo.AlbeNix.Archiver.Enums
{
	using System;

	/// <summary>Enum which gives the status of updating restore links.</summary>
	public enum UpdateRestoreLinkStatusEnum
	{
		/// <summary>Unknown.</summary>
		Unknown,

		/// <summary>Inprogress.</summary>
		Inprogress,

		/// <summary>Completed.</summary>
		Completed,

		/// <summary>Aborted.</summary>
		Aborted = 4,
		NotStarted = Unknown, Running = Inprogress, Updating = Inprogress, Complete = Completed, Finished = Completed, Error = Aborted,
	}
}
