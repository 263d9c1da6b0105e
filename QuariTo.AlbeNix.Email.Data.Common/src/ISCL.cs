/*
 * A value of some SCLTypeEnum holding raw and formatted short numbers.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISCL {
		SCLTypeEnum Type { get; }
		short Value { get; }
		short FormattedValue { get; }
	}
}
