namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Search form mode.
	/// </summary>
	public enum MonitoringFolderSearchTypeEnum {
		#region Enum Elements
		Simple = 0,
		Advanced = 1,
		#endregion
	}
}
