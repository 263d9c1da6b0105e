/*
 * Checks a message fork against the challenge/response anti-spam setting "PPE_AS_CR": when
 * ChallengeAllMessages is on, the fork is rated SUSPECT; otherwise its current status is kept.
 * Timings and outcome attributes go on a "CHALLENGERESPONSE" item under the process document item
 * given to the constructor.
 */
using System;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
	public class ChallengeResponse : IDisposable
	{
		private IDataSessionManager  _dsm;
		private IInstallation        _installation;
		private IProcessDocumentItem _pdi;

		public ChallengeResponse(IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
		{
			_dsm          = dsm;
			_installation = installation;
			_pdi          = pdi;
		}

		public AntiSpamStatusEnum Check(IEmailMessageFork fork)
		{
			IProcessDocumentItem pdiBase         = _pdi.GetOrAddItem("CHALLENGERESPONSE");
			// Starting from the fork's own status means a missing or disabled setting returns it
			// unchanged.
			AntiSpamStatusEnum   antiSpamStatus  = fork.AntiSpamStatus;

			try
			{
				using (StopWatch sw = new StopWatch(pdiBase))
				{
					using (TableSettings settings = new TableSettings(_installation, _dsm))
					{
						ISetting         s  = settings.GetSettingByName("PPE_AS_CR");
						
						if (s != null)
						{
							IChallengeResponse cr = (IChallengeResponse) s.Data;

							pdiBase.AddAttribute("checked", cr.ChallengeAllMessages);
							if (!cr.ChallengeAllMessages)
							{
								pdiBase.AddAttribute("message", "Challenge/Response for all message is disabled");
							}
							else
							{

								antiSpamStatus = AntiSpamStatusEnum.SUSPECT;
							}
						}
					}
				}
			}
			finally
			{
				// Being in finally, triggered and result are recorded even when the settings
				// lookup throws, though the exception still propagates.
				pdiBase.AddAttribute("triggered", antiSpamStatus == AntiSpamStatusEnum.SUSPECT);
				pdiBase.AddAttribute("result",    antiSpamStatus.ToString());
			}

			return antiSpamStatus;
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
