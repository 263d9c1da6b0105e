/*
 * Supplies language-dependent strings and display settings for the GUI. The current language is
 * read from the product's registry settings on each access. It selects among embedded resource
 * sets: general strings for four languages, Enhanced Search strings for French, Chinese and
 * Japanese, and misc strings for Japanese and Chinese. Most lookups pass through
 * ConvertSpecialChars, which turns escaped newlines and tabs into real ones and turns a missing
 * entry into an empty string. GetString then fills the %1 to %7 placeholders. The font, code page,
 * date format and folder name properties branch on the same language value, and the font and date
 * format can be overridden from the registry.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Drawing;
using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Resources
{
    /// <summary>
    /// リソースに関する汎用処理部品集
    /// </summary>
    public class ResourceUtils
    {
        #region 定数定義

        /// <summary>日本語の言語文字列。</summary>
        public const string langJapanese = "ja";

        /// <summary>中国語の言語文字列。</summary>
        public const string langTChinese = "zh";

        /// <summary>フランス語の言語文字列。</summary>
        public const string langFrench = "fr";

        /// <summary>英語の言語文字列。</summary>
        public const string langEnglish = "en";

        #endregion

        #region ResourceManager定義

        /// <summary>言語が en の場合、使用する ResourceManager。</summary>
        private static ResourceManager g_rm_en = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.english",
                                Assembly.GetExecutingAssembly());

        /// <summary>言語が fr の場合、使用する ResourceManager。</summary>
        private static ResourceManager g_rm_fr = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.french",
                                        Assembly.GetExecutingAssembly());

        /// <summary>言語が zh の場合、使用する ResourceManager。</summary>
        private static ResourceManager g_rm_zh = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.tchinese",
                                        Assembly.GetExecutingAssembly());

        /// <summary>言語が ja の場合、使用する ResourceManager。</summary>
        private static ResourceManager g_rm_ja = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.japanese",
                                Assembly.GetExecutingAssembly());

        /// <summary>言語が fr の場合、使用する ResourceManager。（EnhancedSearch）</summary>
        private static ResourceManager g_rm_asfr = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.asfrench",
                                        Assembly.GetExecutingAssembly());

        /// <summary>言語が zh の場合、使用する ResourceManager。（EnhancedSearch）</summary>
        private static ResourceManager g_rm_aszh = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.astchinese",
                                        Assembly.GetExecutingAssembly());

        /// <summary>言語が ja の場合、使用する ResourceManager。（EnhancedSearch）</summary>
        private static ResourceManager g_rm_asja = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.asjapanese",
                                Assembly.GetExecutingAssembly());

        /// <summary>言語が zh の場合、使用する ResourceManager。（misc中国語）</summary>
        private static ResourceManager g_rm_misczh = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.misctchinese",
                                        Assembly.GetExecutingAssembly());

        /// <summary>言語が ja の場合、使用する ResourceManager。（misc日本語）</summary>
        private static ResourceManager g_rm_miscja = new ResourceManager("QuariTo.AlbeNix.Email.Resources.Languages.miscjapanese",
                                Assembly.GetExecutingAssembly());

        #endregion

        #region プロパティ

        /// <summary>現在の GUI で表示に使用する言語を返します。</summary>
        public static string Language
        {
            get
            {
                // The product type name from application settings is parsed into ProductTypeEnum
                // to pick the registry location, and Enum.Parse throws if that name is not a
                // member. When the Lang value is absent, English is used.
                return RegistryAccess.GetLMValue(
                        (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                        "Lang", langEnglish);
            }
        }

        /// <summary>リソース文字列を取得する、現在の言語の ResourceManager を返します。</summary>
        private static ResourceManager currentRM
        {
            get
            {
                // Any value other than ja, zh or fr, including an unexpected one, falls back to
                // the English resource set.
                switch (Language)
                {
                    case langJapanese: return g_rm_ja;
                    case langTChinese: return g_rm_zh;
                    case langFrench: return g_rm_fr;
                    default: return g_rm_en;
                }
            }
        }

        /// <summary>現在の GUI で使用するフォント名を返します。</summary>
        public static String FontName
        {
            get
            {
                // A per-language registry value, such as Font.ja, overrides the built-in font
                // name. An empty result means there is no override.
                string foundfont = RegistryAccess.GetLMValue(
                            (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                            String.Format("Font.{0}", Language), "");
                if (foundfont.Length > 0)
                {
                    return foundfont;
                }

                // These are the built-in fallbacks: Japanese and Chinese get their own families,
                // and every other language gets Verdana.
                switch (Language)
                {
                    case langJapanese: return "MS UI Gothic"; //"MS Gothic" にすると項目が下にずれる。
                    case langTChinese: return "MingLiu";
                    default: return "Verdana";
                }
            }
        }

        /// <summary>現在の GUI で使用する等幅フォントを返します。</summary>
        public static Font MonospaceFont
        {
            get
            {
                // Each access builds a new Font, which the caller owns and should dispose.
                // Japanese and Chinese use the GUI font at 9 points, and other languages use the
                // system's generic monospace family at 10 points.
                switch (Language)
                {
                    case langJapanese: return new Font(FontName, 9, FontStyle.Regular);
                    case langTChinese: return new Font(FontName, 9, FontStyle.Regular);
                    default: return new Font(FontFamily.GenericMonospace.GetName(0), 10);
                }
            }
        }

        /// <summary>テンプレートで使用する、現在の文字コードを返します。</summary>
        public static string TemplateCodepage
        {
            get
            {
                // Japanese and Chinese templates are tagged Unicode. Other languages use the body
                // name of the system's default encoding.
                switch (Language)
                {
                    case langJapanese: return "Unicode";
                    case langTChinese: return "Unicode";
                }
                return System.Text.Encoding.Default.BodyName;
            }
        }

        /// <summary>月と日の日付書式を返します。 </summary>
        public static string MonthDayDateFormat
        {
            get //現在の言語に基づいて、日付の表記を返す
            {
                // Unlike the font override, this registry value has a single key for all
                // languages, and it wins whenever it is non-empty.
                string foundformat = RegistryAccess.GetLMValue(
                            (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                            "monthDayFormat", "");

                if (foundformat.Length > 0)
                {
                    return foundformat;
                }

                // For 7 March, Japanese and Chinese give 03/07 and other languages give 07/03.
                switch (Language)
                {
                    case langJapanese:
                    case langTChinese:
                        return "MM/dd";
                    default:
                        return "dd/MM";
                }
            }
        }

        /// <summary>
        /// Only Japanese gets a localized folder name, and Chinese and French use the English one.
        /// </summary>
        public static string JunkFolderName
        {
            get
            {
                switch (ResourceUtils.Language)
                {
                    case ResourceUtils.langJapanese:
                        return "迷惑メール";
                    default:
                        return "Junk E-mail";
                }

            }
        }
        #endregion

        #region リソース文字列取得

        /// <summary>指定した言語において任意の文字列リソースを返します。</summary>
        public static string GetStringLanguage(string language, string ID)
        {
            // Takes the language as an argument instead of reading the registry, and returns the
            // raw resource text with no escape conversion or placeholder filling. A missing ID
            // therefore yields null here rather than an empty string.
            switch (language)
            {
                case langJapanese: return g_rm_ja.GetString(ID);
                case langTChinese: return g_rm_zh.GetString(ID);
                case langFrench: return g_rm_fr.GetString(ID);
                default: return g_rm_en.GetString(ID);
            }
        }

        /// <summary>現在の言語設定において文字列リソースを返します。</summary>
        public static string GetString(string ID)
        {
            // Passing an empty string creates a one-element parameter list, so a %1 in the
            // resource text is replaced by nothing. For example, "Found %1" becomes "Found ".
            return GetString(ID, "");
        }

        /// <summary>現在の言語設定において文字列リソースを %n を置換しながら返します。</summary>
        public static string GetString(string ID, params object[] paramlist)
        {
            // Escapes are converted before placeholders are filled. A missing ID gives an empty
            // string, which passes through ResolveParams unchanged.
            return ResolveParams(ConvertSpecialChars(currentRM.GetString(ID)), paramlist);
        }

        /// <summary>現在の言語設定において、Enhanced Search フィルタ固有の文字列リソースを返します。該当言語でなければ orgString を返します。</summary>
        public static string GetASString(string componentId, bool getDesc, string orgString)
        {
            // Null characters are stripped from the ID before it is used as a resource key.
            componentId = componentId.Replace("\0", "");

            // English and any other language have no Enhanced Search set, so orgString is returned
            // unchanged. In the three listed languages, a missing key returns an empty string, not
            // orgString.
            switch (Language)
            {
                case langFrench:
                    // getDesc selects the description entry, whose key is the ID followed by
                    // _DESC.
                    if (getDesc)
                        return ConvertSpecialChars(g_rm_asfr.GetString(componentId + "_DESC"));
                    else
                        return ConvertSpecialChars(g_rm_asfr.GetString(componentId));
                case langTChinese:
                    if (getDesc)
                        return ConvertSpecialChars(g_rm_aszh.GetString(componentId + "_DESC"));
                    else
                        return ConvertSpecialChars(g_rm_aszh.GetString(componentId));
                case langJapanese:
                    if (getDesc)
                        return ConvertSpecialChars(g_rm_asja.GetString(componentId + "_DESC"));
                    else
                        return ConvertSpecialChars(g_rm_asja.GetString(componentId));
            }
            return orgString;
        }

        /// <summary>現在の言語設定において、Enhanced Search フィルタ固有の文字列リソースを返します。該当言語でなければ orgString を返します。</summary>
        public static string GetASString(string componentId, int paramNo, string orgString)
        {
            componentId = componentId.Replace("\0", "");

            // Parameter labels are keyed as the ID, then _PARAM_, then the number, so component
            // ABC with paramNo 2 reads ABC_PARAM_2. The language fallback is the same as in the
            // other overload.
            switch (Language)
            {
                case langFrench:
                    return ConvertSpecialChars(g_rm_asfr.GetString(componentId + "_PARAM_" + paramNo.ToString()));
                case langTChinese:
                    return ConvertSpecialChars(g_rm_aszh.GetString(componentId + "_PARAM_" + paramNo.ToString()));
                case langJapanese:
                    return ConvertSpecialChars(g_rm_asja.GetString(componentId + "_PARAM_" + paramNo.ToString()));
            }
            return orgString;
        }

        /// <summary>現在の言語設定において、misc固有の文字列リソースを返します。該当言語でなければ id をそのまま返す。</summary>
        public static string GetMiscString(string id)
        {
            // Only Japanese and Chinese have misc sets. For other languages, the ID itself serves
            // as the text.
            switch (Language)
            {
                case langJapanese:
                    return ConvertSpecialChars(g_rm_miscja.GetString(id));
                case langTChinese:
                    return ConvertSpecialChars(g_rm_misczh.GetString(id));
            }
            return id;
        }

        /// <summary>文字列中の特殊文字を変換します。</summary>
        private static string ConvertSpecialChars(string str)
        {
            // A null lookup result becomes an empty string, which is how a missing resource
            // reaches callers of the converting lookups.
            if (str == null) return "";
            string result = str;

            // Resource text stores line breaks and tabs as the two-character sequences backslash-n
            // and backslash-t, and these become real control characters.
            result = result.Replace("\\n", "\n");
            result = result.Replace("\\t", "\t");
            return result;
        }

        /// <summary>文字列内の %n をパラメータに置換します。 </summary>
        /// <param name="str">置換対象文字列</param>
        /// <param name="paramlist">パラメータ</param>
        private static string ResolveParams(string str, params object[] paramlist)
        {
            // At most seven parameters are used and any extras are ignored. A placeholder without
            // a matching parameter stays in the text. Each element used is converted with
            // ToString, so a null element among the first seven throws.
            string result = str;

            // Replacements run in order on the growing result, so a parameter whose text contains
            // %2 is itself replaced in the next step, and %1 also matches the start of %10. For
            // example, "Moved %1 of %2" with 3 and 10 gives "Moved 3 of 10".
            if (paramlist.Length > 0) result = result.Replace("%1", paramlist[0].ToString());
            if (paramlist.Length > 1) result = result.Replace("%2", paramlist[1].ToString());
            if (paramlist.Length > 2) result = result.Replace("%3", paramlist[2].ToString());
            if (paramlist.Length > 3) result = result.Replace("%4", paramlist[3].ToString());
            if (paramlist.Length > 4) result = result.Replace("%5", paramlist[4].ToString());
            if (paramlist.Length > 5) result = result.Replace("%6", paramlist[5].ToString());
            if (paramlist.Length > 6) result = result.Replace("%7", paramlist[6].ToString());

            return result;
        }
        #endregion
    }
}
