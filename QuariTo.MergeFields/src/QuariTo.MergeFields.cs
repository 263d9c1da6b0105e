/*
 * Expands merge fields written as %[options]name[suffix]% in a template string, filling each with
 * a value given by a GetMergeFieldValue event handler. MergeFieldParser takes the template, output
 * format, orientation and an optional culture in its constructor, and Parse handles one field at a
 * time. For each field it splits out options, name and suffix and asks the handler for the value.
 * It then applies case markers and {verb=arg} blocks from the options, escapes the value for the
 * output format, and joins it with leftover option text, the suffix and any prefix or suffix text
 * according to orientation. The event args carry the field's name, suffix, format and the caller's
 * callback object to the handler, and bring back the value and two encoding switches.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections.Generic;
using System.Web;

using QuariTo.Common;

namespace QuariTo.MergeFields
{
    /// <summary>
    /// Passed to each GetMergeFieldValue handler once per field match. The handler reads Name,
    /// Suffix, Format and CallbackObject and writes Value. It may also clear EncodeValue or
    /// EncodeHighAsciiCodes to stop Parse escaping the value or its characters above 127.
    /// </summary>
    public class GetMergeFieldValueEventArgs
    {
        #region Private data members

        private string _name;
        private string _suffix;
        private MergeFieldTextFormatEnum _format;
        private object _callbackObject;
        private string _value;
        private bool _encodeValue;
        private bool _encodeHighAsciiCodes;

        #endregion

        #region Public constructors

        /// <summary>
        /// Parse passes true for both encoding flags. Value starts null, and Parse reads a null
        /// back as an empty string.
        /// </summary>
        public GetMergeFieldValueEventArgs(string name, string suffix, MergeFieldTextFormatEnum format,
                                           bool encodeValue, bool encodeHighAsciiCodes, object callbackObject)
        {
            _name = name;
            _suffix = suffix;
            _format = format;
            _encodeValue = encodeValue;
            _encodeHighAsciiCodes = encodeHighAsciiCodes;
            _callbackObject = callbackObject;
            _value = null;
        }

        #endregion

        #region Public properties

        public string Name
        {
            get { return _name; }
        }

        public string Suffix
        {
            get { return _suffix; }
        }

        public MergeFieldTextFormatEnum Format
        {
            get { return _format; }
        }

        public object CallbackObject
        {
            get { return _callbackObject; }
        }

        /// <summary>
        /// A value left null or set empty makes Parse use the field's suffix fallback and skip
        /// prefix and suffix texts.
        /// </summary>
        public string Value
        {
            set { _value = value; }
            get { return _value; }
        }

        /// <summary>
        /// When false, Parse skips the whole per-format escaping step, including newline and
        /// high-character handling. Command-line quoting still runs, because it sits outside that
        /// step.
        /// </summary>
        public bool EncodeValue
        {
            set { _encodeValue = value; }
            get { return _encodeValue; }
        }

        /// <summary>
        /// Read only when EncodeValue is true, and only for Html and Rtf output.
        /// </summary>
        public bool EncodeHighAsciiCodes
        {
            set { _encodeHighAsciiCodes = value; }
            get { return _encodeHighAsciiCodes; }
        }

        #endregion
    }

    /// <summary>
    /// Aliases share the value of their base member, so HTML, HtmlEncoded, RTF, PlainText and Text
    /// behave exactly like Html, Rtf or Plain in Parse. Ascii and TextSql have no escaping case, so
    /// their values pass through unescaped.
    /// </summary>
    public enum MergeFieldTextFormatEnum
    {
        Plain = 1,
        Html = 2,
        Rtf = 3,
        Ascii = 4,
        TextSql = 5,
        CommandLine = 6,
        HTML = Html,
        HtmlEncoded = Html,
        RTF = Rtf,
        PlainText = Plain,
        Text = Plain
    }

    /// <summary>
    /// Decides where Parse puts leftover option text, the suffix fallback and the p and s texts
    /// relative to the value. Ltr and DoNothing are the same value as LeftToRight. OnlyRight has no
    /// case in Parse's orientation switch, so with it a field yields just its processed value.
    /// </summary>
    public enum MergeFieldTexOrientationEnum
    {
        LeftToRight = 1,
        RightToLeft = 2,
        OnlyRight = 3,
        Ltr = LeftToRight,
        DoNothing = LeftToRight,
        Rtl = RightToLeft
    }

    /// <summary>
    /// Handlers set e.Value for e.Name. When several handlers are attached they share one args
    /// object, so a later handler sees and may overwrite what an earlier one set.
    /// </summary>
    public delegate void GetMergeFieldValueHandler(object sender, GetMergeFieldValueEventArgs e);

    /// <summary>
    /// One instance holds one template. Parse recomputes from the stored input each time it is
    /// called and raises the event again for every field.
    /// </summary>
    public class MergeFieldParser
    {
        #region Public events 

        /// <summary>
        /// Raised once per field match in Parse, in the order the fields appear in the template,
        /// including each repeat of a field.
        /// </summary>
        public event GetMergeFieldValueHandler GetMergeFieldValue;

        #endregion

        #region Private data members

        private string _input;
        /// <summary>
        /// Chooses the brace syntax of option blocks (\{ and \} in Rtf), whether the HTML-only
        /// verbs run, and the escaping applied.
        /// </summary>
        private MergeFieldTextFormatEnum _format;
        private MergeFieldTexOrientationEnum _orientation;
        /// <summary>
        /// When null, ToUpper and ToLower use the current culture.
        /// </summary>
        private CultureInfo _culture;
        /// <summary>
        /// Handed unchanged to every handler through CallbackObject.
        /// </summary>
        private object _callbackObj;

        #endregion

        #region Public constructors

        /// <summary>
        /// Same as the full constructor with no culture, so casing follows the current culture.
        /// </summary>
        public MergeFieldParser(string input, MergeFieldTextFormatEnum format, MergeFieldTexOrientationEnum orientation,
                                object callbackObject) : this(input, format, null, orientation, callbackObject)
        {
        }

        public MergeFieldParser(string input, MergeFieldTextFormatEnum format, CultureInfo culture,
                                MergeFieldTexOrientationEnum orientation, object callbackObject)
        {
            this._input = input;
            this._format = format;
            this._culture = culture;
            this._orientation = orientation;
            this._callbackObj = callbackObject;

            _input = input;

            // In Html templates the field markers may arrive URL-encoded, with % written as %25,
            // as in %25[]Name[]%25. An opening and a closing form must both be present before any
            // are turned back, so that Parse's regular expression can find the fields.
            if (_format == MergeFieldTextFormatEnum.Html && _input.Contains(@"%25[") && _input.Contains(@"]%25"))
            {
                // Replace already swaps every occurrence; the loop repeats until IndexOf finds
                // none left.
                while (_input.IndexOf(@"%25[") != -1)
                    _input =_input.Replace(@"%25[", @"%[");

                while (_input.IndexOf(@"]%25") != -1)
                    _input = _input.Replace( @"]%25", @"]%");
            }

        }

        #endregion

        /// <summary>
        /// Returns the template with every field replaced. Matches come from the normalized input,
        /// while retVal is rebuilt as each one is handled. Outside command-line output, each
        /// field's text is replaced wherever it occurs in retVal, so all copies of a repeated field
        /// take the value computed at its first match.
        /// </summary>
        public string Parse()
        {
            string retVal = _input;
            int shift = 0;

            // The lazy match makes a field run from %[ to the first ]% after it, and Singleline
            // lets it span line breaks.
            Regex re = new Regex(@"%\[.+?]%", RegexOptions.Singleline);

            foreach (Match m in re.Matches(_input))
            {
                string unParsedMergeField = m.Value;
                // Options are everything between %[ and the first ]. The suffix and name positions
                // below rely on the field having the shape %[options]name[suffix]%. Tracing
                // %[^]City[n/a]% (length 14): options is ^, the second [ is at 8, so the suffix
                // starts at 9 with length 14 - 11 = 3 (n/a). The name starts at 1 + 3 = 4 with
                // length 14 - (1 + 3 + 6) = 4 (City).
                string formatOptions = unParsedMergeField.Substring(2, unParsedMergeField.IndexOf(@"]", 2) - 2);
                string suffix = unParsedMergeField.Substring(unParsedMergeField.IndexOf(@"[", 2) + 1,
                                                             unParsedMergeField.Length - (unParsedMergeField.IndexOf(@"[", 2) + 3));
                // Filled by s and p blocks and added around the value only when the value is
                // non-empty.
                string suffixText = "";
                string prefixText = "";
                string name = unParsedMergeField.Substring(formatOptions.Length + 3,
                                                           unParsedMergeField.Length - (formatOptions.Length + suffix.Length + 6));
                string valueFromKnownMergeFieldName = null;
                // Both start true and may be changed by the handler for this field only.
                bool allowsEncoding = true;
                bool allowsHighAsciiCodes = true;

                name = StringUtils.StripLineBreaks(name, "");
                suffix = StringUtils.StripLineBreaks(suffix, "");

                // Spaces in names may be stored as &nbsp; or %20 in HTML, so these become plain
                // spaces before the lookup.
                if (_format == MergeFieldTextFormatEnum.Html)
                {
                    while (name.IndexOf("&nbsp;") != -1) name = name.Replace("&nbsp;", " ");
                    while (name.IndexOf("%20") != -1) name = name.Replace("%20", " ");
                }

                // Collapses runs of spaces until the length stops changing. Example: four spaces
                // between words drop to two on the first pass and one on the second. The third
                // pass leaves the length unchanged and ends the loop.
                int nameLength = name.Length;

                name = name.Replace("  ", " ");

                while (nameLength != name.Length)
                {
                    nameLength = name.Length;
                    name = name.Replace("  ", " ");
                }

                // The handler sees the cleaned name. A null Value becomes an empty string, and the
                // handler's encoding flags replace the defaults.
                if (GetMergeFieldValue != null)
                {
                    GetMergeFieldValueEventArgs args = new GetMergeFieldValueEventArgs(name, suffix,
                                                                                       _format, allowsEncoding,
                                                                                       allowsHighAsciiCodes,
                                                                                       _callbackObj);
                    GetMergeFieldValue(this, args);
                    valueFromKnownMergeFieldName = args.Value != null ? args.Value : "";
                    allowsEncoding = args.EncodeValue;
                    allowsHighAsciiCodes = args.EncodeHighAsciiCodes;
                }

                // A leading ^ uppercases the whole value and a leading ~ lowercases it, using the
                // parser's culture if one was given. The marker is then removed so it never
                // reaches the output as text. Only the first character is checked, so at most one
                // of the two applies.
                if (formatOptions.Length > 0 && formatOptions[0] == '^')
                {
                    formatOptions = formatOptions.Substring(1);

                    if (_culture != null)
                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.ToUpper(_culture);
                    else
                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.ToUpper();
                }
                else if (formatOptions.Length > 0 && formatOptions[0] == '~')
                {
                    formatOptions = formatOptions.Substring(1);

                    if (_culture != null)
                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.ToLower(_culture);
                    else
                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.ToLower();
                }

                // Image path set by an ip block and used by a later ia block of the same field. It
                // resets for each field, so ip must come before ia in the options.
                string ipValue = "";

                // Each pass handles the leftmost block and then removes it, so blocks run left to
                // right and each sees the value as changed by the ones before. In Rtf output the
                // braces arrive escaped as \{ and \}, so those two-character forms are searched
                // and trimmed. Text left over after all blocks is kept as literal text to place
                // beside the value.
                while (formatOptions.IndexOf("{") != -1 && formatOptions.IndexOf("}") != -1)
                {
                    int posBegin = formatOptions.IndexOf(_format == MergeFieldTextFormatEnum.Rtf ? @"\{": "{");
                    int posEnd = formatOptions.IndexOf(_format == MergeFieldTextFormatEnum.Rtf ? @"\}": "}");
                    // Example: the block {r=-=/} gives format r=-=/, which splits into verb r,
                    // from - and to /.
                    string format = formatOptions.Substring(posBegin, posEnd - posBegin + (_format == MergeFieldTextFormatEnum.Rtf ? 2 : 1)).Trim(_format == MergeFieldTextFormatEnum.Rtf ? @"\{}".ToCharArray() : "{}".ToCharArray());
                    List<string> parts = new List<string>(format.Split('='));

                    if (parts.Count > 0)
                    {
                        string verb = parts[0];
                        string from = parts.Count > 1 ? parts[1] : "";
                        string to = parts.Count > 2 ? parts[2] : "";
                        int pos = 0;

                        switch (verb)
                        {
                            // Inserts a CRLF after each occurrence of the argument; {n=,} turns
                            // a,b into a, followed by a line break and b.
                            case "n":
                                valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace(parts[1],
                                                                                                     parts[1] + "\r\n");
                                break;
                            // In Html, &nbsp; in the replacement becomes a space, so a space can
                            // be written in the template. A from of backslash-n replaces every
                            // line break. CRLF is replaced first so that each pair becomes one
                            // replacement rather than two.
                            case "r":
                                if (_format == MergeFieldTextFormatEnum.Html)
                                    to = to.Replace("&nbsp;", " ");

                                if (from.Equals(@"\n"))
                                {
                                    valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("\r\n", to);
                                    valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("\r", to);
                                    valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("\n", to);
                                }
                                else
                                    valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace(from, to);
                                break;
                            // Uppercases the first N characters; {u=1} turns smith into Smith. A
                            // count that is not a number or exceeds the length leaves the value as
                            // is.
                            case "u":
                                if (int.TryParse(from, out pos) && pos <= valueFromKnownMergeFieldName.Length)
                                {
                                    if (_culture != null)
                                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Substring(0, pos).
                                                                           ToUpper(_culture) +
                                                                       valueFromKnownMergeFieldName.Substring(pos);
                                    else
                                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Substring(0, pos).
                                                                           ToUpper() +
                                                                       valueFromKnownMergeFieldName.Substring(pos);
                                }
                                break;
                            // Lowercases the first N characters under the same rules as u.
                            case "l":
                                if (int.TryParse(from, out pos) && pos <= valueFromKnownMergeFieldName.Length)
                                {
                                    if (_culture != null)
                                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Substring(0, pos).
                                                                           ToLower(_culture) +
                                                                       valueFromKnownMergeFieldName.Substring(pos);
                                    else
                                        valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Substring(0, pos).
                                                                           ToLower() +
                                                                       valueFromKnownMergeFieldName.Substring(pos);
                                }
                                break;
                            // Uppercases the character after each occurrence of the first
                            // character of the argument; the value's first character is not
                            // changed. Example: {ut= } turns ann lee into ann Lee. A run of
                            // delimiters keeps the flag set, so the first character after the run
                            // is the one capitalized.
                            case "ut":
                                if (from.Length > 0)
                                {
                                    if (_format == MergeFieldTextFormatEnum.Html)
                                        from = from.Replace("&nbsp;", " ");

                                    StringBuilder sb = new StringBuilder();
                                    bool capNext = false;

                                    foreach (char ch in valueFromKnownMergeFieldName)
                                    {
                                        if (ch == from[0])
                                        {
                                            capNext = true;
                                            sb.Append(ch);
                                        }
                                        else
                                        {
                                            if (capNext)
                                            {
                                                if (_culture != null)
                                                    sb.Append(ch.ToString().ToUpper(_culture));
                                                else
                                                    sb.Append(ch.ToString().ToUpper());

                                                capNext = false;
                                            }
                                            else
                                                sb.Append(ch);
                                        }
                                    }

                                    valueFromKnownMergeFieldName = sb.ToString();
                                }
                                break;
                            // Works like ut but lowercases the character after each delimiter.
                            case "lt":
                                if (from.Length > 0)
                                {
                                    if (_format == MergeFieldTextFormatEnum.Html)
                                        from = from.Replace("&nbsp;", " ");

                                    StringBuilder sb = new StringBuilder();
                                    bool lowerNext = false;

                                    foreach (char ch in valueFromKnownMergeFieldName)
                                    {
                                        if (ch == from[0])
                                        {
                                            lowerNext = true;
                                            sb.Append(ch);
                                        }
                                        else
                                        {
                                            if (lowerNext)
                                            {
                                                if (_culture != null)
                                                    sb.Append(ch.ToString().ToLower(_culture));
                                                else
                                                    sb.Append(ch.ToString().ToLower());

                                                lowerNext = false;
                                            }
                                            else
                                                sb.Append(ch);
                                        }
                                    }

                                    valueFromKnownMergeFieldName = sb.ToString();
                                }
                                break;
                            // Html only: turns a non-empty value into a link whose href is the
                            // attribute-encoded value. The link text is the rest of the block,
                            // rejoined on = (the split removed them), HTML-decoded and with CRLFs
                            // removed. Example: {le=Read=more} with value x gives <A
                            // href="x">Read=more</A>. With no text the link is empty.
                            case "le":
                                if (_format == MergeFieldTextFormatEnum.Html && !string.IsNullOrEmpty(valueFromKnownMergeFieldName))
                                {
                                    valueFromKnownMergeFieldName = string.Format("<A href=\"{0}\">", HttpUtility.HtmlAttributeEncode(valueFromKnownMergeFieldName));

                                    if (!string.IsNullOrEmpty(from))
                                    {
                                        pos = 1;

                                        while (pos < parts.Count)
                                        {
                                            if (pos > 1)
                                                valueFromKnownMergeFieldName += "=";

                                            valueFromKnownMergeFieldName += HttpUtility.HtmlDecode(parts[pos]).Replace("\r\n", "");
                                            ++pos;
                                        }
                                    }

                                    valueFromKnownMergeFieldName += @"</A>";
                                }
                                break;
                            // Works like le, but the link text is used as written, without HTML
                            // decoding.
                            case "ln":
                                if (_format == MergeFieldTextFormatEnum.Html && !string.IsNullOrEmpty(valueFromKnownMergeFieldName))
                                {
                                    valueFromKnownMergeFieldName = string.Format("<A href=\"{0}\">",
                                                                                 HttpUtility.HtmlAttributeEncode(valueFromKnownMergeFieldName));

                                    if (!string.IsNullOrEmpty(from))
                                    {
                                        pos = 1;

                                        while (pos < parts.Count)
                                        {
                                            if (pos > 1)
                                                valueFromKnownMergeFieldName += "=";

                                            valueFromKnownMergeFieldName += parts[pos].Replace("\r\n", "");
                                            ++pos;
                                        }
                                    }

                                    valueFromKnownMergeFieldName += @"</A>";
                                }
                                break;
                            // Stores a path for a later ia block and ends it with / if needed. It
                            // takes effect only when the value is non-empty, and anything after a
                            // second = is ignored.
                            case "ip":
                                if (_format == MergeFieldTextFormatEnum.Html && !string.IsNullOrEmpty(valueFromKnownMergeFieldName))
                                {
                                    ipValue = from;

                                    if (!string.IsNullOrEmpty(ipValue) && !ipValue.EndsWith(@"/"))
                                        ipValue += @"/";
                                }
                                break;
                            // Html only: turns the value into an IMG tag whose src is the ip path
                            // plus the attribute-encoded value. The rest of the block, rejoined on
                            // =, decoded and without CRLFs, goes inside the tag. Example: after
                            // {ip=img}, {ia=width=20} with value a.png gives <IMG src="img/a.png"
                            // width=20 >.
                            case "ia":
                                if (_format == MergeFieldTextFormatEnum.Html && !string.IsNullOrEmpty(valueFromKnownMergeFieldName))
                                {
                                    valueFromKnownMergeFieldName = string.Format("<IMG src=\"{0}{1}\" ", ipValue,
                                                                                 HttpUtility.HtmlAttributeEncode(valueFromKnownMergeFieldName));

                                    if (!string.IsNullOrEmpty(from))
                                    {
                                        pos = 1;

                                        while (pos < parts.Count)
                                        {
                                            if (pos > 1)
                                                valueFromKnownMergeFieldName += "=";

                                            valueFromKnownMergeFieldName += HttpUtility.HtmlDecode(parts[pos]).Replace("\r\n", "");
                                            ++pos;
                                        }
                                    }

                                    valueFromKnownMergeFieldName += @" >";
                                }
                                break;
                            // Collects the rest of the block, rejoined on =, as text for the
                            // value's trailing side. A second s block appends to it with no
                            // separator.
                            case "s":
                                pos = 1;
                                while (pos < parts.Count)
                                {
                                    if (pos > 1)
                                        suffixText += "=";

                                    suffixText += parts[pos].Replace("\r\n", "");
                                    ++pos;
                                }
                                break;
                            // Collects the rest of the block, rejoined on =, as text for the
                            // value's leading side. A second p block appends to it.
                            case "p":
                                pos = 1;
                                while (pos < parts.Count)
                                {
                                    if (pos > 1)
                                        prefixText += "=";

                                    prefixText += parts[pos].Replace("\r\n", "");
                                    ++pos;
                                }
                                break;
                        }
                    }

                    // Removes the handled block from the options. Every identical copy goes with
                    // it, so a block written twice runs only once.
                    formatOptions = formatOptions.Replace(string.Format("{0}{1}{2}", _format == MergeFieldTextFormatEnum.Rtf ? @"\{" : "{", format, _format == MergeFieldTextFormatEnum.Rtf ? @"\}" : "}"), "");
                }

                // Escaping for the output format, skipped when the handler cleared EncodeValue.
                // Only here does a literal backslash-n in leftover option text become the format's
                // line break, so with encoding off it stays as written.
                if (allowsEncoding)
                {
                    switch (_format)
                    {
                        case MergeFieldTextFormatEnum.Plain:
                        case MergeFieldTextFormatEnum.CommandLine:
                            formatOptions = formatOptions.Replace(@"\n", "\r\n");
                            break;

                        // Line breaks are first normalized to LF, so CRLF and a lone LF each
                        // become exactly one <br/>. An & followed by a space becomes &amp;&nbsp;.
                        case MergeFieldTextFormatEnum.Html:
                            formatOptions = formatOptions.Replace(@"\n", "<br/>\r\n");
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("\r\n",
                                                                                                "\n");
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("\n",
                                                                                                "<br/>\r\n");
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("& ", "&amp;&nbsp;");

                            // Each character above 127 becomes a decimal entity; é (233) becomes
                            // &#233;.
                            if (allowsHighAsciiCodes)
                            {
                                StringBuilder sb = new StringBuilder();

                                foreach (char ch in valueFromKnownMergeFieldName)
                                {
                                    if (ch > 127)
                                    {
                                        sb.Append("&#");
                                        sb.Append((int)ch);
                                        sb.Append(";");
                                    }
                                    else
                                        sb.Append(ch);
                                }

                                valueFromKnownMergeFieldName = sb.ToString();
                            }

                            break;

                        // In the options, a doubled backslash before n is reduced first so both
                        // spellings become one \line. In the value, backslashes are doubled before
                        // braces are escaped; otherwise the backslashes added for braces would be
                        // doubled too.
                        case MergeFieldTextFormatEnum.Rtf:
                            formatOptions = formatOptions.Replace(@"\\n", @"\n");
                            formatOptions = formatOptions.Replace(@"\n", @"\line" + "\r\n");
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace(@"\", @"\\");
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("{", @"\{").Replace("}", @"\}");
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Replace("\r\n",
                                                                                                @"\line" + "\r\n");

                            if (allowsHighAsciiCodes)
                            {
                                StringBuilder sb = new StringBuilder();

                                foreach (char ch in valueFromKnownMergeFieldName)
                                {
                                    if (ch > 127 && ch < 256)
                                    {
                                        sb.Append(@"\'");
                                        sb.Append(((int) ch).ToString("x"));
                                    }
                                    else if (ch > 255)
                                    {
                                        sb.Append(@"\u");
                                        sb.Append((int)ch);
                                        sb.Append('?');
                                    }
                                    else
                                        sb.Append(ch);
                                }

                                valueFromKnownMergeFieldName = sb.ToString();
                            }

                            break;
                    }
                }

                // On a command line a value stays one argument: its quotes, and the backslashes before
                // them or at its end, are escaped, and outside the template's own quotes it is quoted.
                if (_format == MergeFieldTextFormatEnum.CommandLine && valueFromKnownMergeFieldName.Length > 0)
                {
                    // The first pattern turns n backslashes before a quote into 2n plus an escaped
                    // quote, so a\"b becomes a\\\"b and a"b becomes a\"b. The second pattern
                    // doubles a trailing run, so C:\dir\ becomes C:\dir\\.
                    valueFromKnownMergeFieldName = Regex.Replace(Regex.Replace(valueFromKnownMergeFieldName, @"(\\*)""", @"$1$1\"""), @"(\\+)\z", "$1$1");
                    // Counts quotes in the template before this field. An odd number of pieces
                    // means an even number of quotes, so the field stands outside quotes. Example:
                    // in run "%[]x[]%" one quote precedes the field, Split gives two pieces, and
                    // the value is not wrapped.
                    if (_input.Substring(0, m.Index).Split('"').Length % 2 == 1)
                        valueFromKnownMergeFieldName = "\"" + valueFromKnownMergeFieldName + "\"";
                }

                // Taken after escaping but before options and texts are added, so prefix and
                // suffix texts depend only on whether the handler gave a value.
                bool blankMergeFieldValue = string.IsNullOrEmpty(valueFromKnownMergeFieldName);

                switch (_orientation)
                {
                    // Leftover option text goes before the value. An empty value is replaced by
                    // the options plus the field's suffix, or stays empty if there is no suffix.
                    // Example: %[Dear ]Name[Sir]% gives Dear Ann for Ann and Dear Sir for an empty
                    // value.
                    case MergeFieldTexOrientationEnum.LeftToRight:
                        if (valueFromKnownMergeFieldName.Length > 0)
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName.Insert(0, formatOptions);
                        else if (suffix.Length > 0)
                            valueFromKnownMergeFieldName = formatOptions + suffix;

                        if (!blankMergeFieldValue && !string.IsNullOrEmpty(suffixText))
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName + suffixText;

                        if (!blankMergeFieldValue && !string.IsNullOrEmpty(prefixText))
                            valueFromKnownMergeFieldName = prefixText + valueFromKnownMergeFieldName;
                        break;

                    // Mirrors LeftToRight: options go after the value, the fallback is the suffix
                    // then the options, s text goes before the value and p text after it.
                    case MergeFieldTexOrientationEnum.RightToLeft:
                        if (valueFromKnownMergeFieldName.Length > 0)
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName + formatOptions;
                        else if (suffix.Length > 0)
                            valueFromKnownMergeFieldName = suffix + formatOptions;

                        if (!blankMergeFieldValue && !string.IsNullOrEmpty(suffixText))
                            valueFromKnownMergeFieldName = suffixText + valueFromKnownMergeFieldName;

                        if (!blankMergeFieldValue && !string.IsNullOrEmpty(prefixText))
                            valueFromKnownMergeFieldName = valueFromKnownMergeFieldName + prefixText;
                        break;
                }

                // On a command line each field is put in at its own place, so a field written twice
                // is quoted for each place and text in a value is never taken for a field.
                if (_format == MergeFieldTextFormatEnum.CommandLine)
                {
                    // m.Index points into the template, so shift, the running length change from
                    // earlier fields, maps it into retVal. Example: a 10-character field at 5
                    // replaced by 4 characters makes shift -6, so a field at 30 is replaced at 24.
                    retVal = retVal.Remove(m.Index + shift, m.Length).Insert(m.Index + shift, valueFromKnownMergeFieldName);
                    shift += valueFromKnownMergeFieldName.Length - m.Length;
                }
                else
                    retVal = retVal.Replace(unParsedMergeField, valueFromKnownMergeFieldName);
            }

            return retVal;
        }
    }
}
