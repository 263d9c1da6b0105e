namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Whether folder listings are split into pages.
	/// </summary>
	public enum MonitoringFolderPagingEnum {
		#region Enum Elements
		UsePaging = 0,
		NoPaging = 1,
		#endregion
	}
}
