namespace QuariTo.AlbeNix.Email.ChallengeResponse
{
    using System.Web.SessionState;

    /// <summary> Accessors for session state.  </summary>
    public static class SessionUtils
    {
        /// <summary> Gets a boolean in the session state. </summary>
        /// <param name="session"> The session. </param>
        /// <param name="ValueName"> Name of the value. </param>
        /// <param name="Default"> Default value If not found. </param>
        public static bool GetSessionBoolValue(HttpSessionState session, string ValueName, bool Default)
        {
            bool retVal = Default;
            // A missing key yields null and unboxing null to bool throws, as does a stored value
            // of any other type; the empty catch then leaves the default in place.
            try { retVal = (bool)session[ValueName]; }
            catch { }
            return retVal;
        }
        /// <summary> Gets a string from the session state.</summary>
        /// <param name="session">The session.</param>
        /// <param name="ValueName">Name of the value.</param>
        /// <param name="Default">The default value.</param>
        public static string GetSessionStringValue(HttpSessionState session, string ValueName, string Default)
        {
            string retVal = Default;
            // A missing key gives null, so ToString throws and the default is returned. A stored
            // non-string value comes back as its ToString text rather than the default.
            try { retVal = session[ValueName].ToString(); }
            catch { }
            return retVal;
        }

        /// <summary> Gets a Integer from the session state.</summary>
        /// <param name="session">The session.</param>
        /// <param name="ValueName">Name of the value.</param>
        /// <param name="Default">The default value.</param>
        public static int GetSessionIntValue(HttpSessionState session, string ValueName, int Default)
        {
            int retVal = Default;
            // Values go through ToString first, so a stored string "42" converts as well as a
            // stored int. Non-numeric text or a number beyond Int32 range throws and falls back to
            // the default.
            try { retVal = System.Convert.ToInt32(session[ValueName].ToString()); }
            catch { }
            return retVal;
        }

        /// <summary> Sets a value in the session state. </summary>
        /// <param name="session">The session.</param>
        /// <param name="ValueName">Name of the value.</param>
        /// <param name="Value">The value.</param>
        public static void SetSessionValue(HttpSessionState session, string ValueName, object Value)
        {
            // Storing null keeps the key, but every getter above then returns its default for it.
            session[ValueName] = Value;
        }


        /// <summary> Gets the requested query Integer from a querystring.  </summary>
        /// <param name="list">The list (request.Query.QueryString).</param>
        /// <param name="ValueName">Name of the value.</param>
        /// <param name="Default">The default value.</param>
        public static int GetRequestQueryIntValue(System.Collections.Specialized.NameValueCollection list, string ValueName, int Default)
        {
            int retVal = Default;
            // Missing key gives null and the default. A key repeated in the query string comes
            // back comma-joined, such as "1,2", which fails conversion and also yields the
            // default.
            try { retVal = System.Convert.ToInt32(list[ValueName].ToString()); }
            catch { }
            return retVal;
        }

        /// <summary> Gets the requested query string value from a querystring.  </summary>
        /// <param name="list">The list (request.Query.QueryString).</param>
        /// <param name="ValueName">Name of the value.</param>
        /// <param name="Default">The default value.</param>
        public static string GetRequestQueryStringValue(System.Collections.Specialized.NameValueCollection list, string ValueName, string Default)
        {
            string retVal = Default;
            // A present but empty parameter returns the empty string, not the default.
            try { retVal = list[ValueName].ToString(); }
            catch { }
            return retVal;
        }

    }
}
