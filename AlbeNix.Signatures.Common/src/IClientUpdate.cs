/*
 * Contract for a rule update: rule identity, last-update time that ConfirmUpdated overwrites,
 * default and per-delegate templates, and XML output.
 */
using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Common
{
	public interface IClientUpdate
	{
		int RuleId { get; }
		string RuleName { get; }
		DateTime LastUpdated { get; }

		void ConfirmUpdated(DateTime lastUpdated);

		ISerializableTemplate NewTemplate { get; }
		ISerializableTemplate ReplyTemplate { get; }

		System.Collections.Generic.Dictionary<IEmailAddress, ISerializableTemplate> NewTemplateDelegate { get; }
		System.Collections.Generic.Dictionary<IEmailAddress, ISerializableTemplate> ReplyTemplateDelegate { get; }

		string ToXml();
	}
}
