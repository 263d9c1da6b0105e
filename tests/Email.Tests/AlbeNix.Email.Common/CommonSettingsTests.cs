using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Common;
using Xunit;

namespace Email.Tests.Common
{
    public class CommonSettingsTests
    {
        private static readonly string ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlbeNix.Email.Common.dll.config");

        [Fact]
        public void ShippedConfigFillsEverySettingItNames()
        {
            // The constructor would look the file up through the registry; load it directly.
            CommonSettings settings = (CommonSettings)FormatterServices.GetUninitializedObject(typeof(CommonSettings));
            SettingLoader.Load(ConfigFile, typeof(CommonSettings), settings);

            XmlDocument doc = new XmlDocument();
            doc.Load(ConfigFile);
            foreach (XmlElement setting in doc.SelectNodes("//setting"))
                Assert.NotNull(typeof(CommonSettings).GetProperty(setting.GetAttribute("name")));

            Assert.Equal("RESDATA", settings.ConfigurationPipeName);
            Assert.Equal("AlbeNix.Email.DataManager", settings.DataManagerServiceName);
            Assert.Equal(TimeSpan.FromSeconds(10), settings.DNSBLLookupTimeout);
            Assert.True(settings.EngineRcptToProcessOrder.Contains("GREYLIST"));
            Assert.Equal(ProductTypeEnum.Officer, (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), settings.ProductTypeName));
        }
    }
}
