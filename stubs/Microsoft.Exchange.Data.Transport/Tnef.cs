// Stand-in for Microsoft.Exchange.Data.ContentTypes.Tnef (Exchange 2007's TNEF reader and writer;
// not served by any registry): reads and writes the TNEF stream format (signature, key, attributes
// with their checksums, and the MAPI property lists of the message and attachment attributes), with
// the members the callers (AlbeNix.Email.Engine.Ex2007.Parser) use. Property values are kept as their raw encoded bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Exchange.Data.ContentTypes.Tnef
{
    public enum TnefAttributeLevel { Message = 1, Attachment = 2 }

    public enum TnefAttributeTag
    {
        AttachRenderData = 0x00069002,
        MessageProps = 0x00069003,
        Attachment = 0x00069005,
        AttachData = 0x0006800F,
        AttachTitle = 0x00018010,
        MessageClass = 0x00078008,
    }

    public enum TnefPropertyTag
    {
        ReadReceiptRequested = 0x0029000B,
        AttachSize = 0x0E200003,
        AttachNum = 0x0E210003,
        AccessLevel = 0x0FF70003,
        RtfCompressed = 0x10090102,
        BodyHtmlA = 0x1013001E,
        BodyHtmlB = 0x10130102,
        BodyHtmlW = 0x1013001F,
        AttachDataObj = 0x3701000D,
        AttachMethod = 0x37050003,
        AttachLongFilenameA = 0x3707001E,
        AttachLongFilenameW = 0x3707001F,
        RenderingPosition = 0x370B0003,
        AttachContentIdA = 0x3712001E,
        AttachContentIdW = 0x3712001F,
    }

    internal static class TnefFormat
    {
        public const uint Signature = 0x223E9F78;

        public static bool IsVariable(int type)
        {
            type &= 0x0FFF;
            return type == 0x001E || type == 0x001F || type == 0x0102 || type == 0x000D;
        }

        public static int FixedSize(int type)
        {
            switch (type & 0x0FFF)
            {
                case 0x0005: case 0x0006: case 0x0007: case 0x0014: case 0x0040: return 8;
                case 0x0048: return 16;
                default: return 4;
            }
        }

        public static int Pad(int n) { return (4 - n % 4) % 4; }

        public static ushort Checksum(byte[] data, int offset, int count)
        {
            int sum = 0;
            for (int i = offset; i < offset + count; i++) sum += data[i];
            return (ushort)sum;
        }
    }

    public class TnefReader : IDisposable
    {
        private readonly BinaryReader _reader;
        private byte[] _data;

        public TnefReader(Stream stream)
        {
            _reader = new BinaryReader(stream);
            if (_reader.ReadUInt32() != TnefFormat.Signature)
                throw new InvalidDataException("Not a TNEF stream");
            AttachmentKey = _reader.ReadUInt16();
            PropertyReader = new TnefPropertyReader();
        }

        public int AttachmentKey { get; private set; }
        public TnefAttributeTag AttributeTag { get; private set; }
        public TnefAttributeLevel AttributeLevel { get; private set; }
        public int AttributeRawValueLength { get { return _data.Length; } }
        public TnefPropertyReader PropertyReader { get; private set; }
        internal byte[] AttributeData { get { return _data; } }

        public bool ReadNextAttribute()
        {
            if (_reader.BaseStream.Position >= _reader.BaseStream.Length)
                return false;
            AttributeLevel = (TnefAttributeLevel)_reader.ReadByte();
            AttributeTag = (TnefAttributeTag)_reader.ReadInt32();
            int length = _reader.ReadInt32();
            _data = _reader.ReadBytes(length);
            _reader.ReadUInt16();
            PropertyReader.Load(AttributeTag == TnefAttributeTag.MessageProps || AttributeTag == TnefAttributeTag.Attachment ? _data : null);
            return true;
        }

        public int ReadAttributeRawValue(byte[] buffer, int offset, int count)
        {
            count = Math.Min(count, _data.Length);
            Array.Copy(_data, 0, buffer, offset, count);
            return count;
        }

        public void Close() { _reader.Close(); }
        public void Dispose() { Close(); }
    }

    /// <summary>Walks the properties of a property-list attribute.</summary>
    public class TnefPropertyReader
    {
        private byte[] _data;
        private int _pos, _remaining, _valueOffset;

        internal void Load(byte[] data)
        {
            _data = data;
            _pos = 4;
            _remaining = data != null && data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
        }

        public TnefPropertyTag PropertyTag { get; private set; }
        public int RawValueLength { get; private set; }
        public bool IsNamedProperty { get; private set; }
        public bool IsObjectProperty { get { return ((int)PropertyTag & 0xFFFF) == 0x000D; } }
        internal int Start { get; private set; }
        internal int End { get; private set; }
        internal byte[] Data { get { return _data; } }

        /// <summary>The interface ID an object property's value starts with.</summary>
        public Guid ObjectIid
        {
            get
            {
                byte[] iid = new byte[16];
                if (RawValueLength >= 16) Array.Copy(_data, _valueOffset, iid, 0, 16);
                return new Guid(iid);
            }
        }

        public bool ReadNextProperty()
        {
            if (_remaining <= 0 || _pos >= _data.Length)
                return false;
            _remaining--;
            Start = _pos;
            int tag = BitConverter.ToInt32(_data, _pos);
            _pos += 4;
            PropertyTag = (TnefPropertyTag)tag;
            int type = tag & 0xFFFF;
            IsNamedProperty = ((uint)tag >> 16) >= 0x8000;
            if (IsNamedProperty)
            {
                _pos += 16;
                int kind = BitConverter.ToInt32(_data, _pos);
                _pos += 4;
                if (kind == 0) _pos += 4;
                else { int n = BitConverter.ToInt32(_data, _pos); _pos += 4 + n + TnefFormat.Pad(n); }
            }
            int count = 1;
            if ((type & 0x1000) != 0 || TnefFormat.IsVariable(type))
            {
                count = BitConverter.ToInt32(_data, _pos);
                _pos += 4;
            }
            _valueOffset = -1;
            for (int i = 0; i < count; i++)
            {
                int length = TnefFormat.FixedSize(type);
                if (TnefFormat.IsVariable(type))
                {
                    length = BitConverter.ToInt32(_data, _pos);
                    _pos += 4;
                }
                if (_valueOffset < 0) { _valueOffset = _pos; RawValueLength = length; }
                _pos += length + (TnefFormat.IsVariable(type) ? TnefFormat.Pad(length) : 0);
            }
            End = _pos;
            return true;
        }

        public int ReadRawValue(byte[] buffer, int offset, int count)
        {
            count = Math.Min(count, RawValueLength);
            Array.Copy(_data, _valueOffset, buffer, offset, count);
            return count;
        }
    }

    public class TnefWriter : IDisposable
    {
        private readonly BinaryWriter _writer;
        private int _tag;
        private TnefAttributeLevel _level;
        private MemoryStream _attribute;
        private MemoryStream _properties;
        private int _propertyCount;
        private int _propertyTag;
        private byte[] _propertyName;
        private MemoryStream _value;

        public TnefWriter(Stream stream, int attachmentKey)
        {
            _writer = new BinaryWriter(stream);
            _writer.Write(TnefFormat.Signature);
            _writer.Write((ushort)attachmentKey);
        }

        public void StartAttribute(TnefAttributeTag tag, TnefAttributeLevel level)
        {
            EndAttribute();
            _tag = (int)tag;
            _level = level;
            _attribute = new MemoryStream();
        }

        public void WriteAttributeRawValue(byte[] buffer, int offset, int count)
        {
            _attribute.Write(buffer, offset, count);
        }

        /// <summary>Copies the reader's current attribute as it is.</summary>
        public void WriteAttribute(TnefReader reader)
        {
            StartAttribute(reader.AttributeTag, reader.AttributeLevel);
            WriteAttributeRawValue(reader.AttributeData, 0, reader.AttributeData.Length);
        }

        public void StartProperty(TnefPropertyTag tag)
        {
            EndProperty();
            if (_properties == null) _properties = new MemoryStream();
            _propertyTag = (int)tag;
            _propertyName = null;
            _value = new MemoryStream();
        }

        /// <summary>A named property: its property set and numeric name.</summary>
        public void StartProperty(TnefPropertyTag tag, Guid propertySet, int id)
        {
            StartProperty(tag);
            MemoryStream name = new MemoryStream();
            name.Write(propertySet.ToByteArray(), 0, 16);
            name.Write(BitConverter.GetBytes(0), 0, 4);
            name.Write(BitConverter.GetBytes(id), 0, 4);
            _propertyName = name.ToArray();
        }

        public void StartPropertyValue() { }

        public void WritePropertyRawValue(byte[] buffer, int offset, int count) { _value.Write(buffer, offset, count); }

        public void WritePropertyValue(Stream stream) { stream.CopyTo(_value); }

        public void WritePropertyValue(bool value) { _value.Write(BitConverter.GetBytes(value ? 1 : 0), 0, 4); }

        public void WritePropertyValue(int value) { _value.Write(BitConverter.GetBytes(value), 0, 4); }

        public void WritePropertyValue(string value)
        {
            Encoding encoding = (_propertyTag & 0xFFFF) == 0x001E ? Encoding.Default : Encoding.Unicode;
            byte[] bytes = encoding.GetBytes(value + "\0");
            _value.Write(bytes, 0, bytes.Length);
        }

        public void WriteProperty(TnefPropertyTag tag, object value)
        {
            StartProperty(tag);
            if (value is byte[]) WritePropertyRawValue((byte[])value, 0, ((byte[])value).Length);
            else if (value is bool) WritePropertyValue((bool)value);
            else if (value is string) WritePropertyValue((string)value);
            else WritePropertyValue(Convert.ToInt32(value));
        }

        /// <summary>Copies the reader's current property as it is.</summary>
        public void WriteProperty(TnefPropertyReader reader)
        {
            EndProperty();
            if (_properties == null) _properties = new MemoryStream();
            _properties.Write(reader.Data, reader.Start, reader.End - reader.Start);
            _propertyCount++;
        }

        private void EndProperty()
        {
            if (_value == null) return;
            BinaryWriter w = new BinaryWriter(_properties);
            w.Write(_propertyTag);
            if (_propertyName != null) w.Write(_propertyName);
            byte[] value = _value.ToArray();
            if (TnefFormat.IsVariable(_propertyTag & 0xFFFF))
            {
                w.Write(1);
                w.Write(value.Length);
                w.Write(value);
                w.Write(new byte[TnefFormat.Pad(value.Length)]);
            }
            else
            {
                Array.Resize(ref value, TnefFormat.FixedSize(_propertyTag & 0xFFFF));
                w.Write(value);
            }
            _propertyCount++;
            _value = null;
        }

        private void EndAttribute()
        {
            EndProperty();
            if (_attribute == null) return;
            byte[] data;
            if (_properties != null)
            {
                MemoryStream list = new MemoryStream();
                list.Write(BitConverter.GetBytes(_propertyCount), 0, 4);
                _properties.WriteTo(list);
                data = list.ToArray();
            }
            else
                data = _attribute.ToArray();
            _writer.Write((byte)_level);
            _writer.Write(_tag);
            _writer.Write(data.Length);
            _writer.Write(data);
            _writer.Write(TnefFormat.Checksum(data, 0, data.Length));
            _attribute = null;
            _properties = null;
            _propertyCount = 0;
        }

        public void Flush()
        {
            EndAttribute();
            _writer.Flush();
        }

        public void Close()
        {
            Flush();
            _writer.Close();
        }

        public void Dispose() { Close(); }
    }
}
