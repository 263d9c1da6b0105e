using System;
using System.Collections.Generic;
using System.Linq;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    /// <summary>
    /// Spam Characteristic SubjRcpName
    /// </summary>
    public class Component : SpamChar
    {
        #region Interface methods

        /// <summary>
        ///  Read Name, Description, Constant, Filename and Componenttype
        /// </summary>
        /// <param name="language">Interface language</param>
        /// <param name="componentName">Spam characteristic's name</param>
        /// <param name="componentDescription">Spam characteristic's description</param>
        /// <param name="componentConstant">Spam characteristic's constant</param>
        /// <param name="oldFilename">Old filename w/o path</param>
        /// <param name="componentParameters">Spam characteristic's type</param>
        /// <returns>true if success</returns>
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "Subject contains recipient name";
            componentDescription = "Check if message subject contains the recipient's name";
            componentConstant = "AS_SUBRCPNME";
            oldFilename = "PP4_SubjRcpName.ppc";
            // Simple type matches the empty parameter list returned by GetParameters.
            componentParameters = SpamCharComponentTypeEnum.Simple;
            return true;
        }

        /// <summary>
        /// Requests parameters
        /// </summary>
        /// <param name="language">Interface language</param>
        /// <param name="parameters">list with elements of SpamCharParameter</param>
        /// <returns>true if success</returns>
        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            // This characteristic takes no settings, so an empty list is returned rather than
            // null.
            parameters = new List<SpamCharParameter>();
            return true; 
        }

        /// <summary>
        /// calculate the default score based on the current spam threshold
        /// </summary>
        /// <param name="currentThreshold">current spam threshold</param> 
        /// <param name="defaultScore">out: default score for this spam characteristic</param>
        /// <returns></returns>
        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // Integer division rounds down, e.g. a threshold of 7 gives a default score of 3 and a
            // threshold of 1 gives 0.
            defaultScore = currentThreshold / 2;

            return true;
        }

        /// <summary>
        /// checks a message for a aspam charactristic
        /// </summary>
        /// <param name="log">handle to the log</param>
        /// <param name="mp">message parser</param>
        /// <param name="parameters">parameters used for this spam charactristic</param>
        /// <param name="triggered">true when the spam characteristic is marked as spam</param>
        /// <returns>true if successfull,false if there was an error (e.g. message file not found)</returns>
        public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {
            triggered = false;
            // An empty or null subject never triggers, so no recipient is checked.
            if (!String.IsNullOrEmpty(mp.Subject))
            {
                foreach (QuariTo.Common.IEmailAddress r in mp.Recipients)
                {
                    // Comparison ignores case by lowering both sides with the current culture. An
                    // empty local part would match any non-empty subject, since Contains of an
                    // empty string is true.
                    if (mp.Subject.ToLower().Contains(r.EmailLocalPart.ToLower()))
                    {
                        triggered = true;
                        // One matching recipient is enough to flag the message; the rest are
                        // skipped.
                        break;
                    }
                }
            }
            // Returns true even when nothing triggered; false is reserved for errors, and none is
            // raised here.
            return true;
        }

        #endregion Interface methods
    }
}
