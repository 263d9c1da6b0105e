using System;
using System.Collections.Generic;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "Date sent and current date differ by more than x hours";
            componentDescription = "Specify number of hours difference";
            componentConstant = "AS_DATEDIFF";
            oldFilename = "PP4_DateDiff.ppc";
            componentParameters = SpamCharComponentTypeEnum.SpamCharComponentWithParameters;

            return (true);
        }

        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();
            // The hour limit is stored as a string with default "3" and converted to an integer
            // when the check runs.
            parameters.Add(new SpamCharParameter(SpamCharParameterTypeEnum.SpamCharParameterTypeString, "Specify the max number of hours dates can differ:", "HR", "3", 0));

            return (true);
        }

        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // Integer division rounds down, so a threshold of 7 gives a default score of 3.
            defaultScore = currentThreshold / 2;

            return (true);
        }

        public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {
            triggered = false;
            // With any parameter count other than one the check is skipped and the message is not
            // triggered.
            if (parameters.Count == 1)
            {
                DateTime sent = mp.DateSent.Add(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now));
                int hours = Convert.ToInt32(parameters[0].Value);
                // Adds the local UTC offset for the current moment to DateSent, then the hour
                // limit; triggers when that is still before now. Example: offset +2, limit 3, sent
                // 08:00 gives 13:00, so it triggers at 13:01 local. It also triggers when the offset
                // DateSent minus the limit is still after now.
                if (sent.AddHours(hours) < DateTime.Now || sent.AddHours(-hours) > DateTime.Now)
                {
                    triggered = true;
                }
            }

            return (true);
        }
    }
}
