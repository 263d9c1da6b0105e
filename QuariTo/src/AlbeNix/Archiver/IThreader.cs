namespace QuariTo.AlbeNix.Archiver
{
	using QuariTo.AlbeNix.Archiver.Enums;

	/// <summary>
	/// Interface for components running their work on a thread.
	/// </summary>
	public interface IThreader
	{
		/// <summary>
		/// Starts the thread.
		/// </summary>
		void Start();

		/// <summary>
		/// Gets the status of the threaded operation.
		/// </summary>
		ThreadStatusOperation ThreadOperationStatus {get;}

		/// <summary>
		/// Gets the percentage of items processed.
		/// </summary>
		int ProcessedCountPercent {get;}

		/// <summary>
		/// Gets the percentage of size processed.
		/// </summary>
		int ProcessedSizePercent {get;}

		/// <summary>
		/// Gets value indicating whether the thread was started.
		/// </summary>
		bool Started {get;}

		/// <summary>
		/// Gets value indicating whether the thread has completed.
		/// </summary>
		bool IsCompleted {get;}

		/// <summary>
		/// Pauses the thread.
		/// </summary>
		void Pause();

		/// <summary>
		/// Resumes the thread.
		/// </summary>
		void Resume();

		/// <summary>
		/// Stops the thread.
		/// </summary>
		void Stop();
	}
}
