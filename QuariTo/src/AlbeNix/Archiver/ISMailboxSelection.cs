/*
 * Holds mailbox exclusions, a list of GUIDs and a list of item strings, and converts the selection
 * to and from bytes with BinaryFormatter. Guid, string and the generic List pass
 * RestrictedSerializationBinder's checks, so Deserialize can rebuild both lists.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable]
    public class ISMailboxSelection
    {
        private List<Guid> _excludedGuidList;
        private List<string> _excludedItems;

        public ISMailboxSelection()
        {
            _excludedGuidList = new List<Guid>();
            _excludedItems = new List<string>();
        }

        public List<Guid> ExcludedGuidList
        {
            get { return _excludedGuidList; }
            set { _excludedGuidList = value; }
        }

        public List<string> ExcludedItems
        {
            get { return _excludedItems; }
            set { _excludedItems = value; }
        }

        /// <summary>
        /// Serializes the graph into memory, rewinds, and copies the full stream length into a new
        /// array.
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
        /// Expects bytes from Serialize. Disallowed types raise SerializationException, and an
        /// allowed root of another type fails the cast.
        /// </summary>
        public static ISMailboxSelection Deserialize(byte[] buf)
        {
            ISMailboxSelection result = null;

            System.Runtime.Serialization.IFormatter formatter =
               new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream f = new System.IO.MemoryStream(buf);
            result = (ISMailboxSelection)formatter.Deserialize(f);

            return result;
        }
    }
}
