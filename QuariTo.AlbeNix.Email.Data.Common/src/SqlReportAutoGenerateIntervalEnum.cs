namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SqlReportAutoGenerateIntervalEnum
	{
		/// <summary>
		/// NotAvailable is 0, so Daily to Monthly are 1 to 3, one higher than in
		/// SqlReportAutoGenerateTypeEnum.
		/// </summary>
		NotAvailable = 0,
		Daily = 1,
		Weekly = 2,
		Monthly = 3,
		// Names the callers use for the members above.
		None = NotAvailable,
	}
}
