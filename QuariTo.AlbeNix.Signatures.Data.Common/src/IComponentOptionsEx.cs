/*
 * Options variant that holds a list of credentials instead of one.
 */
using System.Collections.Generic;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IComponentOptionsEx
    {
        List<ICredentials> Credentials
        {
            get;
            set;
        }
    }
}
