namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// No explicit values, so the order of the members sets their numbers.
	/// </summary>
	public enum AlbeNixUserStatusEnum {
		Deliver,
		Delete,
	}
}
