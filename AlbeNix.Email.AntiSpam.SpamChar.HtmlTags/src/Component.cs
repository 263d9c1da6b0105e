/*
 * Measures what percentage of an HTML message body is made up of tags, and triggers when that
 * share is greater than a single configured percentage (default 80). The host gets UI text, the
 * parameter list and a default score from the other overrides, then passes the configured
 * parameters back into CheckMessage.
 */
using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Text.RegularExpressions;
using QuariTo.Logging;
using QuariTo.Common;
using System.Web;
using EmailBodyFormatEnum = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
	public class Component : SpamChar
	{
		#region SpamCharBase overrides
		public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
		{
			componentName = "Message HTML content contains % tags";
			componentDescription = "Specify percentage of tags";
			componentConstant = "AS_HTMLPERCENT";
			oldFilename = "PP4_HtmlTags.ppc";
			componentParameters = SpamCharComponentTypeEnum.Drop;
			return true;
		}


		public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
		{
			parameters = new List<SpamCharParameter>();
			//first parameter - the number to check for
			parameters.Add(new SpamCharParameter(SpamCharParameterTypeEnum.CurrencyDoubleEntry, "Message HTML content contains % or more tags:", "PRC", "80", 0));
			return true;
		}


		public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
		{
			// Integer division, so a threshold of 10 gives a default score of 3.
			defaultScore = currentThreshold / 3;
			return true;
		}


		public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
		{
			// Stays false whenever there is not exactly one parameter or the body has no HTML
			// format flag.
			triggered = false;
			//check parameters
			if (parameters.Count == 1 && (mp.EmailBodyFormat & (EmailBodyFormatEnum.Html)) > 0)
			{
				//get the actual text
				Regex rx = new Regex(@"\<[^\>]+\>");
				{
                    // Whitespace is stripped so it never counts as text, and entities are decoded
                    // before matching, so an encoded "&lt;b&gt;" becomes a tag and is removed too.
                    string body = HttpUtility.HtmlDecode(StringUtils.ReplaceCharacters(mp.HtmlBody, new char[] { '\r', '\n', '\t', ' ' }));
					int intStart = body.Length;
					// An empty body is skipped, which also avoids dividing by zero below.
					if (intStart > 0)
					{
						int intEnd = rx.Replace(body, "").Length;

						// Example: 1000 characters with 300 left after removing tags gives 100 -
						// 30 = 70 percent tags.
						double intDiff = 100 - (intEnd / 100d / (intStart / 100d) * 100);

						// The tag share is rounded to a whole number, and the strict greater-than
						// means a share equal to the parameter does not trigger.
						if (Convert.ToInt32(intDiff) > Convert.ToInt32(parameters[0].Value))
						{
							triggered = true;
						}
					}
				}
			}
			// Returns true on every path; the outcome is reported only through triggered.
			return true;
		}
		#endregion
	}
}
