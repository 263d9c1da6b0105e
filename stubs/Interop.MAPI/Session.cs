// Stand-in for Interop.MAPI (CDO 1.21, cdo.dll; COM, not served by any registry): a session logged on to a
// mailbox (profile "server\nuser") and its Inbox folder. Written from the callers only.
using System;

namespace MAPI
{
    public class Folder
    {
        public Folder(string id) { ID = id; }
        public string ID { get; private set; }
    }

    public class Session
    {
        private string profile;

        public void Logon(object ProfileName = null, object ProfilePassword = null, object ShowDialog = null, object NewSession = null,
            object ParentWindow = null, object NoMail = null, object ProfileInfo = null)
        {
            profile = Convert.ToString(ProfileInfo);
            if (String.IsNullOrEmpty(profile))
                throw new ArgumentException("No mailbox to log on to.");
        }

        public object Inbox
        {
            get
            {
                if (profile == null)
                    throw new InvalidOperationException("The session is not logged on.");
                return new Folder(profile.Replace('\n', '/') + "/Inbox");
            }
        }

        public void Logoff()
        {
            profile = null;
        }
    }
}
