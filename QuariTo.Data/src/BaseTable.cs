using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.NamedPipes;
using QuariTo.NamedPipes.Interop;

namespace QuariTo.Data
{
	/// <summary>
	/// Abstract base class for a table in an EWS database.
	/// </summary>
	[Serializable()]
	public abstract class BaseTable : IEWSTable
	{
		/// <summary>
		/// Initialise an instance of a new <see cref="BaseTable"/> accessed through a pipe.
		/// </summary>
		/// <param name="computer">Windows-based computer</param>
		/// <param name="pipe">Pipe name</param>
		/// <param name="tableName">Table name</param>
		public BaseTable(IComputer computer, string pipe, string tableName)
		{
			_mode = TableModeEnum.Pipe;
			_computer = computer;
			_pipe = pipe;
			_dsm = null;
			_instance = null;
			_tableName = tableName;
            _lazyFlush = false;
            _rowindex = 0;
		}

		/// <summary>
		/// Initialise an instance of a new <see cref="BaseTable"/> accessed through a pipe.
		/// </summary>
		/// <param name="instance">EWS instance</param>
		/// <param name="pipe">Pipe name</param>
		/// <param name="tableName">Table name</param>
		public BaseTable(IInstallation instance, string pipe, string tableName)
		{
			_mode = TableModeEnum.Pipe;
			_computer = instance.Computer;
			_pipe = pipe;
			_dsm = null;
			_instance = instance;
			_tableName = tableName;
            _lazyFlush = false;
            _rowindex = 0;
		}

		/// <summary>
		/// Initialise an instance of a new <see cref="BaseTable"/> accessed
		/// through a local data session manager.
		/// </summary>
		/// <param name="computer">Windows-based computer</param>
		/// <param name="dsm">Data session manager</param>
		/// <param name="tableName">Table name</param>
		public BaseTable(IComputer computer, IDataSessionManager dsm, string tableName)
		{
			_mode = TableModeEnum.Local;
			_computer = computer;
			_pipe = null;
			_dsm = dsm;
			_instance = null;
			_tableName = tableName;
            _lazyFlush = false;
            _rowindex = 0;
		}

		/// <summary>
		/// Initialise an instance of a new <see cref="BaseTable"/> accessed
		/// through a local data session manager.
		/// </summary>
		/// <param name="instance">EWS instance</param>
		/// <param name="dsm">Data session manager</param>
		/// <param name="tableName">Table name</param>
		public BaseTable(IInstallation instance, IDataSessionManager dsm, string tableName)
		{
			_mode = TableModeEnum.Local;
			_computer = instance.Computer;
			_dsm = dsm;
			_pipe = null;
			_instance = instance;
			_tableName = tableName;
            _lazyFlush = false;
            _rowindex = 0;
		}

		/// <summary>
		/// Initialise an instance of a new <see cref="BaseTable"/> from an existing instance.
		/// </summary>
		/// <param name="bt">Existing instance</param>
		/// <param name="tableName">Table name</param>
		public BaseTable(BaseTable bt, string tableName)
		{
			_mode = bt.Mode;
			_computer = bt.Computer;
			_dsm = bt.DataSessionManager;
			_pipe = bt.Pipe;
			_instance = bt.CurrentInstallation;
			_tableName = tableName;
            _lazyFlush = bt.LazyFlush;
            _rowindex = 0;
		}

		/// <summary>
		/// Access mode
		/// </summary>
		public TableModeEnum Mode
		{
			get
			{
				return _mode;
			}
		}

		/// <summary>
		/// Full name
		/// </summary>
		public string Name
		{
			get
			{
				return _tableName;
			}
		}

		/// <summary>
		/// Windows-based computer
		/// </summary>
		public IComputer Computer
		{
			get
			{
				return _computer;
			}
		}

		/// <summary>
		/// Pipe name
		/// </summary>
		public string Pipe
		{
			get
			{
				return _pipe;
			}
		}

		/// <summary>
		/// Data session manager
		/// </summary>
		public IDataSessionManager DataSessionManager
		{
			get
			{
				return _dsm;
			}
		}

        /// <summary>
        /// Indicates whether changes are written with lazy flushing.
        /// </summary>
        public bool LazyFlush
        {
            get { return _lazyFlush; }
            set { _lazyFlush = value; }
        }
		
		/// <summary>
		/// Flush cached rows
		/// </summary>
		public void FlushCache()
		{
			if (_rows.ContainsKey(RowsKey())) _rows.Remove(RowsKey());
            _rowindex = 0;
		}

		/// <summary>
		/// Flush cached objects
		/// </summary>
		public void FlushObjectCache()
		{
			if (_objects.ContainsKey(_tableName)) _objects.Remove(_tableName);
		}

		/// <summary>
		/// Defragment
		/// </summary>
		public void Defragment()
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Defragment, _tableName);
				command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.Defragment, _tableName);
				RequestObject request = new RequestObject("DBCommand", command);
                HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Hot backup
		/// </summary>
		/// <param name="location">Location to create backup file</param>
		public void Backup(string location)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Backup, _tableName, location, 0, false);
				command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.Backup, _tableName, location, 0, false);
				RequestObject request = new RequestObject("DBCommand", command);
				HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Hot restore
		/// </summary>
		/// <param name="source">Server file system source backup file</param>
		/// <param name="destination">EWS file system destination restore file</param>
		public void Restore(string source, string destination)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Restore, _tableName, source, destination, Encoding.Default, false);
				command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.Restore, _tableName, source, destination, Encoding.Default, false);
				RequestObject request = new RequestObject("DBCommand", command);
				HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Current EWS instance which is set during retrieval
		/// </summary>
		public IInstallation CurrentInstallation
		{
			get
			{
				if ((_instance) == null) throw new NullReferenceException("No IInstallation interface for table");
				return _instance;
			}
		}

		/// <summary>
		/// All rows of the table.
		/// 
		/// When accessed through a pipe, the rows are cached to save some comms traffic.
		/// </summary>
		public List<Dictionary<String,Object>> Rows
		{
			get
			{
				if (_mode == TableModeEnum.Local)
				{
					DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Fill, _tableName, false);
					return (List<Dictionary<string, object>>) command.Request(_dsm);
				}
				else
				{
					if (!_rows.ContainsKey(RowsKey()))
					{
						DBCommand command = new DBCommand(DBCommandTypeEnum.Fill, _tableName, false);
						RequestObject request = new RequestObject("DBCommand", command);

						try
						{
							if (!_rows.ContainsKey(RowsKey())) _rows.Add(RowsKey(), (List<Dictionary<String, Object>>)HandleRequest(request.Serialize()));
						}
						catch
						{
						}
					}

					return _rows[RowsKey()];
				}
			}
		}

        /// <summary>
        /// Collection of objects cached for an individual EWS instance.
        /// </summary>
        public ArrayList Objects
        {
            get
            {
                lock (_objects)
                {
                    if ((_objects.ContainsKey(_tableName)) && (_objects[_tableName].ContainsKey(_instance.Id))) return _objects[_tableName][_instance.Id];
                    return null;                    
                }
            }
            set
            {
                lock (_objects)
                {
                    if (!_objects.ContainsKey(_tableName)) _objects.Add(_tableName, new Dictionary<int, ArrayList>());

                    if (!_objects[_tableName].ContainsKey(_instance.Id))
                        _objects[_tableName].Add(_instance.Id, value);
                    else
                        _objects[_tableName][_instance.Id] = value;
                }
            }
        }

		/// <summary>
		/// Return a single row from the table by ID.
		/// </summary>
		/// <param name="id">Identity</param>
		/// <returns>Dictionary containing column / values for a single row</returns>
		public Dictionary<String, Object> GetByID(Int32 id)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.GetById, _tableName, "PK", id, false);
				return (Dictionary<string, object>)command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.GetById, _tableName, "PK", id, false);
				RequestObject request = new RequestObject("DBCommand", command);
				return (Dictionary<string, object>)HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Return all rows where there is an indexed matching value.
		/// </summary>
		/// <param name="indexName">Name of indexed column</param>
		/// <param name="indexValue">Value to find within that column</param>
		/// <returns>Collection of dictionaries with column / values for multiple rows</returns>
		public List<Dictionary<String, Object>> GetByIndex(String indexName, Int16 indexValue)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexValue, false);
				return (List<Dictionary<string, object>>) command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexValue, false);
				RequestObject request = new RequestObject("DBCommand", command);
				return (List<Dictionary<string, object>>) HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Return all rows where there is an indexed matching value.
		/// </summary>
		/// <param name="indexName">Name of indexed column</param>
		/// <param name="indexValue">Value to find within that column</param>
		/// <returns>Collection of dictionaries with column / values for multiple rows</returns>
		public List<Dictionary<String, Object>> GetByIndex(String indexName, Int32 indexValue)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexValue, false);
				return (List<Dictionary<string, object>>)command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexValue, false);
				RequestObject request = new RequestObject("DBCommand", command);
				return (List<Dictionary<string, object>>)HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Return all rows where there is an indexed matching value.
		/// </summary>
		/// <param name="indexName">Name of indexed column</param>
		/// <param name="indexValue">Value to find within that column</param>
		/// <param name="encoding">Encoding type</param>
		/// <returns>Collection of dictionaries with column / values for multiple rows</returns>
		public List<Dictionary<String, Object>> GetByIndex(String indexName, String indexValue, Encoding encoding)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexValue, encoding, false);
				return (List<Dictionary<string, object>>) command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexValue, encoding, false);
				RequestObject request = new RequestObject("DBCommand", command);
				return (List<Dictionary<string, object>>) HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Return all rows where there are multi indexed matching values.
		/// </summary>
		/// <param name="indexName">Name of indexed column</param>
		/// <param name="indexes">List of indexed values to find within that column</param>
		/// <returns>Collection of dictionaries with column / values for multiple rows</returns>
		public List<Dictionary<String, Object>> GetByIndex(String indexName, List<DBIndexValueDefinition> indexes)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexes, false);
				return (List<Dictionary<string, object>>) command.Request(_dsm);
			}
			else
			{
				DBCommand command = new DBCommand(DBCommandTypeEnum.GetByIndex, _tableName, indexName, indexes, false);
				RequestObject request = new RequestObject("DBCommand", command);
				return (List<Dictionary<string, object>>) HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Add a row to the table.
		/// </summary>
		/// <param name="newRow">New row</param>
		/// <returns>Identity of the new row</returns>
		public Int32? AddRow(Dictionary<String, Object> newRow)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Insert, _tableName, newRow, _lazyFlush);
				return (Int32?) command.Request(_dsm);
			}
			else
			{
				if (_rows.ContainsKey(RowsKey())) _rows.Remove(RowsKey());
				DBCommand command = new DBCommand(DBCommandTypeEnum.Insert, this.Name, newRow, _lazyFlush);
				RequestObject request = new RequestObject("DBCommand", command);
				return (Int32?) HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Update a single row.
		/// </summary>
		/// <param name="id">The identity of the row to update</param>
		/// <param name="newRow">The new value</param>
		/// <returns>Indicates if the update was successful.</returns>
		public Boolean UpdateRow(Int32 id, Dictionary<String, Object> newRow)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Update, this.Name, "PK", id, newRow, _lazyFlush);
				return (bool) command.Request(_dsm);
			}
			else
			{
				if (_rows.ContainsKey(RowsKey())) _rows.Remove(RowsKey());
				DBCommand command = new DBCommand(DBCommandTypeEnum.Update, this.Name, "PK", id, newRow, _lazyFlush);
				RequestObject request = new RequestObject("DBCommand", command);
				return (Boolean) HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Update multiple rows with some indexing criteria.
		/// </summary>
		/// <param name="indexName">Name of the index, must be unique.</param>
		/// <param name="indexes">The index identities which relate to the rows to be changed.</param>
		/// <param name="newRow">The new row values.</param>
		/// <returns>Indicates if the update was successful.</returns>
		public Boolean UpdateRow(String indexName, List<DBIndexValueDefinition> indexes, Dictionary<String, Object> newRow)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Update, this.Name, indexName, indexes, newRow, _lazyFlush);
				return (bool) command.Request(_dsm);
			}
			else
			{
				if (_rows.ContainsKey(RowsKey())) _rows.Remove(RowsKey());
				DBCommand command = new DBCommand(DBCommandTypeEnum.Update, this.Name, indexName, indexes, newRow, _lazyFlush);
				RequestObject request = new RequestObject("DBCommand", command);
				return (Boolean) HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Delete a row.
		/// </summary>
		/// <param name="id">The identity of the row to delete</param>
		/// <returns>Indicates if the delete was successful.</returns>
		public Boolean DeleteRow(Int32 id)
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.Delete, this.Name, "PK", id, _lazyFlush);
				return (bool) command.Request(_dsm);
			}
			else
			{
				if (_rows.ContainsKey(RowsKey())) _rows.Remove(RowsKey());
				DBCommand command = new DBCommand(DBCommandTypeEnum.Delete, this.Name, "PK", id, _lazyFlush);
				RequestObject request = new RequestObject("DBCommand", command);
				return (bool) HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Delete all rows in a table.
		/// </summary>
		/// <returns>Indicates if the delete was successful.</returns>
		public Boolean DeleteAll()
		{
			if (_mode == TableModeEnum.Local)
			{
				DBCommandLocal command = new DBCommandLocal(DBCommandTypeEnum.DeleteAll, this.Name, _lazyFlush);
				return (bool)command.Request(_dsm);
			}
			else
			{
				if (_rows.ContainsKey(RowsKey())) _rows.Remove(RowsKey());
				DBCommand command = new DBCommand(DBCommandTypeEnum.DeleteAll, this.Name, _lazyFlush);
				RequestObject request = new RequestObject("DBCommand", command);
				return (bool)HandleRequest(request.Serialize());
			}
		}

		/// <summary>
		/// Iterate through the table, retrieving rows.
		/// </summary>
		/// <param name="readMax">Maximum number of rows to retrieve</param>
		/// <param name="rows">Rows retrieved (if any)</param>
		/// <returns>Indicates if any rows were retrieved.</returns>
		public Boolean ReadNext(Int32 readMax, out List<Dictionary<String,Object>> rows)
		{
			DBCommand command = new DBCommand(DBCommandTypeEnum.GetByRowNo, this.Name, _rowindex, readMax);
			rows = ReadRows(command);
			_rowindex += rows.Count;
			return rows.Count > 0;
		}

		/// <summary>
		/// Iterate through the table, retrieving rows depending on an index.
		/// </summary>
		/// <param name="indexName">Name of the index</param>
		/// <param name="indexValue">Value of the index</param>
		/// <param name="readMax">Maximum number of rows to retrieve</param>
		/// <param name="rows">Rows retrieved (if any)</param>
		/// <returns>Indicates if any rows were retrieved.</returns>
		public Boolean ReadNext(String indexName, Int32 indexValue, Int32 readMax, out List<Dictionary<String, Object>> rows)
		{
			DBCommand command = new DBCommand(DBCommandTypeEnum.GetByRowNoIndex, this.Name, indexName, indexValue, _rowindex, readMax);
			rows = ReadRows(command);
			_rowindex += rows.Count;
			return rows.Count > 0;
		}

		/// <summary>
		/// Iterate through the table, retrieving rows depending on multiple index values.
		/// </summary>
		/// <param name="indexName">Name of the index</param>
		/// <param name="indexes">List of the index values</param>
		/// <param name="readMax">Maximum number of rows to retrieve</param>
		/// <param name="rows">Rows retrieved (if any)</param>
		/// <returns>Indicates if any rows were retrieved.</returns>
		public Boolean ReadNext(String indexName, List<DBIndexValueDefinition> indexes, Int32 readMax, out List<Dictionary<String, Object>> rows)
		{
			DBCommand command = new DBCommand(DBCommandTypeEnum.GetByRowNoIndex, this.Name, indexName, indexes, _rowindex, readMax);
			rows = ReadRows(command);
			_rowindex += rows.Count;
			return rows.Count > 0;
		}

		/// <summary>
		/// Runs a row read in this process on a local table, or over the pipe otherwise.
		/// </summary>
		private List<Dictionary<string, object>> ReadRows(DBCommand command)
		{
			if (_mode == TableModeEnum.Local)
				return (List<Dictionary<string, object>>) ReturnObject.Deserialize(command.Request(_dsm, RequestFormattingTypeEnum.Binary)).Object;
			RequestObject request = new RequestObject("DBCommand", command);
			return (List<Dictionary<string, object>>) HandleRequest(request.Serialize());
		}

		internal Object HandleRequest(Byte[] buf)
		{
			IInterProcessConnection ipc = new ClientPipeConnection(_pipe, this.Computer.Name);
			try
			{
				ipc.Connect();
				ipc.WriteBytes(buf);

				try
				{
					ReturnObject ro = ReturnObject.Deserialize(ipc.ReadBytes(), RequestFormattingTypeEnum.Binary);
					if (ro.Result != ReturnResultEnum.Success) throw new DataAccessException((ro.Object as RequestErrorObject).ErrorMessage);
					return ro.Object;
				}
				catch (Exception e)
				{
                    throw new DataAccessException(e.Message);
				}
				finally
				{
					ipc.Close();
				}
			}
			finally
			{
				if (ipc != null) ipc.Dispose();
			}
		}

		/// <summary>
		/// Dispose a table instance.
		/// </summary>
		public void Dispose()
		{
		}
		
		private String RowsKey()
		{
			return (_computer == null ? null : _computer.Name) + "|" + _pipe + "|" + _tableName;
		}

		private static Dictionary<String, List<Dictionary<String, Object>>> _rows = new Dictionary<string, List<Dictionary<string, object>>>();
		private static Dictionary<String, Dictionary<int, ArrayList>> _objects = new Dictionary<string, Dictionary<int, ArrayList>>();
		private TableModeEnum _mode;
		private IComputer _computer;
		private String _pipe;
		private IInstallation _instance;
		private IDataSessionManager _dsm;
		private String _tableName;
		private int _rowindex = 0;
        private Boolean _lazyFlush;
    }
}
