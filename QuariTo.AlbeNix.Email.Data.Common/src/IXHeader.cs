/*
 * A read-only header name and value pair.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IXHeader {
		string Name { get; }
		string Value { get; }
	}
}
