/*
 * Flags a message as spam when any Reply-To address differs, ignoring case, from the From address.
 * The check takes no parameters and scores half the current threshold by default.
 */
using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    { 

        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "From: and Reply To: address are different";
            componentDescription = "Message From: and Reply To: address are different";
            componentConstant = "AS_FRMRPLYDIFF";
            oldFilename = "PP4_FrmRplyDiff.ppc";
            componentParameters = SpamCharComponentTypeEnum.None;
            return true;
        }

		public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
		{
			// These arguments are not measurable
			parameters = new List<SpamCharParameter>();
			return true;
		}

		public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
		{
			// Convert.ToInt32 rounds halves to even: a threshold of 7 gives 3.5, which becomes 4,
			// while 5 gives 2.5, which becomes 2.
			defaultScore = Convert.ToInt32(Convert.ToSingle(currentThreshold)/2.0);
			return true;
		}
		
		public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
		{
			triggered = false;
			try
			{
				// Without a From address, or with no Reply-To entries, triggered stays false.
				if(mp.From != null)
				{
					foreach(IEmailAddress addr in mp.ReplyTo)
					{
						if(string.Compare(addr.Address, mp.From.Address, true) != 0)
						{
							triggered = true;
							// One mismatch is enough, so the remaining Reply-To addresses are not
							// checked.
							break;
						}
					}
				}
			}
			catch(Exception)
			{
			}
			// Returns true even if the check threw, with triggered keeping the value it had at
			// that point.
			return true;
		}
    }
}
