/*
 * Lets a notification object report a code string that names its kind.
 */
using QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.AlbeNix.Archiver
{
	internal interface INotification
	{
		string NotificationCode {get; }

	}
}
