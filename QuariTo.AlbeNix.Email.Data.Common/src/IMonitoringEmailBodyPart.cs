/*
 * One body part in a tree: content type, name, headers and raw content, with child parts, a
 * settable TNEF body and TNEF children.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringEmailBodyPart
		{
		string ContentType { get; }
		string Name { get; }
		string Headers { get; }
		byte[] Content { get; }
		IMonitoringEmailTnefBody TnefBody { get; set; }
		List<IMonitoringEmailBodyPart> Children { get; }
		List<IMonitoringEmailTnefBody> TnefChildren { get; }
		}
	}
