/*
 * Flags a message when its sender or From address contains more digits than a configured count. It
 * supplies its UI text and one integer parameter that defaults to 2, and derives a default score
 * from the current threshold. CheckMessage compares CountNumeric of each address against that
 * parameter.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {

        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "Sender address has more than x numeric characters";
            componentDescription = "Sender email address has more than x numeric characters";
            componentConstant = "AS_SNDNMCNT";
            oldFilename = "PP4_SndNumCnt.ppc";
            componentParameters = SpamCharComponentTypeEnum.Triggered_By_Recipient;
            return true;
        }

        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();
            parameters.Add(new SpamCharParameter(SpamCharParameterTypeEnum.INT_INFOONLY, "Number of numeric characters is greater than:", "CNT", "2", 0));
            return true;
        }

        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // The score is the threshold divided by 1.5 and rounded to an integer. For example, a
            // threshold of 10 gives 6.67, which Convert.ToInt32 rounds to 7.
            defaultScore = Convert.ToInt32((Convert.ToSingle(currentThreshold) / 1.5f));
            return true;
        }

        public override bool CheckMessage(QuariTo.Logging.Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {
            triggered = false;
            // If there is not exactly one parameter, triggered stays false and the method still
            // returns true.
            if (parameters.Count == 1)
            {
                // The comparison is strictly greater-than, so with the default "2", three digits
                // trigger the rule. From is checked only when Sender does not exceed the limit.
                if (CountNumeric(mp.Sender.Address) > Convert.ToInt32(parameters[0].Value))
                {
                    triggered = true;
                }
                else if (CountNumeric(mp.From.Address) > Convert.ToInt32(parameters[0].Value))
                {
                    triggered = true;
                }
            }
            return true;
        }

        public int CountNumeric(string val)
        {
            int total = 0;
            foreach (char c in val)
            {
                // Only ASCII digits 0 to 9 are counted.
                if (c >= '0' && c <= '9') total++;
            }
            return total;
        }

    }
}
