// Stand-in for the ADODB interop assembly (see Store.cs): reading a text stream in its Charset.
using System.Text;

namespace ADODB
{
    public partial class Stream
    {
        /// <summary>Reads NumChars characters (-1: the rest) from the position, decoded in Charset.</summary>
        public string ReadText(int NumChars)
        {
            byte[] bytes = new byte[data.Length - data.Position];
            data.Read(bytes, 0, bytes.Length);
            string text = Encoding.GetEncoding(charset).GetString(bytes);
            return NumChars < 0 || NumChars >= text.Length ? text : text.Substring(0, NumChars);
        }
    }
}
