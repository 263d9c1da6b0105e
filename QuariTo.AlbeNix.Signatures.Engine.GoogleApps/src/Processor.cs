/*
 * Runs a background worker that repeatedly walks the licensed installations and evaluates their
 * enabled EVALUATE rules. For each rule it resolves the users, renders each user's signature,
 * optionally emails it, and pushes it to Google Apps through GoogleAppsUpdater. The constructor
 * calls Init, which picks the installations holding a GOOGLEAPPS license and starts the thread.
 * Shutdown and the worker talk only through _state, which the worker polls between users,
 * installations and pause ticks. Reload flushes the license caches, stops the thread and calls
 * Init again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Threading;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;

using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Events;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.AlbeNix.Signatures.Engine.Licensing;
using QuariTo.AlbeNix.Signatures.Engine.SystemEvents;

using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Engine.GoogleApps
{
	using Common = QuariTo.AlbeNix.Signatures.Common;

	/// <summary>
	/// Class for processing Google Apps signature changes
	/// </summary>
	public class Processor : MarshalByRefObject, IRemoteObjectShutdown, IEngineProcessor
	{
		/// <summary>
		/// Identifies this machine with port 0; the event list connection builds its own copy with
		/// the remote port.
		/// </summary>
		private IComputer _localComputer;
		private Log _log;
		private IDataSessionManager _dsm;

		private ProcessorEngineStateEnum _state;
		private Thread _workerThread;

		/// <summary>
		/// Installations holding a GOOGLEAPPS license; each Init rebuilds this list and the worker
		/// thread reads it.
		/// </summary>
		private List<IInstallation> _instances;

		/// <summary>
		/// Distinct email addresses of resolved users, used as the count for the license check.
		/// Only the constructor creates it, so it grows across rules, passes and reloads.
		/// </summary>
		private List<string> _overlicensingEmailAddressList;

		private SignatureEmailer _signatureEmailer;

		public Processor(Log log, IDataSessionManager dsm)
		{
			_log = log;
			_dsm = dsm;

			_localComputer = new Data.Common.Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Common.Settings.CommonSettings.Default.ProductTypeName), Common.Settings.CommonSettings.Default.LocalComputerName, 0);

			_signatureEmailer = new SignatureEmailer(_log, _dsm, AlbeNixComponentEnum.GOOGLEAPPS.ToString());
			_overlicensingEmailAddressList = new List<string>();

			// The worker thread starts here, so a constructed processor is already running.
			Init();
		}

		/// <summary>
		/// Ensure object lives forever
		/// </summary>
		public override object InitializeLifetimeService()
		{
			// Returning a null lease keeps the remoted object alive for the life of the process
			// instead of expiring after idle time.
			return null;
		}

		/// <summary>
		/// Start processor
		/// </summary>
		public void Init()
		{
			_instances = new List<IInstallation>();

			using (TableInstallation tableInstallation = new TableInstallation(_localComputer, _dsm))
			{
				foreach (IInstallation installation in tableInstallation.Installations)
				{
					using (TableLicense tableLicense = new TableLicense(installation, _dsm))
					{
						// Only installations with a current GOOGLEAPPS license are processed. The
						// others are logged, and where an expired license exists an expiry
						// notification is evaluated.
						if (tableLicense.LicenseExists(AlbeNixComponentEnum.GOOGLEAPPS))
						{
							_instances.Add(installation);
						}
						else
						{
							_log.InfoFormat("No GoogleApps license found for instance {0} ({1})", installation.Name, installation.Id);

							if (tableLicense.ExpiredLicenseExists(AlbeNixComponentEnum.GOOGLEAPPS))
							{
								SystemNotifciations sysNotify = new SystemNotifciations(_log, _dsm, installation);
								sysNotify.EvalExpired(AlbeNixComponentEnum.GOOGLEAPPS);
							}
						}
					}
				}
			}

			// _state must be Active before the thread starts, because the worker loop exits as
			// soon as it sees any other state.
			_state = ProcessorEngineStateEnum.Active;

			_workerThread = new Thread(new ThreadStart(ProcessThread));
			_workerThread.Name = "GOOGLEAPPS";
			_workerThread.Start();
		}

		/// <summary>
		/// Shutdown the processor
		/// </summary>
		public void Shutdown()
		{
			_state = ProcessorEngineStateEnum.Stopped;
			// The worker notices Stopped within about a second while pausing, or after its current
			// user or installation. If it is still busy after 30 seconds, it is aborted.
			if (_workerThread.Join(new TimeSpan(0, 0, 30)) == false)
			{
				_log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
				_workerThread.Abort();
			}
		}

		/// <summary>
		/// Flushes the license caches before Init repeats its license checks, then restarts the
		/// thread over a freshly built installation list.
		/// </summary>
		public void Reload()
		{
			// flush instance cache
			foreach (IInstallation instance in _instances)
			{
				using (TableLicense tableLicense = new TableLicense(instance, _dsm))
				{
					tableLicense.FlushObjectCache();
				}
			}

			Shutdown();
			Init();
		}

		private void ProcessThread()
		{
			_log.Info("Processor thread started");

			do
			{
				try
				{
					foreach (IInstallation instance in _instances)
					{
						using (TableSettings tableSettings = new TableSettings(instance, _dsm))
						{
							// Settings and rules are flushed on each pass, so the lookups below do
							// not reuse values cached by an earlier pass.
							tableSettings.FlushCache();

							// get options
							ISetting optionsSetting = tableSettings.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS");
							// An installation without an options setting is skipped for this pass
							// but is still checked for a stop request.
							if (optionsSetting != null)
							{
								IGoogleAppsOptions googleAppsOptions = (IGoogleAppsOptions)optionsSetting.Data;

								IGoogleAppsMailer googleAppsMailer = null;
								ISetting mailerSetting = tableSettings.GetSettingByName("PPS_GOOGLEAPPS_MAILER");
								// The is-check is only a null test; without a mailer setting,
								// email goes through SendEmail.
								if (mailerSetting is ISetting)
								{
									googleAppsMailer = (IGoogleAppsMailer)mailerSetting.Data;
								}

								// get 'Evaluate' rules
								using (TableRule tableRule = new TableRule(instance, _dsm))
								{
									tableRule.FlushCache();

									foreach (IRule rule in tableRule.GetRuleByType(RuleTypeEnum.EVALUATE))
									{
										bool isScheduled = false;

										// Short-circuiting means RunRuleNow is only called for
										// enabled rules. Its isScheduled output later decides
										// whether the last-run or the last-updated time is
										// written.
										if (rule.Enabled && tableRule.RunRuleNow(rule, out isScheduled))
										{
											_log.InfoFormat("Running rule '{0}'", rule.Name);

											// setup event database connection for writing entries
											IEventListEx eventList = null;
											try
											{
												eventList = (IEventListEx)RemoteUtils.Connect(new Data.Common.Computer(_localComputer.ProductType, _localComputer.Name, Common.Settings.CommonSettings.Default.RemotePort), typeof(EventListEx), Common.Settings.CommonSettings.Default.UseNetSecurity);
											}
											catch (Exception ex)
											{
												_log.Error("Failed to connect to event history list", ex);
												// A null event list disables the history entries
												// below but does not stop the rule from running.
												eventList = null;
											}

											using (TableRuleUser tableRuleUser = new TableRuleUser(tableRule))
											{
												List<IRuleUser> ruleUserList = new List<IRuleUser>();

												try
												{
													foreach (IRuleUser ruleUser in tableRuleUser.RuleUsers(rule))
													{
														foreach (IRuleUser resolvedUser in ruleUser.ResolveAll(googleAppsOptions, null))
														{
															if (!string.IsNullOrEmpty(resolvedUser.EmailAddress) && !string.IsNullOrEmpty(resolvedUser.AccountName))
															{
																// A user already collected, as judged by the
																// FindRuleUser predicate, is not added again. This
																// keeps one rule from updating the same account
																// twice.
																if (ruleUserList.Find(new TableRuleUser.FindRuleUser(resolvedUser).FindRuleUserPredicate) == null)
																{
																	ruleUserList.Add(resolvedUser);
																}
																if (!_overlicensingEmailAddressList.Contains(resolvedUser.EmailAddress))
																{
																	_overlicensingEmailAddressList.Add(resolvedUser.EmailAddress);
																}
															}

															if (_state != ProcessorEngineStateEnum.Active)
															{
																break;
															}
														}

														if (_state != ProcessorEngineStateEnum.Active)
														{
															break;
														}
													}
												}
												catch (Exception ex)
												{
													// If resolving fails, the rule still runs for the
													// users collected so far.
													_log.Error(string.Format("Failed to resolve one or more rule users for rule '{0}'.", rule.Name), ex);
												}

												LicenseChecker licenseChecker = new LicenseChecker(_log, _dsm, instance);
												// Over-licensing clears the list, so no user is
												// updated, yet the rule's run time is still recorded
												// below.
												if (licenseChecker.CheckLicense(AlbeNixComponentEnum.GOOGLEAPPS, _overlicensingEmailAddressList.Count) == LicenseCheckResultEnum.OVERLICENSE)
												{
													ruleUserList.Clear();
												}

												foreach (IRuleUser ruleUser in ruleUserList)
												{
													try
													{
														_log.DebugFormat("Assigning signature '{0}' to '{1}/{2}'", rule.NewTemplate.Name, ruleUser.Name, ruleUser.EmailAddress);

														// create serializable, do not cache and merge user fields in this case
														ISerializableTemplate serializableTemplate = rule.NewTemplate.ToSerializableTemplate(true, _log, new TableMergeField(tableRuleUser), ruleUser, googleAppsOptions, false, null, SystemParameters.GetSystemParameter<System.Globalization.CultureInfo>(_dsm, instance, "SYS_FIELDS_USE_CULTURE", null));

														// perform email creation and delivery if required
														if (rule.UpdateSettingsEx != null && rule.UpdateSettingsEx.EmailSignature == true)
														{
															// Email is sent only when the plain-text signature
															// differs from the previous one. It goes through
															// Google Apps when a mailer is enabled, otherwise
															// through the default sender.
															if (_signatureEmailer.SignatureHasChanged(ruleUser, serializableTemplate.Plain) == true)
															{
																if (googleAppsMailer != null && googleAppsMailer.Enable == true)
																{
																	_signatureEmailer.SendEmailUsingGoogleApps(instance, rule, ruleUser, serializableTemplate.Plain, googleAppsMailer);
																}
																else
																{
																	_signatureEmailer.SendEmail(instance, rule, ruleUser, serializableTemplate.Plain);
																}
															}
															else
															{
																_log.DebugFormat("Signature identical to previous. Skipping email.");
															}
														}

														// PP4-437, Strip email domain from AD account and rely on 'Path' field to specify domain.
														if (ruleUser.PathType == UserPathTypeEnum.DEFAULT && SystemParameters.GetSystemParameter(_dsm, instance, "SYS_GA_AD_USE_EMAILADDRESS", true))
														{
															// The account name becomes the email's local part,
															// e.g. name@domain gives name, and with a DEFAULT
															// path type the updater takes the domain from the
															// options. This runs after the template merge, so
															// merge fields saw the original name.
															ruleUser.AccountName = new EmailAddress(ruleUser.EmailAddress).EmailLocalPart;
														}

														if (SystemParameters.GetSystemParameter(_dsm, instance, "SYS_DEBUG_SHOW_SIGNATURE", true))
														{
															_log.DebugFormat("Signature:{0}", serializableTemplate.Html);
														}

														// perform GA update
														string errorMessage = string.Empty;
														// A false result is turned into an exception, so the
														// catch below logs it and records an error event
														// before moving to the next user.
														if (GoogleAppsUpdater.Update(ruleUser.ToSerializableRuleUser(), serializableTemplate, googleAppsOptions, out errorMessage) == false)
														{
															throw new Exception(errorMessage);
														}

														_log.InfoFormat("Rule '{0}' applied for user '{1}'.", rule.Name, ruleUser.Name);

														// write event history if the event list connection is available
														if (eventList is IEventListEx)
														{
															try
															{
																eventList.Add(instance.Id, DateTime.Now, AlbeNixComponentEnum.COMMON, EventTypeEnum.COMMON_OTHER, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_GA_UPDATE", rule.Name, ruleUser.Name), null, Guid.NewGuid());
															}
															catch (Exception ex)
															{
																_log.Error("Failed to record event history entry", ex);
															}
														}
													}
													catch (Exception ex)
													{
														_log.Error(string.Format("Failed to assign signature for user '{0}'.", ruleUser.Name), ex);

														if (eventList is IEventListEx)
														{
															try
															{
																eventList.Add(instance.Id, DateTime.Now, AlbeNixComponentEnum.COMMON, EventTypeEnum.COMMON_ERROR, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_GA_UPDATE_ERROR", rule.Name, ruleUser.Name, ex.Message), Encoding.Unicode.GetBytes(ex.ToString()), Guid.NewGuid());
															}
															catch (Exception exx)
															{
																_log.Error("Failed to record event history entry", exx);
															}
														}
													}

													// Stopping is checked after each user. A shutdown
													// leaves the rest of the list unprocessed but still
													// records the rule's run time.
													if (_state != ProcessorEngineStateEnum.Active)
													{
														break;
													}
												}

												if (isScheduled)
												{
													// update last run
													tableRule.UpdateRuleLastRun(rule, DateTime.Now);
												}
												else
												{
													// update last updated
													tableRule.UpdateRuleLastUpdated(rule, DateTime.Now);
												}

												_log.InfoFormat("Rule '{0}' completed ({1})", rule.Name, isScheduled ? "SCHEDULED" : "MANUAL");
											}
										}
									}
								}
							}
							
							if (_state != ProcessorEngineStateEnum.Active)
							{
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception outside the per-user handling ends the current pass. The
					// thread survives and retries after the pause.
					_log.Error("Exception in processor thread", ex);
				}

				// pause
				DateTime stopTime = DateTime.Now.Add(Common.Settings.CommonSettings.Default.EngineProcessorThreadPause);
				// The pause is split into one-second sleeps, so a state change ends it early
				// instead of after the full EngineProcessorThreadPause.
				while (DateTime.Now < stopTime && _state == ProcessorEngineStateEnum.Active)
				{
					Thread.Sleep(1000);
				}

			} while (_state == ProcessorEngineStateEnum.Active);

			_log.Info("Processor thread stopped");
		}
	}
}
