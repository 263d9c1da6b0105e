using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace QuariTo.AlbeNix.Email.Common
{
    /// <summary>
    /// An RSS 2.0 feed read from a URL for the "RSS:" merge fields: its channels, each with its
    /// items, each item's child elements by name.
    /// </summary>
    public class RssDocument
    {
        public class RssChannel
        {
            public string Name { get; internal set; }
            public CultureInfo Culture { get; internal set; }
            public List<RssItem> Items { get; private set; }
            internal RssChannel() { Items = new List<RssItem>(); Culture = CultureInfo.InvariantCulture; }
        }

        public class RssItem
        {
            public Dictionary<string, string> Properties { get; private set; }
            internal RssItem() { Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); }
        }

        public List<RssChannel> Channels { get; private set; }

        public RssDocument(Uri url)
        {
            Channels = new List<RssChannel>();
            XmlDocument doc = new XmlDocument();
            doc.Load(url.ToString());
            foreach (XmlElement ch in doc.SelectNodes("/rss/channel"))
            {
                RssChannel channel = new RssChannel();
                channel.Name = ch["title"] != null ? ch["title"].InnerText : "";
                if (ch["language"] != null)
                    try { channel.Culture = CultureInfo.GetCultureInfo(ch["language"].InnerText.Trim()); }
                    catch (ArgumentException) { }
                foreach (XmlElement it in ch.SelectNodes("item"))
                {
                    RssItem item = new RssItem();
                    foreach (XmlNode n in it.ChildNodes)
                        if (n is XmlElement && !item.Properties.ContainsKey(n.Name)) item.Properties.Add(n.Name, n.InnerText);
                    channel.Items.Add(item);
                }
                Channels.Add(channel);
            }
        }
    }
}
