using System;
using System.Collections;
using Microsoft.Win32;
using QuariTo.Licenses;
using Xunit;

namespace Shared.Tests.Licenses
{
    public class LicensesTests
    {
        [Fact]
        public void DecoderRejectsASerialItCannotVerify()
        {
            Decoder d = new Decoder(new ArrayList { "ARA-C-0100-ABCD-EFGH-1234", "", null }, 8, DateTime.Today);

            Assert.False(d.IsValid);
            Assert.Equal("", d.Application);
            Assert.Equal("", d.Type);
            Assert.Equal(0, d.UserCount);
            Assert.True(d.Expires < DateTime.Now);
            Assert.False(new Decoder(null, 1).IsValid);
        }

        [Fact]
        public void StampIsWrittenOnceAndNeverMoved()
        {
            string product = "StampTest" + Guid.NewGuid().ToString("N"), fresh = product + "b";
            try
            {
                Stamp.SetStamp(fresh);
                Assert.InRange(Stamp.GetStamp(fresh), DateTime.Now.AddMinutes(-1), DateTime.Now);

                Assert.Equal(DateTime.MinValue, Stamp.GetStamp(product));
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\QuariTo\Stamp"))
                    key.SetValue(product, new DateTime(2020, 5, 1).ToString("o"));

                Stamp.SetStamp(product);

                Assert.Equal(new DateTime(2020, 5, 1), Stamp.GetStamp(product));
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\QuariTo\Stamp", true))
                    if (key != null) { key.DeleteValue(product, false); key.DeleteValue(fresh, false); }
            }
        }
    }
}
