/*
 * Flags a message when its subject contains the display name of any To or Cc recipient. The check
 * takes no parameters, and its default score is half the current threshold. CheckMessage scans To
 * and then Cc, and stops at the first recipient whose name matches. NameExistsInSubject does the
 * matching, ignoring case.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    public class Component : SpamChar
    {
        //
        // GUI Information
        //
        public override bool GetUIInformation(string language, out string componentName, out string componentDescription,
            out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
        {
            componentName = "Subject contains recipient display name";
            componentDescription = "Check if message subject contains the recipient's display name";
            componentConstant = "AS_SUBNAME";
            oldFilename = "PP4_SubjName.ppc";
            componentParameters = SpamCharComponentTypeEnum.None;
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

        //
        // Actual operation
        //
        public override bool CheckMessage(Log log, QuariTo.AlbeNix.Email.Data.Common.IEmailMessageParser mp, List<SpamCharParameter> parameters,
            out bool triggered)
        {
            triggered = false;

            // An empty or null subject never triggers. The method still returns true whether or
            // not it triggered.
            if (!string.IsNullOrEmpty(mp.Subject))
            {
                // Check if any of the recipients' display name exists in the subject
                foreach (QuariTo.Common.IEmailAddress email in mp.To)
                {
                    // Recipients without a display name are skipped, because they have nothing to
                    // match.
                    if (!string.IsNullOrEmpty(email.DisplayName) && NameExistsInSubject(email.DisplayName, mp.Subject))
                    {
                        triggered = true;
                        return true;
                    }
                }
                foreach (QuariTo.Common.IEmailAddress email in mp.Cc)
                {
                    if (!string.IsNullOrEmpty(email.DisplayName) && NameExistsInSubject(email.DisplayName, mp.Subject))
                    {
                        triggered = true;
                        return true;
                    }
                }
            }

            return true;
        }

        public bool NameExistsInSubject(string name, string subject)
        {
            // Lowercasing both strings makes the match ignore case.
            name = name.ToLower();
            subject = subject.ToLower();

            // Split in chunks and examine each chunk
            string[] names = name.Split(" -.".ToCharArray());
            // Chunks may match in any order and inside longer words. For example, "John Smith"
            // matches "Re: smith, john". Repeated separators give empty chunks, and those always
            // pass the Contains check.
            foreach (string n in names)
            {
                if (!subject.Contains(n.Trim()))
                    return false;
            }

            // Reached only when every chunk was found in the subject.
            return true;
        }
    }
}
