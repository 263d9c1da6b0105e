/*
 * Runs the Outlook signature engine: a background thread works out which signature templates apply
 * to which users, and remote callers fetch and confirm those signatures. Init loads the
 * installations that hold an Outlook licence, starts the worker thread and, if enabled, opens WCF
 * SOAP and REST endpoints. On each pass, ProcessThread runs due rules, resolves their users and
 * renders templates into _pendingUpdates, keyed by rule user. GetClientUpdates and
 * ConfirmClientUpdated find a caller's rule user through GetRuleUser and read or confirm its entry
 * under _pendingUpdatesLock. Reload and Shutdown stop the thread by setting _state, and Init
 * rebuilds all per-run state.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Events;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Engine.SystemEvents;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Profiles;
using QuariTo.AlbeNix.Signatures.Engine.Licensing;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Data;
using IJobOptions = QuariTo.AlbeNix.Signatures.Data.Common.IComponentOptions;


namespace QuariTo.AlbeNix.Signatures.Engine.Outlook
{
    /// <summary>
    /// Processor for Outlook
    /// </summary>
    public class Processor : MarshalByRefObject, IClientAccess, IRemoteObjectShutdown, IEngineProcessor
    {
        #region Private Member Variables
        /// <summary>
        /// Local computer, used for connecting to event list
        /// </summary>
        private IComputer _localComputer = null;

        /// <summary>
        /// Logger
        /// </summary>
        private Log _log = null;

        /// <summary>
        /// Data session manager, used for connecting to the database
        /// </summary>
        private IDataSessionManager _dsm = null;

        /// <summary>
        /// Engine state
        /// </summary>
        private ProcessorEngineStateEnum _state;

        /// <summary>
        /// Worker thread, used to process rule updates
        /// </summary>
        private Thread _workerThread;

        /// <summary>
        /// List of all instances
        /// </summary>
        private List<IInstallation> _instances;

        /// <summary>
        /// List of pending signature updates
        /// </summary>
        private Dictionary<IRuleUser, IClientUpdate> _pendingUpdates;

        /// <summary>
        /// Guards access to the pending updates list and the rule user cache
        /// </summary>
        private readonly object _pendingUpdatesLock = new object();

        /// <summary>
        /// Cache of rule users
        /// </summary>
        private Dictionary<string, IRuleUser> _ruleUserCache;

        /// <summary>
        /// WCF host for external access
        /// </summary>
        ServiceHost _wcfHost;

        /// <summary>
        /// List of email addresses which are currently stamped (for overlicensing)
        /// </summary>
        private List<string> _overlicensingEmailAddressList;

        /// <summary>
        /// Signature emailer object
        /// </summary>
        private Engine.Common.SignatureEmailer _signatureEmailer;
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new processor object
        /// </summary>
        /// <param name="log"></param>
        /// <param name="dsm"></param>
        public Processor(Log log, IDataSessionManager dsm)
        {
            // The log and data session manager are stored before anything else, because Init,
            // which runs at the end of this constructor, uses both at once.
            _log = log;
            _dsm = dsm;
            // Enum.Parse throws if the configured product type name does not match a
            // ProductTypeEnum member, so a bad setting stops construction. Port 0 is used for this
            // local identity; remote connections later build a new Computer with the remote port.
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), CommonSettings.Default.ProductTypeName), CommonSettings.Default.LocalComputerName, 0);
            // The emailer is given the Outlook component name as a string, so the work it does is
            // tagged with that component.
            _signatureEmailer = new SignatureEmailer(_log, _dsm, AlbeNixComponentEnum.Outlook.ToString());
            // The list is created only here, so the addresses it collects persist across Reload,
            // which calls Init but not this constructor.
            _overlicensingEmailAddressList = new List<string>();

            // Actually start processing
            Init();
        }

        /// <summary>
        /// Never expite the lease of this object
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // In .NET Remoting a null lifetime service means the lease never expires, so the
            // object stays alive for remote clients as long as the process runs.
            return null;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Initalize the engine
        /// </summary>
        public void Init()
        {
            // Load all installations
            _instances = new List<IInstallation>();
            // Installations are read for the local computer only. The result replaces _instances,
            // so a Reload also picks up installations added or licensed since the last run.
            using (TableInstallation ti = new TableInstallation(_localComputer, _dsm))
            {
                foreach (IInstallation instance in ti.Installations)
                {
                    using (TableLicense tbl = new TableLicense(instance, _dsm))
                    {
                        // Only installations with an Outlook licence are kept. Every later step,
                        // including the worker loop and remote lookups by installation id, ignores
                        // all other installations.
                        if (tbl.LicenseExists(AlbeNixComponentEnum.Outlook))
                        {
                            _instances.Add(instance);
                        }
                        else
                        {
                            _log.InfoFormat("No Outlook license found for instance {0} ({1})", instance.Name, instance.Id);

                            // Check if there is an expired evaluation license for this component
                            if (tbl.ExpiredLicenseExists(AlbeNixComponentEnum.Outlook))
                            {
                                // An expired evaluation licence triggers a system notification in
                                // addition to the log line. An installation with no licence at all
                                // is only logged.
                                SystemNotifciations sn = new SystemNotifciations(_log, _dsm, instance);
                                sn.EvalExpired(AlbeNixComponentEnum.Outlook);
                            }
                        }
                    }
                }
            }

            // Clear pending updates list
            _pendingUpdates = new Dictionary<IRuleUser, IClientUpdate>();

            // Clear rule user cache
            _ruleUserCache = new Dictionary<string, IRuleUser>();

            // Flag engine as running
            _state = ProcessorEngineStateEnum.Running;

            // And start worker thread
            _workerThread = new Thread(new ThreadStart(this.ProcessThread));
            // The thread starts after the pending list, the cache and the Running state are set.
            // ProcessThread reads _pendingUpdates.Count on its first line and loops only while
            // _state is Running, so starting it earlier could see stale or null state.
            _workerThread.Name = "OUTLOOK";
            // Init returns while the first pass is still in progress, so remote callers may get no
            // update until that pass has filled _pendingUpdates.
            _workerThread.Start();

            // Start remote communication
            if (CommonSettings.Default.EnableWCFOutlookAccess)
            {
                Uri wcfAddr = new Uri(string.Format("http://localhost:{0}/{1}", CommonSettings.Default.WCFOutlookPort, CommonSettings.Default.WCFOutlookUrl));
                _log.DebugFormat("Registering client servive:{0}", wcfAddr.ToString());
                // The host is built for the ClientAccessWCF type, not for this instance. WCF
                // therefore creates those service objects itself, and they must reach the engine
                // some other way.
                _wcfHost = new ServiceHost(typeof(ClientAccessWCF), wcfAddr);

                // Add a SOAP (old style) endpoint
                _log.DebugFormat("Adding SOAP endpoint");
                // The SOAP endpoint's relative address comes from the WCFOutlookClass setting and
                // is appended to the base address.
                _wcfHost.AddServiceEndpoint(typeof(IClientAccessWCF), new BasicHttpBinding(), CommonSettings.Default.WCFOutlookClass);

                // Add a REST (new style) endpoint
                _log.DebugFormat("Adding WEB endpoint");
                ServiceEndpoint restEndpoint = _wcfHost.AddServiceEndpoint(typeof(IClientAccessWCF), new WebHttpBinding(), "Web");
                // WebHttpBehavior lets a WebHttpBinding endpoint dispatch plain HTTP requests to
                // contract operations. Without it the REST endpoint cannot serve calls.
                restEndpoint.Behaviors.Add(new WebHttpBehavior());

                // Setup additional options
                ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
                // HTTP GET metadata publishes the service description, for example the WSDL, at
                // the base address, so SOAP clients can discover the contract.
                smb.HttpGetEnabled = true;
                // Behaviours must be added before Open, because the host description is fixed once
                // the host is opened.
                _wcfHost.Description.Behaviors.Add(smb);

                // Start host listening
                _wcfHost.Open();
            }
        }

        /// <summary>
        /// Shutdown the engine
        /// </summary>
        public void Shutdown()
        {
            // Close engine
            if (_wcfHost != null && _wcfHost.State != CommunicationState.Closed)
            {
                // The WCF host is closed first so that no new HTTP requests arrive while the
                // worker stops. The check skips a host that was never opened or is already closed.
                _wcfHost.Close();
            }

            // Stop worker thread
            _state = ProcessorEngineStateEnum.Stopping;
            // Setting Stopping makes every loop in ProcessThread break and ends the one-second
            // sleep loop. The join waits up to 30 seconds for the current rule or user step to
            // finish.
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                // If the thread does not stop in time it is aborted, so the thread is no longer
                // running when Init starts a new one.
                _workerThread.Abort();
            }
        }

        /// <summary>
        /// Reload the engine
        /// </summary>
        public void Reload()
        {
            // Flush license cache
            foreach (IInstallation inst in _instances)
            {
                // Each licensed installation's licence cache is flushed before Init runs again, so
                // Init's LicenseExists check reads current data rather than cached results.
                using (TableLicense tl = new TableLicense(inst, _dsm))
                {
                    // The TableLicense object is created only to flush its cache and is disposed
                    // at once.
                    tl.FlushObjectCache();
                }
            }

            // Shutdown engine
            Shutdown();

            // Re-initalize engine
            Init();
        }
        #endregion

        #region Thread
        /// <summary>
        /// Processor thread
        /// </summary>
        private void ProcessThread()
        {
            // Runs until _state leaves Running. Each pass processes every licensed installation,
            // then pauses for EngineProcessorThreadPause.
            _log.Info("Processor thread started");
            // Init always creates an empty pending list just before it starts this thread, so
            // firstRun is true at start. The first pass then runs every enabled rule even if it is
            // not due, which refills the list after a start or Reload.
            bool firstRun = _pendingUpdates.Count == 0 ? true : false;
            do
            {
                // Set thread priority to what the user wants
                Thread.CurrentThread.Priority = PriorityConverter.PriorityEnumStringToThreadPriority(CommonSettings.Default.EngineProcessorThreadPriority);
                // Any exception not caught further in ends the current pass only. The pause still
                // runs and the loop tries again.
                try
                {
                    // _instances holds only installations that had an Outlook licence when Init
                    // last ran.
                    foreach (IInstallation inst in _instances)
                    {
                        using (TableSettings tbs = new TableSettings(inst, _dsm))
                        {
                            ISetting thisSetting = null;
                            IOffice365Options office365Options = null;
                            IGoogleAppsOptions googleAppsOptions = null;

                            // Flushing the settings cache on each pass means changes to the cloud
                            // options take effect on the next pass without a Reload.
                            tbs.FlushCache();

                            // A missing setting leaves the options null. Null is then passed to
                            // ResolveAll and used as the job options for matching path types.
                            thisSetting = tbs.GetSettingByName("PPS_OFFICE365_OPTIONS");
                            if (thisSetting != null)
                            {
                                // The cast throws if the setting data is not IOffice365Options.
                                // The outer catch would then end the whole pass.
                                office365Options = (IOffice365Options)thisSetting.Data;
                            }

                            thisSetting = tbs.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS");
                            if (thisSetting != null)
                            {
                                googleAppsOptions = (IGoogleAppsOptions)thisSetting.Data;
                            }

                            using (TableRule tr = new TableRule(inst, _dsm))
                            {
                                // The rule cache is flushed so that edits to rules, including
                                // enabled flags and schedules, are seen on each pass.
                                tr.FlushCache();
                                // Only rules of the Outlook type are processed here.
                                foreach (IRule rule in tr.GetRuleByType(RuleTypeEnum.Outlook))
                                {
                                    // RunRuleNow sets this. It decides whether the rule's last-run
                                    // time is written and whether the completion log says
                                    // SCHEDULED or MANUAL.
                                    bool bScheduled = false;

                                    if (rule.Enabled)
                                    {
                                        // A rule runs if RunRuleNow reports it due, or on the
                                        // first pass. On a first pass with a rule that is not due,
                                        // bScheduled stays as set by RunRuleNow, so the last-run
                                        // time is not advanced.
                                        if (tr.RunRuleNow(rule, out bScheduled) || firstRun)
                                        {
                                            _log.InfoFormat("Running rule '{0}'", rule.Name);

                                           
                                            IEventListEx elex = null;
                                            try
                                            {
                                                // The event list is reached through remoting on the
                                                // local machine at the configured remote port. If
                                                // the connection fails, elex stays null and the rule
                                                // is still processed without event records.
                                                elex = (IEventListEx)RemoteUtils.Connect(new Computer(_localComputer.ProductType, _localComputer.Name, CommonSettings.Default.RemotePort), typeof(EventListEx), CommonSettings.Default.UseNetSecurity);
                                            }
                                            catch (Exception ex)
                                            {
                                                _log.Error("Failed to connect to event history list", ex);
                                                elex = null;
                                            }

                                            using (TableRuleUser tru = new TableRuleUser(tr))
                                            {
                                                try
                                                {
                                                    // Holds the distinct users this rule will get
                                                    // signatures for. It is rebuilt for each rule run.
                                                    List<IRuleUser> matchedRUList = new List<IRuleUser>();

                                                    try
                                                    {
                                                        // Iterate over all users
                                                        foreach (IRuleUser ru in tru.RuleUsers(rule))
                                                        {
                                                            // Check if this user needs resolving
                                                            foreach (IRuleUser newRu in ru.ResolveAll(googleAppsOptions, office365Options))
                                                            {
                                                                // Skip if we didn't get expected data from resolving the user
                                                                if (!string.IsNullOrEmpty(newRu.EmailAddress) &&
                                                                    !string.IsNullOrEmpty(newRu.AccountName) &&
                                                                    !string.IsNullOrEmpty(newRu.Name) &&
                                                                    !newRu.Name.StartsWith("SystemMailbox{"))
                                                                {
                                                                    // Duplicates are found with the FindRuleUser
                                                                    // predicate, so a user reached by several rule
                                                                    // entries, such as a group and a direct entry, is
                                                                    // added only once per rule.
                                                                    TableRuleUser.FindRuleUser findRu = new TableRuleUser.FindRuleUser(newRu);
                                                                    // If the RU hasn't already been matched add it to the list of RU's we need to do something with
                                                                    if (matchedRUList.Find(findRu.FindRuleUserPredicate) == null)
                                                                    {
                                                                        matchedRUList.Add(newRu);
                                                                    }
                                                                    // This list is shared across all rules,
                                                                    // installations and passes and nothing removes from
                                                                    // it. Its count is therefore the number of distinct
                                                                    // addresses stamped since the processor was built,
                                                                    // and that count feeds the licence check below.
                                                                    if (!_overlicensingEmailAddressList.Contains(newRu.EmailAddress))
                                                                    {
                                                                        _overlicensingEmailAddressList.Add(newRu.EmailAddress);
                                                                    }
                                                                }

                                                                // Stopping is checked after each resolved user so
                                                                // that Shutdown does not wait for a large group to
                                                                // finish resolving.
                                                                if (_state != ProcessorEngineStateEnum.Running)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                            // Ends the outer user loop too. The later steps then
                                                            // also see the stop flag and exit early.
                                                            if (_state != ProcessorEngineStateEnum.Running)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    catch (Exception resolveEx)
                                                    {
                                                        // A resolution failure abandons the rest of this
                                                        // rule's users. Users already placed in
                                                        // matchedRUList still get their pending updates
                                                        // below.
                                                        _log.Error(string.Format("Failed to resolve one or more rule users for rule '{0}'.", rule.Name), resolveEx);
                                                        if (elex != null)
                                                        {
                                                            try
                                                            {
                                                                // The full exception text is stored as Unicode bytes
                                                                // in the event's data, while the message goes into
                                                                // the localized event text.
                                                                elex.Add(inst.Id, DateTime.Now, AlbeNixComponentEnum.Signatures, EventTypeEnum.SystemFaliure,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OUTLOOK_UPDATE_ERROR", rule.Name, resolveEx.Message),
                                                                    Encoding.Unicode.GetBytes(resolveEx.ToString()), Guid.NewGuid());
                                                            }
                                                            catch (Exception eventEx)
                                                            {
                                                                _log.Error("Failed to record event history entry", eventEx);
                                                            }
                                                        }
                                                    }


                                                    ///////////////////////////////////////////////////////////////////////////
                                                    // log any failures to find users.
                                                    ///////////////////////////////////////////////////////////////////////////
                                                    foreach (IRuleUser ru in tru.UnresolvedRuleUsers(rule))
                                                    {
                                                        // Only unresolved users that came from an explicit
                                                        // user list are reported as failures. Other path
                                                        // types are passed over silently.
                                                        if (ru.PathType == UserPathTypeEnum.UserList)
                                                        {
                                                            if (elex != null)
                                                            {
                                                                elex.Add(inst.Id, DateTime.Now, AlbeNixComponentEnum.Signatures, EventTypeEnum.SystemFaliure,
                                                                    ResourceUtils.GetString("PP4_EVENTS_SIGNATURE_OUTLOOK_FAILED_TO_RESOLVE", rule.Name, ru.EmailAddress),
                                                                    Encoding.Unicode.GetBytes(ru.DebugMessage));
                                                            }
                                                        }
                                                        if (_state != ProcessorEngineStateEnum.Running)
                                                        {
                                                            break;
                                                        }
                                                    }

                                                    ///////////////////////////////////////////////////////////////////////////
                                                    // check for overlicensing
                                                    ///////////////////////////////////////////////////////////////////////////
                                                    LicenseChecker lc = new LicenseChecker(this._log, this._dsm, inst);
                                                    // The check uses the cumulative distinct address
                                                    // count, not this rule's count. For example, if 40
                                                    // addresses are licensed and 41 have been seen, the
                                                    // result is OverLicensed and this rule assigns
                                                    // nothing.
                                                    if (lc.CheckLicense(AlbeNixComponentEnum.Outlook, _overlicensingEmailAddressList.Count) == LicenseCheckResultEnum.OverLicensed)
                                                    {
                                                        // Clearing the list skips every assignment for this
                                                        // rule, but the rule is still logged as completed
                                                        // and its last-run time is still updated.
                                                        matchedRUList.Clear();
                                                    }

                                                    // Add one entry to the pending updates list for each matched email entry
                                                    foreach (IRuleUser ru in matchedRUList)
                                                    {
                                                        try
                                                        {
                                                            // The log shows the new-message template's name,
                                                            // falling back to the reply template's name, or null
                                                            // when the rule has neither.
                                                            _log.DebugFormat("Adding pending signature '{0}' to '{1}/{2}/{3}'", rule.NewTemplate != null ? rule.NewTemplate.Name : (rule.ReplyTemplate != null ? rule.ReplyTemplate.Name : null), ru.Name, ru.EmailAddress, ru.EmailAlias);

                                                            // The same lock guards the pending list and the rule
                                                            // user cache, and GetRuleUser and the client calls
                                                            // take it too, so readers never see the dictionary
                                                            // while it is being changed.
                                                            lock (_pendingUpdatesLock)
                                                            {
                                                            Dictionary<IRuleUser, IClientUpdate>.KeyCollection kc = _pendingUpdates.Keys;
                                                            // Existing entries are matched by AccountName, not
                                                            // by object identity. SingleOrDefault throws if two
                                                            // keys share an account name, and the catch below
                                                            // then skips this user.
                                                            IRuleUser pendingUpdateRu = kc.SingleOrDefault(x => x.AccountName == ru.AccountName);

                                                            IJobOptions jobOptions = null;

                                                            // Only GoogleApps and Office365 users get job
                                                            // options. Every other path type renders with null
                                                            // options.
                                                            switch (ru.PathType)
                                                            {
                                                                case UserPathTypeEnum.GoogleApps:
                                                                    jobOptions = googleAppsOptions;
                                                                    break;
                                                                case UserPathTypeEnum.Office365:
                                                                    jobOptions = office365Options;
                                                                    break;
                                                            }

                                                            // A non-null result always came from the current
                                                            // keys, so ContainsKey holds here. The old key
                                                            // object is kept, and only its update is replaced.
                                                            if (pendingUpdateRu != null && _pendingUpdates.ContainsKey(pendingUpdateRu))
                                                            {
                                                                // A re-run replaces the entry with a timestamp of
                                                                // now, not the rule's LastUpdated. A client that
                                                                // confirmed the earlier timestamp then differs again
                                                                // and receives the signature on its next request.
                                                                // Templates render for the existing key object.
                                                                _pendingUpdates[pendingUpdateRu] = new ClientUpdate(rule.Id, rule.Name, DateTime.Now, rule.NewTemplate == null ? null : rule.NewTemplate.ToSerializableTemplate(true, _log, new TableMergeField(tru), pendingUpdateRu, jobOptions, true, CommonSettings.Default.OutlookHtmlImageBasePath, Engine.Common.SystemParameters.GetSystemParameter<System.Globalization.CultureInfo>(_dsm, inst, "SYS_FIELDS_USE_CULTURE", null)), rule.ReplyTemplate == null ? null : rule.ReplyTemplate.ToSerializableTemplate(true, _log, new TableMergeField(tru), pendingUpdateRu, jobOptions, true, CommonSettings.Default.OutlookHtmlImageBasePath, Engine.Common.SystemParameters.GetSystemParameter<System.Globalization.CultureInfo>(_dsm, inst, "SYS_FIELDS_USE_CULTURE", null)));
                                                            }
                                                            else
                                                            {
                                                                // A first entry uses the rule's LastUpdated as its
                                                                // timestamp. Each template is rendered with merge
                                                                // fields for this user, the configured image base
                                                                // path and the culture from SYS_FIELDS_USE_CULTURE,
                                                                // which defaults to null.
                                                                _pendingUpdates.Add(ru, new ClientUpdate(rule.Id, rule.Name, rule.LastUpdated, rule.NewTemplate == null ? null : rule.NewTemplate.ToSerializableTemplate(true, _log, new TableMergeField(tru), ru, jobOptions, true, CommonSettings.Default.OutlookHtmlImageBasePath, Engine.Common.SystemParameters.GetSystemParameter<System.Globalization.CultureInfo>(_dsm, inst, "SYS_FIELDS_USE_CULTURE", null)), rule.ReplyTemplate == null ? null : rule.ReplyTemplate.ToSerializableTemplate(true, _log, new TableMergeField(tru), ru, jobOptions, true, CommonSettings.Default.OutlookHtmlImageBasePath, Engine.Common.SystemParameters.GetSystemParameter<System.Globalization.CultureInfo>(_dsm, inst, "SYS_FIELDS_USE_CULTURE", null))));
                                                            }
                                                            }
                                                        }
                                                        catch (Exception rex)
                                                        {
                                                            // A failure for one user, whether in rendering or in
                                                            // the lookup above, is logged and the loop moves on
                                                            // to the next user.
                                                            _log.Error(string.Format("Failed to assign signature for user '{0}'.", ru.Name), rex);
                                                        }

                                                        // Stopping is checked after each user, because
                                                        // template rendering can be slow.
                                                        if (_state != ProcessorEngineStateEnum.Running)
                                                        {
                                                            break;
                                                        }
                                                    }

                                                    // Update rule last run
                                                    if (bScheduled)
                                                    {
                                                        // Only a scheduled run records its last-run time. A
                                                        // forced first-pass run leaves the schedule
                                                        // untouched.
                                                        tr.UpdateRuleLastRun(rule, DateTime.Now);
                                                    }

                                                    _log.InfoFormat("Rule '{0}' completed ({1})", rule.Name, bScheduled ? "SCHEDULED" : "MANUAL");
                                                }
                                                finally
                                                {
                                                    // Runs in finally, so users resolved for this rule
                                                    // are released even when a step above throws.
                                                    tru.DisposeRuleUsers();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Quit if we're told to stop
                        if (_state != ProcessorEngineStateEnum.Running)
                        {
                            // Stops before the next installation. The check is skipped while an
                            // installation is still being processed.
                            break;
                        }
                    }

                    // All done on first run
                    firstRun = false;
                }
                catch (Exception e)
                {
                    // If the exception comes before firstRun is cleared, firstRun stays true, so
                    // the next pass forces every enabled rule again.
                    _log.Error("Exception in processor thread", e);
                }

                // Sleep for X seconds
                DateTime pause = DateTime.Now.Add(CommonSettings.Default.EngineProcessorThreadPause);
                // The pause is spent in one-second sleeps that recheck _state. A stop request
                // therefore ends the wait within about a second, and a 5-minute pause is at most
                // 300 sleeps.
                while (DateTime.Now < pause && _state == ProcessorEngineStateEnum.Running)
                {
                    // The thread is idle here, so remote calls can take the lock freely while it
                    // sleeps.
                    Thread.Sleep(1000);
                }

            } while (_state == ProcessorEngineStateEnum.Running);

            // Reached after a clean stop. An Abort from Shutdown skips this line.
            _log.Info("Processor thread stopped");
        }
        #endregion

        #region Remote Access

        #region Client Updates
        /// <summary>
        /// Get updates for specified client
        /// </summary>
        /// <param name="client"></param>
        /// <param name="user"></param>
        /// <param name="userSid"></param>
        /// <param name="emailAddress"></param>
        /// <param name="outlookVersion"></param>
        /// <param name="installationId"></param>
        /// <param name="lastUpdated"></param>
        /// <returns></returns>
        public IClientUpdate GetClientUpdates(string client, IDomainUser user, string userSid, IEmailAddress emailAddress, OutlookVersionEnum outlookVersion, int installationId, DateTime lastUpdated)
        {
            // This overload always asks for delegate signatures as well.
            return GetClientUpdates(client, user, userSid, emailAddress, outlookVersion, installationId, lastUpdated, true);
        }

        /// <summary>
        /// Get updates for specified client
        /// </summary>
        /// <param name="client"></param>
        /// <param name="user"></param>
        /// <param name="userSid"></param>
        /// <param name="emailAddress"></param>
        /// <param name="outlookVersion"></param>
        /// <param name="installationId"></param>
        /// <param name="lastUpdated"></param>
        /// <param name="includeDelegates"></param>
        /// <returns></returns>
        public IClientUpdate GetClientUpdates(string client, IDomainUser user, string userSid, IEmailAddress emailAddress, OutlookVersionEnum outlookVersion, int installationId, DateTime lastUpdated, bool includeDelegates)
        {
            // Log request
            _log.DebugFormat("Got client request ({0},{1},{2}.{3},{4})", client, user, emailAddress, outlookVersion, installationId);

            // Stays null unless a newer signature is found, and null tells the caller there is
            // nothing to apply.
            IClientUpdate updates = null;

            // Attempt to locate rule user from local cache
            IRuleUser ruleUser = null;
            // The lookups run in order, email address, then domain user name, then SID, and the
            // first match wins. Each lookup may hit the database through GetRuleUser.
            try
            {
                // Try locating by email address
                if (ruleUser == null && emailAddress != null)
                {
                    ruleUser = GetRuleUser(emailAddress.Address, installationId);
                }

                // Try locating by domain username
                if (ruleUser == null && user != null)
                {
                    ruleUser = GetRuleUser(user.User, installationId);
                }

                // Try locating by SID
                if (ruleUser == null && !string.IsNullOrEmpty(userSid))
                {
                    ruleUser = GetRuleUser(userSid, installationId);
                }
            }
            catch (Exception ex)
            {
                // A lookup failure is logged and leaves ruleUser null, so the method returns null
                // rather than throwing.
                _log.Error(string.Format("Failed to locate user entry (({0},{1},{2}.{3},{4})", client, user, emailAddress, outlookVersion, installationId), ex);
            }

            // Now locate in pending list
            lock (_pendingUpdatesLock)
            try
            {
                // The lock covers the whole lookup. GetRuleUser takes the same lock again inside,
                // which works because C# lock is re-entrant on the same thread.
                if (ruleUser != null)
                {
                    // An update is sent only when the stored timestamp differs from the one the
                    // client reports. An equal timestamp means the client already has this
                    // version, and the method returns null.
                    if (_pendingUpdates.ContainsKey(ruleUser) && _pendingUpdates[ruleUser].LastUpdated != lastUpdated)
                    {
                        // Find the installation
                        TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation(installationId);
                        // The installation must be one of the licensed ones loaded by Init. Any
                        // other id returns null.
                        IInstallation installation = _instances.Find(fi.FindInstallationPredicate);

                        if (installation != null)
                        {
                            // Check the rule is still enabled
                            using (TableRule tr = new TableRule(installation, _dsm))
                            {
                                // Enabled state is read again from the database, so a rule
                                // disabled after the worker queued its update stops being
                                // delivered at once.
                                if (tr.RuleEnabled(_pendingUpdates[ruleUser].RuleId))
                                {
                                    // Have found an updated signature for this user, build the client update
                                    updates = new ClientUpdate(_pendingUpdates[ruleUser].RuleId, _pendingUpdates[ruleUser].RuleName, _pendingUpdates[ruleUser].LastUpdated, _pendingUpdates[ruleUser].NewTemplate, _pendingUpdates[ruleUser].ReplyTemplate);

                                    // Delegate lookup failures are caught here, so the user's own
                                    // update is still returned without the delegate entries.
                                    try
                                    {
                                        // Get AD delegates for this user
                                        if (includeDelegates && ruleUser.PathType == UserPathTypeEnum.ActiveDirectory)
                                        {
                                            // Only Active Directory users have delegates resolved.
                                            // Each delegate is looked up by account name and
                                            // included only if it has its own pending update.
                                            foreach (IRuleUser next in ruleUser.ResolveAllDelegatesAD())
                                            {
                                                IRuleUser ruDel = GetRuleUser(next.AccountName, installationId);
                                                if (ruDel != null && _pendingUpdates.ContainsKey(ruDel))
                                                {
                                                    IClientUpdate uDel = _pendingUpdates[ruDel];

                                                    // Delegate templates are keyed by the delegate's
                                                    // email address. If the same address is added twice,
                                                    // Add throws and the catch below skips the remaining
                                                    // delegates.
                                                    if (uDel.NewTemplate != null)
                                                    {
                                                        // New email delegate
                                                        updates.NewTemplateDelegate.Add(new EmailAddress(ruDel.EmailAddress), uDel.NewTemplate);
                                                    }

                                                    // A reply template is added on its own, so a
                                                    // delegate can have a reply signature without a
                                                    // new-message one.
                                                    if (uDel.ReplyTemplate != null)
                                                    {
                                                        // Reply email delegate
                                                        updates.ReplyTemplateDelegate.Add(new EmailAddress(ruDel.EmailAddress), uDel.ReplyTemplate);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error(string.Format("Failed to resolve AD delegates, skipping (({0},{1},{2}.{3},{4})", client, user, emailAddress, outlookVersion, installationId), ex);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when no rule user was found by any identifier, so no update is
                    // returned.
                    _log.DebugFormat("User '{0}' not found in pending list", user.User);
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the locked block is logged and the method returns whatever
                // was built before the failure, often null.
                _log.Error(string.Format("Failed to locate signature entry (({0},{1},{2}.{3},{4})", client, user, emailAddress, outlookVersion, installationId), ex);
            }

            // All done
            return updates;
        }

        /// <summary>
        /// Confirm an update has been correctly applied to the client
        /// </summary>
        /// <param name="client"></param>
        /// <param name="user"></param>
        /// <param name="userSid"></param>
        /// <param name="emailAddress"></param>
        /// <param name="outlookVersion"></param>
        /// <param name="installationId"></param>
        /// <param name="lastUpdated"></param>
        /// <returns></returns>
        public bool ConfirmClientUpdated(string client, IDomainUser user, string userSid, IEmailAddress emailAddress, OutlookVersionEnum outlookVersion, int installationId, DateTime lastUpdated)
        {
            // Locate update
            IRuleUser ruleUser = null;

            // Try locating by email address
            if (ruleUser == null && emailAddress != null)
            {
                // The identifier order matches GetClientUpdates. These lookups are not wrapped in
                // a try, so a lookup exception reaches the caller.
                ruleUser = GetRuleUser(emailAddress.Address, installationId);
            }

            // Try locating by domain username
            if (ruleUser == null && user != null)
            {
                ruleUser = GetRuleUser(user.User, installationId);
            }

            // Try locating by SID
            if (ruleUser == null && !string.IsNullOrEmpty(userSid))
            {
                ruleUser = GetRuleUser(userSid, installationId);
            }

            // The entry is confirmed only if the user has one. The lock is held for the event
            // write below as well.
            lock (_pendingUpdatesLock)
            if (ruleUser != null && _pendingUpdates.ContainsKey(ruleUser))
            {
                // Send confirmation to client
                _pendingUpdates[ruleUser].ConfirmUpdated(lastUpdated);

                try
                {
                    // The event history write is best effort. A connection or write failure is
                    // only logged, and the method still reports the confirmation as applied.
                    _log.InfoFormat("Rule '{0}' applied for user '{1}' on '{2}'.", _pendingUpdates[ruleUser].RuleName, ruleUser.Name, client);

                    // Connect to event list
                    IEventListEx elex = (IEventListEx)RemoteUtils.Connect(new Computer(_localComputer.ProductType, _localComputer.Name, CommonSettings.Default.RemotePort), typeof(EventListEx), CommonSettings.Default.UseNetSecurity);

                    // Write event history record
                    elex.Add(installationId, DateTime.Now, AlbeNixComponentEnum.Signatures, EventTypeEnum.SignatureUpdated,
                        ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OUTLOOK_UPDATE", _pendingUpdates[ruleUser].RuleName, ruleUser.Name, client),
                        null, Guid.NewGuid());
                }
                catch (Exception ex)
                {
                    _log.Error("Failed to connect to event history list", ex);
                }

                // True means a pending entry existed and received the confirmation, whether or not
                // the event record was written.
                return true;
            }

            // False means no rule user was found or the user has no pending update.
            return false;
        }
        #endregion

        #region Health Monitoring
        /// <summary>
        /// Health event reports are part of the interface but are not handled by this processor.
        /// </summary>
        public void ReportEvent(string client, int installationId, string eventData)
        {
            // Every call throws NotSupportedException, so callers of this engine must handle that
            // exception.
            throw new NotSupportedException();
        }
        #endregion

        #endregion

        #region Helper functions
        /// <summary>
        /// Get a rule user object by username, using an internal cache to speed up subsequent calls
        /// </summary>
        /// <param name="user"></param>
        /// <param name="installationId"></param>
        /// <returns></returns>
        private IRuleUser GetRuleUser(string user, int installationId)
        {
            // Looks in three places in order: pending update keys, then the name-to-user cache
            // reloaded by Id, then a database search. It returns null if all three miss or the
            // installation is not licensed.
            IRuleUser ru = null;
            TableRuleUser.FindRuleUser fru = new TableRuleUser.FindRuleUser(user);
            // The keys are copied to a list under the lock so the search works on a stable
            // snapshot while the worker may be adding entries.
            lock (_pendingUpdatesLock)
            ru = new List<IRuleUser>(_pendingUpdates.Keys).Find(fru.FindRuleUserPredicate);
            // The pending-key search ignores installationId. Only the cache and database lookups
            // are limited to the given installation.
            if (ru == null)
            {
                TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation(installationId);
                // Only installations loaded by Init are searched. Any other id ends the lookup
                // with null.
                IInstallation installation = _instances.Find(fi.FindInstallationPredicate);

                if (installation != null)
                {
                    // The lock is held through the database calls, so the cache is only read or
                    // written by one thread at a time.
                    lock (_pendingUpdatesLock)
                    using (TableRuleUser truTemp = new TableRuleUser(installation, _dsm))
                    {
                        // First attempt to locate in cache
                        if (_ruleUserCache.ContainsKey(user))
                        {
                            // The cache only keeps the Id. The user is reloaded from the database
                            // on each hit, so the returned data is current.
                            ru = truTemp.GetRuleUserByID(_ruleUserCache[user].Id);
                        }

                        // If that failed hit up the DB
                        if (ru == null)
                        {
                            // The database search takes an account name, email address or GUID
                            // string and is limited to Outlook rules.
                            ru = truTemp.GetRuleUserByAccountEmailOrGuid(RuleTypeEnum.Outlook, user);
                            if (ru != null)
                            {
                                // Insert in cache if possible
                                try
                                {
                                    // Add throws if the key is already present. That exception is
                                    // ignored, and the user found is still returned.
                                    _ruleUserCache.Add(user, ru);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            // Returns null if every lookup fails. Callers then treat the client as having no
            // pending update.
            return ru;
        }
        #endregion
    }
}
