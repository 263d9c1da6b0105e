using System.Collections.Generic;
using QuariTo.MergeFields;
using Xunit;

namespace Shared.Tests.MergeFields
{
    public class MergeFieldParserTests
    {
        private static string Parse(string input, MergeFieldTextFormatEnum format, IDictionary<string, string> values,
            MergeFieldTexOrientationEnum orientation = MergeFieldTexOrientationEnum.LeftToRight, bool encode = true)
        {
            var parser = new MergeFieldParser(input, format, orientation, "cb");
            parser.GetMergeFieldValue += (sender, e) =>
            {
                Assert.Equal("cb", e.CallbackObject);
                Assert.Equal(format, e.Format);
                string v;
                e.Value = values.TryGetValue(e.Name, out v) ? v : null;
                e.EncodeValue = encode;
            };
            return parser.Parse();
        }

        [Fact]
        public void FieldsTakeTheirValueWithPrefixTextOrTheirFallback()
        {
            var values = new Dictionary<string, string> { { "First Name", "Ann" }, { "Title", "" } };
            Assert.Equal("Hi Dear Ann!", Parse("Hi %[Dear ]First  Name[Sir]%!", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("Hi Dear Sir!", Parse("Hi %[Dear ]Title[Sir]%!", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("Hi !", Parse("Hi %[Dear ]Unknown[]%!", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("Ann Dear", Parse("%[ Dear]First Name[]%", MergeFieldTextFormatEnum.Plain, values, MergeFieldTexOrientationEnum.RightToLeft));
        }

        [Fact]
        public void FormatOptionsChangeTheValue()
        {
            var values = new Dictionary<string, string> { { "Name", "ann marie-smith" }, { "Phone", "" }, { "Lines", "a\r\nb" } };
            Assert.Equal("ANN MARIE-SMITH", Parse("%[^]Name[]%", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("Ann marie-smith", Parse("%[{u=1}]Name[]%", MergeFieldTextFormatEnum.Plain, values));
            // a value shorter than the count is left as it is
            Assert.Equal("ann marie-smith", Parse("%[{u=40}]Name[]%", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("ann Marie-Smith", Parse("%[{ut=-}{ut= }]Name[]%", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("ann_marie-smith", Parse("%[{r= =_}]Name[]%", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("a, b", Parse(@"%[{r=\n=, }]Lines[]%", MergeFieldTextFormatEnum.Plain, values));
            // prefix and suffix text appear only around a value that is not blank
            Assert.Equal("(ann marie-smith)", Parse("%[{p=(}{s=)}]Name[]%", MergeFieldTextFormatEnum.Plain, values));
            Assert.Equal("", Parse("%[{p=(}{s=)}]Phone[]%", MergeFieldTextFormatEnum.Plain, values));
        }

        [Fact]
        public void HtmlValuesAreEncodedAndLinked()
        {
            var values = new Dictionary<string, string> { { "Name", "Zoë\r\nB" }, { "Web", "http://a.example/?x=1&y=2" } };
            Assert.Equal("Zo&#235;<br/>\r\nB", Parse("%[]Name[]%", MergeFieldTextFormatEnum.Html, values));
            Assert.Equal("Zoë\r\nB", Parse("%[]Name[]%", MergeFieldTextFormatEnum.Html, values, encode: false));
            // fields whose brackets were URL-encoded by the editor are still found
            Assert.Equal("Zo&#235;<br/>\r\nB", Parse("%25[]Name[]%25", MergeFieldTextFormatEnum.Html, values));
            Assert.Equal("Web:&nbsp;Zo&#235;<br/>\r\nB", Parse("%[Web:&nbsp;]Name[]%", MergeFieldTextFormatEnum.Html, values));
            Assert.Equal("<A href=\"http://a.example/?x=1&amp;y=2\">site</A>", Parse("%[{le=site}]Web[]%", MergeFieldTextFormatEnum.Html, values));
        }

        [Fact]
        public void RtfValuesAreEscaped()
        {
            var values = new Dictionary<string, string> { { "Path", "C:\\é\r\nx" }, { "Group", "{Ж}" } };
            Assert.Equal("C:\\\\\\'e9\\line\r\nx", Parse("%[]Path[]%", MergeFieldTextFormatEnum.Rtf, values));
            Assert.Equal("a\\line\r\nC:\\\\\\'e9\\line\r\nx", Parse(@"%[a\n]Path[]%", MergeFieldTextFormatEnum.Rtf, values));
            // braces and characters above 255 keep the RTF groups intact
            Assert.Equal("\\{\\u1046?\\}", Parse("%[]Group[]%", MergeFieldTextFormatEnum.Rtf, values));
        }

        [Fact]
        public void CommandLineValuesStayOneArgument()
        {
            var values = new Dictionary<string, string> { { "Subject", "Quarterly \"Q1\" report" }, { "Folder", @"C:\Reports\" }, { "Cc", "" } };
            Assert.Equal("-s \"Quarterly \\\"Q1\\\" report\" -d \"C:\\Reports\\\\\" -c ",
                Parse("-s %[]Subject[]% -d %[]Folder[]% -c %[]Cc[]%", MergeFieldTextFormatEnum.CommandLine, values));
            // inside the template's own quotes the value is only escaped
            Assert.Equal("\"Re: Quarterly \\\"Q1\\\" report\" \"Quarterly \\\"Q1\\\" report\"",
                Parse("\"Re: %[]Subject[]%\" %[]Subject[]%", MergeFieldTextFormatEnum.CommandLine, values));
        }
    }
}
