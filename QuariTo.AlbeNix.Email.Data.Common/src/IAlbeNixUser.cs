/*
 * Describes a mail user: its email address, directory object, two numeric identifiers, a status, a
 * history-hiding flag and a named property bag.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IAlbeNixUser
		{
		QuariTo.Common.IEmailAddress EmailAddress { get; }
		QuariTo.ActiveDirectory.ILdapObject LdapObject { get; set; }
		int Id { get; set; }
		int SqlReportingId { get; set; }
		IDictionary<string, object> Properties { get; }
		AlbeNixUserStatusEnum Status { get; set; }
		bool HideInHistory { get; set; }
		}
	}
