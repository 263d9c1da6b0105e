namespace QuariTo.AlbeNix.Email.ChallengeResponse
{
	using System;
	using System.Resources;
	using System.Threading;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;

	/// <summary>
	/// Per-request localizer. Each construction sets the current thread's UI culture, which
	/// ResourceManager uses for lookups.
	/// </summary>
	public class ResourceUtils
	{
		/// <summary>
		/// Init the resource manager with the application and page context for the download page
		/// </summary>
		public ResourceUtils(HttpApplicationState app, Page page)
		{
			// Retrieve the Culture info of the requestor
			// Internet Explorer allows for a ranking of multiple cultures. This system retrieves the top (highest ranked) culture.
			string userCulture = "en-US";
			// UserLanguages is null when the request has no Accept-Language header, and en-US is
			// used then. Only the first entry is taken.
			if (page.Request.UserLanguages != null)
			{
				userCulture = page.Request.UserLanguages[0].ToString().Split(';')[0].Trim();
			}
			
			// Initialize a new Culture info based on the specified culture
			CultureInfo m_userCultureInfo;
			try
			{
				m_userCultureInfo = new CultureInfo(userCulture);
			}
			catch (ArgumentException)
			{
				m_userCultureInfo = new CultureInfo("en-US");
			}
			
			// Initialize a Thread for the current user identified by the referencing page
			Thread.CurrentThread.CurrentUICulture = m_userCultureInfo;
			
			// Get the Resource Manager that was initialized in the application starup procedure
			rm = (ResourceManager)app["RM"];
		}

		/// <summary>
		/// Retrieves the language specific resource from the current context
		/// </summary>
		/// <param name="Const">Name of the string resource</param>
		/// <returns>The localized string resource</returns>
		public string GetString(string Const)
        {
			// Resource texts may hold a literal backslash-n for a line break. ResourceManager
			// returns null for a missing key, and this call then throws.
			return rm.GetString(Const).Replace(@"\n", "\n");
        }
		ResourceManager rm = null;
	}
}
