namespace QuariTo.AlbeNix.Email.Data.Common {

	/// <summary>
	/// Wire format for REST payloads.
	/// </summary>
	public enum RestSerializationTypeEnum {
		Xml = 0,
		Json = 1,
	}
}
