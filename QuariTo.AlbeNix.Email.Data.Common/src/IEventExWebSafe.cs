/*
 * Event text fields in web-safe string form, including the IP address.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEventExWebSafe
    {
        string IpAddressWebSafe { get; }

        string TypeDescriptionWebSafe { get; }

        string ComponentDescriptionWebSafe { get; }
        
        string DescriptionWebSafe { get; }
    }
}
