/*
 * Settings for one recipient lookup source: its directory type and search scope, the domains it
 * covers or any domain, the server and path with credentials, and the ProcessNext and logging
 * flags.
 */
using System;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRecipientLookup {
		Guid Guid { get; }

		RecipientLookupTypeEnum Type { get; set; }
		RecipientLookupScopeEnum Scope { get; set; }

		bool Enabled { get; set; }
		bool ProcessNext { get; set; }

		bool AnyDomain { get; set; }
		IFilterExpression Domain { get; set; }

		bool UseDefaultServer { get; set; }
		string Server { get; set; }

		string Path { get; set; }
		ICredentials Credentials { get; set; }

		bool Log { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; set; }
	}
}
