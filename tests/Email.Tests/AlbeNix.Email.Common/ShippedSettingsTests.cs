using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Common;
using Xunit;

namespace Email.Tests.Common
{
    public class ShippedSettingsTests
    {
        // CommonSettings has no defaults of its own: a setting the shipped file lacks stays zero or
        // null, as the POP3 downloader's pause did (a thread looping with no pause).
        [Fact]
        public void EverySettingTheCodeReadsHasItsValueInTheShippedConfig()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlbeNix.Email.Common.dll.config");
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (PropertyInfo p in typeof(CommonSettings).GetProperties().Where(p => p.CanWrite))
                Assert.True(doc.SelectSingleNode("//setting[@name='" + p.Name + "']/value") != null, p.Name);

            CommonSettings settings = (CommonSettings)FormatterServices.GetUninitializedObject(typeof(CommonSettings));
            SettingLoader.Load(file, typeof(CommonSettings), settings);
            Assert.True(settings.POP3DownloadThreadPause >= TimeSpan.FromSeconds(1));
        }
    }
}
