using System;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
	/// <summary>
	/// FilterLearning
	/// </summary>
	public class FilterLearning : IDisposable
	{
		private Log _log;
		private IDataSessionManager _dsm;
		private IInstallation _installation;

		public FilterLearning(Log log, IDataSessionManager dsm, IInstallation installation)
		{
			_log = log;
			_dsm = dsm;
			_installation = installation;
		}

		/// <summary>
		/// Add SMTP recipient(s) to AutoLearn Whitelist
		/// </summary>
		public void LearnWhitelist(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
		{
			// Add report item
			IProcessDocumentItem pdi_ , pdi__;
			pdi_ = pdi.GetOrAddItem("AUTO_WHITELIST");

			// The stopwatch times the whole step, including the settings lookup, and reports into
			// the AUTO_WHITELIST item.
			using (var sw = new StopWatch(pdi_))
			{
				using (TableSettings tableSettings = new TableSettings(_installation, _dsm))
				{
					ISetting setting = tableSettings.GetSettingByName("PPE_AS_WL_AUTOLEARN");
					// A missing setting is treated as disabled, and the report then carries no
					// "enable" attribute.
					if (setting != null)
					{
						var data = (IWhitelistAutoLearn)setting.Data;
						pdi_.AddAttribute("enable", data.Enable);
						if (data.Enable)
						{
							var exceptions = data.Exceptions;
							// Process only UNLICENSED users
							using (var filter = new Filter(_log, _dsm, _installation))
							{
								foreach (IAlbeNixUser user in cmd.Recipients)
								{
									// Recipients without an "IsLicensed" property are skipped, as
									// are licensed ones. Only an explicit false counts as
									// unlicensed.
									if (user.Properties.ContainsKey("IsLicensed") && !(bool)(user.Properties["IsLicensed"]))
									{
										// GetOrAddItem is called per recipient, so whether each
										// address gets its own report node or all share one
										// depends on that method.
										pdi__ = pdi_.GetOrAddItem("ADDRESS");
										pdi__.AddAttribute("email", user.EmailAddress.Address);

										// Check Exceptions
										FilterExpression.FindFilterExpression fe = new FilterExpression.FindFilterExpression(user.EmailAddress, true);
										// A recipient is excluded when any entry in the exception
										// list matches its address. An empty list excludes nobody.
										bool result = exceptions.Find(fe.MatchFilterExpressionPredicate) != null;
										pdi__.AddAttribute("existsInWhitelistExclude", result);
										if (!result) // Not excluded
										{
											// Do not provide a user because we need to add to whitelist of intended recipient.
											var flag = filter.AddToFilter(PredefinedFilterTypeEnum.Whitelist, user, null, pdi_);
											// "added" is true only when the filter reports
											// ToBeAdded. Any skip reason still appears in
											// "result".
											pdi__.AddAttribute("added", flag == FilterAddSkippedEnum.ToBeAdded);
											pdi__.AddAttribute("result", flag.ToString());
										}
									}
								}
							}
						}
					}
				}
			}
		}

		#region IDisposable
		public void Dispose()
		{
		}
		#endregion
	}
}
