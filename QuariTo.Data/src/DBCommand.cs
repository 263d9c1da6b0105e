/*
 * Turns one serializable request into a single operation on an ESENT table and returns the result
 * as serialized bytes. The fields are set through constructors that chain to one another. Request
 * opens a session and the named table, selects an index where the command needs one, and calls a
 * private helper. Helpers build a search key from the index values, seek or scan the cursor, and
 * read or write columns through GetRecord and SetRecordField. Writes run inside an ESENT
 * transaction, and lazyFlush decides how inserts and updates are committed.
 */
using Microsoft.Isam.Esent.Interop;
using System;
using System.Collections.Generic;
using System.Text;

using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.Data
{
  /// <summary>
  /// Public fields hold the whole command, so the object can be built in one place, serialized, and
  /// run elsewhere by Request.
  /// </summary>
  [Serializable]
  public class DBCommand
  {
    /// <summary>
    /// Chooses the branch taken in Request; any value without a case leaves the result null.
    /// </summary>
    public DBCommandTypeEnum command;
    public String tableName;
    /// <summary>
    /// Index that JetSetCurrentIndex selects for keyed commands; Backup uses it as the backup path
    /// and Restore as the source path.
    /// </summary>
    public String indexName;
    public Dictionary<String, Object> newRow;
    /// <summary>
    /// Key column values in index-column order; element 0 starts a new key and the rest are
    /// appended, so keyed commands need at least one entry.
    /// </summary>
    public List<DBIndexValueDefinition> indexValue;

    /// <summary>
    /// When true, inserts and updates commit with LazyFlush instead of waiting for the log flush;
    /// deletes always commit with None.
    /// </summary>
    public Boolean lazyFlush = false;

    /// <summary>
    /// Paging window for the row-number commands: rows before recNoStart are skipped, then up to
    /// recNoCount are returned.
    /// </summary>
    public int recNoStart = 0;
    public int recNoCount = 100;

    public DBCommand(DBCommandTypeEnum command, String tableName)
    { this.command = command; this.tableName = tableName; this.indexValue = new List<DBIndexValueDefinition>(); }

    /// <summary>
    /// Every other constructor chains here, directly or through another overload, so indexValue is
    /// never null unless a caller passes a null list.
    /// </summary>
    public DBCommand(DBCommandTypeEnum command, String tableName, Boolean lazyFlush)
    { this.command = command; this.tableName = tableName; this.lazyFlush = lazyFlush; this.indexValue = new List<DBIndexValueDefinition>();  }

    public DBCommand(DBCommandTypeEnum command, String tableName, Dictionary<String, Object> row, Boolean lazyFlush)
      : this(command, tableName, lazyFlush) { this.newRow = row; this.lazyFlush = lazyFlush; }

    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, int id, Boolean lazyFlush)
     : this(command, tableName, lazyFlush) { this.indexName = indexName; this.indexValue.Add(new DBIndexValueDefinition(typeof(int), id));  }

    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, Int16 id, Boolean lazyFlush)
     : this(command, tableName, lazyFlush) { this.indexName = indexName; this.indexValue.Add(new DBIndexValueDefinition(typeof(Int16), id));}

    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, String value, Encoding encoding, Boolean lazyFlush)
     : this(command, tableName, lazyFlush) { this.indexName = indexName; this.indexValue.Add(new DBIndexValueDefinition(typeof(String), value, encoding));  }

    /// <summary>
    /// Stores the caller's list by reference, so changes the caller makes later will show in this
    /// command.
    /// </summary>
    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, List<DBIndexValueDefinition> indexes, Boolean lazyFlush)
     : this(command, tableName, lazyFlush) { this.indexName = indexName; this.indexValue = indexes; }

    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, List<DBIndexValueDefinition> indexes, Dictionary<String, Object> row, Boolean lazyFlush)
     : this(command, tableName, lazyFlush)  { this.indexName = indexName; this.indexValue = indexes; this.newRow = row; }

    /// <summary>
    /// Chains through the Int32 key overload, so the key is set before the row is attached.
    /// </summary>
    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, int id, Dictionary<String, Object> row, Boolean lazyFlush)
     : this(command, tableName, indexName, id, lazyFlush)  { this.newRow = row;  }


    /// <summary>
    /// Paging overloads chain to the two-argument constructor, so lazyFlush stays false for them.
    /// </summary>
    public DBCommand(DBCommandTypeEnum command, String tableName, int recNoStart, int recNoCount)
     :this(command,tableName){this.recNoStart = recNoStart;  this.recNoCount = recNoCount;}

    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, int id, int recNoStart, int recNoCount)
     :this(command,tableName) { this.indexName = indexName; this.indexValue.Add(new DBIndexValueDefinition(typeof(int), id)); this.recNoStart = recNoStart; this.recNoCount = recNoCount; }

    public DBCommand(DBCommandTypeEnum command, String tableName, String indexName, List<DBIndexValueDefinition> indexes, int recNoStart, int recNoCount)
     : this(command, tableName)  { this.indexName = indexName; this.indexValue = indexes; this.recNoStart = recNoStart; this.recNoCount = recNoCount;}

    

    //Request the data
    public Byte[] Request(IDataSessionManager dsm, RequestFormattingTypeEnum format)
    {
      Object obj = null;
      // Session and table are disposed when these blocks end, before the result is serialized, so
      // every helper must finish reading the cursor inside them.
      using (IDataSession session = dsm.GetSession())
      {

        using (IDataTable dt = session.GetTable(tableName))
        {
          
          switch (command)
          {
            case DBCommandTypeEnum.Fill:
              // Passing null selects the table's primary index, so rows come back in primary-key
              // order.
              Api.JetSetCurrentIndex(session.Id, dt.Id, null);
              obj = GetRows(dt);
              break;

            case DBCommandTypeEnum.GetById:
              Api.JetSetCurrentIndex(session.Id, dt.Id, indexName);
              obj = GetRowByIndex(dt, indexValue);
              break;

            case DBCommandTypeEnum.GetByIndex:
              Api.JetSetCurrentIndex(session.Id, dt.Id, indexName);
              obj = GetRowsByIndex(dt, indexValue);
              break;

            case DBCommandTypeEnum.Insert:
              // Insert needs no current index, because it writes a new record rather than seeking
              // one.
              obj = AddRow(dt);
              break;

            case DBCommandTypeEnum.Update:
              Api.JetSetCurrentIndex(session.Id, dt.Id, indexName);
              obj = UpdateRow(dt, indexValue);
              break;

            case DBCommandTypeEnum.Delete:
              Api.JetSetCurrentIndex(session.Id, dt.Id, indexName);
              obj = DeleteRowByIndex(dt, indexValue);
              break;

            case DBCommandTypeEnum.DeleteAll:
              Api.JetSetCurrentIndex(session.Id, dt.Id, null);
              obj = DeleteAll(dt);
              break;

            case DBCommandTypeEnum.Defragment:
              // Passed by reference: 100 is the pass limit and -1 the time limit, and the value
              // left in numPasses after the call is returned.
              int numPasses = 100;
              int numSeconds=-1;
              Api.JetDefragment(session.Id, session.DbId, tableName, ref numPasses, ref numSeconds, DefragGrbit.BatchStart);
              obj = numPasses;
              break;

            case DBCommandTypeEnum.GetByRowNo:
              obj = GetRowsByRowNo(dt, recNoStart, recNoCount);
              break;

            case DBCommandTypeEnum.GetByRowNoIndex:
              Api.JetSetCurrentIndex(session.Id, dt.Id, indexName);
              obj = GetRowsByRowNoIndex(dt, indexValue, recNoStart, recNoCount);
              break;

            case DBCommandTypeEnum.Backup:
              // Backs up the whole instance from dsm.Instance to the path in indexName, not just
              // this table.
              Api.JetBackupInstance(dsm.Instance, indexName, BackupGrbit.None, null);
              obj=true;
              break;

            case DBCommandTypeEnum.Restore:
              // Restores from the path in indexName to the destination in the first index value's
              // text, so that list must hold at least one entry.
              Api.JetRestoreInstance(dsm.Instance, indexName, indexValue[0].Value.ToString(), null);
              obj = true;
              break;
              
              default:
              break;

          }

        }
        
        
      }

      //Serialize to array of bytes
      return new ReturnObject(obj).Serialize();

    }


    //Auxiliary Functions
    private List<Dictionary<String, Object>> GetRows(IDataTable dt)
    {
      // Walks the whole index from the first record; an empty table gives an empty list instead of
      // null.
      List<Dictionary<String, Object>> rows = new List<Dictionary<string, object>>();
      if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
        do
        { rows.Add(GetRecord(dt)); }
        while (Api.TryMoveNext(dt.Session.Id, dt.Id));

      return rows;
    }

    private Dictionary<String, Object> GetRowByIndex(IDataTable dt, List<DBIndexValueDefinition> indexValue)
    {
      Dictionary<String, Object> retVal = null;
      // NewKey starts the key with the first column; each later value is added for the next column
      // of a multi-column index.
      indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
      for (int i = 1; i < indexValue.Count; i++)
        indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);

      // Exact match only; if nothing matches, null is returned rather than an empty dictionary.
      if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ))
        retVal = GetRecord(dt);

      return retVal;
    }

    private List<Dictionary<String, Object>> GetRowsByIndex(IDataTable dt, List<DBIndexValueDefinition> indexValue)
    {
      List<Dictionary<String, Object>> retVal = new List<Dictionary<string, object>>();
      indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
      for (int i = 1; i < indexValue.Count; i++)
        indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);

      // Seeks to the first entry equal to the key; if none exists, the list comes back empty.
      if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ | SeekGrbit.SetIndexRange))
      {
        // The key is built again so JetSetIndexRange can use it as the upper limit.
        indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
        for (int i = 1; i < indexValue.Count; i++)
          indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);
        // RangeUpperLimit with RangeInclusive makes TryMoveNext fail after the last entry equal to
        // the key, so the loop collects only matching rows, including duplicates.
        Api.JetSetIndexRange(dt.Session.Id, dt.Id, SetIndexRangeGrbit.RangeUpperLimit | SetIndexRangeGrbit.RangeInclusive);

        do { retVal.Add(GetRecord(dt)); }
        while (Api.TryMoveNext(dt.Session.Id, dt.Id));

      }

      return retVal;
    }

    private List<Dictionary<String, Object>> GetRowsByRowNo(IDataTable dt, int rowNoStart, int rowNoCount)
    {
      List<Dictionary<String, Object>> retVal = new List<Dictionary<string, object>>();

      // Uses whatever index is current on the cursor, because no index is set for GetByRowNo.
      if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
      {
        int rowNo = 0;
        do
        {
          // Example with start 2 and count 3: rows 0 and 1 are skipped, rows 2 to 4 are added, and
          // after row 4 rowNo is 5, so the loop stops. With count 0 one row is still returned,
          // because the do-loop adds before it checks.
          if (rowNo >= rowNoStart)
            retVal.Add(GetRecord(dt));

          rowNo++;


        } while (Api.TryMoveNext(dt.Session.Id, dt.Id) && rowNo < (rowNoStart + rowNoCount));
      }

      return retVal;
    }

    private List<Dictionary<String, Object>> GetRowsByRowNoIndex(IDataTable dt, List<DBIndexValueDefinition> indexValue, int rowNoStart, int rowNoCount)
    {
      List<Dictionary<String, Object>> retVal = new List<Dictionary<string, object>>();
      indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
      for (int i = 1; i < indexValue.Count; i++)
        indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);

      // Same range setup as GetRowsByIndex; the row-number window counts only rows that match the
      // key.
      if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ | SeekGrbit.SetIndexRange))
      {
        indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
        for (int i = 1; i < indexValue.Count; i++)
          indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);
        Api.JetSetIndexRange(dt.Session.Id, dt.Id, SetIndexRangeGrbit.RangeUpperLimit | SetIndexRangeGrbit.RangeInclusive);

        int rowNo = 0;
        do
        {
          // rowNo counts from the first matching entry, not from the start of the table.
          if (rowNo >= rowNoStart)
            retVal.Add(GetRecord(dt));

          rowNo++;


        } while (Api.TryMoveNext(dt.Session.Id, dt.Id) && rowNo < (rowNoStart + rowNoCount));
      }

      return retVal;
    }

    private Boolean DeleteRowByIndex(IDataTable dt, List<DBIndexValueDefinition> indexValue)
    {
      Boolean retVal = false;
      indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
      for (int i = 1; i < indexValue.Count; i++)
        indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);

      // Returns false when no record equals the key; otherwise deletes only the entry found, even
      // if more rows share the key.
      if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ))
        using (var transaction = new Transaction(dt.Session.Id))
        {
          Api.JetDelete(dt.Session.Id, dt.Id);
          transaction.Commit(CommitTransactionGrbit.None);

          retVal = true;
        }


      return retVal;
    }

    private Boolean DeleteAll(IDataTable dt)
    {
      Boolean retVal = false;
      // An empty table returns false and opens no transaction.
      if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
        using (var transaction = new Transaction(dt.Session.Id))
        {
          // Each row is deleted and the cursor moves on, and all deletes are committed together at
          // the end.
          do
          { Api.JetDelete(dt.Session.Id, dt.Id); }
          while (Api.TryMoveNext(dt.Session.Id, dt.Id));

          transaction.Commit(CommitTransactionGrbit.None);

          retVal = true;
        }

      return retVal;
    }

    private Boolean UpdateRow(IDataTable dt, List<DBIndexValueDefinition> indexValue)
    {
      Boolean retVal = false;
      indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
      for (int i = 1; i < indexValue.Count; i++)
        indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);

      // Only the first matching record is replaced; false means no record was found and nothing
      // was written.
      if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ))
      {
        using (var transaction = new Transaction(dt.Session.Id))
        {

          using (var update = new Update(dt.Session.Id, dt.Id, JET_prep.Replace))
          {

            // Columns missing from newRow keep their stored values; a key present with a null
            // value clears that column through SetRecordField.
            foreach (ColumnInfo col in dt.ColunmInfo)
            {
              if (newRow.ContainsKey(col.Name))
                SetRecordField(dt, col, newRow[col.Name]);
            }

            // Save writes the replaced record; the commit below makes it durable, as lazyFlush
            // allows.
            update.Save();

          }
          transaction.Commit(lazyFlush ? CommitTransactionGrbit.LazyFlush : CommitTransactionGrbit.None);
        }

        retVal = true;
      }

      return retVal;
    }

    private Int32? AddRow(IDataTable dt)
    {
      Int32? retVal = null;
      using (var transaction = new Transaction(dt.Session.Id))
      {
        using (var update = new Update(dt.Session.Id, dt.Id, JET_prep.Insert))
        {

          foreach (ColumnInfo col in dt.ColunmInfo)
          {
            // Before Save, the copy buffer already holds the value ESENT gives the autoincrement
            // column, so RetrieveCopy reads the new id that will be returned.
            if ((col.Grbit & ColumndefGrbit.ColumnAutoincrement) > 0)
              retVal = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, col.Columnid, RetrieveColumnGrbit.RetrieveCopy);

            // Null or absent values are skipped, so those columns keep their defaults instead of
            // being set to null.
            if (newRow.ContainsKey(col.Name) && newRow[col.Name]!=null)
              SetRecordField(dt, col, newRow[col.Name]);
          }


          update.Save();

        }
        // If an exception is thrown before this commit, disposing the transaction undoes the
        // insert.
        transaction.Commit(lazyFlush ? CommitTransactionGrbit.LazyFlush : CommitTransactionGrbit.None);
      }

      return retVal;
    }

    private Dictionary<String,Object> GetRecord(IDataTable dt)
    {

      Dictionary<String, Object> rec = new Dictionary<String, Object>();
      foreach(ColumnInfo colInfo in dt.ColunmInfo)
      {
        Object value = null;

        // Column types without a case are stored in the dictionary as null.
        switch (colInfo.Coltyp)
        {
          case JET_coltyp.Binary:
            value = Api.RetrieveColumn(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.LongBinary:
            // Long binary columns hold .NET-serialized objects, matching SerializeObjectToColumn
            // in SetRecordField.
            value = Api.DeserializeObjectFromColumn(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.Bit:
            value = Api.RetrieveColumnAsBoolean(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.DateTime:
            value = Api.RetrieveColumnAsDateTime(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.IEEEDouble:
            value = Api.RetrieveColumnAsDouble(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.IEEESingle:
            value = Api.RetrieveColumnAsFloat(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.Long:
            value = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.LongText:
          case JET_coltyp.Text:
            // The encoding follows the column's code page: Unicode columns use UTF-16 and all
            // others ASCII, the same rule used when writing.
            value = Api.RetrieveColumnAsString(dt.Session.Id, dt.Id, colInfo.Columnid, (colInfo.Cp == JET_CP.Unicode) ? Encoding.Unicode : Encoding.ASCII);
            break;

          case JET_coltyp.Short:
            value = Api.RetrieveColumnAsInt16(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

          case JET_coltyp.UnsignedByte:
            value = Api.RetrieveColumnAsByte(dt.Session.Id, dt.Id, colInfo.Columnid);
            break;

        }
        
        // Add throws if two columns share a name; each column appears once per record, even when
        // its value is null.
        rec.Add(colInfo.Name, value);
      }

      return rec;
    }

    private void SetRecordField(IDataTable dt, ColumnInfo colInfo, Object val)
    {
      // A null value is written as a null byte array, which sets the column to null whatever its
      // type.
      if (val == null)
        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Byte[])null);
      else
      {
        // Each cast expects the exact boxed type for the column, for example Int32 for Long and
        // Int16 for Short; a different boxed type throws InvalidCastException.
        switch (colInfo.Coltyp)
        {
          case JET_coltyp.Binary:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Byte[])val);
            break;

          case JET_coltyp.LongBinary:
            Api.SerializeObjectToColumn(dt.Session.Id, dt.Id, colInfo.Columnid, val);
            break;

          case JET_coltyp.Bit:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Boolean)val);
            break;

          case JET_coltyp.DateTime:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (DateTime)val);
            break;

          case JET_coltyp.IEEEDouble:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Double)val);
            break;

          case JET_coltyp.IEEESingle:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Single)val);
            break;

          case JET_coltyp.Long:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Int32)val);
            break;

          case JET_coltyp.LongText:
          case JET_coltyp.Text:
            // Must use the same encoding rule as GetRecord, or text would be read back wrongly.
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (String)val, (colInfo.Cp == JET_CP.Unicode) ? Encoding.Unicode : Encoding.ASCII);
            break;

          case JET_coltyp.Short:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Int16)val);
            break;

          case JET_coltyp.UnsignedByte:
            Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Byte)val);
            break;

        }
      }


    }
  }
}
