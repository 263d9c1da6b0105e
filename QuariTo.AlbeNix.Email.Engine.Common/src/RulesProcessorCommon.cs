using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Provides an implementation of the <see cref="IProcessDocumentItem"/> interface.
	/// </summary>
	[Serializable]
	public class ProcessDocumentItem : IProcessDocumentItem
	{
		#region construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ProcessDocumentItem"/> class.
		/// </summary>
		/// <param name="parent">The process document item parent.</param>
		/// <param name="name">The name.</param>
		public ProcessDocumentItem(object parent, string name)
		{
			// The parent is stored as a plain object, so a node can hang under any owner, not only
			// another item.
			_parent = parent;
			_name = name;
			_items = new List<IProcessDocumentItem>();
			_attributes = new Dictionary<string, string>();
		}
		#endregion
		#region attributes

		/// <summary>
		/// Set once in the constructor and never read again in this class.
		/// </summary>
		private object _parent;
		private string _name;
		private List<IProcessDocumentItem> _items;
		private Dictionary<string, string> _attributes;
		#endregion
		#region properties

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get
			{
				return _name;
			}
		}
		/// <summary>
		/// Gets List of process document item child nodes.
		/// </summary>
		/// <value>List of process document item child nodes.</value>
		public List<IProcessDocumentItem> Children
		{
			get
			{
				return _items;
			}
		}
		#endregion
		#region methods

		/// <summary>
		/// A class used to find a process document item based on its name.
		/// </summary>
		public class FindProcessDocumentItem
		{
			#region constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="FindProcessDocumentItem"/> class.
			/// </summary>
			/// <param name="name">The name.</param>
			public FindProcessDocumentItem(string name)
			{
				_name = name;
			}
			#endregion

			string _name;

			/// <summary>
			/// Determines whether [is process document item match] [the specified process doc item].
			/// </summary>
			/// <param name="pdi">The process document item.</param>
			/// <returns>
			///	<c>true</c> if process document item match; otherwise, <c>false</c>.
			/// </returns>
			public bool FindProcessDocumentItemPredicate(IProcessDocumentItem pdi)
			{
				// Case-insensitive match, unlike GetItem, which compares with exact case.
				return String.Compare(pdi.Name, _name, true) == 0;
			}
		}
		/// <summary>
		/// Adds the item node under the node defined by the <see cref="Name"/> property.
		/// </summary>
		/// <param name="name">The new node name.</param>
		/// <returns>The newly added child IProcessDocumentItem.</returns>
		public IProcessDocumentItem AddItem(string name)
		{
			// The new child records this node as its parent; duplicate names are allowed, so
			// repeated calls add siblings.
			IProcessDocumentItem pdi = new ProcessDocumentItem(this, name);
			_items.Add(pdi);
			return pdi;
		}
		/// <summary>
		/// Gets the item with the specified name from the node defined by the <see cref="Name"/> property.
		/// </summary>
		/// <param name="name">The name a node needed to be in the element order.</param>
		/// <returns>The element order item whose node's name matches the name specified.</returns>
		public IProcessDocumentItem GetItem(string name)
		{
			// First exact, case-sensitive match wins; a null name never matches, and a child whose
			// name is null throws here.
			foreach (IProcessDocumentItem item in _items)
			{
				if (item.Name.Equals(name))
				{
					return item;
				}
			}
			return null;
		}
		/// <summary>
		/// A name holding "/" is treated as a path: the first segment is found case-insensitively,
		/// then the rest is searched under each match, and the first non-empty result is returned.
		/// </summary>
		public List<IProcessDocumentItem> GetItems(string name)
		{
			// A null name throws here; an unmatched path gives an empty list, never null.
			if (name.Contains("/"))
			{
				string trimmedName = null;
				// The helper returns the remainder of the path and hands back the leading segment
				// through the out argument, so the recursion below walks one level per call.
				name = ProcessDocument.GetAndTrimFirstNodeName(name, out trimmedName);
				foreach (IProcessDocumentItem pdi in GetItems(trimmedName))
				{
					List<IProcessDocumentItem> items = pdi.GetItems(name);
					if (items.Count > 0)
					{
						return items;
					}
				}
				return new List<IProcessDocumentItem>();
			}
			ProcessDocumentItem.FindProcessDocumentItem pdiFinder = new ProcessDocumentItem.FindProcessDocumentItem(name);
			// Without a "/", every direct child whose name matches, ignoring case, is returned, in
			// insertion order.
			return _items.FindAll(pdiFinder.FindProcessDocumentItemPredicate);
		}
		/// <summary>
		/// Gets the item with the specified name from the node defined by the <see cref="Name"/> property if it exists.  If it doesn't exist one is then created.
		/// </summary>
		/// <param name="name">The name a node needed to be in the element order.</param>
		/// <returns>The element order item whose node's name matches the name specified.</returns>
		public IProcessDocumentItem GetOrAddItem(string name)
		{
			IProcessDocumentItem pdi = null;
			// The lookup and the add run under one lock so two threads cannot both miss and add
			// the same name; AddItem and GetItems called directly take no lock.
			lock (_items)
			{
				// Uses the case-sensitive GetItem, so "Rule" and "rule" give two separate children
				// here.
				pdi = GetItem(name);
				if (pdi == null)
				{
					pdi = AddItem(name);
				}
			}
			return pdi;
		}
		/// <summary>
		/// Gets the last process document item in the list of process document node children.
		/// </summary>
		/// <returns>The last process document item or null if none exist in the node child item collection.</returns>
		public IProcessDocumentItem GetLast()
		{
			// Empty list gives null rather than an index error.
			if (_items.Count == 0)
			{
				return null;
			}
			return _items[_items.Count - 1];
		}
		/// <summary>
		/// Adds the attribute to the node defined by the <see cref="Name"/> property.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddAttribute(string name, string value)
		{
			// Overwrites an existing value, so one name never holds two values.
			if (_attributes.ContainsKey(name))
			{
				_attributes[name] = value;
				return;
			}
			_attributes.Add(name, value);
		}
		/// <summary>
		/// Adds the attribute to the node defined by the <see cref="Name"/> property.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddAttribute(string name, bool value)
		{
			// Stored as lowercase "true"/"false" so the bool reader can match them exactly.
			AddAttribute(name, value ? "true" : "false");
		}
		/// <summary>
		/// Adds the attribute to the node defined by the <see cref="Name"/> property.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddAttribute(string name, int value)
		{
			// Uses the current culture's number format; the int reader parses with the current
			// culture as well.
			AddAttribute(name, value.ToString());
		}
		/// <summary>
		/// Gets the node structure and children as an XML string.
		/// </summary>
		/// <returns>A string with all the child nodes and their attributes in XML form.</returns>
		public string ToXml()
		{
			// Builds this node and its subtree as one element; children are written raw, so each
			// child's string is trusted to be well-formed.
			string content;
			using (MemoryStream stm = new MemoryStream())
			{
				// UTF-8 with a byte-order mark, which the StreamReader below detects and drops
				// when reading back.
				using (XmlTextWriter writer = new XmlTextWriter(stm, Encoding.UTF8))
				{
					writer.WriteStartElement(_name);
					foreach (KeyValuePair<string, string> de in _attributes)
					{
						// A null value is written as an empty attribute.
						if (String.IsNullOrEmpty(de.Value))
						{
							writer.WriteAttributeString(de.Key, "");
						}
						else
						{
							writer.WriteAttributeString(de.Key, de.Value);
						}
					}
					foreach (IProcessDocumentItem item in _items)
					{
						// Each child serialises itself into its own stream, so a deep tree
						// re-encodes every level once per ancestor.
						writer.WriteRaw(item.ToXml());
					}
					writer.WriteEndElement();
					// The writer must be flushed before the stream is rewound, or the reader sees
					// a partial buffer.
					writer.Flush();
					stm.Position = 0;
					using (StreamReader reader = new StreamReader(stm))
					{
						content = reader.ReadToEnd();
					}
				}
			}
			return content;
		}
		/// <summary>
		/// Determines whether an attribute exists.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>
		/// 	<c>true</c> if an attribute with the specified name exists; otherwise, <c>false</c>.
		/// </returns>
		public bool AttributeExists(string name)
		{
			return (_attributes.ContainsKey(name));
		}
		/// <summary>
		/// Gets an attribute by the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="def">The default value if the attribute is not found.</param>
		/// <returns>The value of the named attribute if found; otherwise the default value.</returns>
		public bool GetAttribute(string name, bool def)
		{
			// Only the exact value "true" reads as true; "True" or "1" read as false even when the
			// default is true.
			return GetAttribute(name, def ? "true" : "false").Equals("true");
		}
		/// <summary>
		/// Gets an attribute by the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="def">The default value if the attribute is not found.</param>
		/// <returns>The value of the named attribute if found; otherwise the default value.</returns>
		public int GetAttribute(string name, int def)
		{
			int result = def;
			// A missing or unparsable value falls back to the default; the reset is needed because
			// a failed TryParse sets the result to 0.
			if (!Int32.TryParse(GetAttribute(name, def.ToString()), out result))
			{
				result = def;
			}
			return result;
		}
		/// <summary>
		/// Gets an attribute by the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="def">The default value if the attribute is not found.</param>
		/// <returns>The value of the named attribute if found; otherwise the default value.</returns>
		public string GetAttribute(string name, string def)
		{
			// A stored null is returned as null, not replaced by the default.
			if (_attributes.ContainsKey(name))
			{
				return _attributes[name];
			}
			return def;
		}
		/// <summary>
		/// Gets an attribute by the specified name at the node positioned at the provided path.
		/// </summary>
		/// <param name="path">The node path.</param>
		/// <param name="name">The name.</param>
		/// <param name="def">The default value if the attribute is not found.</param>
		/// <returns>The value of the named attribute from the provided path if found; otherwise the default value.</returns>
		public bool GetAttribute(string path, string name, bool def)
		{
			// Same exact "true" rule as the unpathed bool reader.
			return GetAttribute(path, name, def ? "true" : "false").Equals("true");
		}
		/// <summary>
		/// Gets an attribute by the specified name at the node positioned at the provided path.
		/// </summary>
		/// <param name="path">The node path.</param>
		/// <param name="name">The name.</param>
		/// <param name="def">The default value if the attribute is not found.</param>
		/// <returns>The value of the named attribute from the provided path if found; otherwise the default value.</returns>
		public string GetAttribute(string path, string name, string def)
		{
			// An empty path reads the attribute from this node itself.
			if (String.IsNullOrEmpty(path))
			{
				return GetAttribute(name, def);
			}
			string firstNodeName = null;
			// The path loses its first segment, which names the children to descend into.
			path = ProcessDocument.GetAndTrimFirstNodeName(path, out firstNodeName);
			if (!String.IsNullOrEmpty(firstNodeName))
			{
				// The first match that yields something other than the default wins, so a stored
				// value equal to the default cannot be told apart from a missing one.
				foreach (IProcessDocumentItem pdi in GetItems(firstNodeName))
				{
					string result = pdi.GetAttribute(path, name, def);
					if (result != def)
					{
						return result;
					}
				}
			}
			return def;
		}
		#endregion
	}
	/// <summary>
	/// Provides an implementation of the <see cref="IMonitoringEmailTnefBody"/> interface.
	/// </summary>
	[Serializable]
	public class MonitoringEmailTnefBody : IMonitoringEmailTnefBody
	{
		#region constructors

		/// <summary>
		/// Content is kept by reference and children start empty; callers fill Children after
		/// construction.
		/// </summary>
		public MonitoringEmailTnefBody(MonitoringEmailTnefBodyFormatEnum format, byte[] content)
		{
			_format = format;
			_content = content;
			_children = new List<IMonitoringEmailTnefBody>();
		}
		#endregion

		MonitoringEmailTnefBodyFormatEnum _format;
		byte[] _content;
		List<IMonitoringEmailTnefBody> _children;

		/// <summary>
		/// Gets the tnef body format.
		/// </summary>
		/// <value>The tnef body format.</value>
		public MonitoringEmailTnefBodyFormatEnum Format
		{
			get
			{
				return _format;
			}
		}
		/// <summary>
		/// Gets the tnef body contents.
		/// </summary>
		/// <value>The tnef body contents.</value>
		public byte[] Content
		{
			get
			{
				return _content;
			}
		}
		/// <summary>
		/// Gets the tnef body children.
		/// </summary>
		/// <value>The tnef body children.</value>
		public List<IMonitoringEmailTnefBody> Children
		{
			get
			{
				return _children;
			}
		}
	}
}
