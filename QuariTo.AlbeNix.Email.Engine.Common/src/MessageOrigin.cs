/*
 * Holds where a message came from: its origin type, challenge-response and POP3 flags, a
 * monitoring folder IP address, a last rule order id, and whether the sender was authenticated.
 * The constructors chain, so each one first sets the defaults of the simplest one and then
 * overrides what it takes. The class is serializable, and its debug dump is produced by a shared
 * reflection helper.
 */
using System;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;
using System.Net;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	[Serializable()]
	public class MessageOrigin : IMessageOrigin, IDebugInformation
	{
		private MessageOriginTypeEnum _type;


		private bool _fromChallengeResponse;
		private bool _fromPOP3;
		private IPAddress _monitoringFolderIpAddress;
		private int _monitoringFolderLastOrderId;
		private bool _isAuthenticated;

		public MessageOrigin(MessageOriginTypeEnum type)
		{
			_type = type;
			_fromChallengeResponse = false;
			_fromPOP3 = false;
			// A copy of IPAddress.None: the shared instance is of a type that Mono can't serialize.
			_monitoringFolderIpAddress = new IPAddress(IPAddress.None.GetAddressBytes());
			// -1 is the default, meaning no rule order id has been recorded.
			_monitoringFolderLastOrderId = -1;
			_isAuthenticated = false;
		}

		public MessageOrigin(MessageOriginTypeEnum type, bool fromChallengeResponse, bool fromPOP3)
			: this(type)
		{
			_fromChallengeResponse = fromChallengeResponse;
			_fromPOP3 = fromPOP3;
			
		}

		public MessageOrigin(MessageOriginTypeEnum type, bool fromChallengeResponse, bool fromPOP3, IPAddress monitoringFolderIpAddress, int lastOrderId, bool isAuthenticated)
			: this(type, fromChallengeResponse, fromPOP3)
		{
			// The caller's address is rebuilt from its bytes, so this object does not share that
			// instance. A null argument stays null, unlike the shorter constructors, which store a
			// copy of IPAddress.None.
			_monitoringFolderIpAddress = monitoringFolderIpAddress == null ? null : new IPAddress(monitoringFolderIpAddress.GetAddressBytes());
			_monitoringFolderLastOrderId = lastOrderId;
			_isAuthenticated = isAuthenticated;
		}

		public MessageOriginTypeEnum Type {
			get { return _type; }
			set { _type = value; }
		}

		public bool FromChallengeResponse {
			get { return _fromChallengeResponse; }
			set { _fromChallengeResponse = value; }
		}

		public bool FromPOP3 {
			get { return _fromPOP3; }
			set { _fromPOP3 = value; }
		}

		public IPAddress MonitoringFolderIpAddress {
			get { return _monitoringFolderIpAddress; }
			// The setter stores the given instance as is, without the byte copy the constructor
			// makes.
			set { _monitoringFolderIpAddress = value; }
		}

		/// <summary>
		/// Backed by the monitoring-folder order id field set through lastOrderId in the
		/// constructor.
		/// </summary>
		public int LastRuleOrderId {
			get { return _monitoringFolderLastOrderId; }
			set { _monitoringFolderLastOrderId = value; }
		}

		public bool IsAuthenticated {
			get { return _isAuthenticated; }
			set { _isAuthenticated = value; }
		}

		#region IDebugInformation Members

		public string DumpObjectProperties()
		{
			return DebugInformation.DumpObjectProperties(this, typeof(MessageOrigin));

		}
		#endregion
	}
}
