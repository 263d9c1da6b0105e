/*
 * Component contract whose one operation hands an XML document to Notify.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System.Xml;
	public interface INotificationComponent: IComponent
	{
		NotificationResult Notify(XmlDocument xmlData);
	}
}
