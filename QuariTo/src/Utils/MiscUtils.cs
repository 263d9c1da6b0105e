/*
 * FileSize stores a byte count as a double, builds it from a value in a chosen unit, formats it in
 * the largest fitting unit, and round-trips through BinaryFormatter. RestrictedSerializationBinder
 * is installed by every Deserialize method in these files and decides which types may be rebuilt.
 * It allows types of this assembly, primitives, string, Guid, decimal and DateTime, arrays of
 * allowed types, and core-library System.Collections.Generic types whose type arguments are all
 * allowed.
 */
using System;
using System.Text;

namespace QuariTo.Utils
{
    [Serializable]
    public class FileSize : MarshalByRefObject
    {
        /// <summary>
        /// Raw size in bytes. Being public, it can hold a negative value, which Valid reports as
        /// false and ToString resets to zero.
        /// </summary>
        public double sizebytes;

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

        public static FileSize Deserialize(byte[] buf)
        {
            FileSize result = null;

            System.Runtime.Serialization.IFormatter formatter =
               new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new RestrictedSerializationBinder();
            System.IO.MemoryStream f = new System.IO.MemoryStream(buf);
            result = (FileSize)formatter.Deserialize(f);

            return result;
        }

        /// <summary>
        /// The enum value is the unit's byte multiplier. For example, new FileSize(1.5,
        /// FileSizeEnum.KB) stores 1.5 times the numeric value of KB.
        /// </summary>
        public FileSize(double size, FileSizeEnum op)
        {
            this.sizebytes = size * ((long)op);
        }

        /// <summary>
        /// Picks GB, MB or KB when the size reaches that unit, otherwise Bytes. GB and MB keep one
        /// rounded decimal, while KB and Bytes are floored. A negative size is first set to 0 in
        /// the field itself. Example, if KB is 1024: 1536 bytes prints '1 KB'.
        /// </summary>
        public override string ToString()
        {
            //Valid sizes...
            if (this.sizebytes < 0)
            {
                this.sizebytes = 0;
            }

            FileSizeEnum fit = FileSizeEnum.Bytes;

            if (this.sizebytes >= (long)FileSizeEnum.GB)
            {
                fit = FileSizeEnum.GB;
                return string.Format("{0} {1}", Convert.ToString(Math.Round(this.sizebytes / (long)fit, 1)), fit.ToString());
            }
            else if (this.sizebytes >= (long)FileSizeEnum.MB)
            {
                fit = FileSizeEnum.MB;
                return string.Format("{0} {1}", Convert.ToString(Math.Round(this.sizebytes / (long)fit, 1)), fit.ToString());
            }
            else if (this.sizebytes >= (long)FileSizeEnum.KB)
            {
                fit = FileSizeEnum.KB;
                return string.Format("{0} {1}", Convert.ToString(Math.Floor(this.sizebytes / (long)fit)), fit.ToString());
            }
            else
            {
                return string.Format("{0} {1}", Convert.ToString(Math.Floor(this.sizebytes / (long)fit)), fit.ToString());
            }
        }

        //Conversions...
        public double GetSize(FileSizeEnum op)
        {
            return this.sizebytes / (long)op;
        }

        /// <summary>
        /// Convert.ToInt64 rounds to the nearest whole byte, with halves going to the even number.
        /// </summary>
        public long GetBytes()
        {
            return Convert.ToInt64(this.GetSize(FileSizeEnum.Bytes));
        }

        public bool Valid
        {
            get { return this.sizebytes >= 0; }
        }

        //Convert from double to long bytes...
        public static long GetBytes(double size, FileSizeEnum op)
        {
            FileSize fs = new FileSize(size, op);
            return fs.GetBytes();
        }

        /// <summary>
        /// Returns a new FileSize and leaves both operands unchanged.
        /// </summary>
        public FileSize Add(FileSize term)
        {
            return new FileSize(sizebytes + term.sizebytes, FileSizeEnum.Bytes);
        }
    }

    //Only lets the selection data types and basic collections through when deserializing...
    internal sealed class RestrictedSerializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Resolves the type named in the stream and throws SerializationException unless it
        /// resolves and IsAllowed accepts it, which stops deserialization there.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
            {
                throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Arrays are checked by element type, and generic types by every type argument before the
        /// definition itself. Example: List&lt;Guid&gt; passes, because Guid is allowed and
        /// List&lt;&gt; is in the core library's System.Collections.Generic. Dictionary&lt;string,
        /// object&gt; fails, because object is in namespace System.
        /// </summary>
        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }

            if (type.IsGenericType)
            {
                foreach (Type arg in type.GetGenericArguments())
                {
                    if (!IsAllowed(arg))
                    {
                        return false;
                    }
                }
                // Switches to the open definition so the assembly and namespace checks below test
                // the collection type itself.
                type = type.GetGenericTypeDefinition();
            }

            if (type.Assembly == typeof(RestrictedSerializationBinder).Assembly)
            {
                return true;
            }

            if (type.IsPrimitive || type == typeof(string) || type == typeof(Guid) ||
                type == typeof(decimal) || type == typeof(DateTime))
            {
                return true;
            }

            return type.Assembly == typeof(object).Assembly &&
                   type.Namespace == "System.Collections.Generic";
        }
    }
}
