/*
 * Twelve settable month flags, plus Month, which takes a month number so that a month chosen at
 * run time can be tested.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonths
		{
		bool Jan { get; set; }
		bool Feb { get; set; }
		bool Mar { get; set; }
		bool Apr { get; set; }
		bool May { get; set; }
		bool Jun { get; set; }
		bool Jul { get; set; }
		bool Aug { get; set; }
		bool Sep { get; set; }
		bool Oct { get; set; }
		bool Nov { get; set; }
		bool Dec { get; set; }

		bool Month(int month);
		}
	}
