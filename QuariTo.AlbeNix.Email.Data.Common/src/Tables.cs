/*
 * Maps two database tables to typed records and to XML. Global settings are name-keyed rows whose
 * Data column holds a binary-serialized object. Licensed-user proxies link an email address and a
 * proxy type to a licensed user within the current installation. Each table class turns raw rows
 * from its BaseTable parent into record objects, offers lookup, add, update and delete helpers,
 * and implements IXmlDataTableSerializable by reading request XML into records and writing a
 * Result element of serialized records back. The record classes implement IXmlSerializable
 * themselves, and each table creates its XmlDataRecordSerializer on first use and then reuses it.
 * A thin generic table class covers tables reached by name alone.
 */
using System;
using System.Xml;
using System.Web;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Exchange;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data;


namespace QuariTo.AlbeNix.Email.Data.Common
{
    #region Table GlobalSettings

    /// <summary>
    /// Exposes the GlobalSettings table as GlobalSetting records that are keyed in practice by
    /// name. UpdateSetting adds or overwrites a row by a case-insensitive name match, and every
    /// lookup scans the full list.
    /// </summary>
    [ Serializable ]
    public class TableGlobalSettings : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "GlobalSettings";
    
        /// <summary>
        /// Builds a fresh list from all rows on each access, so callers see current rows but pay
        /// for a full scan and a binary deserialization of each Data column every time. Type and
        /// Version come back as boxed shorts, and unboxing must name the exact stored type. Each is
        /// therefore cast to short, then int, then the enum; casting a boxed short straight to int
        /// would throw InvalidCastException.
        /// </summary>
        public List< IGlobalSetting > GlobalSettings
        {
            get
            {
                List< IGlobalSetting > glob_settings = new List< IGlobalSetting >();
    
                foreach ( Dictionary< string, object > row in  Rows )
                {
                    glob_settings.Add( new GlobalSetting( ( int ) row[ "GlobalSettingId" ],
                                                          (GlobalSettingTypeEnum) (int) (short) row[ "Type" ],
                                                          (string) row[ "Name" ],
                                                          (GlobalSettingVersionEnum) (int) (short) row[ "Version" ],
                                                          BinarySerialize.ToObject( (byte[]) row[ "Data" ] ),
                                                          new UserModification( new User( (string) row[ "LMUser" ] ),
                                                                                (DateTime) row[ "LMDate" ] ) ) );
                }
    
                return glob_settings;
            }
        }
    
        public TableGlobalSettings( IComputer computer, string pipe ) : base( computer, pipe, constTableName ) { }
    
        /// <summary>
        /// Only this constructor turns LazyFlush on; the pipe-based constructor keeps the BaseTable
        /// setting.
        /// </summary>
        public TableGlobalSettings( IComputer computer, IDataSessionManager dsm ) : base( computer, dsm, constTableName ) { LazyFlush = true; }
    
        /// <summary>
        /// Only widens the admin user to IUser and forwards.
        /// </summary>
        public IGlobalSetting UpdateSetting( IAdminUser user, GlobalSettingTypeEnum type, string name, GlobalSettingVersionEnum version, object data ) { return UpdateSetting( (IUser) user, type, name, version, data ); }
        /// <summary>
        /// Upserts by name. It adds a new row when no case-insensitive match exists; otherwise it
        /// updates the matched row by Id with every column, so Type, Version and even the casing of
        /// Name are overwritten. For example, updating "MailRoute" when "mailroute" is stored
        /// replaces the stored name with "MailRoute". The setting is then read back by name, so the
        /// returned record carries the Id and values as stored rather than the arguments.
        /// </summary>
        public IGlobalSetting UpdateSetting( IUser user, GlobalSettingTypeEnum type, string name, GlobalSettingVersionEnum version, object data )
        {
            IGlobalSetting curr_setting;
            Dictionary< string, object > row = new Dictionary< string, object >();
    
            curr_setting = GetGlobalSettingByName( name );
    
            row[ "Type" ]    = (short) type;
            row[ "Name" ]    = name;
            row[ "Version" ] = (short) version;
            // Data becomes a byte buffer here and is turned back into an object by the
            // GlobalSettings getter.
            row[ "Data" ]    = BinarySerialize.ToBuffer( data );
            // LMDate uses local time, and LMUser stores only the user's name; the getter rebuilds
            // a User from that name.
            row[ "LMDate" ]  = DateTime.Now;
            row[ "LMUser" ]  = user.Name;
    
            if ( curr_setting == null )
            {
                AddRow( row );
                curr_setting = GetGlobalSettingByName( name );
            }
            else
            {
                UpdateRow( curr_setting.Id, row );
                curr_setting = GetGlobalSettingByName( name );
            }
    
            return curr_setting;
        }
    
        /// <summary>
        /// Returns the first setting whose name equals the argument ignoring case, or null when
        /// none matches, including on an empty table.
        /// </summary>
        public IGlobalSetting GetGlobalSettingByName( string name )
        {
            foreach ( IGlobalSetting setting in GlobalSettings )
            {
                if ( String.Compare( setting.Name, name, true ) == 0 )
                    return setting;
            }
    
            return null;
        }
    
        /// <summary>
        /// Runs a linear scan by Id over a freshly built list and returns null when no setting has
        /// that Id.
        /// </summary>
        public IGlobalSetting GetGlobalSettingById( int id )
        {
            foreach ( IGlobalSetting setting in GlobalSettings )
            {
                if ( setting.Id == id )
                    return setting;
            }
    
            return null;
        }
    
        /// <summary>
        /// Deletes by the record's Id alone; no other field of the passed setting is checked.
        /// </summary>
        public bool DeleteGlobalSetting( IGlobalSetting setting ) { return DeleteRow( setting.Id ); }

        #region IXmlDataTableSerializable Members

        /// <summary>
        /// GetRowsXml resolves column names against this type, so a findColumn must be a public
        /// property name of GlobalSetting, such as Id or Name.
        /// </summary>
        private Type XmlSerializationType
        {
            get { return typeof( GlobalSetting ); }
        }

        /// <summary>
        /// Created on first use and reused for the lifetime of this table instance.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if ( _xmlSerializer == null )
                {
                    _xmlSerializer = new XmlDataRecordSerializer( XmlSerializationType );
                }
                return _xmlSerializer;
            }
        }
        private XmlDataRecordSerializer _xmlSerializer;

        /// <summary>
        /// Writes each requested setting from the table before deleting it, so the Result echoes
        /// the record as it was just before removal. The lookup must come first, because afterwards
        /// GetGlobalSettingById would find nothing. Only the Id of each incoming setting is used.
        /// </summary>
        public void DeleteRowsXml( XmlReader reader, XmlWriter writer )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( IGlobalSetting gs in DeserializeItems( reader ) )
                {
                    XmlSerializer.Serialize( chunkWriter, GetGlobalSettingById( gs.Id ) );
                    DeleteGlobalSetting( gs );
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 means every row; see the int overload.
        /// </summary>
        public void GetRowsXml( XmlWriter writer ) { GetRowsXml( writer, -1 ); }
        /// <summary>
        /// Filters by reflection: reads the named property from each setting and compares it with
        /// object.Equals, which needs the same runtime type as well as the same value. For
        /// findColumn "Id", a findValue of 5 matches Id 5, but 5L or "5" matches nothing. A
        /// findColumn that names no public property makes GetProperty return null, and the first
        /// GetValue then throws NullReferenceException. An empty table writes an empty Result
        /// without reaching that call.
        /// </summary>
        public void GetRowsXml( XmlWriter writer, string findColumn, object findValue )
        {
            PropertyInfo findProperty = XmlSerializationType.GetProperty( findColumn );
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( IGlobalSetting gs in GlobalSettings )
                {
                    if ( object.Equals( findProperty.GetValue( gs, null ), findValue ) )
                    {
                        XmlSerializer.Serialize( chunkWriter, gs );
                    }
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes every setting when id is -1, otherwise only the setting with that Id, leaving
        /// Result empty if no setting has it.
        /// </summary>
        public void GetRowsXml( XmlWriter writer, int id )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( IGlobalSetting gs in GlobalSettings )
                {
                    if ( id == -1 || gs.Id == id )
                    {
                        XmlSerializer.Serialize( writer, gs );
                    }
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Goes through UpdateSetting, so an incoming setting whose name already exists overwrites
        /// that row instead of adding a second one, and any Id in the request is ignored. Each
        /// written record is the one read back after the write.
        /// </summary>
        public void InsertRowsXml( XmlReader reader, XmlWriter writer, IUser user )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( IGlobalSetting gsX in DeserializeItems( reader ) )
                {
                    IGlobalSetting gs = UpdateSetting( user, gsX.Type, gsX.Name, gsX.Version, gsX.Data );

                    XmlSerializer.Serialize( writer, gs );
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Behaves exactly like InsertRowsXml: matching is by name, not by the request's Id, so a
        /// setting renamed in the request becomes a new row.
        /// </summary>
        public void UpdateRowsXml( XmlReader reader, XmlWriter writer, IUser user )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( IGlobalSetting gsX in DeserializeItems( reader ) )
                {
                    IGlobalSetting gs = UpdateSetting( user, gsX.Type, gsX.Name, gsX.Version, gsX.Data );

                    XmlSerializer.Serialize( writer, gs );
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Expects a wrapper element whose child elements, named like this table (the Name
        /// inherited from BaseTable), each hold one setting. Matching children go to the record
        /// serializer together with this table. Any other node is passed with Read, which steps
        /// into it rather than skipping its subtree. ReadEndElement then consumes the wrapper's
        /// closing tag. If the reader is not on an element after MoveToContent, the list comes back
        /// empty.
        /// </summary>
        private List< IGlobalSetting > DeserializeItems( XmlReader reader )
        {
            List< IGlobalSetting > items = new List< IGlobalSetting >();
            if ( reader.MoveToContent() == XmlNodeType.Element )
            {
                using ( XmlChunkReader chunkReader = new XmlChunkReader( reader ) )
                {
                    while ( chunkReader.MoveToContent() == XmlNodeType.Element )
                    {
                        if ( chunkReader.Name == Name )
                        {
                            items.Add( ( IGlobalSetting )
                                XmlSerializer.Deserialize( chunkReader, this ) );
                        }
                        else
                        {
                            chunkReader.Read();
                        }
                    }
                    chunkReader.ReadEndElement();
                }
            }

            return items;
        }
        #endregion

        #region GlobalSetting Class
        /// <summary>
        /// In-memory form of one GlobalSettings row. Its values are fixed at construction and
        /// change only through ReadXml. The three ITableRecord flags are plain stored booleans that
        /// nothing in this class sets.
        /// </summary>
        public class GlobalSetting : IGlobalSetting, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            private int                  _id;
            private GlobalSettingTypeEnum     _type;
            private string               _name;
            private GlobalSettingVersionEnum  _version;
            private object               _data;
            private IUserModification    _lastModified;

            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// Parameterless form used when a record is built from XML. Id -1 marks a record not
            /// taken from a row, and Data and LastModified stay null until ReadXml fills them.
            /// </summary>
            public GlobalSetting() : this( -1, GlobalSettingTypeEnum.Standard, "", GlobalSettingVersionEnum.AlbeNixEmail8, null, null ) { }

            public GlobalSetting( int id, GlobalSettingTypeEnum type, string name, GlobalSettingVersionEnum version, object data, IUserModification lastModified )
            {
                _id = id;
                _type = type;
                _name = name;
                _version = version;
                _data = data;
                _lastModified = lastModified;
            }

            public int Id { get { return _id; } }
            public GlobalSettingTypeEnum         Type { get { return _type; } }
            public string             Name { get { return _name; } }
            public GlobalSettingVersionEnum      Version { get { return _version; } }

            public object Data { get {return _data;} }
            #region IUserModification Members
            public IUserModification LastModified { get { return _lastModified; } }

            #endregion

            #region ITableRecord Members
            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
            #endregion

            #region IXmlSerializable Members

            /// <summary>
            /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
            /// </summary>
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return ( null );
            }

            /// <summary>
            /// Entry point used by XmlSerializer; forwards to the two-argument form with a null
            /// table.
            /// </summary>
            public void ReadXml( XmlReader reader )
            {
                ReadXml( reader, null );
            }

            /// <summary>
            /// Reads the child elements of the current element in any order, matching each by name.
            /// Unknown elements are skipped whole, and elements that never appear leave the
            /// constructor defaults. Type and Version are parsed from enum member names, so a value
            /// that names no member makes Enum.Parse throw ArgumentException.
            /// </summary>
            public void ReadXml( XmlReader reader, BaseTable table )
            {
                if ( reader.MoveToContent() == XmlNodeType.Element )
                {
                    using ( XmlChunkReader chunkReader = new XmlChunkReader( reader ) )
                    {
                        while ( chunkReader.MoveToContent() == XmlNodeType.Element )
                        {
                            switch ( chunkReader.Name )
                            {
                                case "Id":
                                    // XmlConvert parses independently of culture, matching the
                                    // XmlConvert.ToString used by WriteXml.
                                    _id = XmlConvert.ToInt32( chunkReader.ReadElementContentAsString() );
                                    break;
                                case "Type":
                                    _type = ( GlobalSettingTypeEnum ) Enum.Parse( typeof( GlobalSettingTypeEnum ), chunkReader.ReadElementContentAsString() );
                                    break;
                                case "Name":
                                    _name = chunkReader.ReadElementContentAsString();
                                    break;
                                case "Version":
                                    _version = ( GlobalSettingVersionEnum ) Enum.Parse( typeof( GlobalSettingVersionEnum ), chunkReader.ReadElementContentAsString() );
                                    break;
                                case "Data":
                                    throw ( new Exception( "NOT IMPLEMENTED" ) );
                                case "DataStr":
                                    // Restores Data as the plain string that WriteXml wrote into
                                    // DataStr.
                                    _data = chunkReader.ReadElementContentAsString();
                                    break;
                                case "DataObj":
                                    // DataObj holds base64 of the binary-serialized buffer. It is
                                    // decoded, then deserialized with
                                    // TableSettings.SettingDataBinder passed as the binder.
                                    _data = BinarySerialize.ToObject( Convert.FromBase64String( chunkReader.ReadElementContentAsString() ), new TableSettings.SettingDataBinder() );
                                    break;
                                case "LastModified":
                                    // ReadToDescendant moves inside LastModified to its
                                    // UserModification child, which a standard XmlSerializer
                                    // reads. ReadEndElement must then consume the closing tag of
                                    // LastModified so the loop resumes at the next sibling.
                                    // Without that child, _lastModified keeps its current value.
                                    if ( chunkReader.ReadToDescendant( "UserModification" ) )
                                    {
                                        _lastModified = ( IUserModification ) new XmlSerializer( typeof( UserModification ) ).Deserialize( chunkReader );
                                    }
                                    chunkReader.ReadEndElement();
                                    break;
                                default:
                                    chunkReader.Skip();
                                    break;
                            }
                        }
                        chunkReader.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes Id, Type, Name and Version as child elements, with Type and Version as enum
            /// member names so ReadXml can parse them back. Data takes one of three forms, checked
            /// in this order: an IXmlSerializable object goes in a Data element with a type
            /// attribute, a string goes in DataStr, and any other non-null object goes in DataObj
            /// as base64. For example, "abc" writes &lt;DataStr&gt;abc&lt;/DataStr&gt;, while null
            /// writes no data element. LastModified is written every time, wrapped in its own
            /// element.
            /// </summary>
            public void WriteXml( XmlWriter writer )
            {
                using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
                {
                    chunkWriter.WriteElementString( "Id", XmlConvert.ToString( Id ) );
                    chunkWriter.WriteElementString( "Type", Type.ToString() );
                    chunkWriter.WriteElementString( "Name", Name );
                    chunkWriter.WriteElementString( "Version", Version.ToString() );
                    if ( Data is IXmlSerializable )
                    {
                        chunkWriter.WriteStartElement( "Data" );
                        chunkWriter.WriteAttributeString( "type", Data.GetType().ToString() );
                        new XmlSerializer( Data.GetType() ).Serialize( chunkWriter, Data );
                        chunkWriter.WriteEndElement();
                    }
                    else if ( Data is string )
                    {
                        chunkWriter.WriteElementString( "DataStr", ( string ) Data );
                    }
                    else if ( Data != null )
                    {
                        chunkWriter.WriteElementString( "DataObj", Convert.ToBase64String( BinarySerialize.ToBuffer( Data ) ) );
                    }
                    chunkWriter.WriteStartElement( "LastModified" );
                    new XmlSerializer( typeof( UserModification ) ).Serialize( chunkWriter, LastModified );
                    chunkWriter.WriteEndElement();
                }
            }
            #endregion
        }
        #endregion
    }

    #endregion

    #region Table LicensedUserProxies

    /// <summary>
    /// Exposes the LicensedUserProxy table, where each row links a licensed user of an installation
    /// to an extra email address with a proxy type. A row becomes a record only when its
    /// LicensedUserId resolves through TableLicensedUser. Unresolved rows are left out of lists,
    /// and single lookups return null for them.
    /// </summary>
    [ Serializable ]
    public class TableLicensedUserProxy : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "LicensedUserProxy";

        /// <summary>
        /// Reads every row and resolves each row's user with a TableLicensedUser opened on this
        /// table, dropping rows whose lookup returns null. This runs one user lookup per row, and
        /// the helper table is disposed after the loop.
        /// </summary>
        public List< ILicensedUserProxy > AllLicensedUserProxies
        {
            get
            {
                List< ILicensedUserProxy > lupList = new List< ILicensedUserProxy >();

                using ( TableLicensedUser tableLicUser = new TableLicensedUser( this ) )
                {
                    foreach ( Dictionary< string, object > row in Rows )
                    {
                        ILicensedUser user = tableLicUser.GetLicensedUserByID( ( int ) row[ "LicensedUserId" ] );

                        if ( user != null )
                            lupList.Add( ToObject( user, row ) );
                    }
                }

                return lupList;
            }
        }

        #region Constructors

        public TableLicensedUserProxy( IInstallation installation, string pipe ) : base( installation, pipe, constTableName ) { }
        public TableLicensedUserProxy( BaseTable bt ) : base( bt, constTableName ) { }
        public TableLicensedUserProxy( IInstallation installation, IDataSessionManager dsm ) : base( installation, dsm, constTableName ) { }

        #endregion

        #region Add/Delete/Update

        public int? AddLicensedUserProxy( IAdminUser user, ILicensedUser licuser, UserProxyTypeEnum type, string emailAddress ) { return AddLicensedUserProxy( (IUser) user, licuser, type, emailAddress ); }
        /// <summary>
        /// Adds a row scoped to the current installation. The proxy type is stored as a short, so
        /// ToObject's cast chain can unbox it. Returns AddRow's nullable result unchanged.
        /// </summary>
        public int? AddLicensedUserProxy( IUser user, ILicensedUser licuser, UserProxyTypeEnum type, string emailAddress )
        {
            Dictionary< string, object > row = new Dictionary< string, object >();

            row[ "InstallationId" ] = CurrentInstallation.Id;
            row[ "LicensedUserId" ] = licuser.Id;
            row[ "Type" ] = ( short ) type;
            row[ "Email" ] = emailAddress;

            return AddRow( row );
        }

        public bool UpdateLicensedUserProxy( IAdminUser user, ILicensedUserProxy lup ) { return UpdateLicensedUserProxy( (IUser) user, lup ); }
        /// <summary>
        /// Writes only the Email column, so the stored Type, user and installation stay as they
        /// were, whatever the passed record holds.
        /// </summary>
        public bool UpdateLicensedUserProxy( IUser user, ILicensedUserProxy lup )
        {
            Dictionary< string, object > row = new Dictionary< string, object >();

            row[ "Email" ] = lup.EmailAddress;

            return UpdateRow( lup.Id, row );
        }

        public bool LicensedUserProxyExists( ILicensedUser lu, string emailAddress )
        {
            foreach ( ILicensedUserProxy lup in LicensedUserProxies( lu ) )
            {
                if ( String.Compare( lup.EmailAddress, emailAddress, true ) == 0 )
                    return true;
            }

            return false;
        }

        public bool DeleteLicensedUserProxy( ILicensedUserProxy licUser ) { return DeleteRow( licUser.Id ); }

        /// <summary>
        /// Deletes each proxy of the user in the current installation one at a time. Individual
        /// DeleteRow results are not checked, and the method returns true even when nothing was
        /// deleted.
        /// </summary>
        public bool DeleteAllLicensedUserProxy( ILicensedUser lu )
        {
            foreach ( ILicensedUserProxy lup in LicensedUserProxies( lu ) )
            {
                DeleteLicensedUserProxy( lup ); 
            }

            return true;
        }
        #endregion

        #region Class FindLicensedUserProxy

        /// <summary>
        /// Wraps a target record so its Id comparison can be passed to List&lt;T&gt;.Find and
        /// similar methods as a Predicate; records match on Id alone.
        /// </summary>
        public class FindLicensedUserProxy
        {
            private ILicensedUserProxy _findUser;

            public FindLicensedUserProxy( ILicensedUserProxy findUser ) { _findUser = findUser; }
            public bool FindLicensedUserProxyPredicate( ILicensedUserProxy f ) { return f.Id == _findUser.Id; }
        }
        #endregion

        #region FindLicensedUser*

        /// <summary>
        /// Returns null both when no row has the Id and when the row's LicensedUserId does not
        /// resolve to a licensed user.
        /// </summary>
        public ILicensedUserProxy GetLicensedUserProxyById( int id )
        {
            Dictionary< string, object > row = GetByID( id );
            if ( row != null )
            {
                using ( TableLicensedUser tableLicUser = new TableLicensedUser( this ) )
                {
                    ILicensedUser user = tableLicUser.GetLicensedUserByID( ( int ) row[ "LicensedUserId" ] );

                    if ( user != null )
                        return ( ToObject( user, row ) );
                }
            }

            return null;   
        }

        /// <summary>
        /// Looks up through the INSTALLATION_EMAIL index, keyed by the current installation's Id
        /// and the address encoded as Unicode. Only the first matching row is used, and further
        /// rows with the same key are ignored. Returns null when no row matches or the row's user
        /// cannot be resolved.
        /// </summary>
        public ILicensedUserProxy GetLicensedUserProxyByEmail( string emailAddress )
        {
            List< DBIndexValueDefinition > idx = new List< DBIndexValueDefinition >();
    
            idx.Add( new DBIndexValueDefinition( typeof( int ), CurrentInstallation.Id ) );
            idx.Add( new DBIndexValueDefinition( typeof( string ), emailAddress, Encoding.Unicode ) );
    
            List< Dictionary< string, object > > rowsByEmail = GetByIndex( "INSTALLATION_EMAIL", idx );
            if ( rowsByEmail.Count > 0 )
            {
                using ( TableLicensedUser tableLicUser = new TableLicensedUser( this ) )
                {
                    ILicensedUser user = tableLicUser.GetLicensedUserByID( ( int ) rowsByEmail[ 0 ][ "LicensedUserId" ] );

                    if ( user != null )
                        return ( ToObject( user, rowsByEmail[ 0 ] ) );
                }
            }

            return null;
        }

        #endregion

        #region LicensedUserProxies (Generic)

        /// <summary>
        /// Uses the INSTALLATION_USER index, keyed by installation Id and the user's Id. The passed
        /// user object is attached to every record without a fresh lookup. An empty list comes back
        /// when the user has no proxies.
        /// </summary>
        public List< ILicensedUserProxy > LicensedUserProxies( ILicensedUser lu )
        {
            List< ILicensedUserProxy > lupList = new List< ILicensedUserProxy >();
            List< DBIndexValueDefinition > idx = new List< DBIndexValueDefinition >();
    
            idx.Add( new DBIndexValueDefinition( typeof( int ), CurrentInstallation.Id ) );
            idx.Add( new DBIndexValueDefinition( typeof( int ), lu.Id ) );
    
            List< Dictionary< string, object > > rows = GetByIndex( "INSTALLATION_USER", idx );
            foreach ( Dictionary< string, object > row in rows )
            {
                lupList.Add( this.ToObject( lu, row ) );
            }

            return lupList;
        }

        /// <summary>
        /// Type is stored as a short, so it is unboxed as short before being widened to int and
        /// cast to the enum; unboxing straight to int would throw InvalidCastException.
        /// </summary>
        private ILicensedUserProxy ToObject( ILicensedUser lu, Dictionary< string, object > row )
        {
            return( new LicensedUserProxy( CurrentInstallation,
                                           ( int ) row[ "LicensedUserProxyId" ],
                                           lu,
                                           ( UserProxyTypeEnum ) ( int ) ( short ) row[ "Type" ],
                                           (string) row[ "Email" ] ) );
        }
        #endregion

        #region Class LicensedUserProxy

        /// <summary>
        /// Record for one proxy row. Only EmailAddress is settable, which fits
        /// UpdateLicensedUserProxy writing only the Email column.
        /// </summary>
        public class LicensedUserProxy : ILicensedUserProxy, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            private IInstallation _installation;
            private ILicensedUser _user;
            private UserProxyTypeEnum _type;
            private string _emailAddress;
            private int _id;

            /// <summary>
            /// Used for XML deserialization: Installation and User start null and Id starts at -1
            /// until ReadXml sets them.
            /// </summary>
            public LicensedUserProxy() : this( null, -1, null, UserProxyTypeEnum.Normal, "" ) { }

            public LicensedUserProxy( IInstallation installation, int id, ILicensedUser user, UserProxyTypeEnum type, string emailAddress )
            {
                _installation = installation;
                _id = id;
                _user = user;
                _type = type;
                _emailAddress = emailAddress;
            }

            public IInstallation Installation { get { return _installation; } }
            public ILicensedUser User { get { return _user; } }
            public int Id { get { return _id; } }
            public UserProxyTypeEnum Type { get { return _type; } }
            public string EmailAddress { get { return _emailAddress; } set { _emailAddress = value; } }

            #region ITableRecord Members
            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
            #endregion
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            #region IXmlSerializable Members

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return ( null );
            }

            public void ReadXml( XmlReader reader )
            {
                ReadXml( reader, null );
            }

            /// <summary>
            /// Reads child elements by name in any order. InstallationId and UserId arrive as ids
            /// and become objects only when a table is given. TableInstallation is opened from the
            /// table's Computer and Pipe, and TableLicensedUser from the table itself. Without a
            /// table, the content is still read so the reader advances, and the references keep
            /// their current values.
            /// </summary>
            public void ReadXml( XmlReader reader, BaseTable table )
            {
                if ( reader.MoveToContent() == XmlNodeType.Element )
                {
                    using ( XmlChunkReader chunkReader = new XmlChunkReader( reader ) )
                    {
                        while ( chunkReader.MoveToContent() == XmlNodeType.Element )
                        {
                            switch ( chunkReader.Name )
                            {
                                case "InstallationId":
                                    if ( table != null )
                                    {
                                        using ( TableInstallation ti = new TableInstallation( table.Computer, table.Pipe ) )
                                        {
                                            _installation = ti.GetInstallationByID( XmlConvert.ToInt32( chunkReader.ReadElementContentAsString() ) );
                                        }
                                    }
                                    else
                                    {
                                        chunkReader.ReadElementContentAsString();
                                    }
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32( chunkReader.ReadElementContentAsString() );
                                    break;
                                case "UserId":
                                    if ( table != null )
                                    {
                                        using ( TableLicensedUser tlu = new TableLicensedUser( table ) )
                                        {
                                            _user = tlu.GetLicensedUserByID( XmlConvert.ToInt32( chunkReader.ReadElementContentAsString() ) );
                                        }
                                    }
                                    else
                                    {
                                        chunkReader.ReadElementContentAsString();
                                    }
                                    break;
                                case "Type":
                                    // Parsed from the member name that WriteXml writes; an unknown
                                    // name makes Enum.Parse throw ArgumentException.
                                    _type = ( UserProxyTypeEnum ) Enum.Parse( typeof( UserProxyTypeEnum ), chunkReader.ReadElementContentAsString() );
                                    break;
                                case "EmailAddress":
                                    _emailAddress = chunkReader.ReadElementContentAsString();
                                    break;
                                    
                                default:
                                    chunkReader.Skip();
                                    break;
                            }
                        }
                        chunkReader.ReadEndElement();
                    }
                }
            }
    
            /// <summary>
            /// Writes the installation and user as ids, which ReadXml turns back into objects only
            /// when given a table. Installation and User must be set: a record from the
            /// parameterless constructor that never received them throws NullReferenceException
            /// here.
            /// </summary>
            public void WriteXml( XmlWriter writer )
            {
                using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
                {
                    chunkWriter.WriteElementString( "InstallationId", XmlConvert.ToString( _installation.Id ) );
                    chunkWriter.WriteElementString( "Id", XmlConvert.ToString( Id ) );
                    chunkWriter.WriteElementString( "UserId", XmlConvert.ToString( User.Id ) );
                    chunkWriter.WriteElementString( "Type", Type.ToString() );
                    chunkWriter.WriteElementString( "EmailAddress", EmailAddress );
                }
            }

            #endregion
        }
        #endregion

        #region XmlSerialization
        private Type XmlSerializationType
        {
            get { return typeof( LicensedUserProxy ); }
        }

        /// <summary>
        /// Created on first use and kept for the lifetime of this table instance.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if ( _xmlSerializer == null )
                {
                    _xmlSerializer = new XmlDataRecordSerializer( XmlSerializationType );
                }
                return _xmlSerializer;
            }
        }
        private XmlDataRecordSerializer _xmlSerializer;

        /// <summary>
        /// Fetches and writes each requested proxy before deleting it, so the Result shows the
        /// stored record as it was; after DeleteLicensedUserProxy the lookup would return null.
        /// Deletion is by Id only.
        /// </summary>
        public void DeleteRowsXml( XmlReader reader, XmlWriter writer )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( ILicensedUserProxy lup in DeserializeItems( reader ) )
                {
                    XmlSerializer.Serialize( chunkWriter, GetLicensedUserProxyById( lup.Id ) );
                    DeleteLicensedUserProxy( lup );
                }
                chunkWriter.WriteEndElement();
            }
        }

        public void GetRowsXml( XmlWriter writer ) { GetRowsXml( writer, -1 ); }
        /// <summary>
        /// Applies the same reflection filter as the GlobalSettings table, over the public
        /// properties of LicensedUserProxy. object.Equals requires matching runtime types, and for
        /// "EmailAddress" the match is case-sensitive, unlike LicensedUserProxyExists. Only proxies
        /// whose user resolves are considered.
        /// </summary>
        public void GetRowsXml( XmlWriter writer, string findColumn, object findValue )
        {
            PropertyInfo findProperty = XmlSerializationType.GetProperty( findColumn );
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( ILicensedUserProxy lup in AllLicensedUserProxies )
                {
                    if ( object.Equals( findProperty.GetValue( lup, null ), findValue ) )
                    {
                        XmlSerializer.Serialize( chunkWriter, lup );
                    }
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 writes every proxy whose user resolves; any other id writes at most the one
        /// with that Id.
        /// </summary>
        public void GetRowsXml( XmlWriter writer, int id )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( ILicensedUserProxy lup in AllLicensedUserProxies )
                {
                    if ( id == -1 || lup.Id == id )
                    {
                        XmlSerializer.Serialize( writer, lup );
                    }
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Adds each incoming proxy for the user resolved while reading it, which works because
        /// DeserializeItems passes this table to the reader. A null AddRow result makes .Value
        /// throw InvalidOperationException, which stops the loop after the rows already added.
        /// </summary>
        public void InsertRowsXml( XmlReader reader, XmlWriter writer, IUser user )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                int id;
                foreach ( ILicensedUserProxy lupX in DeserializeItems( reader ) )
                {
                    id = AddLicensedUserProxy( user, lupX.User, lupX.Type, lupX.EmailAddress ).Value;
                    // Since this was created via XmlDataReader, we have to find the
                    // actual object in order to get a complete copy, so the return XML
                    // includes the Xml tags for IDataSerializable objects
                    XmlSerializer.Serialize( writer, GetLicensedUserProxyById( id ) );
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// The incoming Id selects the row, and only its email changes.
        /// </summary>
        public void UpdateRowsXml( XmlReader reader, XmlWriter writer, IUser user )
        {
            using ( XmlChunkWriter chunkWriter = new XmlChunkWriter( writer ) )
            {
                chunkWriter.WriteStartElement( "Result" );
                foreach ( ILicensedUserProxy lupX in DeserializeItems( reader ) )
                {
                    UpdateLicensedUserProxy( user, lupX );

                    // Since this was created via XmlDataReader, we have to find the
                    // actual object in order to get a complete copy, so the return XML
                    // includes the Xml tags for IDataSerializable objects
                    XmlSerializer.Serialize( writer, GetLicensedUserProxyById( lupX.Id ) );
                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Uses the same wrapper layout as the GlobalSettings reader. Children named like this
        /// table become records, read with this table passed so installation and user ids resolve.
        /// Other nodes are stepped over with Read, and a reader not on an element yields an empty
        /// list.
        /// </summary>
        private List< ILicensedUserProxy > DeserializeItems( XmlReader reader )
        {
            List< ILicensedUserProxy > items = new List< ILicensedUserProxy >();
            if ( reader.MoveToContent() == XmlNodeType.Element )
            {
                using ( XmlChunkReader chunkReader = new XmlChunkReader( reader ) )
                {
                    while ( chunkReader.MoveToContent() == XmlNodeType.Element )
                    {
                        if ( chunkReader.Name == Name )
                        {
                            items.Add( ( ILicensedUserProxy ) ( object )
                                XmlSerializer.Deserialize( chunkReader, this ) );
                        }
                        else
                        {
                            chunkReader.Read();
                        }
                    }
                    chunkReader.ReadEndElement();
                }
            }

            return items;
        }
        #endregion
    }
    #endregion

    #region TableGeneric

    /// <summary>
    /// Table reached by a caller-supplied name, with only the BaseTable behaviour and no typed
    /// records.
    /// </summary>
    [ Serializable ]
    public class TableGeneric : BaseTable
    {
        #region Constructors

        public TableGeneric( IInstallation installation, string pipe, string tableName ) : base( installation, pipe, tableName ) { }

        #endregion
    }
    #endregion

}
