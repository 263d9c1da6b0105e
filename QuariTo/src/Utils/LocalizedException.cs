/*
 * An exception that carries a Path string along with the usual message and inner exception.
 */
namespace QuariTo.Utils
{
	using System;

    #region LocalizedException

    public class LocalizedException : Exception
    {
        /// <summary>
        /// A public field, empty unless set by a constructor or by the caller later.
        /// </summary>
        public  string  Path    = "";

        public  LocalizedException()
        {
            // NO-OP
        }
        /// <summary>
        /// Sets only Path; the message keeps the base Exception default.
        /// </summary>
        public  LocalizedException(string path) 
        {
            Path    = path;
        }
        public  LocalizedException(string path, string message) : base(message)
        {
            Path    = path;
        }
        public  LocalizedException(string path, string message, Exception innerException) : base(message, innerException)
        {
            Path    = path;
        }
    }
    #endregion LocalizedException
}
