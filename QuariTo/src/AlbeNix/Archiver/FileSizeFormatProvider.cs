/*
 * Formats boxed long byte counts as text through FileSize, and GetFormat hands back this same
 * object for any requested type.
 */
using System;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver
{
    public class FileSizeFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            try
            {
                // Unboxing needs an exact long, so an int 5 or a null lands in the catch: null
                // gives "" and 5 gives "5".
                return new QuariTo.Utils.FileSize((long)arg, FileSizeEnum.Bytes).ToString();
            }
            catch
            {
                if (arg == null)
                {
                    return "";
                }
                else
                {
                    return arg.ToString();
                }
            }
        }

        #endregion

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion
    }
}
