/*
 * One node of a process document, with a name, child nodes that are found or added by name, and
 * attributes typed as string, bool or int.
 */
using System.Collections.Generic;
using System.Xml.XPath;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IProcessDocumentItem {
		string Name { get; }

		List<IProcessDocumentItem> Children { get; }

		IProcessDocumentItem AddItem(string name);
		IProcessDocumentItem GetItem(string name);
		List<IProcessDocumentItem> GetItems(string name);
		IProcessDocumentItem GetOrAddItem(string name);
		IProcessDocumentItem GetLast();

		void AddAttribute(string name, string value);
		void AddAttribute(string name, bool value);
		void AddAttribute(string name, int value);

		bool AttributeExists(string name);
		/// <summary>
		/// Each typed getter takes a def value of the same type as its result.
		/// </summary>
		bool GetAttribute(string name, bool def);
		int GetAttribute(string name, int def);
		string GetAttribute(string name, string def);

		/// <summary>
		/// These overloads put a path argument ahead of the attribute name, the same shape as
		/// IProcessDocument's GetAttribute pair.
		/// </summary>
		bool GetAttribute(string path, string name, bool def);
		string GetAttribute(string path, string name, string def);

		string ToXml();
	}
}
