/*
 * Scores a message against a configured list of spam-characteristic components and, once the
 * summed score reaches the list's threshold, looks up the configured generic action. Each
 * component is a plug-in assembly loaded from the product's components folder on first use. It is
 * kept, with its display name, in static dictionaries keyed by component code, so every instance
 * shares it for the life of the process. Components run in list order, and scoring stops at the
 * first point where the threshold is met and an action id is configured. Each step records
 * attributes on a child of the process document item given to the constructor.
 */
using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
	public class SpamCharComponent : IDisposable
	{
		/// <summary>
		/// The cache key is the component code only, so once a code is loaded its Filename is not
		/// consulted again for the life of the process.
		/// </summary>
		private static Dictionary<string, SpamChar> _components = new Dictionary<string, SpamChar>();
		/// <summary>
		/// Display names from GetUIInformation, keyed the same way and filled only alongside a
		/// successful load.
		/// </summary>
		private static Dictionary<string, string> _componentNames = new Dictionary<string, string>();
		private Log _log;
		private IDataSessionManager _dsm;
		private IInstallation _installation;
		private IProcessDocumentItem _pdi;

		public SpamCharComponent(Log log, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
		{
			_log = log;
			_dsm = dsm;
			_installation = installation;
			_pdi = pdi;
		}

		public AntiSpamStatusEnum Check(ISmtpCommand cmd, IEmailMessageFork fork, out IGenericAction action)
		{
            action = null;

			//load any required components
			IProcessDocumentItem pdiCheckSCComponent = _pdi.AddItem("SPAM_CHARACTERISTICS");
			
			// Starts from the status the fork already carries; this method only ever changes it to
			// Block.
			AntiSpamStatusEnum _response = fork.AntiSpamStatus;
			// Sum of Score for enabled components whose check reports a hit.
			int _totalScore = 0;
            try
			{
                using (StopWatch sw = new StopWatch(pdiCheckSCComponent))
				{
                    using (TableSettings ts = new TableSettings(_installation, _dsm))
                    {
                        ISetting settingSC = ts.GetSettingByName("PPE_AS_SPAMCHAR");

                        // With no setting, nothing runs and the fork's status is returned as is.
                        if (settingSC != null)
                        {
                            ISpamCharComponentList list = (ISpamCharComponentList)settingSC.Data;

                            pdiCheckSCComponent.AddAttribute("checked", "true");

                            pdiCheckSCComponent.AddAttribute("threshold", list.Threshold);

                            // List order matters: the threshold is tested after each enabled
                            // component, so later ones may never run.
                            foreach (ISpamCharComponent comp in list.Components)
                            {
                                IProcessDocumentItem pdiComponent = pdiCheckSCComponent.AddItem("COMPONENT");

                                using (new StopWatch(pdiComponent))
                                {
                                    //get component if we don't have it yet...
                                    if (!_components.ContainsKey(comp.Code))
                                    {
                                        // Re-checked under the lock so two threads that both
                                        // missed the cache load the assembly only once.
                                        lock (_components)
                                        {
                                            if (!_components.ContainsKey(comp.Code))
                                            {
                                                //load this component
                                                string filename = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.Components), comp.Filename);

                                                // A missing file caches nothing, so the else branch
                                                // below records the error and the load is tried
                                                // again on the next call.
                                                if (File.Exists(filename))
                                                {
                                                    //load
                                                    Assembly componentAssembly = Assembly.LoadFile(filename);

                                                    // Every component assembly must expose this exact
                                                    // type name and derive from SpamChar, or creation or
                                                    // the cast throws and the exception leaves Check.
                                                    Type type = componentAssembly.GetType("QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics.Component");

                                                    SpamChar component = (SpamChar)Activator.CreateInstance(type);

                                                    try
                                                    {
                                                        _components.Add(comp.Code, component);
                                                    }
                                                    catch { }

                                                    pdiComponent.AddAttribute("componentLoaded", "true");

                                                    if (!_componentNames.ContainsKey(comp.Code))
                                                    {
                                                        string name;
                                                        string version;
                                                        string author;
                                                        string uiInfo;
                                                        SpamCharComponentTypeEnum cType;
                                                        // Only the name, localised by the installation's
                                                        // culture, is kept; the other outputs are discarded.
                                                        component.GetUIInformation(_installation.Culture.Name, out name, out version, out author, out uiInfo, out cType);

                                                        try
                                                        {
                                                            _componentNames.Add(comp.Code, name);
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //component exists, run it...
                                    if (_components.ContainsKey(comp.Code))
                                    {
                                        pdiComponent.AddAttribute("name", _componentNames[comp.Code]);
                                        pdiComponent.AddAttribute("code", comp.Code);
                                        pdiComponent.AddAttribute("score", comp.Score);
                                        pdiComponent.AddAttribute("enabled", comp.Enabled);
                                        // checked mirrors enabled: disabled components are listed
                                        // in the document but neither run nor scored.
                                        pdiComponent.AddAttribute("checked", comp.Enabled);

                                        bool triggered = false;
                                        if (comp.Enabled)
                                        {
                                            try
                                            {
                                                // Score is added only when CheckMessage returns true
                                                // and also sets triggered; a false return discards
                                                // the hit.
                                                if (_components[comp.Code].CheckMessage(_log, fork.Parser, comp.Parameters, out triggered))
                                                {
                                                    if (triggered)
                                                    {
                                                        //this component had a hit, increment the score
                                                        _totalScore += comp.Score;
                                                    }
                                                }
                                            }
                                            catch (Exception err)
                                            {
                                                // An exception from one component is logged and
                                                // recorded but does not stop the loop, and no score
                                                // is added for it.
                                                _log.ErrorFormat("Error running spam characteristics component '{0}'. Error:{1}",
                                                    _componentNames[comp.Code],
                                                    err.ToString());
                                                pdiComponent.AddAttribute("error", err.Message);
                                            }

                                            pdiComponent.AddAttribute("triggered", triggered);

                                            // Example: threshold 5 and scores 3, 2, 4 for three
                                            // triggered components gives 3, then 5, so the check
                                            // fires after the second and the third never runs if
                                            // an action id is set. Without an action id the loop
                                            // carries on even above the threshold.
                                            if (_totalScore >= list.Threshold)
                                            {
                                                //found some naughtiness, reject message!

                                                if (list.GenericActionId.HasValue)
                                                {
                                                    using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                                                    {
                                                        action = tga.GetGenericActionByID(list.GenericActionId.Value);
                                                    }

                                                    // The status becomes Block only if the action exists
                                                    // and asks to stop processing; otherwise the
                                                    // original status is returned with action still set.
                                                    if (action != null && action.StopProcessing)
                                                    {
                                                        _response = AntiSpamStatusEnum.Block;
                                                    }

                                                    return _response;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the file was missing at load time.
                                        pdiComponent.AddAttribute("error", "Component file not found");
                                    }
                                }
                            }
                        }
                    }
				}
                
                //whatever, play nice!!!
                return _response;
            }
			finally
			{
				// Runs on every exit, including the early return and exceptions, so these summary
				// attributes are always written.
				pdiCheckSCComponent.AddAttribute("totalScore", _totalScore);
                // Reports whether an action was found, not whether any component hit.
                pdiCheckSCComponent.AddAttribute("triggered", action != null);
                pdiCheckSCComponent.AddAttribute("result", _response.ToString());
			}
		}

        /// <summary>
        /// Holds nothing to release; loaded components stay in the static caches.
        /// </summary>
        public void Dispose()
        {
        }
	}
}
