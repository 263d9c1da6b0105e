/*
 * Measures what share of a message's HTML body is made up of comment tags and flags the message
 * when that share is above a configured percentage. The other overrides describe the check to the
 * host: its labels, one integer parameter with a default of 20, and a default score of half the
 * current threshold.
 */
using System;
using System.Collections.Generic;
using QuariTo.Logging;
using System.Web;
using QuariTo.Common;
using System.Text.RegularExpressions;
using QuariTo.AlbeNix.Email.Data.Common;
using EmailFormatType = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "Message HTML content contains % comment tags";
            componentDescription = "Specify percentage of comment tags";
            componentConstant = "AS_HTMLCOMMENT";
            oldFilename = "PP4_HtmCom.ppc";
            componentParameters = SpamCharComponentTypeEnum.Content;
            return (true);
        }

        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();
            parameters.Add( new SpamCharParameter( SpamCharParameterTypeEnum.Int, "Message HTML content contains % or more comment tags:", "PRC", "20", 0));
            return (true);
        }

        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            defaultScore = currentThreshold / 2;
            return (true);
        }

        public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {
            triggered = false;
            // The check runs only with exactly one parameter and the HTML flag set in the body
            // format; otherwise it is not triggered.
            if ((parameters.Count == 1) && ((mp.EmailBodyFormat & EmailFormatType.HTML) > 0))
            {
                // Parse email from HTML		
                Regex rgxComments = new Regex("\\<!--[^\\>]+\\>");
                string BodyContent = HttpUtility.HtmlDecode(StringUtils.ReplaceCharacters(mp.HtmlBody, "\r\n\t ".ToCharArray()));
                int BodyContentLen = BodyContent.Length; 

                // Without this guard an empty body would make the ratio NaN, and Convert.ToInt32
                // throws on NaN.
                if (BodyContentLen > 0)
                {
                    int bodyLength = rgxComments.Replace(BodyContent, "").Length;
                    // This reduces to the percentage of characters removed with the comments. For
                    // example, 1000 characters leaving 750 gives 100 - 75 = 25.
                    double index = 100 - ((double)bodyLength) / 100 / (((double)BodyContentLen) / 100) * 100;
                    // The comparison is strict, so with the default of 20, a result of 25 triggers
                    // and exactly 20 does not.
                    if (Convert.ToInt32(index) > Convert.ToInt32(parameters[0].Value))
                        triggered = true;
                }
            }

            // The return value is always true; the verdict is carried only in triggered.
            return (true);
        }
    }
}
