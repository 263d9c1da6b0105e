using System;
using System.Xml;

namespace QuariTo.Common
{
    /// <summary>
    /// Reads the content of one element (the "chunk") of an underlying reader. Built on a reader
    /// positioned at an element, it steps inside it; ReadEndElement at the chunk's end consumes
    /// the closing tag, after which the chunk is at its end (Read returns false). Disposing it
    /// skips what is left of the element, so the underlying reader is always past it. Every
    /// other call goes to the underlying reader, which may be used alongside.
    /// </summary>
    public class XmlChunkReader : XmlReader
    {
        private readonly XmlReader _reader;
        private readonly int _depth;
        private bool _done;

        public XmlChunkReader(XmlReader reader)
        {
            _reader = reader;
            _reader.MoveToContent();
            _depth = _reader.Depth;
            bool empty = _reader.IsEmptyElement;
            _reader.Read();
            _done = empty;
        }

        private bool AtChunkEnd
        {
            get { return _reader.NodeType == XmlNodeType.EndElement && _reader.Depth == _depth; }
        }

        public override bool Read()
        {
            if (_done) return false;
            if (AtChunkEnd || _reader.Depth < _depth || _reader.EOF)
            {
                if (AtChunkEnd) _reader.Read();
                _done = true;
                return false;
            }
            return _reader.Read();
        }

        public override void ReadEndElement()
        {
            if (_done) return;
            bool end = AtChunkEnd;
            _reader.ReadEndElement();
            if (end) _done = true;
        }

        public override void Close()
        {
            while (!_done && Read()) { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
        }

        public override XmlNodeType NodeType { get { return _done ? XmlNodeType.None : _reader.NodeType; } }
        public override bool EOF { get { return _done || _reader.EOF; } }
        public override ReadState ReadState { get { return _done ? ReadState.EndOfFile : _reader.ReadState; } }
        public override int AttributeCount { get { return _reader.AttributeCount; } }
        public override string BaseURI { get { return _reader.BaseURI; } }
        public override int Depth { get { return _reader.Depth; } }
        public override bool IsEmptyElement { get { return _reader.IsEmptyElement; } }
        public override bool IsDefault { get { return _reader.IsDefault; } }
        public override bool HasValue { get { return _reader.HasValue; } }
        public override string LocalName { get { return _done ? string.Empty : _reader.LocalName; } }
        public override string Name { get { return _done ? string.Empty : _reader.Name; } }
        public override string NamespaceURI { get { return _reader.NamespaceURI; } }
        public override XmlNameTable NameTable { get { return _reader.NameTable; } }
        public override string Prefix { get { return _reader.Prefix; } }
        public override string Value { get { return _reader.Value; } }
        public override string XmlLang { get { return _reader.XmlLang; } }
        public override XmlSpace XmlSpace { get { return _reader.XmlSpace; } }
        public override string GetAttribute(int i) { return _reader.GetAttribute(i); }
        public override string GetAttribute(string name) { return _reader.GetAttribute(name); }
        public override string GetAttribute(string name, string namespaceURI) { return _reader.GetAttribute(name, namespaceURI); }
        public override string LookupNamespace(string prefix) { return _reader.LookupNamespace(prefix); }
        public override void MoveToAttribute(int i) { _reader.MoveToAttribute(i); }
        public override bool MoveToAttribute(string name) { return _reader.MoveToAttribute(name); }
        public override bool MoveToAttribute(string name, string ns) { return _reader.MoveToAttribute(name, ns); }
        public override bool MoveToElement() { return _reader.MoveToElement(); }
        public override bool MoveToFirstAttribute() { return _reader.MoveToFirstAttribute(); }
        public override bool MoveToNextAttribute() { return _reader.MoveToNextAttribute(); }
        public override bool ReadAttributeValue() { return _reader.ReadAttributeValue(); }
        public override void ResolveEntity() { _reader.ResolveEntity(); }
    }

    /// <summary>
    /// Writes the content of one element into an underlying writer: elements it opens and leaves
    /// open are closed when it is disposed; document start/end and Close are not passed on.
    /// </summary>
    public class XmlChunkWriter : XmlWriter
    {
        private readonly XmlWriter _writer;
        private int _open;

        public XmlChunkWriter(XmlWriter writer)
        {
            _writer = writer;
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            _writer.WriteStartElement(prefix, localName, ns);
            _open++;
        }

        public override void WriteEndElement()
        {
            _writer.WriteEndElement();
            if (_open > 0) _open--;
        }

        public override void WriteFullEndElement()
        {
            _writer.WriteFullEndElement();
            if (_open > 0) _open--;
        }

        public override void Close()
        {
            while (_open > 0) WriteEndElement();
            _writer.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
        }

        public override void WriteStartDocument() { }
        public override void WriteStartDocument(bool standalone) { }
        public override void WriteEndDocument() { }
        public override WriteState WriteState { get { return _writer.WriteState; } }
        public override XmlWriterSettings Settings { get { return _writer.Settings; } }
        public override string XmlLang { get { return _writer.XmlLang; } }
        public override XmlSpace XmlSpace { get { return _writer.XmlSpace; } }
        public override void Flush() { _writer.Flush(); }
        public override string LookupPrefix(string ns) { return _writer.LookupPrefix(ns); }
        public override void WriteBase64(byte[] buffer, int index, int count) { _writer.WriteBase64(buffer, index, count); }
        public override void WriteCData(string text) { _writer.WriteCData(text); }
        public override void WriteCharEntity(char ch) { _writer.WriteCharEntity(ch); }
        public override void WriteChars(char[] buffer, int index, int count) { _writer.WriteChars(buffer, index, count); }
        public override void WriteComment(string text) { _writer.WriteComment(text); }
        public override void WriteDocType(string name, string pubid, string sysid, string subset) { _writer.WriteDocType(name, pubid, sysid, subset); }
        public override void WriteEndAttribute() { _writer.WriteEndAttribute(); }
        public override void WriteEntityRef(string name) { _writer.WriteEntityRef(name); }
        public override void WriteProcessingInstruction(string name, string text) { _writer.WriteProcessingInstruction(name, text); }
        public override void WriteRaw(char[] buffer, int index, int count) { _writer.WriteRaw(buffer, index, count); }
        public override void WriteRaw(string data) { _writer.WriteRaw(data); }
        public override void WriteStartAttribute(string prefix, string localName, string ns) { _writer.WriteStartAttribute(prefix, localName, ns); }
        public override void WriteString(string text) { _writer.WriteString(text); }
        public override void WriteSurrogateCharEntity(char lowChar, char highChar) { _writer.WriteSurrogateCharEntity(lowChar, highChar); }
        public override void WriteWhitespace(string ws) { _writer.WriteWhitespace(ws); }
    }
}
