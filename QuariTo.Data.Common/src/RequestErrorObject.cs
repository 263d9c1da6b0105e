/*
 * Captures an exception's message and stack trace in a serializable object and turns it into bytes
 * with the binary formatter. Create fills both fields, and Serialize then writes the whole object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;

namespace QuariTo.Data.Common
{
    [Serializable()]
    public class RequestErrorObject
    {
        public string ErrorMessage;
        public string Stack;

        /// <summary>
        /// Serilize's the object with the binary formatter
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            byte[] buffer = null;
            IFormatter aFormatter = new BinaryFormatter();
            using (MemoryStream aStream = new MemoryStream())
            {
                aFormatter.Serialize(aStream, this);
                // ToArray copies the whole stream regardless of Position, so this reset does not
                // change the result.
                aStream.Position = 0;
                buffer = aStream.ToArray();
            }
            return buffer;
        }

        /// <summary>
        /// Creates an instance of this object
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static RequestErrorObject Create(Exception ex)
        {
            RequestErrorObject reo = new RequestErrorObject();
            // A null exception throws NullReferenceException here.
            reo.ErrorMessage = ex.Message;
            reo.Stack = ex.StackTrace;
            return reo;
        }
    }
}
