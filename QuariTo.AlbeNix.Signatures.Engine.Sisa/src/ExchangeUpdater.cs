/*
 * Writes a user's OWA signature, and optionally the compose font, into their Exchange mailbox,
 * picking the mechanism by Exchange version. Exchange 2000/2003 and 2007 go through the Exch
 * wrapper classes, while 2010 uses EWS with impersonation to edit the OWA.UserOptions
 * configuration at the mailbox root. For 2010 the EWS endpoint is resolved once per account name,
 * from the override URL, from Autodiscover or from a localhost fallback, and is kept in a static
 * cache shared by every instance in the process. Errors come back as a false result plus a text
 * message rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Exch = QuariTo.Exchange;
using Comm = QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Engine.Sisa
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another AppDomain use an instance through a
    /// remoting proxy.
    /// </summary>
    public class ExchangeUpdater : MarshalByRefObject
    {
        /// <summary>
        /// Keyed by account name and only ever added to, so an endpoint resolved once is reused for
        /// the life of the process.
        /// </summary>
        private static Dictionary<string, Uri> urlCache = new Dictionary<string, Uri>();

        public ExchangeUpdater()
        {
        }

        /// <summary>
        /// Returning null gives the remoting object an unlimited lease, so its proxy does not
        /// expire while idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Returns true when the version's steps finish. A version with no case here does nothing
        /// and also returns true.
        /// </summary>
        public bool Update(Comm.ISerializableRuleUser user, Comm.ISerializableTemplate template, Comm.ExchangeVersionEnum exchangeVersion, List<string> overrideDomainNames, string overrideEWSUrl, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                switch (exchangeVersion)
                {
                    case Comm.ExchangeVersionEnum.Exchange2000:
                    case Comm.ExchangeVersionEnum.Exchange2003:
                        using (Exch.Exchange2003 exch = new Exch.Exchange2003(user.EmailAddress))
                        {
                            // A null or empty override leaves the wrapper's own domain names in
                            // place.
                            if (overrideDomainNames != null && overrideDomainNames.Count > 0)
                                exch.DomainNames = overrideDomainNames;
                            exch.EmailAlias = user.EmailAlias;

                            // The OWA font is changed only for the Default font option. Any other
                            // option leaves the mailbox font as it is.
                            if (template.FontOptions == Comm.TemplateFontOptionsEnum.Default)
                                exch.SetOWAFont(template.Font, template.FontColor);

                            switch (template.Format)
                            {
                                case Comm.TemplateFormatEnum.Html:
                                    exch.SetOWASignature(template.Html, Exch.SignatureFormat.Html);
                                    break;
                                case Comm.TemplateFormatEnum.PlainText:
                                    exch.SetOWASignature(template.Plain, Exch.SignatureFormat.PlainText);
                                    break;
                                // HtmlAndRtf has no RTF path, so it is handled like
                                // HtmlAndPlainText: the HTML signature is written first, then the
                                // plain one.
                                case Comm.TemplateFormatEnum.HtmlAndPlainText:
                                case Comm.TemplateFormatEnum.HtmlAndRtf:
                                    exch.SetOWASignature(template.Html, Exch.SignatureFormat.Html);
                                    exch.SetOWASignature(template.Plain, Exch.SignatureFormat.PlainText);
                                    break;
                            }
                        }
                        break;

                    // Same steps as the 2000/2003 branch, but through the 2007 wrapper.
                    case Comm.ExchangeVersionEnum.Exchange2007:
                        using (Exch.Exchange2007 exch = new Exch.Exchange2007(user.EmailAddress))
                        {
                            if (overrideDomainNames != null && overrideDomainNames.Count > 0)
                                exch.DomainNames = overrideDomainNames;
                            exch.EmailAlias = user.EmailAlias;

                            if (template.FontOptions == Comm.TemplateFontOptionsEnum.Default)
                                exch.SetOWAFont(template.Font, template.FontColor);

                            switch (template.Format)
                            {
                                case Comm.TemplateFormatEnum.Html:
                                    exch.SetOWASignature(template.Html, Exch.SignatureFormat.Html);
                                    break;
                                case Comm.TemplateFormatEnum.PlainText:
                                    exch.SetOWASignature(template.Plain, Exch.SignatureFormat.PlainText);
                                    break;
                                case Comm.TemplateFormatEnum.HtmlAndPlainText:
                                case Comm.TemplateFormatEnum.HtmlAndRtf:
                                    exch.SetOWASignature(template.Html, Exch.SignatureFormat.Html);
                                    exch.SetOWASignature(template.Plain, Exch.SignatureFormat.PlainText);
                                    break;
                            }
                        }
                        break;

                    case Comm.ExchangeVersionEnum.Exchange2010:
                        // This branch ignores overrideDomainNames and EmailAlias, and it writes
                        // both HTML and plain text whatever the template format.
                        Update2010(user, template, overrideEWSUrl);
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                // ToString keeps the exception type and stack trace, not just the message.
                errorMessage = ex.ToString();
                return false;
            }
        }

        private void Update2010(Comm.ISerializableRuleUser user, Comm.ISerializableTemplate template, string overrideEWSUrl)
        {
            // The override URL and Autodiscover are consulted only on the first call for an
            // account. Later calls use the cached entry.
            if (!urlCache.ContainsKey(user.AccountName))
            {
                if (!string.IsNullOrEmpty(overrideEWSUrl))
                {
                    // A malformed override is swallowed and leaves no cache entry, so the indexer
                    // below throws and Update returns false.
                    try { urlCache.Add(user.AccountName, new Uri(overrideEWSUrl)); }
                    catch { }
                }
                else
                {
                    try
                    {
                        // Autodiscover asks only for the internal EWS URL of the user's address.
                        Microsoft.Exchange.WebServices.Autodiscover.AutodiscoverService discoverService = new Microsoft.Exchange.WebServices.Autodiscover.AutodiscoverService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010_SP1);
                        List<Microsoft.Exchange.WebServices.Autodiscover.UserSettingName> namesList = new List<Microsoft.Exchange.WebServices.Autodiscover.UserSettingName>();
                        namesList.Add(Microsoft.Exchange.WebServices.Autodiscover.UserSettingName.InternalEwsUrl);
                        Microsoft.Exchange.WebServices.Autodiscover.GetUserSettingsResponse discoverResponse = discoverService.GetUserSettings(user.EmailAddress, namesList.ToArray());
                        // A missing or non-string setting is swallowed here and leaves the account
                        // uncached.
                        try { urlCache.Add(user.AccountName, new Uri((string)discoverResponse.Settings[Microsoft.Exchange.WebServices.Autodiscover.UserSettingName.InternalEwsUrl])); }
                        catch { }
                    }
                    catch
                    {
                        // If Autodiscover itself throws, the local endpoint is cached instead, so
                        // later calls for this account skip Autodiscover.
                        try { urlCache.Add(user.AccountName, new Uri("https://localhost/EWS/exchange.asmx")); }
                        catch { }
                    }
                }
            }

            Microsoft.Exchange.WebServices.Data.ExchangeService service = new Microsoft.Exchange.WebServices.Data.ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010);
            service.Url = urlCache[user.AccountName];
            // Requests act as the user, identified by SMTP address, so the connecting account
            // needs EWS impersonation rights.
            service.ImpersonatedUserId = new Microsoft.Exchange.WebServices.Data.ImpersonatedUserId(Microsoft.Exchange.WebServices.Data.ConnectingIdType.SmtpAddress, user.EmailAddress);
            Microsoft.Exchange.WebServices.Data.Folder folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(service, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Root);
            // Loading all properties brings in the existing dictionary, so only the keys set below
            // change.
            Microsoft.Exchange.WebServices.Data.UserConfiguration config = Microsoft.Exchange.WebServices.Data.UserConfiguration.Bind(service, "OWA.UserOptions", folder.Id, Microsoft.Exchange.WebServices.Data.UserConfigurationProperties.All);

            // Enables automatic insertion of the signature in new messages.
            config.Dictionary["autoaddsignature"] = true;
            config.Dictionary["signaturehtml"] = template.Html;
            config.Dictionary["signaturetext"] = template.Plain;

            if (template.FontOptions == Comm.TemplateFontOptionsEnum.Default)
            {
                config.Dictionary["composefontname"] = template.Font.Name;
                // The FontUtils helpers turn the .NET font size, style and colour into the values
                // OWA stores.
                config.Dictionary["composefontsize"] = Exch.FontUtils.GetOWAHtmlFontSize(template.Font.Size);
                config.Dictionary["composefontflags"] = Exch.FontUtils.GetOWAFontFlags(template.Font.Style);
                config.Dictionary["composefontcolor"] = Exch.FontUtils.GetOWAFontColor(template.FontColor);
            }

            // Nothing reaches the mailbox until this call. An exception here propagates to
            // Update's catch.
            config.Update();
        }
    }
}
