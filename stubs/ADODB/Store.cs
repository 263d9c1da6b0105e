// Stand-in for the ADODB interop assembly over the Exchange OLE DB provider (ExOLEDB, "exoledb.datasource";
// COM, not served by any registry): an Exchange store kept in memory. Connections open store URLs, records
// read and write an item's properties and content, recordsets run the plain Exchange SQL the callers send
// (scope, AND-ed comparisons). What is written can be dumped: Store.Dump, or the file named by the
// environment variable ADODB_STORE_DUMP, rewritten after each change. Written from the callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ADODB
{
    public enum ObjectStateEnum { adStateClosed = 0, adStateOpen = 1, adStateConnecting = 2, adStateExecuting = 4, adStateFetching = 8 }
    public enum CursorTypeEnum { adOpenUnspecified = -1, adOpenForwardOnly = 0, adOpenKeyset = 1, adOpenDynamic = 2, adOpenStatic = 3 }
    public enum LockTypeEnum { adLockUnspecified = -1, adLockReadOnly = 1, adLockPessimistic = 2, adLockOptimistic = 3, adLockBatchOptimistic = 4 }
    public enum CommandTypeEnum { adCmdUnspecified = -1, adCmdText = 1, adCmdTable = 2, adCmdStoredProc = 4, adCmdUnknown = 8 }
    public enum RecordCreateOptionsEnum { adFailIfNotExists = -1, adCreateNonCollection = 0, adCreateCollection = 0x2000, adOpenIfExists = 0x2000000, adCreateOverwrite = 0x4000000 }
    public enum RecordOpenOptionsEnum { adOpenRecordUnspecified = -1, adOpenAsync = 0x1000, adDelayFetchStream = 0x4000, adDelayFetchFields = 0x8000, adOpenSource = 0x800000 }

    public enum ConnectionStateEnum { adStateClosed = 0, adStateOpen = 1 }

    /// <summary>
    /// The state of a record or stream; callers compare it both with ObjectStateEnum and with its int value.
    /// </summary>
    public struct ObjectState
    {
        private readonly ObjectStateEnum value;
        public ObjectState(ObjectStateEnum value) { this.value = value; }
        public static implicit operator ObjectStateEnum(ObjectState state) { return state.value; }
        public static implicit operator int(ObjectState state) { return (int)state.value; }
        public override string ToString() { return value.ToString(); }
    }

    /// <summary>
    /// The items of the store by URL (case-insensitive): their properties and content.
    /// </summary>
    public static class Store
    {
        internal class Item
        {
            public string Url;
            public bool IsCollection;
            public Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            public byte[] Content = new byte[0];
        }

        private static readonly Dictionary<string, Item> items = new Dictionary<string, Item>(StringComparer.OrdinalIgnoreCase);

        internal static string Key(string url)
        {
            return url.Replace('\\', '/').TrimEnd('/');
        }

        internal static Item Find(string url)
        {
            lock (items)
            {
                Item item;
                return items.TryGetValue(Key(url), out item) ? item : null;
            }
        }

        internal static Item Create(string url, bool collection)
        {
            lock (items)
            {
                Item item = new Item { Url = Key(url), IsCollection = collection };
                items[item.Url] = item;
                Changed();
                return item;
            }
        }

        internal static List<Item> Children(string url, bool deep)
        {
            string prefix = Key(url) + "/";
            lock (items)
                return items.Values.Where(i => i.Url.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                    && (deep || i.Url.IndexOf('/', prefix.Length) < 0)).OrderBy(i => i.Url).ToList();
        }

        /// <summary>
        /// A property as the provider gives it: the stored value, or the URL for the href and permanent URL.
        /// </summary>
        internal static object Property(Item item, string name)
        {
            if (name.Equals("DAV:href", StringComparison.OrdinalIgnoreCase) || name.Equals("http://schemas.microsoft.com/exchange/permanenturl", StringComparison.OrdinalIgnoreCase))
                return item.Url;
            if (name.Equals("DAV:isfolder", StringComparison.OrdinalIgnoreCase))
                return item.IsCollection;
            object value;
            return item.Properties.TryGetValue(name, out value) ? value : null;
        }

        internal static void Changed()
        {
            string file = Environment.GetEnvironmentVariable("ADODB_STORE_DUMP");
            if (!String.IsNullOrEmpty(file))
                using (StreamWriter writer = new StreamWriter(file, false, Encoding.UTF8))
                    Dump(writer);
        }

        /// <summary>
        /// Writes every item: its URL, properties and content (as text).
        /// </summary>
        public static void Dump(TextWriter writer)
        {
            lock (items)
                foreach (Item item in items.Values.OrderBy(i => i.Url))
                {
                    writer.WriteLine("[{0}]{1}", item.Url, item.IsCollection ? " (folder)" : "");
                    foreach (KeyValuePair<string, object> p in item.Properties)
                        writer.WriteLine("  {0} = {1}", p.Key, p.Value is byte[] ? Encoding.UTF8.GetString((byte[])p.Value) : Convert.ToString(p.Value, CultureInfo.InvariantCulture));
                    if (item.Content.Length > 0)
                        writer.WriteLine("  content:{0}{1}", Environment.NewLine, Encoding.UTF8.GetString(item.Content));
                }
        }

        public static void Clear()
        {
            lock (items)
                items.Clear();
        }
    }

    public class Error
    {
        public int Number { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
        public string SQLState { get; set; }
    }

    public class Errors : IEnumerable
    {
        internal readonly List<Error> List = new List<Error>();
        public int Count { get { return List.Count; } }
        public Error this[object Index] { get { return List[Convert.ToInt32(Index)]; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    /// <summary>
    /// A connection to a store URL; opening it makes the URL (a mailbox or folder) exist.
    /// </summary>
    public class Connection
    {
        private readonly Errors errors = new Errors();
        public string Provider { get; set; }
        public string ConnectionString { get; private set; }
        public int State { get; private set; }
        public Errors Errors { get { return errors; } }

        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ArgumentException("No store URL to open.");
            this.ConnectionString = ConnectionString;
            if (Store.Find(ConnectionString) == null)
                Store.Create(ConnectionString, true);
            State = (int)ObjectStateEnum.adStateOpen;
        }

        internal string Resolve(object source)
        {
            string url = Convert.ToString(source);
            return Regex.IsMatch(url, "^[a-z]+:", RegexOptions.IgnoreCase) || ConnectionString == null ? url : Store.Key(ConnectionString) + "/" + url.TrimStart('/');
        }

        public void Close()
        {
            State = (int)ObjectStateEnum.adStateClosed;
        }
    }

    public class ConnectionClass : Connection { }

    public partial class Fields
    {
        internal Store.Item StoreItem;

        /// <summary>
        /// Writes the fields that hold a value to the item they were read from (none for loose fields).
        /// </summary>
        public void Update()
        {
            if (StoreItem == null)
                return;
            foreach (Field field in this)
                if (field.Value != null)
                    StoreItem.Properties[field.Name] = field.Value;
            Store.Changed();
        }
    }

    public class Record
    {
        private Fields fields = new Fields();
        internal Store.Item Item;
        private ObjectStateEnum state;
        public ObjectState State { get { return new ObjectState(state); } }
        public Fields Fields { get { return fields; } }

        public void Open(object Source, object ActiveConnection, ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown,
            RecordCreateOptionsEnum CreateOptions = RecordCreateOptionsEnum.adFailIfNotExists,
            RecordOpenOptionsEnum Options = RecordOpenOptionsEnum.adOpenRecordUnspecified, string UserName = "", string Password = "")
        {
            Connection connection = ActiveConnection as Connection;
            string url = connection != null ? connection.Resolve(Source) : Convert.ToString(Source);
            Store.Item item = Store.Find(url);
            if (item == null || CreateOptions == RecordCreateOptionsEnum.adCreateOverwrite)
            {
                if (CreateOptions == RecordCreateOptionsEnum.adFailIfNotExists)
                    throw new IOException(String.Format("The item '{0}' does not exist.", url));
                item = Store.Create(url, (CreateOptions & RecordCreateOptionsEnum.adCreateCollection) != 0);
            }
            Item = item;
            fields = new Fields { StoreItem = item };
            foreach (KeyValuePair<string, object> p in item.Properties)
                fields[p.Key].Value = p.Value;
            fields["DAV:href"].Value = item.Url;
            state = ObjectStateEnum.adStateOpen;
        }

        public void Close()
        {
            state = ObjectStateEnum.adStateClosed;
        }
    }

    public class RecordClass : Record { }

    /// <summary>
    /// The rows an Exchange SQL query selects: SELECT "prop",... | * FROM scope('shallow|deep traversal of "url"')
    /// [WHERE "prop" op value AND ...], op one of = &lt;&gt; &lt; &lt;= &gt; &gt;= or IS NULL, value a
    /// quoted string, true/false, or CAST("text" AS 'dateTime.tz'|'bin.base64').
    /// </summary>
    public class Recordset
    {
        private List<Fields> rows = new List<Fields>();
        private int position;
        public int State { get; private set; }
        public string Source { get; private set; }
        public bool EOF { get { return position >= rows.Count; } }
        public bool BOF { get { return rows.Count == 0 || position < 0; } }
        public Fields Fields { get { return rows[position]; } }

        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
            LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            this.Source = Convert.ToString(Source);
            Match query = Regex.Match(this.Source, @"^\s*SELECT\s+(.*?)\s+FROM\s+scope\s*\(\s*'(shallow|deep)\s+traversal\s+of\s+""([^""]+)""'\s*\)\s*(?:WHERE\s+(.*?))?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!query.Success)
                throw new NotSupportedException("Query not understood: " + this.Source);
            List<string> columns = Regex.Matches(query.Groups[1].Value, @"""([^""]+)""").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            List<Match> conditions = new List<Match>();
            if (query.Groups[4].Success)
                foreach (string condition in Regex.Split(query.Groups[4].Value, @"\s+AND\s+(?=(?:[^']*'[^']*')*[^']*$)", RegexOptions.IgnoreCase))
                {
                    Match m = Regex.Match(condition.Trim(), @"^""([^""]+)""\s*(?:(IS\s+NULL)|(<>|<=|>=|=|<|>)\s*(?:'((?:[^']|'')*)'|(true|false)|CAST\s*\(\s*""([^""]*)""\s+AS\s+'([^']+)'\s*\)))$",
                        RegexOptions.IgnoreCase);
                    if (!m.Success)
                        throw new NotSupportedException("Condition not understood: " + condition);
                    conditions.Add(m);
                }
            rows = new List<Fields>();
            foreach (Store.Item item in Store.Children(query.Groups[3].Value, query.Groups[2].Value.ToLowerInvariant() == "deep"))
            {
                if (!conditions.All(c => Matches(item, c)))
                    continue;
                Fields row = new Fields();
                foreach (string column in columns.Count > 0 ? columns : item.Properties.Keys.ToList())
                    row[column].Value = Store.Property(item, column);
                rows.Add(row);
            }
            position = 0;
            State = (int)ObjectStateEnum.adStateOpen;
        }

        private static bool Matches(Store.Item item, Match condition)
        {
            object value = Store.Property(item, condition.Groups[1].Value);
            if (condition.Groups[2].Success)
                return value == null;
            if (value == null)
                return false;
            int compared;
            if (condition.Groups[4].Success)
                compared = String.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), condition.Groups[4].Value.Replace("''", "'"), StringComparison.OrdinalIgnoreCase);
            else if (condition.Groups[5].Success)
                compared = Convert.ToBoolean(value) == Convert.ToBoolean(condition.Groups[5].Value) ? 0 : 1;
            else if (condition.Groups[7].Value.ToLowerInvariant() == "bin.base64")
                compared = Convert.ToBase64String(value as byte[] ?? new byte[0]) == condition.Groups[6].Value ? 0 : 1;
            else
                compared = Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToUniversalTime()
                    .CompareTo(DateTime.Parse(condition.Groups[6].Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal));
            switch (condition.Groups[3].Value)
            {
                case "=": return compared == 0;
                case "<>": return compared != 0;
                case "<": return compared < 0;
                case "<=": return compared <= 0;
                case ">": return compared > 0;
                default: return compared >= 0;
            }
        }

        public void MoveFirst() { position = 0; }
        public void MoveNext() { position++; }

        public void Close()
        {
            State = (int)ObjectStateEnum.adStateClosed;
        }
    }

    public class RecordsetClass : Recordset { }
}
