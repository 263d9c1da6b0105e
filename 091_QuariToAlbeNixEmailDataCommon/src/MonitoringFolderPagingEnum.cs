namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Whether folder listings are split into pages.
	/// </summary>
	public enum MonitoringFolderPagingEnum {
		#region Enum Elements
		UsePaging = 0,
		NoPaging = 1,
		#endregion
		// Names the callers use that the members above lack.
		Auto = 1000, No = 1001, Paging = 1002, Secured = 1003, Yes = 1004,
	}
}
