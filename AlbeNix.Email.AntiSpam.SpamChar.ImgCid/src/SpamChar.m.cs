/*
 * Flags a message when its HTML body has an img tag whose text contains "cid:", meaning an inline
 * image. The UI strings, empty parameter list and default score describe the check, and
 * CheckMessage reports the result through triggered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using System.Text.RegularExpressions;
using QuariTo.Logging;
using System.Web;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "Message HTML body contains inline image";
            componentDescription = "Message HTML body contains inline image";
            componentConstant = "AS_IMGCID";
            oldFilename = "PPE_ImgCid.ppc";
            componentParameters = SpamCharComponentTypeEnum.Percent;
            return true;
        }

        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();
            return true;
        }

        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // Integer division truncates, so a threshold of 7 gives a default score of 3.
            defaultScore = currentThreshold / 2;
            return true;
        }

        public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {
            triggered = false;

            // Bit test on the format flags, so any format that includes the Html flag is scanned;
            // other messages stay untriggered.
            if (((int)mp.EmailBodyFormat & (int)EmailBodyTypeEnum.Html) != 0)
            {
                Regex r = new Regex(@"\<img[^\>]+\>");
                // HTML-decoding lets an entity-encoded "cid:" inside a tag still match.
                string htmlBody = HttpUtility.HtmlDecode(StringUtils.ReplaceCharacters(mp.HtmlBody, "\r\n\t ".ToCharArray()));
                foreach (Match m in r.Matches(htmlBody))
                {
                    // Lowercasing also catches "CID:"; the first match found ends the scan.
                    if (m.Value != null && m.Value.ToLower().Contains("cid:"))
                    {
                        triggered = true;
                        break;
                    }
                }
            }

            // Returns true whether or not the check fired.
            return true;
        }
    }
}
