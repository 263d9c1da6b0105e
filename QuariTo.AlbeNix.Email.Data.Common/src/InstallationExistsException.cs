/*
 * Exception whose message is the name passed in; it adds no members of its own.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	public class InstallationExistsException : Exception
	{
		public InstallationExistsException(string name) : base(name) 
		{ 
		}
	}
}
