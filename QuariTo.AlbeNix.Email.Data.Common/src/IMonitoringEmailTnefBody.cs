/*
 * TNEF body node with a format, raw content bytes and child nodes, forming a tree.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringEmailTnefBody
		{
		MonitoringEmailTnefBodyFormatEnum Format { get; }
		byte[] Content { get; }
		List<IMonitoringEmailTnefBody> Children { get; }
		}
	}
