using System;
using System.DirectoryServices;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    public partial class RecipientVerification
    {
        /// <summary>
        /// Looks the recipient up at one lookup point: a filter (Path holds the filter id) or a
        /// directory (Active Directory, Exchange 5.5 or another LDAP server under Path, on Server
        /// unless UseDefaultServer), searched for the address in mail or proxyAddresses.
        /// </summary>
        private bool RecipientLookup(IAlbeNixUser user, IRecipientLookup lookup, IProcessDocumentItem pdi)
        {
            if (lookup.Type == RecipientLookupTypeEnum.Filter)
            {
                using (Filter f = new Filter(_log, _dsm, _installation))
                    return f.ExistsInFilter(Convert.ToInt32(lookup.Path), user, null, pdi);
            }
            string path = lookup.Path ?? "";
            if (!path.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase))
                path = "LDAP://" + (lookup.UseDefaultServer || String.IsNullOrEmpty(lookup.Server) ? "" : lookup.Server + "/") + path;
            pdi.AddAttribute("path", path);
            using (DirectoryEntry root = lookup.Credentials == null || lookup.Credentials.Type == CredentialsTypeEnum.Windows
                ? new DirectoryEntry(path) : new DirectoryEntry(path, lookup.Credentials.DomainAndUserName, lookup.Credentials.Password))
            using (DirectorySearcher ds = new DirectorySearcher(root))
            {
                string address = user.EmailAddress.Address.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29");
                ds.Filter = String.Format("(|(mail={0})(proxyAddresses=smtp:{0}))", address);
                ds.SearchScope = lookup.Scope == RecipientLookupScopeEnum.OneLevel ? SearchScope.OneLevel : SearchScope.Subtree;
                ds.PropertiesToLoad.Add("mail");
                return ds.FindOne() != null;
            }
        }
    }
}
