/*
 * Turns an instance of this class or a subclass into a byte array with BinaryFormatter and reads
 * it back, so an object can be stored as one binary value. Serialize writes the runtime object, so
 * subclass fields go in too.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using QuariTo.AlbeNix.Archiver.Interfaces;
using System.Runtime.Serialization.Formatters.Binary;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    [Serializable]
    public class ASerializableClass : ISerializableClass
    {
        public static T Deserialize<T>(byte[] buf)
        {
            T obj = default(T);

            IFormatter formatter = new BinaryFormatter();
            // Reads only this assembly's types, plain values and generic collections.
            formatter.Binder = new Utils.RestrictedSerializationBinder();

            using (MemoryStream strm = new MemoryStream(buf))
            {
                // The cast throws if the stored object is not a T.
                obj = (T)formatter.Deserialize(strm);
            }
            return obj;
        }

        public byte[] Serialize()
        {
            byte[] buf = null;

            IFormatter formatter = new BinaryFormatter ();
            using (MemoryStream strm = new MemoryStream ())
            {
                formatter.Serialize(strm, this);
                // Serialize leaves the position at the end, so without rewinding Read would copy
                // nothing.
                strm.Position = 0;
                buf = new byte[strm.Length];
                strm.Read(buf, 0, buf.Length);
                strm.Close();
            }
            return buf;
        }
    }
}
