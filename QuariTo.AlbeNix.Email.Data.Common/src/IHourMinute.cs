/*
 * Time of day as hour and minutes, with ToDateTime giving a DateTime form.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IHourMinute
		{
		short Hour { get; }
		short Minutes { get; }
		System.DateTime ToDateTime();
		}
	}
