// Stand-in for esentutl.exe, the database utility that comes with Windows' ESENT engine. Only the
// repair mode that callers run is here: "esentutl /p [/o] <database>" reads a database in the
// ESENT stand-in's own format (stubs/Microsoft.Isam.Esent.Interop), which rebuilds every index
// from the table rows, and writes it back whole. /o leaves out the banner. Exit code 0 on success.
// Under Mono, Process.Start("esentutl.exe") finds it in the current folder (bin/).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Isam.Esent.Interop;

namespace Esentutl
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            List<string> files = new List<string>();
            bool repair = false, banner = true;
            foreach (string a in args)
            {
                // An absolute path on Unix starts with '/' as well: options are short, paths are not.
                string o = a.Length == 2 && (a[0] == '/' || a[0] == '-') ? a.Substring(1).ToLowerInvariant() : null;
                if (o == "p") repair = true;
                else if (o == "o") banner = false;
                else if (o != null) return Usage("unknown option " + a);
                else files.Add(a);
            }
            if (banner) Console.WriteLine("esentutl (ESENT stand-in)");
            if (!repair || files.Count != 1) return Usage(null);

            Stopwatch watch = Stopwatch.StartNew();
            string path = Path.GetFullPath(files[0]);
            Console.WriteLine("Repairing {0}", path);
            try
            {
                if (!File.Exists(path)) throw EsentErrorException.Create(JET_err.FileNotFound, path);
                Db db = Db.Load(path);
                db.Save();
                int rows = 0;
                foreach (Table t in db.Tables.Values) rows += t.Rows.Count;
                Console.WriteLine("Checked {0} tables, {1} records; the database was written back.", db.Tables.Count, rows);
            }
            catch (Exception ex) when (ex is EsentErrorException || ex is IOException || ex is UnauthorizedAccessException)
            {
                Console.WriteLine("Repair failed: {0}", ex.Message);
                return 1;
            }
            Console.WriteLine("Repair completed in {0:0.0} s.", watch.Elapsed.TotalSeconds);
            return 0;
        }

        private static int Usage(string error)
        {
            if (error != null) Console.WriteLine(error);
            Console.WriteLine("Usage: esentutl /p <database name> [/o]   (repair; /o suppresses the banner)");
            return 1;
        }
    }
}
