/*
 * Describes a stored rule of one installation. It sits in an admin folder, has a name,
 * description, type and enabled flag, and points to templates for new messages and replies. Its
 * update schedule is exposed three ways: as the base settings and as the two extended interfaces.
 * It also carries a last-updated time, created and last-modified stamps, a user-exclusion flag and
 * a read-only RunNow flag.
 */
using System;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IRule : ITableRecord
    {
        IInstallation Installation
        {
            get;
        }
        IAdminFolder Folder
        {
            get;
            set;
        }
        string Name
        {
            get;
            set;
        }
        string Description
        {
            get;
            set;
        }
        RuleTypeEnum Type
        {
            get;
            set;
        }
        bool Enabled
        {
            get;
            set;
        }
        bool HasUserExclude
        {
            get;
            set;
        }
        ITemplate NewTemplate
        {
            get;
            set;
        }
        ITemplate ReplyTemplate
        {
            get;
            set;
        }
        DateTime LastUpdated
        {
            get;
            set;
        }
        IRuleUpdateSettings UpdateSettings
        {
            get;
            set;
        }
        IRuleUpdateSettingsEx UpdateSettingsEx
        {
            get;
            set;
        }
        IRuleUpdateSettingsEx2 UpdateSettingsEx2
        {
            get;
            set;
        }
        IUserModification Created
        {
            get;
        }
        IUserModification LastModified
        {
            get;
        }
        bool RunNow
        {
            get;
        }
    }
}
