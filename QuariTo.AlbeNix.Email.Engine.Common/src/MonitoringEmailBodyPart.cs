/*
 * Serializable tree node for one body part of a monitored message. It holds the content type,
 * name, headers, raw content bytes and an optional TNEF body. Everything except TnefBody is fixed
 * at construction. The child part and TNEF child lists start empty and are exposed directly, so
 * the tree is built by adding to them.
 */
using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	[Serializable()]
	public class MonitoringEmailBodyPart : IMonitoringEmailBodyPart
	{
		private string _contentType;
		private string _name;
		private string _headers;
		private byte[] _content;
		private IMonitoringEmailTnefBody _tnefBody;

		private List<IMonitoringEmailBodyPart> _children;
		private List<IMonitoringEmailTnefBody> _tnefChildren;


		public MonitoringEmailBodyPart(string contentType, string name, string headers, byte[] content, IMonitoringEmailTnefBody tnefBody)
		{
			_contentType = contentType;
			_name = name;
			// The byte array is stored by reference, so later changes to the caller's array show
			// through Content.
			_content = content;
			_headers = headers;
			_tnefBody = tnefBody;

			_children = new List<IMonitoringEmailBodyPart>();
			_tnefChildren = new List<IMonitoringEmailTnefBody>();
		}

		public string ContentType {
			get { return _contentType; }
		}

		public string Name {
			get { return _name; }
		}

		public string Headers {
			get { return _headers; }
		}

		public byte[] Content {
			get { return _content; }
		}

		public IMonitoringEmailTnefBody TnefBody {
			get { return _tnefBody; }
			set { _tnefBody = value; }
		}

		public List<IMonitoringEmailBodyPart> Children { 
			get { return _children; }
		}

		public List<IMonitoringEmailTnefBody> TnefChildren {
			get { return _tnefChildren; }
		}

	}
}
