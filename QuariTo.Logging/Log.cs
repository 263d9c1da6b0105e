using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace QuariTo.Logging
{
    /// <summary>
    /// A named log writing to one file. The maximum size is a string such as "100MB", "512KB" or
    /// "4DAYS": when the file reaches the size (or its first entry is that old) it is moved to
    /// "file.1" and a new file is started.
    /// </summary>
    public class Log
    {
        private static readonly Regex _limitPattern = new Regex(@"^\s*(\d+)\s*(B|KB|MB|GB|DAY|DAYS|HOUR|HOURS)?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex _timePattern = new Regex(@"\d{4}-\d\d-\d\d \d\d:\d\d:\d\d");
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss,fff";

        private readonly object _lock = new object();
        private readonly string _name;
        private readonly string _path;
        private readonly long _maxBytes;
        private readonly TimeSpan _maxAge;
        private readonly LogFormatEnum _format;
        private readonly LogLevelEnum _level;
        private readonly LogLockTypeEnum _lockType;
        private DateTime _started = DateTime.MinValue;

        public Log(string name, string path, string maxSize)
            : this(name, path, maxSize, LogFormatEnum.Text) { }

        public Log(string name, string path, string maxSize, LogFormatEnum format)
            : this(name, path, maxSize, format, LogLevelEnum.Debug) { }

        public Log(string name, string path, string maxSize, LogFormatEnum format, LogLevelEnum level)
            : this(name, path, maxSize, format, level, LogLockTypeEnum.None) { }

        public Log(string name, string path, string maxSize, LogFormatEnum format, LogLevelEnum level, LogLockTypeEnum lockType)
        {
            _name = name;
            _path = Path.GetFullPath(path);
            _format = format;
            _level = level;
            _lockType = lockType;
            Match m = _limitPattern.Match(maxSize ?? "");
            if (!m.Success)
                throw new ArgumentException("Invalid log size limit: " + maxSize, "maxSize");
            long n = long.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            string unit = m.Groups[2].Value.ToUpperInvariant();
            if (unit.StartsWith("DAY"))
                _maxAge = TimeSpan.FromDays(n);
            else if (unit.StartsWith("HOUR"))
                _maxAge = TimeSpan.FromHours(n);
            else
                _maxBytes = n * (unit == "KB" ? 1024L : unit == "MB" ? 1024L * 1024 : unit == "GB" ? 1024L * 1024 * 1024 : 1);
            string dir = Path.GetDirectoryName(_path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
        }

        public bool IsDebugEnabled { get { return _level <= LogLevelEnum.Debug; } }

        public void Debug(object message) { Write(LogLevelEnum.Debug, message, null); }
        public void Debug(object message, Exception exception) { Write(LogLevelEnum.Debug, message, exception); }
        public void DebugFormat(string format, params object[] args) { WriteFormat(LogLevelEnum.Debug, format, args); }
        public void Info(object message) { Write(LogLevelEnum.Info, message, null); }
        public void Info(object message, Exception exception) { Write(LogLevelEnum.Info, message, exception); }
        public void InfoFormat(string format, params object[] args) { WriteFormat(LogLevelEnum.Info, format, args); }
        public void Warn(object message) { Write(LogLevelEnum.Warn, message, null); }
        public void Warn(object message, Exception exception) { Write(LogLevelEnum.Warn, message, exception); }
        public void WarnFormat(string format, params object[] args) { WriteFormat(LogLevelEnum.Warn, format, args); }
        public void Error(object message) { Write(LogLevelEnum.Error, message, null); }
        public void Error(object message, Exception exception) { Write(LogLevelEnum.Error, message, exception); }
        public void ErrorFormat(string format, params object[] args) { WriteFormat(LogLevelEnum.Error, format, args); }
        public void Fatal(object message) { Write(LogLevelEnum.Fatal, message, null); }
        public void Fatal(object message, Exception exception) { Write(LogLevelEnum.Fatal, message, exception); }
        public void FatalFormat(string format, params object[] args) { WriteFormat(LogLevelEnum.Fatal, format, args); }

        private void WriteFormat(LogLevelEnum level, string format, object[] args)
        {
            if (level >= _level)
                Write(level, string.Format(CultureInfo.InvariantCulture, format, args), null);
        }

        private void Write(LogLevelEnum level, object message, Exception exception)
        {
            if (level < _level)
                return;
            DateTime now = DateTime.Now;
            string text = _format == LogFormatEnum.Xml ? XmlEntry(now, level, message, exception) : TextEntry(now, level, message, exception);
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            lock (_lock)
            {
                try
                {
                    RollIfNeeded(now, bytes.Length);
                    FileShare share = _lockType == LogLockTypeEnum.Exclusive ? FileShare.Read : FileShare.ReadWrite | FileShare.Delete;
                    using (FileStream fs = new FileStream(_path, FileMode.Append, FileAccess.Write, share))
                        fs.Write(bytes, 0, bytes.Length);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        private void RollIfNeeded(DateTime now, int adding)
        {
            FileInfo fi = new FileInfo(_path);
            if (!fi.Exists || fi.Length == 0)
            {
                _started = now;
                return;
            }
            bool roll;
            if (_maxAge > TimeSpan.Zero)
            {
                if (_started == DateTime.MinValue)
                    _started = FirstEntryTime(fi) ?? now;
                roll = now - _started >= _maxAge;
            }
            else
                roll = fi.Length + adding > _maxBytes;
            if (!roll)
                return;
            string old = _path + ".1";
            if (File.Exists(old))
                File.Delete(old);
            File.Move(_path, old);
            _started = now;
        }

        private DateTime? FirstEntryTime(FileInfo fi)
        {
            byte[] head = new byte[256];
            int read;
            using (FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                read = fs.Read(head, 0, head.Length);
            Match m = _timePattern.Match(Encoding.UTF8.GetString(head, 0, read));
            DateTime t;
            if (m.Success && DateTime.TryParseExact(m.Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t;
            return null;
        }

        private string TextEntry(DateTime now, LogLevelEnum level, object message, Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(now.ToString(TimeFormat, CultureInfo.InvariantCulture)).Append(" [").Append(Thread.CurrentThread.ManagedThreadId).Append("] ")
                .Append(level.ToString().ToUpperInvariant().PadRight(5)).Append(' ').Append(_name).Append(" - ").Append(message).AppendLine();
            if (exception != null)
                sb.Append(exception).AppendLine();
            return sb.ToString();
        }

        private string XmlEntry(DateTime now, LogLevelEnum level, object message, Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<event time=\"{0}\" level=\"{1}\" logger=\"{2}\" thread=\"{3}\">", now.ToString(TimeFormat, CultureInfo.InvariantCulture),
                level.ToString().ToUpperInvariant(), SecurityElement.Escape(_name), Thread.CurrentThread.ManagedThreadId);
            sb.Append("<message>").Append(SecurityElement.Escape(Convert.ToString(message, CultureInfo.InvariantCulture))).Append("</message>");
            if (exception != null)
                sb.Append("<exception>").Append(SecurityElement.Escape(exception.ToString())).Append("</exception>");
            sb.Append("</event>").AppendLine();
            return sb.ToString();
        }
    }
}
