using System;
using QuariTo.Common;

namespace QuariTo.Data.Common
{
    /// <summary>
    /// Result type of the return object
    /// </summary>
    public enum ReturnResultEnum
    {
        Success = 0,
        Error = 1,
        SUCCESS = Success,
        OK = Success,
        Failure = Error,
        ApplicationError = Error
    }

    [Serializable()]
    public class ReturnObject
    {
        public RequestFormattingTypeEnum Formatting;
        public ReturnResultEnum Result;
        public object Object;

        /// <summary>
        /// Constructor
        /// </summary>
        public ReturnObject()
        {
            this.Result = ReturnResultEnum.Success;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="result">ReturnResultEnum type of object</param>
        /// <param name="obj">Some object</param>
        public ReturnObject(ReturnResultEnum result, object obj) : this()
        {
            this.Result = result;
            this.Object = obj;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">Some returned object</param>
        public ReturnObject(object obj) : this()
        {
            this.Object = obj;
        }

        /// <summary>
        /// Serializes the object using the specified formatting
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            byte[] buffer = null;
            switch (this.Formatting)
            {
                case RequestFormattingTypeEnum.Binary:
                    buffer = BinarySerialize.ToBuffer(this);
                    break;
                case RequestFormattingTypeEnum.XML:
                    buffer = XMLSerialize.ToBuffer(typeof(ReturnObject), this);
                    break;
            }

            return buffer;
        }

        /// <summary>
        /// Deserializes a return object with the specified formatting
        /// </summary>
        /// <param name="buf">Byte buffer</param>
        /// <param name="format">Formatting type</param>
        /// <returns></returns>
        public static ReturnObject Deserialize(byte[] buf, RequestFormattingTypeEnum format)
        {
            ReturnObject ro = null;
            switch (format)
            {
                case RequestFormattingTypeEnum.Binary:
                    ro = (ReturnObject)BinarySerialize.ToObject(buf);
                    break;
                case RequestFormattingTypeEnum.XML:
                    ro = (ReturnObject)XMLSerialize.ToObject(typeof(ReturnObject), buf);
                    break;
            }
            return ro;
        }

        /// <summary>Deserializes a reply in the default (binary) formatting.</summary>
        public static ReturnObject Deserialize(byte[] buf)
        {
            return Deserialize(buf, RequestFormattingTypeEnum.Default);
        }
    }
}
