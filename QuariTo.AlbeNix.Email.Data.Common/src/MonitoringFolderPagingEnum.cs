namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Whether folder listings are split into pages.
	/// </summary>
	public enum MonitoringFolderPagingEnum {
		#region Enum Elements
		UsePaging = 0,
		NoPaging = 1,
		#endregion
		// Names the callers use for the members above.
		Auto = UsePaging, No = NoPaging, Paging = UsePaging, Secured = UsePaging, Yes = UsePaging,
	}
}
