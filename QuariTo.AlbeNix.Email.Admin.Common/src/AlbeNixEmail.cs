/*
 * Enumerations shared by the admin code for connection options, filter targets, LDAP searches,
 * monitoring XSLT views, attachment handling, installation reload results and rule description
 * kinds. Many members are aliases that share another member's underlying value, so code holding
 * such a value cannot tell which alias name was used.
 */
namespace QuariTo.AlbeNix.Email.Admin.Common
{
    #region Enums

    #region ConnectionOptionsEnum

    /// <summary>
    /// Values are the distinct bits 0, 1, 2 and 4; Standard is declared as None, so both are 0 and
    /// compare equal.
    /// </summary>
    public enum ConnectionOptionsEnum
    {
        None = 0,
        RunConfigurationWizard = 1,
        AntiVirusNotification = 2,
        /// <summary>A plain connect from the login or reconnect command.</summary>
        Standard = None,
        /// <summary>Connect the local installations at start-up with the current Windows user.</summary>
        AutoLogin = 4
    }

    #endregion

    #region FilterAddTypeEnum

    public enum FilterAddTypeEnum
    {
        EmailAddress,
        Domain
    }

    #endregion

    #region LDAPSearchTypeEnum

    public enum LDAPSearchTypeEnum
    {
        Users,
        Groups,
        OrganizationalUnits,

        /// <summary>
        /// Custom is set to 9 explicitly, while Users, Groups and OrganizationalUnits take 0, 1 and
        /// 2, so 3 to 8 are unnamed.
        /// </summary>
        Custom = 9
    }

    #endregion

    #region LDAPSearchConditionEnum

    public enum LDAPSearchConditionEnum
    {
        Equals,
        StartsWith,
        EndsWith,
        Present,
        NotPresent
    }
    #endregion

    #region MonitoringXsltTypeEnum

    public enum MonitoringXsltTypeEnum
    {
        MessageDetails,
        AntiSpam,
        AntiVirus,
        Rules,
        MailBackup,
        FolderAction,
        History,
        /// <summary>
        /// From here on each name reuses an earlier value (AntiSpam 1, AntiVirus 2, Rules 3,
        /// MailBackup 4, FolderAction 5), so ToString may print either name and a switch allows one
        /// label per value.
        /// </summary>
        Monitoring = AntiSpam,
        Antivirus = AntiVirus,
        Archiving = MailBackup,
        FromFolder = FolderAction,
        RuleHistory = Rules,
        AVHistory = AntiVirus,
        ArchHistory = MailBackup
    }

    #endregion

    #region OpenAttachmentTypeEnum

    public enum OpenAttachmentTypeEnum
    {
        Open,
        Save,
        /// <summary>
        /// View and OpenWith both equal Open (0), so the three cannot be told apart at run time.
        /// </summary>
        View = Open,
        OpenWith = Open
    }
    #endregion

    #region ReloadInstallationEnum

    public enum ReloadInstallationEnum
    {
        /// <summary>
        /// Reload is 0, so a default ReloadInstallationEnum means Reload, as does Reconnect;
        /// DontReload is 1 like None.
        /// </summary>
        Reload,
        None,
        DontReload = None,
        Reconnect = Reload
    }
    #endregion

    #region RuleDescriptionTypeEnum

    public enum RuleDescriptionTypeEnum
    {
        /// <summary>
        /// Values start at 1, so 0, the default of an unset field, matches no member; every alias
        /// below resolves to one of these three values.
        /// </summary>
        PolicyRule = 1,
        ArchivingRule = 2,
        ReportingRule = 3,
        // names the policy rule wizard steps (AlbeNix.Email.Admin.Component.Rules.Disclaimer and Rules.Enterprise) use
        Full = PolicyRule, Summarized = PolicyRule, ConditionsAndExceptions = PolicyRule, Actions = PolicyRule,
        FormattedFull = PolicyRule, WIZARD_END = PolicyRule, ShortEditor = PolicyRule, Short = PolicyRule,
        // names the folder report wizard steps (AlbeNix.Email.Admin.Component.Monitoring.Reports) use
        ItemUsers = ReportingRule, USERS = ReportingRule, AdminRecipient = ReportingRule, FolderReportFrom = ReportingRule,
        ComponentsFolderReport = ReportingRule, Summary = ReportingRule, RDT_COMPONENT = ReportingRule,
        // names the mail backup (archiving) rule steps (AlbeNix.Email.Admin.Component.MailBackup) use
        CONDITION_OPTIONS = ArchivingRule, Conditions = ArchivingRule, Step2 = ArchivingRule, MailBackup = ArchivingRule,
    }

    #endregion

    #endregion
}
