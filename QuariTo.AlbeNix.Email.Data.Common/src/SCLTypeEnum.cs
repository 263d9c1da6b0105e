namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SCLTypeEnum
	{
		Absolute = 1,
		/// <summary>
		/// Increase and Decrease follow on as 2 and 3.
		/// </summary>
		Increase,
		Decrease,
		// Names the callers use for the members above.
		Change = Increase, Set = Absolute,
	}
}
