namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Identifies the message's type.
	/// </summary>
	public enum MessageTypeEnum
	{
		/// <summary>
		/// Message is a normal message.
		/// </summary>
		Normal = 1,
		/// <summary>
		/// Message is a journaling report.
		/// </summary>
		Journaling = 2,
		// Names the Exchange 2003 and 2007 hosts use.
		Delivery = Normal, Message = Normal, Journal = Journaling
	}
	/// <summary>
	/// The explicit values 0 to 3 are fixed, so reordering the names does not shift them.
	/// </summary>
	public enum MonitoringFolderItemVersionEnum
	{
		V8 = 0,
		V7_32 = 1,
		V7_64 = 2,
		Missing = 3
	}
}
