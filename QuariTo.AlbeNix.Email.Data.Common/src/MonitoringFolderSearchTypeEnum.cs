namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Search form mode.
	/// </summary>
	public enum MonitoringFolderSearchTypeEnum {
		#region Enum Elements
		Simple = 0,
		Advanced = 1,
		#endregion
		// Names the callers use for the members above.
		ALL_FOLDERS = Simple, FreeText = Simple, Freetext = FreeText, Special = Advanced,
	}
}
