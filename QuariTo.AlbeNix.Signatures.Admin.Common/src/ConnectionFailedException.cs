/*
 * Exception subclass that adds only the empty and message-only constructors of Exception.
 */
using System;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	public class ConnectionFailedException : Exception
	{
		public ConnectionFailedException() : base() { }
		public ConnectionFailedException(string error) : base(error) { }
	}
}
