using System;
using System.Runtime.CompilerServices;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    /// <summary>
    /// A typed wrapper over a BufferedList whose entries expire after expiryTime. Values are cast
    /// to V on read, and no member here takes a lock.
    /// </summary>
    public class BufferedDictionaryList<T, V>
    {
        #region Variables

        BufferedList _bufferedList;

        #endregion

        #region Constructors

        public BufferedDictionaryList(TimeSpan expiryTime)
        {
            _bufferedList = new BufferedList(expiryTime);
        }

        #endregion

        #region Methods

        /// <summary>
        /// This is the unsynchronized version. It is up to the user to make sure that there is an external lock around this piece of code
        /// </summary>
        public V this[T key]
        {
            get { return (V)_bufferedList.Read(key); }
            set { _bufferedList.Write(key, value); }
        }

        public bool ContainsKey(T key)
        {
            return _bufferedList.Exists(key);
        }

        /// <summary>
        /// Writes through the same call as the indexer setter.
        /// </summary>
        public void Add(T key, V value)
        {
            _bufferedList.Write(key, value);
        }

        public void Remove(T key)
        {
            _bufferedList.RemoveItem(key);
        }

        public void RemoveAll()
        {
            _bufferedList.RemoveAll();

        }
        #endregion
    }
}
