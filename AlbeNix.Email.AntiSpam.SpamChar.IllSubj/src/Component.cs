/*
 * Flags a message whose subject holds a carriage return, line feed, tab or a run of four spaces.
 * The host can read UI text, an empty parameter list and a default score from the overrides, then
 * call CheckMessage for each message.
 */
using System;
using System.Collections.Generic;

using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {
        public override bool GetUIInformation(string language,
                                              out string componentName,
                                              out string componentDescription,
                                              out string componentConstant,
                                              out string oldFilename,
                                              out SpamCharComponentTypeEnum componentParameters)
        {
            componentName        = "Message subject contains space-sequence, tab or line break";
            componentDescription = "Message subject contains space-sequence, tab or line break";
            componentConstant    = "AS_ILLSUBJ";
            oldFilename          = "PP4_IllSubj.ppc";
            componentParameters  = 0;

            return (true);
        }
        
        public override bool GetParameters(string language,
                                           out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();
            return (true);
        }
        
        public override bool GetDefaultScore(int currentThreshold,
                                             out int defaultScore)
        {
            // Integer division rounds down, so a threshold of 7 gives a default score of 3.
            defaultScore = currentThreshold / 2;
            return (true);
        }

        public override bool CheckMessage(Log log,
                                          IEmailMessageParser mp,
                                          List<SpamCharParameter> parameters,
                                          out bool triggered)
        {
            // A null or empty subject leaves this false, so such messages never trigger.
            triggered = false;

            if (!String.IsNullOrEmpty(mp.Subject))
            {
                // Control characters trigger first, whatever else the subject holds; only without
                // them does a four-space run trigger, and that rule is skipped when the subject
                // contains the literal "CRM:{".
                if (mp.Subject.Contains("\r") ||
                    mp.Subject.Contains("\n") ||
                    mp.Subject.Contains("\t"))
                {
                    triggered = true;
                }
                else if (mp.Subject.Contains("    ") && !mp.Subject.Contains("CRM:{"))
                {
                    triggered = true;
                }
            }

            // True only means the check ran; the verdict is carried in triggered.
            return (true);
        }
    }
}
