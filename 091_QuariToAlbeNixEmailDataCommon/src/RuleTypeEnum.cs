namespace QuariTo.AlbeNix.Email.Data.Common
{
	using System;

	/// <summary>
	/// Marked serializable, so changing a value changes what stored data reads back as.
	/// </summary>
	[Serializable()]
	public enum RuleTypeEnum
	{
		General = 0,
		Content = 1,
		File = 2,
		Disclaimer = 3,
		Compression = 4,
	}
}
