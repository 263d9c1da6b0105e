/*
 * A single proxy type, None, which is also the default value.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum ProxyTypeEnum {
		None = 0,
	}
}
