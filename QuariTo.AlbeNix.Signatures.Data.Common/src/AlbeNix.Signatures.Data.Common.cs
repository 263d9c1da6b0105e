/*
 * Stores and loads message templates in the Template table, and turns a loaded template into a
 * serializable copy with its merge fields filled in. TableTemplate builds column-name dictionaries
 * for inserts and updates and passes them to the base table's row methods. ToObject converts each
 * stored row back into a nested Template, finding its folder through a TableAdminFolder built on
 * this table. The name lookups and the Templates list only see rows whose InstallationId matches
 * the current installation. Template.ToSerializableTemplate runs the subject, HTML, RTF and plain
 * texts through a MergeFieldParser whose callback fills directory, manager, photo and date fields
 * for one user; photos found in HTML are gathered in that user's Images property and handed on
 * with the result.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.DirectoryServices;
    using System.Text;

    using QuariTo.ActiveDirectory;
    using QuariTo.Common;
    using QuariTo.Data;
    using QuariTo.Data.Common;
    using QuariTo.GoogleApps;
    using QuariTo.Logging;
    using QuariTo.MergeFields;
    using QuariTo.Office365;
    using QuariTo.AlbeNix.Signatures.Common;

    /// <summary>
    /// Maps template records to and from dictionary rows; the column names written in AddTemplate
    /// and UpdateTemplate must match the names ToObject reads, or loading a row fails with a
    /// missing key.
    /// </summary>
    [Serializable]
    public class TableTemplate : BaseTable
    {
        #region Constants

        /// <summary>
        /// Table name given to every base constructor and quoted in the insert failure message.
        /// </summary>
        private const string constTableName = "Template";

        #endregion Constants

        public TableTemplate(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableTemplate(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        /// <summary>
        /// Reuses another table object's setup under this table name; ToObject passes this table
        /// the same way to reach the folder table.
        /// </summary>
        public TableTemplate(BaseTable bt)
            : base(bt, constTableName)
        {
        }

        /// <summary>
        /// Inserts a new row for the current installation and returns it read back from storage, so
        /// the caller gets the generated id. folder, font, user and all four encodings must be
        /// non-null, because their members are read while the row is built.
        /// </summary>
        public ITemplate AddTemplate(IUser user, IAdminFolder folder, string name, string description, TemplateTypeEnum type, TemplateFormatEnum format, TemplateBodyOrientationEnum bodyOrientation, Encoding subjectEncoding, Encoding htmlEncoding, Encoding rtfEncoding, Encoding plainEncoding, string subject, string html, string rtf, string plain, TemplateFontOptionsEnum fontOptions, Font font, Color fontColor)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["InstallationId"] = CurrentInstallation.Id;
            dic["FolderId"] = folder.Id;
            dic["Name"] = name;
            dic["Description"] = description;
            // Enum values are stored as short, and ToObject unboxes these columns as short, so the
            // stored column type has to come back as Int16.
            dic["Type"] = (short)type;
            dic["Format"] = (short)format;
            dic["Orientation"] = (short)bodyOrientation;
            // Encodings are stored by BodyName, for example "utf-8" for UTF-8, and turned back
            // into Encoding objects by CharsetEncoding.GetEncodingSafe when the row is loaded.
            dic["CodepageSubject"] = subjectEncoding.BodyName;
            dic["CodepageHtml"] = htmlEncoding.BodyName;
            dic["CodepageRtf"] = rtfEncoding.BodyName;
            dic["CodepagePlain"] = plainEncoding.BodyName;
            dic["Subject"] = subject;
            dic["Html"] = html;
            dic["Rtf"] = rtf;
            dic["Plain"] = plain;
            dic["FontOptions"] = (short)fontOptions;
            // The Font is split into name, size and style columns, and ToObject rebuilds a new
            // Font from them. The size is stored as float and the style as short.
            dic["FontName"] = font.Name;
            dic["FontSize"] = font.Size;
            dic["FontStyle"] = (short)font.Style;
            // ToArgb packs alpha, red, green and blue into one int, so opaque red becomes -65536.
            // Color.FromArgb in ToObject reverses this.
            dic["FontColor"] = fontColor.ToArgb();
            // A new row gets both its creation and last-modified stamps from the current local
            // time and the same user; later updates change only the LM columns.
            dic["CDate"] = DateTime.Now;
            dic["CUser"] = user.Name;
            dic["LMDate"] = DateTime.Now;
            dic["LMUser"] = user.Name;

            // AddRow yields the new row id, or null when the insert produced none.
            int? id = AddRow(dic);

            if (!id.HasValue)
            {
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
            }

            // Reading the row back means the caller gets values as storage holds them, including
            // TemplateId, rather than the arguments it passed in.
            return GetTemplateByID(id.Value);
        }

        /// <summary>
        /// Deletes by id alone and returns the base table's result; the other fields of the
        /// template play no part.
        /// </summary>
        public Boolean DeleteTemplate(ITemplate template)
        {
            return DeleteRow(template.Id);
        }

        /// <summary>
        /// Writes the template's current property values over its row. Type, InstallationId and the
        /// creation columns are not in the dictionary, so this method leaves their stored values as
        /// they were.
        /// </summary>
        public Boolean UpdateTemplate(IUser user, ITemplate template)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["FolderId"] = template.Folder.Id;
            dic["Name"] = template.Name;
            dic["Description"] = template.Description;
            dic["Format"] = (short)template.Format;
            dic["Orientation"] = (short)template.BodyOrientation;
            dic["CodepageSubject"] = template.SubjectEncoding.BodyName;
            dic["CodepageHtml"] = template.HtmlEncoding.BodyName;
            dic["CodepageRtf"] = template.RtfEncoding.BodyName;
            dic["CodepagePlain"] = template.PlainEncoding.BodyName;
            dic["Subject"] = template.Subject;
            dic["Html"] = template.Html;
            dic["Rtf"] = template.Rtf;
            dic["Plain"] = template.Plain;
            dic["FontOptions"] = (short)template.FontOptions;
            dic["FontName"] = template.Font.Name;
            dic["FontSize"] = template.Font.Size;
            dic["FontStyle"] = (short)template.Font.Style;
            dic["FontColor"] = template.FontColor.ToArgb();
            // Only the last-modified stamp is refreshed, using the user passed in, not the
            // template's own LastModified.
            dic["LMDate"] = DateTime.Now;
            dic["LMUser"] = user.Name;

            // The row is found by template.Id, so the template must come from this table, for
            // example through GetTemplateByID or Templates.
            return UpdateRow(template.Id, dic);
        }

        /// <summary>
        /// Same as the two-argument form with nothing excluded, so any template of the current
        /// installation with that name counts.
        /// </summary>
        public Boolean TemplateExists(string name)
        {
            return TemplateExists(name, null);
        }

        /// <summary>
        /// Checks names case-insensitively against every template of the current installation.
        /// exclude lets a rename pass without matching the template itself. For example, with
        /// "Default" stored under id 5, the name "default" and a template with id 5 give false,
        /// while id 6 gives true.
        /// </summary>
        public Boolean TemplateExists(string name, ITemplate exclude)
        {
            foreach (ITemplate temp in Templates)
            {
                // The third argument true makes the comparison ignore case, using the current
                // culture.
                if (string.Compare(temp.Name, name, true) == 0)
                {
                    if (exclude != null)
                    {
                        // A name match counts only if it belongs to a different record than
                        // exclude, compared by Id.
                        if (exclude.Id != temp.Id)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null when the base lookup finds no row for the id; otherwise the row is
        /// converted with ToObject.
        /// </summary>
        public ITemplate GetTemplateByID(int id)
        {
            Dictionary<string, object> dicRow = GetByID(id);

            // GetByID is not filtered by installation, unlike Templates, so an id from another
            // installation still returns that template.
            return dicRow != null ? ToObject(dicRow) : null;
        }

        /// <summary>
        /// Returns the first template of the current installation whose name matches exactly, or
        /// null. The == comparison is ordinal and case-sensitive, so "default" does not find
        /// "Default", although TemplateExists treats the two as equal.
        /// </summary>
        public ITemplate GetTemplateByName(string name)
        {
            foreach (ITemplate temp in Templates)
            {
                if (temp.Name == name)
                {
                    return temp;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a new list on every read by converting each matching row. Callers that loop over
        /// it, such as TemplateExists and GetTemplateByName, pay for a full conversion, including a
        /// folder lookup per row, on each call.
        /// </summary>
        public List<ITemplate> Templates
        {
            get
            {
                List<ITemplate> templates = new List<ITemplate>();

                foreach (Dictionary<string, object> dic in Rows)
                {
                    // Unboxing to int requires the InstallationId column to come back as Int32;
                    // rows of other installations are skipped.
                    if ((int)dic["InstallationId"] == CurrentInstallation.Id)
                    {
                        templates.Add(ToObject(dic));
                    }
                }

                return templates;
            }
        }

        /// <summary>
        /// Rebuilds a Template from one row. Every unboxing cast here needs the exact stored type:
        /// int for ids and color, short for the enums and font style, float for font size, string
        /// for text and DateTime for the stamps. A value of another type, or a DBNull, throws
        /// InvalidCastException.
        /// </summary>
        private ITemplate ToObject(Dictionary<string, object> row)
        {
            // Each call creates a TableAdminFolder on this table to find the folder by FolderId.
            // The creation and last-modified users are rebuilt from their stored names only.
            return new Template(
                CurrentInstallation,
                new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
                (int)row["TemplateId"],
                (string)row["Name"],
                (string)row["Description"],
                (TemplateTypeEnum)(short)row["Type"],
                (TemplateFormatEnum)(short)row["Format"],
                (TemplateBodyOrientationEnum)(short)row["Orientation"],
                CharsetEncoding.GetEncodingSafe((string)row["CodepageSubject"]),
                CharsetEncoding.GetEncodingSafe((string)row["CodepageHtml"]),
                CharsetEncoding.GetEncodingSafe((string)row["CodepageRtf"]),
            CharsetEncoding.GetEncodingSafe((string)row["CodepagePlain"]),
                (string)row["Subject"],
                (string)row["Html"],
                (string)row["Rtf"],
                (string)row["Plain"],
                (TemplateFontOptionsEnum)(short)row["FontOptions"],
                new Font((string)row["FontName"], (float)row["FontSize"], (FontStyle)(int)(short)row["FontStyle"]),
                Color.FromArgb((int)row["FontColor"]),
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }

        #region Nested class definitions

        /// <summary>
        /// In-memory copy of one template row. Changing its properties does not touch storage until
        /// TableTemplate.UpdateTemplate is called with it.
        /// </summary>
        public class Template : ITemplate, ITableRecord
        {
            #region Member variables

            private IInstallation _installation;
            private int _id;
            private IAdminFolder _folder;
            private string _name;
            private string _description;
            private TemplateTypeEnum _type;
            private TemplateFormatEnum _format;
            private TemplateBodyOrientationEnum _bodyOrientation;
            private Encoding _subjectEncoding;
            private Encoding _htmlEncoding;
            private Encoding _rtfEncoding;
            private Encoding _plainEncoding;
            private string _subject;
            private string _html;
            private string _rtf;
            private string _plain;
            private TemplateFontOptionsEnum _fontOptions;
            private Font _font;
            private Color _fontColor;
            private IUserModification _created;
            private IUserModification _lastModified;
            /// <summary>
            /// These three record-state flags start false: the constructor does not set them, and
            /// only their setters change them.
            /// </summary>
            private Boolean _newRecord;
            private Boolean _changedRecord;
            private Boolean _deleteRecord;

            #endregion Member variables

            /// <summary>
            /// Takes every value as given and does no checks; Font and the encodings are kept by
            /// reference.
            /// </summary>
            public Template(IInstallation installation, IAdminFolder folder, int id, string name, string description, TemplateTypeEnum type, TemplateFormatEnum format, TemplateBodyOrientationEnum bodyOrientation, Encoding subjectEncoding, Encoding htmlEncoding, Encoding rtfEncoding, Encoding plainEncoding, string subject, string html, string rtf, string plain, TemplateFontOptionsEnum fontOptions, Font font, Color fontColor, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _name = name;
                _description = description;
                _type = type;
                _format = format;
                _bodyOrientation = bodyOrientation;
                _subjectEncoding = subjectEncoding;
                _htmlEncoding = htmlEncoding;
                _rtfEncoding = rtfEncoding;
                _plainEncoding = plainEncoding;
                _subject = subject;
                _html = html;
                _rtf = rtf;
                _plain = plain;
                _fontOptions = fontOptions;
                _font = font;
                _fontColor = fontColor;
                _created = created;
                _lastModified = lastModified;
            }

            #region Properties

            public IInstallation Installation
            {
                get { return _installation; }
            }

            /// <summary>
            /// Id, Installation, Created and LastModified have no setters, since they identify the
            /// row and record its history.
            /// </summary>
            public int Id
            {
                get { return _id; }
            }

            public IAdminFolder Folder
            {
                get { return _folder; }
                set { _folder = value; }
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public TemplateTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public TemplateFormatEnum Format
            {
                get { return _format; }
                set { _format = value; }
            }

            public TemplateBodyOrientationEnum BodyOrientation
            {
                get { return _bodyOrientation; }
                set { _bodyOrientation = value; }
            }

            public Encoding SubjectEncoding
            {
                get { return _subjectEncoding; }
                set { _subjectEncoding = value; }
            }

            public Encoding HtmlEncoding
            {
                get { return _htmlEncoding; }
                set { _htmlEncoding = value; }
            }

            public Encoding RtfEncoding
            {
                get { return _rtfEncoding; }
                set { _rtfEncoding = value; }
            }

            public Encoding PlainEncoding
            {
                get { return _plainEncoding; }
                set { _plainEncoding = value; }
            }

            public string Subject
            {
                get { return _subject; }
                set { _subject = value; }
            }

            public string Html
            {
                get { return _html; }
                set { _html = value; }
            }

            public string Rtf
            {
                get { return _rtf; }
                set { _rtf = value; }
            }

            public string Plain
            {
                get { return _plain; }
                set { _plain = value; }
            }

            public TemplateFontOptionsEnum FontOptions
            {
                get { return _fontOptions; }
                set { _fontOptions = value; }
            }

            public Font Font
            {
                get { return _font; }
                set { _font = value; }
            }

            public Color FontColor
            {
                get { return _fontColor; }
                set { _fontColor = value; }
            }

            public IUserModification Created
            {
                get { return _created; }
            }

            public IUserModification LastModified
            {
                get { return _lastModified; }
            }

            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }

            #endregion Properties

            #region Functions

            /// <summary>
            /// Same as the culture overload with a null culture passed to the parsers.
            /// </summary>
            public ISerializableTemplate ToSerializableTemplate(bool translateMergeFields, Log log, TableMergeField tmf, IRuleUser user, IComponentOptions options, bool translateHtmlImageLinks, String basePath)
            {
                return ToSerializableTemplate(translateMergeFields, log, tmf, user, options, translateHtmlImageLinks, basePath, null);
            }

            /// <summary>
            /// Returns a SerializableTemplate built from this template. When translateMergeFields
            /// is true, each text is run through its own parser and photo images gathered for the
            /// user are attached. When it is false, the texts are copied unchanged and no images
            /// are passed.
            /// </summary>
            public ISerializableTemplate ToSerializableTemplate(bool translateMergeFields, Log log, TableMergeField tmf, IRuleUser user, IComponentOptions options, bool translateHtmlImageLinks, string basePath, System.Globalization.CultureInfo culture)
            {
                // Parsing works on these local copies, so the template's own Subject, Html, Rtf
                // and Plain stay unchanged.
                string subject = Subject, html = Html, rtf = Rtf, plain = Plain;
                Dictionary<string, byte[]> imgList = null;

                if (translateMergeFields)
                {
                    MergeFieldParser mfp;
                    // The callback list order must stay log, tmf, user, options, because
                    // GetMergeFieldValue reads the entries back by index 0 to 3.
                    List<object> cbo = new List<object>();
                    cbo.Add(log);
                    cbo.Add(tmf);
                    cbo.Add(user);
                    cbo.Add(options);

                    // The body orientation is cast to the parser's orientation enum by numeric
                    // value, so the two enums must keep matching values. The subject is parsed as
                    // plain text.
                    mfp = new MergeFieldParser(subject, MergeFieldTextFormatEnum.PlainText, culture, (MergeFieldTexOrientationEnum)BodyOrientation, cbo);
                    mfp.GetMergeFieldValue += new GetMergeFieldValueHandler(this.GetMergeFieldValue);
                    subject = mfp.Parse();

                    // The HTML pass is the only one in which photo fields add entries to the
                    // user's Images dictionary; every other format leaves photo fields unfilled.
                    mfp = new MergeFieldParser(html, MergeFieldTextFormatEnum.HTML, culture, (MergeFieldTexOrientationEnum)BodyOrientation, cbo);
                    mfp.GetMergeFieldValue += new GetMergeFieldValueHandler(this.GetMergeFieldValue);
                    html = mfp.Parse();

                    mfp = new MergeFieldParser(rtf, MergeFieldTextFormatEnum.RTF, culture, (MergeFieldTexOrientationEnum)BodyOrientation, cbo);
                    mfp.GetMergeFieldValue += new GetMergeFieldValueHandler(this.GetMergeFieldValue);
                    rtf = mfp.Parse();

                    mfp = new MergeFieldParser(plain, MergeFieldTextFormatEnum.PlainText, culture, (MergeFieldTexOrientationEnum)BodyOrientation, cbo);
                    mfp.GetMergeFieldValue += new GetMergeFieldValueHandler(this.GetMergeFieldValue);
                    plain = mfp.Parse();

                    // The Images dictionary is read only after all four passes, so it holds every
                    // photo the HTML added. It lives in user.Properties and so keeps images from
                    // earlier calls for the same user. user must be non-null here, because
                    // Properties is read directly, although the callback itself allows a null
                    // user.
                    if (user.Properties.ContainsKey("Images"))
                    {
                        imgList = (Dictionary<string, byte[]>)user.Properties["Images"];
                    }
                }

                return new SerializableTemplate(Id, Name, Description, Type, Format, BodyOrientation, SubjectEncoding, HtmlEncoding, RtfEncoding, PlainEncoding, subject, html, rtf, plain, FontOptions, Font, FontColor, translateHtmlImageLinks, basePath, imgList);
            }

            /// <summary>
            /// Fills e.Value for one merge field, using the objects packed into the callback list.
            /// Fields that are unknown or cannot be resolved keep whatever value the parser gave
            /// them. Any exception is logged, when a log exists, and goes no further.
            /// </summary>
            private void GetMergeFieldValue(object sender, GetMergeFieldValueEventArgs e)
            {
                // The indexes must match the order in which ToSerializableTemplate adds items to
                // the list; a different order throws InvalidCastException here, before the try
                // block.
                Log log = (Log)((List<object>)e.CallbackObject)[0];
                TableMergeField tmf = (TableMergeField)((List<object>)e.CallbackObject)[1];
                IRuleUser user = (IRuleUser)((List<object>)e.CallbackObject)[2];
                IComponentOptions options = (IComponentOptions)((List<object>)e.CallbackObject)[3];

                MergeFieldTypeEnum type;
                String code = String.Empty;

                try
                {
                    if (log != null)
                    {
                        log.DebugFormat("Got merge field '{0}'", e.Name);
                    }

                    // Names with the "AD:" prefix go straight to the directory without a merge
                    // field lookup; "AD:telephoneNumber" asks for the property telephoneNumber.
                    if (e.Name.StartsWith("AD:"))
                    {
                        if (user != null)
                        {
                            e.Value = user.GetDirectoryProperty(e.Name.Substring(3), options);
                        }

                        if (log != null)
                        {
                            log.DebugFormat("{0}({1})->{2}", e.Name, e.Name.Substring(3), e.Value);
                        }
                    }
                    else if (GetFieldTypeAndCode(tmf, e.Name, out type, out code))
                    {
                        // Known fields are handled by type; any type other than User and DateTime
                        // leaves e.Value unchanged, but the mapping is still logged.
                        switch (type)
                        {
                            case MergeFieldTypeEnum.User:
                                {
                                    if (user != null)
                                    {
                                        // A bare "manager" code gives the manager's displayName;
                                        // "manager:mail" takes the text after the first colon, so
                                        // it asks for the manager's mail property.
                                        if (code.Equals("manager"))
                                        {
                                            e.Value = user.GetManagerProperty("displayName");
                                        }
                                        else if (code.StartsWith("manager:"))
                                        {
                                            String name = code.Substring(code.IndexOf(":") + 1);

                                            e.Value = user.GetManagerProperty(name);
                                        }
                                        else if (code.Equals("jpegPhoto") || code.Equals("thumbnailPhoto"))
                                        {
                                            // Photo codes produce output only in HTML text, where
                                            // an image reference can be placed; in the subject,
                                            // RTF and plain texts the field keeps its parser
                                            // value.
                                            if (e.Format == MergeFieldTextFormatEnum.HTML)
                                            {
                                                Byte[] image = user.GetImageProperty(code);

                                                if (image != null)
                                                {
                                                    // The file extension comes from the detected image
                                                    // bytes, not from the code. A format not in this
                                                    // switch leaves ext empty, so no image is stored and
                                                    // the field is not filled.
                                                    ImageFormatEnum iFormat = ImageUtils.GetImageFormat(image);
                                                    String ext = String.Empty;

                                                    switch (iFormat)
                                                    {
                                                        case ImageFormatEnum.BMP:
                                                            ext = "bmp";
                                                            break;
                                                        case ImageFormatEnum.GIF:
                                                            ext = "gif";
                                                            break;
                                                        case ImageFormatEnum.JPG:
                                                            ext = "jpg";
                                                            break;
                                                        case ImageFormatEnum.PNG:
                                                            ext = "png";
                                                            break;
                                                        case ImageFormatEnum.TIF:
                                                            ext = "tif";
                                                            break;
                                                        default:
                                                            break;
                                                    }

                                                    if (!String.IsNullOrEmpty(ext))
                                                    {
                                                        // The file name joins the code, the user's cn and
                                                        // the extension, then goes through
                                                        // EnsureValidFilename; for code "thumbnailPhoto", cn
                                                        // "Sales01" and PNG data it starts as
                                                        // "thumbnailPhoto_Sales01.png".
                                                        String filename = PathUtils.EnsureValidFilename(String.Format("{0}_{1}.{2}", code, user.GetDirectoryProperty("cn"), ext));

                                                        // The Images dictionary is created on first use and
                                                        // shared through user.Properties, which is where
                                                        // ToSerializableTemplate later reads it.
                                                        if (!user.Properties.ContainsKey("Images"))
                                                        {
                                                            user.Properties.Add("Images", new Dictionary<string, byte[]>());
                                                        }

                                                        // When a file name is already present, the first
                                                        // image stored under it is kept, so the same photo
                                                        // used twice is held only once.
                                                        if (!((Dictionary<string, byte[]>)user.Properties["Images"]).ContainsKey(filename))
                                                        {
                                                            ((Dictionary<string, byte[]>)user.Properties["Images"]).Add(filename, image);
                                                        }

                                                        // The HTML gets an IMG tag whose relative path
                                                        // points to the file name stored in Images.
                                                        e.Value = String.Format("<IMG src=\".\\{0}\" />", filename);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Any other user code is read as a directory property
                                            // of that name, with the component options passed
                                            // along.
                                            e.Value = user.GetDirectoryProperty(code, options);
                                        }
                                    }

                                    break;
                                }
                            case MergeFieldTypeEnum.DateTime:
                                // Date codes use the current local time. An empty suffix gives the
                                // default, short date or short time string; a suffix is used as a
                                // custom format string, so "yyyy" gives only the year. An invalid
                                // format throws, and the catch below logs it.
                                switch (code)
                                {
                                    case "PP_NOW":
                                        if (String.IsNullOrEmpty(e.Suffix))
                                        {
                                            e.Value = DateTime.Now.ToString();
                                        }
                                        else
                                        {
                                            e.Value = DateTime.Now.ToString(e.Suffix);
                                        }
                                        break;
                                    case "PP_DATE":
                                        if (String.IsNullOrEmpty(e.Suffix))
                                        {
                                            e.Value = DateTime.Now.ToShortDateString();
                                        }
                                        else
                                        {
                                            e.Value = DateTime.Now.ToString(e.Suffix);
                                        }
                                        break;
                                    case "PP_TIME":
                                        if (String.IsNullOrEmpty(e.Suffix))
                                        {
                                            e.Value = DateTime.Now.ToShortTimeString();
                                        }
                                        else
                                        {
                                            e.Value = DateTime.Now.ToString(e.Suffix);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }

                        if (log != null)
                        {
                            log.DebugFormat("{0}({1})->{2}", e.Name, code, e.Value);
                        }
                    }
                    else if (log != null)
                    {
                        log.DebugFormat("Code not found for merge field '{0}'", e.Name);
                    }
                }
                catch (Exception exc)
                {
                    if (log != null)
                    {
                        log.Error(String.Format("Failed to process merge field '{0}'", e.Name), exc);
                    }
                }
            }

            /// <summary>
            /// Looks up the field by name in the merge field table. It returns true and sets the
            /// field's code and type on a match; otherwise it returns false with type Unknown and
            /// an empty code.
            /// </summary>
            private Boolean GetFieldTypeAndCode(TableMergeField tmf, string fieldName, out MergeFieldTypeEnum type, out String code)
            {
                type = MergeFieldTypeEnum.Unknown;
                code = String.Empty;
                IMergeField field = tmf.GetMergeFieldByName(fieldName);

                if (field != null)
                {
                    code = field.Code;
                    type = field.Type;

                    return true;
                }

                return false;
            }

            #endregion
        }

        #endregion Nested class definitions
    }
}
