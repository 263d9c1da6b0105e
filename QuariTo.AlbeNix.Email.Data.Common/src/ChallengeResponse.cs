using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Challenge-response options (setting PPE_AS_CR): challenge every message or only those the
	/// rules send, the monitoring folder held messages wait in, and the link of the response page.
	/// </summary>
	[Serializable]
	public class ChallengeResponse : IChallengeResponse
	{
		public ChallengeResponse(bool challengeAllMessages, int? monitoringFolderId, Uri link)
		{
			ChallengeAllMessages = challengeAllMessages;
			MonitoringFolderId = monitoringFolderId;
			Link = link;
		}

		public bool ChallengeAllMessages { get; set; }
		public int? MonitoringFolderId { get; set; }
		public Uri Link { get; set; }
	}
}
