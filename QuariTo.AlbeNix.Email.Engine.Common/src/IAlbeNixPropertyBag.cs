/*
 * String-to-string dictionary that can also produce an XmlDocument through Serialize.
 */
using System.Xml;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public interface IAlbeNixPropertyBag : IDictionary<string, string>, ICollection<KeyValuePair<string, string>>, IEnumerable<KeyValuePair<string, string>>, System.Collections.IEnumerable
	{
		XmlDocument Serialize();
	}
}
