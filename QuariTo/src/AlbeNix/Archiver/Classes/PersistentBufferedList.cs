/*
 * Keeps a BufferedList in memory and mirrors it to a binary file, so its entries survive restarts.
 * The file path is built on first use from a directory read through RegistryAccess and the given
 * file name. The constructor loads any existing file at once. Each mutating adapter changes the
 * list, saves and logs while holding _lockObj, so Read never sees a change that is halfway done.
 * Save and Load report exceptions and return false instead of throwing.
 */
namespace QuariTo.AlbeNix.Archiver.Classes
{
	using System;
	using Microsoft.Win32;
	using Utils;
	using System.IO;
	using Resources;
	using System.Runtime.Serialization.Formatters.Binary;

	/// <summary>
	/// This class behaves in the same way as the BufferedList. However
	/// it will persist its data on disk using Serialization policies.
	/// </summary>
	public class PersistentBufferedList
	{
		/// <summary>
		/// Setting this replaces the list in memory only; the file changes at the next Save or
		/// mutating call.
		/// </summary>
		public BufferedList List
		{
			get
			{
				return list;
			}

			set
			{
				list	= value;
			}
		}
		
		#region Data members
		private string				fileName		= string.Empty;
		private BufferedList		list			= new BufferedList();
		/// <summary>
		/// Stays null until CurrentFile is first read, then caches the combined path for this
		/// object's lifetime.
		/// </summary>
		private string				_CurrentFile	= null;
		private	object				_lockObj		= new object();
		#endregion


		public PersistentBufferedList(string fileName)
		{
			this.fileName = fileName;
			Load();
		}

		private string CurrentFile
		{
			get
			{
				if (_CurrentFile == null)
				{
					// The system folder is passed as the second argument to GetPPAString; the
					// result is joined with fileName.
					_CurrentFile	= Path.Combine(RegistryAccess.GetPPAString(Constants.regDataPath, Environment.GetFolderPath(System.Environment.SpecialFolder.System)), this.fileName);
				}
                return _CurrentFile;
			}
		}


		#region Save & Load
		public bool Save()
		{
			bool result = false;		
			FileStream stream = null;
			try
			{
				BinaryFormatter format = new BinaryFormatter();
				stream = new FileStream(CurrentFile, FileMode.OpenOrCreate, FileAccess.Write);
				format.Serialize(stream, list);
				result  = true;
			}
			catch(Exception ex)
			{
				// Any serialization or I/O failure is reported here, and the method returns false.
				ErrorReporting.Report(ErrorCodeEnum.FileWriteError, ex, "Cant save entries to file: " + CurrentFile);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			return result;
		}

		public bool Load()
		{
			bool result = false;
			FileStream stream = null;

			// A missing file is not reported: the current list is kept, which is empty when called
			// from the constructor.
			if (!File.Exists(CurrentFile))
			{
				return result;
			}

			try
			{
				BinaryFormatter format	= new BinaryFormatter();
				stream = new FileStream(CurrentFile, FileMode.Open, FileAccess.Read);
				// The whole list object is replaced only if deserialization succeeds; otherwise
				// the previous list remains.
				list = (BufferedList)format.Deserialize(stream);
				result  = true;
			}
			catch(Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.FileReadError, ex, "Cant save entries from file: " + CurrentFile);
			}
			finally 
			{
				if (stream != null)
				{
					stream.Close();
				}
			}

			return result;
		}
		#endregion

		#region List adapter functions
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void Write(object key, object value)
		{
			lock(_lockObj)
			{
				list.Write(key, value);
				// Saving inside the lock writes the file from exactly the state this change
				// produced.
				Save();
				// Both key and value must be non-null, because ToString is called on them after
				// the save.
				Logger.Log.Write("PersistentBufferedList Write key=" + key.ToString() + " value=" + value.ToString());
			}
		}

		public object Read(object key)
		{
			object o;
			lock(_lockObj)
			{
				o = list.Read(key);
				return o;
			}
		}

		public bool RemoveAll()
		{
			bool result;
			lock(_lockObj)
			{
				result = list.RemoveAll();
				Save();
				Logger.Log.Write("PersistentBufferedList Remove all");
				return result;
			}
		}

		public bool RemoveItem(object key)
		{
			bool result;
			lock(_lockObj)
			{
				result = list.RemoveItem(key);
				Save();
				Logger.Log.Write("PersistentBufferedList RemoveAll key " + key.ToString());
				return result;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void RemoveExpiredItems()
		{
			lock(_lockObj)
			{
				list.RemoveExpiredItems();
				Save();
				Logger.Log.Write("PersistentBufferedList RemoveExpiredItems");
			}
		}
		#endregion
	}
}
