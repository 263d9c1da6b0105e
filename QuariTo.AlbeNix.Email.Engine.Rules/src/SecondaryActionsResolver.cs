/*
 * Runs the secondary actions of every rule that a message fork has triggered, and records each
 * action in the process trace tree. Each entry in fork.RulesTriggered pairs a rule with its trace
 * item, and a timed SEC_ACTIONS child is added under that item. For a rule flagged as having
 * secondary actions, its actions are read from a TableRuleAction that is shared across all rules.
 * Each action is then dispatched by its enum value to the matching method of a SecondaryActions
 * helper created for that rule. Every handler gets the SMTP command, the fork, the action's own
 * trace item and the action's raw data, and returns a result enum that is written to the trace and
 * to the debug log. The table and each helper are disposed by using blocks, so they are released
 * even if an action throws.
 */
using System;
using System.Collections.Generic;

using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Engine.Rules;

namespace QuariTo.AlbeNix.Email.Engine
{
    public static class SecondaryActionsResolver
    {
        /// <summary>
        /// The log, session manager and installation are passed on to both the rule-action table
        /// and each SecondaryActions helper. Rules are handled in the order that RulesTriggered
        /// enumerates them.
        /// </summary>
        public static void Resolve(Log log, IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork)
        {
            // Opened once for the whole pass rather than once per rule, and disposed only after
            // every triggered rule has been handled.
            using(TableRuleAction tra = new TableRuleAction(installation, dsm))
            {
                foreach(KeyValuePair<IRule,IProcessDocumentItem> kvp in fork.RulesTriggered)
                {
                    IRule rule = kvp.Key;
                    IProcessDocumentItem pdiRule = kvp.Value;

                    // Added before the HasSecondaryActions check, so every triggered rule gets a
                    // timed SEC_ACTIONS item, which stays empty when the rule has no secondary
                    // actions.
                    IProcessDocumentItem pdiSecActions = pdiRule.AddItem("SEC_ACTIONS");
                    using(StopWatch swSecActions = new StopWatch(pdiSecActions))
                    {
                        // When this flag is false the table is not queried for the rule at all.
                        if(rule.HasSecondaryActions)
                        {
                            // Created fresh for each rule that has secondary actions, and disposed
                            // once that rule's actions are done.
                            using(SecondaryActions actions = new SecondaryActions(log, dsm, installation))
                            {
                                // Actions run one after another in the order RuleActions yields
                                // them, and all of them act on the same fork and command.
                                foreach(IRuleAction rma in tra.RuleActions(rule))
                                {
                                    // Name, numeric id and data are written before the handler is
                                    // called, so they remain in the trace even if the call throws.
                                    // In that case the result attribute below is never added.
                                    IProcessDocumentItem pdi = pdiSecActions.AddItem("SEC_ACTION");
                                    pdi.AddAttribute("name", rma.Action.ToString());
                                    pdi.AddAttribute("id", (int)rma.Action);
                                    pdi.AddAttribute("data", rma.ActionData);

                                    // Times only this action's handler call, separately from the
                                    // SEC_ACTIONS total.
                                    using(StopWatch sw = new StopWatch(pdi))
                                    {
                                        // Stays Unknown when rma.Action matches none of the cases
                                        // below. That value is still recorded and logged, and no
                                        // exception is raised.
                                        SecondaryActionResultEnum saRes = SecondaryActionResultEnum.Unknown;

                                        switch(rma.Action)
                                        {
                                            // All three disclaimer values go to the same
                                            // AddDisclaimer call with the same arguments. The enum
                                            // value itself is not passed to the call.
                                            case RuleSecondaryActionEnum.AddDisclaimer:
                                            case RuleSecondaryActionEnum.RemoteAddDisclaimerToHeader:
                                            case RuleSecondaryActionEnum.RemoteAddDisclaimerToFooter:
                                                saRes = actions.AddDisclaimer(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.AddTagToSubject:
                                                saRes = actions.AddTagToSubject(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.AddXHeader:
                                                saRes = actions.AddXHeader(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.SetSCL:
                                                saRes = actions.SetSCL(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.ReplaceWordInSubject:
                                                saRes = actions.ReplaceWordInSubject(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.ConvertBodyToPlainText:
                                                saRes = actions.ConvertBodyToPlainText(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.AttachvCard:
                                                saRes = actions.AttachvCard(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.RemoveReadRequest:
                                                saRes = actions.RemoveReadRequest(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.RemoveDeliveryRequest:
                                                saRes = actions.RemoveDeliveryRequest(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.CompressAttachments:
                                                saRes = actions.CompressAttachments(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.DecompressAttachments:
                                                saRes = actions.DecompressAttachments(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.AddAttachments:
                                                saRes = actions.AddAttachments(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.RemoveAttachments:
                                                saRes = actions.RemoveAttachments(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.ChangePriority:
                                                saRes = actions.ChangePriority(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.ChangeFromAddress:
                                                saRes = actions.ChangeFromAddress(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.ChangeReplyToAddress:
                                                saRes = actions.ChangeReplyToAddress(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.CustomizeDSN:
                                                saRes = actions.CustomizeDSN(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            // The SendBlindCarbonCopy enum value maps to the
                                            // method named SendBlindCopy.
                                            case RuleSecondaryActionEnum.SendBlindCarbonCopy:
                                                saRes = actions.SendBlindCopy(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.PrintMessage:
                                                saRes = actions.PrintMessage(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.SaveAttachments:
                                                saRes = actions.SaveAttachments(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.LogMessageToFile:
                                                saRes = actions.LogMessageToFile(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.SendEmailNotification:
                                                saRes = actions.SendEmailNotification(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.AddSenderEmailToFilter:
                                                saRes = actions.AddSenderEmailToFilter(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.AddRecipientEmailToFilter:
                                                saRes = actions.AddRecipientEmailToFilter(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.RemoveSenderEmailFromFilter:
                                                saRes = actions.RemoveSenderEmailFromFilter(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.RemoveRecipientEmailFromFilter:
                                                saRes = actions.RemoveRecipientEmailFromFilter(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.AddToBayesianFilter:
                                                saRes = actions.AddToBayesianFilter(cmd, fork, pdi, rma.ActionData);
                                                break;

                                            case RuleSecondaryActionEnum.RunApplication:
                                                saRes = actions.RunApplication(cmd, fork, pdi, rma.ActionData);
                                                break;
                                        }

                                        // Reached only when the handler returns normally, and
                                        // written while the stopwatch is still running.
                                        pdi.AddAttribute("result", saRes.ToString());
                                        // Logged at debug level for every action that returns,
                                        // including those whose result is Unknown.
                                        log.DebugFormat("SecondaryActionsResolver: Action '{0}' ({1}). Result:{2}", rma.Action, rma.ActionData, saRes);
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }
    }
}
