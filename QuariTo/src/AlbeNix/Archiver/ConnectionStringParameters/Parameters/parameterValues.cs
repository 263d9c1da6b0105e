/*
 * Holds connection parameter values in a dictionary keyed by ParameterTypes and turns it into
 * bytes and back with BinaryFormatter. Serialize writes this instance to a byte array; Deserialize
 * reads a byte array back as T, with a nested binder deciding which types the stream may name, so
 * a type outside its allowed set stops deserialization with a SerializationException.
 */
using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Archiver;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System.Reflection;

namespace QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters
{
    [Serializable()]
    public class ParameterValues
          : System.Collections.Generic.Dictionary<ParameterTypes, object>
    {
        public ParameterValues() : base()
        {
        }

        /// <summary>
        /// Copies the values of the four required parameters and the folder when present; the four
        /// required parameter objects must be non-null, and each key is added once.
        /// </summary>
        public ParameterValues(QuariTo.AlbeNix.Archiver.Parameters parameters)
        {
            Add(ParameterTypes.DatabaseName, parameters.DatabaseName.ParameterValue);
            Add(ParameterTypes.DatabaseServer, parameters.DatabaseServer.ParameterValue);
            Add(ParameterTypes.Username, parameters.Username.ParameterValue);
            Add(ParameterTypes.Password, parameters.Password.ParameterValue);
            if ( parameters.Folder != null)
                Add(ParameterTypes.Folder, parameters.Folder.ParameterValue);
        }


        /// <summary>
        /// The base Dictionary restores its contents through this serialization constructor, so it
        /// must exist for Deserialize to rebuild this type.
        /// </summary>
        public ParameterValues(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
                        
        }

        public static T Deserialize<T>(byte[] buf)
        {
            T d = default(T);
            //Create a stream for reading the bytes
            IFormatter bf = new BinaryFormatter();
            // The binder is given T so that types from T's own assembly are accepted as well.
            bf.Binder = new RestrictedTypeBinder(typeof(T));
            MemoryStream ms = new MemoryStream(buf);
            d = (T)bf.Deserialize(ms);

            return d;
        }

        public byte[] Serialize()
        {
            byte[] b = null;

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();

            formatter.Serialize(stream, this);

            // Serializing leaves the position at the end of the stream, so it is rewound before
            // the bytes are copied out.
            stream.Position = 0;
            b = new byte[stream.Length];
            stream.Read(b, 0, b.Length);

            stream.Close();
            return b;
        }

        /// <summary>
        /// Limits deserialization to the application's own types and plain framework data types
        /// </summary>
        private sealed class RestrictedTypeBinder : SerializationBinder
        {
            private readonly Type _rootType;

            public RestrictedTypeBinder(Type rootType)
            {
                _rootType = rootType;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false an unknown type comes back null and is rejected like a
                // disallowed one.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Type not allowed: " + typeName);
                return type;
            }

            /// <summary>
            /// Composite types are checked by their parts: an array by its element type, a generic
            /// by every type argument and then its definition. Dictionary&lt;ParameterTypes,
            /// object&gt; passes because ParameterTypes comes from an allowed assembly, object is
            /// allowed, and the definition lies in System.Collections.Generic.
            /// </summary>
            private bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());

                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                            return false;
                    }
                    type = type.GetGenericTypeDefinition();
                }

                // Delegate types are refused wherever they are defined.
                if (typeof(Delegate).IsAssignableFrom(type))
                    return false;

                Assembly assembly = type.Assembly;
                if (assembly == typeof(object).Assembly)
                {
                    return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(object)
                        || type == typeof(DateTime) || type == typeof(decimal) || type == typeof(Guid)
                        || type.Namespace == "System.Collections.Generic";
                }

                return assembly == typeof(ParameterValues).Assembly
                    || assembly == typeof(ParameterTypes).Assembly
                    || assembly == _rootType.Assembly;
            }
        }
    }
}
