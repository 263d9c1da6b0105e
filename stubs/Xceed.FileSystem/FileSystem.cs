// Stand-in for Xceed.FileSystem (not served by any registry): files kept in memory or on disk,
// and the folder base that a zip archive fills in. Written from the callers only.
using System;
using System.IO;

namespace Xceed.FileSystem
{
	public abstract class AbstractFile
	{
		public abstract string Name { get; }
		public abstract bool Exists { get; }
		public abstract long Size { get; }
		public abstract void Create();
		public abstract void Delete();
		public abstract Stream OpenRead();

		/// <summary>Opens the file for writing; overwrite empties it first, else writing goes on at its end.</summary>
		public abstract Stream OpenWrite(bool overwrite);

		/// <summary>Copies the file into the folder under its own name.</summary>
		public AbstractFile CopyTo(AbstractFolder destination, bool replaceExisting)
		{
			AbstractFile target = destination.GetFile(Name);
			if (target.Exists && !replaceExisting) throw new IOException("The file " + Name + " already exists.");
			if (!target.Exists) target.Create();
			using (Stream src = OpenRead())
			using (Stream dst = target.OpenWrite(true))
				src.CopyTo(dst);
			return target;
		}

		public override string ToString() => Name;
	}

	public abstract class AbstractFolder
	{
		public abstract bool Exists { get; }
		public abstract void Create();
		public abstract AbstractFile GetFile(string name);
		public abstract AbstractFile[] GetFiles(bool recursive);
	}

	/// <summary>A file held in memory.</summary>
	public class MemoryFile : AbstractFile
	{
		byte[] data;
		readonly string name;

		public MemoryFile() : this(null, null) { }
		public MemoryFile(string rootName, string name) { this.name = name ?? Guid.NewGuid().ToString("N") + ".dat"; }

		public override string Name => name;
		public override bool Exists => data != null;
		public override long Size => data?.Length ?? 0;
		public override void Create() { if (data == null) data = new byte[0]; }
		public override void Delete() { data = null; }

		public override Stream OpenRead()
		{
			if (data == null) throw new FileNotFoundException("The memory file does not exist.", name);
			return new MemoryStream(data, false);
		}

		public override Stream OpenWrite(bool overwrite)
		{
			Create();
			var s = new CommitStream(d => data = d);
			if (!overwrite) { s.Write(data, 0, data.Length); }
			return s;
		}
	}

	/// <summary>A file on disk.</summary>
	public class DiskFile : AbstractFile
	{
		readonly string path;
		public DiskFile(string path) { this.path = path; }

		public string FullName => path;
		public override string Name => Path.GetFileName(path);
		public override bool Exists => File.Exists(path);
		public override long Size => new FileInfo(path).Length;
		public override void Create() { if (!File.Exists(path)) File.WriteAllBytes(path, new byte[0]); }
		public override void Delete() { File.Delete(path); }
		public override Stream OpenRead() => File.OpenRead(path);
		public override Stream OpenWrite(bool overwrite) => new FileStream(path, overwrite ? FileMode.Create : FileMode.Append, FileAccess.Write);
	}

	/// <summary>A memory stream that hands its content on when it is closed.</summary>
	public class CommitStream : MemoryStream
	{
		Action<byte[]> commit;
		public CommitStream(Action<byte[]> commit) { this.commit = commit; }

		protected override void Dispose(bool disposing)
		{
			Action<byte[]> c = commit;
			commit = null;
			if (disposing && c != null) c(ToArray());
			base.Dispose(disposing);
		}
	}
}
