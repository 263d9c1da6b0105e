using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;
using Xunit;

namespace Shared.Tests.Resources
{
    public class EmailResourceUtilsTests
    {
        [Fact]
        public void GetStringFillsParametersAndUnknownKeyGivesEmpty()
        {
            // The product whose registry key holds "Lang" (no value there: English).
            Settings.Default.ProductTypeName = "Officer";

            string text = ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", "srv1", "refused");
            Assert.Contains("srv1", text);
            Assert.Contains("refused", text);
            Assert.DoesNotContain("%", text);
            Assert.Equal("", ResourceUtils.GetString("NO_SUCH_KEY", "x"));
        }
    }
}
