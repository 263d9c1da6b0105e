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
				int code = (int)c.Key % 100;
				// Conditions on the recipient differ per recipient, so only the others are cached.
				bool cacheable = code != 20 && code != 23 && code != 61;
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

		private static Check GetCheck(Conditions c, int code)
		{
			switch (code)
			{
				case 10: return c.MessageIsEncrypted;
				case 11: return c.MessageIsSigned;
				case 12: return c.MessageIsOfFormat;
				case 13: return c.MessageIsOfPriority;
				case 14: return c.MessageIsOfSensitivity;
				case 15: return c.MessageIsOfSize;
				case 16: return c.MessageIsOfDate;
				case 17: return c.MessageIsOfLanguage;
				case 19: return c.MessageHasReadReceipt;
				case 20: return c.MessageHasDeliveryReceipt;
				case 21: return c.MessageIsReport;
				case 22: return c.SenderExistsInFilter;
				case 23: return c.RecipientExistsInFilter;
				case 24: return c.NumberOfRecipients;
				case 25: return c.HeadersContainsWordPhrase;
				case 26: return c.ContainsHeader;
				case 27: return c.SubjectIsEmpty;
				case 28: return c.SubjectContainsWordPhrase;
				case 29: return c.BodyContainsWordPhrase;
				case 50: return c.AttachmentIsOfSize;
				case 51: return c.AttachmentExists;
				case 52: return c.AttachmentIsSpoofed;
				case 53: return c.AttachmentExistsInFilter;
				case 54: return c.AttachmentContainsWordPhrase;
				case 55: return c.NumberOfAttachments;
				case 60: return c.SenderExistsInDatabase;
				case 61: return c.RecipientExistsInDatabase;
				case 62: return c.MessageHasScl;
				case 63: return c.MessageIsTaggedAsSpam;
				case 65: return c.MessageSqlQuery;
				case 85: return c.MessageIsFromCountry;
				default: return null;
			}
		}
	}
}
