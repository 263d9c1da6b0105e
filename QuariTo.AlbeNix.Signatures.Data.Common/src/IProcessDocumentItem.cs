/*
 * One named node of the item tree. It holds child items and attributes, adds and finds children by
 * name, and writes itself as XML. Attributes are stored from string, bool or int values and read
 * back typed with a default, either on this node or at a path below it.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IProcessDocumentItem
    {
        string Name
        {
            get;
        }
        List<IProcessDocumentItem> Children
        {
            get;
        }

        IProcessDocumentItem AddItem(string name);
        
        IProcessDocumentItem GetItem(string name);
        List<IProcessDocumentItem> GetItems(string name);
        IProcessDocumentItem GetOrAddItem(string name);
        IProcessDocumentItem GetLast();

        void AddAttribute(string name, string value);
        void AddAttribute(string name, bool value);
        void AddAttribute(string name, int value);

        bool AttributeExists(string name);
        bool GetAttribute(string name, bool def);
        int GetAttribute(string name, int def);
        string GetAttribute(string name, string def);
        bool GetAttribute(string path, string name, bool def);
        string GetAttribute(string path, string name, string def);

        string ToXml();
    }
}
