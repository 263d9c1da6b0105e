using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using QuariTo.Common;
using Xunit;

namespace Shared.Tests.Common
{
    public class EmailAddressTests
    {
        [Fact]
        public void ParsesDisplayNameAndParts()
        {
            EmailAddress a = new EmailAddress("\"John Doe\" <John.Doe@Example.COM>");
            Assert.Equal("John.Doe@Example.COM", a.Address);
            Assert.Equal("John Doe", a.DisplayName);
            Assert.Equal("John.Doe", a.EmailLocalPart);
            Assert.Equal("Example.COM", a.EmailDomain);
            Assert.Equal(new EmailAddress("john.doe@example.com").AddressHash, a.AddressHash);
            Assert.Equal(new EmailAddress("x@example.com").DomainHash, a.DomainHash);
            Assert.False(a.IsPostmaster);
        }

        [Fact]
        public void BareDomainIsItsOwnDomain()
        {
            EmailAddress d = new EmailAddress("example.com");
            Assert.Equal("example.com", d.Address);
            Assert.Equal("example.com", d.EmailDomain);
            Assert.Equal(new EmailAddress("a@example.com").DomainHash, d.DomainHash);
        }

        [Fact]
        public void NullSenderAndPostmasterArePostmaster()
        {
            Assert.True(new EmailAddress("<>").IsPostmaster);
            Assert.True(new EmailAddress("PostMaster@example.com").IsPostmaster);
            Assert.True(new EmailAddress("MAILER-DAEMON@example.com").IsPostmaster);
        }
    }

    public class IpAddressMaskTests
    {
        [Fact]
        public void RangeIsInclusiveAndSingleIsExact()
        {
            IpAddressMask range = new IpAddressMask(IpAddressMaskTypeEnum.Range, IPAddress.Parse("10.0.0.10"), IPAddress.Parse("10.0.1.5"));
            Assert.True(range.IsInRange(IPAddress.Parse("10.0.0.10")));
            Assert.True(range.IsInRange(IPAddress.Parse("10.0.0.255")));
            Assert.True(range.IsInRange(IPAddress.Parse("10.0.1.5")));
            Assert.False(range.IsInRange(IPAddress.Parse("10.0.0.9")));
            Assert.False(range.IsInRange(IPAddress.Parse("10.0.1.6")));
            IpAddressMask single = new IpAddressMask(IPAddress.Parse("192.0.2.1"));
            Assert.True(single.IsInRange(IPAddress.Parse("192.0.2.1")));
            Assert.False(single.IsInRange(IPAddress.Parse("192.0.2.2")));
        }

        [Fact]
        public void SecondAddressThatIsANetmaskSelectsTheSubnet()
        {
            IpAddressMask net = new IpAddressMask(IpAddressMaskTypeEnum.SubnetMask, IPAddress.Parse("192.168.4.0"), IPAddress.Parse("255.255.252.0"));
            Assert.True(net.IsInRange(IPAddress.Parse("192.168.7.200")));
            Assert.False(net.IsInRange(IPAddress.Parse("192.168.8.1")));
        }

        [Fact]
        public void InternalAddressesAndReverse()
        {
            Assert.True(IpUtils.IsInternal(IPAddress.Parse("172.31.0.1")));
            Assert.True(IpUtils.IsInternal(IPAddress.Loopback));
            Assert.False(IpUtils.IsInternal(IPAddress.Parse("172.32.0.1")));
            Assert.False(IpUtils.IsInternal(IPAddress.Parse("8.8.8.8")));
            Assert.Equal("4.3.2.1", IpUtils.Reverse(IPAddress.Parse("1.2.3.4")));
        }
    }

    public class FilterExpressionTests
    {
        [Fact]
        public void KindsMatchAsStored()
        {
            Assert.True(new FilterExpression("*@example.com", FilterExpressionTypeEnum.Wildcard, false).Match("Joe@EXAMPLE.com"));
            Assert.False(new FilterExpression("*@example.com", FilterExpressionTypeEnum.Wildcard, false).Match("joe@example.com.evil"));
            Assert.False(new FilterExpression("a.c", FilterExpressionTypeEnum.Wildcard, false).Match("abc"));
            Assert.True(new FilterExpression("^v[i1]agra$", true, false, false).Match("VIAGRA"));
            Assert.False(new FilterExpression("Spam", FilterExpressionTypeEnum.Text, true).Match("spam"));
            Assert.True(new FilterExpression("Spam", FilterExpressionTypeEnum.Text, false).Match("spam"));
            Assert.True(new FilterExpression("example.com", FilterExpressionTypeEnum.MatchEnds, false).Match("a@Example.com"));
            Assert.Equal(FilterExpressionTypeEnum.Wildcard, new FilterExpression("a*", false, true, false).Type);
        }

        [Fact]
        public void FindMatchesAddressOrDomain()
        {
            List<IFilterExpression> exceptions = new List<IFilterExpression> { new FilterExpression("example.org", FilterExpressionTypeEnum.Text, false) };
            EmailAddress a = new EmailAddress("x@example.org");
            Assert.NotNull(exceptions.Find(new FilterExpression.FindFilterExpression(a, true).MatchFilterExpressionPredicate));
            Assert.Null(exceptions.Find(new FilterExpression.FindFilterExpression(a, false).MatchFilterExpressionPredicate));
        }

        [Fact]
        public void SurvivesXmlSerializer()
        {
            XmlSerializer xs = new XmlSerializer(typeof(FilterExpression));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, new FilterExpression("*.exe", FilterExpressionTypeEnum.Wild, true));
            FilterExpression back = (FilterExpression)xs.Deserialize(new StringReader(sw.ToString()));
            Assert.Equal("*.exe", back.Value);
            Assert.Equal(FilterExpressionTypeEnum.Wildcard, back.Type);
            Assert.True(back.CaseSensitive);
            Assert.Equal(new FilterExpression("*.EXE", FilterExpressionTypeEnum.Text, false).Hash, back.Hash);
        }
    }

    public class TimeSpanExTests
    {
        [Fact]
        public void UnitsConvertAndStoredNumbersHold()
        {
            Assert.Equal(TimeSpan.FromSeconds(10), new TimeSpanEx(0, 10).ToTimeSpan());
            Assert.Equal(TimeSpan.FromHours(3), new TimeSpanEx(TimeSpanExOperatorEnum.Hour, 3).ToTimeSpan());
            Assert.Equal(TimeSpan.FromDays(14), new TimeSpanEx((TimeSpanExOperatorEnum)4, 2).ToTimeSpan());
            Assert.Equal(TimeSpan.FromDays(60), new TimeSpanEx(TimeSpanExOperatorEnum.Months, 2).ToTimeSpan());
            Assert.Equal(TimeSpanExOperatorEnum.Days, TimeSpanExOperatorEnum.Midnight);
        }

        [Fact]
        public void SurvivesXmlSerializer()
        {
            XmlSerializer xs = new XmlSerializer(typeof(TimeSpanEx));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, new TimeSpanEx(TimeSpanExOperatorEnum.Week, 3));
            TimeSpanEx back = (TimeSpanEx)xs.Deserialize(new StringReader(sw.ToString()));
            Assert.Equal(TimeSpanExOperatorEnum.Weeks, back.Operator);
            Assert.Equal(3, back.Value);
        }
    }

    public class XmlChunkTests
    {
        public class Item : IXmlSerializable
        {
            public string Name;
            public int Count;
            public TimeSpanEx Interval;

            public XmlSchema GetSchema() { return null; }

            public void ReadXml(XmlReader reader)
            {
                if (reader.MoveToContent() != XmlNodeType.Element) return;
                using (XmlChunkReader r = new XmlChunkReader(reader))
                {
                    while (r.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (r.Name)
                        {
                            case "Name": Name = r.ReadElementContentAsString(); break;
                            case "Count": Count = XmlConvert.ToInt32(r.ReadElementContentAsString()); break;
                            case "Interval":
                                if (r.ReadToDescendant("TimeSpanEx"))
                                    Interval = (TimeSpanEx)new XmlSerializer(typeof(TimeSpanEx)).Deserialize(r);
                                r.ReadEndElement();
                                break;
                            default: r.Read(); break;
                        }
                    }
                    r.ReadEndElement();
                }
            }

            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter w = new XmlChunkWriter(writer))
                {
                    w.WriteElementString("Name", Name);
                    w.WriteElementString("Count", XmlConvert.ToString(Count));
                    w.WriteStartElement("Interval");
                    new XmlSerializer(typeof(TimeSpanEx)).Serialize(w, Interval);
                }
            }
        }

        public class Holder
        {
            public List<Item> Items = new List<Item>();
            public string After;
        }

        [Fact]
        public void RoundTripKeepsSiblingsInStep()
        {
            Holder h = new Holder { After = "end" };
            h.Items.Add(new Item { Name = "a", Count = 1, Interval = new TimeSpanEx(TimeSpanExOperatorEnum.Days, 2) });
            h.Items.Add(new Item { Name = "b", Count = 2, Interval = new TimeSpanEx(TimeSpanExOperatorEnum.Hours, 5) });
            XmlSerializer xs = new XmlSerializer(typeof(Holder));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, h);
            Holder back = (Holder)xs.Deserialize(new StringReader(sw.ToString()));
            Assert.Equal(2, back.Items.Count);
            Assert.Equal("b", back.Items[1].Name);
            Assert.Equal(TimeSpanExOperatorEnum.Hours, back.Items[1].Interval.Operator);
            Assert.Equal("end", back.After);
        }

        [Fact]
        public void EmptyElementAndUnreadRestAreSkipped()
        {
            XmlReader reader = XmlReader.Create(new StringReader("<r><a/><b><x>1</x><y>2</y></b><c>3</c></r>"));
            reader.ReadStartElement("r");
            using (XmlChunkReader a = new XmlChunkReader(reader))
                Assert.Equal(XmlNodeType.None, a.MoveToContent());
            using (XmlChunkReader b = new XmlChunkReader(reader))
                Assert.Equal("1", b.ReadElementContentAsString());
            Assert.Equal("c", reader.LocalName);
        }

        public class Popul
        {
            public string Name { get; set; }
            public bool Enable { get; set; }
            public TimeSpanEx Delay { get; set; }
        }

        [Fact]
        public void PopulateObjectFillsSimpleAndNestedMembers()
        {
            Popul p = new Popul();
            XmlReader reader = XmlReader.Create(new StringReader("<root><p><Name>n</Name><Unknown><z/></Unknown><Enable>true</Enable><Delay><TimeSpanEx><Operator>Minutes</Operator><Value>7</Value></TimeSpanEx></Delay></p><next/></root>"));
            reader.ReadStartElement("root");
            XmlSerializationUtils.PopulateObject(reader, p);
            Assert.Equal("n", p.Name);
            Assert.True(p.Enable);
            Assert.Equal(TimeSpan.FromMinutes(7), p.Delay.ToTimeSpan());
            Assert.Equal("next", reader.LocalName);
        }
    }

    public class EncryptionTests
    {
        [Fact]
        public void EncryptedTextAndCredentialDescriptorsRoundTrip()
        {
            string enc = Encryption.EncryptString("pässwörd 1");
            Assert.NotEqual("pässwörd 1", enc);
            Assert.Equal("pässwörd 1", Encryption.DecryptString(enc));
            QuariTo.Common.ICredentials c = Credentials.GetCredentials(new Credentials(CredentialsTypeEnum.Basic, "DOM\\joe", "a\nb").Descriptor);
            Assert.Equal(CredentialsTypeEnum.Basic, c.Type);
            Assert.Equal("DOM\\joe", c.UserName);
            Assert.Equal("a\nb", c.Password);
            Assert.Equal("DOM", c.Domain);
        }
    }

    public class StringUtilsTests
    {
        [Fact]
        public void ByteReplaceAndFind()
        {
            Encoding enc = Encoding.GetEncoding("iso-8859-1");
            byte[] b = StringUtils.ByteReplace(enc.GetBytes(@"x\protect0 y\protect z"), @"\protect0", "", enc);
            b = StringUtils.ByteReplace(b, @"\protect", "P", enc);
            Assert.Equal("x yP z", enc.GetString(b));
            Assert.Equal(14, StringUtils.ByteFind(Encoding.Default.GetBytes("ab\r\nMessage-ID: <1>"), "\r\nMessage-ID:") - 1);
            Assert.Equal(-1, StringUtils.ByteFind(new byte[] { 1, 2 }, "x"));
        }

        [Fact]
        public void MultiValueStringsAndClipping()
        {
            string mv = StringUtils.CreateMVString("550", "Rejected");
            Assert.Equal("550", StringUtils.GetMVString(mv, 0));
            Assert.Equal("Rejected", StringUtils.GetMVString(mv, 1));
            Assert.Equal("", StringUtils.GetMVString(mv, 2));
            Assert.Equal("abc...", StringUtils.ClipString("abcdefghij", 6, "..."));
            Assert.Equal("abc", StringUtils.ClipString("abc", 6, "..."));
        }
    }
}
