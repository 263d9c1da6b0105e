/*
 * Supplies language-dependent resources: localized strings from one of four embedded resource
 * sets, plus a font name, a monospace font, a codepage, a date format and a folder name, each
 * chosen by language code. Language is read from the machine registry on every access, so every
 * member that depends on it follows a registry change without a restart. Several members check a
 * registry override first and fall back to per-language defaults. GetString looks the ID up in the
 * current set, turns escaped \n and \t into real characters, and substitutes %1 to %7.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;

using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Signatures.Resources
{
	public class ResourceUtils
	{
		#region Language / Font styles

		public const string langJapanese = "ja";
		public const string langTChinese = "zh";
        public const string langFrench = "fr";
        public const string langEnglish = "en";

		/// <summary>
		/// Each ResourceManager is created once, when the type loads; its resources are read by
		/// name when first requested.
		/// </summary>
		private static ResourceManager g_rm_en = new ResourceManager("QuariTo.AlbeNix.Signatures.Resources.Languages.english", Assembly.GetExecutingAssembly());
        private static ResourceManager g_rm_fr = new ResourceManager("QuariTo.AlbeNix.Signatures.Resources.Languages.french", Assembly.GetExecutingAssembly());
		private static ResourceManager g_rm_zh = new ResourceManager("QuariTo.AlbeNix.Signatures.Resources.Languages.tchinese", Assembly.GetExecutingAssembly());
		private static ResourceManager g_rm_ja = new ResourceManager("QuariTo.AlbeNix.Signatures.Resources.Languages.japanese", Assembly.GetExecutingAssembly());

        // Get the language from the registry, default to English
        public static string Language
        {
            get
            {
                // Reads "Lang" under the Signatures product key and returns "en" when that value
                // is absent; nothing is cached.
                return QuariTo.Registry.RegistryAccess.GetLMValue(QuariTo.Common.ProductTypeEnum.Signatures, "Lang", langEnglish);
            }
        }

		private static ResourceManager currentRM
		{
			get
			{
                switch (Language)
				{
					case langTChinese:
						return g_rm_zh;

					case langJapanese:
						return g_rm_ja;

                    case langFrench:
                        return g_rm_fr;

					// Any code other than zh, ja or fr, including an unknown one, uses the English
					// set.
					default:
						return g_rm_en;
				}
			}
		}

		public static string FontName
		{
			get
			{
                // A registry value named after the language, such as "Font.ja", overrides the
                // built-in face; an empty value counts as absent.
                string font = QuariTo.Registry.RegistryAccess.GetLMValue(
                    QuariTo.Common.ProductTypeEnum.Signatures,
                    String.Format("Font.{0}", Language),
                    ""
                );

                if (font.Length > 0)
                {
                    return font;
                }

				switch (Language)
				{
					case langJapanese:
						return "MS UI Gothic";
					case langTChinese:
						return "MingLiu";
				}

				// French, English and any other code fall back to Verdana.
				return "Verdana";
			}
		}

		public static Font MonospaceFont
		{
			get
			{
                switch (Language)
				{
					case langJapanese:
						// A new Font is returned on every call, and the caller then owns it.
						return new Font(FontName, 9, FontStyle.Regular);
                    case langTChinese:
						return new Font(FontName, 9, FontStyle.Regular);
                }

				return new Font(FontFamily.GenericMonospace.GetName(0), 10);
			}
		}

		public static string TemplateCodepage
		{
			get
			{
                switch (Language)
				{
					case langJapanese:
						return "Unicode";
					case langTChinese:
						return "Unicode";
				}

                // Other languages use the body name of the system's default encoding.
                return Encoding.Default.BodyName;
			}
		}

		public static string MonthDayDateFormat
		{
			get
			{
                // A non-empty "monthDayFormat" registry value applies to every language.
                string dateFormat = QuariTo.Registry.RegistryAccess.GetLMValue(
                    QuariTo.Common.ProductTypeEnum.Signatures,
                    "monthDayFormat",
                    ""
                );

                if (dateFormat.Length > 0)
                {
                    return dateFormat;
                }
                
                switch(Language)
				{
                    case langJapanese:
						return "MM/dd";
					case langTChinese:
						return "MM/dd";
				}

				return "dd/MM";
			}
		}

		#endregion

		#region Section specific language resources

		public static string JunkFolderName
		{
			get
			{
                switch (Language)
				{
					case langJapanese:
						return "迷惑メール";
				}

				return "Junk E-mail";
			}
		}

		#endregion

		public ResourceUtils()
		{}

		#region Load language

		public static string GetStringLanguage(string language, string ID)
		{
			// Uses the given code instead of the registry one and returns the raw string, with no
			// escape conversion or parameter substitution; an unknown code reads English.
			switch(language)
			{
				case langJapanese:
					return g_rm_ja.GetString(ID);

				case langTChinese:
					return g_rm_zh.GetString(ID);

                case langFrench:
                    return g_rm_fr.GetString(ID);

                default:
                    return g_rm_en.GetString(ID);

            }
		}

		public static string GetString(string ID)
		{
			// Passing "" makes paramlist a single empty string, so any %1 in the text is replaced
			// by nothing rather than left in place.
			return GetString(ID, "");
		}

		public static string GetString(string ID, params object[] paramlist)
		{
			// An ID missing from the set comes back null and becomes "" in ConvertSpecialChars.
			return ResolveParams(ConvertSpecialChars(currentRM.GetString(ID)), paramlist);
		}

		private static string ConvertSpecialChars(string str)
		{
			if(str == null)
				return "";

			string returnStr = str;

			// Resource text stores these escapes as two characters, a backslash and a letter; only
			// \n and \t are turned into real characters.
			returnStr = returnStr.Replace("\\n", "\n");
			returnStr = returnStr.Replace("\\t", "\t");

			return returnStr;
		}

		private static string ResolveParams(string str, params object[] paramlist)
		{
			// Placeholders are replaced in order from %1 to %7, every occurrence of each, so
			// "Hello %1" with ("Bob") gives "Hello Bob"; parameters past the seventh are ignored,
			// and a null entry throws on ToString.
			string returnStr = str;
			
			if(paramlist.Length > 0)
				returnStr = returnStr.Replace("%1", paramlist[0].ToString());

			if(paramlist.Length > 1)
				returnStr = returnStr.Replace("%2", paramlist[1].ToString());

			if(paramlist.Length > 2)
				returnStr = returnStr.Replace("%3", paramlist[2].ToString());

			if(paramlist.Length > 3)
				returnStr = returnStr.Replace("%4", paramlist[3].ToString());

			if(paramlist.Length > 4)
				returnStr = returnStr.Replace("%5", paramlist[4].ToString());

			if(paramlist.Length > 5)
				returnStr = returnStr.Replace("%6", paramlist[5].ToString());

			if(paramlist.Length > 6)
				returnStr = returnStr.Replace("%7", paramlist[6].ToString());

			return returnStr;
		}

		#endregion
	}
}
