/*
 * Three levels for metadata size notices, 0 to 2, with aliases.
 */
namespace QuariTo.AlbeNix.Archiver.Enums
{
	public enum MetaDataSizeNotificationEnum
	{ 
		Limit90 = 0,
		Limit100 = 1,
		Limit110 = 2,
		Size90 = Limit90, OverSize = Limit100, OverSize10 = Limit110,
	}
}
