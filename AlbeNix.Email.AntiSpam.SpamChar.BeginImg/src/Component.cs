using System.Collections.Generic;
using System.Text.RegularExpressions;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using EmailBodyFormatTypeEnum = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
	/// <summary>
	/// SpamChar component for triggering if the HTML body starts with an image.
	/// </summary>
	public class Component : SpamChar
	{
		//-------------------------------------------------------------------------------
		// public members
		//-------------------------------------------------------------------------------

		/// <summary>
		/// Returns the descriptive information for the component in the passed language.
		/// </summary>
		/// <param name="language">Language code</param>
		/// <param name="componentName">Component name</param>
		/// <param name="componentDescription">Component description</param>
		/// <param name="componentConstant">Component constant, for use in UI to refer to the component</param>
		/// <param name="oldFilename">Old component filename, for update purposes</param>
		/// <param name="componentParameters">Version component parameters (0=only new, 1=old and new, 2=only old)</param>
		/// <returns>True on success</returns>
		public override bool GetUIInformation(string language, out string componentName, out string componentDescription, out string componentConstant, out string oldFilename, out SpamCharComponentTypeEnum componentParameters)
		{
			bool result = false;

			// initialise
			componentName = null;
			componentDescription = null;
			componentConstant = null;
			oldFilename = null;
			componentParameters = SpamCharComponentTypeEnum.NewOnly;

			// set all description strings
			// -- we only have English descriptions in built-in version
			componentName = "Message HTML body starts with an image";
			componentDescription = "Message HTML body starts with an image";
			componentConstant = "AS_BEGIMG";
			oldFilename = "PP4_BeginImg.ppc";
			result = true;

			return result;
		}

		/// <summary>
		/// Returns the parameters for the component in the passed language, for defining its parameters in the UI.
		/// </summary>
		/// <param name="language">Language code</param>
		/// <param name="parameters">List of SpamChar parameters</param>
		/// <returns>True on success</returns>
		public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
		{
			// This check has no settings, so an empty list is returned rather than null.
			parameters = new List<SpamCharParameter>();
			return true;
		}

		/// <summary>
		/// Returns how much we think we should award based on how far over the threshold the message is.
		/// The suggested score saves users from having to guess what a good score would be
		/// when configuring rules that use this component.
		/// </summary>
		/// <param name="currentThreshold">threshold at which this message is considered spam</param>
		/// <param name="defaultScore">configure your suggested component score for configuring any rules that use this component</param>
		/// <returns>True on success</returns>
		public override bool GetDefaultScore(int currentThreshold, out int defaultScore)
		{
			// Integer division rounds down, so a threshold of 7 suggests 3, and a threshold of 1
			// or 0 suggests 0.
			defaultScore = currentThreshold / 2;
			return true;
		}

		/// <summary>
		/// Returns true if the message matches this SpamChar, based on its parameters as defined by
		/// calling GetParameters().
		/// </summary>
		/// <param name="mp"><see cref="QuariTo.AlbeNix.Email.Data.Common.IEmailMessageParser"/> object in use</param>
		/// <param name="log">The log</param>
		/// <param name="parameters">The subset of parameters for this component from which to work out whether it triggers</param>
		/// <param name="triggered">Whether the component would trigger based on the supplied parameters</param>
		/// <returns>True on success</returns>
		public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
		{
			// initilaise
			triggered = false;

			// message must be in HTML format at least
			if((mp.EmailBodyFormat & EmailBodyFormatTypeEnum.HTML) > 0)
			{
				// Lower-casing makes the "<img " search and the tag strip case-insensitive. Only
				// the first image found counts; later ones are never looked at.
				string html = mp.HtmlBody.ToLower();
				// The trailing space is part of the match, so "<img>" or "<img" followed by a tab
				// or newline is not found and the rule does not fire.
				int imagePosition = html.IndexOf("<img ");
				if(imagePosition != -1)
				{
					// if the image is the first non-blank element in the message, we will fire the rule
					const string htmlTagRegExPattern = @"\<[^\>]+\>";
					// The pattern removes every complete tag before the image, so wrapper markup
					// such as "<html><body><p>" leaves nothing behind. Entities like "&nbsp;" are
					// plain text to it and stop the rule firing.
					Regex regEx = new Regex(htmlTagRegExPattern);
					html = regEx.Replace(html.Substring(0, imagePosition), "");
					// Only CR, LF, tab and space count as blank here. For example "<body>\r\n
					// <img src=x>" reduces to "" and fires, while "<p>Hi</p><img src=x>" leaves
					// "hi" and does not.
					html = html.Trim("\r\n\t ".ToCharArray());
					if(html.Length == 0)
					{
						// fires
						triggered = true;
					}
				}
			}

			// True means the check ran, not that it fired. It is returned even when the body is
			// not HTML or has no image.
			return true;
		}
	}
}
