/*
 * Base for message checks whose virtual methods supply do-nothing defaults: every out parameter is
 * set to an empty string, zero, NoParameters or a new empty list, and each method returns false. A
 * derived check overrides the methods it needs.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using QuariTo.Common;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public class SpamChar 
    {
		#region Public Methods
		public virtual bool GetUIInformation(string language, 
            out string componentName,
            out string componentDescription,
			out string componentConstant, 
			out string oldFilename, 
			out SpamCharComponentTypeEnum componentParameters)
		{
			componentName = String.Empty;
			componentDescription = String.Empty;
			componentConstant = String.Empty;
			oldFilename = String.Empty;
			componentParameters = SpamCharComponentTypeEnum.NoParameters;

            return false;
		}

        public virtual bool GetParameters(string language, out List<SpamCharParameter> parameters)
        {
            parameters = new List<SpamCharParameter>();
            return false;
        }

		public virtual bool GetDefaultScore(int currentThreshold, out int defaultScore)
		{
			defaultScore = 0;
			return false;
		}

		/// <summary>
		/// triggered stays false and the method returns false, so the base never marks a message.
		/// </summary>
		public virtual bool CheckMessage(QuariTo.Logging.Log log, IEmailMessageParser mp, List<SpamCharParameter> parameters, out bool triggered)
		{
			triggered = false;
			return false;
		}
        #endregion
    }
}
