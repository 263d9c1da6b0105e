namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Unknown is zero, so an unset value is read as Unknown.
	/// </summary>
	public enum RuleActionEnum {
		Unknown = 0,
		Deliver = 1,
		MoveToFolder = 2,
		Redirect = 3,
		Delete = 4
	}
}
