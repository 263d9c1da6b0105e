namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SqlReportAutoGenerateTypeEnum
	{
		/// <summary>
		/// Daily is 0 here but 1 in SqlReportAutoGenerateIntervalEnum, so convert by name rather
		/// than by number.
		/// </summary>
		Daily = 0,
		Weekly = 1,
		Monthly = 2,
		// Names the callers use for the members above.
		Days = Daily, Months = Monthly, Weeks = Weekly,
	}
}
