/*
 * Defines the exception type MsiPInvoke throws when an MSI API call returns a non-success code.
 */
using System;

namespace SetMsiProperty
{
	public class MsiInstallationSupportException : ApplicationException
	{
		public MsiInstallationSupportException() { }		
		public MsiInstallationSupportException(string message, Exception innerException)			
			: base(message,innerException) { }		
		public MsiInstallationSupportException(string message)			
			: base(message) { }
	}
}
