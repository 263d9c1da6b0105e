/*
 * Keeps an in-memory index of the .eml messages stored in monitoring folders on disk, and acts on
 * those messages both from a background worker and from remote callers. Init takes every
 * installation with an anti-spam or mail-tools license, loads each of its folders' .eml files into
 * _items (keyed by folder id, then by item Guid) and starts MonitorThread, which on each pass runs
 * due folder actions, writes notifications and auto-delivers items. Remote callers count, list,
 * search, sort and page the same items. Deliver, DeliverCopy, Move and Delete change the .eml, .pp
 * and .cache files that share a message's base name, write an ACTION element into the .pp XML and
 * append a row to a daily audit log. No lock guards _items, so readers snapshot keys or retry an
 * enumeration, and most skip items whose Status is not Active.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.ActiveDirectory;
using QuariTo.Registry;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Engine.Users;
using QuariTo.AlbeNix.Email.History;

using QuariTo.MergeFields;

namespace QuariTo.AlbeNix.Email.Monitoring.Folders
{
	/// <summary>
	/// Derives from MarshalByRefObject and is used through remoting, so its public methods can run
	/// on caller threads while MonitorThread walks the same dictionaries.
	/// </summary>
	public class MonitoringFolderItems : MarshalByRefObject , IMonitoringFolderItems , IWebManagerFunctions , IWebManagerFilterOperations , IRemoteObjectShutdown
	{
		/// <summary>
		/// Describes this machine from application settings: product type, name and remote port.
		/// Its ProductType, together with _msversion, selects the parsers, notification message
		/// types and file paths used throughout the class.
		/// </summary>
		private IComputer _localComputer = null;

		Log _log = null;
		IDataSessionManager _dsm = null;

		/// <summary>
		/// Derived from the product type in the constructor. Deliver and DeliverCopy switch on it
		/// to choose output file names, and any value they do not list falls into the default
		/// branch.
		/// </summary>
		MailServerVersionEnum _msversion = MailServerVersionEnum.Unknown;

		/// <summary>
		/// Run flag for the worker. Init sets it to Started before starting the thread, and
		/// Shutdown and Reload set it to Stopping. MonitorThread tests it after each installation
		/// and once a second while idle, and leaves its loop when the value is not Started.
		/// </summary>
		MonitorignFolderStateEnum _state = MonitorignFolderStateEnum.Stopping;

		/// <summary>
		/// The thread running MonitorThread. Each Init replaces it, which is why Reload joins or
		/// aborts the old thread before calling Init.
		/// </summary>
		Thread _workerThread = null;

		/// <summary>
		/// Parser assembly loaded in Init. Both GetMonitoringEmailMessage overloads look up their
		/// parser type and method in it by reflection.
		/// </summary>
		Assembly _mpa = null;

		/// <summary>
		/// Installations that passed the license check in Init. Every lookup by installation id
		/// searches this list through FindInstallation, so an installation without either license
		/// is treated as not found everywhere.
		/// </summary>
		List<IInstallation> _instances = null;
		/// <summary>
		/// Every method here uses the monitoring folder id as the outer key (AddItem, ItemCount,
		/// Items, Deliver). The inner map holds that folder's items by Guid. An item marked Deleted
		/// stays in its map until removed, and readers filter it out by Status.
		/// </summary>
		IDictionary<int /*installation id*/ , IDictionary< Guid /*mfi.guid*/ , IMonitoringFolderItem >> _items = null;
		/// <summary>
		/// Folder definitions loaded by Init, by folder id. AddItem needs a folder here to build a
		/// new item, so for any other folder an item can only come from an existing .cache file.
		/// </summary>
		IDictionary< int /*monitoring folder id*/ , IMonitoringFolder > _folders = null;
		/// <summary>
		/// Holds keys of the form installationId_folderId. Init adds one for each folder it loads
		/// without error, and HasInited checks membership.
		/// </summary>
		List<string> _pendingLoading = new List<string>();

		/// <summary>
		/// Builds the local computer description from settings and ends by calling Init, so
		/// constructing the object loads every folder from disk and starts the worker thread.
		/// Enum.Parse throws when ProductTypeName is not a ProductTypeEnum member, and the object
		/// is then never built.
		/// </summary>
		public MonitoringFolderItems( Log log , IDataSessionManager dsm )
		{
			_log = log;
			_dsm = dsm;

			_instances = null;
			_items = null;
			_folders = null;

			_mpa = null;

			_localComputer = new Computer( (ProductTypeEnum) Enum.Parse( typeof( ProductTypeEnum ) , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName ) , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.LocalComputerName , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.RemotePort );
			_msversion = ProductInformation.GetMailServerVersion( _localComputer.ProductType );

			Init();
		}

		/// <summary>
		/// Returning null gives this remoting object an unlimited lease, so the remoting runtime
		/// does not disconnect it after a period without calls.
		/// </summary>
		public override object InitializeLifetimeService()
		{
		    return null;
		}

		/// <summary>
		/// Does nothing. A call that returns without a remoting error only shows that the caller
		/// can reach this object.
		/// </summary>
		public void VerifyConnection()
		{
    }

		/// <summary>
		/// Asks the worker to stop by setting _state, then waits up to 30 seconds for it to finish
		/// its current installation or leave its idle wait. Past that the thread is aborted. The
		/// dictionaries and loaded items are left as they are.
		/// </summary>
		public void Shutdown()
		{
			_state = MonitorignFolderStateEnum.Stopping;

			if ( !_workerThread.Join( new TimeSpan( 0 , 0 , 30 ) ) )
			{
				_log.Warn( "Timeout while waiting for thread to stop during Reload, killing it." );
				_workerThread.Abort();
			}
		}

		/// <summary>
		/// Rebuilds the shared state from the database and disk, then starts a new worker. New
		/// _items and _folders dictionaries are assigned before loading begins, so readers see them
		/// filling up. _instances is swapped in only once every installation has been scanned.
		/// </summary>
		private void Init()
		{
			_log.DebugFormat( "Loading message parser ({0})" , _msversion );

			// Loaded once per Init. Every later reflection call in GetMonitoringEmailMessage
			// depends on this assembly.
			_mpa = EmailMessageParserLoader.LoadMessageParserAssembly( _localComputer.ProductType , _msversion );

			_items = new Dictionary<int , IDictionary<Guid , IMonitoringFolderItem>>();
			_folders = new Dictionary<int , IMonitoringFolder>();

			List<IInstallation> instances = new List<IInstallation>();

			// Every installation on this computer is checked. Only those with an anti-spam or
			// mail-tools license are kept and have their folders loaded; the others are absent
			// from _instances.
			using ( TableInstallation ti = new TableInstallation( _localComputer , _dsm ) )
			{
				foreach ( IInstallation installation in ti.Installations )
				{
					using ( TableLicense tlic = new TableLicense( installation , _dsm ) )
					{
						if ( tlic.HasAntiSpamLicense || tlic.HasMailToolsLicense )
						{
							instances.Add( installation );

							using ( TableMonitoringFolder tmf = new TableMonitoringFolder( installation , _dsm ) )
							{
								tmf.FlushCache(); // not required but default behavior since version 5

								foreach ( IMonitoringFolder folder in tmf.MonitoringFolders )
								{
									_log.InfoFormat( "Loading folder '{0}'..." , folder.Name );

									// The stopwatch only supplies the lap time written to the log
									// once the folder's files are loaded.
									using ( StopWatch sw = new StopWatch() )
                  {
										// Each folder loads inside its own try block. An
										// unreadable path or a duplicate folder id is logged as a
										// failure for that folder, and the remaining folders still
										// load.
										try
										{
											// A missing folder directory is created, so GetFiles
											// below has something to list and later moves into
											// this folder have a target directory.
											if ( !Directory.Exists( folder.Path ) )
												Directory.CreateDirectory( folder.Path );

											// Dictionary.Add throws when the id is already
											// present, for example the same folder id in two
											// installations. The catch then takes over before any
											// of this folder's files are read.
											_folders.Add( folder.Id , folder );

											// Only *.eml files directly in the folder are indexed.
											// The .pp and .cache files are always reached by
											// applying Path.ChangeExtension to the .eml name.
											string[] emlFileNames = Directory.GetFiles( folder.Path , "*.eml" );

											// Each file is offered a new random Guid, but AddItem
											// prefers the item stored in a matching .cache file. A
											// cached item therefore keeps its stored Guid across
											// restarts, while an uncached file gets a different
											// Guid on every Init.
											foreach ( string emlFileName in emlFileNames )
												AddItem( installation.Id , folder.Id , emlFileName , Guid.NewGuid() );

											_log.InfoFormat( "Folder '{0}' loaded in {1} seconds" , folder.Name , sw.LapTime.TotalSeconds );

											// Added only after the folder and all its files
											// loaded, so a folder that threw gets no key here.
											_pendingLoading.Add( PendingKey( installation.Id , folder.Id ) );
										}
										catch ( Exception exc )
										{
											_log.Error( string.Format( "Failed to load folder '{0}'" , folder.Name ) , exc );
										}
									}
								}
							}
						}
					}
				}
			}

			// Assigned only after the scan, so lookups by installation id keep using the previous
			// list during a Reload until this point.
			_instances = instances;

			// Has to be Started before the thread starts: with any other value, MonitorThread's
			// do-while leaves after the first installation of its first pass.
			_state = MonitorignFolderStateEnum.Started;

			_workerThread = new Thread( new ThreadStart( MonitorThread ) );
			_workerThread.Name = "MONITORING_FOLDERS";
			// Lowest priority makes the periodic scan yield CPU to the threads serving remote
			// calls.
			_workerThread.Priority = ThreadPriority.Lowest;
			_workerThread.Start();

			_log.Info( "Monitoring folder service Inited" );
		}

		/// <summary>
		/// Builds the _pendingLoading key by joining the two ids with an underscore; installation 3
		/// and folder 7 give "3_7".
		/// </summary>
		private string PendingKey( int installationId , int monitoringFolderId )
		{
			return string.Format( "{0}_{1}" , installationId , monitoringFolderId );
		}

		/// <summary>
		/// Looks up the same key that Init adds to _pendingLoading for each folder it loaded, and
		/// returns the negation of that lookup.
		/// </summary>
		public bool HasInited( int installationId , int monitoringFolderId )
		{
			return !_pendingLoading.Contains( PendingKey( installationId , monitoringFolderId ) );
		}

		/// <summary>
		/// Stops the worker in the same way as Shutdown, except that a failure to abort is logged
		/// and ignored. It then calls Init to reread installations, folders and files. Every item
		/// is rebuilt from disk, so a file without a .cache file comes back under a new Guid and
		/// callers holding old Guids get NotFound.
		/// </summary>
		public void Reload()
		{
			_state = MonitorignFolderStateEnum.Stopping;

			if ( !_workerThread.Join( new TimeSpan( 0 , 0 , 30 ) ) )
			{
				_log.Warn( "Timeout while waiting for thread to stop during Reload, killing it." );
				try
				{
					_workerThread.Abort();
				}
				catch
				{
					_log.Warn( "Failed to kill thread, ignoring..." );
				}
			}
			
			Init();
		}

		/// <summary>
		/// Used by Init and Move for files already on disk. The null arguments mean that a newly
		/// built item gets no sender, recipients or auto-delivery settings from the caller.
		/// </summary>
		public bool AddItem( int installationId , int monitoringFolderId , string emlFileName , Guid guid )
		{
			return AddItem( installationId , monitoringFolderId , null , null , null , emlFileName , guid );
		}

		/// <summary>
		/// Adds an item for a file to the folder's map, or replaces the item already there. A
		/// missing .eml adds nothing yet still returns true. False means an exception, such as an
		/// unknown folder id, which is logged with the file name. When a .cache file can be read,
		/// its item wins and the sender, recipients and autoDeliver arguments are not applied,
		/// which is why the fork branches delete the .cache before re-adding.
		/// </summary>
		public bool AddItem( int installationId , int monitoringFolderId , IEmailAddress sender , IRecipientList recipients , IMonitoringFolderItemAutoDeliver autoDeliver , string emlFileName , Guid guid )
		{
			try
			{
				// Two threads can both find the key missing. The second Add then throws, and the
				// empty catch keeps the map created by the first.
				if ( !_items.ContainsKey( monitoringFolderId ) )
				{
						try { _items.Add( monitoringFolderId , new Dictionary<Guid , IMonitoringFolderItem>() ); }
						catch { /*yes were aware of threadding prob*/ }
				}

				IMonitoringFolderItem item = null;
				if ( File.Exists( emlFileName ) )
				{
					// A cache that fails to deserialize is only logged. item stays null, so the
					// item is rebuilt from the .eml below.
					if ( File.Exists( Path.ChangeExtension( emlFileName , ".cache" ) ) )
					{
						try { item = GetFromCache( emlFileName ); }
						catch { _log.WarnFormat( "Invalid cache entry for {0}. Reloading..." , emlFileName ); }
					}

					if ( item == null )
					{
						// Only folders registered by Init can produce new items. This exception is
						// caught at the end of the method and becomes a false return.
						if ( !_folders.ContainsKey( monitoringFolderId ) ) throw new Exception( string.Format( "Monitoring folder id:{0} not found." , monitoringFolderId ) );
						IMonitoringFolder mf = _folders[ monitoringFolderId ];

						item = new MonitoringFolderItem( installationId , mf.Id , mf.Name , mf.FullName , sender , recipients , autoDeliver , emlFileName , guid );
					}

					// The presence check uses the guid argument, but the insert uses item.Guid.
					// The two differ only when the item came from a .cache file, and then the
					// entry is stored under the cached Guid.
					if ( _items[ monitoringFolderId ].ContainsKey( guid ) ) _items[ monitoringFolderId ][ guid ] = item;
					else _items[ monitoringFolderId ].Add( new KeyValuePair<Guid , IMonitoringFolderItem>( item.Guid , item ) );
				}

				return true;
			}
			catch ( Exception exc )
			{
				_log.Error( string.Format( "Failed to load file '{0}'." , emlFileName ) , exc );
			}

			return false;
		}

		/// <summary>
		/// Removes the entry found by the item's MonitoringFolderId and Guid. A missing folder or
		/// Guid is ignored, and the method returns true in every case, so callers learn nothing
		/// about whether anything was removed.
		/// </summary>
		private bool RemoveItem( IMonitoringFolderItem item )
		{
			try
			{
				if ( _items.ContainsKey( item.MonitoringFolderId ) ) _items[ item.MonitoringFolderId ].Remove( item.Guid );
			}
			catch
			{
				//yes were aware of threading problem here, don't care (it will get deleted later by the monitoring thread and/or grabge collector)
			}

			return true;
		}


		/// <summary>
		/// Worker loop. Each pass rereads the folder list of every licensed installation from the
		/// database. For each folder that has items, it walks a snapshot of the Guids: an Active
		/// item whose folder action is due gets its notifications and then the action, and any
		/// other Active item may be auto-delivered. Between passes the loop waits for the
		/// maintenance interval, and it ends once _state is no longer Started.
		/// </summary>
		private void MonitorThread()
		{
			_log.Info( "Monitoring folder thread started" );

			do
			{
				try
				{
					// Walks _instances as set by the latest Init. A folder added to the database
					// since then has no key in _items and is passed over by the check below.
					foreach ( IInstallation installation in _instances )
					{
						using ( TableMonitoringFolder tmf = new TableMonitoringFolder( installation , _dsm ) )
						{
							foreach ( IMonitoringFolder folder in tmf.MonitoringFolders )
							{

								if ( _items.ContainsKey( folder.Id ) )
								{
									// The Guids are copied first because Deliver, Move, Delete and
									// AddItem change this map during the loop. The ContainsKey
									// test on the next line skips Guids removed in the meantime.
									foreach ( Guid guid in new List<Guid>( _items[ folder.Id ].Keys ) )
									{
										if ( _items[ folder.Id ].ContainsKey(guid) && _items[folder.Id][guid].Status == MonitoringFolderStatusEnum.Active )
										{
											bool processed = false;
											IMonitoringFolderItem mfi = _items[ folder.Id ][ guid ];
											
											try
											{
												// A folder action applies only when one is
												// configured and enabled, and only after its
												// interval has elapsed since the item's
												// DateProcessed.
												if ( folder.FolderAction != null && folder.FolderAction.Enable )
												{
													// Example: an item with DateProcessed 10:00 in a
													// folder with a two-hour interval becomes due on the
													// first pass after 12:00. With a long maintenance
													// interval that pass can come well after 12:00.
													if ( DateTime.Now > mfi.DateProcessed.Add( folder.FolderAction.Interval.ToTimeSpan() ) )
													{
														// Notifications are built before the action runs,
														// while the .eml and .pp are still in place;
														// Deliver, Move and Delete then move or remove those
														// files.
														if ( folder.Notification != null )
														{
															using ( FileStream fs = File.OpenRead( mfi.EmlFileName ) )
															{
																// The parser reads the message from the open .eml
																// stream. Together with the .pp XML, it feeds the
																// merge-field decoder shared by every notification
																// below.
																IEmailMessageParser emp = EmailMessageParserLoader.LoadMessageParser( _localComputer.ProductType , _msversion , fs );
																
																XmlDocument xmlPolicyAttributes = XmlUtils.LoadXmlDocument( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) );
																

																// One decoder serves every notification kind for
																// this item. Each notification decodes its subject
																// as plain text, and its body as HTML or plain text
																// according to its template's Format. Both are
																// right-to-left when the installation culture is.
																using ( MergeFieldDecoder mfd = new MergeFieldDecoder( _log , _dsm , installation , mfi , emp , xmlPolicyAttributes , null ) )
																{
																	// Each enabled kind of notification produces its own
																	// message. The message is written as a
																	// __PP2__-prefixed .eml with a fresh Guid into the
																	// SnagProcessingPath folder.
																	if ( folder.Notification.ToSender )
																	{
																		INotificationEmailMessage notification = EmailMessageParserLoader.CreateNotificationEmailInstance( _localComputer.ProductType , _msversion );

																		notification.From = folder.Notification.From;
																		notification.To.Add( mfi.Sender );

																		notification.Subject = mfd.DecodeFields( folder.Notification.SenderTemplate.Subject , true , MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );
																		notification.IsBodyHtml = folder.Notification.SenderTemplate.Format != TemplateFormatEnum.PlainText;
																		notification.Body = mfd.DecodeFields( notification.IsBodyHtml ? folder.Notification.SenderTemplate.Html : folder.Notification.SenderTemplate.Plain , true , notification.IsBodyHtml ? MergeFieldTextFormatEnum.Html : MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );

																		notification.SaveToFile( Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.SnagProcessingPath ) , string.Format( "__PP2__{0}.eml" , Guid.NewGuid() ) ) );
																	}

																	if ( folder.Notification.ToSenderManager )
																	{
																		ILdapObject ldap = null;

																		using ( TableLicensedUser tlu = new TableLicensedUser( installation , _dsm ) )
																		{
																			using ( UserLicensing ul = new UserLicensing( _log , _dsm , installation ) )
																			{
																				IAlbeNixUser user = new AlbeNixUser( mfi.Sender );

																				if ( ul.CheckUserLicensing( user , false , false ) )
																				{
																					using ( System.DirectoryServices.DirectoryEntry uuu = user.LdapObject.GetDirectoryEntry() )
																					{
																						if ( uuu.Properties.Contains( "manager" ) )
																						{
																							using ( System.DirectoryServices.DirectoryEntry mmm = new System.DirectoryServices.DirectoryEntry( string.Format( @"{0}{1}" , ldap.PathPrefix , uuu.Properties[ "manager" ][ 0 ] ) , ldap.Credentials != null ? ldap.Credentials.UserName : null , ldap.Credentials != null ? ldap.Credentials.Password : null , ldap.Credentials != null ? ldap.Credentials.Authentication : System.DirectoryServices.AuthenticationTypes.None ) )
																							{
																								if ( mmm.Properties.Contains( "mail" ) )
																								{
																									INotificationEmailMessage notification = EmailMessageParserLoader.CreateNotificationEmailInstance( _localComputer.ProductType , _msversion );

																									notification.From = folder.Notification.From;
																									notification.To.Add( new EmailAddress( mmm.Properties[ "mail" ][ 0 ].ToString() ) );

																									notification.Subject = mfd.DecodeFields( folder.Notification.SenderManagerTemplate.Subject , true , MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );
																									notification.IsBodyHtml = folder.Notification.SenderManagerTemplate.Format != TemplateFormatEnum.PlainText;
																									notification.Body = mfd.DecodeFields( notification.IsBodyHtml ? folder.Notification.SenderManagerTemplate.Html : folder.Notification.SenderManagerTemplate.Plain , true , notification.IsBodyHtml ? MergeFieldTextFormatEnum.Html : MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );

																									notification.SaveToFile( Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.SnagProcessingPath ) , string.Format( "__PP2__{0}.eml" , Guid.NewGuid() ) ) );
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}

																	// Addressed to the item's whole recipient list, so a
																	// single notification covers every recipient.
																	if ( folder.Notification.ToRecipient )
																	{
																		INotificationEmailMessage notification = EmailMessageParserLoader.CreateNotificationEmailInstance( _localComputer.ProductType , _msversion );

																		notification.From = folder.Notification.From;
																		notification.To = mfi.Recipients;

																		notification.Subject = mfd.DecodeFields( folder.Notification.RecipientTemplate.Subject , true , MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );
																		notification.IsBodyHtml = folder.Notification.RecipientTemplate.Format != TemplateFormatEnum.PlainText;
																		notification.Body = mfd.DecodeFields( notification.IsBodyHtml ? folder.Notification.RecipientTemplate.Html : folder.Notification.RecipientTemplate.Plain , true , notification.IsBodyHtml ? MergeFieldTextFormatEnum.Html : MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );

																		notification.SaveToFile( Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.SnagProcessingPath ) , string.Format( "__PP2__{0}.eml" , Guid.NewGuid() ) ) );
																	}

																	if ( folder.Notification.ToRecipientManager )
																	{
																		ILdapObject ldap = null;

																		using ( TableLicensedUser tlu = new TableLicensedUser( installation , _dsm ) )
																		{
																			using ( UserLicensing ul = new UserLicensing( _log , _dsm , installation ) )
																			{
																				foreach ( IEmailAddress ea in mfi.Recipients )
																				{
																					IAlbeNixUser user = new AlbeNixUser( ea );

																					if ( ul.CheckUserLicensing( user , false , false ) )
																					{
																						using ( System.DirectoryServices.DirectoryEntry uuu = user.LdapObject.GetDirectoryEntry() )
																						{
																							if ( uuu.Properties.Contains( "manager" ) )
																							{
																								using ( System.DirectoryServices.DirectoryEntry mmm = new System.DirectoryServices.DirectoryEntry( string.Format( @"{0}{1}" , ldap.PathPrefix , uuu.Properties[ "manager" ][ 0 ] ) , ldap.Credentials != null ? ldap.Credentials.UserName : null , ldap.Credentials != null ? ldap.Credentials.Password : null , ldap.Credentials != null ? ldap.Credentials.Authentication : System.DirectoryServices.AuthenticationTypes.None ) )
																								{
																									if ( mmm.Properties.Contains( "mail" ) )
																									{
																										INotificationEmailMessage notification = EmailMessageParserLoader.CreateNotificationEmailInstance( _localComputer.ProductType , _msversion );

																										notification.From = folder.Notification.From;
																										notification.To.Add( new EmailAddress( mmm.Properties[ "mail" ][ 0 ].ToString() ) );

																										notification.Subject = mfd.DecodeFields( folder.Notification.RecipientManagerTemplate.Subject , true , MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );
																										notification.IsBodyHtml = folder.Notification.RecipientManagerTemplate.Format != TemplateFormatEnum.PlainText;
																										notification.Body = mfd.DecodeFields( notification.IsBodyHtml ? folder.Notification.RecipientManagerTemplate.Html : folder.Notification.RecipientManagerTemplate.Plain , true , notification.IsBodyHtml ? MergeFieldTextFormatEnum.Html : MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );

																										notification.SaveToFile( Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.SnagProcessingPath ) , string.Format( "__PP2__{0}.eml" , Guid.NewGuid() ) ) );
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}

																	// Addresses come from the installation's
																	// SYS_EMAIL_TO, SYS_EMAIL_CC and SYS_EMAIL_BCC
																	// system parameters, each passed an empty string as
																	// its default.
																	if ( folder.Notification.ToAdministrator )
																	{
																		INotificationEmailMessage notification = EmailMessageParserLoader.CreateNotificationEmailInstance( _localComputer.ProductType , _msversion );

																		notification.From = folder.Notification.From;
																		notification.To = new RecipientList( SystemParameters.GetSystemParameter( _dsm , installation , "SYS_EMAIL_TO" , "" ) );
																		notification.Cc = new RecipientList( SystemParameters.GetSystemParameter( _dsm , installation , "SYS_EMAIL_CC" , "" ) );
																		notification.Bcc = new RecipientList( SystemParameters.GetSystemParameter( _dsm , installation , "SYS_EMAIL_BCC" , "" ) );
																		
																		notification.Subject = mfd.DecodeFields( folder.Notification.AdministratorTemplate.Subject , true , MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );
																		notification.IsBodyHtml = folder.Notification.AdministratorTemplate.Format != TemplateFormatEnum.PlainText;
																		notification.Body = mfd.DecodeFields( notification.IsBodyHtml ? folder.Notification.AdministratorTemplate.Html : folder.Notification.AdministratorTemplate.Plain , true , notification.IsBodyHtml ? MergeFieldTextFormatEnum.Html : MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );

																		notification.SaveToFile( Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.SnagProcessingPath ) , string.Format( "__PP2__{0}.eml" , Guid.NewGuid() ) ) );
																	}

																	// Addressed to the OtherEmail list configured in the
																	// folder's notification settings.
																	if ( folder.Notification.ToOther )
																	{
																		INotificationEmailMessage notification = EmailMessageParserLoader.CreateNotificationEmailInstance( _localComputer.ProductType , _msversion );

																		notification.From = folder.Notification.From;
																		notification.To = folder.Notification.OtherEmail;

																		notification.Subject = mfd.DecodeFields( folder.Notification.OtherTemplate.Subject , true , MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );
																		notification.IsBodyHtml = folder.Notification.OtherTemplate.Format != TemplateFormatEnum.PlainText;
																		notification.Body = mfd.DecodeFields( notification.IsBodyHtml ? folder.Notification.OtherTemplate.Html : folder.Notification.OtherTemplate.Plain , true , notification.IsBodyHtml ? MergeFieldTextFormatEnum.Html : MergeFieldTextFormatEnum.Plain , installation.Culture.TextInfo.IsRightToLeft ? MergeFieldTexOrientationEnum.Rtl : MergeFieldTexOrientationEnum.Ltr );

																		notification.SaveToFile( Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.SnagProcessingPath ) , string.Format( "__PP2__{0}.eml" , Guid.NewGuid() ) ) );
																	}
																}
															}
														}

														// The action goes through the same public methods
														// remote callers use, with a null user and machine.
														// AddFolderAction therefore marks it as a folder
														// action, and the audit row carries the fixed name
														// used for a missing user.
														switch ( folder.FolderAction.Type )
														{
															case FolderActionTypeEnum.Deliver: Deliver( null , null , mfi , true , false );			 break;
															// FolderId.Value throws when the action has no
															// target folder. The general catch logs this and
															// processed stays false, so the item remains Active
															// and is tried again on each pass.
															case FolderActionTypeEnum.Move:    Move( null , null , mfi , folder.FolderAction.FolderId.Value ); break;
															case FolderActionTypeEnum.Delete:  Delete( null , null , mfi );                            break;
														}
														
														// Set even when the action type matches no case,
														// which still blocks auto-delivery for this item on
														// this pass.
														processed = true;
													}
												}

												
												// Auto-delivery is considered only when no folder
												// action ran on this pass. DateLess delivers once
												// the current time is past Date1. DateRange delivers
												// only while the current time lies between Date1 and
												// Date2 inclusive; a pass outside that range does
												// nothing.
												if ( mfi.AutoDeliver != null && !processed ) //do not deliver if processed 
												{
													switch (mfi.AutoDeliver.Type )
													{
														case MonitoringFolderItemAutoDeliverEnum.DateLess: 		if ( DateTime.Now > mfi.AutoDeliver.Date1 ) Deliver( null , null , mfi , true , false);		    break;
														case MonitoringFolderItemAutoDeliverEnum.DateRange: 	if ( DateTime.Now >= mfi.AutoDeliver.Date1 && DateTime.Now <= mfi.AutoDeliver.Date2 ) Deliver( null , null , mfi , true , false ); break;
													}
												}
											}
											catch ( FileNotFoundException exc ) //just remove from list
											{
												_log.Warn( string.Format( "Folder item '{0}/{1}' is not found, removing from list..." , guid , mfi.EmlFileName ) , exc );
												mfi.Status = MonitoringFolderStatusEnum.Deleted;
											}
											catch ( Exception exc )
											{
												_log.Error( string.Format( "Failed to process folder item '{0}/{1}'" , guid , mfi.EmlFileName ) , exc );
											}
										}
										
										// Yields for a millisecond after every Guid, including
										// skipped ones, so a large folder spreads its work over
										// time.
										Thread.Sleep( 1 );
									}
								}
							}
							// The stop request is checked once per installation, after all of its
							// folders. With any state other than Started, the remaining
							// installations are skipped and the loop goes to its exit test.
							if ( _state != MonitorignFolderStateEnum.Started ) break;
						}
					}
				}
				catch ( Exception exc )
				{
					_log.Error( "Excpetion in Monitoring folder service thread" , exc );
				}

				// Idle wait: the deadline is now plus MonitoringFoldersMaintenanceInterval, polled
				// every second, so Shutdown and Reload are seen within about a second. A pass that
				// ended in an exception still reaches this wait.
				DateTime start = System.DateTime.Now.Add( AlbeNix.Email.Common.Settings.Settings.Default.MonitoringFoldersMaintenanceInterval );

				while ( DateTime.Now < start && _state == MonitorignFolderStateEnum.Started ) Thread.Sleep( 1000 );
			} while( _state == MonitorignFolderStateEnum.Started );
			
			_log.Info( "Monitoring folder thread stopped" );
		}


		/// <summary>
		/// These overloads fill the missing permissions or recipient filter with null, which means
		/// no permission check or no recipient match.
		/// </summary>
		public int ItemCount( int installationId )
		{
			return ItemCount( installationId , null , null );
		}

		public int ItemCount( int installationId , IWebManagerUserPermissions permissions )
		{
			return ItemCount( installationId , permissions , null );
		}

		public int ItemCount( int installationId , IRecipientList recipients )
		{
			return ItemCount( installationId , null , recipients );
		}

		/// <summary>
		/// Sums the per-folder counts over every folder id in _items, which holds the folders of
		/// all loaded installations. installationId only selects the installation used for the
		/// permission checks.
		/// </summary>
		public int ItemCount( int installationId , IWebManagerUserPermissions permissions , IRecipientList recipients )
		{
			int count = 0;

			foreach ( int folderId in _items.Keys )
				count += ItemCount( installationId , folderId , permissions , recipients );

			return count;
		}

		public int ItemCount( int installationId , int monitoringFolderId )
		{
			return ItemCount( installationId , monitoringFolderId , null , null );
		}

		public int ItemCount( int installationId , int monitoringFolderId , IWebManagerUserPermissions permissions )
		{
			return ItemCount( installationId , monitoringFolderId , permissions , null );
		}

		public int ItemCount( int installationId , int monitoringFolderId , IRecipientList recipients )
		{
			return ItemCount( installationId , monitoringFolderId , null , recipients );
		}

		/// <summary>
		/// Counts the Active items of one folder, optionally only those whose recipients match the
		/// given list through Exists. A caller whose permissions are not GlobalAdmin gets 0 unless
		/// the folder grants View. When the installation is not loaded, the check is skipped and
		/// items are counted.
		/// </summary>
		public int ItemCount( int installationId , int monitoringFolderId , IWebManagerUserPermissions permissions , IRecipientList recipients )
		{
			int count = 0;

			if ( _items.ContainsKey( monitoringFolderId ) )
			{
				if ( permissions != null && permissions.Type != AdminUserPermissionsTypeEnum.GlobalAdmin )
				{
					TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation( installationId );
					IInstallation installation = _instances.Find( fi.FindInstallationPredicate );

					if ( installation != null )
					{
						using ( TableMonitoringFolderPermissions tmfp = new TableMonitoringFolderPermissions( installation , _dsm ) )
						{
							if ( !tmfp.GetMonitoringPermissionsByFolderIDAndUser( monitoringFolderId , permissions , true ).View ) return 0;
						}
					}
				}

				System.Collections.Generic.ICollection<IMonitoringFolderItem> itemList;

				itemList = _items[monitoringFolderId].Values;

				// The first enumeration runs over the live Values collection. If it throws, for
				// instance because another thread changed the map, the loop retries once over a
				// List copy, and a failure over that copy is rethrown to the caller.
				while (true)
				{
					try
					{
						foreach (IMonitoringFolderItem mfi in itemList)
						{
							if (mfi.Status == MonitoringFolderStatusEnum.Active)
							{
								if (recipients == null || recipients.Exists(mfi.Recipients))
								{
									count++;
								}
							}
						}
					} 
					catch (Exception exc)  // Collection Modified Exception 
					{
						if (itemList is List<IMonitoringFolderItem>) throw exc;
						itemList = new List<IMonitoringFolderItem>(_items[monitoringFolderId].Values);
						continue;
					}
					break;
				}
			}

			return count;
		}

		/// <summary>
		/// Marks the stored item, found by the folder id and Guid of the argument, as read, then
		/// has it update its cache. An unknown folder or Guid is ignored. The stored instance is
		/// the one changed, not the argument.
		/// </summary>
		public void SetIsRead( IMonitoringFolderItem mfi )
		{
			IDictionary<Guid , IMonitoringFolderItem> items = new Dictionary<Guid , IMonitoringFolderItem>();
			if ( _items.TryGetValue(mfi.MonitoringFolderId, out items ) )
			{
				if ( items.ContainsKey( mfi.Guid ) )
				{
					items[ mfi.Guid ].IsRead = true; //6.9 fix
					items[ mfi.Guid ].UpdateCache();
				}
			}
		}

		/// <summary>
		/// Returns the bytes of the item's .eml file. One array of the file's length is allocated
		/// and filled by a single Read call.
		/// </summary>
		public byte[] GetMessageContent( IMonitoringFolderItem mfi )
		{
			using ( FileStream fs = File.OpenRead( mfi.EmlFileName ) )
			{
				byte[] buffer = new byte[ fs.Length ];
				fs.Read( buffer , 0 , buffer.Length ); // no need to check return as we are localy attached and have a steady connection
				return buffer;
			}
		}

		/// <summary>
		/// Works like GetMessageContent but on the .pp file with the same base name. A missing .pp
		/// throws FileNotFoundException to the caller.
		/// </summary>
		public byte[] GetXmlContent( IMonitoringFolderItem mfi )
		{
			using ( FileStream fs = File.OpenRead( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) ) )
			{
				byte[] buffer = new byte[ fs.Length ];
				fs.Read( buffer , 0 , buffer.Length ); // no need to check return as we are localy attached and have a steady connection
				return buffer;
			}
		}

		/// <summary>
		/// Parses a message from bytes by invoking the static GetMonitoringEmailMessage method of
		/// the parser type in _mpa. The type and method are looked up by reflection on every call.
		/// </summary>
		public IMonitoringEmailMessage GetMonitoringEmailMessage( byte[] buffer )
		{
			//dirty, adding a reference here makes serialization be in wrong format because we are using the same assembly for parsing stuff. Please create a proj link instead
			Type t = _mpa.GetType( "QuariTo.AlbeNix.Email.Engine.EmailMessageParser" );
			MethodInfo m = t.GetMethod( "GetMonitoringEmailMessage" , BindingFlags.Public | BindingFlags.Static );
			return ( IMonitoringEmailMessage ) m.Invoke( null , new object[] { buffer } );
		}

		/// <summary>
		/// Reads the item's whole .eml from disk and parses it in the same way as the byte-array
		/// overload.
		/// </summary>
		public IMonitoringEmailMessage GetMonitoringEmailMessage( IMonitoringFolderItem mfi )
		{
			//dirty, adding a reference here makes serialization be in wrong format because we are using the same assembly for parsing stuff. Please create a proj link instead
			Type t = _mpa.GetType( "QuariTo.AlbeNix.Email.Engine.EmailMessageParser" );
			MethodInfo m = t.GetMethod( "GetMonitoringEmailMessage" , BindingFlags.Public | BindingFlags.Static );
			byte[] buffer = File.ReadAllBytes( mfi.EmlFileName );
			return ( IMonitoringEmailMessage ) m.Invoke( null , new object[] { buffer } );
		}

		/// <summary>
		/// Searches every folder map for the Guid, ignoring installationId; the first map holding
		/// it wins, and null means no map does. Status is not checked, so Deleted items can be
		/// returned.
		/// </summary>
		public IMonitoringFolderItem GetItem( int installationId , Guid guid )
		{
			foreach ( IDictionary<Guid , IMonitoringFolderItem> items in _items.Values )
			{
				if ( items.ContainsKey( guid ) )
					return items[ guid ];
			}

			return null;
		}

		/// <summary>
		/// Looks only in the given folder's map. installationId is not used and Status is not
		/// checked; null means the folder or Guid is unknown.
		/// </summary>
		public IMonitoringFolderItem GetItem( int installationId , int monitoringFolderId , Guid guid )
		{
			IDictionary<Guid , IMonitoringFolderItem> items = new Dictionary<Guid , IMonitoringFolderItem>();
			if ( _items.TryGetValue(monitoringFolderId, out items ) )
			{
				if ( items.ContainsKey( guid ) )
					return items[ guid ];
			}

			return null;
		}


		/// <summary>
		/// Lists items from every folder currently in _items, across all loaded installations.
		/// </summary>
		public IList<IMonitoringFolderItem> Items( int installationId , IWebManagerUserPermissions permissions , IRecipientList userList , int start , int count , MonitoringFolderItemSortColumnEnum sortColumn , GenericSortDirectionEnum sortDirection )
		{
			List<int> monitoringFolderList = new List<int>( _items.Keys );  // causes exc, but maybe the foldere structure changes while this loop runs
			return Items( installationId , monitoringFolderList , permissions , userList , start , count , sortColumn , sortDirection );
		}



		/// <summary>
		/// Wraps a single folder id in a list for the shared overload below.
		/// </summary>
		public IList<IMonitoringFolderItem> Items( int installationId , int monitoringFolderId , IWebManagerUserPermissions permissions , IRecipientList userList , int start , int count , MonitoringFolderItemSortColumnEnum sortColumn , GenericSortDirectionEnum sortDirection )
		{
			List<int> monitoringFolderList = new List<int>();
			monitoringFolderList.Add( monitoringFolderId );
			return Items( installationId , monitoringFolderList , permissions , userList , start , count , sortColumn , sortDirection );
		}




		/// <summary>
		/// Gathers Active items from the listed folders, filtered by each folder's View permission
		/// (skipped for GlobalAdmin or null permissions) and by the recipient list, then sorts and
		/// pages them. Folder ids without a map in _items are skipped. An exception is logged, and
		/// the items gathered so far are still sorted and cut.
		/// </summary>
		public IList<IMonitoringFolderItem> Items( int installationId , List<int> monitoringFolderList , IWebManagerUserPermissions permissions , IRecipientList userList , int start , int count , MonitoringFolderItemSortColumnEnum sortColumn , GenericSortDirectionEnum sortDirection )
		{
			IList<IMonitoringFolderItem> unsorted = new List<IMonitoringFolderItem>();
			try
			{

				foreach (int monitoringFolderId in monitoringFolderList)
				{
					if (permissions != null && permissions.Type != AdminUserPermissionsTypeEnum.GlobalAdmin)
					{
						TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation(installationId);
						IInstallation installation = _instances.Find(fi.FindInstallationPredicate);

						if (installation != null)
						{
							using (TableMonitoringFolderPermissions tmfp = new TableMonitoringFolderPermissions(installation, _dsm))
							{
								if (!tmfp.GetMonitoringPermissionsByFolderIDAndUser(monitoringFolderId, permissions, true).View) continue;
							}
						}
					}

					IDictionary<Guid, IMonitoringFolderItem> items = new Dictionary<Guid, IMonitoringFolderItem>();
					if ( _items.TryGetValue( monitoringFolderId , out items ) )
					{
						System.Collections.Generic.ICollection<IMonitoringFolderItem> itemList = items.Values;
						// Uses the same fallback as ItemCount: the live Values first, then one
						// retry over a List copy, with a failure over the copy rethrown into the
						// outer catch.
						while( true )
						{
							try
							{
								foreach ( IMonitoringFolderItem i in itemList )
								{
									if ( i.Status == MonitoringFolderStatusEnum.Active )
									{
										if ( userList == null || userList.Exists( i.Recipients ) )
											unsorted.Add( i );
									}
								}
							}
							catch ( Exception exc ) //collection modified,return list
							{
								if ( itemList is List<IMonitoringFolderItem> ) throw exc;
								itemList = new List<IMonitoringFolderItem>( items.Values );
								continue;
							}
							break;
						}
					}
				}
			}
			catch ( Exception exc )
			{
				_log.Error( "Excpetion occured while enumerating items" , exc );
			}
			// Sorting covers the whole filtered set before paging, so start and count index into
			// the sorted order.
			return CutList( SortList( installationId , unsorted , sortColumn , sortDirection ) , start , count );
		}



        /// <summary>
        /// Builds the folder list: one folder, optionally followed by all its descendants, or every
        /// folder in _items. It then takes all permitted Active items through Items in the
        /// requested order, keeps those matching the options, and pages the matches. An exception
        /// is logged and the matches found so far are paged.
        /// </summary>
        public IList<IMonitoringFolderItem> Search(int installationId, IMonitoringFolderSearchOptions options, IWebManagerUserPermissions permissions, IRecipientList userList, int start, int count, MonitoringFolderItemSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
        {
            IList<IMonitoringFolderItem> unsorted = new List<IMonitoringFolderItem>();
            try
            {
                List<int> monitoringFolderList = new List<int>();
                if (options.MonitoringFolderId.HasValue)
                {
                    monitoringFolderList.Add(options.MonitoringFolderId.Value);
                    if (options.SearchSubFolders)
                        monitoringFolderList.AddRange(GetChildFolders(installationId, options.MonitoringFolderId.Value));
                }
                else
                    monitoringFolderList.AddRange(_items.Keys);

                // Passing start 0 and count -1 makes Items return every item, so paging applies to
                // the search result rather than to the unfiltered list.
                foreach (IMonitoringFolderItem mfi in Items(installationId, monitoringFolderList, permissions, userList, 0, -1, sortColumn, sortDirection))
                {
                    if (options.Type == MonitoringFolderSearchTypeEnum.FreeText)
                    {
                        // The text matched is whatever each field's ToString produces.
                        // Matching is case-insensitive
                        // under the current culture.
                        if (mfi.Sender.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                            mfi.Recipients.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                            mfi.From.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                            mfi.To.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                            mfi.Cc.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                            (mfi.Subject).IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                            mfi.Attachments.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                            mfi.Rules.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)

                            unsorted.Add(mfi);
                    }
                    else
                    {
                        // Advanced search: DateProcessed must lie between DateFrom and DateTo
                        // inclusive, and each non-empty criterion must occur in its fields. From
                        // matches Sender or From, To matches Recipients or To, and the rest each
                        // have one field.
                        if (options.DateFrom <= mfi.DateProcessed && options.DateTo >= mfi.DateProcessed &&
                               (string.IsNullOrEmpty(options.From) || mfi.Sender.ToString().IndexOf(options.From, StringComparison.CurrentCultureIgnoreCase) != -1 || mfi.From.ToString().IndexOf(options.From, StringComparison.CurrentCultureIgnoreCase) != -1) &&
                               (string.IsNullOrEmpty(options.To) || mfi.Recipients.ToString().IndexOf(options.To, StringComparison.CurrentCultureIgnoreCase) != -1 || mfi.To.ToString().IndexOf(options.To, StringComparison.CurrentCultureIgnoreCase) != -1) &&
                               (string.IsNullOrEmpty(options.Cc) || mfi.Cc.ToString().IndexOf(options.Cc, StringComparison.CurrentCultureIgnoreCase) != -1) &&
                               (string.IsNullOrEmpty(options.Subject) || (mfi.Subject).IndexOf(options.Subject, StringComparison.CurrentCultureIgnoreCase) != -1) &&
                               (string.IsNullOrEmpty(options.Attachments) || mfi.Attachments.ToString().IndexOf(options.Attachments, StringComparison.CurrentCultureIgnoreCase) != -1) &&
                               (string.IsNullOrEmpty(options.Rules) || mfi.Rules.ToString().IndexOf(options.Rules, StringComparison.CurrentCultureIgnoreCase) != -1))

                            unsorted.Add(mfi);
                    }
                }
            }
            catch (Exception exc)
            {
                _log.Error("Excpetion occured while searching items", exc);
            }

            return CutList(unsorted, start, count);
        }



        /// <summary>
        /// Pages a sequence, counting only Active items. An item is kept when its position among
        /// Active items is at least start and fewer than count items have been kept; count -1 means
        /// no limit. Example: start 20, count 10 over 25 Active items returns positions 20 to 24,
        /// five items. The loop walks the whole sequence even after the page is full.
        /// </summary>
        public List<IMonitoringFolderItem> CutList(IEnumerable<IMonitoringFolderItem> mfil, int start, int count)
        {
            List<IMonitoringFolderItem> cut = new List<IMonitoringFolderItem>();

            try
            {
                int current = 0;
                foreach ( IMonitoringFolderItem mfi in mfil )
                {
                	if ( mfi.Status == MonitoringFolderStatusEnum.Active )
                	{
                    if ( current >= start && ( count == -1 || cut.Count < count ) )
                        cut.Add( mfi );

                    current ++;
                	}
                }
            }
            catch ( Exception exc )
            {
                _log.Error("Excpetion occured while cutting item list", exc);
            }

            return cut;
        }

        /// <summary>
        /// Orders items by the chosen column through a SortedDictionary whose keys are built per
        /// item. Colliding keys are shifted until they are unique, so no item is lost. A column
        /// without a case, or any exception, returns the input in its original order.
        /// </summary>
        public IEnumerable<IMonitoringFolderItem> SortList( int installationId , IEnumerable<IMonitoringFolderItem> mfil, MonitoringFolderItemSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
        {
            try
            {
                switch (sortColumn)
                {
                    case MonitoringFolderItemSortColumnEnum.Date:
                        {
                            SortedDictionary<long, IMonitoringFolderItem> sorted = new SortedDictionary<long, IMonitoringFolderItem>();

                            foreach (IMonitoringFolderItem mfi in mfil)
                           	{
                           		long key = mfi.DateProcessed.Ticks;

                           		// Descending order subtracts the ticks from long.MaxValue. Ticks
                           		// 100 and 200 give keys MaxValue-100 and MaxValue-200, so the
                           		// later item sorts first.
                           		if ( sortDirection == GenericSortDirectionEnum.Descending ) key = ( long.MaxValue - mfi.DateProcessed.Ticks );

                           		// 6.8 fix, several items caused the same dateprocessed -> key sorted dictionary -> duplicated key exception
                           		while ( sorted.ContainsKey( key ) )
                           		{
                           			// A collision shifts the key by one tick. Ascending steps
                           			// down, so a second item at tick T gets T-1 and is listed
                           			// before the first. Descending steps up, so a second item is
                           			// listed right after the first. The loop repeats until the key
                           			// is free.
                           			key = ( sortDirection == GenericSortDirectionEnum.Ascending ) ? key - 1 : key + 1; 
                           		}

                           		sorted.Add( key , mfi );
                           	}

                            return sorted.Values;
                        }

                    case MonitoringFolderItemSortColumnEnum.Sender:
                        {
                            SortedDictionary<string, IMonitoringFolderItem> sorted = new SortedDictionary<string, IMonitoringFolderItem>();

                            foreach (IMonitoringFolderItem mfi in mfil)
                            {
                                // String keys use SortedDictionary's default string comparer,
                                // which compares under the current culture. Descending passes the
                                // key through StringUtils.ReverseSortString, and a collision
                                // appends "a" (ascending) or "z" (descending) until the key is
                                // free.
                                string key = mfi.Sender.Address;
                                if ( sortDirection == GenericSortDirectionEnum.Descending ) key = StringUtils.ReverseSortString( key );
                                while ( sorted.ContainsKey(key)) key += ( sortDirection == GenericSortDirectionEnum.Ascending ) ? "a" : "z";

                                sorted.Add( key , mfi );
                            }
                            return sorted.Values;
                        }

                    case MonitoringFolderItemSortColumnEnum.Recipient:
                        {
                            SortedDictionary<string, IMonitoringFolderItem> sorted = new SortedDictionary<string, IMonitoringFolderItem>();

                            foreach (IMonitoringFolderItem mfi in mfil)
                            {
                                // An item without recipients sorts under the key "a"; otherwise
                                // the first recipient's address is the key.
                                string key = mfi.Recipients.Count > 0 ? mfi.Recipients.GetAt( 0 ).Address : "a";
								if ( sortDirection == GenericSortDirectionEnum.Descending ) key = StringUtils.ReverseSortString( key );
								while ( sorted.ContainsKey(key)) key += ( sortDirection == GenericSortDirectionEnum.Ascending ) ? "a" : "z";
								sorted.Add( key , mfi );
                            }

                            return sorted.Values;
                        }

                    case MonitoringFolderItemSortColumnEnum.Subject:
                        {
                            SortedDictionary<string, IMonitoringFolderItem> sorted = new SortedDictionary<string, IMonitoringFolderItem>();


                            foreach (IMonitoringFolderItem mfi in mfil)
                            {
								string key = mfi.Subject;
                                if ( sortDirection == GenericSortDirectionEnum.Descending ) key =StringUtils.ReverseSortString( mfi.Subject );
								while ( sorted.ContainsKey(key)) key += ( sortDirection == GenericSortDirectionEnum.Ascending ) ? "a" : "z";
								sorted.Add( key , mfi );
							}

                            return sorted.Values;
                        }

                    case MonitoringFolderItemSortColumnEnum.Folder:
                        {
                            SortedDictionary<string, IMonitoringFolderItem> sorted = new SortedDictionary<string, IMonitoringFolderItem>();
                            // Folder names come from the folder tree built with null permissions
                            // and allowIfNotFound true. An item whose folder is missing from the
                            // tree sorts under an empty name.
                            ISimpleMonitoringFolderList flist = this.GetFolders( installationId , null , true );

                            foreach (IMonitoringFolderItem mfi in mfil)
                           	{
                                string folder = "";

                                ISimpleMonitoringFolder mf = flist.Get( mfi.MonitoringFolderId , true );
                                if (mf != null) folder = mf.FullName;
																string key = folder;
                                if ( sortDirection == GenericSortDirectionEnum.Descending ) key = StringUtils.ReverseSortString( folder );
                                while ( sorted.ContainsKey(key)) key += ( sortDirection == GenericSortDirectionEnum.Ascending ) ? "a" : "z";

                                sorted.Add( key , mfi );
                            }
                            return sorted.Values;
                        }
                }
            }
            catch ( Exception exc )
            {
                _log.Error("Excpetion occured while sorting item list", exc);
            }

            return mfil;
        }

		/// <summary>
		/// Deserializes the .cache file that shares the .eml's base name. A missing file gives
		/// null, and so does content that is not an IMonitoringFolderItem, through the as cast.
		/// Read or format errors propagate to AddItem, which logs them and rebuilds the item.
		/// </summary>
		private IMonitoringFolderItem GetFromCache( string emlFileName )
		{
			string cache = Path.ChangeExtension( emlFileName , ".cache" );

			if ( File.Exists( cache ) )
			{
				byte[] data = File.ReadAllBytes( cache );
				return BinarySerialize.ToObject( data ) as IMonitoringFolderItem;
			}

			return null;
		}

		/// <summary>
		/// Returns the ids of all descendants of parentFolderId, depth first: each child is
		/// followed by its own descendants. Each recursive call constructs a new
		/// TableMonitoringFolder and flushes its cache. An installation that is not loaded yields
		/// an empty list.
		/// </summary>
		private List<int> GetChildFolders(int installationId, int parentFolderId)
		{
			List<int> childFolderIds = new List<int>();
			
			TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation( installationId );
			IInstallation installation = _instances.Find( fi.FindInstallationPredicate );

			if ( installation != null )
    	{
        using ( TableMonitoringFolder tmf = new TableMonitoringFolder( installation, _dsm ) )
        {
            tmf.FlushCache(); // not required but default behavior since version 5

            foreach (IMonitoringFolder folder in tmf.MonitoringFolders)
            {
                if (folder.Parent != null &&  folder.Parent.Id == parentFolderId)
                {
                    childFolderIds.Add(folder.Id);
                    childFolderIds.AddRange(GetChildFolders(installationId, folder.Id));
                }
            }
        }
      }
      return childFolderIds;
      
    }
      

		/// <summary>
		/// Delivers to all recipients by passing null as the recipient subset.
		/// </summary>
		public MonitoringFolderActionEnum Deliver( IUser user , string machine , IMonitoringFolderItem item , bool processRules , bool fromChallengeResponse )
		{
			return Deliver(user, machine, item, null, processRules, fromChallengeResponse);
		}




		//deliver full message or copy of message
		public MonitoringFolderActionEnum Deliver( IUser user , string machine , IMonitoringFolderItem item , IRecipientList recipients , bool processRules , bool fromChallengeResponse )
		{
			// Releases the item into the pickup path. The whole message goes when recipients is
			// null or covers every item recipient; otherwise a forked copy goes to just those
			// recipients and the rest stay in the folder. Returns NotFound for an unknown folder
			// or Guid or an item that is not Active, and OK on success. Any exception, including a
			// missing installation or folder row, is logged and returns Unknown.
			try
			{
				if ( _items.ContainsKey( item.MonitoringFolderId ) )
				{
					if ( _items[ item.MonitoringFolderId ].ContainsKey( item.Guid ) )
					{
						IMonitoringFolderItem mfi = _items[ item.MonitoringFolderId ][ item.Guid ];

						if ( mfi.Status == MonitoringFolderStatusEnum.Active )
						{
							TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation( mfi.InstallationId );
							IInstallation installation = _instances.Find( fi.FindInstallationPredicate );

							if ( installation != null )
							{
								using ( TableMonitoringFolder tmf = new TableMonitoringFolder( installation , _dsm ) )
								{
									IMonitoringFolder monitoringFolder = tmf.GetMonitoringFolderByID( mfi.MonitoringFolderId );

									if ( monitoringFolder != null )
									{
										// A challenge-response release first calls AddToFilter
										// with UserWhitelistExclude for the item's From address.
										if ( fromChallengeResponse ) AddToFilter( installation.Id , PredefinedFilterTypeEnum.UserWhitelistExclude , mfi.From , null );

										IHistoryListEx hl = (IHistoryListEx) RemoteUtils.Connect( _localComputer , typeof( HistoryListEx ) , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity );
										// The ACTION element is written into the .pp before the
										// .pp is copied or read below, so the copied .pp and the
										// history entry include this action.
										AddDeliverFolderAction( user , machine , item , monitoringFolder.Name , recipients , processRules );

										string outFileName = null;
										string ppsrc = null;


										switch ( _msversion )
										{
											default:
											case MailServerVersionEnum.Solid:
												// Flags become file name prefixes: processRules
												// false adds __PP2__ and fromChallengeResponse adds
												// __PPCR__. A challenge-response release without
												// rules therefore becomes __PP2____PPCR__<guid>.eml
												// in the item's PickupPath.
												outFileName = Path.Combine( mfi.PickupPath , string.Format("{0}{1}{2}.eml" , processRules ? "" : "__PP2__" , fromChallengeResponse ? "__PPCR__" : "" , mfi.Guid ) );

												ppsrc = Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.MailGatewayPickupPath ) , string.Format(  "{0}{1}{2}.pp" , processRules ? "" : "__PP2__" , fromChallengeResponse ? "__PPCR__" : "" , mfi.Guid ) );

												// With rules, the .pp is copied into the
												// MailGatewayPickupPath under the same prefixed
												// name. Without rules, hl.Add is called with the .pp
												// text and the .pp is deleted from the folder.
												if ( processRules )
												{
													File.Copy( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) , ppsrc , true );
												}
												else
												{
													hl.Add( mfi.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( mfi.Sender ) , new AlbeNixUserList( mfi.Recipients ), mfi.Subject , mfi.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolder.Name , HistoryToActionEnum.Unknown , "" , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) ) ) );
													File.Delete( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) );
												}
												break;

                      // For the other three mail server versions, names carry no prefixes, the .pp
                      // is always copied to the gateway pickup path, and hl.Add is called only
                      // when rules are skipped.
                      case ( MailServerVersionEnum.Intermail60 ):
                      case ( MailServerVersionEnum.Intermail70 ):
                      case ( MailServerVersionEnum.Intermail80 ):
                        outFileName = Path.Combine( mfi.PickupPath , string.Format( "{0}.eml" , mfi.Guid ) );
                        ppsrc = Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.MailGatewayPickupPath ) , string.Format( "{0}.pp" , mfi.Guid ) );
												if ( !processRules ) hl.Add( mfi.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( mfi.Sender ) , new AlbeNixUserList( mfi.Recipients ), mfi.Subject , mfi.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolder.Name , HistoryToActionEnum.Unknown , "" , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) ) ) );
                        File.Copy( Path.ChangeExtension( mfi.EmlFileName, ".pp" ) , ppsrc , true );
                        break;
										}

										// AllExists decides between moving the whole file and
										// forking, and a null list stands for every recipient.
										if ( recipients == null || mfi.Recipients.AllExists( recipients ) ) //full message
										{
											// The .eml is moved into the pickup path. Its .cache
											// and any remaining .pp are then removed, and the item
											// leaves the map.
											File.Move( mfi.EmlFileName , outFileName );

											if ( File.Exists( Path.ChangeExtension( mfi.EmlFileName , ".cache" ) ) )
												File.Delete( Path.ChangeExtension( mfi.EmlFileName , ".cache" ) );

											if ( File.Exists( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) ) )
												File.Delete( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) );

											_log.InfoFormat( "Delivered message '{0}' to all recipeints:{1} ({2})" , mfi.Guid , mfi.Recipients.Format( RecipientListTypeEnum.Email ) , outFileName );

											RemoveItem( mfi );
										}
										else //copy of full message
										{
											// mm is built from the .eml with all item recipients.
											// ff, created by Fork for the requested recipients, is
											// saved to the pickup name, while mm is saved back
											// over the original .eml.
											IEmailMessageForkList fl = new EmailMessageForkList();
											IEmailMessageFork mm = new EmailMessageFork( _localComputer.ProductType , _msversion , fl , EmailMessageForkTypeEnum.ToMark , null , new AlbeNixUserList( item.Recipients ) , EmailMessageForkContentLocationEnumEx.DocumentItem , File.ReadAllBytes( mfi.EmlFileName ) , new ProcessDocument() );
											IEmailMessageFork ff = mm.Fork( mfi.Guid.ToString() , new AlbeNixUserList( recipients ) , EmailMessageForkTypeEnum.ToForward );

											ff.Parser.UpdateForkContent();
											ff.SaveToFile( outFileName , new AlbeNixUser( mfi.Sender ) , true );

											mm.Parser.UpdateForkContent();
											mm.SaveToFile( mfi.EmlFileName , new AlbeNixUser( mfi.Sender ) , true );

											// The .cache goes before AddItem; otherwise AddItem
											// would reload the old item from it and ignore the
											// recipient list taken from mm.
											if ( File.Exists( Path.ChangeExtension( mfi.EmlFileName , ".cache" ) ) ) File.Delete( Path.ChangeExtension( mfi.EmlFileName , ".cache" ) );

											AddItem( mfi.InstallationId , mfi.MonitoringFolderId , mfi.Sender , mm.Recipients.ToRecipientList( false ) , null , mfi.EmlFileName , mfi.Guid );

											ff.DeleteContent();
											mm.DeleteContent();

											_log.InfoFormat( "Delivered message '{0}' to recipeints:{1} ({2})" , mfi.Guid , ff.Recipients.ToRecipientList( false ).Format( RecipientListTypeEnum.Email ) , outFileName );
										}

										// The audit row names the requested recipients, or all
										// item recipients when the list is null.
										AuditLog( AuditLogTypeEnum.Deliver , machine , user , mfi , recipients , null , null );

										return MonitoringFolderActionEnum.OK;
									}
									else throw new Exception( "Monitoring folder not found in database" );
								}
							}
							else throw new Exception( "Failed to locate installation entry in database" );
						}
					}
				}

				return MonitoringFolderActionEnum.NotFound;
			}
			catch ( Exception exc )
			{
				_log.Error( string.Format( "Failed to deliver message '{0}'" , item.Guid ) , exc );
				return MonitoringFolderActionEnum.Unknown;
			}
		}






		//deliver copy of message
		public MonitoringFolderActionEnum DeliverCopy( IUser user , string machine , IMonitoringFolderItem item , IRecipientList recipients , bool processRules , bool fromChallengeResponse )
		{
			// Writes a forked copy for the given recipients into the pickup path and leaves the
			// original .eml, its map entry and its recipients as they were; mm is never saved.
			// Results follow Deliver: NotFound, OK or Unknown. Unlike Deliver, it adds nothing to
			// a filter and never deletes the .pp.
			try
			{
				if ( _items.ContainsKey( item.MonitoringFolderId ) )
				{
					if ( _items[ item.MonitoringFolderId ].ContainsKey( item.Guid ) )
					{
						IMonitoringFolderItem mfi = _items[ item.MonitoringFolderId ][ item.Guid ];

						if ( mfi.Status == MonitoringFolderStatusEnum.Active )
						{
							TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation( mfi.InstallationId );
							IInstallation installation = _instances.Find( fi.FindInstallationPredicate );

							if ( installation != null )
							{
								using ( TableMonitoringFolder tmf = new TableMonitoringFolder( installation , _dsm ) )
								{
									IMonitoringFolder monitoringFolder = tmf.GetMonitoringFolderByID( mfi.MonitoringFolderId );

									if ( monitoringFolder != null )
									{
										IHistoryListEx hl = (IHistoryListEx) RemoteUtils.Connect( _localComputer , typeof( HistoryListEx ) , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity );
										AddDeliverFolderAction( user , machine , item , monitoringFolder.Name , recipients , processRules );

										string outFileName = null;
										string ppsrc = null;

										switch ( _msversion )
										{
											default:
											case MailServerVersionEnum.Solid:
												// Names follow Deliver's prefix scheme, so the copy
												// carries the original item's Guid in its file name.
												outFileName = Path.Combine( mfi.PickupPath , string.Format("{0}{1}{2}.eml" , processRules ? "" : "__PP2__" , fromChallengeResponse ? "__PPCR__" : "" , mfi.Guid ) );

												ppsrc = Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.MailGatewayPickupPath ) , string.Format(  "{0}{1}{2}.pp" , processRules ? "" : "__PP2__" , fromChallengeResponse ? "__PPCR__" : "" , mfi.Guid ) );

												if ( processRules )
												{
													File.Copy( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) , ppsrc , true );
												}
												else
												{
													hl.Add( mfi.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( mfi.Sender ) , new AlbeNixUserList( mfi.Recipients ), mfi.Subject , mfi.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolder.Name , HistoryToActionEnum.Unknown , "" , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) ) ) );
												}
												break;

                      case ( MailServerVersionEnum.Intermail60 ):
                      case ( MailServerVersionEnum.Intermail70 ):
                      case ( MailServerVersionEnum.Intermail80 ):  
                        outFileName = Path.Combine( mfi.PickupPath , string.Format( "{0}.eml" , mfi.Guid ) );
                        ppsrc = Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.MailGatewayPickupPath ) , string.Format( "{0}.pp" , mfi.Guid ) );
												if ( !processRules ) hl.Add( mfi.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( mfi.Sender ) , new AlbeNixUserList( mfi.Recipients ), mfi.Subject , mfi.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolder.Name , HistoryToActionEnum.Unknown , "" , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( mfi.EmlFileName , ".pp" ) ) ) );
                        File.Copy( Path.ChangeExtension( mfi.EmlFileName, ".pp" ) , ppsrc , true );
                        break;
										}

										// copy of full message
										IEmailMessageForkList fl = new EmailMessageForkList();
										IEmailMessageFork mm = new EmailMessageFork( _localComputer.ProductType , _msversion , fl , EmailMessageForkTypeEnum.ToMark , null , new AlbeNixUserList( item.Recipients ) , EmailMessageForkContentLocationEnumEx.DocumentItem , File.ReadAllBytes( mfi.EmlFileName ) , new ProcessDocument() );
										IEmailMessageFork ff = mm.Fork( mfi.Guid.ToString() , new AlbeNixUserList( recipients ) , EmailMessageForkTypeEnum.ToForward );

										ff.Parser.UpdateForkContent();
										ff.SaveToFile( outFileName , new AlbeNixUser( mfi.Sender ) , true );

										mm.DeleteContent();
										ff.DeleteContent();

										_log.InfoFormat( "Delivered copy of message '{0}' to recipeints:{1} ({2})" , mfi.Guid , ff.Recipients.ToRecipientList( false ).Format( RecipientListTypeEnum.Email ) , outFileName );

										AuditLog( AuditLogTypeEnum.Copy , machine , user , mfi , recipients , null , null );

										return MonitoringFolderActionEnum.OK;
									}
									else throw new Exception( "Monitoring folder not found in database" );
								}
							}
							else throw new Exception( "Failed to locate installation entry in database" );
						}
					}
				}

				return MonitoringFolderActionEnum.NotFound;
			}
			catch ( Exception exc )
			{
				_log.Error( string.Format( "Failed to deliver message '{0}'" , item.Guid ) , exc );
				return MonitoringFolderActionEnum.Unknown;
			}
		}




		public MonitoringFolderActionEnum Move( IUser user , string machine , IMonitoringFolderItem item , int monitoringFolderId )
		{
			return Move( user , machine , item , monitoringFolderId , null );
		}

		/// <summary>
		/// Moves the item to another folder of the same installation; both folders must exist in
		/// the database, or an exception makes the result Unknown. A null or complete recipient
		/// list moves the .eml and .pp and indexes the message in the destination. Otherwise a
		/// forked copy for the given recipients is written into the destination under the same file
		/// name, and the original is saved back and re-added.
		/// </summary>
		public MonitoringFolderActionEnum Move( IUser user , string machine , IMonitoringFolderItem item , int monitoringFolderId , IRecipientList recipients )
		{
			try
			{
				if ( _items.ContainsKey( item.MonitoringFolderId ) )
				{
					if ( _items[ item.MonitoringFolderId ].ContainsKey( item.Guid ) )
					{
						IMonitoringFolderItem mfi = _items[ item.MonitoringFolderId ][ item.Guid ];

						if ( mfi.Status == MonitoringFolderStatusEnum.Active )
						{
							TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation( item.InstallationId );
							IInstallation installation = _instances.Find( fi.FindInstallationPredicate );

							if ( installation != null )
							{
								using ( TableMonitoringFolder tmf = new TableMonitoringFolder( installation , _dsm ) )
								{
									IMonitoringFolder monitoringFolderSrc = tmf.GetMonitoringFolderByID( item.MonitoringFolderId );
									IMonitoringFolder monitoringFolderDst = tmf.GetMonitoringFolderByID( monitoringFolderId );

									if ( monitoringFolderSrc != null && monitoringFolderDst != null )
									{
										IHistoryListEx hl = (IHistoryListEx) RemoteUtils.Connect( _localComputer , typeof( HistoryListEx ) , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity );

										if ( recipients == null || mfi.Recipients.AllExists( recipients ) ) //move full message
										{
											// The ACTION element is added before the .pp is moved,
											// so the moved .pp carries it, and hl.Add reads the
											// updated .pp text.
											AddMoveFolderAction( user , machine , item , monitoringFolderSrc.Name , monitoringFolderDst.Id , monitoringFolderDst.Name );
											hl.Add( item.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( item.Sender ) , new AlbeNixUserList( item.Recipients ), item.Subject , item.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolderSrc.Name , HistoryToActionEnum.Move , monitoringFolderDst.Name , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( item.EmlFileName , ".pp" ) ) ) );

											// The destination keeps the source file name, so
											// <guid>.eml stays <guid>.eml. File.Move throws when a
											// file of that name already exists in the destination.
											string outFileName = Path.Combine( monitoringFolderDst.Path , Path.GetFileName( item.EmlFileName ) );

											// move <guid>.eml
											File.Move( item.EmlFileName , outFileName );

											// move <guid>.pp
											File.Move( Path.ChangeExtension( item.EmlFileName , ".pp" ) , Path.ChangeExtension( outFileName , ".pp" ) );

											// clr <guid>.cache
											File.Delete( Path.ChangeExtension( item.EmlFileName , ".cache" ) );

											// reload
											AddItem( item.InstallationId , monitoringFolderDst.Id , outFileName , item.Guid );

											_log.InfoFormat( "Moved message '{0}' for all recipeints:{1} ({2})" , mfi.Guid , mfi.Recipients.Format( RecipientListTypeEnum.Email ) , outFileName );
										}
										else //move copy of full message
										{
											AddMoveFolderAction( user , machine , item , monitoringFolderSrc.Name , monitoringFolderDst.Id , monitoringFolderDst.Name );
											hl.Add( item.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( item.Sender ) , new AlbeNixUserList( item.Recipients ), item.Subject , item.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolderSrc.Name , HistoryToActionEnum.Move , monitoringFolderDst.Name , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( item.EmlFileName , ".pp" ) ) ) );

											string outFileName = Path.Combine( monitoringFolderDst.Path , Path.GetFileName( item.EmlFileName ) );

											// copy <guid>.pp
											File.Copy( Path.ChangeExtension( item.EmlFileName , ".pp" ) , Path.ChangeExtension( outFileName , ".pp" ) );

											// clr <guid>.cache
											if ( File.Exists( Path.ChangeExtension( mfi.EmlFileName , ".cache" ) ) ) File.Delete( Path.ChangeExtension( item.EmlFileName , ".cache" ) );

											// fork
											IEmailMessageForkList fl = new EmailMessageForkList();
											// The fork works as in Deliver: ff goes to the
											// destination file name, while mm overwrites the
											// source .eml and supplies the recipient list used
											// when the source is re-added.
											IEmailMessageFork mm = new EmailMessageFork( _localComputer.ProductType , _msversion , fl , EmailMessageForkTypeEnum.ToMark , null , new AlbeNixUserList( item.Recipients ) , EmailMessageForkContentLocationEnumEx.DocumentItem , File.ReadAllBytes( mfi.EmlFileName ) , new ProcessDocument() );
											IEmailMessageFork ff = mm.Fork( mfi.Guid.ToString() , new AlbeNixUserList( recipients ) , EmailMessageForkTypeEnum.ToForward );

											// update new file (copy of full message)
											ff.Parser.UpdateForkContent();
											ff.SaveToFile( outFileName , new AlbeNixUser( mfi.Sender ) , true );

											// update old file (full message)
											mm.Parser.UpdateForkContent();
											mm.SaveToFile( mfi.EmlFileName , new AlbeNixUser( mfi.Sender ) , true );

											// reload old file (full message, reload after ForkMessage.SaveMessage so recipient list is correct)
											AddItem( mfi.InstallationId , mfi.MonitoringFolderId , mfi.Sender , mm.Recipients.ToRecipientList( false ) , null , mfi.EmlFileName , mfi.Guid );

											ff.DeleteContent();
											mm.DeleteContent();

											_log.InfoFormat( "Moved message '{0}' for recipeints:{1} ({2})" , mfi.Guid , ff.Recipients.ToRecipientList( false ).Format( RecipientListTypeEnum.Email ) , outFileName );
										}

										// remove from list - for ff (moved copy) or mfi (fully moved message)
										RemoveItem( item );

										AuditLog( AuditLogTypeEnum.Move , machine , user , mfi , recipients , null , null );

										return MonitoringFolderActionEnum.OK;
									}
									else throw new Exception( "Source and/or destination monitoring folder not found in database" );
								}
							}
							else throw new Exception( "Failed to locate installation entry in database" );
						}
					}
				}

				return MonitoringFolderActionEnum.NotFound;
			}
			catch ( Exception exc )
			{
				_log.Error( string.Format( "Failed to move message '{0}'" , item.Guid ) , exc );
				return MonitoringFolderActionEnum.Unknown;
			}
		}




		public MonitoringFolderActionEnum Delete( IUser user , string machine , IMonitoringFolderItem item )
		{
			return Delete( user , machine , item , null );
		}


		/// <summary>
		/// With a null or complete recipient list, deletes the .eml, .pp and .cache and removes the
		/// entry; File.Delete does not throw for a missing file. Otherwise only the given
		/// recipients are removed from the message, which is saved back and re-indexed with the
		/// rest. History and the ACTION element are written first, while the .pp still exists.
		/// </summary>
		public MonitoringFolderActionEnum Delete( IUser user , string machine , IMonitoringFolderItem item , IRecipientList recipients )
		{
			try
			{
				if ( _items.ContainsKey( item.MonitoringFolderId ) )
				{
					if ( _items[ item.MonitoringFolderId ].ContainsKey( item.Guid ) )
					{
						IMonitoringFolderItem mfi = _items[ item.MonitoringFolderId ][ item.Guid ];

						if ( mfi.Status == MonitoringFolderStatusEnum.Active )
						{
							TableInstallation.FindInstallation fi = new TableInstallation.FindInstallation( item.InstallationId );
							IInstallation installation = _instances.Find( fi.FindInstallationPredicate );

							if ( installation != null )
							{
								using ( TableMonitoringFolder tmf = new TableMonitoringFolder( installation , _dsm ) )
								{
									IMonitoringFolder monitoringFolder = tmf.GetMonitoringFolderByID( item.MonitoringFolderId );

									if ( monitoringFolder != null )
									{
										IHistoryListEx hl = (IHistoryListEx) RemoteUtils.Connect( _localComputer , typeof( HistoryListEx ) , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity );

										if ( recipients == null || mfi.Recipients.AllExists( recipients ) ) //full message
										{
											AddDeleteFolderAction( user , machine , item , monitoringFolder.Name );
											hl.Add( item.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( item.Sender ) , new AlbeNixUserList( item.Recipients ), item.Subject , item.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolder.Name , HistoryToActionEnum.Delete , "" , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( item.EmlFileName , ".pp" ) ) ) );

											// delete <guid>.eml
											File.Delete( item.EmlFileName );

											// delete <guid>.pp
											File.Delete( Path.ChangeExtension( item.EmlFileName , ".pp" ) );

											// delete <guid>.cache
											File.Delete( Path.ChangeExtension( item.EmlFileName , ".cache" ) );

											// remove from list
											RemoveItem( item );

											_log.InfoFormat( "Deleted message '{0}' for all recipeints:{1}" , mfi.Guid , mfi.Recipients.Format( RecipientListTypeEnum.Email ) );
										}
										else //copy of full message
										{
											AddDeleteFolderAction( user , machine , item , monitoringFolder.Name );
											hl.Add( item.InstallationId , DateTime.Now , new TimeSpan( 0 ) , new IPAddress( IPAddress.None.GetAddressBytes() ) , new AlbeNixUser( item.Sender ) , new AlbeNixUserList( item.Recipients ), item.Subject , item.SizeKB , HistoryFromActionEnum.Unknown , monitoringFolder.Name , HistoryToActionEnum.Delete , "" , "" , BinarySerialize.ToBuffer( System.IO.File.ReadAllText( Path.ChangeExtension( item.EmlFileName , ".pp" ) ) ) );

											// del <guid>.cache
											if ( File.Exists( Path.ChangeExtension( mfi.EmlFileName , ".cache" ) ) ) File.Delete( Path.ChangeExtension( item.EmlFileName , ".cache" ) );

											// fork
											IEmailMessageForkList fl = new EmailMessageForkList();
											IEmailMessageFork mm = new EmailMessageFork( _localComputer.ProductType , _msversion , fl , EmailMessageForkTypeEnum.ToMark , null , new AlbeNixUserList( item.Recipients ) , EmailMessageForkContentLocationEnumEx.DocumentItem , File.ReadAllBytes( mfi.EmlFileName ) , new ProcessDocument() );
											// Removes the given recipients from mm. The updated
											// message then overwrites the .eml, and AddItem
											// re-indexes it with mm's remaining recipients under
											// the same Guid.
											mm.Recipients.Remove( new AlbeNixUserList( recipients ) ); // delete recipient - keep rest of message

											// update <guid>.eml (full message)
											mm.Parser.UpdateForkContent();
											mm.SaveToFile( mfi.EmlFileName , new AlbeNixUser( mfi.Sender ) , true );

											// reload <guid>.eml
											AddItem( mfi.InstallationId , mfi.MonitoringFolderId , mfi.Sender , mm.Recipients.ToRecipientList( false ) , null , mfi.EmlFileName , mfi.Guid );

											mm.DeleteContent();

											_log.InfoFormat( "Deleted message '{0}' for recipeints:{1}. Remaining recipients:{2}" , mfi.Guid , recipients.Format( RecipientListTypeEnum.Email ) , mm.Recipients.ToRecipientList( false ).Format( RecipientListTypeEnum.Email ) );
										}

										AuditLog( AuditLogTypeEnum.Delete , machine , user , mfi , recipients , null , null );

										return MonitoringFolderActionEnum.OK;
									}
									else throw new Exception( "Monitoring folder not found in database" );
								}
							}
							else throw new Exception( "Failed to locate installation entry in database" );
						}
					}
				}

				return MonitoringFolderActionEnum.NotFound;
			}
			catch ( Exception exc )
			{
				_log.Error( string.Format( "Failed to delete message '{0}'" , item.Guid ) , exc );
				return MonitoringFolderActionEnum.Unknown;
			}
		}

		private void AddDeliverFolderAction( IUser user , string machineName , IMonitoringFolderItem item , string folderName , bool processRules )
		{
			AddDeliverFolderAction( user , machineName , item , folderName , null , processRules );
		}

		/// <summary>
		/// Attributes: toRecipients only when a recipient subset was given, deliverMessage always
		/// "true", and processFollowingRules "true" or "false".
		/// </summary>
		private void AddDeliverFolderAction( IUser user , string machineName , IMonitoringFolderItem item , string folderName , IRecipientList recipients , bool processRules )
		{
			IDictionary<string , string> attributes = new Dictionary<string , string>();

			if ( recipients != null ) attributes.Add( "toRecipients" , recipients.Format( RecipientListTypeEnum.Email ) );
			attributes.Add( "deliverMessage" , "true" );
			attributes.Add( "processFollowingRules" , processRules ? "true" : "false" );

			AddFolderAction( user , machineName , item , folderName , attributes );
		}

		/// <summary>
		/// Records the destination folder's id and name alongside the source folder name that
		/// AddFolderAction writes.
		/// </summary>
		private void AddMoveFolderAction( IUser user , string machineName , IMonitoringFolderItem item , string folderName , int toFolderId , string toFolderName )
		{
			IDictionary<string , string> attributes = new Dictionary<string , string>();

			attributes.Add( "moveMessageToFolder" , "true" );
			attributes.Add( "moveMessageToFolderId" , toFolderId.ToString() );
			attributes.Add( "moveMessageToFolderName" , toFolderName );

			AddFolderAction( user , machineName , item , folderName , attributes );
		}

		private void AddRedirectFolderAction( IUser user , string machineName , IMonitoringFolderItem item , string folderName , string toEmailAddress )
		{
			IDictionary<string , string> attributes = new Dictionary<string , string>();

			attributes.Add( "redirectMessage" , "true" );
			attributes.Add( "redirectMessageToEmail" , toEmailAddress );

			AddFolderAction( user , machineName , item , folderName , attributes );
		}

		private void AddDeleteFolderAction( IUser user , string machineName , IMonitoringFolderItem item , string folderName )
		{
			IDictionary<string , string> attributes = new Dictionary<string , string>();

			attributes.Add( "deleteMessage" , "true" );

			AddFolderAction( user , machineName , item , folderName , attributes );
		}

		/// <summary>
		/// Rewrites the item's .pp XML through a temporary file, copying every node as read. Right
		/// after ROOT's start tag it inserts an ACTION element with isFolderAction ("true" and no
		/// user attribute when user is null), the machine if given, the source folder id and name,
		/// and the caller's attributes. A missing .pp throws to the calling Deliver, Move or
		/// Delete.
		/// </summary>
		private void AddFolderAction( IUser user , string machineName , IMonitoringFolderItem item , string folderName , IDictionary<string , string >attributes )
		{
			string tmp = Path.GetTempFileName();

			using ( StreamReader sr = File.OpenText( Path.ChangeExtension( item.EmlFileName , ".pp" ) ) )
			{
				// A null XmlResolver keeps the reader from fetching any external DTD or entity the
				// .pp refers to.
				using( XmlReader xr = new XmlTextReader( sr ) { XmlResolver = null } )
				{
					using ( XmlTextWriter xw = new XmlTextWriter( tmp , Encoding.UTF8 ) )
					{
						while( xr.Read() )
						{
							if( xr.IsStartElement( "ROOT" ) )
							{
								XmlUtils.WriteShallowNode( xr , xw );

								xw.WriteStartElement( "ACTION" );

								xw.WriteAttributeString( "isFolderAction" , user == null ? "true" : "false" );
								if ( user != null ) xw.WriteAttributeString( "user" , user.Name );
								if ( !string.IsNullOrEmpty( machineName ) ) xw.WriteAttributeString( "machine" , machineName );
								xw.WriteAttributeString( "fromFolderId" , item.MonitoringFolderId.ToString() );
								xw.WriteAttributeString( "fromFolderName" , folderName );

								foreach ( KeyValuePair<string , string> pair in attributes )
									xw.WriteAttributeString( pair.Key , pair.Value );

								xw.WriteEndElement();
							}
							else XmlUtils.WriteShallowNode( xr , xw );
						}
					}
				}
			}

			// The temp file replaces the .pp only after the reader and writer are closed, so the
			// .pp is not open while it is overwritten; the temp file is deleted afterwards.
			File.Copy( tmp , Path.ChangeExtension( item.EmlFileName , ".pp" ) , true );
			File.Delete( tmp );
		}


		/// <summary>
		/// Reads the caller's web-manager permissions from the installation's admin user table,
		/// including shared mailboxes when SYS_WEBMAN_PERMISSIONS_INCLUDE_SHARED is set. When the
		/// installation is not loaded or anything throws, the result is a None permissions object
		/// with an empty recipient list.
		/// </summary>
		public IWebManagerUserPermissions GetUserPermissions( int installationId , IDomainUser user )
		{
			try
			{
				TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
				IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

				if ( ii != null )
				{
					using ( TableAdminUser tau = new TableAdminUser( ii , _dsm ) )
					{
						// GetSystemParameter returns false here when the installation is unknown,
						// whatever default is given.
						bool includeShared = GetSystemParameter( installationId, "SYS_WEBMAN_PERMISSIONS_INCLUDE_SHARED", false) ;
						if (includeShared)
							_log.DebugFormat("Including shared mailboxes when obtaining email addresses for user permissions (User:{0})", user);
						return tau.GetWebManagerUserPermissions( user , includeShared );
					}
				}
			}
			catch ( Exception exc )
			{
				_log.Error( "Excpetion occured while reading user permissions" , exc );
			}

			return new WebManagerUserPermissions( AdminUserPermissionsTypeEnum.None , user , null , null , new RecipientList() );
		}


		/// <summary>
		/// Starts the folder tree at the top-level folders, those without a parent.
		/// </summary>
		public ISimpleMonitoringFolderList GetFolders( int installationId , IWebManagerUserPermissions permissions , bool allowIfNotFound )
		{
			return GetFolders( installationId , null , permissions , allowIfNotFound );
		}
		
		/// <summary>
		/// Builds one level of the tree: the folders whose parent matches parentFolder, or that
		/// have no parent at the top level. Each gets its permissions for the caller and children
		/// from a recursive call. Each call enumerates the whole folder table, so a tree of n
		/// folders costs n+1 enumerations. Errors are logged and yield the partial list for that
		/// level.
		/// </summary>
		private ISimpleMonitoringFolderList GetFolders( int installationId , ISimpleMonitoringFolder parentFolder , IWebManagerUserPermissions permissions , bool allowIfNotFound )
		{
			ISimpleMonitoringFolderList smfl = new SimpleMonitoringFolderList();

			try
			{
				TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
				IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

				if ( ii != null )
				{
					using ( TableMonitoringFolder tmf = new TableMonitoringFolder( ii , _dsm ) )
					{
                        foreach (IMonitoringFolder mf in tmf.MonitoringFolders)
                        {
                            if ((parentFolder == null && mf.Parent == null) || (parentFolder != null && mf.Parent != null && mf.Parent.Id == parentFolder.Id))
                            {
                                ISimpleMonitoringFolder smf = new SimpleMonitoringFolder(mf, GetPermissions(installationId, mf.Id, permissions, allowIfNotFound), parentFolder);
                                smfl.Add(smf);

                                foreach (ISimpleMonitoringFolder child in GetFolders(installationId, smf, permissions, allowIfNotFound))
                                    smf.Children.Add(child);
                            }
                        }
					}
				}
			}
			catch ( Exception exc )
			{
				_log.Error( "Excpetion occured while reading folder list" , exc );
			}

			return smfl;
		}

		/// <summary>
		/// GlobalAdmin gets a SimpleAdminPermission built with true. LocalAdmin is checked by admin
		/// user id and NormalUser by email addresses. Any other type, an unknown installation, null
		/// permissions or an exception falls back to a permission built from allowIfNotFound.
		/// </summary>
		public ISimpleAdminPermission GetPermissions( int installationId , int monitoringFolderId , IWebManagerUserPermissions permissions , bool allowIfNotFound )
		{
			try
			{
				TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
				IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

				if ( ii != null && permissions != null )
				{
					using ( TableMonitoringFolderPermissions tmfp = new TableMonitoringFolderPermissions( ii , _dsm ) )
					{
						switch ( permissions.Type )
						{
							case AdminUserPermissionsTypeEnum.GlobalAdmin : return new TableAdminPermission.SimpleAdminPermission( true );
							case AdminUserPermissionsTypeEnum.LocalAdmin :  return tmfp.GetMonitoringPermissionsByFolderIDAndUser( monitoringFolderId , permissions.AdminUserId , allowIfNotFound );
							case AdminUserPermissionsTypeEnum.NormalUser :  return tmfp.GetMonitoringPermissionsByFolderIDAndUser( monitoringFolderId , permissions.EmailAddresses , allowIfNotFound );
						}
					}
				}
			}
			catch ( Exception exc )
			{
				_log.Error( "Excpetion occured while reading folder permissions" , exc );
			}

			return new TableAdminPermission.SimpleAdminPermission( allowIfNotFound );
		}

		
		/// <summary>
		/// When the installation is not loaded, each overload returns its type's default (false, 0
		/// or null), not def; otherwise SystemParameters receives def along with the name.
		/// </summary>
		public bool GetSystemParameter( int installationId , string name , bool def )
		{
			bool ret = false;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				ret = SystemParameters.GetSystemParameter( _dsm , ii , name , def );
			}

			return ret;
		}

		public int GetSystemParameter( int installationId , string name , int def )
		{
			int ret = 0;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				ret = SystemParameters.GetSystemParameter( _dsm , ii , name , def );
			}

			return ret;
		}

		/// <summary>
		/// Returns null when the installation is not loaded, even when def is not null.
		/// </summary>
		public string[] GetSystemParameter( int installationId , string name , string[] def )
		{
			string[] ret = null;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				ret = SystemParameters.GetSystemParameter( _dsm , ii , name , def );
			}

			return ret;
		}

		public string GetSystemParameter( int installationId , string name , string def )
		{
			string ret = null;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				ret = SystemParameters.GetSystemParameter( _dsm , ii , name , def );
			}

			return ret;
		}


		/// <summary>
		/// Starts from defaults whose URL is built from this machine's name, and replaces them with
		/// the PPE_WEB_MANAGER_OPTIONS setting when it exists. The cast expects WebManagerOptions
		/// data; a failure there or in the lookup is logged and the defaults are returned.
		/// </summary>
		public IWebManagerOptions GetWebManagerOptions( int installationId )
		{
			IWebManagerOptions wmo = new WebManagerOptions( new Uri( string.Format( "http://{0}/AlbeNixEmail/" , Environment.MachineName ) ) , true , true , true , true , true , true , false );

			try
			{
				TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
				IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

				if ( ii != null )
				{
					using ( TableSettings ts = new TableSettings( ii , _dsm ) )
					{
						ISetting setting = ts.GetSettingByName( "PPE_WEB_MANAGER_OPTIONS" );

						if ( setting != null )
							wmo = (WebManagerOptions) setting.Data;
					}
				}
			}
			catch ( Exception exc )
			{
				_log.Error( "Excpetion occured while reading web manager options" , exc );
			}

			return wmo;
		}

		/// <summary>
		/// Asks the installation's Filter whether the address, wrapped in a user object, is in the
		/// given predefined filter. An installation that is not loaded answers false.
		/// </summary>
		public bool ExistsInFilter( int installationId , PredefinedFilterTypeEnum type , IEmailAddress emailAddress , IUser filterUser )
		{
			bool ret = false;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				using ( Filter f = new Filter( _log , _dsm , ii ) )
				{
					IProcessDocumentItem dummy = new ProcessDocumentItem( null , "IGNORE" );

					ret = f.ExistsInFilter( type , new AlbeNixUser( emailAddress ) , filterUser , dummy );
				}
			}

			return ret;
		}

		/// <summary>
		/// IP variant: asks the installation's Filter whether the address falls in the given range
		/// type; false when the installation is not loaded.
		/// </summary>
		public bool ExistsInFilter( int installationId , IpRangeTypeEnum type , IPAddress ipAddress )
		{
			bool ret = false;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				using ( Filter f = new Filter( _log , _dsm , ii ) )
				{
					IProcessDocumentItem dummy = new ProcessDocumentItem( null , "IGNORE" );

					ret = f.ExistsInFilter( type , ipAddress , dummy );
				}
			}

			return ret;
		}

		/// <summary>
		/// True when the address's domain or the full address matches an exception in the
		/// PPE_AS_WL_AUTOLEARN setting. False when the installation or the setting is missing.
		/// </summary>
		public bool ExistsInWhitelistExclude( int installationId , IEmailAddress emailAddress )
		{
			bool ret = false;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );
			
			if ( ii != null )
			{
				using ( TableSettings ts = new TableSettings( ii , _dsm ) )
				{
					ISetting setting = ts.GetSettingByName( "PPE_AS_WL_AUTOLEARN" );

					if ( setting != null )
					{
						IWhitelistAutoLearn autoLearnSettings = (IWhitelistAutoLearn) setting.Data;

						List< IFilterExpression > exceptions = autoLearnSettings.Exceptions;

						QuariTo.Common.FilterExpression.FindFilterExpression fdomain = new QuariTo.Common.FilterExpression.FindFilterExpression( emailAddress.EmailDomain );
						QuariTo.Common.FilterExpression.FindFilterExpression faddress = new QuariTo.Common.FilterExpression.FindFilterExpression( emailAddress.Address );

						ret = exceptions.Find( fdomain.MatchFilterExpressionPredicate ) != null || exceptions.Find( faddress.MatchFilterExpressionPredicate ) != null;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Adds the address to the given predefined filter through the installation's Filter and
		/// returns its result, or Unknown when the installation is not loaded. Deliver calls this
		/// with UserWhitelistExclude for challenge-response releases.
		/// </summary>
		public FilterAddSkippedEnum AddToFilter( int installationId , PredefinedFilterTypeEnum type , IEmailAddress emailAddress , IUser filterUser )
		{
			FilterAddSkippedEnum ret = FilterAddSkippedEnum.Unknown;
			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				using ( Filter f = new Filter( _log , _dsm , ii ) )
				{				
					IProcessDocumentItem dummy = new ProcessDocumentItem( null , "IGNORE" );

					ret = f.AddToFilter( type , new AlbeNixUser( emailAddress ) , filterUser , dummy );
				}
			}

			return ret;
		}

		/// <summary>
		/// IP variant of AddToFilter, with the same Unknown result for an installation that is not
		/// loaded.
		/// </summary>
		public FilterAddSkippedEnum AddToFilter( int installationId , IpRangeTypeEnum type , IPAddress ipAddress )
		{
			FilterAddSkippedEnum ret = FilterAddSkippedEnum.Unknown;
			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				using ( Filter f = new Filter( _log , _dsm , ii ) )
				{				
					IProcessDocumentItem dummy = new ProcessDocumentItem( null , "IGNORE" );

					ret = f.AddToFilter( type , ipAddress , dummy );
				}
			}

			return ret;
		}

		/// <summary>
		/// True when the licensed user table finds an entry for the address; false for an
		/// installation that is not loaded.
		/// </summary>
		public bool UserIsLicensed( int installationId , IEmailAddress emailAddress )
		{
			bool ret = false;

			TableInstallation.FindInstallation fip = new TableInstallation.FindInstallation( installationId );
			IInstallation ii = _instances.Find( fip.FindInstallationPredicate );

			if ( ii != null )
			{
				using ( TableLicensedUser tlu = new TableLicensedUser( ii , _dsm ) )
				{
					ret = tlu.GetLicensedUserByEmail( emailAddress.Address , true ) != null;
				}
			}

			return ret;
		}

		/// <summary>
		/// Appends one row to the audit log unless the EnableAuditLogging registry value, which
		/// defaults to true, turns it off. Any failure is logged and swallowed, so auditing never
		/// changes the result of a Deliver, Move or Delete.
		/// </summary>
		private void AuditLog( AuditLogTypeEnum type , string machine , IUser user , IMonitoringFolderItem mfi , IRecipientList recipients , IFilter filter , IEmailAddress emailAddress )
		{
			try
			{
				if ( !RegistryAccess.GetLMValue( ( ProductTypeEnum ) Enum.Parse( typeof( ProductTypeEnum ) , QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName ) , "EnableAuditLogging" , true ) ) return;

				// Uses one file per day, named from the current date in yyyyMMdd form, inside the
				// audit log path.
				string file = Path.Combine( ProductInformation.GetPath( _localComputer.ProductType , AlbeNixPathEnum.AuditLogPath ) , string.Format( "PPE_AUDIT{0}.log" , DateTime.Now.ToString("yyyyMMdd") ) );

				// Append mode places Position at the end, so Position 0 means a new or empty file
				// and the header is written once. FileShare.ReadWrite lets other readers and
				// writers keep the file open meanwhile.
				using ( FileStream fs = new FileStream( file , FileMode.Append , FileAccess.Write , FileShare.ReadWrite ) )
				{
					using ( StreamWriter sw = new StreamWriter( fs ) )
					{
						if( fs.Position == 0 ) sw.WriteLine( "Date\tTime\tServer\tClient\tUser\tAction\tSender\tRecipient\tSubject\tSize" );

						// Message actions write the item row; when mfi is null the filter row is
						// written instead.
						if ( mfi != null ) sw.WriteLine( CreateAuditLogEntry( type , machine , user , mfi , recipients ) );
						else sw.WriteLine( CreateAuditLogEntry( type , machine , user , filter , emailAddress ) );
					}
				}
			}
			catch ( Exception exc )
			{
				_log.Error( exc );
				//ignore
			}
		}

		/// <summary>
		/// Builds a tab-separated row matching the ten header columns, with date and time in the
		/// current culture's short-date and long-time formats. The recipient column shows the
		/// subset acted on, or all item recipients when the list is null. A null user is written as
		/// a fixed name.
		/// </summary>
		private string CreateAuditLogEntry( AuditLogTypeEnum type , string machine , IUser user , IMonitoringFolderItem mfi , IRecipientList recipients )
		{
			StringBuilder sb = new StringBuilder();

			sb.Append( string.Format( "{0}\t" , DateTime.Now.ToShortDateString() ) );
			sb.Append( string.Format( "{0}\t" , DateTime.Now.ToLongTimeString() ) );
			sb.Append( string.Format( "{0}\t" , System.Environment.MachineName ) );
			sb.Append( string.Format( "{0}\t" , machine ) );
			sb.Append( string.Format( "{0}\t" , user != null ? user.Name : "Policy Parol" ) );
			sb.Append( string.Format( "{0}\t" , type ) );
			sb.Append( string.Format( "{0}\t" , mfi.Sender.Address ) );
			sb.Append( string.Format( "{0}\t" , recipients != null ? recipients.Format( RecipientListTypeEnum.Email) : mfi.Recipients.Format( RecipientListTypeEnum.Email ) ) );
			sb.Append( string.Format( "{0}\t" , mfi.Subject ) );
			sb.Append( string.Format( "{0}" , mfi.SizeKB ) );

			return sb.ToString();
		}

		/// <summary>
		/// Filter variant of the row: the address goes in the Sender column and the filter name in
		/// the Subject column, while Recipient and Size stay empty.
		/// </summary>
		private string CreateAuditLogEntry( AuditLogTypeEnum type , string machine , IUser user , IFilter filter , IEmailAddress emailAddress )
		{
			StringBuilder sb = new StringBuilder();

			sb.Append( string.Format( "{0}\t" , DateTime.Now.ToShortDateString() ) );
			sb.Append( string.Format( "{0}\t" , DateTime.Now.ToLongTimeString() ) );
			sb.Append( string.Format( "{0}\t" , System.Environment.MachineName ) );
			sb.Append( string.Format( "{0}\t" , machine ) );
			sb.Append( string.Format( "{0}\t" , user != null ? user.Name : "Policy Parol" ) );
			sb.Append( string.Format( "{0}\t" , type ) );
			sb.Append( string.Format( "{0}\t" , emailAddress ) );
			sb.Append( string.Format( "{0}\t" , "" ) );
			sb.Append( string.Format( "{0}\t" , filter.Name ) );
			sb.Append( string.Format( "{0}" , "" ) );

			return sb.ToString();
		}
	}
}
