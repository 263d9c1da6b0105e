using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

namespace QuariTo.Updates
{
    public enum NotificationTypeEnum
    {
        /// <summary>A message mailed to the administrators</summary>
        Email,
        /// <summary>Programs downloaded with the notification and run</summary>
        Application,
        Files = Application
    }

    public enum NotificationFormatEnum
    {
        Text,
        Plain = Text,
        Html
    }

    /// <summary>
    /// Reads the update feed: an XML document fetched over HTTP(S) from the address the product
    /// is configured with, of the form
    /// <code>
    /// &lt;notifications&gt;
    ///   &lt;notification id="..." type="Email|Application" format="Text|Html" product="..." version="8.1.0"&gt;
    ///     &lt;component type="..." code="..."/&gt;
    ///     &lt;subject&gt;...&lt;/subject&gt;&lt;body&gt;...&lt;/body&gt;
    ///     &lt;application name="setup.exe"&gt;base64 data&lt;/application&gt;
    ///   &lt;/notification&gt;
    /// &lt;/notifications&gt;
    /// </code>
    /// </summary>
    public class Notifications
    {
        private readonly Uri _feed;
        private readonly IWebProxy _proxy;

        public Notifications(Uri feed)
        {
            _feed = feed;
        }

        public Notifications(Uri feed, Uri proxy, QuariTo.Common.ICredentials proxyCredentials)
            : this(feed)
        {
            WebProxy webProxy = new WebProxy(proxy);
            if (proxyCredentials != null && !String.IsNullOrEmpty(proxyCredentials.UserName))
            {
                string user = proxyCredentials.UserName;
                int i = user.IndexOf('\\');
                webProxy.Credentials = i >= 0
                    ? new NetworkCredential(user.Substring(i + 1), proxyCredentials.Password, user.Substring(0, i))
                    : new NetworkCredential(user, proxyCredentials.Password);
            }
            _proxy = webProxy;
        }

        /// <summary>
        /// Downloads the feed and returns the notifications for the product (those naming no
        /// product apply to all) whose version lies between minVersion and maxVersion (those
        /// naming no version apply to all), in feed order.
        /// </summary>
        public List<Notification2> GetNotifications(string productType, Version minVersion, Version maxVersion)
        {
            XmlDocument doc = new XmlDocument();
            using (WebClient client = new WebClient())
            {
                if (_proxy != null)
                    client.Proxy = _proxy;
                doc.LoadXml(client.DownloadString(_feed));
            }

            List<Notification2> list = new List<Notification2>();
            foreach (XmlElement e in doc.SelectNodes("/notifications/notification"))
            {
                Notification2 n = Notification2.Parse(e);
                if (!String.IsNullOrEmpty(n.Product) && !String.Equals(n.Product, productType, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (n.Version != null && ((minVersion != null && n.Version < minVersion) || (maxVersion != null && n.Version > maxVersion)))
                    continue;
                list.Add(n);
            }
            return list;
        }
    }

    [Serializable]
    public class NotificationComponent
    {
        public string Type { get; set; }
        public string Code { get; set; }
    }

    [Serializable]
    public class Application
    {
        public string Name { get; set; }
        public byte[] Data { get; set; }
    }

    [Serializable]
    public class Notification2
    {
        public Notification2()
        {
            Components = new List<NotificationComponent>();
            Applications = new List<Application>();
        }

        public string Id { get; set; }
        public NotificationTypeEnum Type { get; set; }
        public NotificationFormatEnum Format { get; set; }
        public string Product { get; set; }
        public Version Version { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>Product types and licence codes the notification is meant for; empty means all.</summary>
        public List<NotificationComponent> Components { get; private set; }
        public List<Application> Applications { get; private set; }

        public bool ContainsComponentType(string type)
        {
            return Components.Exists(c => String.Equals(c.Type, type, StringComparison.OrdinalIgnoreCase));
        }

        public bool ContainsComponentCode(string code)
        {
            return Components.Exists(c => String.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase));
        }

        internal static Notification2 Parse(XmlElement e)
        {
            Notification2 n = new Notification2();
            n.Id = e.GetAttribute("id");
            if (String.IsNullOrEmpty(n.Id))
                throw new InvalidDataException("Update notification without id");
            n.Type = (NotificationTypeEnum)Enum.Parse(typeof(NotificationTypeEnum), e.GetAttribute("type"), true);
            if (e.HasAttribute("format"))
                n.Format = (NotificationFormatEnum)Enum.Parse(typeof(NotificationFormatEnum), e.GetAttribute("format"), true);
            n.Product = e.GetAttribute("product");
            if (e.HasAttribute("version"))
                n.Version = new Version(e.GetAttribute("version"));
            XmlNode node = e.SelectSingleNode("subject");
            n.Subject = node == null ? "" : node.InnerText;
            node = e.SelectSingleNode("body");
            n.Body = node == null ? "" : node.InnerText;
            foreach (XmlElement c in e.SelectNodes("component"))
                n.Components.Add(new NotificationComponent { Type = c.GetAttribute("type"), Code = c.GetAttribute("code") });
            foreach (XmlElement a in e.SelectNodes("application"))
            {
                // the file is written to the spool folder: keep the file name only
                string name = a.GetAttribute("name");
                name = name.Substring(name.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
                if (String.IsNullOrEmpty(name))
                    throw new InvalidDataException(String.Format("Application without name in update notification {0}", n.Id));
                n.Applications.Add(new Application { Name = name, Data = Convert.FromBase64String(a.InnerText.Trim()) });
            }
            return n;
        }
    }
}
