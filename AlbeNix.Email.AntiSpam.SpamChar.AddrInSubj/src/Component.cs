/*
 * Flags a message as spam when its subject contains both an at sign and a dot; the check takes no
 * parameters and its default score is half the current threshold.
 */
using System.Collections.Generic;

using QuariTo.Logging;

using QuariTo.AlbeNix.Email.Data.Common;



namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
  /// <summary>
  /// Message Subject contains email address
  /// </summary>
  public class Component : SpamChar
  {
    public override bool GetUIInformation (
      string language,
      out string componentName,
      out string componentDescription,
      out string componentConstant,
      out string oldFilename,
      out SpamCharComponentTypeEnum componentParameters)
    {
      componentName = "Message subject contains email address";
      componentDescription = "Message subject contains email address";
      componentConstant = "AS_ADDRSUBJ";
      oldFilename = "PP4_AddrInSubj.ppc";
      componentParameters = 
        SpamCharComponentTypeEnum.Regular;

      return true;
    }

    public override bool GetParameters (
      string language,
      out List<SpamCharParameter> parameters)
    {
      // The list is empty, so this check offers no settings.
      parameters = 
        new List<SpamCharParameter>();

      return true;
    }

    public override bool GetDefaultScore (
      int currentThreshold,
      out int defaultScore)
    {
      // Integer division truncates, so a threshold of 7 gives 3.
      defaultScore = currentThreshold/2;

      return true;
    }

    public override bool CheckMessage (
      Log log, 
      IEmailMessageParser mp, 
      List<SpamCharParameter> parameters, 
      out bool triggered)
    {
      triggered = false;

      // A null or empty subject never triggers. The two characters may appear anywhere and in any
      // order, so "v1.2 @ noon" also triggers.
      if (
        (!string.IsNullOrEmpty(mp.Subject)) &&
        (mp.Subject.Contains("@")) &&
        (mp.Subject.Contains(".")))
      {
        triggered = true;
      }

      // Returns true whether or not the check fired; the verdict travels in triggered.
      return true;
    }
  }
}
