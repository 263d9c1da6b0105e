/*
 * Flags a message as spam when its parsed To: list is empty, supplying fixed display text, no
 * parameters and a default score equal to the current threshold.
 */
using System;
using System.Collections.Generic;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics
{
	public class Component : SpamChar
	{

		#region Access information (methods)

		/// <summary>
		/// Every value is fixed, so the same text comes back whatever language is passed in, and
		/// the method always returns true.
		/// </summary>
		public override bool GetUIInformation(
			string language,
			out string componentName,
			out string componentDescription,
			out string componentConstant,
			out string oldFilename,
			out SpamCharComponentTypeEnum componentParameters
			)
		{
			componentName = "No To: address";
			componentDescription = "Message has no To: address header";
			componentConstant = "AS_NOTO";
			oldFilename = "PP4_ASNoTo.ppc";
			componentParameters = SpamCharComponentTypeEnum.Straightforward;
			return true;
		}

		/// <summary>
		/// The list is empty rather than null.
		/// </summary>
		public override bool GetParameters(string language, out List<SpamCharParameter> parameters)
		{
			// return no parameters
			parameters = new List<SpamCharParameter>();
			return true;
		}

		/// <summary>
		/// get the default score.
		/// </summary>
		public override bool GetDefaultScore(int currentThreshold, out Int32 defaultScore)
		{
			// current threshold is default score
			defaultScore = currentThreshold;
			return true;
		}
		#endregion


		public override bool CheckMessage(Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
		{
			triggered = false;
			// A message whose To list has zero entries sets triggered to true, while one or more
			// entries leaves it false; true is returned either way.
			if (mp.To.Count == 0)
			{
				triggered = true;
			}
			return true;
		}
        
	}
}
