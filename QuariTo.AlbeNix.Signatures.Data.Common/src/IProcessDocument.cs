/*
 * A disposable, cloneable tree of named items with attributes that can be written as XML text or
 * to a file. Attribute reads take a path, a name and a default, and the XSLT and pickup paths can
 * only be set.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IProcessDocument : IDisposable, ICloneable
    {
        string XsltPath
        {
            set;
        }
        string PickupPath
        {
            set;
        }
        List<IProcessDocumentItem> Children
        {
            get;
        }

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
