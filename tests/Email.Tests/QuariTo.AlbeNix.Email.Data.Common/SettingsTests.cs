using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Data;
using Xunit;

namespace Email.Tests.Data
{
    public class SettingsTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();

        public void Dispose() { _db.Dispose(); }

        [Fact]
        public void CreateDatabaseKeepsExistingData()
        {
            using (TableSystemParameter t = new TableSystemParameter(_db.Installation, _db.Dsm))
                t.AddSystemParameter(_db.User, "SYS_CR_FROM", "postmaster@example.com");
            AlbeNixDB.CreateDatabase(_db.File);
            using (TableSystemParameter t = new TableSystemParameter(_db.Installation, _db.Dsm))
                Assert.Equal("postmaster@example.com", t.GetSystemParameterByName("SYS_CR_FROM").Value);
        }

        [Fact]
        public void SettingIsWrittenOnceAndUpdatedByName()
        {
            using (TableSettings t = new TableSettings(_db.Installation, _db.Dsm))
            {
                t.UpdateSetting(_db.User, SettingTypeEnum.User, "PPE_AS_INTERNALIP_EXCLUDE", SettingVersionEnum.AlbeNixEmail8, new List<string> { "10.0.0.0/8" });
                t.UpdateSetting(_db.User, SettingTypeEnum.User, "PPE_AS_INTERNALIP_EXCLUDE", SettingVersionEnum.AlbeNixEmail8, new List<string> { "192.168.0.0/16" });

                ISetting s = t.GetSettingByName("PPE_AS_INTERNALIP_EXCLUDE");
                Assert.Equal(new List<string> { "192.168.0.0/16" }, (List<string>)s.Data);
                Assert.Equal(1, t.Rows.Count);
                Assert.Null(t.GetSettingByName("PPE_OTHER"));
            }
        }

        [Fact]
        public void SettingDataSentAsXmlIsReadOnlyAsTheTypesSettingsAreMadeOf()
        {
            using (TableSettings t = new TableSettings(_db.Installation, _db.Dsm))
            {
                Action<object> update = data =>
                {
                    string xml = "<Result><Settings><Type>User</Type><Name>PPE_AS_INTERNALIP_EXCLUDE</Name><Version>AlbeNixEmail8</Version><DataObj>" +
                        Convert.ToBase64String(BinarySerialize.ToBuffer(data)) + "</DataObj></Settings></Result>";
                    using (XmlReader r = XmlReader.Create(new StringReader(xml)))
                    using (XmlWriter w = XmlWriter.Create(new StringBuilder()))
                        t.UpdateRowsXml(r, w, _db.User);
                };
                update(new List<string> { "10.0.0.0/8" });
                Assert.Equal(new List<string> { "10.0.0.0/8" }, (List<string>)t.GetSettingByName("PPE_AS_INTERNALIP_EXCLUDE").Data);

                // a framework object that no setting is made of is not read, and the setting keeps its data
                Assert.Throws<SerializationException>(() => update(new Version(8, 1)));
                Assert.Equal(new List<string> { "10.0.0.0/8" }, (List<string>)t.GetSettingByName("PPE_AS_INTERNALIP_EXCLUDE").Data);
            }
        }

        [Fact]
        public void CountersContinueAfterAnXmlRoundTripInTheSamePeriod()
        {
            MergeFieldCounters counters = new MergeFieldCounters();
            counters.Daily1.GetNextValue();
            counters.Daily1.GetNextValue();
            counters.Month1.GetNextValue();
            XmlSerializer xs = new XmlSerializer(typeof(MergeFieldCounters));
            StringWriter xml = new StringWriter();
            xs.Serialize(xml, counters);

            IMergeFieldCounters read = (IMergeFieldCounters)xs.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal(3, read.Daily1.GetNextValue());
            Assert.Equal(2, read.Month1.GetNextValue());
        }

        [Fact]
        public void SystemParametersBelongToTheirInstallation()
        {
            using (TableSystemParameter t = new TableSystemParameter(_db.Installation, _db.Dsm))
                t.AddSystemParameter(_db.User, "SYS_ENABLE_USER_STAT", "1");

            QuariTo.Data.Common.IInstallation other;
            using (TableInstallation ti = new TableInstallation(_db.Installation.Computer, _db.Dsm))
                other = ti.AddInstallation(_db.User, "Other", "", Guid.NewGuid(), System.Globalization.CultureInfo.InvariantCulture, "RESDATA");
            using (TableSystemParameter t = new TableSystemParameter(other, _db.Dsm))
                Assert.Null(t.GetSystemParameterByName("SYS_ENABLE_USER_STAT"));
        }
    }
}
