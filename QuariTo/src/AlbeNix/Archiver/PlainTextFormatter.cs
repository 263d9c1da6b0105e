/*
 * Serializes message bodies as UTF-8 text: Write stores the object's ToString result as the body
 * stream, and Read decodes the whole stream back into a string.
 */
using System.Text;
using System.Messaging;
using System.IO;

namespace QuariTo.AlbeNix.Archiver
{
    public class PlainTextFormatter : IMessageFormatter
    {
        public void Write(Message message, object obj)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(obj.ToString());
            Stream messageBodyStream = new MemoryStream(bytes);
            message.BodyStream = messageBodyStream;
        }

        public bool CanRead(Message message)
        {
            try
            {
                return (message.Body != null);
            }
            catch
            { }
            return false;
        }

        public object Read(Message message)
        {
            StreamReader sr = new StreamReader(message.BodyStream, Encoding.UTF8);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// The formatter has no fields, so the same instance can serve as its own clone.
        /// </summary>
        public object Clone()
        {
            return this;
        }
    }
}
