/*
 * Options for a component that needs a single set of credentials.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IComponentOptions
    {
        ICredentials Credentials
        {
            get;
            set;
        }
    }
}
