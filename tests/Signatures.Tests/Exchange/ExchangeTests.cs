using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using QuariTo.Exchange;
using QuariTo.Exchange.EWS;
using Xunit;

namespace Signatures.Tests.Exchange
{
    public class ExchangeTests
    {
        private const string M = "http://schemas.microsoft.com/exchange/services/2006/messages";
        private static readonly XNamespace T = "http://schemas.microsoft.com/exchange/services/2006/types";

        /// <summary>
        /// Answers one EWS GetUserConfiguration (with the given response message) and one
        /// UpdateUserConfiguration on a local port; returns the update request, or null.
        /// </summary>
        private static XDocument RunOwaServer(string getResponseMessage, Action<string> call)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = String.Format("http://127.0.0.1:{0}/EWS/", port);
            XDocument update = null;
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                Thread server = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext context = listener.GetContext();
                            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                            string answer = body.Contains("GetUserConfiguration") ? "GetUserConfigurationResponse" : "UpdateUserConfigurationResponse";
                            string message = answer == "GetUserConfigurationResponse" ? getResponseMessage
                                : "<m:UpdateUserConfigurationResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode></m:UpdateUserConfigurationResponseMessage>";
                            if (answer != "GetUserConfigurationResponse")
                                update = XDocument.Parse(body);
                            byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><m:" + answer + " xmlns:m=\"" + M
                                + "\" xmlns:t=\"" + T + "\"><m:ResponseMessages>" + message + "</m:ResponseMessages></m:" + answer + "></s:Body></s:Envelope>");
                            context.Response.ContentType = "text/xml; charset=utf-8";
                            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                });
                server.IsBackground = true;
                server.Start();
                try { call(url + "exchange.asmx"); }
                finally { listener.Stop(); }
            }
            return update;
        }

        private static string Entry(XDocument request, string key)
        {
            XElement entry = request.Descendants(T + "DictionaryEntry").FirstOrDefault(e => (string)e.Element(T + "DictionaryKey").Element(T + "Value") == key);
            return entry == null ? null : entry.Element(T + "DictionaryValue").Element(T + "Type").Value + ":" + entry.Element(T + "DictionaryValue").Element(T + "Value").Value;
        }

        [Fact]
        public void Exchange2010SetOWASignature_ReplacesHtmlAndSwitchesAutoAddOn()
        {
            string found = "<m:GetUserConfigurationResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:UserConfiguration>"
                + "<t:UserConfigurationName Name=\"OWA.UserOptions\"><t:DistinguishedFolderId Id=\"root\"/></t:UserConfigurationName><t:Dictionary>"
                + "<t:DictionaryEntry><t:DictionaryKey><t:Type>String</t:Type><t:Value>signaturehtml</t:Value></t:DictionaryKey>"
                + "<t:DictionaryValue><t:Type>String</t:Type><t:Value>old</t:Value></t:DictionaryValue></t:DictionaryEntry>"
                + "</t:Dictionary></m:UserConfiguration></m:GetUserConfigurationResponseMessage>";

            XDocument update = RunOwaServer(found, url => new Exchange2010("ann@example.com", "", "", url).SetOWASignature("<b>New</b>", SignatureFormat.Html));

            Assert.Equal("String:<b>New</b>", Entry(update, "signaturehtml"));
            Assert.Equal("Boolean:true", Entry(update, "autoaddsignature"));
            Assert.Equal(2, update.Descendants(T + "DictionaryEntry").Count());
        }

        [Fact]
        public void Exchange2010SetOWAFont_WritesOwaFontValues()
        {
            string found = "<m:GetUserConfigurationResponseMessage ResponseClass=\"Success\"><m:ResponseCode>NoError</m:ResponseCode><m:UserConfiguration>"
                + "<t:UserConfigurationName Name=\"OWA.UserOptions\"/><t:Dictionary/></m:UserConfiguration></m:GetUserConfigurationResponseMessage>";

            XDocument update = RunOwaServer(found, url => new Exchange2010("ann@example.com", "", "", url)
                .SetOWAFont(new Font("Arial", 11f, FontStyle.Bold | FontStyle.Italic), Color.FromArgb(0x12, 0xAB, 0x05)));

            Assert.Equal("Integer32:3", Entry(update, "composefontsize"));
            Assert.Equal("Integer32:3", Entry(update, "composefontflags"));
            Assert.Equal("String:#12AB05", Entry(update, "composefontcolor"));
        }

        [Fact]
        public void Exchange2010SetOWASignature_MailboxWithoutOwaOptionsIsReported()
        {
            string missing = "<m:GetUserConfigurationResponseMessage ResponseClass=\"Error\"><m:MessageText>not found</m:MessageText>"
                + "<m:ResponseCode>ErrorItemNotFound</m:ResponseCode></m:GetUserConfigurationResponseMessage>";

            Assert.Throws<OWANotConfiguredException>(() =>
                RunOwaServer(missing, url => new Exchange2010("ann@example.com", "", "", url).SetOWASignature("x", SignatureFormat.PlainText)));
        }

        [Theory]
        [InlineData(7f, 1), InlineData(10f, 2), InlineData(12f, 3), InlineData(13.5f, 4), InlineData(18f, 5), InlineData(18.5f, 6)]
        public void OwaHtmlFontSize_FollowsPointSizeSteps(float points, int size)
        {
            Assert.Equal(size, FontUtils.GetOWAHtmlFontSize(points));
        }

        [Fact]
        public void OwaFontFlags_IgnoreUnderline()
        {
            Assert.Equal(1, FontUtils.GetOWAFontFlags(FontStyle.Bold | FontStyle.Underline));
            Assert.Equal(2, FontUtils.GetOWAFontFlags(FontStyle.Italic));
            Assert.Equal(0, FontUtils.GetOWAFontFlags(FontStyle.Underline));
        }

        private static MessageType Tagged(string id)
        {
            return new MessageType { ExtendedProperty = new[] { new ExtendedPropertyType { Item = id } } };
        }

        [Fact]
        public void SisaId_OnlyMessagesCarryingItCount()
        {
            ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, "localhost");
            ItemType taggedNonMessage = new ItemType { ExtendedProperty = Tagged("id-1").ExtendedProperty };

            Assert.True(ews.FindItemBySisaId(new ItemType[] { Tagged("id-2"), Tagged("id-1") }, "id-1"));
            Assert.False(ews.FindItemBySisaId(new ItemType[] { taggedNonMessage, Tagged("id-2") }, "id-1"));
            Assert.True(ews.ItemHasSisaId(Tagged("id-2")));
            Assert.False(ews.ItemHasSisaId(Tagged("")));
            Assert.False(ews.ItemHasSisaId(new MessageType()));
        }
    }
}
