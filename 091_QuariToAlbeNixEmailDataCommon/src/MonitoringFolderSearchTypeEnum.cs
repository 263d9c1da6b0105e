namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Search form mode.
	/// </summary>
	public enum MonitoringFolderSearchTypeEnum {
		#region Enum Elements
		Simple = 0,
		Advanced = 1,
		#endregion
		// Names the callers use that the members above lack.
		ALL_FOLDERS = 1000, FreeText = 1001, Freetext = FreeText, Special = 1002,
	}
}
