/*
 * Flags an HTML message body as malformed when visible text sits before the opening html tag or
 * after the closing one, or, when html tags are missing, around the body tags. CheckMessage finds
 * these tag positions and passes each outer slice to HasIllegaHtmllChars. The other methods
 * describe a scoring check with no parameters.
 */
using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Logging;
using EmailBodyFormat = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;


namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
	public class Component : SpamChar
	{
		public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
		{
			componentName = "Message contains malformed HTML body";
			componentDescription = "Message contains malformed HTML body";
			componentConstant = "AS_ILLHTML";
			oldFilename = "PP4_IllHtml.ppc";
			componentParameters = SpamCharComponentTypeEnum.ScoringPattern;
			return true;
		}
	
		public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
		{
			parameters = new List<SpamCharParameter>();
			// no parameters required for this check
			return true;
		}

		public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
		{
			// Integer division, so a threshold of 7 gives 3.
			defaultScore = currentThreshold/2;
			return true;
		}

		public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
		{
			// The return value only reports that the check ran; the verdict is in triggered.
			triggered = false;

			// only check mails with html body
			if ((mp.EmailBodyFormat & EmailBodyFormat.Html) > 0)
			{
				string html = mp.HtmlBody;
				// IndexOf here is case-sensitive, so an uppercase <HTML counts as absent (-1). A
				// tag at index 0 leaves nothing before it, which is why the checks below need a
				// position greater than 0.
				int htmTag  = html.IndexOf("<htm");
				int endHtm  = html.IndexOf("</htm");
				int bodyTag = html.IndexOf("<body");
				int endBody = html.IndexOf("</body");

				// probe improper out-of-body/between-html-and-body stuff 
				if (!triggered && htmTag > 0 && HasIllegaHtmllChars(html.Substring(0, htmTag)))
				{
					triggered = true;
				}
				// The slice starts at the closing tag itself, which the scanner then skips as tag
				// content.
				if (!triggered && endHtm > 0 && HasIllegaHtmllChars(html.Substring(endHtm)))
				{
					triggered = true;
				}
				// if we have no <html... tag, we probe for <body stuff
				if (!triggered && htmTag == -1 && bodyTag > 0 && HasIllegaHtmllChars(html.Substring(0, bodyTag)))
				{
					triggered = true;
				}
				if (!triggered && endHtm == -1 && endBody > 0 && HasIllegaHtmllChars(html.Substring(endBody)))
				{
					triggered = true;
				}
			}
			return true;
		}

		private bool HasIllegaHtmllChars(string checkString)
		{
			// white space in tags and outside tags not relevant
			bool isInTag = false;
			// Tags do not nest: any '>' ends tag mode. For example, " <p>\n" gives false, but
			// "x<p>" gives true at 'x'.
			foreach (char c in checkString)
			{
				if (c == '<')
				{
					isInTag = true;
				}
				else if (c == '>')
				{
					isInTag = false;
				}
				else if (!isInTag && c != 13 && c != 10 && c != 9 && c != 32) // '\r', '\n', '\t', ' '
				{
					return true;
				}
			}
			return false;
		}

	}
}
