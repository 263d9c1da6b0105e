using System;

using PPEmailData = QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    // We don't need to serialize this, it's part of EmailMessageFork which has it's own serialization
    public class EmailAttachment : PPEmailData.IEmailAttachment
    {
        #region Member Declarations

        private string _contentType;
        private string _displayName;
        private string _shortName;
        private bool _isInline;
        private bool _isEmbedded;
        private bool _isEmailMessage;
        
        // Serialized Location
        private byte[] _content;

        // Native Location cannot be serialized
        [NonSerialized]
        private object _reference;

        #endregion
        #region Constructors

        /// <summary>
        /// Both content and reference are stored exactly as passed; either may be null and no check
        /// is made here.
        /// </summary>
        public EmailAttachment(string contentType, string displayName, string shortName, bool isInline, bool isEmbedded, bool isEmailMessage, byte[] content, object reference)
        {
            _contentType = contentType;
            _displayName = displayName;
            _shortName = shortName;
            _isInline = isInline;
            _isEmbedded = isEmbedded;
            _isEmailMessage = isEmailMessage;
            _content = content;
            _reference = reference;
        }

        #endregion
        #region Interface Implementations

        #region IEmailAttachment

        public string ContentType
        {
            get { return _contentType; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public string ShortName
        {
            get { return _shortName; }
        }

        public bool IsInline
        {
            get { return _isInline; }
        }

        public bool IsEmbedded
        {
            get { return _isEmbedded; }
        }

        public bool IsEmailMessage
        {
            get { return _isEmailMessage; }
        }

        /// <summary>
        /// True when either the display name or the short name ends in ".zip", compared
        /// case-insensitively, so "Report.ZIP" counts.
        /// </summary>
        public bool IsZipArchive
        {
            get { return string.Equals(System.IO.Path.GetExtension(DisplayName), ".zip", StringComparison.OrdinalIgnoreCase) || string.Equals(System.IO.Path.GetExtension(ShortName), ".zip", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// The attachment's bytes as held in memory, as opposed to Reference, which points at the
        /// attachment in its native form.
        /// </summary>
        public byte[] Content
        {
            get { return _content; }
        }

        public object Reference
        {
            get { return _reference; }
        }

        #endregion

        #endregion
    }
}
