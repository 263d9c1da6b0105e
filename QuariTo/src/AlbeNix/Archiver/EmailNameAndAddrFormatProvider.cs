/*
 * Two format providers turn a string of addresses, such as quoted names in angle-bracket form
 * mixed with bare addresses, into one comma-separated list. One keeps only each display name,
 * falling back to the address; the other writes each entry as name &lt;address&gt; for HTML. Both
 * return an empty string for a null argument, give back text with no double quote unchanged, and
 * return the argument's ToString if anything throws. GetFormat returns the instance itself for any
 * type asked for, so either class can be passed straight to String.Format.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// Extracts the display names from a string of quoted addresses, using the email address or the whole match where no name is given
    /// </summary>
    public class EmailAddrFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            try
            {
                if (arg == null)
                {
                    return "";
                }

                if (!arg.ToString().Contains("\""))
                {
                    return arg.ToString();
                }

                // The first alternative matches a quoted name followed by an address in angle
                // brackets and captures both; the second matches a bare token containing @ and no
                // whitespace, comma, semicolon, quote or angle bracket. Text matching neither,
                // such as a quoted name with no address after it, is dropped from the output.
                Regex r = new Regex("\\\"(?<name>[^\\\"]+)\\\"\\s*<(?<email>[^\\>]+)>|(?<email>[^\\s,;\\\"<>]+@[^\\s,;\\\"<>]+)", RegexOptions.Singleline);
                StringBuilder sb = new StringBuilder();
                
                foreach (Match m in r.Matches(arg.ToString()))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    if (m.Groups["name"] != null && m.Groups["name"].Value != null && m.Groups["name"].Value.Length > 0)
                    {
                        sb.Append(m.Groups["name"].Value);
                    }
                    else if (m.Groups["email"] != null && m.Groups["email"].Value != null && m.Groups["email"].Value.Length > 0)
                    {
                        sb.Append(m.Groups["email"].Value);
                    }
                    else if (m.Value != null && m.Value.Length > 0)
                    {
                        sb.Append(m.Value);
                    }
                }

                return sb.ToString();
            }
            catch
            {
                return arg.ToString();
            }
        }

        #endregion

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion
    }

    /// <summary>
    /// Formats each address as name &amp;lt;email&amp;gt;, good for inserting into html
    /// </summary>
    public class EmailNameAndAddrFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            try
            {
                if (arg == null)
                {
                    return "";
                }

                if (!arg.ToString().Contains("\""))
                {
                    return arg.ToString();
                }

                Regex r = new Regex("\\\"(?<name>[^\\\"]+)\\\"\\s*<(?<email>[^\\>]+)>|(?<email>[^\\s,;\\\"<>]+@[^\\s,;\\\"<>]+)", RegexOptions.Singleline);
                StringBuilder sb = new StringBuilder();
                String name;
                String addr;

                foreach (Match m in r.Matches(arg.ToString()))
                {
                    // Reset on each match so a name or address from the previous entry is not
                    // carried over.
                    name = "";
                    addr = "";
                    if (m.Groups["name"] != null && m.Groups["name"].Value != null && m.Groups["name"].Value.Length > 0)
                    {
                        name = m.Groups["name"].Value;
                    }
                    if (m.Groups["email"] != null && m.Groups["email"].Value != null && m.Groups["email"].Value.Length > 0)
                    {
                        addr = m.Groups["email"].Value;
                    }

                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    if (name.Length > 0 && addr.Length > 0)
                    {
                        // The angle brackets are written as entities so a browser shows them as
                        // text instead of reading a tag.
                        sb.Append(String.Format("{0} &lt;{1}&gt;", name, addr));
                    }
                    else if (name.Length == 0 && addr.Length > 0)
                    {
                        // A bare address has no name, so the address is used in both places.
                        sb.Append(String.Format("{0} &lt;{1}&gt;", addr, addr));
                    }
                    else if (name.Length > 0 && addr.Length == 0)
                    {
                        sb.Append(String.Format("{0} &lt;{1}&gt;", name, name));
                    }
                }

                return sb.ToString();
            }
            catch
            {
                return arg.ToString();
            }
        }

        #endregion

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion
    }
}
