/*
 * Checks for and adds entries in an installation's filters, either address lists of a
 * PredefinedFilterTypeEnum, optionally tied to a user, or IP lists of an IpRangeTypeEnum.
 */
using System.Net;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IWebManagerFilterOperations {
		bool ExistsInFilter(int installationId, PredefinedFilterTypeEnum type, IEmailAddress emailAddress, IUser filterUser);
		bool ExistsInFilter(int installationId, IpRangeTypeEnum type, IPAddress ipAddress);

		bool ExistsInWhitelistExclude(int installationId, IEmailAddress emailAddress);
        

		/// <summary>
		/// The Add methods return a FilterAddSkippedEnum rather than a bool.
		/// </summary>
		FilterAddSkippedEnum AddToFilter(int installationId, PredefinedFilterTypeEnum type, IEmailAddress emailAddress, IUser filterUser);
		FilterAddSkippedEnum AddToFilter(int installationId, IpRangeTypeEnum type, IPAddress ipAddress);
	}
}
