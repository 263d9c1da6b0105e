/*
 * Holds three sets of mail-filter settings and converts each to and from XML. SCL packs a signed
 * short level into a type and an offset, and turns it back into the signed number on request.
 * BayesianFilter holds a computer, two switches, a threshold and an optional action id, and maps
 * the threshold to a numeric score. SpamLanguageList holds a list type, integer language ids and
 * an optional action id. In each class, WriteXml writes one child element per setting, and ReadXml
 * matches child elements by name, so element names must agree on both sides.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Stores the level as a type plus an offset. Inputs of 10 or more become Increase, with value
    /// - 10. Negative inputs become Decrease, with value + 10. For example, 12 becomes Increase 2
    /// and -3 becomes Decrease 7.
    /// </summary>
    public class SCL : ISCL, IXmlSerializable
    {
        /// <summary>
        /// Says which of the three encodings _value uses.
        /// </summary>
        private SCLTypeEnum _type;
        /// <summary>
        /// For Absolute this is the raw input, from 0 to 9; otherwise it is the shifted offset.
        /// </summary>
        private short       _value;

        /// <summary>
        /// The default -1 maps to Decrease with value 9.
        /// </summary>
        public SCL()
            : this(-1) {}

        /// <summary>
        /// The bounds fall like this: 9 stays Absolute 9, 10 becomes Increase 0, and -10 becomes
        /// Decrease 0. Across the whole short range, the +10 or -10 shift stays inside Int16, so
        /// Convert.ToInt16 cannot overflow here.
        /// </summary>
        public SCL(short value)
        {
            if (value >= 10)
            {
                _type  = SCLTypeEnum.Increase;
                _value = Convert.ToInt16(value - 10);
            }
            else if (value < 0)
            {
                _type  = SCLTypeEnum.Decrease;
                _value = Convert.ToInt16(value + 10);
            }
            else
            {
                _type  = SCLTypeEnum.Absolute;
                _value = value;
            }
        }

        /// <summary>
        /// Setting Type or Value does not re-run the constructor's mapping. For example, Type
        /// Increase with Value 15 gives FormattedValue 25.
        /// </summary>
        public SCLTypeEnum Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public short Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Reverses the constructor's encoding. Increase 2 gives 12 and Decrease 7 gives -3. An
        /// unknown type gives 0.
        /// </summary>
        public short FormattedValue
        {
            get
            {
                switch (Type)
                {
                    case SCLTypeEnum.Absolute:
                        return Value;
                    case SCLTypeEnum.Increase:
                        // The sum is an int. Convert.ToInt16 throws OverflowException if a setter
                        // has pushed Value near short.MaxValue, for example 32760 with Increase.
                        return Convert.ToInt16(Value + 10);
                    case SCLTypeEnum.Decrease:
                        return Convert.ToInt16(Value - 10);
                }
                return 0;
            }
        }
        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Filling is passed to a shared helper along with this instance, so the properties are set
        /// through their setters.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializationUtils.PopulateObject(reader, this);
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            using (XmlChunkWriter objectWriter = new XmlChunkWriter(writer))
            {
                // The stored offset is written, not FormattedValue, so a level of 12 is written as
                // Type Increase with Value 2.
                objectWriter.WriteElementString("Type", Type.ToString());
                objectWriter.WriteElementString("Value", Value.ToString());
            }
        }

        #endregion
    }


    /// <summary>
    /// Bayesian spam-filter settings. The Threshold enum is converted to a numeric cutoff by
    /// ThresholdScore.
    /// </summary>
    [Serializable]
    public class BayesianFilter : IBayesianFilter, IXmlSerializable
    {
        /// <summary>
        /// May be null, as with the parameterless constructor.
        /// </summary>
        private IComputer _computer;
        private bool _enableProtection;
        private bool _enableLearning;
        private BayesianThresholdEnum _threshold;
        private int? _genericActionId;

        /// <summary>
        /// The defaults are no computer, protection and learning off, Normal threshold (score 0.75)
        /// and no action id.
        /// </summary>
        public BayesianFilter() : this(null, false, false, BayesianThresholdEnum.Normal, null) { }

        public BayesianFilter(IComputer computer, bool enableProtection, bool enableLearning, BayesianThresholdEnum threshold, int? genericActionId)
        {
            _computer = computer;
            _enableProtection = enableProtection;
            _enableLearning = enableLearning;
            _threshold = threshold;
            _genericActionId = genericActionId;
        }

        public IComputer Computer
        {
            get { return _computer; }
            set { _computer = value; }
        }

        public bool EnableProtection
        {
            get { return _enableProtection; }
            set { _enableProtection = value; }
        }

        public bool EnableLearning
        {
            get { return _enableLearning; }
            set { _enableLearning = value; }
        }

        public BayesianThresholdEnum Threshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }

        /// <summary>
        /// The float literals widen to double, so 0.83f comes back as about 0.8299999833, not
        /// exactly 0.83. Undefined enum values throw.
        /// </summary>
        public double ThresholdScore
        {
            get
            {
                switch (_threshold)
                {
                    case BayesianThresholdEnum.VeryHigh:
                        return 0.9f;
                    case BayesianThresholdEnum.High:
                        return 0.83f;
                    case BayesianThresholdEnum.Normal:
                        return 0.75f;
                    case BayesianThresholdEnum.Low:
                        return 0.7f;
                    case BayesianThresholdEnum.VeryLow:
                        return 0.6f;
                }
                throw new Exception("Invalid BayesianThresholdEnum value");
            }
        }

        public int? GenericActionId
        {
            get { return _genericActionId; }
            set { _genericActionId = value; }
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Element names follow WriteXml. The Computer is nested inside a Server element. Only the
        /// Server case falls through to ReadEndElement, which closes that wrapper.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // If the reader is not on an element after skipping whitespace and similar nodes,
            // nothing is read and every field keeps its value.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader objectReader = new XmlChunkReader(reader))
                {
                    // Each case either reads a whole element and continues, or breaks so that
                    // ReadEndElement below closes a wrapper element.
                    while (objectReader.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (objectReader.Name)
                        {
                            case "Server":
                                // When Computer is found, Deserialize reads that element, which
                                // should leave the reader at Server's end tag for the
                                // ReadEndElement below.
                                if (objectReader.ReadToDescendant("Computer"))
                                    _computer = (IComputer)new XmlSerializer(typeof(Computer)).Deserialize(objectReader);
                                break;
                            case "EnableProtection":
                                // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", and
                                // throws on anything else.
                                _enableProtection = XmlConvert.ToBoolean(objectReader.ReadElementContentAsString());
                                continue;
                            case "EnableLearning":
                                _enableLearning = XmlConvert.ToBoolean(objectReader.ReadElementContentAsString());
                                continue;
                            case "Threshold":
                                // Enum.Parse takes the name as written by Threshold.ToString(),
                                // and throws on an unknown name.
                                _threshold = (BayesianThresholdEnum)Enum.Parse(typeof(BayesianThresholdEnum), objectReader.ReadElementContentAsString());
                                continue;
                            case "GenericActionId":
                                // XmlConvert.ToInt32 throws FormatException if the text is not an
                                // integer.
                                _genericActionId = XmlConvert.ToInt32(objectReader.ReadElementContentAsString());
                                continue;
                            default:
                                // Read moves only one node, so an unknown element is stepped into
                                // rather than skipped as a whole.
                                objectReader.Read();
                                continue;
                        }

                        objectReader.ReadEndElement();
                    }
                    // Closes the outer element after its last child.
                    objectReader.ReadEndElement();
                }
            }
        }

        /// <summary>
        /// Computer is always written, even when it is null. GenericActionId is left out when it
        /// has no value, so reading it back leaves the field untouched.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            using (XmlChunkWriter objectWriter = new XmlChunkWriter(writer))
            {
                // The Server wrapper is the element ReadXml looks for before it searches for the
                // nested Computer.
                objectWriter.WriteStartElement("Server");
                new XmlSerializer(typeof(Computer)).Serialize(objectWriter, Computer);
                objectWriter.WriteEndElement();

                // XmlConvert writes the lowercase "true" or "false", which ReadXml parses back.
                objectWriter.WriteElementString("EnableProtection", XmlConvert.ToString(EnableProtection));
                objectWriter.WriteElementString("EnableLearning", XmlConvert.ToString(EnableLearning));
                objectWriter.WriteElementString("Threshold", Threshold.ToString());
                if (GenericActionId != null)
                    objectWriter.WriteElementString("GenericActionId", XmlConvert.ToString((int)GenericActionId));
            }
        }

        #endregion
    }

    /// <summary>
    /// Spam settings made of a list type, a list of integer language ids and an optional action id.
    /// </summary>
    [Serializable]
    public class SpamLanguageList : ISpamLanguageList, IXmlSerializable
    {
        private SpamLanguageListTypeEnum _type;
        /// <summary>
        /// Can be null when the three-argument constructor gets null. ReadXml then creates the list
        /// when it reads the first id.
        /// </summary>
        private List<int> _languages;
        private int? _genericActionId;

        /// <summary>
        /// The default starts with an empty list, so WriteXml can enumerate Languages.
        /// </summary>
        public SpamLanguageList() : this(SpamLanguageListTypeEnum.OnlyListed, new List<int>(), null) { }

        public SpamLanguageList(SpamLanguageListTypeEnum type, List<int> languages, int? genericActionId)
        {
            _type = type;
            _languages = languages;
            _genericActionId = genericActionId;
        }

        public SpamLanguageListTypeEnum Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public List<int> Languages
        {
            get { return _languages; }
            set { _languages = value; }
        }

        public int? GenericActionId
        {
            get { return _genericActionId; }
            set { _genericActionId = value; }
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// The "Langugages" spelling must match WriteXml. Each LanguageId read is appended to the
        /// existing list, not used to replace it.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer ser         = new XmlSerializer(typeof(SpamCharComponent));
            
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader objectReader = new XmlChunkReader(reader))
                {
                    while (objectReader.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (objectReader.Name)
                        {
                            case "Type":
                                _type = (SpamLanguageListTypeEnum)Enum.Parse(typeof(SpamLanguageListTypeEnum), objectReader.ReadElementContentAsString());
                                continue;
                            case "GenericActionId":
                                _genericActionId = XmlConvert.ToInt32(objectReader.ReadElementContentAsString());
                                continue;
                            // This name must match WriteXml exactly, since elements are matched by
                            // name.
                            case "Langugages":
                                // An empty element has no end tag, so it is stepped over with Read
                                // and the ReadEndElement below is skipped. Without that skip,
                                // ReadEndElement would hit the next element and fail.
                                if (objectReader.IsEmptyElement)
                                {
                                    objectReader.Read();
                                    continue;
                                }
                                // Moves to the first LanguageId inside the list. Other child
                                // elements that come before it are passed over.
                                if (objectReader.ReadToDescendant("LanguageId"))
                                {
                                    using (XmlChunkReader languageReader = new XmlChunkReader(objectReader))
                                    {
                                        // Runs until the list's end tag, where MoveToContent stops
                                        // on an end element.
                                        while(languageReader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch(languageReader.Name)
                                            {
                                                case "LanguageId":
                                                    if (_languages == null)
                                                        _languages = new List<int>();
                                                    // Reading the content moves past the id's end tag.
                                                    // For example, ids 7 and then 9 are appended in that
                                                    // order, after any ids already in the list.
                                                    _languages.Add(XmlConvert.ToInt32(languageReader.ReadElementContentAsString()));
                                                    // This break leaves only the switch, so the loop
                                                    // goes on to the next id.
                                                    break;
                                                default:
                                                    languageReader.Read();
                                                    continue;
                                            }
                                        }
                                    }    
                                }
                                // Breaks instead of continuing, so that ReadEndElement closes the
                                // list wrapper.
                                break;
                            default:
                                objectReader.Read();
                                continue;
                        }

                        // Reached only by the cases that break, which close their own wrapper
                        // element here.
                        objectReader.ReadEndElement();
                    }
                    objectReader.ReadEndElement();
                }
            }
        }

        /// <summary>
        /// Languages must not be null, because it is enumerated here.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            using (XmlChunkWriter objectWriter = new XmlChunkWriter(writer))
            {
                objectWriter.WriteElementString("Type", Type.ToString());
                if (GenericActionId.HasValue)
                    objectWriter.WriteElementString("GenericActionId", XmlConvert.ToString((int)GenericActionId));
                // Written even when the list is empty. XmlWriter then writes the short empty form,
                // which ReadXml handles with its IsEmptyElement check.
                objectWriter.WriteStartElement("Langugages");

                // Ids are written in list order, and duplicates are kept.
                foreach (int languageId in Languages)
                    objectWriter.WriteElementString("LanguageId", XmlConvert.ToString(languageId));

                objectWriter.WriteEndElement();
            }
        }

        #endregion
    }
}
