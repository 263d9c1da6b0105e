/*
 * Writes a signature template into a mailbox's Outlook Web App options through Exchange Web
 * Services. Update first settles the EWS endpoint for the user, from a configured override list or
 * else from Office 365 autodiscover, and keeps it in a static cache keyed by account name that
 * later calls reuse. It then impersonates the user by SMTP address and binds the OWA.UserOptions
 * configuration object under the mailbox root, creating one if binding fails. It upserts the
 * signature and optional font entries through SetDictionaryProperty, then saves or updates the
 * object. Any exception is logged and reported as a false result carrying the exception text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using QuariTo.Logging;
using QuariTo.Exchange;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using Microsoft.Exchange.WebServices.Autodiscover;

namespace QuariTo.AlbeNix.Signatures.Engine.Office365
{
    public static class Office365Updater
    {
        /// <summary>
        /// Shared by every call for the life of the process and keyed by the account name as given,
        /// not lowercased. An entry here lets Update skip autodiscover for that account.
        /// </summary>
        static Dictionary<string, Uri> urlCache = new Dictionary<string, Uri>();

        /// <summary>
        /// Returns true once the options object is written; errorMessage stays empty then and holds
        /// the full exception text on false. options.Credentials serves both autodiscover and the
        /// impersonating EWS session, so that account needs impersonation rights on the mailbox.
        /// </summary>
        public static bool Update(Log log, ISerializableRuleUser user, ISerializableTemplate template, IOffice365Options options, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // Override keys are looked up in lowercase, tried as account name, then display
                // name, then email address, and the first match wins. A match overwrites any
                // cached URL on every call, so an override always beats a URL found earlier by
                // autodiscover.
                if (CommonSettings.Office365.Office365AutodiscoverOverrideList.ContainsKey(user.AccountName.ToLower()))
                {
                    urlCache[user.AccountName] = new Uri(CommonSettings.Office365.Office365AutodiscoverOverrideList[user.AccountName.ToLower()]);
                    log.DebugFormat("EWS URL for user '{0}' is '{1}' (Auto-discover override list)", user.Name, urlCache[user.AccountName]);
                }
                else if (CommonSettings.Office365.Office365AutodiscoverOverrideList.ContainsKey(user.Name.ToLower()))
                {
                    urlCache[user.AccountName] = new Uri(CommonSettings.Office365.Office365AutodiscoverOverrideList[user.Name.ToLower()]);
                    log.DebugFormat("EWS URL for user '{0}' is '{1}' (Auto-discover override list)", user.Name, urlCache[user.AccountName]);
                }
                else if (CommonSettings.Office365.Office365AutodiscoverOverrideList.ContainsKey(user.EmailAddress.ToLower()))
                {
                    urlCache[user.AccountName] = new Uri(CommonSettings.Office365.Office365AutodiscoverOverrideList[user.EmailAddress.ToLower()]);
                    log.DebugFormat("EWS URL for user '{0}' is '{1}' (Auto-discover override list)", user.Name, urlCache[user.AccountName]);
                }
                
                if (!urlCache.ContainsKey(user.AccountName))
                {
                    log.DebugFormat("Auto-decting EWS URL for user '{0}'{1}...", user.Name, CommonSettings.Office365.EWSProxy != null ? " (Using Proxy)" : "");
                    // Reached only when neither the override list nor an earlier call supplied a
                    // URL. Only the InternalEwsUrl setting is requested for the user's email
                    // address.
                    AutodiscoverService autoSvc = new AutodiscoverService("autodiscover-s.outlook.com", ExchangeVersion.Exchange2010_SP1);

                    autoSvc.Credentials = new System.Net.NetworkCredential(options.Credentials.UserName, options.Credentials.Password);
                    if (CommonSettings.Office365.EWSProxy != null)
                    {
                        autoSvc.WebProxy = CommonSettings.Office365.EWSProxy;
                    }

                    List<UserSettingName> userSettingNames = new List<UserSettingName>();
                    userSettingNames.Add(UserSettingName.InternalEwsUrl);
                   

                    GetUserSettingsResponse userSettings = autoSvc.GetUserSettings(user.EmailAddress, userSettingNames.ToArray());
                    try
                    {
                        // If the response lacks the setting or its value is not a valid URI, the
                        // exception is swallowed and nothing is cached.
                        urlCache.Add(user.AccountName, new Uri((string)userSettings.Settings[UserSettingName.InternalEwsUrl]));
                    }
                    catch
                    {

                    }
                    log.DebugFormat("EWS URL for user '{0}' is '{1}'", user.Name, urlCache[user.AccountName]);
                }
                if (!urlCache.ContainsKey(user.AccountName))
                {
                    throw new Exception("No Office 365 URL found (Verify that the user has an Office 365 account)");
                }
                ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                service.Credentials = new System.Net.NetworkCredential(options.Credentials.UserName, options.Credentials.Password);
                if (CommonSettings.Office365.EWSProxy != null)
                {
                    log.DebugFormat("Using proxy...");
                    service.WebProxy = CommonSettings.Office365.EWSProxy;
                }
                log.DebugFormat("Impersonating '{0}'...", user.EmailAddress);                
                service.ImpersonatedUserId = new ImpersonatedUserId(ConnectingIdType.SmtpAddress, user.EmailAddress);
                service.Url = urlCache[user.AccountName];
                // The OWA options object is a user configuration item in the mailbox root, so the
                // root folder id is needed both to bind it and to save a new one.
                Folder rootfolder = Folder.Bind(service, WellKnownFolderName.Root);
                UserConfiguration userconfig = null;
                bool createObject = false;
                try
                {
                    // Any bind failure, not only a missing object, is treated as absent;
                    // createObject then switches the final write from Update to Save.
                    userconfig = UserConfiguration.Bind(service, "OWA.UserOptions", rootfolder.Id, UserConfigurationProperties.All);
                }
                catch (Exception e)
                {
                    log.Warn(string.Format("Failed to bind to OWA.UserOptions for user '{0}'. Atempting to create object...", user.Name), e);
                    userconfig = new UserConfiguration(service);
                    createObject = true;
                }

                SetDictionaryProperty(userconfig.Dictionary, "autoaddsignature", true);
                SetDictionaryProperty(userconfig.Dictionary, "signaturehtml", template.Html);
                SetDictionaryProperty(userconfig.Dictionary, "signaturetext", template.Plain);
                // Compose font entries change only for templates with a specific font; otherwise
                // the mailbox keeps its existing font settings.
                if (template.FontOptions == TemplateFontOptionsEnum.Specific)
                {
                    SetDictionaryProperty(userconfig.Dictionary, "composefontname", template.Font.Name);
                    SetDictionaryProperty(userconfig.Dictionary, "composefontsize", FontUtils.GetOWAHtmlFontSize(template.Font.Size));
                    SetDictionaryProperty(userconfig.Dictionary, "composefontflags", FontUtils.GetOWAFontFlags(template.Font.Style));
                    SetDictionaryProperty(userconfig.Dictionary, "composefontcolor", FontUtils.GetOWAFontColor(template.FontColor));
                }

                // A new object must be saved under its name and parent folder, while a bound one
                // is written back in place.
                if (createObject)
                {
                    userconfig.Save("OWA.UserOptions", rootfolder.Id);
                }
                else
                {
                    userconfig.Update();
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error(string.Format("Failed to update Office365 signature for user '{0}'.", user.Name), e);
                errorMessage = e.ToString();
            }
            return false;
        }

        /// <summary>
        /// Overwrites an existing key and adds a missing one, so the same calls work on a freshly
        /// created dictionary and on one bound from the mailbox.
        /// </summary>
        private static void SetDictionaryProperty(UserConfigurationDictionary dic, string name, object val)
        {
            if (dic.ContainsKey(name))
            {
                dic[name] = val;
            }
            else
            {
                dic.Add(name, val);
            }
        }
    }
}
