namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// Determines if a service is enabled or disabled
	/// </summary>
	public enum ServiceEnabledEnum
	{
		/// <summary>
		/// Disable the service all together
		/// </summary>
		Disabled,
		/// <summary>
		/// Enables the service 24/7
		/// </summary>
		Enabled,
		/// <summary>
		/// Service doesn't start on monitor tick, only at daily hour of day config param.
		/// </summary>
		UseSchedule,
	}
}
