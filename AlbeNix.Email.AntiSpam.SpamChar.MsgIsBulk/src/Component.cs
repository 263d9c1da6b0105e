using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
  public class Component : SpamChar
  {
    /// <param name="language">The culture key, e.g. "en-US"</param>
    /// <param name="componentName">out component name</param>
    /// <param name="componentDescription">one paragraph explaing the check</param>
    /// <param name="componentConstant">e.g. "AS_CONTENT_VERIFICATION". 
    /// Only valid characters: a-z, A-Z, 0-9 and the underscore character!</param>
    /// <param name="oldFilename">If this valuechar was formerly an external DLL, 
    /// this has to be the old filename. Otherwise a simple ""</param>
    public override bool GetUIInformation(string language, out string componentName, 
                                        out string componentDescription, 
                                        out string componentConstant, 
                                        out string oldFilename,
                                        out SpamCharComponentTypeEnum componentParameters)
    {
      componentName = "Message is tagged as bulk email";
      componentDescription = "Message is tagged as bulk email";
      // Identifier used for this check; only letters, digits and underscores are allowed.
      componentConstant = "AS_MSGBULK";
      // Keeps the link to the former external check file, so this must stay unchanged while that
      // name is still referenced.
      oldFilename = "PP4_MsgIsBulk.ppc";
      componentParameters = SpamCharComponentTypeEnum.NoMoreParameters;

      return true;
    }

    /// <summary>
    /// Returns the parameters of this ValueChar, if any
    /// </summary>
    public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
    {
      // Empty list rather than null, matching NoMoreParameters.
      parameters = new List<SpamCharParameter>();

      return true;
    }

    /// <returns>someting very positive as spam</returns>
    public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
    {
      // Integer division truncates toward zero, so a threshold of 7 gives 3 and a threshold of 1
      // gives 0.
      defaultScore = currentThreshold / 2;

      // returning true says that we've got a default score, 
      // returning false says we don't know one.
      return true;
    }

    /// <summary>
    /// Checks the email message for a header marking it as bulk email.
    /// </summary>
    /// <param name="triggered">true means triggered</param>
    /// <returns>true when the check has completed</returns>
    public override bool CheckMessage(Log log, 
                            IEmailMessageParser mp, 
                            List<SpamCharParameter> parameters, out  bool triggered)
    {
      // Stays false when no x-distribution header exists, so an unmarked message completes the
      // check untriggered.
      triggered = false;

      // Sometimes it's multi-line headers.
      foreach ( string distributionValue in mp.FindHeader("x-distribution") )
      {
        // Ordinal, case-sensitive substring match: "bulk" anywhere in the value triggers, but
        // "Bulk" or "BULK" does not.
        if ( distributionValue.Contains("bulk") )
        {
          triggered = true;
          // One matching header value is enough; the remaining values need not be inspected.
          break;
        }
      }

      // returning true says that the function is done, all ok, and the 
      // caller can proceed checking the rest of the properties.
      return true;
    }
  }
}
