/*
 * Declares a class with only an empty public constructor and no fields or behaviour.
 */
using System.Data.SqlClient;


using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public class MessageStore
	{
		#region Constructor
		public MessageStore()
		{
		}
		#endregion
	}
}
