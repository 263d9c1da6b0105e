using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EmailBodyFormatEnum = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;

/// <summary>
/// Spam characteristic to check if message HTML body contains remote image or hyperlink to remote image.
/// </summary>
namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    /// <summary>
    /// Spam characteristic to check if message HTML body contains remote image or hyperlink to remote image.
    /// </summary>
    public class Component : SpamChar
    {
        /// <summary>
        /// Returns UI information about spam characteristic.
        /// </summary>
        /// <param name="language">Language string.</param>
        /// <param name="componentName">The name of the spam characteristic which will be displayed to end users.</param>
        /// <param name="componentConstant">The constant of the spam characteristic.</param>
        /// <param name="componentDescription">The description of the spam characteristic.</param>
        /// <param name="oldFilename">File name of old module.</param>
        /// <param name="componentParameters">AlbeNix SetupUI component parameters.</param>
        /// <returns></returns>
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "Message HTML body contains remote image";
            componentDescription = "Message HTML body contains remote image link";
            componentConstant = "AS_REMIMG";
            oldFilename = "PP4_RemImg.ppc";
            // None means the setup page shows no options for this characteristic.
            componentParameters = SpamCharComponentTypeEnum.None;
            return true;
        }

        /// <summary>
        /// Returns spam characteristic parameters. These parameters will be displayed on SetupUI options system page.
        /// </summary>
        /// <param name="language">Language string.</param>
        /// <param name="parameters">List of spam characteristic parameters.</param>
        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            // An empty list, because this characteristic has nothing to configure.
            parameters = new List<SpamCharParameter>();
            return true;
        }

        /// <summary>Gets the default score (weight) of the spam characteristic.</summary>
        /// <param name="currentThreshold">Current spam threshold from AntiSpamThreshold option</param>
        /// <param name="defaultScore">The default weight for the spam characteristics test.</param>
        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // This test should have half the spam threshold weight.
            defaultScore = (currentThreshold / 2);
            // Integer division rounds down. A threshold of 7 gives a weight of 3, and a threshold
            // of 1 gives 0.
            return true;
        }

        /// <summary>
        /// This is a generic test function to check the message against a spam characteristic.
        /// </summary>
        /// <param name="log">The log to write debugging information.</param>
        /// <param name="mp">The message parser for the current message being tested.</param>
        /// <param name="parameters">Not used by this spam characteristic.</param>
        /// <param name="triggered">Returns true if the spam characteristic applies to the message being tested. </param>
       public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {
            // Cleared first so that a message without an HTML part, or with no matching tags,
            // reports not triggered.
            triggered = false;
            // Check if message contains HTML part format.
            if ((mp.EmailBodyFormat & EmailBodyFormatEnum.Html) > 0)
            {
                // Matches an opening img tag up to the first ">", so all its attributes are inside
                // match.Value. A tag without a closing ">" is not matched at all.
                string pattern = @"\<img[^\>]+\>";
                Regex reNames = new Regex(pattern, RegexOptions.IgnoreCase);
                // Get collection of match objects for img tag.
                MatchCollection imgMatches = reNames.Matches(mp.HtmlBody);
                // Loop though matches and check if img tag contains remote host address.
                foreach (Match match in imgMatches)
                {
                    if ((match.Value != null && match.Value.Contains("http://")) || (match.Value.Contains("www.")))
                    {
                        // The loop does not stop at the first hit. One remote image sets the flag,
                        // and further matches cannot clear it.
                        triggered = true;
                    }
                }
            }
            // A true result means the check ran, not that the message is spam. The verdict is
            // carried in triggered.
            return true;
        }
    }
}
