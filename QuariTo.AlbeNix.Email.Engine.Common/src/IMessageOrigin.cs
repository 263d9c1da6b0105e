using System;
using System.Net;

using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Describes where a message originated.
	/// </summary>
	public interface IMessageOrigin
	{
		/// <summary>
		/// Identifies the type of the message origin.
		/// </summary>
		MessageOriginTypeEnum Type
		{
			get;
			set;
		}
		/// <summary>
		/// Identifies if the message originated from challenges response.
		/// </summary>
		bool FromChallengeResponse
		{
			get;
			set;
		}
		/// <summary>
		/// Identifies if the message originated from POP3.
		/// </summary>
		bool FromPOP3
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the ip address of the monitoring folder source.
		/// </summary>
		IPAddress MonitoringFolderIpAddress
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the order id of the last rule processed.
		/// </summary>
		int LastRuleOrderId
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the message authentication state.
		/// </summary>
		bool IsAuthenticated
		{
			get;
			set;
		}
	}
}
