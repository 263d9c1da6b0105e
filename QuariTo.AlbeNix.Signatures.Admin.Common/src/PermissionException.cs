using System;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Summary description for PermissionException.
	/// </summary>
	public class PermissionException : Exception
	{
		/// <summary>
		/// Thrown for permission errors; the second overload carries the message text.
		/// </summary>
		public PermissionException()
		{
		}

		public PermissionException(string error): 
			base(error)
		{
		}
	}
}
