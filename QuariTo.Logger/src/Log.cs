namespace QuariTo.Logger
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Reflection;
    using System.Diagnostics;
    using System.Text;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This class is used to log informational messages about the application
    /// runnning.  A typical use of this log is to record the orignating assembly, a time stamp,
    /// the message, and any variables that are contained in the message.
    /// 
    /// Adds support for clean paths, thread locking and logging management.
    /// </summary>
    public static class Log
    {
        private static bool showSeparateLogPerAssembly = false;
        private static string _LocalFilename = null;
        private static string _Filename = null;
        private static string _FilePath = null;
        private static bool _Enabled = true;

        /// <summary>
        /// Measured in bytes. It is both the trigger size and the size kept after a trim.
        /// </summary>
        public static int MaxLogSize = 1024 * 1024 * 10; // 10 MB.
        public static bool ShowDetails = true;

        private static DateTime _LastTirimmed = DateTime.MinValue;

        /// <summary>
        /// This is the time it takes on trimming the log max file size.
        /// </summary>
        private static readonly TimeSpan _TRIMMING_TIMESPAN = new TimeSpan(1, 0, 0); // 1 hour

        /// <summary>
        /// This locks various threads during read and write.
        /// </summary>
        private static object _Lock = new object();

        /// <summary>
        /// If true, will try to save log to separate files by name on every assembly.
        /// </summary>
        public static bool ShowSeparateLogPerAssembly
        {
            get
            {
                return showSeparateLogPerAssembly;
            }
            set
            {
                showSeparateLogPerAssembly = value;
            }
        }

        /// <summary>
        /// The filename used for local logging; defaults to Filename if not specified.
        /// </summary>
        public static string LocalFilename
        {
            get
            {
                // The first read copies Filename. Later changes to Filename do not change
                // LocalFilename unless it is set directly.
                if (_LocalFilename == null)
                {
                    _LocalFilename = Filename;
                }

                return _LocalFilename;
            }
            set
            {
                _LocalFilename = value;
            }
        }

        /// <summary>
        /// This is the complete filename, assuming AssemblyName.log if not specified.
        /// </summary>
        public static string Filename
        {
            get
            {
                if (_Filename == null)
                {
                    try
                    {
                        // GetEntryAssembly can be null when there is no managed entry point. The
                        // resulting exception falls through to the stack walk below.
                        _Filename = Trim(Assembly.GetEntryAssembly().GetName().Name) + ".log";
                    }
                    catch
                    {
                        // if problems, then use the executing name or default.
                        try
                        {
                            string executingAssembly = Assembly.GetExecutingAssembly().GetName().Name;

                            // another failsafe, trying to get the stack trace method assembly.
                            StackTrace trace = new StackTrace();
                            // Takes the first frame from an assembly other than this library as
                            // the name source. That result and "default.log" are returned without
                            // caching, so this walk repeats on every read until something sets
                            // _Filename.
                            foreach (StackFrame frame in trace.GetFrames())
                            {
                                MethodBase method = frame.GetMethod();
                                System.Type classType = method.DeclaringType;
                                Assembly assembly = classType.Assembly;
                                string s = assembly.GetName().Name;
                                if (s != executingAssembly)
                                {
                                    // this is assuming that we took the assebmly that lead to this.
                                    return Trim(s) + ".log";
                                }
                            }

                            return "default.log";
                        }
                        catch
                        {
                            // Only this failure path caches "default.log".
                            _Filename = "default.log";
                        }
                    }
                }

                return _Filename;
            }
            set
            {
                _Filename = value;
            }
        }

        /// <summary>
        /// The path where the file will be located.
        /// C:\
        /// </summary>
        public static string FilePath
        {
            get
            {
                if (_FilePath == null)
                {
                    // The default directory applies until FilePath is set.
                    _FilePath = @"c:\";
                }

                return _FilePath;
            }
            set
            {
                _FilePath = value;

                // add a ending path if needed.  if Path = d:\logs, then becomes d:\logs\
                if (!_FilePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    _FilePath = _FilePath + Path.DirectorySeparatorChar;
                }
            }
        }

        public static string LocalFullPath
        {
            get
            {
                return FilePath + LocalFilename;
            }
        }

        public static string FullPath
        {
            get
            {
                return FilePath + Filename;
            }
        }

        /// <summary>
        /// Sample: filename="1234.log", returns ."c:\temp\1234.log"
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetFileName(string filePath)
        {
            // Concatenates only. filePath must be relative to FilePath and must not start with a
            // separator.
            return FilePath + filePath;
        }

        /// <summary>
        /// If false, no logging is performed.
        /// </summary>
        public static bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }

        public static void WriteDetails(string message)
        {
            // When ShowDetails is false, WriteDetails produces nothing. The same flag also
            // controls the caller trace on every other entry.
            if (!ShowDetails)
                return;

            // GetCallingAssembly is evaluated in each public method so that it names the caller's
            // assembly rather than this library. Moving it into a shared helper would report this
            // library.
            Assembly assemblyFrom = Assembly.GetCallingAssembly();

            WriteToLog(assemblyFrom.GetName().Name, message, false);
        }

        public static void WriteDetails(string message, params object[] list)
        {
            if (!ShowDetails)
                return;

            Assembly assemblyFrom = Assembly.GetCallingAssembly();

            WriteToLog(assemblyFrom.GetName().Name, message, false, list);
        }

        public static void WriteLocal(string message)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();

            WriteToLog(assemblyFrom.GetName().Name, message, true);
        }

        public static void WriteLocal(string message, params object[] list)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();

            WriteToLog(assemblyFrom.GetName().Name, message, true, list);
        }

        public static void WriteTo(string filePath, string message)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();
            string file = GetFileName(filePath);

            WriteToLog(assemblyFrom.GetName().Name, message, file);
        }

        public static void WriteTo(string filePath, int type, string message)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();
            string file = GetFileName(filePath);

            WriteToLog(type, assemblyFrom.GetName().Name, message, file);
        }

        public static void WriteTo(string filePath, string message, params object[] list)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();
            string file = GetFileName(filePath);

            WriteToLog(assemblyFrom.GetName().Name, message, file, list);
        }

        public static void WriteTo(string filePath, int type, string message, params object[] list)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();
            string file = GetFileName(filePath);

            WriteToLog(type, assemblyFrom.GetName().Name, message, file, list);
        }

        /// <summary>
        /// This will write to the current running assembly on this library.
        /// </summary>
        /// <param name="message"></param>
        public static void Write(int type, string message)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();

            WriteToLog(type, assemblyFrom.GetName().Name, message, false);
        }

        public static void Write(string message)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();

            WriteToLog(assemblyFrom.GetName().Name, message, false);
        }

        /// <summary>
        /// This will write to the current running assembly on this library.
        /// </summary>
        /// <param name="message"></param>
        public static void Write(string message, params Object[] list)
        {
            Assembly assemblyFrom = Assembly.GetCallingAssembly();

            WriteToLog(assemblyFrom.GetName().Name, message, false, list);
        }

        /// <summary>
        /// Synchronized on a static method locks on the Log type, so all these overloads serialize
        /// with one another. The same thread can re-enter them.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void WriteToLog(int type, string from, string message, string filePath, params Object[] list)
        {
            // The type number is appended to the path as given. "c:\app.log" with type 3 writes to
            // "c:\app.log3".
            WriteToLog(from, message, filePath + type.ToString(), list);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void WriteToLog(string from, string message, string filePath, params Object[] list)
        {
            if (!Enabled)
            {
                return;
            }

            // protecting
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss "));
                // The 16-wide right-aligned column plus the 20-character timestamp puts ": " at
                // column 36. The index recorded below is used so that value lines align under it.
                builder.Append(string.Format("{0, 16}", Trim(from)));
                // keep track of the text index, this way all following lines can be spaced according.
                int index = builder.Length;

                builder.Append(": ");
                builder.Append(message);

                if (ShowDetails)
                {
                    // show the method that created this logging, in case it is being left out.
                    StackTrace trace = new StackTrace();
                    // "called from: classname.methodname()"
                    builder.Append("  ** ");
                    builder.Append("called from:  ");
                    // Frame 0 is this method, 1 the bool overload, 2 the public Write method and 3
                    // its caller. Entry paths with a different call depth, such as the type or
                    // WriteTo overloads, report other frames.
                    builder.Append(trace.GetFrame(2).GetMethod().ReflectedType.Name);
                    builder.Append(".");
                    builder.Append(trace.GetFrame(2).GetMethod().Name + "()");
                    if (trace.FrameCount > 3)
                    {
                        builder.Append(" , ");
                        builder.Append(trace.GetFrame(3).GetMethod().ReflectedType.Name);
                        builder.Append(".");
                        builder.Append(trace.GetFrame(3).GetMethod().Name + "()");
                    }
                }

                builder.AppendLine();

                if (list != null)
                {
                    // take every object and write to a line.
                    for (int x = 0; x < list.Length; x++)
                    {
                        // Strings are tested before IEnumerable so that a string prints whole
                        // rather than one character per line.
                        if (list[x] is string)
                        {
                            builder.Append(new String(' ', index));
                            builder.Append(": ");
                            builder.Append(list[x].ToString());
                            builder.AppendLine();
                        }
                        else if (list[x] is Array)
                        {
                            Array array = (Array)list[x];

                            for (int i = 0; i < array.Length; i++)
                            {
                                builder.Append(new String(' ', index));
                                builder.Append(": ");
                                builder.Append(array.GetValue(i));
                                builder.AppendLine();
                            }
                        }
                        else if (list[x] is IEnumerable)
                        {
                            IEnumerable enumerable = (IEnumerable)list[x];
                            foreach (Object obj in enumerable)
                            {
                                builder.Append(new String(' ', index));
                                builder.Append(": ");
                                builder.Append(obj);
                                builder.AppendLine();
                            }
                        }
                        else
                        {
                            // not a recognized IEnumerable, just write it out.
                            builder.Append(new String(' ', index));
                            builder.Append(": ");
                            builder.Append(list[x]);
                            builder.AppendLine();
                        }
                    }
                }

                // write
                WriteLine(filePath, builder.ToString());
            }
            catch (Exception e)
            {
                // A failure while formatting is logged as a new entry through Write, on the
                // default file.
                Write(e.Message + " " + (e.InnerException != null ? e.InnerException.Message : "") + " " + e.Source);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void WriteToLog(int type, string from, string message, bool local, params object[] list)
        {
            if (local)
            {
                WriteToLog(type, from, message, LocalFullPath, list);
            }
            else
            {
                WriteToLog(type, from, message, FullPath, list);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void WriteToLog(string from, string message, bool local, params object[] list)
        {
            if (local)
            {
                WriteToLog(from, message, LocalFullPath, list);
            }
            else
            {
                WriteToLog(from, message, FullPath, list);
            }
        }

        /// <summary>
        /// Writes local or full path filename.
        /// </summary>
        /// <param name="local"></param>
        /// <param name="line"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void WriteLine(bool local, string line)
        {
            if (local)
            {
                WriteLine(LocalFullPath, line);
            }
            else
            {
                WriteLine(FullPath, line);
            }
        }

        /// <summary>
        /// Write one line at a time with error handling.
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="line"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void WriteLine(string filepath, string line)
        {
            try
            {
                // make sure the dir exists.
                string directory = Path.GetDirectoryName(filepath);

                // An empty directory means a bare file name, which is written relative to the
                // current directory.
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // should we trim the file size?  If so, this will reduce its size.
                TimeSpan span = DateTime.Now - _LastTirimmed;

                // The trim is checked before appending, so the entry being written lands after the
                // cut.
                if (span > _TRIMMING_TIMESPAN)
                {
                    TrimFile();
                }

                // actually write the file now using a lock.
                lock (_Lock)
                {
                    File.AppendAllText(filepath, line);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns a name of at most 16 characters, matching the 16-wide column used in the log
        /// line. The text must not be null. Longer text keeps its last 17 characters, then drops
        /// everything up to and including the first '.'. If there is no '.', it drops one
        /// character. Example: "QuariTo.Logger.Tests" (21) becomes "eVan.Logger.Tests", then
        /// "Logger.Tests". A 20-letter name with no dot becomes its last 16 letters.
        /// </summary>
        private static string Trim(string text)
        {
            // files/folders should be at least 7 characters so cut file path down to 16 characters
            if (text.Length <= 16)
            {
                return text;
            }

            // remove everything except the remaining text
            StringBuilder builder = new StringBuilder(text);

            builder.Remove(0, builder.Length - 17);

            // returns not found (-1) + 1 or has found result.  AND we remove the ending "." if found
            int location = builder.ToString().IndexOf('.') + 1;
            if (location > 0)
            {
                builder.Remove(0, location);
            }
            else
            {
                builder.Remove(0, 1);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Only FullPath is trimmed. Local, per-type and WriteTo files are never cut back here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static Boolean TrimFile()
        {
            // if the file doesn't exist, nothing to trim.
            if (!File.Exists(FullPath))
            {
                return true;
            }

            // if it has been trimmed in the the last hour or so, don't do it again (time consuming!)
            TimeSpan span = DateTime.Now - _LastTirimmed;
            // WriteLine checks the same interval before calling, so this check matters only for
            // other callers. _LastTirimmed is set only after a successful trim, so a failed or
            // skipped trim is retried on the next write.
            if (span < _TRIMMING_TIMESPAN)
            {
                return true;
            }

            FileInfo fileInfo = new FileInfo(FullPath);

            // if this file is already small enough, just exit without trimming.
            if (fileInfo.Length < MaxLogSize)
            {
                return true;
            }

            // ok, we need to trim the file.  Start off by saying we want to remove the first bytes of the file.
            long position = 0;
            long writeTo = 0;
            int readSize = 1024 * 1024; // one mb at a time

            lock (_Lock)
            {
                
                // FileShare.Read lets other readers open the file during the trim, but blocks
                // other writers.
                using (FileStream stream = new FileStream(FullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                {
                    try
                    {
                        // Keeps only the newest MaxLogSize bytes by sliding them to the start of
                        // the file. Example: a 12 MB file with the 10 MB limit starts reading at 2
                        // MB and ends with SetLength(10 MB). The cut is byte based, so the first
                        // kept line may start mid-entry.
                        position = stream.Length - MaxLogSize;

                        // while we have a place at the end to read from, continue reading and saving.
                        byte[] buffer = new byte[readSize];
                        // writeTo never passes position, so each 1 MB chunk is read before
                        // anything is written over it.
                        while (position < stream.Length)
                        {
                            stream.Position = position;
                            int bytesRead = stream.Read(buffer, 0, readSize);
                            position += bytesRead;
                            stream.Position = writeTo;
                            stream.Write(buffer, 0, bytesRead);
                            writeTo += bytesRead;
                        }

                        // reached an end, so set the length of the file to the maximum write position.
                        stream.SetLength(writeTo);

                        // all finished, so updat the last trimmed time to now.
                        _LastTirimmed = DateTime.Now;
                    }
                    catch
                    {
                        // ignore exceptions, not a big deal if we can't trim the bytes.
                        return false;
                    }
                }
            }
            // will return true if we didn't encounter any failures.
            return true;
        }
    }
}
