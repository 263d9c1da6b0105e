/*
 * Flags a message as spam when its only recipient's address equals its sender's address; the check
 * takes no parameters, and its default score is derived from the current threshold.
 */
using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
	#region "Component"
	public class Component :
		SpamChar
	{
		#region "SpamChar implementation"
		public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters) 
		{
			componentName				= "From: and To: address are the same";
			componentDescription		= "Message From: and To: address are the same";
			componentConstant			= "AS_FRTO";
			oldFilename					= "PP4_FromToSame.ppc";
			componentParameters			= SpamCharComponentTypeEnum.SAC_NONPARAMS;
			return true;
		}
		public override bool GetParameters(string language, out List<SpamCharParameter> parameters) 
		{
			// Returns an empty list, consistent with the SAC_NONPARAMS type reported by
			// GetUIInformation.
			parameters				= new List<SpamCharParameter>();
			return true;
		}
		public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
		{
			// Sets the default score below the threshold; for example, a threshold of 100 gives
			// 100 / 1.2 = 83.33, which Convert.ToInt32 rounds to 83.
			defaultScore			= Convert.ToInt32(Convert.ToSingle(currentThreshold) / 1.2f);
			return true;
		}
		public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters,
			out bool triggered)
		{
			triggered					= false;
			// Requiring exactly one recipient means a message that also names other recipients
			// never triggers, even if the sender is among them.
			if (mp.To.Count == 1 && mp.From.Address.Equals(mp.To.Format(RecipientListTypeEnum.RECIP_LIST_ADDRESSES)))
			{
				triggered			= true;
			}
			return true;
		}
		#endregion
	}
	#endregion
}
