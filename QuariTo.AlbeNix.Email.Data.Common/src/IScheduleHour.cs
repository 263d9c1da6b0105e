/*
 * Four flags, one for each quarter of an hour, used in schedule grids.
 */
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IScheduleHour {
		bool Min00_15 { get; set; }
		bool Min15_30 { get; set; }
		bool Min30_45 { get; set; }
		bool Min45_00 { get; set; }
	}
}
