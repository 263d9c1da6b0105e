/*
 * Holds one item's data for an admin list: the item itself, extra named objects, created and
 * last-modified records, free text and a preset. The installation is fixed at construction, and
 * every other value can be replaced through its property.
 */
using system = System;
using collections = System.Collections.Generic;

using redearth = QuariTo;
using data = QuariTo.Data;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
  public class ItemDataList
  {
    private IAlbeNixSignaturesInstallation _installation;
    private object _obj;
    /// <summary>
    /// Stays null until AdditionalObjects is read; its getter then creates the dictionary on
    /// demand.
    /// </summary>
    private collections.Dictionary<string, object> _additionalObj;
    private data.Common.IUserModification _created;
    private data.Common.IUserModification _lastModified;
    /// <summary>
    /// Both constructors make this non-null, turning a null argument into an empty string, but the
    /// setter stores null as given.
    /// </summary>
    private string _additionalInfo;
    private string _preset;

    public ItemDataList(IAlbeNixSignaturesInstallation installation)
    {
      _installation = installation;
      _obj = null;
      _additionalObj = null;
      _created = null;
      _lastModified = null;
      _additionalInfo = "";
      _preset = null;
    }

    public ItemDataList(IAlbeNixSignaturesInstallation installation, object obj, collections.Dictionary<string, object> additionalObj, data.Common.IUserModification created, data.Common.IUserModification lastModified, string additionalInfo, string preset)
    {
      _installation = installation;
      _obj = obj;
      _additionalObj = additionalObj;
      _created = created;
      _lastModified = lastModified;
      _additionalInfo = additionalInfo ?? "";
      // Unlike the additional information, the preset is kept as null when null is passed.
      _preset = preset;
    }

    public IAlbeNixSignaturesInstallation Installation
    {
      get { return _installation; }
    }

    public object Object
    {
      get { return _obj; }
      set { _obj = value; }
    }

    public collections.Dictionary<string, object> AdditionalObjects
    {
      get
      {
        // The getter never returns null. For example, after AdditionalObjects is set to null, the
        // next read returns a new empty dictionary, not the one held before.
        if (_additionalObj == null)
        {
          _additionalObj = new collections.Dictionary<string, object>();
        }
        return _additionalObj;
      }
      set { _additionalObj = value; }
    }

    public data.Common.IUserModification Created
    {
      get { return _created; }
      set { _created = value; }
    }

    public data.Common.IUserModification LastModified
    {
      get { return _lastModified; }
      set { _lastModified = value; }
    }

    public string AdditionalInformation
    {
      get { return _additionalInfo; }
      set { _additionalInfo = value; }
    }

    public string Preset
    {
      get { return _preset; }
      set { _preset = value; }
    }
  }
}
