/*
 * Wraps a named object in a request that can be turned into bytes as binary or XML and read back.
 * Serialize uses the instance's Formatting field, but Deserialize takes the format as a parameter
 * because it cannot be read before the bytes are decoded, so sender and receiver must agree on it.
 * The work is passed to the BinarySerialize and XMLSerialize helpers, with the RequestObject type
 * given for XML.
 */
using System;
using QuariTo.Common;

namespace QuariTo.Data.Common
{
    /// <summary>
    /// Object formating types
    /// </summary>
    public enum RequestFormattingTypeEnum
    { 
        Binary = 0,
        XML = 1,
        /// <summary>
        /// Default and OBJECT_SAVE_EXTERNAL share value 0 with Binary, so they reach the Binary
        /// case in every switch.
        /// </summary>
        Default = Binary,
        OBJECT_SAVE_EXTERNAL = Binary
    }

    [Serializable()]
    public class RequestObject
    {
        public RequestFormattingTypeEnum Formatting;
        public string ObjectName;
        public object Object;

        /// <summary>
        /// Constructor
        /// </summary>
        public RequestObject()
        {
            // Every request starts as binary, and a caller sets Formatting to XML before Serialize
            // to change it.
            this.Formatting = RequestFormattingTypeEnum.Binary;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectName"></param>
        /// <param name="obj"></param>
        public RequestObject(string objectName, object obj) : this()
        {
            this.ObjectName = objectName;
            this.Object = obj;
        }

        /// <summary>
        /// Serializes this object with the specified formator
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            byte[] buf = null;
            // A value other than Binary or XML matches no case, so null is returned.
            switch (this.Formatting)
            {
                case RequestFormattingTypeEnum.Binary:
                    buf = BinarySerialize.ToBuffer(this);
                    break;
                case RequestFormattingTypeEnum.XML:
                    buf = XMLSerialize.ToBuffer(typeof(RequestObject), this);
                    break;
            }

            return buf;
        }

        /// <summary>
        /// Deserializes a request object with the specified format
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static RequestObject Deserialize(byte[] buf, RequestFormattingTypeEnum format)
        { 
            RequestObject ro = null;
            // An unmatched format also returns null instead of throwing.
            switch (format)
            {
                case RequestFormattingTypeEnum.Binary:
                    // The cast throws InvalidCastException if the bytes decode to another type.
                    ro = (RequestObject)BinarySerialize.ToObject(buf);
                    break;
                case RequestFormattingTypeEnum.XML:
                    ro = (RequestObject)XMLSerialize.ToObject(typeof(RequestObject), buf);
                    break;
            }

            return ro;
        }
    }
}
