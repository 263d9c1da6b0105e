// Stand-in for Microsoft.Exchange.Data.Mime (Exchange 2007's MIME document API, in
// Microsoft.Exchange.Data.Common; not served by any registry): a MIME tree with its header lists,
// parsed and written by MimeKit (from NuGet). Written from the callers (AlbeNix.Email.Engine.Ex2007.Parser and AlbeNix.Email.Engine.Ex2007) only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Microsoft.Exchange.Data.Mime
{
    public enum ContentTransferEncoding { Unknown, SevenBit, EightBit, Binary, QuotedPrintable, Base64, UUEncode }

    public enum HeaderId { Unknown, ContentType, ContentDisposition, ContentTransferEncoding, ContentId, DispositionNotificationTo, Received, Subject, From, To, Cc, Bcc, ReplyTo, MessageId, Date }

    /// <summary>A node of the tree; a MIME part's children are the parts of its multipart body.</summary>
    public abstract class MimeNode : IEnumerable<MimeNode>
    {
        public virtual MimeNode Parent { get { return null; } }
        public virtual MimeNode FirstChild { get { return this.FirstOrDefault(); } }
        public virtual MimeNode NextSibling { get { return null; } }
        public virtual void RemoveChild(MimeNode node) { throw new NotSupportedException(); }
        public virtual MimeNode AppendChild(MimeNode node) { throw new NotSupportedException(); }
        public abstract IEnumerator<MimeNode> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class MimeDocument
    {
        internal static readonly FormatOptions Options = CreateOptions();
        private static FormatOptions CreateOptions()
        {
            FormatOptions options = FormatOptions.Default.Clone();
            options.NewLineFormat = NewLineFormat.Dos;
            return options;
        }

        private readonly Func<MimePart> _root;
        internal MimeDocument(Func<MimePart> root) { _root = root; }
        public MimePart RootPart { get { return _root(); } }
        public void WriteTo(Stream stream) { RootPart.Entity.WriteTo(Options, stream); }
    }

    /// <summary>A MIME entity; Document is the root holder, so that Parent and NextSibling can be found.</summary>
    public class MimePart : MimeNode
    {
        internal readonly MimeEntity Entity;
        internal readonly Func<MimeEntity> Root;

        internal MimePart(MimeEntity entity, Func<MimeEntity> root)
        {
            Entity = entity;
            Root = root;
        }

        public HeaderList Headers { get { return new HeaderList(Entity.Headers); } }

        public string ContentType { get { return Entity.ContentType.MimeType.ToLowerInvariant(); } }

        public ContentTransferEncoding ContentTransferEncoding
        {
            get
            {
                MimeKit.MimePart part = Entity as MimeKit.MimePart;
                switch (part != null ? part.ContentTransferEncoding : ContentEncoding.Default)
                {
                    case ContentEncoding.Base64: return ContentTransferEncoding.Base64;
                    case ContentEncoding.QuotedPrintable: return ContentTransferEncoding.QuotedPrintable;
                    case ContentEncoding.EightBit: return ContentTransferEncoding.EightBit;
                    case ContentEncoding.Binary: return ContentTransferEncoding.Binary;
                    case ContentEncoding.UUEncode: return ContentTransferEncoding.UUEncode;
                    default: return ContentTransferEncoding.SevenBit;
                }
            }
        }

        private Multipart ParentEntity
        {
            get { return FindParent(Root(), Entity); }
        }

        internal static Multipart FindParent(MimeEntity node, MimeEntity child)
        {
            Multipart multipart = node as Multipart;
            if (multipart == null)
                return null;
            foreach (MimeEntity e in multipart)
            {
                if (ReferenceEquals(e, child))
                    return multipart;
                Multipart found = FindParent(e, child);
                if (found != null)
                    return found;
            }
            return null;
        }

        public override MimeNode Parent
        {
            get { Multipart parent = ParentEntity; return parent == null ? null : new MimePart(parent, Root); }
        }

        public override MimeNode NextSibling
        {
            get
            {
                Multipart parent = ParentEntity;
                if (parent == null)
                    return null;
                int i = parent.IndexOf(Entity);
                return i + 1 < parent.Count ? new MimePart(parent[i + 1], Root) : null;
            }
        }

        public override IEnumerator<MimeNode> GetEnumerator()
        {
            Multipart multipart = Entity as Multipart;
            if (multipart != null)
                foreach (MimeEntity e in multipart.ToList())
                    yield return new MimePart(e, Root);
        }

        public override void RemoveChild(MimeNode node)
        {
            ((Multipart)Entity).Remove(((MimePart)node).Entity);
        }

        public override MimeNode AppendChild(MimeNode node)
        {
            ((Multipart)Entity).Add(((MimePart)node).Entity);
            return node;
        }

        /// <summary>The decoded content; a multipart has none, an attached message gives its bytes.</summary>
        public Stream GetContentReadStream()
        {
            MemoryStream ms = new MemoryStream();
            MimeKit.MimePart part = Entity as MimeKit.MimePart;
            MessagePart message = Entity as MessagePart;
            if (part != null && part.Content != null)
                part.Content.DecodeTo(ms);
            else if (message != null && message.Message != null)
                message.Message.WriteTo(MimeDocument.Options, ms);
            ms.Position = 0;
            return ms;
        }

        public bool TryGetContentReadStream(out Stream stream)
        {
            stream = null;
            if (!(Entity is MimeKit.MimePart) && !(Entity is MessagePart))
                return false;
            stream = GetContentReadStream();
            return true;
        }

        public Stream GetContentWriteStream(ContentTransferEncoding encoding)
        {
            return new ContentWriteStream(this, encoding);
        }

        internal void SetContent(byte[] content, ContentTransferEncoding encoding)
        {
            MessagePart message = Entity as MessagePart;
            if (message != null)
            {
                message.Message = MimeMessage.Load(new MemoryStream(content));
                return;
            }
            MimeKit.MimePart part = (MimeKit.MimePart)Entity;
            part.Content = new MimeContent(new MemoryStream(content));
            switch (encoding)
            {
                case ContentTransferEncoding.QuotedPrintable: part.ContentTransferEncoding = ContentEncoding.QuotedPrintable; break;
                case ContentTransferEncoding.SevenBit:
                    part.ContentTransferEncoding = content.Any(b => b > 127) ? ContentEncoding.QuotedPrintable : ContentEncoding.SevenBit;
                    break;
                default: part.ContentTransferEncoding = ContentEncoding.Base64; break;
            }
        }

        public override bool Equals(object obj)
        {
            MimePart other = obj as MimePart;
            return other != null && ReferenceEquals(other.Entity, Entity);
        }

        public override int GetHashCode() { return Entity.GetHashCode(); }
    }

    /// <summary>Collects what is written and stores it, encoded, in the part when closed.</summary>
    internal class ContentWriteStream : MemoryStream
    {
        private readonly Action<byte[]> _commit;
        private bool _committed;

        public ContentWriteStream(MimePart part, ContentTransferEncoding encoding)
        {
            _commit = bytes => part.SetContent(bytes, encoding);
        }

        public ContentWriteStream(Action<byte[]> commit) { _commit = commit; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_committed)
            {
                _committed = true;
                _commit(ToArray());
            }
            base.Dispose(disposing);
        }
    }

    public class HeaderList : MimeNode
    {
        private readonly MimeKit.HeaderList _headers;
        internal HeaderList(MimeKit.HeaderList headers) { _headers = headers; }

        internal static string NameOf(HeaderId id)
        {
            return Regex.Replace(id.ToString(), "(?<=[a-z])([A-Z])", "-$1");
        }

        public Header FindFirst(string name)
        {
            MimeKit.Header h = _headers.FirstOrDefault(x => string.Equals(x.Field, name, StringComparison.OrdinalIgnoreCase));
            return h == null ? null : Header.Wrap(h);
        }

        public Header FindFirst(HeaderId id) { return FindFirst(NameOf(id)); }

        public Header[] FindAll(string name)
        {
            return _headers.Where(x => string.Equals(x.Field, name, StringComparison.OrdinalIgnoreCase)).Select(Header.Wrap).ToArray();
        }

        public Header[] FindAll(HeaderId id) { return FindAll(NameOf(id)); }

        public override MimeNode AppendChild(MimeNode node)
        {
            _headers.Add(((Header)node).Inner);
            return node;
        }

        public override void RemoveChild(MimeNode node)
        {
            _headers.Remove(((Header)node).Inner);
        }

        public override IEnumerator<MimeNode> GetEnumerator()
        {
            foreach (MimeKit.Header h in _headers.ToList())
                yield return Header.Wrap(h);
        }
    }

    public class Header : MimeNode
    {
        internal readonly MimeKit.Header Inner;
        internal Header(MimeKit.Header inner) { Inner = inner; }

        internal static Header Wrap(MimeKit.Header h)
        {
            return string.Equals(h.Field, "Received", StringComparison.OrdinalIgnoreCase) ? new ReceivedHeader(h) : new Header(h);
        }

        public static Header Create(string name) { return Wrap(new MimeKit.Header(name, "")); }

        public static Header Create(HeaderId id) { return Create(HeaderList.NameOf(id)); }

        public string Name { get { return Inner.Field; } }

        public string Value
        {
            get { return Inner.Value == null ? null : Inner.Value.Trim(); }
            set { Inner.Value = value ?? ""; }
        }

        public override IEnumerator<MimeNode> GetEnumerator() { yield break; }

        public override bool Equals(object obj)
        {
            Header other = obj as Header;
            return other != null && ReferenceEquals(other.Inner, Inner);
        }

        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class ReceivedHeader : Header
    {
        internal ReceivedHeader(MimeKit.Header inner) : base(inner) { }

        /// <summary>The TCP information the receiving host noted about the sender: "(host [ip])" after "from name".</summary>
        public string FromTcpInfo
        {
            get
            {
                Match m = Regex.Match(Value ?? "", @"^\s*from\s+\S+\s*\(([^)]*)\)", RegexOptions.IgnoreCase);
                return m.Success ? m.Groups[1].Value : null;
            }
        }
    }
}
