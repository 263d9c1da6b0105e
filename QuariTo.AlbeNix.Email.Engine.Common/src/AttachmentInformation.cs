using System;

using PPEmailData = QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    [Serializable()]
    public class AttachmentInformation : IAttachmentInformation
    {
        private string _name;
        private string _extension;
        private string _contentType;
        private bool _inline;
        private long _size;

        /// <summary>
        /// The extension is taken from the name with its dot removed, so "report.pdf" gives "pdf",
        /// and a name without an extension gives an empty string.
        /// </summary>
        public AttachmentInformation(string name, string contentType, bool inline, long size)
        {
            _name = name;
            _extension = System.IO.Path.GetExtension(name).Replace(".", "");
            _contentType = contentType;
            _inline = inline;
            _size = size;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Extension
        {
            get { return _extension; }
        }

        public string ContentType
        {
            get { return _contentType; }
        }

        public bool Inline
        {
            get { return _inline; }
        }

        /// <summary>
        /// Size in bytes as passed in by the caller; it is not computed from any content.
        /// </summary>
        public long Size
        {
            get { return _size; }
        }
    }
}
