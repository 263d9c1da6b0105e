namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SizeOperatorEnum
	{
		/// <summary>
		/// Between and NotBetween come after the single-bound operators; Unknown is last at 5.
		/// </summary>
		Equals = 0,
		GreaterThan,
		LessThan,
		Between,
		NotBetween,
		Unknown,
		// Names the callers use that the members above lack.
		Any = 1000, Bigger = 1001, Equal = 1002, Invalid = 1003, Larger = 1004, Less = 1005, MoreThan = 1006,
		Outside = 1007, Smaller = 1008,
	}
}
