/*
 * Holds one IP entry of a greylist group as a plain mutable record: an address and mask pair with
 * numeric id, group, type and dynamic-update values. It also carries new, changed and delete flags
 * that mark its pending state. The constructor fills every data field, and all three flags start
 * false.
 */
using System;
using QuariTo.Data.Common;
using QuariTo.Data;
using QuariTo.Common;
using System.Net;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
  [Serializable]
  public class GreylistGroupIpElem : IGreylistGroupIpElem
  {
    private Int64 _ipId;
    private Int64 _groupId;
    private Int64 _type;
    private IPAddress _ipAddress;
    private IPAddress _ipMask;
    private Int64 _dynamicUpdate;

    private bool _newRecord;
    private bool _changedRecord;
    private bool _deleteRecord;

    public GreylistGroupIpElem(Int64 ipId, Int64 groupId, Int64 type, IPAddress ipAddress, IPAddress ipMask, Int64 dynamicUpdate)
    {
      _ipId = ipId;
      _groupId = groupId;
      _type = type;
      _ipAddress = ipAddress;
      _ipMask = ipMask;
      _dynamicUpdate = dynamicUpdate;
    }

    public Int64 IpId
    {
      get { return _ipId; }
      set { _ipId = value; }
    }

    public Int64 GroupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }

    public Int64 Type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// The address and mask are stored as given, with no check that they are non-null or belong to
    /// the same address family.
    /// </summary>
    public IPAddress IpNetAddress
    {
      get { return _ipAddress; }
      set { _ipAddress = value; }
    }

    public IPAddress IpNetMask
    {
      get { return _ipMask; }
      set { _ipMask = value; }
    }

    public Int64 DynamicUpdate
    {
      get { return _dynamicUpdate; }
      set { _dynamicUpdate = value; }
    }

    #region ITableRecord Members
    public bool NewRecord
    {
      get { return _newRecord; }
      set { _newRecord = value; }
    }

    public bool ChangedRecord
    {
      get { return _changedRecord; }
      set { _changedRecord = value; }
    }

    public bool DeleteRecord
    {
      get { return _deleteRecord; }
      set { _deleteRecord = value; }
    }
    #endregion

    #region ITableRecord Members
    /// <summary>
    /// Reading Id always throws, so this record cannot be addressed through an int Id; its key is
    /// the Int64 IpId, whose range an int cannot hold.
    /// </summary>
    public int Id
    {
      get { throw new Exception("Use IpId property"); }
    }
    #endregion
  }
}
