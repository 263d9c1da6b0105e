/*
 * Looks up localised texts for connection parameter names, descriptions and error messages.
 * Language is a generated accessor over one resource set whose culture can be set through Culture;
 * ResourceUtils instead keeps separate English and German resource managers and picks one from the
 * first two letters of a culture name. Every GetString overload ends in the culture-and-array
 * form, which falls back to English on other languages or lookup errors, never returns null, and
 * replaces %1 to %8 with the given arguments.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Language
	{
		private static global::System.Resources.ResourceManager resourceMan;

		/// <summary>
		/// Null unless Culture is set; a null culture makes lookups use the thread's current UI
		/// culture.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Language()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// Built on first access and kept in resourceMan for later calls.
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.Language", typeof(Language).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		/// Each property fetches the entry of the same name for resourceCulture; a missing entry
		/// yields null.
		/// </summary>
		internal static string DRIVER_PARAM_DATABASE_DESCRIPTION {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_DATABASE_DESCRIPTION", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_DATABASE_NAME {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_DATABASE_NAME", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_DATABASE_NODATABASESPECIFIED {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_DATABASE_NODATABASESPECIFIED", resourceCulture);
			}
		}
		
		internal static string DRIVER_PARAM_DATABASE_SERVER_DESCRIPTION {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_DESCRIPTION", resourceCulture);
			}
		}
		
		internal static string DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED", resourceCulture);
			}
		}
		
		internal static string DRIVER_PARAM_DATABASE_SERVER_NAME {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_NAME", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_DATABASE_SERVER_NOSERVERSPECIFIED {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_DATABASE_SERVER_NOSERVERSPECIFIED", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_FOLDER_DESCRIPTION {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_FOLDER_DESCRIPTION", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_FOLDER_NAME {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_FOLDER_NAME", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_FOLDER_NOFOLDERSPECIFIED {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_FOLDER_NOFOLDERSPECIFIED", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_PASSWORD_DESCRIPTION {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_PASSWORD_DESCRIPTION", resourceCulture);
			}
		}
		
		internal static string DRIVER_PARAM_PASSWORD_NAME {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_PASSWORD_NAME", resourceCulture);
			}
		}
		
		internal static string DRIVER_PARAM_PASSWORD_NOPASSWORDSPECIFIED {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_PASSWORD_NOPASSWORDSPECIFIED", resourceCulture);
			}
		}
		
		internal static string DRIVER_PARAM_USER_DESCRIPTION {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_USER_DESCRIPTION", resourceCulture);
			}
		}
		
		internal static string DRIVER_PARAM_USER_NAME {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_USER_NAME", resourceCulture);
			}
		}

		internal static string DRIVER_PARAM_USER_NOUSERSPECIFIED {
			get {
				return ResourceManager.GetString("DRIVER_PARAM_USER_NOUSERSPECIFIED", resourceCulture);
			}
		}
	}

	/// <summary>
	/// These managers load the LanguageEN and LanguageDE resources from this assembly and are
	/// created once, before the class is first used.
	/// </summary>
	public static class ResourceUtils
    {
        #region Language resource managers
        static ResourceManager rm_eng = new ResourceManager("QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.LanguageEN", Assembly.GetExecutingAssembly());
        static ResourceManager rm_de = new ResourceManager("QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.LanguageDE", Assembly.GetExecutingAssembly());
        #endregion        

        /// <summary>
        /// Any name the framework rejects, including null, ends up as English; an empty string
        /// yields the invariant culture, whose empty Name GetString handles through its catch.
        /// </summary>
        public static CultureInfo GetCulture(string langugage)
        {
            CultureInfo ci = null;
            try
            {
                ci = CultureInfo.GetCultureInfo(langugage);
            }
            catch { }
            finally
            {
                // if ci is still null, at least set it to english culture
                if (ci == null)
                    ci = CultureInfo.GetCultureInfo("en");
            }
            return ci;
        }       

        /// <summary>
        /// Overloads without a culture use the current UI culture, and those without arguments pass
        /// an empty array so no placeholder is replaced.
        /// </summary>
        public static string GetString(string id)
        {
            return GetString(id, new object[0] { });
        }
        public static string GetString(string id, object param1)
        {
            return GetString(System.Globalization.CultureInfo.CurrentUICulture, id, new object[] { param1 });
        }
        public static string GetString(string id, object[] param)
        {
            return GetString(System.Globalization.CultureInfo.CurrentUICulture, id, param);
        }
        public static string GetString(System.Globalization.CultureInfo culture, string id)
        {
            return GetString(culture, id, new object[0] { });
        }
        public static string GetString(System.Globalization.CultureInfo culture, string id, object param1)
        {
            return GetString(culture, id, new object[] { param1 });
        }
        public static string GetString(System.Globalization.CultureInfo culture, string id, object[] param)
        {
            string str = "";
            try
            {
                // Only the language part counts: de-AT selects German, fr-FR falls to English. A
                // name shorter than two characters, such as the invariant culture's empty name, or
                // a null culture makes this throw, and the catch uses English.
                switch (culture.Name.Substring(0, 2))
                {
                    case "en":
                        str = rm_eng.GetString(id);
                        break;
                    case "de":
                        str = rm_de.GetString(id);
                        break;
                    default:
                        str = rm_eng.GetString(id);
                        break;
                }

            }
            catch
            {
                str = rm_eng.GetString(id);
            }
            finally // better safe than sorry
            {
                // Runs after either path, so a missing resource becomes an empty string before
                // placeholders are replaced.
                if (str == null)
                    str = string.Empty;
                str = ResolveParams(str, param);
            }
            return str;
        }

        /// <summary>
        /// Replaces %1 to %8 in turn with the ToString of the matching argument; extra arguments
        /// are ignored, and a null argument throws inside the try so the result becomes an empty
        /// string. For example "Driver %1" with {"SQL"} gives "Driver SQL". Replacement is
        /// sequential, so text inserted for %1 that contains %2 is replaced again in the next step.
        /// </summary>
        private static string ResolveParams(string str, object[] paramlist)
        {
            try
            {
                string work = str;

                if (paramlist.Length > 0)
                    work = work.Replace("%1", paramlist[0].ToString());

                if (paramlist.Length > 1)
                    work = work.Replace("%2", paramlist[1].ToString());

                if (paramlist.Length > 2)
                    work = work.Replace("%3", paramlist[2].ToString());

                if (paramlist.Length > 3)
                    work = work.Replace("%4", paramlist[3].ToString());

                if (paramlist.Length > 4)
                    work = work.Replace("%5", paramlist[4].ToString());

                if (paramlist.Length > 5)
                    work = work.Replace("%6", paramlist[5].ToString());

                if (paramlist.Length > 6)
                    work = work.Replace("%7", paramlist[6].ToString());

                if (paramlist.Length > 7)
                    work = work.Replace("%8", paramlist[7].ToString());

                return work;
            }
            catch { }
            return "";
        }

    }
}
