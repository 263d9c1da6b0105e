using QuariTo.AlbeNix.Signatures.Resources;
using Xunit;

namespace Shared.Tests.Resources
{
    public class SignaturesResourceUtilsTests
    {
        [Fact]
        public void GetStringFillsParametersAndUnknownKeyGivesEmpty()
        {
            string text = ResourceUtils.GetString("PP4_EVENTS_SIGNATURE_OUTLOOK_FAILED_TO_RESOLVE", "jdoe", "not found");
            Assert.Contains("jdoe", text);
            Assert.Contains("not found", text);
            Assert.DoesNotContain("%", text);
            Assert.Equal("", ResourceUtils.GetString("NO_SUCH_KEY"));
        }
    }
}
