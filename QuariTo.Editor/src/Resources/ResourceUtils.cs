/*
 * Looks up UI strings in one of four embedded resource sets, picked by the first two letters of a
 * shared static language code, then turns escaped newlines and tabs into real ones and fills %1 to
 * %5 placeholders. It also switches the fonts of control trees and SmartUI item trees to a
 * configured Chinese or Japanese font, and widens controls so their text fits. All state is static
 * and read at call time, so a change to Language affects only later calls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection;
using Xceed.Grid;
using Xceed.SmartUI; 
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.UI;
using Xceed.Editors;


namespace QuariTo.Editor.Resources
{
	public class ResourceUtils
	{
        /// <summary>
        /// Each manager reads a named resource set from this assembly; the set is loaded when it is
        /// first looked up, not here.
        /// </summary>
        private static ResourceManager g_rm_eng = new ResourceManager("QuariTo.Editor.Languages.english", Assembly.GetExecutingAssembly()); 
        private static ResourceManager g_rm_fr = new ResourceManager("QuariTo.Editor.Languages.french", Assembly.GetExecutingAssembly()); 
        private static ResourceManager g_rm_tchn = new ResourceManager("QuariTo.Editor.Languages.tchinese", Assembly.GetExecutingAssembly());
        private static ResourceManager g_rm_ja = new ResourceManager("QuariTo.Editor.Languages.japanese", Assembly.GetExecutingAssembly());

        private static string zhfont = "MingLiu";
        private static string jafont = "MS UI Gothic";
        /// <summary>
        /// Only the first two characters matter when choosing strings and fonts, and they are
        /// compared case-sensitively, so "JA" falls back to English.
        /// </summary>
        private static string lang = "en";
        public static string Language 
        {
            get
            {
                return lang;
            }
            set
            {
                lang = value;
            }
        }

        private static ResourceManager current_rm
        {
            get
            {
                // Codes shorter than two characters skip the switch. For example "fr-CA" gives
                // "fr" and the French set, "de" hits default, and "z" never enters the switch;
                // both of the last two end on the English set.
                if(Language.Length>1)
                switch (Language.Substring(0, 2))
                {
                    case "ja": return g_rm_ja;
                    case "zh": return g_rm_tchn;//tchn 
                    case "fr": return g_rm_fr;
                    default: break;
                }

                return g_rm_eng;
            }
        }

        public static string ChineseFont
        {
            get
            {
                return zhfont;
            }
            set
            {
                zhfont = value;
            }
        }

        public static string JapaneseFont
        {
            get
            {
                return jafont;
            }
            set
            {
                jafont = value;
            }
        }

        public static System.Drawing.Font GenericMonospaceFont
        {
            get
            {
                // Each read creates a new 10-point Font. If building the Chinese or Japanese font
                // throws, the catch falls through to the generic monospace family.
                try
                {
                    if (Language.Length > 1)
                        switch (Language.Substring(0, 2))
                        {
                            case "ja": return new Font("MS Gothic", 10);
                            case "zh": return new Font(ChineseFont, 10);
                            default: break;
                        }
                }
                catch { }

                return new Font(System.Drawing.FontFamily.GenericMonospace.GetName(0), 10);
                
            }
        }


        /// <summary>
        /// Replaces the font face but keeps the size and style, then walks the whole child tree.
        /// For any language other than zh or ja it returns without touching anything.
        /// </summary>
        public static void UpdateFont(Control ctrl)
        {
            if (Language.StartsWith("zh"))//tchn
            {
                try
                {
                    // A combo box's drop-down control is updated through its own call to this
                    // method, alongside the box.
                    if (ctrl is Xceed.Editors.WinComboBox)
                        UpdateFont((ctrl as Xceed.Editors.WinComboBox).DropDownControl);

                    ctrl.Font = new Font(ChineseFont, ctrl.Font.Size, ctrl.Font.Style);
                }
                catch { }

                // The recursion sits outside the try, so a failure on one control still lets its
                // children be updated.
                foreach (Control c in ctrl.Controls)
                    UpdateFont(c);
            }
            else if (Language.StartsWith("ja"))
            {
                try
                {
                    if (ctrl is Xceed.Editors.WinComboBox)
                        UpdateFont((ctrl as Xceed.Editors.WinComboBox).DropDownControl);

                    ctrl.Font = new Font(JapaneseFont, ctrl.Font.Size, ctrl.Font.Style);
                }
                catch { }

                foreach (Control c in ctrl.Controls)
                    UpdateFont(c);
            }
        }

        /// <summary>
        /// Same rule as the Control overload, applied to a SmartUI item and, recursively, to every
        /// entry in its Items.
        /// </summary>
        public static void UpdateFont(SmartItem ctrl)
        {
            if (Language.StartsWith("zh"))//tchn
            {
                try
                {
                    ctrl.Font = new Font(ChineseFont, ctrl.Font.Size, ctrl.Font.Style);
                }
                catch { }

                foreach (SmartItem c in ctrl.Items)
                    UpdateFont(c);
            }
            else if (Language.StartsWith("ja"))
            {
                try
                {
                    ctrl.Font = new Font(JapaneseFont, ctrl.Font.Size, ctrl.Font.Style);
                }
                catch { }

                foreach (SmartItem c in ctrl.Items)
                    UpdateFont(c);
            }
        }

        /// <summary>
        /// Only ever grows a control. Example: text measuring 82.4 px in a 60 px control sets Width
        /// to 87 (82 + 5); a check box adds 30 for its box first, giving 117. Any failure leaves
        /// the width unchanged.
        /// </summary>
        public static void EnsureControlWidth(Control ctrl)
        {
            Graphics g = null;
            try
            {
                g = ctrl.CreateGraphics();
                SizeF sizef = g.MeasureString(ctrl.Text, ctrl.Font);
                if (ctrl is Xceed.Editors.WinCheckBox)
                    sizef = new SizeF(sizef.Width + 30, sizef.Height);
                if (ctrl.Width < sizef.Width)
                    ctrl.Width = (int)sizef.Width + 5;
            }
            catch { }
            finally
            {
                // The Graphics from CreateGraphics is disposed here even when measuring throws.
                if (g != null) g.Dispose();
            }
        }
        

        /// <summary>
        /// If the lookup throws, for example because the resource set cannot be found, the ID
        /// itself is returned as the text.
        /// </summary>
        public static string GetString(string ID)
        {
            try
            {
                return ConvertSpecialChars(current_rm.GetString(ID));
            }
            catch { }
            return ID;
        }

        public static string GetString(string ID, string parameter)
        {
            try
            {
                return ResolveParams(ConvertSpecialChars(current_rm.GetString(ID)), new string[]{parameter});
            }
            catch { }
            return ID;
        }

        public static string GetString(string ID, string parameter1, string parameter2)
        {
            try
            {
                return ResolveParams(ConvertSpecialChars(current_rm.GetString(ID)), new string[]{parameter1, parameter2});
            }
            catch { }
            return ID;
        }

        public static string GetString(string ID, string parameter1, string parameter2, string parameter3)
        {
            try
            {
                return ResolveParams(ConvertSpecialChars(current_rm.GetString(ID)), new string[]{parameter1, parameter2, parameter3});
            }
            catch { }
            return ID;
        }

        /// <summary>
        /// A null paramlist makes ResolveParams fail inside its own catch, so the text comes back
        /// with its placeholders still in it.
        /// </summary>
        public static string GetString(string ID, string[] paramlist)
        {
            try
            {
                return ResolveParams(ConvertSpecialChars(current_rm.GetString(ID)), paramlist);
            }
            catch { }
            return ID;
        }

        /// <summary>
        /// Turns the two-character sequences backslash-n and backslash-t in stored text into a real
        /// newline and tab.
        /// </summary>
        private static string ConvertSpecialChars(string str)
        {
            try
            {
                string res = str;
                res = res.Replace("\\n", "\n");
                res = res.Replace("\\t", "\t");
                return res;
            }
            catch { }
            return str;
        }

        /// <summary>
        /// Replaces every occurrence of %1 to %5 with the matching entry. Entries past the fifth
        /// are ignored, and placeholders with no entry stay as written. Example: "Open %1 of %2"
        /// with {"a.txt", "3"} gives "Open a.txt of 3".
        /// </summary>
        private static string ResolveParams(string str, string[] paramlist)
        {
            try
            {
                string res = str;

                // Replacements run in order, so a %2 inside the first parameter's text is itself
                // replaced in the next step.
                if (paramlist.Length > 0)
                    res = res.Replace("%1",paramlist[0]);

                if (paramlist.Length > 1)
                    res = res.Replace("%2",paramlist[1]);

                if (paramlist.Length > 2)
                    res = res.Replace("%3",paramlist[2]);

                if (paramlist.Length > 3)
                    res = res.Replace("%4",paramlist[3]);

                if (paramlist.Length > 4)
                    res = res.Replace("%5",paramlist[4]);

                return res;
            }
            catch { }
            return str;
        }
	}
}
