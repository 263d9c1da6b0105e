/*
 * Exposes a .pst extractor through the host's component interface and, in Analyze, splits one
 * incoming PST item into one queue document per message. Analyze picks a PST processor from the
 * directory and connects to its remote utility. It reads each message and queues an ArchiverData
 * document linked to the parent's metadata id, then queues a sync RemoveData command for the
 * original PST. Flags written into xmlMetaData record the outcome, and the extractor's own flag
 * stops the same item being split again. Load with StartAdding stores the storage driver in Config
 * before building install data, because stored-procedure names depend on it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.DirectoryServices;
using System.Xml;
using QuariTo.Utils;


using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.PST;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
	/// <summary>
	/// Enabled state and the item count live in Config and the registry, so every instance in the
	/// process shares them.
	/// </summary>
	public class Extractor : IMetaExtractorComponent
	{
		public int Priority
		{
			get
			{
				return 0;
			}
		}

		public bool Enabled
		{
			get
			{
				// A missing registry value counts as enabled.
				return Config.ExtractorEnabled;
			}
			set
			{
				Config.ExtractorEnabled = value;
			}
		}

		public int ItemsExtracted
		{
			get
			{
				// The registry count that Analyze increments after a PST is extracted or flagged
				// NOPASSWORD.
				return PST.Config.ExtractedItemsNo;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return false;
			}
		}

		public Version AssemblyVersion
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version;
			}
		}

		public DateTime AssemblyDate
		{
			get
			{
				// Taken from the timestamp of the assembly file on disk, not from anything stored
				// inside the assembly.
				FileInfo fileInfo = new FileInfo( Assembly.GetExecutingAssembly().Location );
				return fileInfo.LastWriteTime;
			}
		}

		public int parameterCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The extractor has no parameters, so any index yields null and a read-only description of
		/// type object with empty name and text.
		/// </summary>
		public object GetParameter( int index, string language, out ExtractorParam extractorParameter )
		{
			extractorParameter = new ExtractorParam();
			extractorParameter.Type = Type.GetType( "System.Object" );
			extractorParameter.Name = "";
			extractorParameter.Description = "";
			extractorParameter.ReadOnly = true;
			return null;
		}

		/// <summary>
		/// Ignored, since there are no parameters to set.
		/// </summary>
		public void SetParameter( int index, object value )
		{
		}

		public string Name
		{
			get
			{
				return Config.ExtractorName;
			}
		}
		
		public string Description( string language )
		{
			// An unknown or null language falls back to English through GetCulture, and a missing
			// resource yields an empty string.
			return ResourceUtils.GetString( ResourceUtils.GetCulture( language ), "EXTRACTOR_DESCRIPTION" );
		}

		public string[] ContentTypes
		{
			get
			{
				// Returns an empty array; only Extensions names what this extractor handles.
				List<string> contentTypes = new List<string>();
				return contentTypes.ToArray();
			}
		}

		public string[] Extensions
		{
			get
			{
				List<string> extensions = new List<string>();
				// Lower case, to match the ToLower comparison in Analyze.
				extensions.Add( ".pst" );
				return extensions.ToArray();
			}
		}

		public MetaExtractorSendToQueueEnum ResendToQueue
		{
			get
			{
                return MetaExtractorSendToQueueEnum.NoResending;
			}
		}

		/// <summary>
		/// Only StartAdding does any work; other modes return true with xmlLoadData null. Any
		/// exception from registration or from building install data turns into false.
		/// </summary>
		public bool Load( ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData )
		{
			xmlLoadData = null;
			try
			{
				if( loadMode == ComponentLoadMode.StartAdding )
				{
					// Set driver type to make choice of proper procedures dependent of driver
					Config.StorageDriverType = driverType;

					// prepare install process
					Install.RegisterExtractor();

					// create SQL scripts only if adding process is starting
					if( RegistryAccess.GetPPAInt( Constants.regRunSQLScriptsOnStartup, 1 ) == 1 )
					{
						// The registry setting defaults to 1 when absent, so install data is built
						// unless another value is stored there.
						xmlLoadData = Install.GetXmlLoadData( driverType );
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// This overload takes no driver type and only hands back an empty document.
		/// </summary>
		public bool Load( ComponentLoadMode loadMode, out XmlDocument xmlLoadData )
		{
			xmlLoadData = new XmlDocument();
			return true;
		}
		public bool Unload()
		{
			return true;
		}

		/// <summary>
		/// Synchronized locks on the instance, so concurrent Analyze calls on one extractor run one
		/// at a time.
		/// </summary>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public MetaExtractorResult Analyze( XmlDocument xmlData, out XmlDocument xmlMetaData, out List<XmlDocument> listQueue )
		{
			// The result stays ExtractionFailed for items that are already flagged, lack
			// ArchiverData, are not .pst or find no processor. Only an exception gives
			// ExtractionFailed_Unexpected_Error.
			MetaExtractorResult retVal = MetaExtractorResult.ExtractionFailed;
			xmlMetaData = null;
			listQueue = null;
			try
			{
				// We should never try to re-extract a PST file, because it would result in a circular reference
				// The PST would be extracted, new sub-items created, and the PST extracted again etc.
				ArchiverFlags flags = null;
				if( ArchiverFlags.Exists( xmlData ) )
				{
					// The flags are kept, because CONTENTDEL and NOPASSWORD on the input later
					// decide which flags go into xmlMetaData.
					flags = new ArchiverFlags( xmlData );
					if( flags.FlagExists(Config.ExtractorFlagName) )
					{
						return retVal;
					}
				}

				ArchiverData data;
				ArchiverDataStorage dataStorage;
				ArchiverMetadataStorage metaDataStorage;
				LicenseInformation licInfo;
				DirectoryEntry currentPstProcessor = null;
				string password, decryptedMessage, localID;
				bool pstOpenedWithoutPassword;
				ArchiverSProc archiverSProc;
				XmlDocument xmlDocument;
				LicenseInformation newLicenseInformation;

				if( ArchiverData.Exists( xmlData ) )
				{
					// 1. Get the file
					data = new ArchiverData( xmlData );
					dataStorage = new ArchiverDataStorage( xmlData );
					metaDataStorage = new ArchiverMetadataStorage( xmlData );
					licInfo = new LicenseInformation( xmlData );

					// The comparison ignores case, so ".PST" and ".pst" both pass; a null
					// extension falls through with ExtractionFailed.
					if( data.extension != null )
					{
						if ( data.extension.ToLower().Equals( ".pst" ) )
						{
							// Picks a processor at random. Null means none is registered or the
							// lookup failed.
							currentPstProcessor = Config.GetOnePstProcessor();
							if( currentPstProcessor == null )
							{
								return retVal;
							}
							// An empty password is sent when the item carries none; its length
							// later decides whether the PASSWORD flag is set.
							password = ArchiverPassword.Exists( xmlData ) ? new ArchiverPassword( xmlData ).password : "";
							localID = "";
							pstOpenedWithoutPassword = false;
							archiverSProc = null;
							xmlDocument = null;
							newLicenseInformation = null;

                            // Host and port come from the chosen processor's directory entry, and
                            // the whole item XML and password are sent to that utility below.
                            PSTUtilityBase pstUtility = Connect.GetPSTUtilityObject( Config.PstProcessorDotNetRemotingHost( currentPstProcessor ), Config.PstProcessorDotNetRemotingPort( currentPstProcessor ) );

                            // True means messages can be read. On false, pstOpenedWithoutPassword
                            // separates a PST that needs a password from any other load failure.
                            if( pstUtility.LoadFromXml( xmlData.OuterXml, password, out pstOpenedWithoutPassword ) )
							{
								// The loop ends when the utility reports no further message; each
								// message arrives as ArchiverData XML.
								while( pstUtility.GetNextMessage( out localID, out decryptedMessage ) )
								{
									xmlDocument = null;

									XmlDocument dataPST = new XmlDocument();
									dataPST.LoadXml( decryptedMessage );
									ArchiverData emailData = new ArchiverData( dataPST );

									// Add the email to the queue
									ArchiverData singleData = new ArchiverData();
									// The reference names this machine and
									// Config.DotNetRemotingPort together with the LocalDataPath
									// reported for the message.
									singleData.AddDataReference( System.Environment.MachineName, Config.DotNetRemotingPort, emailData.LocalDataPath, false );
									// belongsto links each message to the PST's metadata record.
									// Encoding, manager, type and user come from the PST, and the
									// other fields come from the message.
									singleData.belongsto = metaDataStorage.metadataid;
									singleData.contentid = emailData.contentid;
									singleData.entryid = emailData.entryid;
									singleData.contenttype = emailData.contenttype;
									singleData.datecreated = emailData.datecreated;
									singleData.datemodified = emailData.datemodified;
									singleData.encoding = data.encoding;
									singleData.location = emailData.location;
									singleData.locationtype = emailData.locationtype;
									singleData.managerGuid = data.managerGuid;
									singleData.name = emailData.name.Trim();
									singleData.extension = emailData.extension;
									singleData.type = data.type;
									singleData.userGuid = data.userGuid;
									singleData.doNotStoreOriginalData = false;
									
									xmlDocument = XMLExImp.ToDocument( typeof( ArchiverData ), singleData );
									ArchiverDataStorage newDataStorage = new ArchiverDataStorage();
									// Children keep only the PST's compression and encryption
									// methods from its storage settings.
									newDataStorage.compressionMethod = dataStorage.compressionMethod;
									newDataStorage.encryptionMethod = dataStorage.encryptionMethod;
									xmlDocument.DocumentElement.AppendChild( xmlDocument.ImportNode( XMLExImp.ToNode( typeof( ArchiverDataStorage ), newDataStorage ), true ) );
									// License fields are copied into a fresh object and appended
									// after the storage node.
									newLicenseInformation = new LicenseInformation();
									newLicenseInformation.AgentType = licInfo.AgentType;
									newLicenseInformation.ID = licInfo.ID;
									newLicenseInformation.INSTALLATION_DATE = licInfo.INSTALLATION_DATE;
									newLicenseInformation.SERIAL = licInfo.SERIAL;
									xmlDocument.DocumentElement.AppendChild( xmlDocument.ImportNode( XMLExImp.ToNode( typeof( LicenseInformation ), newLicenseInformation ), true ) );

                                    if( listQueue == null )
									{
										listQueue = new List<XmlDocument>();
									}
									// Message documents are queued in the order the utility
									// returns them, all before the removal command.
									listQueue.Add( xmlDocument );
								}

								// Closes the remote session once every message has been read and
								// before the removal command is built.
								pstUtility.LogOff();
								xmlDocument = null;

								// Delete the PST file from the original storage as there should not be a copy of the PST after the extraction
								archiverSProc = new ArchiverSProc();
								archiverSProc.component = this.Name;
								archiverSProc.date = DateTime.Now;
								archiverSProc.COMMAND.type = XmlCommandTypeEnum.Sync;
								archiverSProc.COMMAND.name = "AlbeNix.Archiver.DataStorage.RemoveData";
								// Three variables: the PST's content id and encryption id as
								// inputs, and an integer error code as output, initialised to "0".
								archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[ 3 ];
								archiverSProc.COMMAND.VARIABLE[ 0 ] = new ArchiverSProc.Variable();
								archiverSProc.COMMAND.VARIABLE[ 0 ].name = "@CID";
								archiverSProc.COMMAND.VARIABLE[ 0 ].length = 47;
								archiverSProc.COMMAND.VARIABLE[ 0 ].encoding = XmlValueEncodingTypeEnum.Unicode;
								archiverSProc.COMMAND.VARIABLE[ 0 ].VALUE = data.contentid;
								archiverSProc.COMMAND.VARIABLE[ 0 ].type = XmlVariableTypeEnum.IN;
								archiverSProc.COMMAND.VARIABLE[ 0 ].direction = XmlVariableDirectionEnum.In;
								archiverSProc.COMMAND.VARIABLE[ 1 ] = new ArchiverSProc.Variable();
								archiverSProc.COMMAND.VARIABLE[ 1 ].name = "@ENID";
								archiverSProc.COMMAND.VARIABLE[ 1 ].length = 32;
								archiverSProc.COMMAND.VARIABLE[ 1 ].encoding = XmlValueEncodingTypeEnum.Unicode;
								archiverSProc.COMMAND.VARIABLE[ 1 ].VALUE = dataStorage.encryptionid;
								archiverSProc.COMMAND.VARIABLE[ 1 ].type = XmlVariableTypeEnum.IN;
								archiverSProc.COMMAND.VARIABLE[ 1 ].direction = XmlVariableDirectionEnum.In;
								archiverSProc.COMMAND.VARIABLE[ 2 ] = new ArchiverSProc.Variable();
								archiverSProc.COMMAND.VARIABLE[ 2 ].name = "@ERRORCODE";
								archiverSProc.COMMAND.VARIABLE[ 2 ].length = 0;
								archiverSProc.COMMAND.VARIABLE[ 2 ].encoding = XmlValueEncodingTypeEnum.Unicode;
								archiverSProc.COMMAND.VARIABLE[ 2 ].VALUE = "0";
								archiverSProc.COMMAND.VARIABLE[ 2 ].type = XmlVariableTypeEnum.Int;
								archiverSProc.COMMAND.VARIABLE[ 2 ].direction = XmlVariableDirectionEnum.Out;

								// The removal command carries its own copy of the license info,
								// like each message document.
								xmlDocument = XMLExImp.ToDocument( typeof( ArchiverSProc ), archiverSProc );
								newLicenseInformation = new LicenseInformation();
								newLicenseInformation.AgentType = licInfo.AgentType;
								newLicenseInformation.ID = licInfo.ID;
								newLicenseInformation.INSTALLATION_DATE = licInfo.INSTALLATION_DATE;
								newLicenseInformation.SERIAL = licInfo.SERIAL;
								xmlDocument.DocumentElement.AppendChild( xmlDocument.ImportNode( XMLExImp.ToNode( typeof( LicenseInformation ), newLicenseInformation ), true ) );
								// Needed when the PST held no messages: the list is created here
								// and holds only the removal command.
								if( listQueue == null )
								{
									listQueue = new List<XmlDocument>();
								}
								listQueue.Add( xmlDocument );

								// plus deletion of the physical content file
								if( flags != null )
								{
									// CONTENTDEL on the input item is carried over into
									// xmlMetaData.
									if( flags.FlagExists( Constants.MetadataStorageFlag_CONTENTDEL ) )
									{
										XmlClassUtils.SetFlag( Name, metaDataStorage.metadatastorageid, metaDataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_CONTENTDEL, ref xmlMetaData );
									}
								}

								if( flags != null )
								{
									if( flags.FlagExists( Constants.MetadataStorageFlag_NOPASSWORD ) )
									{
										// A successful open clears any NOPASSWORD flag left from
										// an earlier attempt on this item.
										XmlClassUtils.UnsetFlag( Name, metaDataStorage.metadatastorageid, metaDataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_NOPASSWORD, ref xmlMetaData );
									}
								}

								if( password.Length > 0 )
								{
									// Example: an item with a stored password gets PASSWORD set;
									// one opened with "" does not.
									XmlClassUtils.SetFlag( Name, metaDataStorage.metadatastorageid, metaDataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_PASSWORD, ref xmlMetaData );
								}
								// Setting the extractor's own flag makes the check at the top of
								// Analyze reject this item if it comes back.
								XmlClassUtils.SetFlag( Name, metaDataStorage.metadatastorageid, metaDataStorage.metadatasourcelocationid, PST.Config.ExtractorFlagName, ref xmlMetaData );
							}
							else
							{
								// A PST that could not be opened without a password is only
								// flagged NOPASSWORD. It still counts as ExtractionSucceeded, with
								// listQueue left null.
								if( pstOpenedWithoutPassword )
								{
									XmlClassUtils.SetFlag( Name, metaDataStorage.metadatastorageid, metaDataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_NOPASSWORD, ref xmlMetaData );
								}
								else
								{
									// Any other load failure goes to the catch below and yields
									// ExtractionFailed_Unexpected_Error.
									throw new Exception( "Failed to load PST file" );
								}
							}

							pstUtility = null;

							// The counter goes up for both the extracted and the NOPASSWORD
							// outcome.
							Config.ExtractedItemsNo++;

							retVal = MetaExtractorResult.ExtractionSucceeded;
						}
					}
				}
			}
			catch( Exception ex )
			{
				// xmlMetaData and listQueue keep whatever was built before the exception.
				ErrorReporting.Report( ex );
				retVal = MetaExtractorResult.ExtractionFailed_Unexpected_Error;
			}
			return retVal;
		}
	}
}
