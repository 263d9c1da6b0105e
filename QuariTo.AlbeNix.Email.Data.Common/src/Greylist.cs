namespace QuariTo.AlbeNix.Email.Data.Common
{
  using System;
  using System.Xml;
  using System.Xml.Serialization;
  using System.Xml.Schema;
  using QuariTo.Common;
  using QuariTo.AlbeNix.Email.Common;

  /// <summary>
  /// reperesnt greylist configuration
  /// </summary>
  [Serializable]
  public class Greylist : IGreylist, IXmlSerializable
  {
    #region Member variables

    /// <summary>
    /// The computer this relates to
    /// </summary>
    private IComputer _computer;

    /// <summary>
    /// Statu of greylisting
    /// </summary>
    private bool _enable;

    /// <summary>
    /// Generic action to be used when grelisted
    /// </summary>
    private Nullable<int> _genericActionId;
    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="Greylist"/> class.
    /// </summary>
    public Greylist() : this(null, false, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Greylist"/> class.
    /// </summary>
    public Greylist(
      IComputer computer,
      bool enable,
      Nullable<int> genericActionId)
    {
      _computer = computer;
      _enable = enable;
      _genericActionId = genericActionId;
    }

    #endregion 

    #region IGreylist Members

    /// <summary>
    /// Gets or sets the computer.
    /// </summary>
    /// <value>The computer.</value>
    public IComputer Computer
    {
      get { return _computer; }
      set { _computer = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="Greylist"/> is enable or not.
    /// </summary>
    /// <value><c>true</c> if enable; otherwise, <c>false</c>.</value>
    public bool Enable
    {
      get { return _enable; }
      set { _enable = value; }
    }

    /// <summary>
    /// Gets or sets the generic action id.
    /// </summary>
    /// <value>The generic action id.</value>
    public Nullable<int> GenericActionId
    {
      get { return _genericActionId; }
      set { _genericActionId = value; }
    }

    #endregion 

    #region IXmlSerializable Members

    /// <summary>
    /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"></see> to the class.
    /// </summary>
    /// <returns>
    /// An <see cref="T:System.Xml.Schema.XmlSchema"></see> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"></see> method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"></see> method.
    /// </returns>
    public XmlSchema GetSchema()
    {
      return (null);
    }

    /// <summary>
    /// Generates an object from its XML representation.
    /// </summary>
    /// <param name="reader">The <see cref="T:System.Xml.XmlReader"></see> stream from which the object is deserialized.</param>
    public void ReadXml(XmlReader reader)
    {
      // Only an element can hold greylist settings; any other content leaves all three fields at
      // their constructor values.
      if (reader.MoveToContent() == XmlNodeType.Element)
      {
        using (XmlChunkReader xmlChunkReader = new XmlChunkReader(reader))
        {
          // Each child element is consumed by its case, so the loop stops at the parent's end tag.
          // An unrecognised element is skipped with a single Read, which only steps into it; its
          // children then go through the switch one by one.
          while (xmlChunkReader.MoveToContent() == XmlNodeType.Element)
          {
            switch (xmlChunkReader.Name)
            {
              case "Server":
                // A Server element without a Computer descendant keeps the previous computer value
                // instead of clearing it.
                if (xmlChunkReader.ReadToDescendant("Computer"))
                {
                  _computer = (IComputer)new XmlSerializer(typeof(Computer)).Deserialize(xmlChunkReader);
                }
                // The Deserialize call consumes the Computer element, so this closes Server. If
                // Server holds anything after Computer, this call will fail.
                xmlChunkReader.ReadEndElement();
                break;
              case "Enable":
                // XmlConvert accepts only "true", "false", "1" or "0". Any other text throws
                // instead of falling back to false.
                _enable = XmlConvert.ToBoolean(xmlChunkReader.ReadElementContentAsString());
                break;
              case "GenericActionId":
                // An absent GenericActionId element leaves the field unchanged, which matches
                // WriteXml leaving it out when null. Non-numeric text throws a FormatException.
                _genericActionId = XmlConvert.ToInt32(xmlChunkReader.ReadElementContentAsString());
                break;
              default:
                xmlChunkReader.Skip();
                break;
            }
          }
          // Consumes the closing tag of the outer greylist element so the caller's reader ends up
          // positioned past this object.
          xmlChunkReader.ReadEndElement();
        }
      }
    }

    /// <summary>
    /// Converts an object into its XML representation.
    /// </summary>
    /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"></see> stream to which the object is serialized.</param>
    public void WriteXml(XmlWriter writer)
    {
      using (XmlChunkWriter xmlChunkWriter = new XmlChunkWriter(writer))
      {
        //
        // Write out the source information
        //
        xmlChunkWriter.WriteStartElement("Server");
        // Serializes as the concrete Computer type, so Computer must be a Computer instance or
        // null for the cast inside XmlSerializer to succeed.
        new XmlSerializer(typeof(Computer)).Serialize(xmlChunkWriter, Computer);
        xmlChunkWriter.WriteEndElement();

        xmlChunkWriter.WriteElementString("Enable", XmlConvert.ToString(Enable));

        // A null action is written as no element at all, so ReadXml can tell it apart from zero.
        if (GenericActionId != null)
        {
          xmlChunkWriter.WriteElementString("GenericActionId", XmlConvert.ToString((Int32)GenericActionId));
        }
      }
    }

    #endregion
  }
}
