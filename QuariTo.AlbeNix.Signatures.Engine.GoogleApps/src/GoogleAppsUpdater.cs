/*
 * Pushes one user's rendered HTML signature to Google Apps and reports success as a bool. Any
 * exception is turned into an error message instead of propagating.
 */
using System;
using System.Data.SqlClient;

using QuariTo.Common;
using QuariTo.GoogleApps;

using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Engine.GoogleApps
{
	/// <summary>
	/// Google Apps signature updater
	/// </summary>
	public static class GoogleAppsUpdater
	{
		/// <summary>
		/// Update a Google Apps signature
		/// </summary>
		public static bool Update(ISerializableRuleUser user, ISerializableTemplate template, IGoogleAppsOptions options, out string errorMessage)
		{
			errorMessage = string.Empty;

			try
			{
				// update the signature
				QuariTo.GoogleApps.Signatures service = new QuariTo.GoogleApps.Signatures((user.PathType == UserPathTypeEnum.CUSTOM && string.IsNullOrEmpty(user.Path) == false) ? user.Path : options.Domain, options.Credentials, CommonSettings.GoogleApps.Proxy);
				// The service and the user get the same domain. A CUSTOM path type with a
				// non-empty Path uses that Path; any other case, including CUSTOM with an empty
				// Path, falls back to options.Domain.
				service.UpdateSignature(new GoogleAppsUser(user.AccountName, user.Name, string.Empty, (user.PathType == UserPathTypeEnum.CUSTOM && string.IsNullOrEmpty(user.Path) == false) ? user.Path : options.Domain, options.Credentials), template.Html);

				return true;
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();
			}

			return false;
		}
	}
}
