namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Groups merge fields; Unknown is the fallback.
	/// </summary>
	public enum MergeFieldTypeEnum {
		User = 1,
		Message = 2,
		DateTime = 3,
		Counters = 4,
		Rules = 5,
		Other = 6,
		Gravatar = 7,

		Unknown = -1,
	}
}
