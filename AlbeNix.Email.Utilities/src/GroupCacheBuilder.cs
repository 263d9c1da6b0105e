using System;
using System.Collections.Generic;
using System.IO;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Utilities
{
    /// <summary>
    /// Fills the group membership cache that the engine loads at start when
    /// MP_GROUP_MEMBERS_SAVE_CACHE is set (ppe_groupcache.dat in the Config folder): every group that
    /// the rules name, or with allUsers every group among the licensed users.
    /// </summary>
    internal class GroupCacheBuilder
    {
        private readonly IInstallation _installation;
        private readonly IDataSessionManager _dsm;
        private readonly bool _allUsers;

        public GroupCacheBuilder(IInstallation installation, IDataSessionManager dsm, bool allUsers)
        {
            _installation = installation;
            _dsm = dsm;
            _allUsers = allUsers;
        }

        public void Build()
        {
            List<ILicensedUser> users = new List<ILicensedUser>();
            if (_allUsers)
                using (TableLicensedUser t = new TableLicensedUser(_installation, _dsm)) users.AddRange(t.LicensedUsers);
            else
                using (TableRuleUser t = new TableRuleUser(_installation, _dsm)) foreach (IRuleUser ru in t.AllRuleUsers) users.Add(ru.User);

            int minutes = 15;
            using (TableSystemParameter t = new TableSystemParameter(_installation, _dsm))
            {
                ISystemParameter p = t.GetSystemParameterByName("MP_GROUP_MEMBERS_REFRESH_INTERVAL");
                if (p != null) int.TryParse(p.Value, out minutes);
            }

            foreach (ILicensedUser user in users)
            {
                if (user == null || user.Type != UserTypeEnum.Group) continue;
                ILdapObject group = user.GetLdapObject();
                Console.WriteLine("Caching members of group '{0}'...", group.Path);
                ADCache.groupCache[group.PathSuffix] = new ADCache.ADGroupCache(group, UserTypeEnum.Group, new TimeSpan(0, minutes, 0), ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps);
            }

            ProductTypeEnum productType = (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName);
            ADCache.SaveCache(Path.Combine(ProductInformation.GetPath(productType, AlbeNixPathEnum.Config), "ppe_groupcache.dat"));
        }
    }
}
