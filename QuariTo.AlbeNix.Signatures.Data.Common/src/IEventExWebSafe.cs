/*
 * Text forms of an event's address, type, component and description, prepared for output in web
 * pages.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IEventExWebSafe
    {
        string IpAddressWebSafe
        {
            get;
        }
        string TypeDescriptionWebSafe
        {
            get;
        }
        string ComponentDescriptionWebSafe
        {
            get;
        }
        string DescriptionWebSafe
        {
            get;
        }
    }
}
