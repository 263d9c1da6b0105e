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
		// Names the callers use for the members above (Any: no size condition).
		Any = Unknown, Bigger = Between, Equal = Equals, Invalid = Unknown, Larger = GreaterThan, Less = NotBetween, MoreThan = GreaterThan,
		Outside = NotBetween, Smaller = LessThan,
	}
}
