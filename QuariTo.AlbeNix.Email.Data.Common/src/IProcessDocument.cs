/*
 * A disposable, cloneable tree of named items that can be searched by name, read for attributes
 * with defaults, serialized to XML or saved to a file.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IProcessDocument: IDisposable, ICloneable
	{
		/// <summary>
		/// XsltPath and PickupPath are write-only, so callers cannot read them back.
		/// </summary>
		string XsltPath { set; }
		string PickupPath { set; }

		List<IProcessDocumentItem> Children { get; }

		IProcessDocumentItem AddItem(string name);
		IProcessDocumentItem GetItem(string name);
		IProcessDocumentItem GetLast();
		List<IProcessDocumentItem> GetItems(string name);

		bool GetAttribute(string path, string name, bool def);
		string GetAttribute(string path, string name, string def);

		string ToXml();

		void SaveToFile(string fileName);
	}
}
