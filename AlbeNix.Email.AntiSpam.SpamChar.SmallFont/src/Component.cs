/*
 * A spam characteristic that flags a message when its HTML body has a font tag whose size
 * attribute is 1. The host reads its UI text, empty parameter list and default score, then calls
 * CheckMessage for a message, which returns true and reports the result through triggered.
 */
using System;
using System.Collections.Generic;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Text.RegularExpressions;
using PPEmailBodyFormatEnum = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {


            componentName = "Message HTML body contains small font size";
            componentDescription = "Message HTML body contains small font size";
            componentConstant = "AS_SMALLFNT";
            oldFilename = "PP4_SmallFont.ppc";
            componentParameters = SpamCharComponentTypeEnum.Regular;
            // Always successful.
            return true;
        }

        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();

            return true;
        }

        /// <summary>
        /// Integer division rounds down, so a threshold of 7 gives a default score of 3.
        /// </summary>
        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // Take the threshold value and set the default score to half of the threshold value

            defaultScore = currentThreshold / 2;

            // Always successful.
            return true;
        }

        public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {

            // Always successful.
            triggered = false;

            // Check if the message body is text or HTML and only check the HTML body for small font sizes
            if ((mp.EmailBodyFormat & PPEmailBodyFormatEnum.Html) > 0)
            {
                // The size group matches digits only, so a relative size such as +1 gives no match
                // for that tag.
                string pattern = @"(\<\s*font[^\>]+size\s*\=[\'|\""]*(?<size>[^\'|\""|\D]+)[^\>]*\>)";

                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

                foreach (Match m in regex.Matches(mp.HtmlBody))
                {

                    // The digit text is parsed as a number, so 01 also counts as 1; the first such
                    // tag ends the scan.
                    if (Convert.ToInt32(m.Groups["size"].Value) == 1)
                    {
                        triggered = true;
                        break;
                    }
                }
            }
            return true;
        }
    }
}
