using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// One of a user's proxy (alternative) e-mail addresses.
    /// </summary>
    public interface IProxyAddress : IEmailAddress
    {
    }
}
