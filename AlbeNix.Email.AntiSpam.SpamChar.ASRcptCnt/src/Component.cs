/*
 * Flags a message as spam-like when it has more recipients than a configured number. It supplies
 * display text, one numeric parameter "CNT" defaulting to "5", and a default score, and then
 * checks a parsed message against that parameter.
 */
using System;
using System.Collections.Generic;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {
        public override bool GetUIInformation(string language, out string componentName,
            out string componentDescription, out string componentConstant, out string oldFilename,
            out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "More than x recipients";
            componentDescription = "Specify number of recipients";
            componentConstant = "AS_RCPCNT";
            oldFilename = "PP4_ASRcptCnt.ppc";
            componentParameters = SpamCharComponentTypeEnum.NUMERICAL;
            return true;
        }

        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();
            parameters.Add(new SpamCharParameter(SpamCharParameterTypeEnum.NUMERICAL,
                "Number of recipients is greater than:", "CNT", "5", 0));
            return true;
        }

        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // Integer division truncates, so a threshold of 7 gives a score of 3.
            defaultScore = currentThreshold/2;
            return true;
        }

        public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters,
            out bool triggered)
        {
            triggered = false;

            // The comparison is strict: with CNT "5", six recipients trigger and five do not. Any
            // parameter count other than one leaves it untriggered.
            if (parameters.Count == 1 && mp.Recipients.Count > Convert.ToInt32(parameters[0].Value))
            {
                triggered = true;
            }

            // The outcome is reported only through triggered.
            return true;
        }
    }
}
