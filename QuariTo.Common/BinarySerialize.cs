using System;
using System.IO;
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
            using (MemoryStream ms = new MemoryStream(buffer))
                return new BinaryFormatter().Deserialize(ms);
        }
    }
}
