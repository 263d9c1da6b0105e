/*
 * Stores a set of calendar months as twelve independent flags, one per month. The set can be built
 * from booleans or from a twelve-character string, read by name or by month number, and written to
 * XML as twelve elements. The parameterless constructor goes through the string form, so it and
 * the string parser share one path. Reading back from XML is handed to a shared helper that fills
 * this same instance.
 */
using System;
using QuariTo.Data;
using QuariTo.Common;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace QuariTo.AlbeNix.Email.Data.Common
{
  [Serializable]
  public class Months : IMonths
  {
    private bool _jan;
    private bool _feb;
    private bool _mar;
    private bool _apr;
    private bool _may;
    private bool _jun;
    private bool _jul;
    private bool _aug;
    private bool _sep;
    private bool _oct;
    private bool _nov;
    private bool _dec;

    /// <summary>
    /// Twelve '0' characters make every month false, because only the character '1' sets a flag.
    /// </summary>
    public Months()
      : this("000000000000")
    {
    }

    public Months(bool jan, bool feb, bool mar, bool apr, bool may, bool jun, bool jul, bool aug, bool sep, bool oct, bool nov, bool dec)
    {
      _jan = jan;
      _feb = feb;
      _mar = mar;
      _apr = apr;
      _may = may;
      _jun = jun;
      _jul = jul;
      _aug = aug;
      _sep = sep;
      _oct = oct;
      _nov = nov;
      _dec = dec;
    }

    /// <summary>
    /// Positions 0 to 11 map to January through December, and only the character '1' turns a month
    /// on; any other character leaves it off. For example "100000000001" gives Jan and Dec true and
    /// the rest false. A string shorter than twelve characters makes Substring throw, and
    /// characters past the twelfth are ignored.
    /// </summary>
    public Months(string months)
    {
      _jan = months.Substring(0, 1).Equals("1");
      _feb = months.Substring(1, 1).Equals("1");
      _mar = months.Substring(2, 1).Equals("1");
      _apr = months.Substring(3, 1).Equals("1");
      _may = months.Substring(4, 1).Equals("1");
      _jun = months.Substring(5, 1).Equals("1");
      _jul = months.Substring(6, 1).Equals("1");
      _aug = months.Substring(7, 1).Equals("1");
      _sep = months.Substring(8, 1).Equals("1");
      _oct = months.Substring(9, 1).Equals("1");
      _nov = months.Substring(10, 1).Equals("1");
      _dec = months.Substring(11, 1).Equals("1");
    }

    #region IMonths Members

    public bool Jan
    {
      get { return _jan; }
      set { _jan = value; }
    }

    public bool Feb
    {
      get { return _feb; }
      set { _feb = value; }
    }

    public bool Mar
    {
      get { return _mar; }
      set { _mar = value; }
    }

    public bool Apr
    {
      get { return _apr; }
      set { _apr = value; }
    }

    public bool May
    {
      get { return _may; }
      set { _may = value; }
    }

    public bool Jun
    {
      get { return _jun; }
      set { _jun = value; }
    }

    public bool Jul
    {
      get { return _jul; }
      set { _jul = value; }
    }

    public bool Aug
    {
      get { return _aug; }
      set { _aug = value; }
    }

    public bool Sep
    {
      get { return _sep; }
      set { _sep = value; }
    }

    public bool Oct
    {
      get { return _oct; }
      set { _oct = value; }
    }

    public bool Nov
    {
      get { return _nov; }
      set { _nov = value; }
    }

    public bool Dec
    {
      get { return _dec; }
      set { _dec = value; }
    }

    /// <summary>
    /// Months are numbered from 1, so Month(1) is January and Month(12) is December; 0, 13 or any
    /// other value throws.
    /// </summary>
    public bool Month(int month)
    {
      switch (month)
      {
        case 1: return _jan;
        case 2: return _feb;
        case 3: return _mar;
        case 4: return _apr;
        case 5: return _may;
        case 6: return _jun;
        case 7: return _jul;
        case 8: return _aug;
        case 9: return _sep;
        case 10: return _oct;
        case 11: return _nov;
        case 12: return _dec;
        default: throw new Exception("Invalid month");
      }
    }

    #endregion

    #region Xml Serialization

    /// <summary>
    /// GetSchema returns null, as IXmlSerializable implementations usually do, so no schema is
    /// published for this type.
    /// </summary>
    public System.Xml.Schema.XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      XmlSerializationUtils.PopulateObject(reader, this);
    }

    public void WriteXml(XmlWriter writer)
    {
      // Each flag becomes an element named after its month, holding XmlConvert's lowercase "true"
      // or "false", always in January-to-December order.
      using (XmlChunkWriter w = new XmlChunkWriter(writer))
      {
        w.WriteElementString("Jan", System.Xml.XmlConvert.ToString(Jan));
        w.WriteElementString("Feb", System.Xml.XmlConvert.ToString(Feb));
        w.WriteElementString("Mar", System.Xml.XmlConvert.ToString(Mar));
        w.WriteElementString("Apr", System.Xml.XmlConvert.ToString(Apr));
        w.WriteElementString("May", System.Xml.XmlConvert.ToString(May));
        w.WriteElementString("Jun", System.Xml.XmlConvert.ToString(Jun));
        w.WriteElementString("Jul", System.Xml.XmlConvert.ToString(Jul));
        w.WriteElementString("Aug", System.Xml.XmlConvert.ToString(Aug));
        w.WriteElementString("Sep", System.Xml.XmlConvert.ToString(Sep));
        w.WriteElementString("Oct", System.Xml.XmlConvert.ToString(Oct));
        w.WriteElementString("Nov", System.Xml.XmlConvert.ToString(Nov));
        w.WriteElementString("Dec", System.Xml.XmlConvert.ToString(Dec));
      }
    }
    #endregion
  }
}
