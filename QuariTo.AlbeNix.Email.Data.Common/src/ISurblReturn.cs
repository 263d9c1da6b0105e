/*
 * One result mapping of a lookup source, which ties an IP mask to a generic action by return type.
 */
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISurblReturn: ITableRecord {
		#region Properties

		ISurbl Surbl { get; }
		SurblReturnTypeEnum Type { get; set; }

		IIpAddressMask IpMask { get; set; }
		IGenericAction GenericAction { get; set; }
	}
}

#endregion
