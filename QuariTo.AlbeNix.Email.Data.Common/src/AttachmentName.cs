using System;
using System.IO;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// One file of an attachment list, by its full path.
    /// </summary>
    [Serializable]
    public class AttachmentName : IAttachmentName
    {
        private string _pathFilename;

        public AttachmentName(string pathFilename)
        {
            _pathFilename = pathFilename.Trim();
        }

        public string Filename { get { return Path.GetFileName(_pathFilename); } }
        public string PathFilename { get { return _pathFilename; } }
        public string Extension { get { return Path.GetExtension(_pathFilename).TrimStart('.').ToLowerInvariant(); } }

        /// <summary>The MIME type for the extension; application/octet-stream when unknown.</summary>
        public string ContentType
        {
            get
            {
                switch (Extension)
                {
                    case "txt": return "text/plain";
                    case "htm": case "html": return "text/html";
                    case "rtf": return "application/rtf";
                    case "pdf": return "application/pdf";
                    case "gif": return "image/gif";
                    case "jpg": case "jpeg": return "image/jpeg";
                    case "png": return "image/png";
                    case "zip": return "application/zip";
                    default: return "application/octet-stream";
                }
            }
        }

        public override string ToString() { return _pathFilename; }
    }
}
