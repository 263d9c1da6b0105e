/*
 * Serializable record of one stored item. It holds the content ID, the encryption ID and the file
 * name, the first three characters of the content ID as a directory key, and a Found flag that
 * starts false and is left for callers to set.
 */
using System;

namespace QuariTo.AlbeNix.Archiver.Classes.Storage
{
    [Serializable]
    public class StorageFolder
    {
        private bool found;
        private string dirKeyName;
        private string contentID;
        private string encryptionID;
        private string fileName;

        public bool Found
        {
            get { return found; }
            set { found = value; }
        }

        public string DirKeyName
        {
            get { return dirKeyName; }
            set { dirKeyName = value; }
        }

        public string ContentID
        {
            get { return contentID; }
            set { contentID = value; }
        }

        public string EncryptionID
        {
            get { return encryptionID; }
            set { encryptionID = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public StorageFolder(string _contentID, string _encryptionID, string _fileName)
        {
            found = false;
            // The content ID must have at least three characters, or Substring throws; for
            // example, abcdef gives the key abc.
            dirKeyName = _contentID.Substring(0, 3);// extract first three letters

            contentID = _contentID;
            encryptionID = _encryptionID;
            fileName = _fileName;
        }
    }
}
