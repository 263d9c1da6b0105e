/*
 * Describes a failure in an archiver queue: the reason, the queue location, the affected data item
 * and its size, plus a severity and whether temporary files should be removed. The fullest
 * constructor reads the item's size once, at construction.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using QuariTo.AlbeNix.Archiver.Enums;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [Serializable]
    [XmlRoot(ElementName = "QueueException", DataType = "QuariTo.AlbeNix.Archiver.QueueException", IsNullable = false)]
    public class QueueException
    {
        [XmlElement("Reason")]
        public ExceptionReasonEnum reason;
        [XmlElement("Location")]
        public QueueLocationEnum location;
        [XmlElement("Data")]
        public ArchiverData archiverData;
        [XmlElement("ValueSize")]
        public long ValueSize;

        public Severity Severity;
        public bool RemoveTempFiles;

        public QueueException()
        {
        }

        public QueueException(ExceptionReasonEnum _reason, QueueLocationEnum _location, bool remove, Severity sev)
        {
            this.reason = _reason;
            this.location = _location;
            this.RemoveTempFiles = remove;
            this.Severity = sev;
        }

        public QueueException(ExceptionReasonEnum _reason, QueueLocationEnum _location, bool remove, ArchiverData _archData, Severity sev)
            : this(_reason, _location, remove, sev)
        {
            this.archiverData = _archData;
            if (_archData != null)
            {
                // Reading ValueSize goes through LocalDataPath, so building this object can fetch
                // the content from a remote reference. The -1 below marks that no data item was
                // given, distinct from the 0 that ValueSize returns when no file is found.
                this.ValueSize = _archData.ValueSize;
            }
            else
            {
                this.ValueSize = -1;
            }
        }
    }
}
