/*
 * Challenge-response settings: challenge-all flag, optional monitoring folder id and a link Uri.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IChallengeResponse
    {
        bool ChallengeAllMessages { get; set; }

        int? MonitoringFolderId { get; set; }

        Uri Link { get; set; }
    }
}
