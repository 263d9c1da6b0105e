using System;
using System.Collections.Generic;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// A member of a rule: a single user, or a path or filter that expands into many users.
    /// RuleType says which directory or mail service it is read from.
    /// </summary>
    public interface IRuleUser : ITableRecord {
        IInstallation     Installation { get; }
        IRule             Rule         { get; }
        RuleTypeEnum      RuleType     { get; }

        UserTypeEnum      Type                { get; }

    	/// <summary>
    	/// Scope can be changed after creation, unlike Type.
    	/// </summary>
    	RuleUserScopeEnum Scope               { get; set; }
        string            Name                { get; set; }   // Display Name
        string            TypeString          { get; }        // Type as string
        string            PreWin2000Name      { get; }        // The name in SamAccountName\UserPrincipalName format.
        string            AccountName         { get; set; }   // The name part of the SamAccountName\UserPrincipalName.
        Guid              Guid                { get; }        // Broadly Unique ID aka ObjectGUID
        string            EmailAddress        { get; set; }   // Primary SMTP Email Address
        string            EmailAlias          { get; }        // The Exchange Alias For OCS and other Exchange applications
        ExchangeVersionEnum ExchangeVersion    { get; }        // The Exchange Version (None = not an Exchange user)
        UserPathTypeEnum  PathType            { get; }        // The type of the data in the Path property

        ILdapCredentials  Credentials         { get; set; }   // Valid Credentials for the ADsPath, may be blank to use current (or loop-back) credentials
        /// <summary>
        /// How this value is read depends on PathType, so the two must be set together.
        /// </summary>
        string            Path                { get; set; }   // ADSPath for ADSI, depends on PathType:
                                                              // .AdsPath, .LdapPath -> the AD Path, .WmiPath -> the Policy id.
        string            Filter              { get; set; }   // AD Filter to be used in addition to PATH, used for AlbeNix community rules.
        PathScopeEnum     PathScope           { get; set; }   // Objects to return when path is defined

        UserOptionsEnum   Options             { get; set; }   // Options associated with this rule

        IUserModification Created             { get; }
        IUserModification LastModified        { get; }

        /// <summary>
        /// Each call resolves against the directory or service again. The Google Apps and Office
        /// 365 options are only needed for rules of those types.
        /// </summary>
        List<IRuleUser>   ResolveAll(IGoogleAppsOptions gaoptions, IOffice365Options ofoptions);
        List<IRuleUser>   ResolveAllAD();
        List<IRuleUser>   ResolveAllGoogleApps(IGoogleAppsOptions options);
        List<IRuleUser>   ResolveAllOffice365(IOffice365Options options);
        ILdapObject       GetLdapObject();

        ISerializableRuleUser ToSerializableRuleUser();
        
        /// <summary>
        /// Expands delegates from Active Directory only. There is no cloud version.
        /// </summary>
        List<IRuleUser>   ResolveAllDelegatesAD();
        
        string GetDirectoryProperty(string name);
        /// <summary>
        /// Same lookup as the one-argument overload, but with component options added.
        /// </summary>
        string GetDirectoryProperty(string name, IComponentOptions options);
        string GetManagerProperty(string name);
        /// <summary>
        /// Returns raw bytes, such as a photo, instead of a string value.
        /// </summary>
        byte[] GetImageProperty(string name);

        Dictionary<string, object> Properties { get; }

        string DebugMessage { get; }
    }
}
