using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace QuariTo.Common
{
    /// <summary>
    /// An ordered dictionary holding at most maxCount entries; adding beyond that drops the
    /// oldest entry.
    /// </summary>
    [Serializable]
    public class LimitedOrderedDictionary : OrderedDictionary
    {
        private readonly int _maxCount;

        public LimitedOrderedDictionary(int maxCount)
        {
            _maxCount = maxCount;
        }

        public int MaxCount { get { return _maxCount; } }

        public new void Add(object key, object value)
        {
            base.Add(key, value);
            while (Count > _maxCount && Count > 0) RemoveAt(0);
        }
    }

    /// <summary>
    /// A queue holding at most maxCount items; enqueuing beyond that drops the oldest item.
    /// </summary>
    [Serializable]
    public class LimitedQueue<T> : Queue<T>
    {
        private readonly int _maxCount;

        public LimitedQueue(int maxCount)
        {
            _maxCount = maxCount;
        }

        public int MaxCount { get { return _maxCount; } }

        public new void Enqueue(T item)
        {
            base.Enqueue(item);
            while (Count > _maxCount && Count > 0) Dequeue();
        }
    }
}
