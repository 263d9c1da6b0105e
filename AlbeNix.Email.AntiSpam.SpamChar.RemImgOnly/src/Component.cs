namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : Data.Common.SpamChar
    {
        /// <summary>
        /// Gets the UI information.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="componentDescription">The component description.</param>
        /// <param name="componentConstant">The component constant.</param>
        /// <param name="oldFilename">The old filename.</param>
        /// <param name="componentParameters">Type of the component.</param>
        /// <returns></returns>
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out Data.Common.SpamCharComponentTypeEnum componentParameters)
        {
            bool ret = false;

            componentName = "Message HTML body contains only remote image(s)";
            componentDescription = "Message HTML body contains only remote image(s)";
            componentConstant = "AS_ONLRMI";
            oldFilename = "PP4_RemImgOnly.ppc";
            componentParameters = Data.Common.SpamCharComponentTypeEnum.None;
            ret = true;

            return ret;
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public override bool GetParameters(string language, out System.Collections.Generic.List<Data.Common.SpamCharParameter> parameters)
        {
            bool ret = false;

            // The rule has no settings, so it returns an empty list rather than null.
            parameters = new System.Collections.Generic.List<Data.Common.SpamCharParameter>();
            ret = true;

            return ret;
        }

        /// <summary>
        /// Gets the default score.
        /// </summary>
        /// <param name="currentThreshold">The current threshold.</param>
        /// <param name="defaultScore">The default score.</param>
        /// <returns></returns>
        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            bool ret = false;
            // Example: a threshold of 12 gives 12 / 1.2 = 10. Convert.ToInt32 rounds half to even,
            // not toward zero, so a quotient of 2.5 becomes 2.
            defaultScore = System.Convert.ToInt32((float)currentThreshold / 1.2F);
            ret = true;
            return ret;
        }

        /// <summary>
        /// Checks the message.
        /// </summary>
        /// <param name="log">The log.</param>
        /// <param name="mp">The mp.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="triggered">if set to <c>true</c> [triggered].</param>
        /// <returns></returns>
        public override bool CheckMessage(QuariTo.Logging.Log log, Data.Common.IEmailMessageParser mp, System.Collections.Generic.List<Data.Common.SpamCharParameter> parameters, out bool triggered)
        {
            bool ret = false;
            triggered = false;

            // Only bodies that carry the HTML flag are inspected. Plain-text messages always come
            // back untriggered.
            if ((mp.EmailBodyFormat & Data.Common.EmailBodyTypeEnum.HTML) > 0)
            {
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"\<img[^\>]+\>");
                string body = mp.HtmlBody;
                // Without at least one img tag the body is not checked any further, so an empty
                // HTML body never triggers.
                if (rx.IsMatch(body))
                {
                    // Every tag is removed here, not just img tags, so markup such as html, body
                    // or br does not count as content. Any other text left in the body, including
                    // script or style contents, stops the rule from triggering.
                    rx = new System.Text.RegularExpressions.Regex(@"\<[^\>]+\>");
                    string s = rx.Replace(body, "");
                    s = QuariTo.Common.StringUtils.ReplaceCharacters(s, "\r\n\t ".ToCharArray());
                    // Entities are decoded only after whitespace is stripped, so an entity that
                    // decodes to a space or a non-breaking space still leaves a character behind,
                    // and the rule does not trigger.
                    s = System.Web.HttpUtility.HtmlDecode(s);
                    if (s.Length == 0)
                        triggered = true;
                }
            }

            // The method returns true even when nothing matched. Triggered alone carries the
            // result.
            ret = true;
            return ret;
        }
    }
}
