namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// This is an interface all request handlers must implement
	/// </summary>
	public interface IRequestHandler
	{
		/// <summary>
		/// Called once for each queue entry.
		/// </summary>
		void process(QueueEventArgs e);
	}
}
