/*
 * Runs the rule stage for one message fork: it tags POP3-downloaded mail from its headers, runs
 * anti-virus and anti-spam generic actions and anti-virus disclaimers, optionally sends the
 * message to challenge/response, then checks the rules for each recipient and splits recipients
 * into rule forks. cmd.ProcessStatus is the shared state: later stages run only while it is
 * Processing, and a StopProcessing action or challenge/response sets it to Completed. Each rule
 * passes type, direction, schedule, member, exception and condition checks in that order. The ids
 * of the rules that trigger are joined into a key, so recipients that trigger the same rules share
 * one fork. Every step writes its result into the process document tree under pdi.
 */
using System;
using System.Collections.Generic;

using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.Data;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.Common;

using sys = System.IO;
using System.DirectoryServices;

namespace QuariTo.AlbeNix.Email.Engine.Rules
{
	public class RulesProcessor : IRulesProcessor
	{
		private Log _log;
		private IDataSessionManager _dsm;
		private IInstallation _installation;

		public RulesProcessor(Log log, IDataSessionManager dsm, IInstallation installation)
		{
			_log = log;
			_dsm = dsm;
			_installation = installation;
		}

        /// <summary>
        /// Releases nothing, because the log, session manager and installation are supplied by the
        /// caller and only held here.
        /// </summary>
        public void Dispose()
        {
        }

		public Log Log
		{
			get { return _log; }
		}

		public IDataSessionManager DataSessionManager
		{
			get { return _dsm; }
		}

		public IInstallation Installation
		{
			get { return _installation; }
		}

		/// <summary>
		/// If cmd.ProcessStatus is not Processing on entry, only the POP3 tagging runs, because
		/// every later stage checks the status first.
		/// </summary>
		public void Check(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
		{
			// Opened once and read twice, by the anti-spam challenge/response check and by the
			// rules check.
			using (TableLicense tl = new TableLicense(_installation, _dsm))
			{
				if (cmd.MessageOrigin.FromPOP3)
				{
					_log.DebugFormat("RulesProcessor: Message is from POP4 downloader.");

					// Tag subject based on incoming tags
					foreach (string tag in fork.Parser.FindHeader("X-pp-add-tag"))
					{
						// Only the text after the first colon is parsed: "x:12" gives subject tag
						// "P12", while "x:abc" and "a:b:3" fail to parse and are skipped.
						if (!string.IsNullOrEmpty(tag) && tag.Contains(":"))
						{
							int ruleTypeId = 0;

							if (int.TryParse(tag.Substring(tag.IndexOf(":") + 1), out ruleTypeId))
							{
								using (SecondaryActions sa = new SecondaryActions(_log, _dsm, _installation))
								{
									_log.DebugFormat("RulesProcessor: Adding POP3 tag '{0}'", ruleTypeId);

									sa.AddTagToSubject(cmd, fork, pdi, string.Format("P{0}", ruleTypeId));
								}
							}
						}
					}
				}

				// Process antivirus.
				using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
				{
					// Unknown action ids are skipped. Once an action with StopProcessing sets the
					// status to Completed, the loop breaks and all later stages are skipped too.
					foreach (int id in fork.AntiVirusActions)
					{
						if (cmd.ProcessStatus != ProcessStatusEnum.Processing)
							break;

						IGenericAction ga = tga.GetGenericActionByID(id);

						if (ga != null)
						{
							_log.DebugFormat("RulesProcessor: Running anti-virus action '{0}'.", ga.Name);

							ActionsResolver.ResolveGenericAction(_log, _dsm, _installation, cmd, fork, ga, pdi);

							if (ga.StopProcessing) cmd.ProcessStatus = ProcessStatusEnum.Completed;
						}
					}

					// Disclaimers are added only if no anti-virus action ended processing. Each id
					// becomes a command string such as 7 → "D7|P1".
					if (cmd.ProcessStatus == ProcessStatusEnum.Processing &&
						fork.AntiVirusDisclaimers.Count != 0)
					{
						foreach (int id in fork.AntiVirusDisclaimers)
						{
							_log.DebugFormat("RulesProcessor: Adding anti-virus disclaimer '{0}'.", id);

							using (SecondaryActions sa = new SecondaryActions(_log, _dsm, _installation))
							{
								sa.AddDisclaimer(cmd, fork, pdi, string.Format("D{0}|P1", id));
							}
						}
					}

					// Process antispam
					foreach (int id in fork.AntiSpamActions)
					{
						// Same stop rule as the anti-virus loop, so an anti-virus stop also leaves
						// every anti-spam action unrun.
						if (cmd.ProcessStatus != ProcessStatusEnum.Processing)
							break;

						IGenericAction ga = tga.GetGenericActionByID(id);

						if (ga != null)
						{
							_log.DebugFormat("RulesProcessor: Running anti-spam action '{0}'.", ga.Name);

							ActionsResolver.ResolveGenericAction(_log, _dsm, _installation, cmd, fork, ga, pdi);

							if (ga.StopProcessing) cmd.ProcessStatus = ProcessStatusEnum.Completed;
						}
					}

					// Challenge/response is tried only when the message is licensed, still
					// processing and has no anti-spam verdict yet.
					if (tl.HasAntiSpamLicense &&
						cmd.ProcessStatus == ProcessStatusEnum.Processing &&
						fork.AntiSpamStatus == AntiSpamStatusEnum.Unknown)
					{
						// Do challenge/response
						using (TableSettings ts = new TableSettings(_installation, _dsm))
						{
							// If this setting is missing, challenge/response is skipped entirely,
							// the status stays Processing and the rules stage runs.
							ISetting s = ts.GetSettingByName("PPE_AS_CR");

							if (s != null)
							{
								IChallengeResponse cr = (IChallengeResponse)s.Data;

								// Create a process document item
								IProcessDocumentItem pdiCR = pdi.AddItem("CR_ALL");

								// Connect to the monitoring folder items service.
								IMonitoringFolderItems mfis = (IMonitoringFolderItems)RemoteUtils.Connect(new Computer(_installation.Computer.ProductType, Settings.Default.LocalComputerName, Settings.Default.RemotePort), typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);

								using (TableMonitoringFolder tmf = new TableMonitoringFolder(_installation, _dsm))
								{
									IMonitoringFolder mf = tmf.GetMonitoringFolderByID(cr.MonitoringFolderId.Value);

									if (mf != null)
									{
										_log.DebugFormat("RulesProcessor: Sending Challenge/Response.");

										// One Guid names both files in the monitoring folder,
										// "{guid}.eml" for the message and "{guid}.pp" for its
										// process document.
										Guid guidMessage = Guid.NewGuid();

										string filePath = sys.Path.Combine(mf.Path, string.Format("{0}.eml", guidMessage));

										pdiCR.AddAttribute("fileName", filePath);
										pdiCR.AddAttribute("guid", guidMessage.ToString());
										pdiCR.AddAttribute("triggered", true);

										fork.ProcessDocument.SaveToFile(sys.Path.ChangeExtension(filePath, ".pp"));
										fork.SaveToFile(filePath, cmd.Sender, true);

										// Registers the saved message file with the monitoring
										// folder items service, reached remotely on the local
										// computer name and port from settings.
										mfis.AddItem(
											_installation.Id,
											mf.Id,
											cmd.Sender.EmailAddress,
											fork.Recipients.ToRecipientList(false),
											null,
											filePath,
											guidMessage);

										ActionsResolver.DoChallengeResponse(_log, _dsm, _installation, cmd, fork, mf, guidMessage, pdiCR);

										// Records the monitoring folder as the place the message
										// went, for history.
										fork.ToAction = HistoryToActionEnum.MonitoringFolder;
										fork.ToActionData = mf.Name;
									}
									else
									{
										// A missing folder is only recorded here. The recipients
										// are still accepted and the command completed below.
										pdiCR.AddAttribute("error", "Monitoring folder not found");
									}
								}

								//force recipients to be accepted since they have been placed
								//in the C/R monitoring folder for further processing.
								foreach (IAlbeNixUser ppu in fork.Recipients)
								{
									ppu.Status = AlbeNixUserStatusEnum.AcceptedRecipient;
								}

								// Set whether or not the folder was found, so the rules stage
								// never runs after a challenge/response setting exists.
								cmd.ProcessStatus = ProcessStatusEnum.Completed;
							}
						}
					}
				}

				// Process rules
				if (cmd.ProcessStatus == ProcessStatusEnum.Processing &&
					tl.HasRulesLicense)
				{
					// Defaults to false when the system parameter is not set.
					bool useGlobalRuleProcessing = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_USE_GLOBAL_RULE_PROCESSING", false);

					_log.DebugFormat("RulesProcessor: Running rules processing. (GRP={0})", useGlobalRuleProcessing);

					IProcessDocumentItem pdiRules = pdi.AddItem("RULES");

					pdiRules.AddAttribute("checked", true);
					pdiRules.AddAttribute("globalRuleProcessing", useGlobalRuleProcessing);

					IProcessDocumentItem pdiRecipient;

					IProcessDocumentItem pdiRecipients = pdiRules.AddItem("RECIPIENTS");

					using (Conditions conditions = new Conditions(_log, _dsm, _installation))
					{
						foreach (IAlbeNixUser recipient in fork.Recipients.Clone())
						{
							// Recipients already accepted get no trace entry and no rule checks.
							if (recipient.Status == AlbeNixUserStatusEnum.AcceptedRecipient) continue;

							pdiRecipient = new ProcessDocumentItem(pdiRecipients, "RECIPIENT");

							pdiRecipient.AddAttribute("id", recipient.Id);
							pdiRecipient.AddAttribute("email", recipient.EmailAddress.Address);

							IProcessDocumentItem pdiRule = pdiRecipient.AddItem("RULES");

							pdiRule.AddAttribute("checked", true);

							RulesTriggeredList rulesTriggeredList = new RulesTriggeredList();

							string rulesId = "";

							// A message re-entering from a process document resumes after its last
							// rule: with LastRuleOrderId 5 only rules with OrderId above 5 are
							// fetched, while -1 fetches them all.
							int ruleId = (cmd.MessageOrigin.Type == MessageOriginTypeEnum.ProcessDocument) ? cmd.MessageOrigin.LastRuleOrderId : -1;

							using (TableRule tr = new TableRule(_installation, _dsm))
							{
								IList<IRule> rules = tr.GetEngineEnabledRules(ruleId);

								_log.DebugFormat("RulesProcessor: Got sorted rule list ({0} rules, OrderId > {1})", rules.Count, ruleId);

								foreach (IRule rule in rules)
								{
									_log.DebugFormat("RulesProcessor: Checking rule '{0}'.", rule.Name);

									IProcessDocumentItem pdiRuleCheck = pdiRule.AddItem("RULE");

									pdiRuleCheck.AddAttribute("id", rule.Id.ToString());
									pdiRuleCheck.AddAttribute("name", rule.Name);
									pdiRuleCheck.AddAttribute("orderId", rule.OrderId.ToString());

									using (StopWatch sw = new StopWatch(pdiRuleCheck))
									{
										if (RuleTypeResolver.Resolve(_dsm, _installation, cmd, fork, recipient, rule, pdiRuleCheck))
										{
											if (DirectionResolver.Resolve(cmd, fork, recipient, rule, pdiRuleCheck))
											{
												// A rule with no schedule always passes this step.
												if (rule.Schedule == null || ScheduleResolver.Resolve(cmd, fork, recipient, rule, pdiRuleCheck))
												{
													if (UserResolver.Resolve(_log, _dsm, _installation, cmd, fork, recipient, rule, pdiRuleCheck))
													{
														// An exception match skips the rule, because Resolve
														// with true returning true makes the test fail. A
														// rule with no exceptions passes.
														if (!rule.HasExceptions || !ConditionResolver.Resolve(_dsm, _installation, _log, cmd, fork, recipient, rule, pdiRuleCheck, conditions, true))
														{
															if (!rule.HasConditions || ConditionResolver.Resolve(_dsm, _installation, _log, cmd, fork, recipient, rule, pdiRuleCheck, conditions, false))
															{
																// With SYS_CHECK_DL_EXPANSION_SERVER on, a recipient
																// whose directory object is a group or dynamic list
																// skips this rule only, and the loop goes on to the
																// next rule.
																if (recipient.LdapObject != null &&
																	SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_CHECK_DL_EXPANSION_SERVER", false))
																{
																	using (DirectoryEntry deRecipient = recipient.LdapObject.GetDirectoryEntry())
																	{
																		if (deRecipient.SchemaClassName.Equals("group") ||
																			deRecipient.SchemaClassName.Equals("msExchDynamicDisributionList"))
																		{
																			_log.DebugFormat("RulesProcessor: Rule skipped ({0}) (Recipient is distribution list and this is not the expansion server).", rule.Name);

																			pdiRuleCheck.AddAttribute("message", "Rule skipped (Recipient is distribution list and this is not the expansion server)");

																			continue;
																		}
																	}
																}

																_log.DebugFormat("RulesProcessor: Rule '{0}' triggered.", rule.Name);

																rulesTriggeredList.Add(new KeyValuePair<IRule,IProcessDocumentItem>(rule, pdiRuleCheck));

																// Builds the fork key from the triggered ids with
																// trailing underscores: rules 3 and 8 give "3_8_".
																rulesId += string.Format("{0}_", rule.Id);

																pdiRuleCheck.AddAttribute("triggered", true);

																// Stops checking further rules unless the rule both
																// allows ProcessNext and has Continue as its primary
																// action.
																if (!rule.ProcessNext || rule.PrimaryAction != RuleActionEnum.Continue)
																{
																	// Rule done.
																	pdiRules.AddAttribute("lastRuleId", rule.Id);
																	pdiRules.AddAttribute("lastRuleOrderId", rule.OrderId);

																	_log.DebugFormat("RulesProcessor: Skipping following rules.");

																	break;
																}
																else
																{
																	_log.DebugFormat("RulesProcessor: Rule '{0}' has completed.", rule.Name);
																}
															}
															else
															{
																_log.DebugFormat("RulesProcessor: Rule conditions does not apply ({0}).", rule.Name);
															}
														}
														else
														{
															_log.DebugFormat("RulesProcessor: Rule exceptions does not apply ({0}).", rule.Name);
														}
													}
													else
													{
														_log.DebugFormat("RulesProcessor: Rule members does not apply ({0}).", rule.Name);
													}
												}
												else
												{
													_log.DebugFormat("RulesProcessor: Rule schedule does not apply ({0}).", rule.Name);
												}
											}
											else
											{
												_log.DebugFormat("RulesProcessor: Rule direction does not apply ({0}).", rule.Name);
											}
										}
										else
										{
											_log.DebugFormat("RulesProcessor: Rule type does not apply ({0}).", rule.Name);
										}
									}
								}
							}

							// In global mode the first recipient that is checked decides the
							// outcome for everyone. Every recipient gets that recipient's rule
							// trace and fork key, and the outer loop then breaks.
							if (useGlobalRuleProcessing)
							{
								pdiRecipients.Children.Clear();

								foreach (IAlbeNixUser ppu in fork.Recipients.Clone())
								{
									pdiRecipient = new ProcessDocumentItem(pdiRecipients, "RECIPIENT");

									pdiRecipient.AddAttribute("id", ppu.Id);
									pdiRecipient.AddAttribute("email", ppu.EmailAddress.Address);
									pdiRecipient.Children.Add(pdiRule);

									// When no rule triggered, recipients only get trace entries
									// and stay in the current fork.
									if (!String.IsNullOrEmpty(rulesId))
									{
										_log.DebugFormat("RulesProcessor: Adding recipient '{0}' to fork '{1}'.", ppu.EmailAddress.Address, rulesId);

										IEmailMessageFork fork2 = null;

										fork2 = fork.Fork(rulesId, ppu, EmailMessageForkTypeEnum.RuleForked);

										// The triggered list and process document are set only
										// while the fork has no triggered rules, so an earlier
										// assignment to the same key is kept.
										if (fork2.RulesTriggered.Count == 0)
										{
											fork2.RulesTriggered = rulesTriggeredList;
											fork2.ProcessDocument = fork.ProcessDocument;
										}
									}

									pdiRecipients.Children.Add(pdiRecipient);
								}

								_log.DebugFormat("RulesProcessor: Using global rule processing, exiting...");

								break;
							}
							else if (!String.IsNullOrEmpty(rulesId))
							{
								_log.DebugFormat("RulesProcessor: Adding recipient '{0}' to fork '{1}'.", recipient.EmailAddress.Address, rulesId);

								IEmailMessageFork fork2 = null;

								// When a fork with this key already exists, this recipient's
								// children are replaced by the item reached by following GetLast
								// six times down that fork's process document.
								if (cmd.ForkList.Exists(rulesId))
								{
									fork2 = cmd.ForkList.Get(rulesId);

									pdiRecipient.Children.Clear();
									pdiRecipient.Children.Add(fork2.ProcessDocument.GetLast().GetLast().GetLast().GetLast().GetLast().GetLast());
								}

								fork2 = fork.Fork(rulesId, recipient, EmailMessageForkTypeEnum.RuleForked);

								if (fork2.RulesTriggered.Count == 0)
								{
									fork2.RulesTriggered = rulesTriggeredList;
								}

								// Appends the recipient item to the item reached four GetLast
								// steps down the fork's document.
								fork2.ProcessDocument.GetLast().GetLast().GetLast().GetLast().Children.Add(pdiRecipient);
							}
							else
							{
								// No rule triggered, so the recipient stays in the current fork
								// and its trace is kept under RECIPIENTS.
								pdiRecipients.Children.Add(pdiRecipient);
							}
						}
					}
				}
			}
		}
	}
}
