/*
 * Creates and deletes named inbox rules for one mailbox through CDO, and is reached over remoting
 * like the other Sisa classes. Each method opens its own MAPI session with a profile string made
 * of the server name, a newline and the user name. It then binds a Rules collection to that
 * session's Inbox, changes it, and calls Update before Logoff so the change is written back.
 * Failures never throw: the exception message goes into errorMessage and the method returns false.
 */
using System;

using QuariTo.Logging;

using Interop.Rule;

namespace QuariTo.Exchange.Sisa
{
    /// <summary>
    /// This class only implements the necessary code to perform operations against CDO's JunkEnable rule
    /// </summary>
    public class JunkEnable : MarshalByRefObject
    {
        #region Declarations
        private Log _log;
        #endregion Declarations

        #region Constructor
        /// <summary>
        /// Construct an instance of SISA
        /// </summary>
        public JunkEnable(Log log)
        {
            _log = log;
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// A null lease keeps this remoted object alive until its application domain unloads.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        /// <summary>
        /// Deletes each rule visited whose name equals ruleName, ignoring case. When none match,
        /// Update still runs and true is returned. An empty mailServer means the local machine.
        /// </summary>
        public bool DeleteRule(string mailServer, string userName, string ruleName, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (string.IsNullOrEmpty(mailServer)) mailServer = System.Environment.MachineName;

                MAPI.Session session = new MAPI.Session();
                // The last argument is the profile string: server and user separated by a newline.
                session.Logon("", "", false, true, true, true, mailServer + "\n" + userName);

                MAPI.Folder iFolder = (MAPI.Folder)session.Inbox;

                Rules cdoRules = new RulesClass();
                cdoRules.Folder = iFolder;
                foreach (Interop.Rule.Rule rule in cdoRules)
                {
                    if (string.Compare(rule.Name, ruleName, true) == 0)
                    {
                        // Rules are deleted through their index property rather than by passing
                        // the rule object.
                        cdoRules.Delete(rule.index);
                    }
                }

                // The deletions are written back by this Update call.
                cdoRules.Update();
                session.Logoff();
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Adds an inbox rule that moves messages whose transport headers hold condition to the
        /// folder folderName. Returns false and sets errorMessage on any failure.
        /// </summary>
        public bool CreateRule(string mailServer, string userName, string folderName, string ruleName, string condition, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                // An empty server falls back to this machine's name, as in DeleteRule.
                if (string.IsNullOrEmpty(mailServer)) mailServer = System.Environment.MachineName;

                MAPI.Session session = new MAPI.Session();
                session.Logon("", "", false, true, true, true, mailServer + "\n" + userName);

                Rules cdoRules = new RulesClass();
                cdoRules.Folder = (MAPI.Folder)session.Inbox;
                // Add creates the rule in the collection; it is saved together with its condition
                // and action by the Update call below.
                Interop.Rule.Rule rule = cdoRules.Add();
                rule.Name = ruleName;
                // PR_TRANSPORT_MESSAGE_HEADERS, substring match
                rule.Condition = new ContentCondition { PropertyType = 0x007D001E, Operator = 1, Value = condition };
                rule.Actions.Add(new Interop.Rule.Action { ActionType = 1, Arg = folderName });

                cdoRules.Update();
                session.Logoff();
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }

            return true;
        }
        #endregion Methods
    }
}
