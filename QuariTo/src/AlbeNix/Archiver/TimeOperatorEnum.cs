/*
 * Time units whose numbers are not in size order: Years is 1 and Hours is 2.
 */
namespace QuariTo.AlbeNix.Archiver
{
	public enum TimeOperatorEnum
	{
		Days 	= 	0,
		Hours 	= 	2,
		Years	=	1,
		Minutes	=	3,
		Seconds = 	4,
		Months = 5,
		Day = Days, Year = Years, months = Months,
	}
}
