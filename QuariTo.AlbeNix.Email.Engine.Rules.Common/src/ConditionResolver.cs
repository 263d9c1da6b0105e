using System;
using System.Collections.Generic;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine
{
	/// <summary>
	/// Runs the conditions (or exceptions) of a rule or of the mail backup through Conditions and
	/// combines them with the rule's operator: AND needs every one to trigger, OR any one.
	/// </summary>
	public static class ConditionResolver
	{
		private delegate ConditionResultEnum Check(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData);

		/// <summary>True when the rule's conditions (exceptions: any exception) apply to the recipient.</summary>
		public static bool Resolve(IDataSessionManager dsm, IInstallation installation, Log log, ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IRule rule, IProcessDocumentItem pdi, Conditions conditions, bool exceptions)
		{
			List<KeyValuePair<RuleConditionEnum, string>> list = new List<KeyValuePair<RuleConditionEnum, string>>();
			using (TableRuleCondition trc = new TableRuleCondition(installation, dsm))
				foreach (IRuleCondition rc in exceptions ? trc.RuleExceptions(rule) : trc.RuleConditions(rule))
					list.Add(new KeyValuePair<RuleConditionEnum, string>(rc.Condition, rc.ConditionData));
			return Match(log, cmd, fork, recipient, pdi.AddItem(exceptions ? "EXCEPTIONS" : "CONDITIONS"), conditions, list,
				exceptions ? rule.ExceptionOperator : rule.ConditionOperator);
		}

		/// <summary>
		/// True when the mail backup may go on: for exceptions, when none applies; for conditions,
		/// when they apply.
		/// </summary>
		public static bool ResolveArchive(IDataSessionManager dsm, IInstallation installation, Log log, ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IMailBackup backup, IProcessDocumentItem pdi, Conditions conditions, bool exceptions)
		{
			List<KeyValuePair<RuleConditionEnum, string>> list = new List<KeyValuePair<RuleConditionEnum, string>>();
			using (TableMailBackupCondition tmc = new TableMailBackupCondition(installation, dsm))
				foreach (IMailBackupCondition mc in exceptions ? tmc.MailBackupExceptions : tmc.MailBackupConditions)
					list.Add(new KeyValuePair<RuleConditionEnum, string>(mc.Condition, mc.ConditionData));
			bool match = Match(log, cmd, fork, recipient, pdi.AddItem(exceptions ? "EXCEPTIONS" : "CONDITIONS"), conditions, list,
				exceptions ? backup.ExceptionOperator : backup.ConditionOperator);
			return exceptions ? !match : match;
		}

		private static bool Match(Log log, ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, Conditions conditions,
			List<KeyValuePair<RuleConditionEnum, string>> list, ConditionOperatorEnum op)
		{
			bool all = op == ConditionOperatorEnum.And || op == ConditionOperatorEnum.ANDConditions || op == ConditionOperatorEnum.AllOfAllSelected;
			pdi.AddAttribute("operator", all ? "AND" : "OR");
			if (list.Count == 0) return false;
			foreach (KeyValuePair<RuleConditionEnum, string> c in list)
			{
				IProcessDocumentItem item = pdi.AddItem("CONDITION");
				item.AddAttribute("type", c.Key.ToString());
				RuleConditionEnum code = (RuleConditionEnum)((int)c.Key % 100);
				// Conditions on the recipient differ per recipient, so only the others are cached.
				bool cacheable = code != RuleConditionEnum.CondMessageHasDeliveryReceiptRequest && code != RuleConditionEnum.CondRecipientEmailExistsInFilter && code != RuleConditionEnum.CondMessageRecipientEmailExistsInDatabase;
				ConditionResultEnum result;
				if (!cacheable || !conditions.TryGetCacheResult(c.Key, c.Value, out result))
				{
					Check check = GetCheck(conditions, code);
					if (check == null)
					{
						log.WarnFormat("Unknown rule condition '{0}'", c.Key);
						result = ConditionResultEnum.Failed;
					}
					else result = check(cmd, fork, recipient, item, c.Value ?? "");
					if (cacheable && (result & ConditionResultEnum.Executed) != 0) conditions.CacheResult(c.Key, c.Value, result);
				}
				bool triggered = (result & ConditionResultEnum.True) != 0;
				item.AddAttribute("triggered", triggered);
				if (all && !triggered) return false;
				if (!all && triggered) return true;
			}
			return all;
		}

		private static Check GetCheck(Conditions c, RuleConditionEnum code)
		{
			switch (code)
			{
				case RuleConditionEnum.CondMessageIsEncrypted: return c.MessageIsEncrypted;
				case RuleConditionEnum.CondMessageIsSigned: return c.MessageIsSigned;
				case RuleConditionEnum.CondMessageIsOfFormat: return c.MessageIsOfFormat;
				case RuleConditionEnum.CondMessageIsOfPriority: return c.MessageIsOfPriority;
				case RuleConditionEnum.CondMessageIsOfSensitivity: return c.MessageIsOfSensitivity;
				case RuleConditionEnum.CondMessageIsOfSize: return c.MessageIsOfSize;
				case RuleConditionEnum.CondMessageIsOfDate: return c.MessageIsOfDate;
				case RuleConditionEnum.CondMessageIsOfLanguage: return c.MessageIsOfLanguage;
				case RuleConditionEnum.CondMessageHasReadReceiptRequest: return c.MessageHasReadReceipt;
				case RuleConditionEnum.CondMessageHasDeliveryReceiptRequest: return c.MessageHasDeliveryReceipt;
				case RuleConditionEnum.CondMessageIsReport: return c.MessageIsReport;
				case RuleConditionEnum.CondSenderEmailExistsInFilter: return c.SenderExistsInFilter;
				case RuleConditionEnum.CondRecipientEmailExistsInFilter: return c.RecipientExistsInFilter;
				case RuleConditionEnum.CondMessageContainsNumberOfRecipients: return c.NumberOfRecipients;
				case RuleConditionEnum.CondMessageHeadersContainsWordPhrase: return c.HeadersContainsWordPhrase;
				case RuleConditionEnum.CondMessageContainsHeaderNameValue: return c.ContainsHeader;
				case RuleConditionEnum.CondMessageSubjectIsEmpty: return c.SubjectIsEmpty;
				case RuleConditionEnum.CondMessageSubjectContainsWordPhrase: return c.SubjectContainsWordPhrase;
				case RuleConditionEnum.CondMessageBodyContainsWordPhrase: return c.BodyContainsWordPhrase;
				case RuleConditionEnum.CondMessageAttachmentIsOfSize: return c.AttachmentIsOfSize;
				case RuleConditionEnum.CondMessageAttachmentExists: return c.AttachmentExists;
				case RuleConditionEnum.CondMessageAttachmentIsSpoofed: return c.AttachmentIsSpoofed;
				case RuleConditionEnum.CondMessageAttachmentNameExistsInFilter: return c.AttachmentExistsInFilter;
				case RuleConditionEnum.CondMessageAttachmentContainsWordPhrase: return c.AttachmentContainsWordPhrase;
				case RuleConditionEnum.CondMessageContainsNumberOfAttachments: return c.NumberOfAttachments;
				case RuleConditionEnum.CondMessageSenderEmailExistsInDatabase: return c.SenderExistsInDatabase;
				case RuleConditionEnum.CondMessageRecipientEmailExistsInDatabase: return c.RecipientExistsInDatabase;
				case RuleConditionEnum.CondMessageHasSCLValue: return c.MessageHasScl;
				case RuleConditionEnum.CondMessageIsTaggedAsSpam: return c.MessageIsTaggedAsSpam;
				case RuleConditionEnum.CondDatabaseQuery: return c.MessageSqlQuery;
				case RuleConditionEnum.CondMessageIsFromCountry: return c.MessageIsFromCountry;
				default: return null;
			}
		}
	}
}
