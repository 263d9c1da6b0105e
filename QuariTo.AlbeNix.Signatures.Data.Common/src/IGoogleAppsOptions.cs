/*
 * Google Apps options: a domain, and a credential list besides the single inherited Credentials.
 */
using System.Collections.Generic;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IGoogleAppsOptions : IComponentOptions
    {
        string Domain
        {
            get;
            set;
        }
        List<ICredentials> GetCredentialsList();
    }
}
