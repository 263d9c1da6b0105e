// Stand-in for Xceed.Zip (not served by any registry): a zip archive kept in an AbstractFile,
// its zipped files and the QuickZip helpers; the zip format is handed on to SharpZipLib.
// Written from the callers only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using Xceed.Compression;
using CompressionMethod = Xceed.Compression.CompressionMethod;
using Xceed.FileSystem;

namespace Xceed.Zip
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	/// <summary>
	/// A zip archive stored in a file. Every change rewrites the whole archive into that file;
	/// entries keep the method, level and password that were the defaults when they were written.
	/// </summary>
	public class ZipArchive : AbstractFolder
	{
		internal sealed class Entry
		{
			public string Name;
			public byte[] Data;
			public DateTime Time;
			public Enum Method, Level;
			public string Password;
		}

		readonly AbstractFile file;
		List<Entry> entries;

		public ZipArchive(AbstractFile zipFile) { file = zipFile ?? throw new ArgumentNullException(nameof(zipFile)); }

		/// <summary>Takes any enum whose numbers are zip method ids (0 stored, 8 deflated ...).</summary>
		public Enum DefaultCompressionMethod { get; set; } = CompressionMethod.Deflated;
		/// <summary>Takes any enum whose numbers are levels 0 to 9.</summary>
		public Enum DefaultCompressionLevel { get; set; } = CompressionLevel.Normal;
		public string DefaultEncryptionPassword { get; set; }
		public string DefaultDecryptionPassword { get; set; }

		public override bool Exists => file.Exists;

		public override void Create()
		{
			if (entries == null) entries = new List<Entry>();
			Save();
		}

		public override AbstractFile GetFile(string name) => new ZippedFile(this, name.Replace('\\', '/').TrimStart('/'));

		public override AbstractFile[] GetFiles(bool recursive) =>
			Load().Where(e => recursive || e.Name.IndexOf('/') < 0).Select(e => (AbstractFile)new ZippedFile(this, e.Name)).ToArray();

		internal Entry Find(string name) => Load().FirstOrDefault(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));

		/// <summary>Reads the entries of the archive file once; their data is decrypted with the decryption password.</summary>
		internal List<Entry> Load()
		{
			if (entries != null) return entries;
			var list = new List<Entry>();
			if (file.Exists && file.Size > 0)
			{
				using (Stream s = file.OpenRead())
				using (var zf = new ZipFile(s))
				{
					zf.Password = DefaultDecryptionPassword;
					foreach (ZipEntry ze in zf)
					{
						if (!ze.IsFile) continue;
						var ms = new MemoryStream();
						using (Stream es = zf.GetInputStream(ze)) es.CopyTo(ms);
						list.Add(new Entry { Name = ze.Name, Data = ms.ToArray(), Time = ze.DateTime, Method = (CompressionMethod)(int)ze.CompressionMethod, Level = CompressionLevel.Normal, Password = ze.IsCrypted ? DefaultDecryptionPassword : null });
					}
				}
			}
			return entries = list;
		}

		internal void Put(string name, byte[] data, bool save = true)
		{
			Entry e = Find(name);
			if (e == null) Load().Add(e = new Entry { Name = name });
			e.Data = data;
			e.Time = DateTime.Now;
			e.Method = DefaultCompressionMethod;
			e.Level = DefaultCompressionLevel;
			e.Password = string.IsNullOrEmpty(DefaultEncryptionPassword) ? null : DefaultEncryptionPassword;
			if (save) Save();
		}

		internal void Remove(string name)
		{
			Load().RemoveAll(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
			Save();
		}

		internal void Save()
		{
			var ms = new MemoryStream();
			using (var zos = new ZipOutputStream(ms) { IsStreamOwner = false })
			{
				foreach (Entry e in Load())
				{
					bool stored = Convert.ToInt32(e.Method) == 0;
					zos.SetLevel(Math.Max(0, Math.Min(9, Convert.ToInt32(e.Level))));
					zos.Password = e.Password;
					zos.PutNextEntry(new ZipEntry(e.Name) { DateTime = e.Time, Size = e.Data.Length, CompressionMethod = stored ? ICSharpCode.SharpZipLib.Zip.CompressionMethod.Stored : ICSharpCode.SharpZipLib.Zip.CompressionMethod.Deflated });
					zos.Write(e.Data, 0, e.Data.Length);
					zos.CloseEntry();
				}
				zos.Finish();
			}
			if (!file.Exists) file.Create();
			using (Stream s = file.OpenWrite(true)) { ms.Position = 0; ms.CopyTo(s); }
		}
	}

	/// <summary>A file inside a ZipArchive.</summary>
	public class ZippedFile : AbstractFile
	{
		readonly ZipArchive archive;
		readonly string fullName;

		internal ZippedFile(ZipArchive archive, string fullName) { this.archive = archive; this.fullName = fullName; }

		public string FullName => fullName;
		public override string Name => fullName.Substring(fullName.LastIndexOf('/') + 1);
		public override bool Exists => archive.Find(fullName) != null;
		public override long Size => archive.Find(fullName)?.Data.Length ?? 0;
		public override void Create() { if (!Exists) archive.Put(fullName, new byte[0]); }
		public override void Delete() => archive.Remove(fullName);

		public override Stream OpenRead()
		{
			var e = archive.Find(fullName) ?? throw new FileNotFoundException("The zipped file does not exist.", fullName);
			return new MemoryStream(e.Data, false);
		}

		public override Stream OpenWrite(bool overwrite)
		{
			var s = new CommitStream(d => archive.Put(fullName, d));
			var e = archive.Find(fullName);
			if (!overwrite && e != null) s.Write(e.Data, 0, e.Data.Length);
			return s;
		}
	}

	/// <summary>One-call zipping and unzipping of disk files.</summary>
	public static class QuickZip
	{
		/// <summary>Adds files (paths, folders or wildcards) to a zip file, creating it if needed.</summary>
		public static void Zip(string zipFileName, bool replaceExistingFiles, bool recursive, bool preservePaths, params string[] filesToZip)
		{
			var archive = new ZipArchive(new DiskFile(zipFileName));
			if (!archive.Exists) archive.Create();
			foreach (string spec in filesToZip)
			{
				string dir = Directory.Exists(spec) ? spec : Path.GetDirectoryName(Path.GetFullPath(spec));
				string pattern = Directory.Exists(spec) ? "*" : Path.GetFileName(spec);
				IEnumerable<string> files = pattern.IndexOfAny(new[] { '*', '?' }) < 0 && File.Exists(spec) ? new[] { spec }
					: Directory.GetFiles(dir, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
				foreach (string f in files)
				{
					string name = preservePaths ? Path.GetFullPath(f).Substring(Path.GetPathRoot(Path.GetFullPath(f)).Length) : Path.GetFileName(f);
					AbstractFile target = archive.GetFile(name);
					if (target.Exists && !replaceExistingFiles) continue;
					archive.Put(name.Replace('\\', '/'), File.ReadAllBytes(f), false);
				}
			}
			archive.Save();
		}

		/// <summary>Extracts the entries whose names match the given wildcards into a folder, replacing files there.</summary>
		public static void Unzip(string zipFileName, string destinationFolder, params string[] filesToUnzip)
		{
			var archive = new ZipArchive(new DiskFile(zipFileName));
			if (!archive.Exists) throw new FileNotFoundException("The zip file does not exist.", zipFileName);
			var patterns = (filesToUnzip == null || filesToUnzip.Length == 0 ? new[] { "*" } : filesToUnzip)
				.Select(p => new Regex("^" + Regex.Escape(p == "*.*" ? "*" : p).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase)).ToList();
			foreach (ZipArchive.Entry e in archive.Load())
			{
				if (!patterns.Any(r => r.IsMatch(e.Name) || r.IsMatch(Path.GetFileName(e.Name)))) continue;
				string path = Path.Combine(destinationFolder, e.Name.Replace('/', Path.DirectorySeparatorChar));
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, e.Data);
			}
		}
	}
}
