#region Using Directives


using System.Collections.Generic;

using QuariTo.Logging ;
using QuariTo.AlbeNix.Email.Data.Common;

#endregion

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
    /// <summary>
    /// Flags a message when it carries no From header; it keeps no state between calls.
    /// </summary>
    public class Component : SpamChar
    {
        /// <summary>
        /// GetUIInformation is called by AlbeNix when it needs information about this component.  
        /// </summary>
        /// <param name="language">the current language code (from lg.tag files).  The call will be done for the base html language and all translated languages, provide all translations necessary for all lg.tag files in the Data/Config/Webgui/Lang folder</param>
        /// <param name="componentName">short title of for this component</param>
        /// <param name="componentDescription">descriptive text for this component</param>        
        /// <param name="componentConstant">unique constant for this component</param>
        /// <param name="oldFilename">filename from PP4 version of this component</param>        
        /// <param name="componentParameters"> 0 no parameters, 1 both parameter and score, 2 score only</param>
        /// <returns>false indicates an error (and will abort AlbeNix startup).  true indicates success.</returns>
        public override bool GetUIInformation(string language, out string componentName, 
                                                                out string componentDescription, 
                                                                out string componentConstant,
                                                                out string oldFilename, 
                                                                out SpamCharComponentTypeEnum componentParameters)
        {
            componentName        = "No From: address";
            componentDescription = "Message has no From: address header";
            // This constant identifies the component and must stay unique among components.
            componentConstant    = "AS_NOFROM";
            oldFilename          = "PP4_ASNoFrom.ppc";
            // No parameters, so no settings are offered for this component.
            componentParameters  = SpamCharComponentTypeEnum.NoParameters;
            // Returning false here would abort startup, so this only returns true.
            return true; 
        }

        /// <summary>
        /// Override if your characteristics uses parameters.
        /// </summary>
        /// <param name="language">the current language code (from lg.tag files).  The call will be done for the base html language and all translated languages, provide all translations necessary for all lg.tag files in the Data/Config/Webgui/Lang folder</param>
        /// <param name="parameters">SpamCharParameter objects, in a list structure, see example in sample code</param>
        /// <returns>false indicates an error (and will abort AlbeNix startup).  true indicates success.</returns>
        public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            // An empty list rather than null, matching NoParameters in GetUIInformation; callers
            // get a list with nothing to show.
            parameters = new List<SpamCharParameter>();
            return true;
        }

        /// <summary>
        /// Sets the default score for the characteristic based on the current threshold.
        /// </summary>
        /// <param name="currentThreshold">the current threshold defined in AlbeNix</param>
        /// <param name="defaultScore">the default score of the characteristic</param>
        /// <returns>A bool indicating success or failure of the call.</returns>
        public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
        {
            // Score equals the threshold, so this characteristic alone is enough to reach it; with
            // a threshold of 50 the default score is 50, and the message reaches the threshold
            // without any other characteristic.
            defaultScore = currentThreshold;
            return true;
        }

        /// <summary>
        /// CheckMessage is called whenever a message (attachment, part, slip, etc) is classified.  Components behave identically when accessing raw messages, multiparts, or attachments.
        /// If you are not examining raw text messages, but doing something else instead, check the componentType property of the parser and return immediately if not handling that sort of object (eg. return if looking at a text message but you are inspecting photographs)
        /// </summary>
        /// <param name="log">The PP4 Log object; log your runtime diagnostics to this log which is part of a message independent log chain.</param>
        /// <param name="mp">MessageParser object.  Use this object to get access to all the different parts and attachments of the message.</param>
        /// <param name="parameters">SpamCharParameter objects, in a list structure, see example in sample code</param>
        /// <param name="triggered">A flag set if the test applies, <c>true</c> for match, <c>false</c> for no match.</param>
        /// <returns>A boolean indicating success or failure of the test.</returns>
        public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
        {
            // Set before the check because an out parameter must be assigned on every path; the
            // result stays false unless the header is missing.
            triggered = false;
            // A message triggers only when no From header is found at all; a From header that is
            // present but empty still counts as found, so it does not trigger.
            if (mp.FindHeader("from").Count == 0)
                triggered = true;
            // True reports that the test ran, not that it matched; the match is carried by
            // triggered.
            return true;
        }
    }
}
