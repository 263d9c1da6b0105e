using System;
using System.Resources;
using System.Globalization;
using System.Reflection;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
	/// <summary>
	/// The ResourceUtils class can be used to read localised resources.
	/// </summary>
	public static class ResourceUtils
	{
		/// <summary>
		/// English is the fallback for any culture other than "de" and for any lookup failure.
		/// </summary>
		private static ResourceManager rm_eng = new ResourceManager("QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.LanguageEN", Assembly.GetExecutingAssembly());
		private static ResourceManager rm_de = new ResourceManager("QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.LanguageDE", Assembly.GetExecutingAssembly());
		
		/// <summary>
		/// Gets the resource language set in the server.
		/// This method will also make sure if we have a language pack in our application that we 
		/// support. English is the fall back language. Meaning if we do not have a language pack for
		/// a server reference language ID we will be using English as a fall back.
		/// If the given language ID isn't in the IS plugin, English will be used instead.
		/// </summary>
		/// <param name="langugage"></param>
		/// <returns></returns>
		public static CultureInfo GetCulture(string langugage)
		{
			CultureInfo cResult = null;
			try
			{
				// A null or unknown name throws here, and the finally block then falls back to
				// "en".
				cResult = CultureInfo.GetCultureInfo(langugage);
			}
			catch {}
			finally
			{
				if(cResult == null)
					cResult = CultureInfo.GetCultureInfo("en");
			}
			return cResult;
		}

		/// <summary>
		/// Gets the Archiver global language resource as defined through the properties.
		/// </summary>
		/// <param name="id">is the resource ID in the resource file</param>
		public static string GetString(string id)
		{
            // The empty array selects the object[] overload, which uses CurrentUICulture.
            return GetString(id, new object[] { });
		}

		/// <summary>
		/// Gets the Archiver global language resource as defined through the properties.
		/// </summary>
		/// <param name="id">is the resource ID in the resource file</param>
		/// <param name="param1">parameter for the string (replaced with %1 in the resource string)</param>
		public static string GetString(string id, object param1)
		{
			// A single null argument makes ResolveParams return an empty string.
			return GetString(System.Globalization.CultureInfo.CurrentUICulture, id, new object[]{param1});
		}

		/// <summary>
		/// Gets the Archiver global language resource as defined through the properties.
		/// </summary>
		/// <param name="id">is the resource ID in the resource file</param>
		/// <param name="param">a param array with parameters for the string (replaced with same number as parameter %1%2%3 and so on in the resource string)</param>
		public static string GetString(string id, object[] param)
		{
			return GetString(System.Globalization.CultureInfo.CurrentUICulture, id, param);
		}

		/// <summary>
		/// Gets a resource for a specific culture.
		/// </summary>
		/// <param name="culture">Can be used to fetch resources for a user profile language</param>
		/// <param name="id">is the resource ID in the resource file</param>
		public static string GetString(CultureInfo culture, string id)
		{
			return GetString(culture, id, new object[]{});
		}

		/// <summary>
		/// Gets a resource for a specific culture.
		/// </summary>
		/// <param name="culture">Can be used to fetch resources for a user profile language</param>
		/// <param name="id">is the resource ID in the resource file</param>
		/// <param name="param1">parameter for the string (replaced with %1 in the resource string)</param>
		public static string GetString(CultureInfo culture, string id, object param1)
		{
			return GetString(culture, id, new object[]{param1});
		}

		/// <summary>
		/// Gets a resource for a specific culture.
		/// </summary>
		/// <param name="culture">Can be used to fetch resources for a user profile language</param>
		/// <param name="id">is the resource ID in the resource file</param>
		/// <param name="param">a param array with parameters for the string (replaced with same number as parameter %1%2%3 and so on in the resource string)</param>
		public static string GetString(CultureInfo culture, string id, object[] param)
		{
			string s = String.Empty;
			try
			{
				// Switch through language 
				switch(culture.Name.Substring(0,2))
				{
					case "en" : s = rm_eng.GetString(id);break;
					case "de" : s = rm_de.GetString(id);break;
					default : s = rm_eng.GetString(id);break;
				}
			} 
			catch
			{
				// This lookup is outside the try, so a failure here still runs the finally block
				// but then propagates to the caller.
				s = rm_eng.GetString(id);
			}
			finally
			{
				// A missing resource id gives an empty string, so callers never receive null.
				if(s == null) s = string.Empty;
				s = ResolveParams(s,param);
			}
			return s;
		}

		//
		// Replaces the %1 in the resource string with the text value
		//
		private static string ResolveParams(string str, object[] paramlist)
		{
			try
			{
				string s = str;
				// If any parameter is null, ToString throws and the whole result becomes an empty
				// string. Parameters after the eighth are ignored. Every occurrence of a
				// placeholder is replaced. For example, with "%1 of %1" and param 3, the result is
				// "3 of 3".
				if(paramlist.Length>0) s = s.Replace("%1",paramlist[0].ToString());
				if(paramlist.Length>1) s = s.Replace("%2",paramlist[1].ToString());
				if(paramlist.Length>2) s = s.Replace("%3",paramlist[2].ToString());
				if(paramlist.Length>3) s = s.Replace("%4",paramlist[3].ToString());
				if(paramlist.Length>4) s = s.Replace("%5",paramlist[4].ToString());
				if(paramlist.Length>5) s = s.Replace("%6",paramlist[5].ToString());
				if(paramlist.Length>6) s = s.Replace("%7",paramlist[6].ToString());
				if(paramlist.Length>7) s = s.Replace("%8",paramlist[7].ToString());
				return s;
			} 
			catch
			{}
			return "";
		}
	}
}
