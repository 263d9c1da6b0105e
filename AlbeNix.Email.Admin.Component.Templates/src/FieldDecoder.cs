/*
 * Expands template placeholders of the form %[format]code[default]% inside a text, HTML or RTF
 * body, and returns the body with each placeholder replaced by a value. For each placeholder,
 * DecodeFields splits it into its parts and then looks up the code. Codes can be a directory
 * attribute, a system parameter, an RSS item, or a merge field from the installation's merge field
 * table. Merge fields fill in fixed resource strings, dates, random numbers, directory data or
 * Gravatar profile data. The value then gets case changes and inline format functions, is escaped
 * for the target editor format, and is joined with the format prefix. If the value is empty, the
 * default text is used instead. The only state shared across calls is the installation passed to
 * the constructor.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.DirectoryServices;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using QuariTo.ActiveDirectory;
    using QuariTo.Common;
    using QuariTo.Data.Common;
    using QuariTo.Editor;
    using QuariTo.AlbeNix.Email.Admin.Common;
    using QuariTo.AlbeNix.Email.Common;
    using QuariTo.AlbeNix.Email.Data.Common;
    using QuariTo.AlbeNix.Email.Resources;
    /// <summary>
    /// Placeholder expander; the private helpers below support DecodeFields with character removal,
    /// padding, integer checks and list splitting.
    /// </summary>
    public class FieldDecoder {
        #region member variables
        /// <summary>
        /// Installation used for system parameters, for building the merge field table and for
        /// finding the temporary folder where directory photos are written.
        /// </summary>
        private IAlbeNixEmailInstallation _installation;
        #endregion

        #region constructor
        /// <summary>
        /// The installation is kept as given and used on every later DecodeFields call.
        /// </summary>
        public FieldDecoder(IAlbeNixEmailInstallation installation) {
            _installation = installation;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Same as the culture overload with a null culture, so all case changes use the current
        /// culture's rules.
        /// </summary>
        public string DecodeFields(ILicensedUser user, PP4Editors format, string inputVal) {
            return DecodeFields(user, null, format, inputVal);
        }

        /// <summary>
        /// Scans the input once for placeholders and rebuilds each match in place. Every match goes
        /// through the same steps: split, look up, apply case, run format functions, escape for the
        /// editor format, then prefix or fall back to the default. A placeholder whose value and
        /// default are both empty is removed from the text.
        /// </summary>
        public string DecodeFields(ILicensedUser user, CultureInfo culture, PP4Editors format, string inputVal) {
            string val = inputVal;
            // The HTML editor can hand back the placeholder brackets URL-encoded. Turning "%25["
            // and "]%25" back into "%[" and "]%" lets the placeholder pattern below find them.
            if (format == PP4Editors.Html && val.Contains("%25[") && val.Contains("]%25")) {
                while (val.IndexOf("%25[") != -1) val = val.Replace("%25[", "%[");
                while (val.IndexOf("]%25") != -1) val = val.Replace("]%25", "]%");
            }
            // The lazy match stops at the first "]%", so each placeholder ends at its own closing
            // marker. Singleline lets a placeholder span line breaks that an editor may have
            // inserted.
            Regex r0 = new Regex("%\\[.+?]%", RegexOptions.Singleline);
            MatchCollection matches = r0.Matches(val);
            foreach (Match m in matches) {
                #region break down replacement string
                string full = m.Value;
                
                // Text between "%[" and the first "]" is the format prefix. For "%[ab]NAME[x]%",
                // the first "]" after index 2 is at 4, so Substring(2, 2) gives "ab".
                string formatString = full.Substring(2, full.IndexOf("]", 2) - 2);
                
                // Text after the first "[" past index 2, without the closing "]%". In the same
                // example, "[" is at 9 and the length is 13, so Substring(10, 13 - 12) gives "x".
                // Besides being the fallback, some codes read this part as a parameter: a date
                // format, a padding length, a size unit or a URL suffix.
                string defaultValue = full.Substring(full.IndexOf("[", 2) + 1, full.Length - (full.IndexOf("[", 2) + 3));
                
                // The code is what lies between the format and default parts, so its length is the
                // total minus both parts and the six marker characters. For "%[ab]NAME[x]%" that
                // is Substring(5, 13 - 9), giving "NAME".
                string fieldCode = full.Substring(formatString.Length + 3, full.Length - (formatString.Length + defaultValue.Length + 6));
                
                string replacement = "";
                // Shared builder, created afresh in the HTML and RTF escaping steps below.
                StringBuilder sb = null;

                // Remove control chars
                fieldCode = TrimCharacters(fieldCode, new char[] { '\r', '\n' });

                // In HTML the code may carry non-breaking space entities or URL-encoded spaces;
                // both become plain spaces so the code matches a field name.
                if (format == PP4Editors.Html) {
                    while (fieldCode.IndexOf("&nbsp;") != -1) fieldCode = fieldCode.Replace("&nbsp;", " ");
                    while (fieldCode.IndexOf("%20") != -1) fieldCode = fieldCode.Replace("%20", " ");
                }
                else if (format == PP4Editors.Rtf && full.IndexOf("\\u") != -1) {
                    // handle different unicode2 representations
                    foreach (Match unicodem in Regex.Matches(fieldCode, @"\\u(?<ascii>\d+)\?", RegexOptions.IgnoreCase)) {
                        if (unicodem.Groups["ascii"].Value != null) fieldCode = fieldCode.Replace(unicodem.Value, Convert.ToString((char)Int32.Parse(unicodem.Groups["ascii"].Value)));
                    }
                }

                
                // Runs of spaces shrink to a single space. The loop repeats until the length stops
                // changing, so four spaces become two after one pass and one after the next.
                int remove = fieldCode.Length;
                fieldCode = fieldCode.Replace("  ", " ");
                while (remove != fieldCode.Length) {
                    remove = fieldCode.Length;
                    fieldCode = fieldCode.Replace("  ", " ");
                }

                // Line breaks are removed from the default text anywhere in it, not only at its
                // ends.
                defaultValue = TrimCharacters(defaultValue, new char[] { '\r', '\n' });
                
                // "AD:" reads the named attribute directly from the user's directory entry.
                // Without a user, or if the attribute is absent, the value stays empty and the
                // default applies.
                if (fieldCode.Length > 3 && fieldCode.Substring(0, 3).Equals("AD:")) {
                    if (user != null) {
                        using (DirectoryEntry de = user.GetDirectoryEntry()) {
                            // Only the first value of the attribute is used, and it is converted
                            // to a string.
                            if (de.Properties.Contains(fieldCode.Substring(3))) replacement = Convert.ToString(de.Properties[fieldCode.Substring(3)][0]);
                        }
                    }
                }
                else if (fieldCode.Length > 10 && fieldCode.Substring(0, 10).Equals("PP_SYSPAR:")) {
                    // "PP_SYSPAR:" reads the named system parameter; the placeholder's default
                    // text is passed as the fallback for a missing parameter.
                    replacement = _installation.GetSystemParameter(fieldCode.Substring(10), defaultValue);
                }
                else if (fieldCode.Length > 4 && fieldCode.Substring(0, 4).Equals("RSS:")) {
                    // Any failure while reading the feed, including a code with fewer than five
                    // comma-separated parts, is swallowed and leaves the value empty.
                    try {
                        // The parts after "RSS:" are: feed URL, channel name, channel culture
                        // name, item number and item property. An empty channel name or culture
                        // matches any channel. Names are compared without regard to case.
                        string[] parameters = fieldCode.Substring(4).Split(',');
                        RssDocument rssDoc = new RssDocument(new Uri(parameters[0]));
                        foreach (RssDocument.RssChannel channel in rssDoc.Channels) {
                            if (!string.IsNullOrEmpty(parameters[1]) && string.Compare(channel.Name, parameters[1], true) != 0) continue;
                            if (!string.IsNullOrEmpty(parameters[2]) && string.Compare(channel.Culture.Name, parameters[2], true) != 0) continue;
                            int itemIndex = 1;
                            // The item number is 1-based. Text that is not a number falls back to
                            // the first item, and -1 asks for a random item.
                            if (!int.TryParse(parameters[3], out itemIndex)) itemIndex = 1;

                            if (channel.Items.Count <= 0) continue;
                            // A channel with no items, or with fewer items than the requested
                            // number, is skipped and the next channel is tried.
                            if (itemIndex != -1 && itemIndex > channel.Items.Count) continue;
                            RssDocument.RssItem item = itemIndex == -1 ? channel.Items[new Random().Next(0, channel.Items.Count - 1)] : channel.Items[itemIndex - 1];
                            // With no property named, the item's title is used when it has one.
                            // The loop stops at the first channel that supplies an item.
                            if (string.IsNullOrEmpty(parameters[4]) && item.Properties.ContainsKey("title")) {
                                replacement = item.Properties["title"];
                                break;
                            }

                            // A property the item lacks ends the search with an empty value rather
                            // than trying later channels.
                            if (!item.Properties.ContainsKey(parameters[4])) break;
                            replacement = item.Properties[parameters[4]];
                            break;
                        }
                    } 
                    catch {}
                }
                else {
                    // Any other code is looked up as a merge field by name. The table is disposed
                    // in the finally block even when the lookup or a handler throws.
                    TableMergeField tf = new TableMergeField(_installation, _installation.AlbeNixComputer.Pipes.Configuration);

                    try {
                        IMergeField mf = tf.GetMergeFieldByName(fieldCode);
                        if (mf != null) {
                            switch (mf.Type) {
                                case MergeFieldTypeEnum.ActiveDirectory: {
                                    #region handle ActiveDirectory fields
                                    if (user != null) {
                                        try {
                                            DirectoryEntry entry = null;
                                            ILdapObject entryInfo = user.GetLdapObject();
                                            // The entry is bound with stored credentials when
                                            // there is a user name or a non-None authentication
                                            // type; otherwise it is bound to the path alone. The
                                            // authentication type is only overridden when one is
                                            // given.
                                            if (entryInfo.Credentials != null) {
                                                if (!string.IsNullOrEmpty(entryInfo.Credentials.UserName) || entryInfo.Credentials.Authentication != AuthenticationTypes.None) {
                                                    entry = new DirectoryEntry(entryInfo.Path, entryInfo.Credentials.UserName, entryInfo.Credentials.Password);
                                                    if (entryInfo.Credentials.Authentication != AuthenticationTypes.None) entry.AuthenticationType = entryInfo.Credentials.Authentication;
                                                }
                                                else entry = new DirectoryEntry(entryInfo.Path);
                                            }
                                            else entry = new DirectoryEntry(entryInfo.Path);

                                            using (entry) {
                                                // "manager" holds the manager's distinguished name.
                                                // It is joined to the domain's path prefix and bound
                                                // with the same credentials. The result is the
                                                // manager's displayName, or the entry name when
                                                // displayName is missing.
                                                if (mf.Code.Equals("manager")) {
                                                    if (entry.Properties.Contains("manager")) {
                                                        ILdapObject domain = user.GetLdapObject();
                                                        using (DirectoryEntry deManager = new DirectoryEntry(string.Format("{0}{1}", domain.PathPrefix, entry.Properties["manager"][0]), domain.Credentials != null ? domain.Credentials.UserName : null, domain.Credentials != null ? domain.Credentials.Password : null, domain.Credentials != null ? domain.Credentials.Authentication : AuthenticationTypes.None)) {
                                                            if (deManager.Properties.Contains("displayName")) replacement = deManager.Properties["displayName"][0].ToString();
                                                            else replacement = deManager.Name;
                                                        }
                                                    }
                                                }
                                                else if (mf.Code.StartsWith("manager:")) {
                                                    // "manager:attr" reads the attribute after the colon
                                                    // from the manager's entry. Any failure in this
                                                    // lookup ends in the catch below with an empty
                                                    // value.
                                                    ILdapObject domain = user.GetLdapObject();
                                                    using (DirectoryEntry deManager = new DirectoryEntry(string.Format("{0}{1}", domain.PathPrefix, entry.Properties["manager"][0]), domain.Credentials != null ? domain.Credentials.UserName : null, domain.Credentials != null ? domain.Credentials.Password : null, domain.Credentials != null ? domain.Credentials.Authentication : AuthenticationTypes.None)) {
                                                        if (deManager.Properties.Contains(mf.Code.Substring(mf.Code.IndexOf(":") + 1))) replacement = deManager.Properties[mf.Code.Substring(mf.Code.IndexOf(":") + 1)][0].ToString();
                                                    }
                                                }
                                                else if (mf.Code.Equals("jpegPhoto") || mf.Code.Equals("thumbnailPhoto")) {
                                                    // Photos are only produced for HTML. For text and
                                                    // RTF the value stays empty and the default applies.
                                                    if (format == PP4Editors.Html && entry.Properties.Contains(mf.Code)) {
                                                        byte[] imageBytes = (byte[])entry.Properties[mf.Code][0];
                                                        ImageFormatEnum imageFormat = ImageUtils.GetImageFormat(imageBytes);
                                                        // The file name combines the user's GUID, the
                                                        // attribute name and the detected image format. A
                                                        // later call for the same user and attribute
                                                        // therefore overwrites the same file in the
                                                        // temporary folder, and the IMG tag points at that
                                                        // local path.
                                                        string imageFilename = string.Format("{0}_{1}.{2}", user.Guid, mf.Code, imageFormat);
                                                        string imageFile = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.Temp), imageFilename);
                                                        File.WriteAllBytes(imageFile, imageBytes);
                                                        replacement = string.Format("<IMG src=\"{0}\" />", imageFile);
                                                    }
                                                }
                                                else {
                                                    // Check for multivalue attribute index
                                                    int valueIndex = 0;
                                                    string code = mf.Code;
                                                    if (code.Contains("(")) {
                                                        // A code such as "proxyAddresses(2)" selects the
                                                        // value at index 2 of a multi-valued attribute. The
                                                        // name part must contain no digits for the pattern
                                                        // to match. Without parentheses, index 0 is used.
                                                        Match indexMatch = Regex.Match(code, @"(?<code>\D+)\((?<index>\d+)\)", RegexOptions.IgnoreCase);
                                                        if (indexMatch.Success) {
                                                            code = indexMatch.Groups["code"].Value;
                                                            if (!int.TryParse(indexMatch.Groups["index"].Value, out valueIndex)) valueIndex = 0;
                                                        }
                                                    }
                                                    // The value is cast to string. A non-string value or
                                                    // an index past the last value throws, and the catch
                                                    // below empties the result.
                                                    if (entry.Properties.Contains(code)) replacement = (string)entry.Properties[code][valueIndex];
                                                }
                                            }
                                        }
                                        catch {
                                            // Any directory error, including a failed bind, yields
                                            // an empty value so the default text is used.
                                            replacement = "";
                                        }
                                    }
                                    #endregion
                                    break;
                                }
                                case MergeFieldTypeEnum.Email: {
                                    #region handle Email fields
                                    // Email fields are filled with fixed strings from the
                                    // resources, keyed by the field code. An unknown code leaves
                                    // the value empty.
                                    switch (mf.Code) {
                                        case "PP_XSENDER_EMAIL":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_XSENDER_EMAIL");
                                            break;
                                        case "PP_SENDER_EMAIL":
                                        case "PP_FROM_EMAIL":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_SENDER_EMAIL"); 
                                            break;
                                        case "PP_SENDER_NAME":
                                        case "PP_FROM_NAME":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_SENDER_NAME"); 
                                            break;
                                        case "PP_ONERECIPIENT_EMAIL":
                                        case "PP_XRECEIVER_EMAIL":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_ONERECIPIENT_EMAIL"); 
                                            break;
                                        case "PP_TO_EMAIL":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_TO_EMAIL"); 
                                            break;
                                        case "PP_TO_NAME":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_TO_NAME"); 
                                            break;
                                        case "PP_CC_EMAIL":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_CC_EMAIL"); 
                                            break;
                                        case "PP_CC_NAME":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_CC_NAME"); 
                                            break;
                                        case "PP_RECIPIENT_EMAIL":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_RECIPIENT_EMAIL"); 
                                            break;
                                        case "PP_RECIPIENT_NAME":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_RECIPIENT_NAME"); 
                                            break;
                                        case "PP_SUBJECT":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_SUBJECT"); 
                                            break;
                                        case "PP_DATESENT":
                                            // The date is today at midnight shifted by the local
                                            // UTC offset, so an offset of +2 hours gives today at
                                            // 02:00. A non-empty default is used as the .NET
                                            // format string.
                                            if (defaultValue.Length > 0) replacement = (DateTime.Now.Date.Add(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now))).ToString(defaultValue);
                                            else replacement = (DateTime.Now.Date.Add(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now))).ToString();
                                            break;
                                        case "PP_ATTACHNAMES":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_ATTACHNAMES");
                                            break;
                                        case "PP_ATTACHSIZE":
                                            // A fixed byte count stands in for the attachment
                                            // size. A default of "KB" or "MB" (in any case)
                                            // converts it to that unit; anything else uses the
                                            // library's own size text.
                                            long bytes = 34000;
                                            switch (defaultValue.ToUpper()) {
                                                case "KB": replacement = Conversions.ConvertByteSize(bytes, SizeUnitEnum.B, SizeUnitEnum.KB).ToString(); break;
                                                case "MB": replacement = Conversions.ConvertByteSize(bytes, SizeUnitEnum.B, SizeUnitEnum.MB).ToString(); break;
                                                default: replacement = Conversions.GetByteSizeString(bytes, SizeUnitEnum.B); break;
                                            }
                                            break;
                                        case "PP_MESSAGE_ID":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_MESSAGE_ID");
                                            break;
                                        case "PP_VIRUSNAME":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_VIRUSNAME");
                                            break;
                                        case "PP_FROMIP":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_FROMIP");
                                            break;
                                        case "PP_FROMHELO":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_FROMHELO");
                                            break;
                                        case "PP_WHITELIST_WORDS":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_WHITELIST_WORDS");
                                            break;
                                        case "PP_BLACKLIST_WORDS":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_BLACKLIST_WORDS");
                                            break;
                                        case "PP_RULE_WORDS":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_RULE_WORDS");
                                            break;
                                        case "PP_ALL_RULE_WORDS":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_ALL_RULE_WORDS");
                                            break;
                                        case "PP_CONTENT_NEW":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_CONTENT_NEW");
                                            break;
                                        case "PP_CONTENT_OLD":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_CONTENT_OLD");
                                            break;
                                    }
                                    #endregion
                                    break;
                                }
                                case MergeFieldTypeEnum.DateTime: {
                                    #region handle DateTime fields
                                    switch (mf.Code) {
                                        case "PP_NOW":
                                            if (defaultValue.Length > 0) {
                                                // For all three time codes a non-empty default is a
                                                // .NET date format string, such as "yyyy-MM-dd".
                                                // Without one, PP_NOW uses the full default text,
                                                // PP_DATE the short date and PP_TIME the short time.
                                                replacement = DateTime.Now.ToString(defaultValue);
                                            }
                                            else {
                                                replacement = DateTime.Now.ToString();
                                            }
                                            break;
                                        case "PP_DATE":
                                            if (defaultValue.Length > 0) {
                                                replacement = DateTime.Now.ToString(defaultValue);
                                            }
                                            else {
                                                replacement = DateTime.Now.ToShortDateString();
                                            }
                                            break;
                                        case "PP_TIME":
                                            if (defaultValue.Length > 0) {
                                                replacement = DateTime.Now.ToString(defaultValue);
                                            }
                                            else {
                                                replacement = DateTime.Now.ToShortTimeString();
                                            }
                                            break;
                                    }
                                    #endregion
                                    break;
                                }
                                case MergeFieldTypeEnum.Random: {
                                    #region handle Random fields
                                    // The number is from 0 to 999; the default text only sets the
                                    // minimum width through its length.
                                    Random r = new Random();
                                    int randomInt = r.Next(1000);
                                    replacement = randomInt.ToString();
                                    // Zeros are added in front until the length matches the
                                    // default text. With 42 and a default of "00000", three zeros
                                    // give "00042"; a shorter default leaves the number as it is.
                                    if ((defaultValue.Length - replacement.Length) > 0) {
                                        replacement = replacement.Insert(0, GenerateCharString('0', defaultValue.Length - replacement.Length));
                                    }
                                    #endregion
                                    break;
                                }
                                case MergeFieldTypeEnum.Policy: {
                                    #region handle Policy fields
                                    switch (mf.Code) {
                                        case "PP_CHALLENGE_RESPONSE_LINK":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_CHALLENGE_RESPONSE_LINK");
                                            break;
                                        case "PP_MESSAGEREMARK":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_MESSAGEREMARK");
                                            break;
                                        case "PP_RULENAMES":
                                            replacement = ResourceUtils.GetString("PP6_TEMPLATES_FIELDS_SAMPLE_PP_RULENAMES");
                                            break;
                                    }
                                    #endregion
                                    break;
                                }
                                case MergeFieldTypeEnum.Gravatar: {
                                    #region handle Gravatar fields
                                    try {
                                        // Profile data is fetched for the user's email address.
                                        // Any failure, including a missing user, is swallowed and
                                        // leaves the value empty.
                                        GravatarDocument gravatarEmail = new GravatarDocument(new EmailAddress(user.EmailAddress));
                                        switch (mf.Code) {
                                            case "GR_IMAGE":
                                                // The default text is appended right after the image
                                                // URL. In HTML the result is wrapped in an IMG tag;
                                                // otherwise the bare URL and suffix are returned.
                                                if (format == PP4Editors.Html) replacement = string.Format("<IMG src=\"{0}{1}\" />", gravatarEmail.ImageUrl.ToString(), defaultValue);
                                                else replacement = string.Format("{0}{1}", gravatarEmail.ImageUrl.ToString(), defaultValue);
                                                break;
                                            case "GR_IMAGE_URL": replacement = gravatarEmail.ImageUrl.ToString(); break;
                                            case "GR_FIRST_NAME": replacement = gravatarEmail.Name.FirstName; break;
                                            case "GR_LAST_NAME": replacement = gravatarEmail.Name.LastName; break;
                                            case "GR_FULLNAME": replacement = gravatarEmail.Name.FormattedName; break;
                                            case "GR_DISPLAYNAME": replacement = gravatarEmail.DisplayName; break;
                                            case "GR_LOCATION": replacement = gravatarEmail.Location; break;
                                            case "GR_ABOUT": replacement = gravatarEmail.Notes; break;
                                            case "GR_PROFILE":
                                                if (format == PP4Editors.Html) replacement = string.Format("<A href=\"{0}\">{1}</A>", gravatarEmail.Url.ToString(), gravatarEmail.DisplayName);
                                                else replacement = gravatarEmail.Url.ToString();
                                                break;
                                            case "GR_PROFILE_URL": replacement = gravatarEmail.Url.ToString(); break;
                                        }
                                    }
                                    catch {}
                                    #endregion
                                    break;
                                }
                            }
                        }
                    }
                    finally {
                        // Disposed in every case, so each placeholder builds and releases its own
                        // table.
                        if (tf != null) tf.Dispose();
                    }
                }
                // Lookups such as system parameters or profile fields can return null, and the
                // steps below need a string.
                if (replacement == null) replacement = "";
                #endregion

                #region handle case state
                // A leading "^" upper-cases the whole value and a leading "~" lower-cases it; the
                // marker is then dropped from the format. Only one of the two is applied.
                if (formatString.Length > 0 && formatString[0] == '^') {
                    formatString = formatString.Substring(1);
                    if (culture != null) replacement = replacement.ToUpper(culture);
                    else replacement = replacement.ToUpper();
                }
                else if (formatString.Length > 0 && formatString[0] == '~') {
                    formatString = formatString.Substring(1);
                    if (culture != null) replacement = replacement.ToLower(culture);
                    else replacement = replacement.ToLower();
                }
                #endregion
                #region handle extended functions
                // Each pass handles the first "{" and the first "}" of the format, then removes
                // that function text, so several functions run left to right. RTF escapes braces,
                // so the markers there are "\{" and "\}".
                while (formatString.IndexOf(format == PP4Editors.Rtf ? "\\{" : "{") != -1 && formatString.IndexOf(format == PP4Editors.Rtf ? "\\}" : "}") != -1) {
                    int startAt = formatString.IndexOf(format == PP4Editors.Rtf ? "\\{" : "{");
                    int endAt = formatString.IndexOf(format == PP4Editors.Rtf ? "\\}" : "}");
                    // The function text loses its braces and, in RTF, its backslashes. For
                    // "{u=1}Dear ", this gives "u=1".
                    string extF = formatString.Substring(startAt, (endAt - startAt) + (format == PP4Editors.Rtf ? 2 : 1)).Trim(format == PP4Editors.Rtf ? "\\{}".ToCharArray() : "{}".ToCharArray());
                    // Parts are split on "=": the first part names the function, and the next two
                    // are its parameters. "r=a=b" gives the function "r" with "a" and "b".
                    List<string> extFunction = CreateDataList(extF, '=');
                    if (extFunction.Count > 0) {
                        string functionId = extFunction[0];
                        string firstParam = extFunction.Count > 1 ? extFunction[1] : "";
                        string secondParam = extFunction.Count > 2 ? extFunction[2] : "";
                        switch (functionId) {
                            case "n":	// append
                                // Adds a CRLF after every occurrence of the first parameter in the
                                // value.
                                replacement = replacement.Replace(extFunction[1], string.Concat(extFunction[1], "\r\n"));
                                break;
                            case "r":	// replace
                                if (format == PP4Editors.Html) secondParam = secondParam.Replace("&nbsp;", " ");
                                // A first parameter of "\n" stands for any line break. CRLF is
                                // replaced first, so a CRLF pair gives one copy of the new text
                                // rather than two.
                                if (firstParam.Equals("\\n")) {
                                    replacement = replacement.Replace("\r\n", secondParam);
                                    replacement = replacement.Replace("\r", secondParam);
                                    replacement = replacement.Replace("\n", secondParam);
                                }
                                else {
                                    replacement = replacement.Replace(firstParam, secondParam);
                                }
                                break;
                            case "u":	// uppercase first
                                // "u" and "l" change the case of the first N characters. A value
                                // shorter than N is left as it is.
                                if (!IsInt(firstParam) || Convert.ToInt32(firstParam) > replacement.Length) break;
                                // With "u=1", "smith" becomes "Smith". A count equal to the length
                                // changes the whole value.
                                if (culture != null) replacement = replacement.Substring(0, Convert.ToInt32(firstParam)).ToUpper(culture) + replacement.Substring(Convert.ToInt32(firstParam));
                                else replacement = replacement.Substring(0, Convert.ToInt32(firstParam)).ToUpper() + replacement.Substring(Convert.ToInt32(firstParam));
                                break;
                            case "ut":	// uppercase words after tag
                                // Only the first character of the parameter is used as the tag.
                                // The character right after each tag is upper-cased, and the
                                // value's first character is not touched. With "ut= ", "anne
                                // marie" becomes "anne Marie".
                                if (firstParam.Length > 0) {
                                    if (format == PP4Editors.Html) firstParam = firstParam.Replace("&nbsp;", " ");
                                    StringBuilder sb2 = new StringBuilder();
                                    bool pos2 = false;
                                    foreach (char c in replacement) {
                                        // A tag right after another tag is kept as it is and keeps
                                        // the flag set, so the next character that is not a tag is
                                        // the one changed.
                                        if (c == firstParam[0]) {
                                            pos2 = true;
                                            sb2.Append(c);
                                        }
                                        else if (pos2) {
                                            if (culture != null) sb2.Append(c.ToString().ToUpper(culture));
                                            else sb2.Append(c.ToString().ToUpper());
                                            pos2 = false;
                                        }
                                        else sb2.Append(c);
                                    }
                                    replacement = sb2.ToString();
                                }
                                break;
                            case "l":	// lowercase first
                                // Same rules as "u", lower-casing the first N characters; a count
                                // longer than the value leaves it unchanged.
                                if (!IsInt(firstParam) || Convert.ToInt32(firstParam) > replacement.Length) break;
                                if (culture != null) replacement = replacement.Substring(0, Convert.ToInt32(firstParam)).ToLower(culture) + replacement.Substring(Convert.ToInt32(firstParam));
                                else replacement = replacement.Substring(0, Convert.ToInt32(firstParam)).ToLower() + replacement.Substring(Convert.ToInt32(firstParam));
                                break;
                            case "lt":	// lowercase words after tag
                                // Mirror of "ut": the character after each occurrence of the tag's
                                // first character is lower-cased.
                                if (firstParam.Length > 0) {
                                    if (format == PP4Editors.Html) firstParam = firstParam.Replace("&nbsp;", " ");
                                    StringBuilder sb2 = new StringBuilder();
                                    bool pos2 = false;
                                    foreach (char c in replacement) {
                                        if (c == firstParam[0]) {
                                            pos2 = true;
                                            sb2.Append(c);
                                        }
                                        else if (pos2) {
                                            if (culture != null) sb2.Append(c.ToString().ToLower(culture));
                                            else sb2.Append(c.ToString().ToLower());
                                            pos2 = false;
                                        }
                                        else sb2.Append(c);
                                    }
                                    replacement = sb2.ToString();
                                }
                                break;
                        }
                    }
                    // Removes every copy of the handled function text, so the loop ends once no
                    // brace pair is left. The format text that remains becomes the prefix.
                    formatString = formatString.Replace(
                                                        string.Format("{0}{1}{2}",
                                                                      format == PP4Editors.Rtf ? "\\{" : "{",
                                                                      extF,
                                                                      format == PP4Editors.Rtf ? "\\}" : "}"),
                                                        "");
                }
                #endregion
                // The format prefix and the value are escaped separately for the editor format. A
                // literal "\n" in the format becomes a line break in that format.
                switch (format) {
                    case PP4Editors.Text:
                        formatString = formatString.Replace("\\n", "\r\n");
                        break;
                    case PP4Editors.Html:
                        // In HTML, the value's line breaks are first made uniform as "\n" and then
                        // turned into "<br/>" followed by CRLF, so CRLF does not give two breaks.
                        formatString = formatString.Replace("\\n", "<br/>\r\n");
                        replacement = replacement.Replace("\r\n", "\n");
                        replacement = replacement.Replace("\n", "<br/>\r\n");
                        // An ampersand followed by a space is escaped so the HTML editor keeps it.
                        // Non-ASCII characters become numeric entities, for example "é" becomes
                        // "&#233;".
                        replacement = replacement.Replace("& ", "&amp;&nbsp;");

                        sb = new StringBuilder();
                        foreach (char c in replacement) {
                            // Any character above 127 becomes a decimal entity built from its
                            // character code.
                            if (c > 127) {
                                sb.Append("&#");
                                sb.Append((int)c);
                                sb.Append(";");
                            }
                            else sb.Append(c);
                        }
                        replacement = sb.ToString();
                        break;
                    case PP4Editors.Rtf:
                        // The RTF editor doubles backslashes, so a typed "\n" arrives as two
                        // backslashes and "n". It is first reduced to one backslash, then turned
                        // into an RTF line break.
                        formatString = formatString.Replace("\\\\n", "\\n");
                        formatString = formatString.Replace("\\n", "\\line\r\n");
                        // Backslashes are escaped before braces; the other order would double the
                        // backslashes just added in front of the braces.
                        replacement = replacement.Replace("\\", "\\\\");
                        replacement = replacement.Replace("{", "\\{").Replace("}", "\\}");
                        replacement = replacement.Replace("\r\n", "\\line\r\n");

                        sb = new StringBuilder();
                        foreach (char c in replacement) {
                            if (c > 127 && c < 256) {
                                sb.Append("\\'");
                                sb.Append(((int)c).ToString("x"));
                            }
                            else if (c > 255) {
                                sb.Append("\\u");
                                sb.Append((int)c);
                                sb.Append('?');
                            }
                            else sb.Append(c);
                        }
                        replacement = sb.ToString();
                        break;
                }
                #region concat the final string
                // A format that starts with character 0xAC has that character removed and the
                // value trimmed of surrounding white space before joining.
                if (formatString.Length > 0 && formatString[0] == 0xAC) {
                    formatString = formatString.Substring(1);
                    replacement = replacement.Trim();
                }
                // The prefix only appears with a value. With an empty value, the prefix goes in
                // front of the default text instead. When both are empty, the placeholder becomes
                // an empty string.
                if (replacement.Length > 0) replacement = replacement.Insert(0, formatString);
                else if (defaultValue.Length > 0) replacement = formatString + defaultValue;
                #endregion

                // Every identical copy of the placeholder is replaced at once. A later match with
                // the same text then finds nothing left to replace.
                val = val.Replace(full, replacement);
            }
            return val;
        }
        #endregion
        #region private methods
        #region support methods
        // Remove multiple chars from string
        private string TrimCharacters(string input, char[] chars) {
            // Removes every occurrence of each character anywhere in the string, not only at its
            // ends. "ab\r\nc" becomes "abc".
            foreach (char c in chars) {
                while (input.IndexOf(c) != -1) input = input.Replace(Convert.ToString(c), "");
            }
            return input;
        }
        
        /// <summary>
        /// Returns len copies of c; a zero or negative length gives an empty string.
        /// </summary>
        private static string GenerateCharString(char c, int len) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len; i++) sb.Append(c);
            return sb.ToString();
        }

        private string Pad(int val, int len) {
            string padded = val.ToString();
            while (padded.Length < len) padded = padded.Insert(0, "0");
            return padded;
        }
        
        /// <summary>
        /// True for any text Convert.ToInt32 accepts, which includes a null string, since that
        /// converts to 0. Overflowing or non-numeric text returns false.
        /// </summary>
        private bool IsInt(string val) {
            try {
                Convert.ToInt32(val);
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Splits on "|" by default and keeps empty parts, so "a||b" gives three entries.
        /// </summary>
        private List<string> CreateDataList(string data) {
            return CreateDataList(data, '|');
        }

        private List<int> CreateDataList(string data, bool mustBeInts) {
            return CreateDataList(data, '|', mustBeInts);
        }

        private List<string> CreateDataList(string data, char sep) {
            string[] keys = data.Split(sep);
            return new List<string>(keys);
        }

        /// <summary>
        /// Keeps only the parts that parse as integers, in their original order. "1|x|3" gives [1,
        /// 3].
        /// </summary>
        private List<int> CreateDataList(string data, char sep, bool mustBeInts) {
            List<int> keys = new List<int>();
            List<string> temp = CreateDataList(data, sep);
            foreach (string s in temp) {
                if (IsInt(s)) keys.Add(Convert.ToInt32(s));
            }
            return keys;
        }
        #endregion
        #endregion
    }
}
