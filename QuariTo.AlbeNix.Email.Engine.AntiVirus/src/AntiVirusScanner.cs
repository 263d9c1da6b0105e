/*
 * Scans an email with one or more installed anti-virus engines, in the order given by a list of
 * rule names, and records the outcome on the message fork and in a processing-document tree.
 * Engine proxies are held in static fields, so they are shared by every scanner instance and
 * connected at most once under a shared lock. Check first makes sure a proxy exists for each
 * installed engine, then walks the process order. For each engine that runs, it scans the fork's
 * content file, updates statistics and disclaimers, and picks an action. Each action is added to
 * the fork once and raises an event; an action that stops processing ends the walk.
 */
using System; 
using System.IO; 
using QuariTo.Logging; 
using QuariTo.Data.Common; 
using QuariTo.Common; 
using QuariTo.AlbeNix.Email.Data.Common; 
using QuariTo.AlbeNix.Email.Common; 
using Settings = QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.AntiVirus;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.Resources;
using System.Collections.Specialized;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiVirus 
{ 
	/// <summary> 
	/// Main class to handle scanning process for Anti-Virus admin
	/// </summary> 
	public class AntiVirusScanner : IDisposable
	{
		/// <summary>
		/// Lock object for the double-checked creation of both static engine proxies.
		/// </summary>
		private static object staticObject = new object();
		/// <summary>
		/// Remote engine proxy shared across instances; it stays null until a connect succeeds, so
		/// a failed connect is tried again on the next Check.
		/// </summary>
		private static IAntiVirusEngine kaveEngine = null;
		private static IAntiVirusEngine bdEngine = null;


		private Log _log; 
		private IDataSessionManager _dsm; 
		private IInstallation _installation; 
		private IComputer _localComputer;

		/// <summary>
		/// Rule names that must parse as ProcessOrderEnum members; their order is the order in
		/// which engines are tried.
		/// </summary>
		private StringCollection _processOrder;

		/// <summary>
		/// Stores the collaborators only; no engine is connected until Check runs.
		/// </summary>
		public AntiVirusScanner(Log log, IDataSessionManager dsm, IInstallation installation, IComputer localComputer, StringCollection processOrder)
		{ 
			_log = log; 
			_dsm = dsm; 
			_installation = installation; 
			_localComputer = localComputer;
			_processOrder = processOrder;
		}///	end-Method

		/// <summary>
		/// Main Anti-Virus scan method
		/// </summary>
		/// <remarks>
		/// Each installed engine is called in the configured process order to scan the email.
		/// Disclaimers and the actions for infected, suspicious or password protected
		/// content are recorded on the fork and an event is added for each action.
		/// </remarks>
		/// <param name="cmd">Smtp command holding the email to scan</param>
		/// <param name="fork">Email message fork receiving status, actions and disclaimers</param>
		/// <param name="pdi">Processing document item for logging</param>
		public void Check(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
		{
			// Parent node for all engine nodes and for the summary "checked" and "triggered"
			// attributes set after the loop.
			IProcessDocumentItem pdiAntiVirus = pdi.GetOrAddItem("ANTIVIRUS");
			IProcessDocumentItem pdiKaspersky = null;
			IProcessDocumentItem pdiBitDefender = null;
			// The engine node is created whether or not the connect succeeds, so a connect error
			// has a node to carry its "error" attribute.
			if( ProductInformation.AlbeNixComponentInstalled(_localComputer, AlbeNixComponentEnum.Kaspersky )) 
			{ 
				pdiKaspersky = new ProcessDocumentItem(pdiAntiVirus, "ENGINE");
				try 
				{
					// Checking before and again inside the lock lets concurrent callers skip
					// locking once the proxy exists, while still connecting only once.
					if( kaveEngine == null)
					{
						lock( staticObject )
						{
							if (kaveEngine == null )
							{
								kaveEngine = (IAntiVirusEngine) RemoteUtils.Connect(_installation.Computer, typeof(KasperskyAntiVirusEngine), Settings.Settings.Default.UseNetSecurity);
							} //if(kaveEngine == null)
						} //lock
					}///	end-if	(engine == null)

				}
				catch (Exception ex)
				{
					// Connect failures are recorded and logged but not rethrown, so the loop below
					// still runs; this engine's proxy stays null and is skipped there.
					pdiKaspersky.AddAttribute("error", "Exception while initing Kaspersky Anti-Virus");  
					_log.ErrorFormat("Exception while initing Kaspersky Anti-Virus", ex );
				} //catch
	
			} //if(Kaspersky installed)

			if( ProductInformation.AlbeNixComponentInstalled(_localComputer, AlbeNixComponentEnum.BitDefender ) ) 
			{ 
				pdiBitDefender = new ProcessDocumentItem(pdiAntiVirus, "ENGINE");
				try 
				{
					if( bdEngine == null)
					{
						lock( staticObject )
						{
							if (bdEngine == null )
							{
								bdEngine = (IAntiVirusEngine) RemoteUtils.Connect(_installation.Computer, typeof(BitDefenderAntiVirusEngine), Settings.Settings.Default.UseNetSecurity);
							} //if(bdEngine == null)
						} //lock
					}///	end-if	(engine == null)

				}
				catch (Exception ex)
				{
					pdiBitDefender.AddAttribute("error", "Exception while initing BitDefender Anti-Virus"); 
					_log.ErrorFormat("Exception while initing BitDefender Anti-Virus", ex ); 
				} //catch
	
			} //if(BitDefender installed)

			// Becomes true once any engine returns a non-error result and then stays true; it
			// feeds the final summary attributes.
			bool triggeredProcess = false;

			foreach (string rule in _processOrder)
			{
				//Init
				IGenericAction action = null;
				// Stays null when the engine is disabled or throws; only a completed scan assigns
				// it, and any action depends on that result.
				AntiVirusScanResult scanResult = null;
				IAntiVirusEngine engine = null;
				IProcessDocumentItem pdiEngine = null;

				using (new StopWatch(pdiAntiVirus))
				{
					// Enum.Parse is case-sensitive and throws on an unknown name; nothing in this
					// method catches that, so a bad rule ends Check. A valid name other than the
					// two engines leaves engine null, and the rule is skipped.
					switch((ProcessOrderEnum)Enum.Parse(typeof(ProcessOrderEnum), rule))
					{
						case ProcessOrderEnum.PP4_ENGINE_ANTI_VIRUS_KASPERSKY:
							// Engines only run while the fork is still Clean, so a status set
							// before this call skips every engine.
							if( fork.AntiVirusStatus == AntiVirusStatusEnum.Clean && ProductInformation.AlbeNixComponentInstalled(_localComputer.ProductType, AlbeNixComponentEnum.Kaspersky ) )
							{
								engine = kaveEngine;
								// The engine node is explicitly added to the ANTIVIRUS tree here,
								// only when this engine actually runs.
								pdiAntiVirus.Children.Add(pdiKaspersky);
								pdiEngine = pdiKaspersky;
							}
							break;
						case ProcessOrderEnum.PP4_ENGINE_ANTI_VIRUS_BITDEFENDER:
							if( fork.AntiVirusStatus == AntiVirusStatusEnum.Clean && ProductInformation.AlbeNixComponentInstalled(_localComputer.ProductType, AlbeNixComponentEnum.BitDefender ) )
							{
								engine = bdEngine;
								pdiAntiVirus.Children.Add(pdiBitDefender);
								pdiEngine = pdiBitDefender;
							}
							break;
					}

					if( engine != null )
					{
						bool triggered = false;
						try
						{
							using (new StopWatch(pdiEngine))
							{
								// Per-installation view of the shared engine, holding its licence,
								// statistics, disclaimer and configured actions.
								IAntiVirusInstance instance = engine.GetInstance(_installation.Id);
								pdiEngine.AddAttribute("name", engine.DisplayName);

								//Check if we have valid license
								if (!instance.Enable)
								{
									// A disabled instance is marked unchecked and skipped: no
									// scan, no result and no action for this engine.
									pdiEngine.AddAttribute("enabled", false);
									pdiEngine.AddAttribute("checked", false);
								}
								else
								{
									// "enabled" also reflects licence validity, but a missing or
									// invalid licence does not stop the scan below.
									pdiEngine.AddAttribute("enabled", instance.Enable && instance.License != null && instance.License.IsValid);

									switch (engine.State)
									{
										// Both error states throw messages containing "error
										// state", which the catch below logs as a warning rather
										// than an error.
										case AntiVirusEngineStateEnum.StartingError:
											throw new Exception("Anti-Virus Engine is in error state");
										case AntiVirusEngineStateEnum.PendingUpdateError:
											throw new Exception("Anti-Virus Engine is in error state (Pending update)");
										case AntiVirusEngineStateEnum.Starting:
										case AntiVirusEngineStateEnum.Updating:
											_log.InfoFormat("Waiting for {0} AV engine to start", engine.Type);
											// Polls every 100 ms until the engine leaves
											// Starting/Updating or the configured wait runs out.
											// For example, a 30-second setting allows about 300
											// polls before the timeout check.
											DateTime limit = DateTime.Now.Add(Settings.Settings.Default.AntiVirusMaxWaitForStartedStatus);
											while (DateTime.Now < limit &&
													(engine.State == AntiVirusEngineStateEnum.Starting ||
													 engine.State == AntiVirusEngineStateEnum.Updating))
											{
												System.Threading.Thread.Sleep(100);
											}///	end-while
											// An engine that leaves the waiting states in any
											// state other than Started is treated the same as a
											// timeout.
											if (engine.State != AntiVirusEngineStateEnum.Started)
											{
												pdiEngine.AddAttribute("timeout", true); 
												throw new Exception(String.Format("Timeout while waiting for engine to start (Timeout:{0})", Settings.Settings.Default.AntiVirusMaxWaitForStartedStatus));
											}							
											break;
									}///	end-switch	(engine.State)
									pdiEngine.AddAttribute("engineVersion", engine.Version);
									// With no licence, a resource text stands in for the expiry
									// date.
									pdiEngine.AddAttribute("licenseExpiresStr", instance.License != null ? instance.License.Expires.ToShortDateString() : ResourceUtils.GetString("FRM_LICENSES_LICENSEEXPIRED"));
									pdiEngine.AddAttribute("lastUpdatedStr", engine.UpdateSettings.LastUpdated.ToString());
									//End check if we have valid license

									//Init
									string filepath = cmd.ForkList.Get(EmailMessageForkTypeEnum.File).ContentFile; 

									// A missing temporary file produces an Error result instead of
									// a scan, so the rest of the step still records attributes for
									// this engine.
									if( !File.Exists(filepath) )
									{
										_log.ErrorFormat("Temporary file '{0}' not found when attempting to virus scan. Check that no AV file scanner is scanning AlbeNix folders!", filepath );
										scanResult = new AntiVirusScanResult(AntiVirusScanResultEnum.Error, "Temporary file missing. Check Anti-Virus file scanners!");
									} //if(!File.Exists(filepath ))
									else
									{
										scanResult = instance.Scan(filepath, AntiVirusEngineScanOptionsEnum.None);
									} //else

									// "checked" here means the scan produced a non-error result,
									// not just that it was attempted.
									pdiEngine.AddAttribute("checked", !scanResult.IsError); 
									pdiEngine.AddAttribute("result", scanResult.Result.ToString());
									
									//set checked (used to check if anything was scanned)
									if( !triggeredProcess ) 
									{ 
										triggeredProcess = !scanResult.IsError;
									} //if(!triggeredProcess)

									//Increment total scanned
									if (!scanResult.IsError)
										instance.Statistics.TotalScanned++;

									//Check if we have a disclaimer
									if (!scanResult.IsError)
									{
										// Disclaimers are added for any non-error result,
										// including clean ones, and de-duplicated by template id
										// across engines.
										if (instance.DisclaimerTemplateId.HasValue)
										{
											if (!fork.AntiVirusDisclaimers.Contains(instance.DisclaimerTemplateId.Value))
											{
												fork.AntiVirusDisclaimers.Add(instance.DisclaimerTemplateId.Value);
											}	///	end-if	(!disclaimers.Contains(instance.DisclaimerTemplateId.Value))
										}///	end-if	(instance.DisclaimerTemplateId.HasValue)
									}///	end-if	(!scanResult.IsError)
									//End check if we have disclaimer

									switch (scanResult.Result)
									{
										// Each finding records "triggered" and bumps its counter,
										// but it only yields an action when a matching action id
										// is configured on the instance.
										case AntiVirusScanResultEnum.Suspicious:
											_log.Debug(String.Format("Suspected virus detected by {0}", engine.Type));
											pdiEngine.AddAttribute("triggered", true);
											pdiEngine.AddAttribute("suspiciousFound", true); 
											if (instance.SuspiciousGenericActionId.HasValue)
											{
												using (TableGenericAction table = new TableGenericAction(_installation, _dsm))
												{
													action = table.GetGenericActionByID(instance.SuspiciousGenericActionId.Value); 
												}///	end-using	(TableGenericAction table = 
											}///	end-if	
											instance.Statistics.TotalSuspicious++;
											break;
										case AntiVirusScanResultEnum.PasswordProtected:
											_log.Debug(String.Format("Password protected attachment detected by {0}", engine.Type));
											pdiEngine.AddAttribute("triggered", true);
											pdiEngine.AddAttribute("pwdprotFound", true); 
											if (instance.PasswordProtectedGenericActionId.HasValue)
											{
												using (TableGenericAction table = new TableGenericAction(_installation, _dsm))
												{
													action = table.GetGenericActionByID(instance.PasswordProtectedGenericActionId.Value);
												}///	end-using (TableGenericAction table =
											}///	end-if	
											instance.Statistics.TotalPasswordProtected++;
											break;
										case AntiVirusScanResultEnum.Infected:
											_log.Debug(String.Format("Virus detected by {0}", engine.Type));
											pdiEngine.AddAttribute("triggered", true);
											pdiEngine.AddAttribute("infectedFound", true); 
											// The virus name goes into a child VIRUS node, so it
											// is included in the event payload serialised from
											// this engine node.
											pdiEngine.AddItem("VIRUS").AddAttribute("name", scanResult.VirusName); 
											if (instance.InfectedGenericActionId.HasValue) 
											{
												using (TableGenericAction table = new TableGenericAction(_installation, _dsm))
												{
													action = table.GetGenericActionByID(instance.InfectedGenericActionId.Value); 
												} //using(TableGenericAction table = 
											} ///	end-if	
											instance.Statistics.TotalInfected++;
											break;
									} ///	end-switch
								} ///	end-if	(instance.Enable)							

							} ///	end-using	(new StopWatch
						} 
						catch (Exception ex)
						{
							// Any exception in the engine step lands here, including thrown state
							// or timeout errors. The action stays null, so no action or event
							// follows for this engine.
							pdiEngine.AddAttribute("error", ex.Message);
							if (ex.Message.Contains("error state"))
								_log.Warn(String.Format("Failed to scanning email using {0} engine", engine.Type), ex);
							else
								_log.Error(String.Format("Exception while scanning email using {0} engine", engine.Type), ex);
						} //catch


						//---------------------------------
						//Do action/event
						if (action != null)
						{
							//Action
							if( !fork.AntiVirusActions.Contains(action.Id) ) //only add action once even if it is used more that once
							{
								// An action id is added only once, even when several engines pick
								// the same action.
								fork.AntiVirusActions.Add(action.Id);
							} //if( !fork.AntiVirusActions.Contains(action.Id) )

							//Event
							try
							{
								// The event list is connected for each action. A failure here is
								// caught below and does not skip the stop-processing check.
								IEventListEx events = (IEventListEx)RemoteUtils.Connect(_installation.Computer, typeof(EventListEx), Settings.Settings.Default.UseNetSecurity);

								// Chooses the event text by engine and result. Results without a
								// case of their own fall to the scan-fail message, though only a
								// finding sets an action.
								switch (engine.Type)
								{
									case AntiVirusEngineTypeEnum.Kaspersky:
										switch (scanResult.Result)
										{
											case AntiVirusScanResultEnum.Infected:
												//add event using kaspersky message with performed action
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Kaspersky, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_KASPERSKY_VIRUSFOUND", scanResult.VirusName, cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
											case AntiVirusScanResultEnum.Suspicious:
												//add event using kaspersky message with performed action
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Kaspersky, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_KASPERSKY_SUSPICIOUSFOUND", cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
											case AntiVirusScanResultEnum.PasswordProtected:
												//add event using kaspersky message with performed action
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Kaspersky, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_KASPERSKY_PASSWORDPROTECTED", cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
											default:
												//add event using kaspersky message in case of error
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Kaspersky, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_KASPERSKY_SCANFAIL", cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
										}///	end-switch	(scanResult.Result)
										break;
									case AntiVirusEngineTypeEnum.BitDefender:
										switch (scanResult.Result)
										{
											case AntiVirusScanResultEnum.Infected:
												//add event using bitdefender message with performed action
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.BitDefender, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_BITDEFENDER_VIRUSFOUND", scanResult.VirusName, cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
											case AntiVirusScanResultEnum.Suspicious:
												//add event using bitdefender message with performed action
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.BitDefender, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_BITDEFENDER_SUSPICIOUSFOUND", cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
											case AntiVirusScanResultEnum.PasswordProtected:
												//add event using bitdefender message with performed action
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.BitDefender, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_BITDEFENDER_PASSWORDPROTECTED", cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
											default:
												//add event using bitdefender message in case of error
												events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.BitDefender, EventTypeEnum.Task, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_BITDEFENDER_SCANFAIL", cmd.Sender.EmailAddress.Address), BinarySerialize.ToBuffer(pdiEngine.ToXml()), Guid.NewGuid() ); 
												break;
										}///	end-switch	(scanResult.Result)
										break;
									default:
										break;
								}///	end-switch	(engine.Type)
							}///	end-try
							catch (Exception ex)
							{
								// Event errors are only logged; the action is still on the fork.
								_log.ErrorFormat("Exception while adding event", ex);
							}///	end-catch			
							//end - Event
							if(action.StopProcessing)
							{
								fork.AntiVirusStatus = AntiVirusStatusEnum.StoppedProcessing;
								break;
							}///	end-if	
						} ///	end-if	(action != null)
					} ///	end-if	(engine != null)
				} ///	end-using	(new StopWatch
			} ///	end-foreach

			// "checked" is true if at least one engine produced a non-error result.
			pdiAntiVirus.AddAttribute("checked", triggeredProcess);
			// "triggered" needs a non-error scan and at least one action on the fork; for example,
			// a clean scan with no actions gives false.
			pdiAntiVirus.AddAttribute("triggered", (triggeredProcess && fork.AntiVirusActions.Count > 0 ));
		} ///	end-Method

		/// <summary>
		/// Holds nothing to release. The static engine proxies are left in place for other scanner
		/// instances.
		/// </summary>
		public void Dispose()
		{ 
		} ///	end-Method	
	} ///	end-Class
} ///	end-Namespace	
