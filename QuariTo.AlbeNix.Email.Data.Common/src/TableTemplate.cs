using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// The message templates of an installation: notifications, tags, disclaimers and
    /// stationery, each with its subject and bodies in up to three formats.
    /// </summary>
    [Serializable]
    public class TableTemplate : BaseTable
    {
        private const string constTableName = "Template";

        [Serializable]
        public class Template : ITemplate
        {
            private IInstallation _installation;
            private int _id;
            private IUserModification _created;
            private IUserModification _lastModified;

            public Template(IInstallation installation, IAdminFolder folder, int id, string name, string description, TemplateTypeEnum type, PredefinedTemplateTypeEnum predefinedType,
                IEmailAddress from, TemplateFormatEnum format, Encoding subjectEncoding, Encoding htmlEncoding, Encoding rtfEncoding, Encoding plainEncoding,
                string subject, string html, string rtf, string plain, IAttachmentNameList attachments, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                Folder = folder;
                _id = id;
                Name = name;
                Description = description;
                Type = type;
                PredefinedType = predefinedType;
                From = from;
                Format = format;
                SubjectEncoding = subjectEncoding;
                HtmlEncoding = htmlEncoding;
                RtfEncoding = rtfEncoding;
                PlainEncoding = plainEncoding;
                Subject = subject;
                Html = html;
                Rtf = rtf;
                Plain = plain;
                Attachments = attachments;
                _created = created;
                _lastModified = lastModified;
            }

            public IInstallation Installation { get { return _installation; } }
            public int Id { get { return _id; } }
            public IAdminFolder Folder { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public TemplateTypeEnum Type { get; set; }
            public PredefinedTemplateTypeEnum PredefinedType { get; set; }
            public IEmailAddress From { get; set; }
            public TemplateFormatEnum Format { get; set; }
            public Encoding SubjectEncoding { get; set; }
            public Encoding HtmlEncoding { get; set; }
            public Encoding RtfEncoding { get; set; }
            public Encoding PlainEncoding { get; set; }
            public string Subject { get; set; }
            public string Html { get; set; }
            public string Rtf { get; set; }
            public string Plain { get; set; }
            public IAttachmentNameList Attachments { get; set; }
            public IUserModification Created { get { return _created; } }
            public IUserModification LastModified { get { return _lastModified; } }
            public bool NewRecord { get; set; }
            public bool ChangedRecord { get; set; }
            public bool DeleteRecord { get; set; }
        }

        public TableTemplate(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableTemplate(BaseTable bt) : base(bt, constTableName) { }
        public TableTemplate(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        public ITemplate AddTemplate(IUser user, IAdminFolder folder, string name, string description, TemplateTypeEnum type, PredefinedTemplateTypeEnum predefinedType,
            IEmailAddress from, TemplateFormatEnum format, Encoding subjectEncoding, Encoding htmlEncoding, Encoding rtfEncoding, Encoding plainEncoding,
            string subject, string html, string rtf, string plain, IAttachmentNameList attachments)
        {
            Dictionary<string, object> row = ToRow(user, new Template(CurrentInstallation, folder, -1, name, description, type, predefinedType, from, format,
                subjectEncoding, htmlEncoding, rtfEncoding, plainEncoding, subject, html, rtf, plain, attachments, null, null));
            row["InstallationId"] = CurrentInstallation.Id;
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return GetTemplateByID(id.Value);
        }

        public bool UpdateTemplate(IUser user, ITemplate template)
        {
            return UpdateRow(template.Id, ToRow(user, template));
        }

        public bool DeleteTemplate(ITemplate template)
        {
            return DeleteRow(template.Id);
        }

        public ITemplate GetTemplateByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            return row == null ? null : ToObject(row);
        }

        public ITemplate GetTemplateByName(string name)
        {
            return Templates.Find(delegate(ITemplate t) { return String.Compare(t.Name, name, true) == 0; });
        }

        public ITemplate GetTemplateByType(PredefinedTemplateTypeEnum predefinedType)
        {
            return Templates.Find(delegate(ITemplate t) { return t.PredefinedType == predefinedType; });
        }

        public List<ITemplate> GetTemplateByAdminFolder(IAdminFolder folder)
        {
            List<ITemplate> list = new List<ITemplate>();
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folder.Id)) list.Add(ToObject(row));
            return list;
        }

        public List<ITemplate> GetTemplateByAdminFolderIdAndType(int folderId, TemplateTypeEnum type)
        {
            List<ITemplate> list = new List<ITemplate>();
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
                if ((TemplateTypeEnum)(short)row["Type"] == type) list.Add(ToObject(row));
            return list;
        }

        public bool TemplateExists(string name) { return TemplateExists(name, null); }

        /// <summary>True when another template of the installation has this name (ignoring case).</summary>
        public bool TemplateExists(string name, ITemplate exclude)
        {
            foreach (ITemplate t in Templates)
                if (String.Compare(t.Name, name, true) == 0 && (exclude == null || exclude.Id != t.Id)) return true;
            return false;
        }

        public bool TemplateExists(int folderId, string name) { return TemplateExists(folderId, name, null); }

        public bool TemplateExists(int folderId, string name, ITemplate exclude)
        {
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
                if (String.Compare((string)row["Name"], name, true) == 0 && (exclude == null || exclude.Id != (int)row["TemplateId"])) return true;
            return false;
        }

        public List<ITemplate> Templates
        {
            get
            {
                List<ITemplate> list = new List<ITemplate>();
                foreach (Dictionary<string, object> row in Rows)
                    if ((int)row["InstallationId"] == CurrentInstallation.Id) list.Add(ToObject(row));
                return list;
            }
        }

        private static Dictionary<string, object> ToRow(IUser user, ITemplate t)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["FolderId"] = t.Folder.Id;
            row["Name"] = t.Name ?? "";
            row["Description"] = t.Description ?? "";
            row["Type"] = (short)t.Type;
            row["PredefinedType"] = (short)t.PredefinedType;
            row["From"] = t.From == null ? "" : t.From.ToString();
            row["Format"] = (short)t.Format;
            row["SubjectEncoding"] = (t.SubjectEncoding ?? Encoding.Default).CodePage;
            row["HtmlEncoding"] = (t.HtmlEncoding ?? Encoding.Default).CodePage;
            row["RtfEncoding"] = (t.RtfEncoding ?? Encoding.Default).CodePage;
            row["PlainEncoding"] = (t.PlainEncoding ?? Encoding.Default).CodePage;
            row["Subject"] = t.Subject ?? "";
            row["Html"] = t.Html ?? "";
            row["Rtf"] = t.Rtf ?? "";
            row["Plain"] = t.Plain ?? "";
            row["Attachments"] = t.Attachments == null ? "" : t.Attachments.ToString();
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return row;
        }

        private ITemplate ToObject(Dictionary<string, object> row)
        {
            string from = (string)row["From"];
            return new Template(CurrentInstallation, new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]), (int)row["TemplateId"],
                (string)row["Name"], (string)row["Description"], (TemplateTypeEnum)(short)row["Type"], (PredefinedTemplateTypeEnum)(short)row["PredefinedType"],
                String.IsNullOrEmpty(from) ? null : new EmailAddress(from), (TemplateFormatEnum)(short)row["Format"],
                Encoding.GetEncoding((int)row["SubjectEncoding"]), Encoding.GetEncoding((int)row["HtmlEncoding"]), Encoding.GetEncoding((int)row["RtfEncoding"]),
                Encoding.GetEncoding((int)row["PlainEncoding"]), (string)row["Subject"], (string)row["Html"], (string)row["Rtf"], (string)row["Plain"],
                new AttachmentNameList((string)row["Attachments"]),
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]), new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }
    }
}
