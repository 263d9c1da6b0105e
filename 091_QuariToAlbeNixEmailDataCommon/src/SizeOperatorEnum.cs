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
	}
}
