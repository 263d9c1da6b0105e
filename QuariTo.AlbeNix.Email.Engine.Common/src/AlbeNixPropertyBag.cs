/*
 * Wraps a string-to-string Dictionary and forwards every dictionary and collection member straight
 * to it. The only thing it adds is XML conversion through the XMLSerialize helper. Keys use the
 * dictionary's default string comparer, so lookups are case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    [Serializable]
    public class AlbeNixPropertyBag : IAlbeNixPropertyBag
    {
        /// <summary>
        /// This is the only storage. Keys, Values and the enumerators hand out this dictionary's
        /// own collections, which follow later changes to the bag.
        /// </summary>
        private IDictionary<string, string> _list;

        /// <summary>
        /// Constructors
        /// </summary>
        #region Constructors
        public AlbeNixPropertyBag()
        {
            _list = new Dictionary<string, string>();
        }
        #endregion
        #region IAlbeNixPropertyBag Members

        /// <summary>
        /// Throws on a key that is already present or on a null key; use the indexer to overwrite
        /// an existing value.
        /// </summary>
        public void Add(string key, string value)
        {
            _list.Add(key, value);
        }

        public bool ContainsKey(string key)
        {
            return _list.ContainsKey(key);
        }

        public ICollection<string> Keys
        {
            get { return _list.Keys; }
        }

        public bool Remove(string key)
        {
            return _list.Remove(key);
        }

        public bool TryGetValue(string key, out string value)
        {
            return _list.TryGetValue(key, out value);
        }

        public ICollection<string> Values
        {
            get { return _list.Values; }
        }

        /// <summary>
        /// Reading a missing key throws KeyNotFoundException, so use TryGetValue when the key may
        /// be absent. Setting a value adds the key or replaces its current value.
        /// </summary>
        public string this[string key]
        {
            get
            {
                return _list[key];
            }
            set
            {
                _list[key] = value;
            }
        }

        public void Add(KeyValuePair<string, string> item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(KeyValuePair<string, string> item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(KeyValuePair<string, string>[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return _list.IsReadOnly; }
        }

        public bool Remove(KeyValuePair<string, string> item)
        {
            return _list.Remove(item);
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IAlbeNixPropertyBag Members


        /// <summary>
        /// Turns the whole bag into an XmlDocument through the shared helper; Deserialize is the
        /// matching reverse step.
        /// </summary>
        public XmlDocument Serialize()
        {
            return XMLSerialize.ToDocument(this);
        }

        /// <summary>
        /// Static, so it builds a new bag instead of filling this one. The type it asks the helper
        /// for is the interface, and the result is cast to that interface.
        /// </summary>
        public static IAlbeNixPropertyBag Deserialize(XmlDocument xmlDoc)
        {
            return (IAlbeNixPropertyBag)XMLSerialize.FromDocument(typeof(IAlbeNixPropertyBag), xmlDoc);
        }

        #endregion
    }
}
