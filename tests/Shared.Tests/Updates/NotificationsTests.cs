using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using QuariTo.Updates;
using Xunit;

namespace Shared.Tests.Updates
{
    public class NotificationsTests
    {
        private const string Feed = @"<notifications>
  <notification id='n1' type='Email' format='Html' product='Email' version='8.2.0'>
    <component type='Email' code='PBD'/><subject>New</subject><body>&lt;b&gt;8.2&lt;/b&gt;</body>
  </notification>
  <notification id='n2' type='Files' product='Email' version='9.0.0'/>
  <notification id='n3' type='Application' product='Signatures'/>
  <notification id='n4' type='Application'><application name='..\fix.exe'>AQID</application></notification>
</notifications>";

        /// <summary>Serves the feed once over HTTP on 127.0.0.1 and returns its address.</summary>
        private static Uri Serve(string xml)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener http = new HttpListener();
            http.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", port));
            http.Start();
            Thread t = new Thread(() =>
            {
                HttpListenerContext c = http.GetContext();
                byte[] data = Encoding.UTF8.GetBytes(xml);
                c.Response.ContentType = "text/xml";
                c.Response.ContentLength64 = data.Length;
                c.Response.OutputStream.Write(data, 0, data.Length);
                c.Response.Close();
                http.Stop();
            });
            t.IsBackground = true;
            t.Start();
            return new Uri(String.Format("http://127.0.0.1:{0}/updates.xml", port));
        }

        [Fact]
        public void ReturnsTheProductsNotificationsWithinTheVersionRange()
        {
            List<Notification2> list = new Notifications(Serve(Feed)).GetNotifications("Email", new Version(8, 1, 0), new Version(8, 99, 99999));

            Assert.Equal(new[] { "n1", "n4" }, list.ConvertAll(n => n.Id));
            Notification2 mail = list[0];
            Assert.Equal(NotificationTypeEnum.Email, mail.Type);
            Assert.Equal(NotificationFormatEnum.Html, mail.Format);
            Assert.Equal("<b>8.2</b>", mail.Body);
            Assert.True(mail.ContainsComponentType("email") && mail.ContainsComponentCode("PBD"));
            Assert.False(mail.ContainsComponentCode("PKA"));
            Application app = Assert.Single(list[1].Applications);
            Assert.Equal(NotificationTypeEnum.Files, list[1].Type);
            Assert.Equal("fix.exe", app.Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, app.Data);
        }
    }
}
