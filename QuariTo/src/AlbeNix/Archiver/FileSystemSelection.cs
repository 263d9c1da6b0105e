/*
 * Holds a file-system archiving selection, made of a folder selection list and a list of file type
 * strings, and converts it to and from bytes with BinaryFormatter. Deserialize installs
 * RestrictedSerializationBinder so that only types allowed there can be rebuilt; Serialize uses no
 * binder.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// BinaryFormatter requires Serializable on this class and on every object it references, such
    /// as FolderSelectionList.
    /// </summary>
    [Serializable]
    public class FileSystemSelection
    {
        private FolderSelectionList _includedFolderList;
        private List<string> _includedFileTypes;

        public FileSystemSelection()
        {
            _includedFolderList = new FolderSelectionList();
            _includedFileTypes = new List<string>();
        }

        public FolderSelectionList IncludedFolderList
        {
            get { return _includedFolderList; }
            set { _includedFolderList = value; }
        }

        public List<string> IncludedFileTypes
        {
            get { return _includedFileTypes; }
            set { _includedFileTypes = value; }
        }

        /// <summary>
        /// Writes the whole object graph to a memory stream, rewinds to position 0 and copies the
        /// full stream length into a new array. Without the rewind, Read would start at the end and
        /// copy nothing.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] result = null;

            System.Runtime.Serialization.IFormatter formatter =
               new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream f = new System.IO.MemoryStream();
            formatter.Serialize(f, this);
            f.Position = 0;
            result = new byte[f.Length];
            f.Read(result, 0, result.Length);
            f.Close();

            return result;
        }

        /// <summary>
        /// Rebuilds the selection from bytes made by Serialize. A type outside the binder's
        /// allow-list throws SerializationException, and an allowed root of another type fails the
        /// cast.
        /// </summary>
        public static FileSystemSelection Deserialize(byte[] buf)
        {
            FileSystemSelection result = null;

            System.Runtime.Serialization.IFormatter formatter =
               new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream f = new System.IO.MemoryStream(buf);
            result = (FileSystemSelection)formatter.Deserialize(f);

            return result;
        }
    }
}
