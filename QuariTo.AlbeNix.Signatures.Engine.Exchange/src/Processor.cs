/*
 * Runs a background worker that, in repeated passes, applies Exchange signature rules to the mail
 * users of every installation on this computer that holds an Exchange license. Init builds the
 * licensed installation list and starts the worker, Shutdown stops it, and Reload clears license
 * caches before restarting. Each pass resolves each due rule's users through AD, filters and
 * de-duplicates them, and checks the running distinct-address count against the license. It then
 * renders the rule's template per user, optionally emails changed signatures, and pushes the
 * result to a remote updater. Registry values can override the updater host, the Exchange version,
 * the domain list and the EWS URL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Globalization;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.AlbeNix.Signatures.Engine.Licensing;
using QuariTo.AlbeNix.Signatures.Engine.SystemEvents;
using QuariTo.AlbeNix.Signatures.Engine.Sisa;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Signatures.Engine.Exchange
{
    /// <summary>
    /// Remoting-exposed engine processor; one instance owns a single worker thread, and Shutdown
    /// must run before Init is called again.
    /// </summary>
    public class Processor : MarshalByRefObject, IRemoteObjectShutdown, IEngineProcessor
    {
        /// <summary>
        /// The local computer taken from the settings; its product type and name are reused when
        /// connecting to the event history list.
        /// </summary>
        IComputer                       _localComputer;
        Log                             _log;
        IDataSessionManager             _dsm;
        /// <summary>
        /// The worker thread reads this flag at many points; any value other than Running makes it
        /// finish its current step and exit.
        /// </summary>
        ProcessorEngineStateEnum        _state;
        Thread                          _workerThread;
        /// <summary>
        /// Only installations that held a valid Exchange license when Init last ran; rebuilt on
        /// each Init.
        /// </summary>
        List<IInstallation>             _instances;
        /// <summary>
        /// Distinct email addresses seen across every rule and installation since construction; the
        /// license check is given its size, and nothing here removes entries.
        /// </summary>
        List<string>                    _overlicensingEmailAddressList;
        /// <summary>
        /// Created once in the constructor and kept across Reload, unlike the installation list and
        /// the thread.
        /// </summary>
        SignatureEmailer                _signatureEmailer;

        //--------------------------------------------------------------------------------------
        public Processor(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
            // The product type is parsed from its settings name, so a name with no matching
            // ProductTypeEnum member makes Enum.Parse throw and the constructor fail.
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), CommonSettings.Default.ProductTypeName), CommonSettings.Default.LocalComputerName, 0);
            _signatureEmailer = new SignatureEmailer(_log, _dsm, AlbeNixComponentEnum.Exchange.ToString());
            _overlicensingEmailAddressList = new List<string>();
            // Init starts the worker thread, so processing begins as soon as the object is
            // constructed.
            Init();
        }

        //--------------------------------------------------------------------------------------
        public override object InitializeLifetimeService()
        {
            // A null lease means the remoting infrastructure never expires this object, so it
            // stays reachable until its application domain is unloaded.
            return null;
        }

        //--------------------------------------------------------------------------------------
        public void Init()
        {
            _instances = new List<IInstallation>();
            using (TableInstallation tableInstallation = new TableInstallation(_localComputer, _dsm))
            {
                // Each installation on the local computer is checked separately; only those
                // passing the license test are processed by the worker.
                foreach (IInstallation instance in tableInstallation.Installations)
                {
                    // Check Installation has an Exchange License
                    using (TableLicense tableLicense = new TableLicense(instance, _dsm))
                    {
                        if (tableLicense.LicenseExists(AlbeNixComponentEnum.Exchange))
                        {
                            _instances.Add(instance);
                        }
                        else
                        {
                            // No valid Exchange License found. Is there an expired license?                            
                            _log.InfoFormat("No Exchange license found for instance {0} ({1})", instance.Name, instance.Id);
                            // Unlicensed installations are skipped either way; an expired license
                            // only adds a notification evaluation for that installation.
                            if (tableLicense.ExpiredLicenseExists(AlbeNixComponentEnum.Exchange))
                            {
                                SystemNotifciations systemNotifications = new SystemNotifciations(_log, _dsm, instance);
                                systemNotifications.EvalExpired(AlbeNixComponentEnum.Exchange);
                            }
                        }
                    }
                }
            }
            // Start processor thread
            _state = ProcessorEngineStateEnum.Running;
            _workerThread = new Thread(new ThreadStart(ProcessThread));
            _workerThread.Name = "EXCHANGE";
            _workerThread.Start();

        }

        //--------------------------------------------------------------------------------------
        public void Shutdown()
        {
            _state = ProcessorEngineStateEnum.Stopped;
            // The worker checks the state at least once a second while sleeping, but a remote
            // update in progress can keep it busy; after 30 seconds it is aborted.
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                _workerThread.Abort();
            }
        }

        //--------------------------------------------------------------------------------------
        public void Reload()
        {
            // Only installations currently in the list, that is, licensed ones, have their license
            // cache flushed before the restart.
            foreach (IInstallation instance in _instances)
            {
                using (TableLicense tableLicense = new TableLicense(instance, _dsm))
                {
                    tableLicense.FlushObjectCache();
                }
            }
            // Shutdown must come before Init, since Init replaces the thread field and would
            // otherwise start a second worker alongside the first.
            Shutdown();
            Init();
        }

        //--------------------------------------------------------------------------------------
        private void ProcessThread()
        {
            _log.Info("Processor thread started");

            do
            {
                try
                {
                    foreach (IInstallation instance in _instances)
                    {
                        using (TableRule tblRule = new TableRule(instance, _dsm))
                        {
                            // The rule cache is flushed on each pass so that rule edits and run
                            // requests made since the last pass are read again.
                            tblRule.FlushCache();
                            // Get all Exchange rules
                            foreach (IRule rule in tblRule.GetRuleByType(RuleTypeEnum.Exchange))
                            {
                                bool scheduled = false;
                                // Check if rule is means that it needs to be executed
                                if (rule.Enabled && tblRule.RunRuleNow(rule, out scheduled))
                                {
                                    _log.InfoFormat("Running rule '{0}'", rule.Name);
                                    IEventListEx ehl = null;
                                    try
                                    {
                                        // The event history list is reached over remoting on the
                                        // local computer at the configured remote port; a failure
                                        // leaves it null, which only disables event recording.
                                        ehl = (IEventListEx)RemoteUtils.Connect(new Data.Common.Computer(_localComputer.ProductType, _localComputer.Name, CommonSettings.Default.RemotePort), typeof(Events.EventListEx), CommonSettings.Default.UseNetSecurity);
                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error("Failed to connect to event history list", ex);
                                        ehl = null;
                                    }

                                    using (TableRuleUser tableRuleUser = new TableRuleUser(tblRule))
                                    {
                                        // Resolve all emailaddresses to their current AD accounts
                                        List<IRuleUser> resolvedRuleUsers = new List<IRuleUser>();
                                        try
                                        {
                                            // Each configured rule user can expand to several AD
                                            // entries, for example a group expanding to its
                                            // members.
                                            foreach (IRuleUser ruleUser in tableRuleUser.RuleUsers(rule))
                                            {
                                                foreach (IRuleUser resolvedRuleUser in ruleUser.ResolveAllAD())
                                                {
                                                    // exclude rule users without email address, account name or name
                                                    if ((!String.IsNullOrEmpty(resolvedRuleUser.EmailAddress)) && (!String.IsNullOrEmpty(resolvedRuleUser.AccountName)) && (!String.IsNullOrEmpty(resolvedRuleUser.Name)))
                                                    {
                                                        // Check that mailbox and accountname are not SystemMailbox
                                                        if (!resolvedRuleUser.Name.StartsWith("SystemMailbox{"))
                                                        {
                                                            // Remove duplicate entries
                                                            TableRuleUser.FindRuleUser findRuleUser = new TableRuleUser.FindRuleUser(resolvedRuleUser);
                                                            // An entry is added only if the FindRuleUser
                                                            // predicate matches nothing already collected, so
                                                            // overlapping groups yield each user once.
                                                            if (resolvedRuleUsers.Find(findRuleUser.FindRuleUserPredicate) == null)
                                                            {
                                                                resolvedRuleUsers.Add(resolvedRuleUser);
                                                            }
                                                            // Counted for licensing even when the entry was a
                                                            // duplicate within this rule; the address list spans
                                                            // all rules, so a user in two rules counts once.
                                                            if (!_overlicensingEmailAddressList.Contains(resolvedRuleUser.EmailAddress))
                                                            {
                                                                _overlicensingEmailAddressList.Add(resolvedRuleUser.EmailAddress);
                                                            }
                                                        }
                                                    }
                                                    // Stopping breaks out of both resolution loops, but
                                                    // the partial list still goes through the license
                                                    // check and the update loop below.
                                                    if (_state != ProcessorEngineStateEnum.Running)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (_state != ProcessorEngineStateEnum.Running)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A resolution failure is logged and processing
                                            // continues with whichever users were resolved before
                                            // it.
                                            _log.Error(String.Format("Failed to resolve one or more rule users for rule '{0}'.", rule.Name), ex);
                                        }
                                        LicenseChecker licenseChecker = new LicenseChecker(_log, _dsm, instance);
                                        // 1. Check overlicensed
                                        if (licenseChecker.CheckLicense(AlbeNixComponentEnum.Exchange, _overlicensingEmailAddressList.Count) == LicenseCheckResultEnum.Overlicensed)
                                        {
                                            resolvedRuleUsers.Clear();
                                        }
                                        // Each user is handled in its own try block, so one
                                        // failure is logged and recorded without stopping the
                                        // remaining users.
                                        foreach (IRuleUser ruleUser in resolvedRuleUsers)
                                        {
                                            try
                                            {
                                                ExchangeVersionEnum ev;
                                                // A recognised registry override applies one
                                                // Exchange version to every user; otherwise each
                                                // user's own version is used.
                                                if (OverrideExchangeVersion != ExchangeVersionEnum.NoVersion)
                                                {
                                                    ev = OverrideExchangeVersion;
                                                }
                                                else
                                                {
                                                    ev = ruleUser.ExchangeVersion;
                                                }

                                                _log.DebugFormat("Assigning signature '{0}' to '{1}/{2}/{3}'", rule.NewTemplate.Name, ruleUser.Name, ruleUser.EmailAddress, ev);
                                                // create a serialisable templat that can be sent to the Sisa agent
                                                ISerializableTemplate serializableTemplate = 
                                                    rule.NewTemplate.ToSerializableTemplate(
                                                        true, 
                                                        _log, 
                                                        new TableMergeField(tableRuleUser), 
                                                        ruleUser, 
                                                        null, 
                                                        false, 
                                                        null, 
                                                        SystemParameters.GetSystemParameter<CultureInfo>(_dsm, instance, "SYS_FIELDS_USE_CULTURE", null));
                                                
                                                // test the changes so that emails are not sent out on trivial changes
                                                if (rule.UpdateSettingsEx != null)
                                                {
                                                    // send welcome/update emails
                                                    if (rule.UpdateSettingsEx.EmailSignature)
                                                    {
                                                        // Only a change in the plain-text rendering triggers
                                                        // an email, so re-running a rule with an unchanged
                                                        // signature sends nothing.
                                                        if (_signatureEmailer.SignatureHasChanged(ruleUser, serializableTemplate.Plain))
                                                        {
                                                            // send out email
                                                            _signatureEmailer.SendEmail(instance, rule, ruleUser, serializableTemplate.Plain);
                                                        }
                                                        else
                                                        {
                                                            _log.DebugFormat("Signature identical to previous. Skipping email.");
                                                        }
                                                    }
                                                }
                                                // The rendered HTML is logged when
                                                // SYS_DEBUG_SHOW_SIGNATURE is set, and also when it
                                                // is absent, since the default passed is true.
                                                if (SystemParameters.GetSystemParameter(_dsm, instance, "SYS_DEBUG_SHOW_SIGNATURE", true))
                                                {
                                                    _log.DebugFormat("Signature:{0}", serializableTemplate.Html);
                                                }

                                                // The connection is made again for each user, and
                                                // SisaComputer reads the registry on every access,
                                                // so host or port changes take effect on the next
                                                // user.
                                                ExchangeUpdater Updater = (ExchangeUpdater) RemoteUtils.Connect(SisaComputer, typeof(ExchangeUpdater), CommonSettings.Default.UseNetSecurity);

                                                string error = "";
                                                // A false result carries the updater's error text;
                                                // throwing it routes the failure into the per-user
                                                // catch below, which logs it and records an error
                                                // event.
                                                if (!Updater.Update(ruleUser.ToSerializableRuleUser(), serializableTemplate, ev, OverrideDomainList, OverrideEWSUrl,  out error))
                                                {
                                                    throw new Exception(error);
                                                }

                                                _log.InfoFormat("Rule '{0}' applied for user '{1}'.", rule.Name, ruleUser.Name);

                                                // Log event in event history
                                                if (ehl != null)
                                                {
                                                    try
                                                    {
                                                        ehl.Add(instance.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OWA_UPDATE", rule.Name, ruleUser.Name), null, Guid.NewGuid());
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        _log.Error("Failed to record event history entry", ex);
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Do not abort for a single user, log it
                                                _log.Error(String.Format("Failed to assign signature for user '{0}'.", ruleUser.Name), ex);

                                                // Log event in event history
                                                if (ehl != null)
                                                {
                                                    try
                                                    {
                                                        // The error event holds the short message in its
                                                        // text and the full exception, including the stack
                                                        // trace, as Unicode bytes in its data field.
                                                        ehl.Add(instance.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Error, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OWA_UPDATE_ERROR", rule.Name, ruleUser.Name, ex.Message), Encoding.Unicode.GetBytes(ex.ToString()), Guid.NewGuid());
                                                    }
                                                    catch (Exception ex2)
                                                    {
                                                        _log.Error("Failed to record event history entry", ex2);
                                                    }
                                                }
                                            }
                                            // When stopping, at most the user currently in
                                            // progress is finished before the loop ends.
                                            if (_state != ProcessorEngineStateEnum.Running)
                                            {
                                                break;
                                            }
                                        }
                                        // Only scheduled runs record a last-run time; manual runs
                                        // leave the schedule unchanged, and a scheduled run
                                        // records it even if users were skipped or failed.
                                        if (scheduled)
                                        {
                                            tblRule.UpdateRuleLastRun(rule, DateTime.Now);
                                        }
                                        // The completion line is logged even when the user list
                                        // was emptied by the license check or updates failed.
                                        _log.InfoFormat("Rule '{0}' completed ({1})", rule.Name, ((scheduled) ? "SCHEDULED" : "MANUAL"));
                                    }
                                }
                            }
                        }
                        if (_state != ProcessorEngineStateEnum.Running)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception escaping the per-rule handling ends the current pass for all
                    // remaining installations; the next pass begins after the usual pause.
                    _log.Error("Exception in processor thread", ex);
                }
                // Sleep for a while
                DateTime stopTime = DateTime.Now.Add(CommonSettings.Default.EngineProcessorThreadPause);
                while ((DateTime.Now < stopTime) && (_state == ProcessorEngineStateEnum.Running))
                {
                    Thread.Sleep(1000);
                }
            } while (_state == ProcessorEngineStateEnum.Running);

            _log.Info("Processor thread stopped");
        }

        //--------------------------------------------------------------------------------------
        private IComputer SisaComputer
        {
            get
            {
                // The updater host and port come from the SisaOverrideExchangeServer and SisaPort
                // registry values, falling back to built-in defaults when either is absent.
                return new Data.Common.Computer(ProductTypeEnum.Exchange, RegistryAccess.GetLMValue(ProductTypeEnum.Exchange, "SisaOverrideExchangeServer", "127.0.0.1"), RegistryAccess.GetLMValue(ProductTypeEnum.Exchange, "SisaPort", 8031));
            }
        }

        //--------------------------------------------------------------------------------------
        ExchangeVersionEnum OverrideExchangeVersion
        {
            get
            {
                // Values such as 2007 or MSOL map to a version; an empty value, or any value not
                // listed below such as 2013, gives NoVersion, so each user's own version is used.
                string sExchVersion = RegistryAccess.GetLMValue(ProductTypeEnum.Exchange, "SisaExchangeVersion", "");
                if (!String.IsNullOrEmpty(sExchVersion))
                {
                    switch (sExchVersion)
                    {
                        case "2000":
                            return ExchangeVersionEnum.Exch2000;
                        case "2003":
                            return ExchangeVersionEnum.Exch2003;
                        case "2007":
                            return ExchangeVersionEnum.Exch2007;
                        case "2010":
                            return ExchangeVersionEnum.Exch2010;
                        case "MSOL":
                            return ExchangeVersionEnum.ExchMSOL;
                    }
                }
                return ExchangeVersionEnum.NoVersion;
            }
        }

        //--------------------------------------------------------------------------------------
        List<string> OverrideDomainList
        {
            get
            {
                List<string> domainList = new List<string>();
                // Domains are separated by pipes and empty parts are skipped, so a|b||c gives a, b
                // and c; an empty or absent value gives an empty list rather than null.
                string list = RegistryAccess.GetLMValue(ProductTypeEnum.Exchange, "SisaDomainOverride", "");
                if (!String.IsNullOrEmpty(list))
                {
                    foreach (string domain in list.Split('|'))
                    {
                        if (!String.IsNullOrEmpty(domain))
                        {
                            domainList.Add(domain);
                        }
                    }
                }
                return domainList;
            }
        }

        //--------------------------------------------------------------------------------------
        string OverrideEWSUrl
        {
            get
            {
                // This reads the same registry value as SisaComputer, so a single override names
                // both the updater host and the Exchange server.
                string exchangeServer = RegistryAccess.GetLMValue(ProductTypeEnum.Exchange, "SisaOverrideExchangeServer", "");
                if (!String.IsNullOrEmpty(exchangeServer))
                {
                    // The override is turned into an HTTPS address for the EWS endpoint path on
                    // that host; with no override an empty string is passed on to the updater.
                    return String.Format("https://{0}/EWS/exchange.asmx", exchangeServer);
                }
                return "";
            }
        }
    }

}
