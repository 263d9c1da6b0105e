/*
 * Parsed view of one fork's email, disposable. Envelope values (sender, recipients, TNEF and
 * S/MIME flags) are read-only. Header fields, subject, priority and the HTML, RTF and plain bodies
 * can be read or set. It adds, lists and removes attachments, searches headers, IP addresses and
 * links, detects auto-replies and reports, and converts or trims the message. Fork,
 * UpdateForkContent, Modified and SaveToFile link these edits back to the fork's raw content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// IDisposable, so an owner of a parser should dispose it when done.
    /// </summary>
    public interface IEmailMessageParser : IDisposable
    {
        IEmailMessageFork Fork { get; set; }

        /// <summary>
        /// Paired with Modified, which reports whether edits are pending against the fork's
        /// content.
        /// </summary>
        void UpdateForkContent();

        void SaveToFile(string fileName);

        bool Modified { get; }

        // Envelope
        //

        bool HasTnef { get; }

        // S/MIME status.
        bool IsEncrypted { get; }

        bool IsSigned { get; }

        /// <summary>
        /// Sender and Recipients are get-only envelope values, while From, To, Cc, Bcc and ReplyTo
        /// below are settable header fields.
        /// </summary>
        IEmailAddress Sender { get; }

        IRecipientList Recipients { get; }

        // Headers

        IEmailAddress From { get; set; }

        IRecipientList To { get; set; }

        IRecipientList Cc { get; set; }

        IRecipientList Bcc { get; set; }

        IRecipientList ReplyTo { get; set; }

        string MessageId { get; }

        /// <summary>
        /// SCL is a plain int with a setter, so nothing here limits its range.
        /// </summary>
        int SCL { get; set; }

        string MessageClass { get; }

        EmailPriorityEnum Priority { get; set; }

        EmailSensitivityEnum Sensitivity { get; }

        bool HasReadReceipt { get; }

        DateTime DateSent { get; }

        /// <summary>
        /// Two DateTime forms of the sent date; DateSent and DateSentLocal are both read-only.
        /// </summary>
        DateTime DateSentLocal { get; }

        string Subject { get; set; }

        // Thread analysis.
        //
        string ThreadContent { get; }

        string ThreadIndex { get; }

        // content
        //
        void AddEmailBody(EmailBodyTypeEnum format);

        void CreateAndAttachOriginalEmailMessage();

        /// <summary>
        /// Read-only format of the current body; AddEmailBody takes an EmailBodyTypeEnum format to
        /// add.
        /// </summary>
        EmailBodyTypeEnum EmailBodyFormat { get; }
        
        Encoding EmailBodyEncoding { get; set; }

        string HtmlBody { get; set; }
        
        string RtfBody { get; set; }
        
        /// <summary>
        /// RTF is exposed both as a string (RtfBody) and as raw bytes.
        /// </summary>
        byte[] RtfBodyBytes { get; set; }

        string PlainTextBody { get; set; }

		/// <summary>
		/// Options are typed object, so callers pass whatever the implementation expects.
		/// </summary>
		void SetHtmlBodyEx(string html, object options);
		
		/// <summary>
		/// Besides the options, takes a start position and an advance amount for the RTF bytes.
		/// </summary>
		void SetRtfBodyEx(byte[] rtf,
                          object options,
                          int advanceFromPosition,
                          int advanceBy);

		/// <summary>
		/// Read-only text form of the content.
		/// </summary>
		string ContentCheckText { get; }

        bool HasAttachments { get; }

        IEnumerable<IEmailAttachment> Attachments { get; }

        IAttachmentNameList AttachmentNames { get; }

        void AddAttachment(string fileName, string contentType, string name);
        
        /// <summary>
        /// Same as the file overload, but reads the attachment from a Stream.
        /// </summary>
        void AddAttachment(Stream stm, string contentType, string name);
        
        /// <summary>
        /// Adds an inline attachment named by a cid, for reference from the body.
        /// </summary>
        void AddInlineAttachment(string fileName, string contentType, string name, string cid);

        void RemoveAttachment(IEmailAttachment attachment);

        List<string> MessageHeaders { get; }

        /// <summary>
        /// Returns a List because a header name can occur more than once.
        /// </summary>
        List<string> FindHeader(string name);

        /// <summary>
        /// The two flags choose whether internal addresses, external addresses or both are
        /// returned.
        /// </summary>
        List<IPAddress> GetHeaderIpAddresses(bool includeInternal, bool includeExternal);

        List<string> GetContentLinks(bool checkTldList);

        /// <summary>
        /// Takes a list of marker strings to test against.
        /// </summary>
        bool IsAutoReply(List<string> autoReplyContants);

        /// <summary>
        /// IsReport, ReportAttachment and ReportStatusCode describe a report message together.
        /// </summary>
        bool IsReport { get; }

        IEmailAttachment ReportAttachment { get; }

        string ReportStatusCode { get; }

        /// <summary>
        /// These edit methods return bool to report whether the change was made.
        /// </summary>
        bool ConvertBodyToPlainText();

        bool ConvertToSmtp();

        bool AddXHeader(string name, string value);

        bool RemoveReadRequest();
    }
}
