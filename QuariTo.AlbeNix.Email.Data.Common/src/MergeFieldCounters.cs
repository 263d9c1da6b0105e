/*
 * Holds eleven merge-field counters (two daily, two monthly, two yearly and five unique) behind
 * the IMergeFieldCounter interface and converts them to and from XML by hand. The constructor puts
 * a new counter of the matching concrete type in every slot. WriteXml wraps each counter in an
 * element named after its property and serializes it with an XmlSerializer built for that concrete
 * type. ReadXml walks the child elements by name, finds the inner element of the concrete type,
 * deserializes it into the matching slot, and skips names it does not know. A slot with no element
 * in the XML keeps the counter it already had.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Stores MergeFieldCounters
    /// </summary>
    [Serializable]
    public class MergeFieldCounters : IMergeFieldCounters, IXmlSerializable
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MergeFieldCounters()
        {
            // Filling every slot here means a new object, or one read from XML that lacks some
            // wrapper elements, still has a counter in each slot, because ReadXml only replaces
            // slots it finds.
            _daily1 = new MergeFieldCounterDaily();
            _daily2 = new MergeFieldCounterDaily();
            _month1 = new MergeFieldCounterMonthly();
            _month2 = new MergeFieldCounterMonthly();
            _year1 = new MergeFieldCounterYearly();
            _year2 = new MergeFieldCounterYearly();
            _unique1 = new MergeFieldCounterUnique();
            _unique2 = new MergeFieldCounterUnique();
            _unique3 = new MergeFieldCounterUnique();
            _unique4 = new MergeFieldCounterUnique();
            _unique5 = new MergeFieldCounterUnique();
        }

        #endregion

        #region Members

        /// <summary>
        /// Each pair or group of fields is paired with one concrete type everywhere: _daily* with
        /// MergeFieldCounterDaily, _month* with MergeFieldCounterMonthly, _year* with
        /// MergeFieldCounterYearly and _unique* with MergeFieldCounterUnique. WriteXml serializes
        /// each slot with a serializer built for that type, so a value assigned through a setter
        /// should be of that type.
        /// </summary>
        private IMergeFieldCounter _daily1;
        private IMergeFieldCounter _daily2;
        private IMergeFieldCounter _month1;
        private IMergeFieldCounter _month2;
        private IMergeFieldCounter _year1;
        private IMergeFieldCounter _year2;
        private IMergeFieldCounter _unique1;
        private IMergeFieldCounter _unique2;
        private IMergeFieldCounter _unique3;
        private IMergeFieldCounter _unique4;
        private IMergeFieldCounter _unique5;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Daily1
        /// </summary>
        public IMergeFieldCounter Daily1
        {
            // The setter stores the reference it is given without checks, so the caller and this
            // object then share the same counter instance.
            get { return _daily1; }
            set { _daily1 = value; }
        }

        /// <summary>
        /// Gets or sets Daily2
        /// </summary>
        public IMergeFieldCounter Daily2
        {
            get { return _daily2; }
            set { _daily2 = value; }
        }

        /// <summary>
        /// Gets or sets Month1
        /// </summary>
        public IMergeFieldCounter Month1
        {
            get { return _month1; }
            set { _month1 = value; }
        }

        /// <summary>
        /// Gets or sets Month2
        /// </summary>
        public IMergeFieldCounter Month2
        {
            get { return _month2; }
            set { _month2 = value; }
        }

        /// <summary>
        /// Gets or sets Year1
        /// </summary>
        public IMergeFieldCounter Year1
        {
            get { return _year1; }
            set { _year1 = value; }
        }

        /// <summary>
        /// Gets or sets Year2
        /// </summary>
        public IMergeFieldCounter Year2
        {
            get { return _year2; }
            set { _year2 = value; }
        }

        /// <summary>
        /// Gets or sets Unique1
        /// </summary>
        public IMergeFieldCounter Unique1
        {
            get { return _unique1; }
            set { _unique1 = value; }
        }

        /// <summary>
        /// Gets or sets Unique2
        /// </summary>
        public IMergeFieldCounter Unique2
        {
            get { return _unique2; }
            set { _unique2 = value; }
        }

        /// <summary>
        /// Gets or sets Unique3
        /// </summary>
        public IMergeFieldCounter Unique3
        {
            get { return _unique3; }
            set { _unique3 = value; }
        }

        /// <summary>
        /// Gets or sets Unique4
        /// </summary>
        public IMergeFieldCounter Unique4
        {
            get { return _unique4; }
            set { _unique4 = value; }
        }

        /// <summary>
        /// Gets or sets Unique5
        /// </summary>
        public IMergeFieldCounter Unique5
        {
            get { return _unique5; }
            set { _unique5 = value; }
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Returning null is what IXmlSerializable allows when no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }
        
        public void ReadXml(XmlReader reader)
        {
            // MoveToContent skips whitespace, comments and declarations. If the first content node
            // is not an element, nothing is read and every slot keeps its constructor default.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xcr = new XmlChunkReader(reader))
                {
                    // The loop handles one child element per pass and stops at the first content
                    // node that is not an element, such as the closing tag.
                    while (xcr.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (xcr.Name) 
                        {
                            // For each known wrapper, ReadToDescendant moves to the inner element
                            // named after the concrete type, and Deserialize consumes that
                            // element. ReadEndElement then consumes the wrapper's closing tag, so
                            // the next pass starts on the following sibling. If the inner element
                            // is not found, the slot keeps its current counter.
                            case "Daily1":
                                if (xcr.ReadToDescendant("MergeFieldCounterDaily"))
                                {
                                    // This serializer for the concrete type reads the same element
                                    // form that WriteXml's serializer for that type writes.
                                    // Deserialize returns an object, which is cast to the
                                    // interface the field holds.
                                    XmlSerializer xsDaily = new XmlSerializer(typeof(MergeFieldCounterDaily));
                                    _daily1 = (IMergeFieldCounter)xsDaily.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            // Same steps as Daily1, into the second daily slot.
                            case "Daily2":
                                if (xcr.ReadToDescendant("MergeFieldCounterDaily"))
                                {
                                    XmlSerializer xsDaily = new XmlSerializer(typeof(MergeFieldCounterDaily));
                                    _daily2 = (IMergeFieldCounter)xsDaily.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            // The monthly slots look for the MergeFieldCounterMonthly element and
                            // use a serializer for that type, so monthly data is never read with
                            // the daily type.
                            case "Month1":
                                if (xcr.ReadToDescendant("MergeFieldCounterMonthly"))
                                {
                                    XmlSerializer xsMonth = new XmlSerializer(typeof(MergeFieldCounterMonthly));
                                    _month1 = (IMergeFieldCounter)xsMonth.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            case "Month2":
                                if (xcr.ReadToDescendant("MergeFieldCounterMonthly"))
                                {
                                    XmlSerializer xsMonth = new XmlSerializer(typeof(MergeFieldCounterMonthly));
                                    _month2 = (IMergeFieldCounter)xsMonth.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            // The yearly slots follow the same pattern with
                            // MergeFieldCounterYearly.
                            case "Year1":
                                if (xcr.ReadToDescendant("MergeFieldCounterYearly"))
                                {
                                    XmlSerializer xsYear = new XmlSerializer(typeof(MergeFieldCounterYearly));
                                    _year1 = (IMergeFieldCounter)xsYear.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            case "Year2":
                                if (xcr.ReadToDescendant("MergeFieldCounterYearly"))
                                {
                                    XmlSerializer xsYear = new XmlSerializer(typeof(MergeFieldCounterYearly));
                                    _year2 = (IMergeFieldCounter)xsYear.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            // All five unique slots share MergeFieldCounterUnique as the inner
                            // element name and type. They differ only by the wrapper name, so the
                            // wrapper is the only thing that decides which slot is filled.
                            case "Unique1":
                                if (xcr.ReadToDescendant("MergeFieldCounterUnique"))
                                {
                                    XmlSerializer xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                                    _unique1 = (IMergeFieldCounter)xsUnique.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            case "Unique2":
                                if (xcr.ReadToDescendant("MergeFieldCounterUnique"))
                                {
                                    XmlSerializer xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                                    _unique2 = (IMergeFieldCounter)xsUnique.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            case "Unique3":
                                if (xcr.ReadToDescendant("MergeFieldCounterUnique"))
                                {
                                    XmlSerializer xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                                    _unique3 = (IMergeFieldCounter)xsUnique.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            case "Unique4":
                                if (xcr.ReadToDescendant("MergeFieldCounterUnique"))
                                {
                                    XmlSerializer xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                                    _unique4 = (IMergeFieldCounter)xsUnique.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;

                            case "Unique5":
                                if (xcr.ReadToDescendant("MergeFieldCounterUnique"))
                                {
                                    XmlSerializer xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                                    _unique5 = (IMergeFieldCounter)xsUnique.Deserialize(xcr);
                                }
                                xcr.ReadEndElement();
                                break;
                            
                            // A wrapper whose name matches no case is skipped whole, including its
                            // children, so the loop moves past it without changing any slot.
                            default:
                                // Unknown elements are skipped whole so settings
                                // written with extra elements still load.
                                xcr.Skip();
                                break;
                        }
                    }
                    // This consumes the closing tag of the outer element, so the caller's reader
                    // ends up just past this object's XML, as the IXmlSerializable contract
                    // expects.
                    xcr.ReadEndElement();
                }
            }
        }
        
        /// <summary>
        /// The caller writes the outer element, and this method writes only the eleven wrappers
        /// inside it, in a fixed order. ReadXml matches wrappers by name, so the order here does
        /// not matter when reading.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                // The wrapper name is the key that ReadXml's switch matches. Renaming it here
                // without changing the matching case would make saved data fall into the default
                // branch and be skipped.
                xcw.WriteStartElement("Daily1");
                XmlSerializer xsDaily = new XmlSerializer(typeof(MergeFieldCounterDaily));
                // Serialize writes the counter as a nested element of its concrete type, and that
                // element is what ReadToDescendant later looks for.
                xsDaily.Serialize(xcw, Daily1);
                xcw.WriteEndElement();

                xcw.WriteStartElement("Daily2");
                // A new serializer of the same type replaces the one used for Daily1; each wrapper
                // is written with its own serializer instance.
                xsDaily = new XmlSerializer(typeof(MergeFieldCounterDaily));
                xsDaily.Serialize(xcw, Daily2);
                xcw.WriteEndElement();
                
                // Monthly slots are written with a MergeFieldCounterMonthly serializer, matching
                // the type ReadXml expects under Month1 and Month2.
                xcw.WriteStartElement("Month1");
                XmlSerializer xsMonth = new XmlSerializer(typeof(MergeFieldCounterMonthly));
                xsMonth.Serialize(xcw, Month1);
                xcw.WriteEndElement();

                xcw.WriteStartElement("Month2");
                xsMonth = new XmlSerializer(typeof(MergeFieldCounterMonthly));
                xsMonth.Serialize(xcw, Month2);
                xcw.WriteEndElement();

                // Yearly slots use MergeFieldCounterYearly, matching the Year1 and Year2 cases in
                // ReadXml.
                xcw.WriteStartElement("Year1");
                XmlSerializer xsYear = new XmlSerializer(typeof(MergeFieldCounterYearly));
                xsYear.Serialize(xcw, Year1);
                xcw.WriteEndElement();

                xcw.WriteStartElement("Year2");
                xsYear = new XmlSerializer(typeof(MergeFieldCounterYearly));
                xsYear.Serialize(xcw, Year2);
                xcw.WriteEndElement();

                // The five unique slots are written the same way and differ only in the wrapper
                // name, which is what lets ReadXml put each one back in its own slot.
                xcw.WriteStartElement("Unique1");
                XmlSerializer xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                xsUnique.Serialize(xcw, Unique1);
                xcw.WriteEndElement();

                xcw.WriteStartElement("Unique2");
                xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                xsUnique.Serialize(xcw, Unique2);
                xcw.WriteEndElement();

                xcw.WriteStartElement("Unique3");
                xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                xsUnique.Serialize(xcw, Unique3);
                xcw.WriteEndElement();

                xcw.WriteStartElement("Unique4");
                xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                xsUnique.Serialize(xcw, Unique4);
                xcw.WriteEndElement();

                xcw.WriteStartElement("Unique5");
                xsUnique = new XmlSerializer(typeof(MergeFieldCounterUnique));
                xsUnique.Serialize(xcw, Unique5);
                xcw.WriteEndElement();
            }
        }
        #endregion
    }
}
