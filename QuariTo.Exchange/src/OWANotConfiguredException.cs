/*
 * An exception whose message is the email address passed in, optionally wrapping the exception
 * that caused it.
 */
using System;
using System.DirectoryServices;

namespace QuariTo.Exchange
{
    public class OWANotConfiguredException : ApplicationException
    {
        public OWANotConfiguredException(string emailAddress)
            : base(emailAddress)
        {
        }
        public OWANotConfiguredException(string emailAddress, Exception innerException)
            : base(emailAddress, innerException)
        {
        }
    }
}
