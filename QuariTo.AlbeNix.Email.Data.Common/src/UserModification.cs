using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Who changed a record and when. Written with XmlSerializer as
    /// &lt;UserModification&gt;&lt;User&gt;name&lt;/User&gt;&lt;Date&gt;...&lt;/Date&gt;&lt;/UserModification&gt;.
    /// </summary>
    [Serializable]
    public class UserModification : IUserModification, IXmlSerializable
    {
        private IUser _user;
        private DateTime _date;

        public UserModification() : this(null, DateTime.MinValue) { }

        public UserModification(IUser user) : this(user, DateTime.Now) { }

        public UserModification(IUser user, DateTime date)
        {
            _user = user;
            _date = date;
        }

        public IUser User { get { return _user; } }
        public DateTime Date { get { return _date; } }

        public XmlSchema GetSchema() { return null; }

        public void ReadXml(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty) return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.LocalName == "User") _user = new User(reader.ReadElementContentAsString());
                else if (reader.LocalName == "Date") _date = XmlConvert.ToDateTime(reader.ReadElementContentAsString(), XmlDateTimeSerializationMode.RoundtripKind);
                else reader.Skip();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (_user != null) writer.WriteElementString("User", _user.Name);
            writer.WriteElementString("Date", XmlConvert.ToString(_date, XmlDateTimeSerializationMode.RoundtripKind));
        }
    }
}
