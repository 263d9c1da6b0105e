using System;
using System.Xml;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// A failure while handling an item's XML; ErrorReporting sends XmlDoc along with the error.
    /// </summary>
    public class XmlDataException : Exception
    {
        public XmlDocument XmlDoc;
        public ErrorCodeEnum ErrorCode;

        public XmlDataException(XmlDocument xmlDoc, ErrorCodeEnum errorCode)
            : this(xmlDoc, errorCode, null)
        {
        }

        public XmlDataException(XmlDocument xmlDoc, ErrorCodeEnum errorCode, Exception innerException)
            : base(errorCode.ToString(), innerException)
        {
            XmlDoc = xmlDoc;
            ErrorCode = errorCode;
        }
    }
}
