using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Common
{
    /// <summary>
    /// The public Gravatar profile of an address (the "GR_" merge fields), read from the profile
    /// service's XML form; the image URL is the avatar of the address hash.
    /// </summary>
    [Serializable]
    public class GravatarDocument
    {
        [Serializable]
        public class GravatarName
        {
            public string FirstName { get; internal set; }
            public string LastName { get; internal set; }
            public string FormattedName { get; internal set; }
        }

        public const string ProfileBase = "https://en.gravatar.com/";
        public const string AvatarBase = "https://www.gravatar.com/avatar/";

        public Uri ImageUrl { get; private set; }
        public Uri Url { get; private set; }
        public GravatarName Name { get; private set; }
        public string DisplayName { get; private set; }
        public string Location { get; private set; }
        public string Notes { get; private set; }

        public GravatarDocument(IEmailAddress address)
        {
            StringBuilder hash = new StringBuilder();
            using (MD5 md5 = MD5.Create())
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(address.Address.Trim().ToLowerInvariant())))
                    hash.Append(b.ToString("x2"));
            ImageUrl = new Uri(AvatarBase + hash);
            XmlDocument doc = new XmlDocument();
            doc.Load(ProfileBase + hash + ".xml");
            XmlElement entry = (XmlElement)doc.SelectSingleNode("//entry");
            Func<string, string> text = path => { XmlNode n = entry == null ? null : entry.SelectSingleNode(path); return n == null ? "" : n.InnerText; };
            Url = new Uri(text("profileUrl").Length > 0 ? text("profileUrl") : ProfileBase + hash);
            Name = new GravatarName { FirstName = text("name/givenName"), LastName = text("name/familyName"), FormattedName = text("name/formatted") };
            DisplayName = text("displayName");
            Location = text("currentLocation");
            Notes = text("aboutMe");
        }
    }
}
