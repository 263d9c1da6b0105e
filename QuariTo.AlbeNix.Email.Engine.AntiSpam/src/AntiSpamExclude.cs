/*
 * Decides from per-installation settings whether an SMTP command's sender should skip anti-spam
 * checks, and whether its IP counts as being in the DMZ list. Check tests, in order, an
 * internal-IP list, a HELO filter list and, for MAIL commands only, a system parameter that lets
 * authenticated sessions skip checks. Each lookup opens a TableSettings over the installation and
 * data session manager and reads named settings. Each match is recorded as an attribute on the
 * process document item. Dispose does nothing.
 */
using System;
using System.Net;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
	internal class AntiSpamExclude : IDisposable
	{
		Log _log;
		IDataSessionManager _dsm;
		IInstallation _installation;

		public AntiSpamExclude(Log log, IDataSessionManager dsm, IInstallation installation)		
		{
			_log = log;
			_dsm = dsm;
			_installation = installation;
		}

		public void Dispose()
		{
		}

		public AntiSpamStatusEnum Check(ISmtpCommand cmd, IProcessDocumentItem pdi)
		{
			// A command whose address is IPAddress.None is excluded at once, before any settings
			// are read.
			if (cmd.IpAddress.Equals(IPAddress.None))
			{
				return AntiSpamStatusEnum.NotCheckedExcluded;
			}
			// set to Proceed so that if an empty include list below will kick in if empty, otherwise will jump past
			AntiSpamStatusEnum status = AntiSpamStatusEnum.Proceed;
			ISetting setting;

			using (TableSettings tbl = new TableSettings(_installation, _dsm))
			{
				if (IpUtils.IsInternal(cmd.IpAddress))
				{
					setting = tbl.GetSettingByName("PPE_AS_INTERNALIP_EXCLUDE");
					if (setting != null)
					{
						bool foundExclude = false;
						// set to not check if list is empty, i.e a list with no include or exclude matches can't choose to include
						status = (setting.Data as IpAddressList).IncludeList ? AntiSpamStatusEnum.NotCheckedExcluded : AntiSpamStatusEnum.Proceed;
						foreach (IIpAddressMask am in (IpAddressList)setting.Data)
						{
							if (am.IsInRange(cmd.IpAddress))
							{
								foundExclude = true;
								status = (setting.Data as IpAddressList).IncludeList ? AntiSpamStatusEnum.Proceed : AntiSpamStatusEnum.NotCheckedExcluded;
                                pdi.AddAttribute("ipInExcludeAntiSpamList", status == AntiSpamStatusEnum.NotCheckedExcluded);
								break;
							}
						}
						// Returning here stops the HELO and authentication checks from running for
						// an excluded internal address.
						if (status == AntiSpamStatusEnum.NotCheckedExcluded)
						{
							return status;
						}
						if (!foundExclude)
						{
							status = AntiSpamStatusEnum.Proceed;
						}
					}
				}
				
				// The HELO list applies to internal and external addresses alike, and the first
				// matching expression ends the check.
				if (!String.IsNullOrEmpty(cmd.Helo))
				{
					setting = tbl.GetSettingByName("PPE_AS_HELO_EXCLUDE");
					if (setting != null)
					{
						foreach (IFilterExpression m in (FilterExpressionList)setting.Data)
						{
							if (m.Match(cmd.Helo))
							{
								pdi.AddAttribute("ipInExcludeHeloList", true);
								return AntiSpamStatusEnum.NotCheckedExcluded;
							}
						}
					}
				}
			}
			
			if (cmd.Type == SmtpCommandTypeEnum.Mail)
			{
				bool isSkipAuthSession = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ANTISPAM_RECIPVER_SKIP_AUTH", false);
				// The flag is recorded on every MAIL command, whether or not the session is then
				// skipped.
				pdi.AddAttribute("skipAuthSession", isSkipAuthSession);
				
				if (isSkipAuthSession && cmd.MessageOrigin.IsAuthenticated)
				{
					pdi.AddAttribute("authSession", true);
					return AntiSpamStatusEnum.NotCheckedExcluded;
				}
			}
			// Every exclusion above returns early, so the status here is always Proceed.
			return status;
		}
		
		// true if in DMZ list and shuld do delayed spam checks only
		public bool InDMZList(ISmtpCommand cmd, IProcessDocumentItem pdi)
		{
			bool inDMZ = false;
			if (!cmd.IpAddress.Equals(IPAddress.None))
			{
				using (TableSettings tbl = new TableSettings(_installation, _dsm))
				{
					ISetting setting = tbl.GetSettingByName("PPE_AS_DMZ");
					if (setting != null)
					{
						// The polarity is the same as in Check: with no match, an exclude list
						// marks the IP as in the DMZ and an include list does not; the attribute
						// is only written on a match.
						inDMZ = !(setting.Data as IpAddressList).IncludeList;
						foreach (IIpAddressMask am in (IpAddressList)setting.Data)
						{
							if (am.IsInRange(cmd.IpAddress))
							{
								inDMZ = (setting.Data as IpAddressList).IncludeList;
								pdi.AddAttribute("ipInDMZAntiSpamList", inDMZ);
								break;
							}
						}
					}
				}
			}
			return inDMZ;
		}
	}
}
