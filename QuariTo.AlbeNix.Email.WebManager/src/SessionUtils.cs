/*
 * Reads typed values from session state or a query-string collection. Every read catches all
 * exceptions and returns the caller's default when the key is missing or the value cannot become
 * the wanted type. SetSessionValue is the plain matching write.
 */
#region using

using System.Collections.Specialized;
using System.Web.SessionState;
using System.Web;

#endregion

namespace QuariTo.AlbeNix.Email.WebManager
{
	/// <summary>
	/// Summary description for SessionUtils.
	/// </summary>
	public static class SessionUtils
	{	
		public static bool GetSessionBoolValue(HttpSessionState session, string ValueName, bool Default)
		{
			bool Result = Default;
			try
			{
				// A missing key gives null, and unboxing null to bool throws, so the default
				// stays. A stored string "true" also fails this cast.
				Result = (bool)session[ValueName];
			}
			catch
			{
			}
			
			return Result;
		}

		public static string GetSessionStringValue(HttpSessionState session, string ValueName, string Default)
		{
			string Result = Default;
			try
			{
				Result = session[ValueName].ToString();
			}
			catch
			{
			}

			return Result;
		}

		public static int GetSessionIntValue(HttpSessionState session, string ValueName, int Default)
		{
			int Result = Default;
			try
			{
				// The value goes through ToString, so the int 42 and the string "42" both give 42.
				// "4.2" or a missing key keeps the default.
				Result = System.Convert.ToInt32(session[ValueName].ToString());
			}
			catch
			{
			}
			
			return Result;
		}

		public static void SetSessionValue(HttpSessionState session, string ValueName, object Value)
		{
			session[ValueName] = Value;
		}

		public static int GetRequestQueryIntValue(NameValueCollection list, string ValueName, int Default)
		{
			int Result = Default;
			try
			{
				Result = System.Convert.ToInt32(list[ValueName].ToString());
			}
			catch
			{
			}
			
			return Result;
		}

		public static string GetRequestQueryStringValue(NameValueCollection list, string ValueName, string Default)
		{
			string Result = Default;
			try
			{
				// Missing keys return null from the collection, and calling ToString on it throws,
				// so the default is returned.
				Result = list[ValueName].ToString();
			}
			catch
			{
			}

			return Result;
		}
	}
}
