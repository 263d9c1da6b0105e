using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace QuariTo.Common
{
    /// <summary>Binary (BinaryFormatter) form of serializable objects, as stored in data columns.</summary>
    public static class BinarySerialize
    {
        public static byte[] ToBuffer(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static object ToObject(byte[] buffer)
        {
            return ToObject(buffer, null);
        }

        /// <summary>Reads the object with the given binder deciding which types may be built (null: any).</summary>
        public static object ToObject(byte[] buffer, SerializationBinder binder)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                return new BinaryFormatter { Binder = binder }.Deserialize(ms);
        }
    }
}
