using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Identifies the message origin type.
	/// </summary>
	public enum MessageOriginTypeEnum
	{
		/// <summary>
		/// The action originated with an smtp command.
		/// </summary>
		Smtp = 0,
		/// <summary>
		/// The action originated with the pickup folder.
		/// </summary>
		PickupFolder = 1,
		/// <summary>
		/// The action originated with the monitoring folder.
		/// </summary>
		MonitoringFolder = 2
	}
}
