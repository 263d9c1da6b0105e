/*
 * Describes a stored POP3 polling account: the host, port and credentials to connect with, the
 * recipient and tag template applied to downloaded mail, an optional polling interval, and fields
 * recording the time, success, count and error of the last poll as well as a running total.
 */
using System;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IPop3: ITableRecord {
		IInstallation Installation { get; }

		IAdminFolder Folder { get; set; }
		string Name { get; set; }
		string Description { get; set; }

		Pop3TypeEnum Type { get; set; }
		Pop3ScopeEnum Scope { get; set; }

		bool Enabled { get; set; }
		string Host { get; set; }
		Int16 Port { get; set; }
		ICredentials Credentials { get; set; }
		bool ExtractHeader { get; set; }
		IEmailAddress Recipient { get; set; }

		bool Schedule { get; set; }
		TimeSpan ScheduleInterval { get; set; }

		ITemplate Tag { get; set; }

		bool LeaveOnServer { get; set; }

		DateTime LastPoll { get; set; }
		bool LastPollSuccess { get; set; }
		int LastPollCount { get; set; }
		string ErrorMessage { get; set; }

		int TotalPollCount { get; set; }

		bool Log { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }

		/// <summary>
		/// The bool result answers whether to poll now, and resetPollNow is a second flag handed
		/// back to the caller.
		/// </summary>
		bool PollNow(out bool resetPollNow);
	}
}
