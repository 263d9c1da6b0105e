// Stand-in for Interop.CDO (CDO for Exchange 2000, cdoex.dll): saving a message into the Exchange store and
// a person's mailbox folders, over the in-memory store of the ADODB stand-in. Written from the callers only.
using System;
using ADODB;

namespace CDO
{
    public partial interface IDataSource
    {
        void Open(string SourceURL, object ActiveConnection = null, ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown,
            RecordCreateOptionsEnum CreateOptions = RecordCreateOptionsEnum.adFailIfNotExists,
            RecordOpenOptionsEnum Options = RecordOpenOptionsEnum.adOpenRecordUnspecified, string UserName = "", string Password = "");
        void SaveTo(string SourceURL, object ActiveConnection = null, ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown,
            RecordCreateOptionsEnum CreateOptions = RecordCreateOptionsEnum.adCreateNonCollection,
            RecordOpenOptionsEnum Options = RecordOpenOptionsEnum.adOpenRecordUnspecified, string UserName = "", string Password = "");
    }

    public partial class Message
    {
        /// <summary>
        /// Loads the message stored at the URL.
        /// </summary>
        public void Open(string SourceURL, object ActiveConnection = null, ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown,
            RecordCreateOptionsEnum CreateOptions = RecordCreateOptionsEnum.adFailIfNotExists,
            RecordOpenOptionsEnum Options = RecordOpenOptionsEnum.adOpenRecordUnspecified, string UserName = "", string Password = "")
        {
            Record record = new Record();
            record.Open(SourceURL, ActiveConnection, Mode, CreateOptions, Options, UserName, Password);
            ADODB.Stream content = new ADODB.Stream();
            content.Open(record, ConnectModeEnum.adModeRead, StreamOpenOptionsEnum.adOpenStreamFromRecord);
            Load((byte[])content.Read(-1));
        }

        /// <summary>
        /// Saves the message's fields as a new item at the URL.
        /// </summary>
        public void SaveTo(string SourceURL, object ActiveConnection = null, ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown,
            RecordCreateOptionsEnum CreateOptions = RecordCreateOptionsEnum.adCreateNonCollection,
            RecordOpenOptionsEnum Options = RecordOpenOptionsEnum.adOpenRecordUnspecified, string UserName = "", string Password = "")
        {
            Record record = new Record();
            record.Open(SourceURL, ActiveConnection, Mode, CreateOptions, Options, UserName, Password);
            foreach (Field field in Fields)
                record.Fields[field.Name].Value = field.Value;
            record.Fields.Update();
            record.Close();
        }
    }

    /// <summary>
    /// A mailbox user opened by "mailto:" URL; its folders are those of the mailbox
    /// (file://./backofficestorage/&lt;domain&gt;/MBX/&lt;alias&gt;/...).
    /// </summary>
    public partial class Person : IDataSource
    {
        private string mailbox;

        public IDataSource DataSource { get { return this; } }

        public string SentItems { get { return mailbox == null ? "" : mailbox + "/Sent Items"; } }

        public void Open(string SourceURL, object ActiveConnection = null, ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown,
            RecordCreateOptionsEnum CreateOptions = RecordCreateOptionsEnum.adFailIfNotExists,
            RecordOpenOptionsEnum Options = RecordOpenOptionsEnum.adOpenRecordUnspecified, string UserName = "", string Password = "")
        {
            string address = SourceURL.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) ? SourceURL.Substring(7) : SourceURL;
            int at = address.IndexOf('@');
            if (at <= 0)
                throw new ArgumentException("Not a mailbox address: " + SourceURL);
            mailbox = String.Format("file://./backofficestorage/{0}/MBX/{1}", address.Substring(at + 1), address.Substring(0, at));
        }

        public void SaveTo(string SourceURL, object ActiveConnection = null, ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown,
            RecordCreateOptionsEnum CreateOptions = RecordCreateOptionsEnum.adCreateNonCollection,
            RecordOpenOptionsEnum Options = RecordOpenOptionsEnum.adOpenRecordUnspecified, string UserName = "", string Password = "")
        {
            throw new NotSupportedException("A person is not saved to the store.");
        }

        public void OpenObject(object Source, string InterfaceName)
        {
            throw new NotSupportedException("A person is opened by its mailto: URL.");
        }
    }
}
