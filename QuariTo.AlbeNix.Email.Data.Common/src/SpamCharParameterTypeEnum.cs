namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SpamCharParameterTypeEnum
	{
		/// <summary>
		/// With no explicit values these run 0 to 3, so reordering changes stored values.
		/// </summary>
		Text = 0,
		Numeric,
		Checkbox,
		DateTime,
		// Names the callers use for the members above.
		SpamCharParameterTypeString = Text, Number = Numeric, Int = Numeric, NUMERICAL = Numeric, INT_INFOONLY = Numeric,
		CurrencyDoubleEntry = Numeric, Boolean = Checkbox, Date = DateTime,
	}
}
