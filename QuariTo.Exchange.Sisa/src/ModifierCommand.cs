/*
 * Replaces the content of a message already stored in a mailbox's Sent Items folder with new
 * bytes, choosing how to reach the store from the mailbox's Exchange server version. The caller's
 * bytes are first parked in a temporary file through the Data property. DoWork, DoWorkEx or Test
 * then resolves the version from a static per-mailbox cache, a registry setting or an Active
 * Directory lookup, and dispatches to an ExOLEDB/ADODB path or an EWS path; the temporary file is
 * deleted in a finally block. Delays, timeouts, retry counts and search switches are read from the
 * registry under the product type named in the application settings.
 */
using ADODB;
using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Runtime.InteropServices;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;

namespace QuariTo.Exchange.Sisa
{
	/// <summary>
	/// One instance carries one message's identifying fields and replacement bytes. DoWork reports
	/// through the public Success field, while DoWorkEx and Test return a bool.
	/// </summary>
	class ModifierCommand: Command
	{
		const int OPEN = 1;

		/// <summary>
		/// Maps a mailbox string to its detected ActiveDirectory.ExchangeVersion and is shared by
		/// all instances. Only versions found through Active Directory are stored here; versions
		/// taken from the registry are not cached.
		/// </summary>
		private static readonly Hashtable	_exchangeVersions		=	new Hashtable();

		private readonly string		_mailbox;
		/// <summary>
		/// Starts as the mailbox string on each run and is replaced by the mail nickname when the
		/// mailbox contains '@', before the version lookup uses it.
		/// </summary>
		private string				_samAccountName;
		/// <summary>
		/// Set by DoWork, DoWorkEx or Test and read later by the EWS helpers to choose between
		/// Exchange2007 and Exchange2010.
		/// </summary>
		private ActiveDirectory.ExchangeVersion	_exchangeVersion;
		/// <summary>
		/// When a constructor presets this, the ExOLEDB paths skip the Sent Items search and open
		/// this URL directly; otherwise the search fills it.
		/// </summary>
		private string				_itemUrl;

		private readonly string		_messageId;
		private readonly string		_subject;
		private readonly DateTime	_date;
		private readonly string		_threadTopic;
		private readonly string		_threadIndex;

		/// <summary>
		/// Only the constructor that takes an id sets this; it is logged and passed to the EWS
		/// update calls in DoWork_EWSEx.
		/// </summary>
		private readonly string		_id = null;
		/// <summary>
		/// Written only by the DoWork route (DoWork, DoWork_EWS, DoWork_ExOLEDB), and left false
		/// when a duplicate message id is skipped.
		/// </summary>
		public bool					Success = false;

		/// <summary>
		/// Empty until the Data setter first runs, which creates the temporary file and keeps its
		/// path for the getter and for Cleanup.
		/// </summary>
		private string								_tmpFileName = "";

		/// <summary>
		/// Takes the replacement content as bytes and writes them straight to the temporary file
		/// through Data.
		/// </summary>
		public ModifierCommand( Log log, string mailbox, string messageId, string subject, DateTime date, 
			string threadTopic, string threadIndex, byte[] data ):
			base( log )
		{
			_mailbox				=	mailbox;
			_messageId				=	messageId;
			_subject				=	subject;
			_date					=	date;
			_threadTopic			=	threadTopic;
			_threadIndex			=	threadIndex;

			Data					=	data;
		}

		/// <summary>
		/// Reads the whole named file and copies its bytes into a separate temporary file, so the
		/// caller's file is left unchanged when Cleanup deletes the temporary copy.
		/// </summary>
		public ModifierCommand( Log log, string mailbox, string messageId, string subject, DateTime date, 
			string threadTopic, string threadIndex, string fileName ):
			base( log )
		{
			_mailbox				=	mailbox;
			_messageId				=	messageId;
			_subject				=	subject;
			_date					=	date;
			_threadTopic			=	threadTopic;
			_threadIndex			=	threadIndex;

			Data					=	File.ReadAllBytes( fileName );
		}

		/// <summary>
		/// Chains to the file constructor and then sets _id; this is the only way _id gets a value.
		/// </summary>
		public ModifierCommand( Log log, string mailbox, string messageId, string subject, DateTime date, 
			string threadTopic, string threadIndex, string fileName, string id ):
			this( log, mailbox, messageId, subject, date, threadTopic, threadIndex, fileName )
		{
			_id						=	id;
		}

		/// <summary>
		/// Sets only the target item URL and the data, so the ExOLEDB paths skip the Sent Items
		/// search.
		/// </summary>
		public ModifierCommand( Log log, string url, byte[] data ):
			base( log )
		{
			_itemUrl				=	url;
			Data					=	data;
		}

		/// <summary>
		/// Stores the payload on disk instead of in memory. Each get reads the full file again, so
		/// the EWS retry loop and the stream write read it afresh on every use. Reading works only
		/// until Cleanup has deleted the file.
		/// </summary>
		private byte[] Data
		{
			get
			{
				// Throws if the file is missing, for example once Cleanup has run.
				return File.ReadAllBytes( _tmpFileName );
			}

			set
			{
				// Path.GetTempFileName creates an empty file with a unique name; later sets reuse
				// that path and overwrite the whole file.
				if( string.IsNullOrEmpty( _tmpFileName ) )
					_tmpFileName			=	Path.GetTempFileName();

				File.WriteAllBytes( _tmpFileName, value );
			}
		}

		/// <summary>
		/// Errors are logged and not rethrown, because Cleanup runs from finally blocks and must
		/// not mask the outcome of the main work.
		/// </summary>
		private void Cleanup()
		{
			try
			{
				File.Delete( _tmpFileName );
			}
			catch( Exception e )
			{
				_log.Error( string.Format( "ModifierCommand: Failed to delete temp file '{0}'", _tmpFileName ), e );
			}
		}

		private static object						_staticLock = new object();	// prevents "Unspecified Error" exceptions...
		/// <summary>
		/// Holds the most recent message ids handled by DoWork across all instances; it is read and
		/// changed only under _staticLock.
		/// </summary>
		private static Queue						_duplicateList	=	new Queue( 100 ); // 100 entries max seems reasonable

		/// <summary>
		/// Skips a message id that is already in the recent-id queue, resolves the Exchange
		/// version, and dispatches to the ExOLEDB or EWS writer. Any exception is logged and leaves
		/// Success false; the temporary file is always deleted afterwards.
		/// </summary>
		protected override void DoWork()
		{
			try
			{
				// The duplicate check runs unless the registry switch regSisaNoDuplicateCheck is
				// set to true; its default is false, so the check is on.
				if( !RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
					Constants.regSisaNoDuplicateCheck, false ) )
				{
					lock( _staticLock )
					{
						string id	=	_messageId;

						if( _duplicateList.Contains( id ) )
						{
							_log.DebugFormat( "A SISA call has already been made for message id '{0}'. Skipping...", _messageId );

							return; // Success is still false...
						}

						_log.DebugFormat( "Adding message id '{0}' to duplicate queue.", _messageId );

						_duplicateList.Enqueue( id );

						// Keeps only the newest 100 ids. For example, when the 101st id is
						// enqueued, the oldest one is dequeued, so that id would no longer count
						// as a duplicate.
						while( _duplicateList.Count > 100 )
							_duplicateList.Dequeue();
					}
				}

				// Both fields are reset at the start of each run, so a mailbox without '@' is
				// passed to the Active Directory lookup unchanged.
				_samAccountName					=	_mailbox;
				_exchangeVersion				=	ActiveDirectory.ExchangeVersion.Unknown;

				// A cached version takes precedence even over a registry setting added later,
				// because the registry is only consulted on a cache miss.
				if( _exchangeVersions.ContainsKey( _mailbox ) )
				{
					_exchangeVersion			=	(ActiveDirectory.ExchangeVersion)_exchangeVersions[ _mailbox ];

					_log.DebugFormat( "Got Exchange Server version '{0}' for for mailbox '{1}' from cache", _exchangeVersion, _mailbox );
				}
				else
				{
					// A non-empty registry version overrides detection. "2010" and "2013" both map
					// to E2010, and any other text leaves the version Unknown, which falls to the
					// default branch below and does nothing.
					if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaExchangeVersion, "" ).Length > 0 )
					{
						string version		=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaExchangeVersion, "" );

						switch( version )
						{
							case "2000":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2000;	break;
							case "2003":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2003;	break;
							case "2007":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2007;	break;
							case "2010":
							case "2013":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2010;	break;
						}

						_log.DebugFormat( "Got Exchange Server version '{0}' from registry", _exchangeVersion );
					}
					else
					{
						_log.DebugFormat( "Detecting Exchange Server version for for mailbox '{0}'", _mailbox );

						// An address containing '@' is resolved to its mail nickname first; the
						// run fails with an exception if none is found.
						if( _mailbox.Contains( "@" ) )
						{
							if( !ActiveDirectory.TryGetMailNickname( _mailbox, out _samAccountName ) )
								throw new Exception( string.Format( "Failed to find samAccountName for mailbox '{0}'", _mailbox ) );
						}
						_exchangeVersion		=	ActiveDirectory.GetExchangeVersion( _samAccountName );

						// Hashtable.Add throws when the key already exists, for instance if
						// another call cached the same mailbox in the meantime; that case is
						// ignored because the stored version is the same kind of result.
						try
						{
							_exchangeVersions.Add( _mailbox, _exchangeVersion );
						}
						catch
						{
						}

						_log.DebugFormat( "Got Exchange Server version '{0}' for for mailbox '{1}'", _exchangeVersion, _mailbox );
					}
				}

				// Exchange 2000/2003 always use ExOLEDB, and 2010 (including a registry value of
				// 2013) always uses EWS. For Unknown, only a log line is written and Success stays
				// false.
				switch( _exchangeVersion )
				{
					// There's no other way to get Ex2k and Ex2k3 data
					case ActiveDirectory.ExchangeVersion.E2000:
					case ActiveDirectory.ExchangeVersion.E2003:
						DoWork_ExOLEDB();
						break;

					case ActiveDirectory.ExchangeVersion.E2007:
						// For Exchange 2007, the registry switch regSisaEx2k7EWS selects the
						// route. Its default of true sends the call to ExOLEDB; only an explicit
						// false uses EWS.
						if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaEx2k7EWS, true ) )
							DoWork_ExOLEDB();
						else
							DoWork_EWS();

						break;

					case ActiveDirectory.ExchangeVersion.E2010:
						DoWork_EWS();
						break;

					default:
						_log.DebugFormat( "No Exchange server version found for mailbox '{0}'", _mailbox );
						break;
				}
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
				Success					=	false;
			}
			finally
			{
				Cleanup();
			}
		}

		/// <summary>
		/// Repeats the EWS update until it succeeds, the retry budget runs out, or an
		/// EWSTimeoutException ends the loop. Each attempt rereads the registry settings and waits
		/// for the configured delay first.
		/// </summary>
		protected void DoWork_EWS()
		{
			// tryCount is incremented after each failed attempt and the loop stops once it exceeds
			// this value. With the default of 3, that allows up to four attempts.
			int retries					=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
				Constants.regSisaRetryEWS, 3 );
			int tryCount = 0;

			do
			{
				try
				{
					_log.DebugFormat( "Running SISA using EWS" );

					_log.DebugFormat( "Message ID: {0}", _messageId );
					_log.DebugFormat( "Subject: {0}", _subject );
					_log.DebugFormat( "Date: {0}", _date.ToString() );

					string serverOverride		=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
						Constants.regSisaOverrideExchangeServer, "" );

					if( !string.IsNullOrEmpty( serverOverride ) )
						_log.DebugFormat( "Overriding Exchange server: {0}", serverOverride );

					TimeSpan timeAdjust			=	new TimeSpan();
					// Only a positive value is used. For example, 5 becomes a five-second TimeSpan
					// passed as timeAdjust; zero or a negative value leaves the span at zero.
					int secondsAdjust			=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
						Constants.regSisaSubtractDateSeconds, 0 );

					if( secondsAdjust > 0 )
					{
						timeAdjust				=	new TimeSpan( 0, 0, secondsAdjust );

						_log.DebugFormat( "Adjusting date with {0} seconds", secondsAdjust );
					}

					// allow write cache to flush
					Thread.Sleep( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaDelayMS, 3000 ) );

					// Converts seconds to TimeSpan ticks at 10,000,000 ticks per second. The
					// default of 90 gives 900,000,000 ticks, which is 90 seconds.
					TimeSpan timeout			=	new TimeSpan( 10000000L * RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaTimeoutS, 90 ) );
					// Converts milliseconds to ticks at 10,000 ticks per millisecond. The default
					// of 10000 gives 100,000,000 ticks, which is 10 seconds.
					TimeSpan retryMS			=	new TimeSpan( 10000L * RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaRetryMS, 10000 ) );

					// Any version other than E2007 that reaches this point is E2010, because
					// DoWork only calls this method for those two.
					if( _exchangeVersion == ActiveDirectory.ExchangeVersion.E2007 )
					{
						using( Exchange2007 exchange2007 = new Exchange2007( _mailbox ) )
						{
							exchange2007.UpdateSentItemsItemEWS( _messageId, _subject, _threadTopic, _threadIndex, _date, Data, 
								timeout, retryMS, serverOverride, timeAdjust, false, false, false );
						}
					}
					else
					{
						using( Exchange2010 exchange2010 = new Exchange2010( _mailbox ) )
						{
							exchange2010.UpdateSentItemsItem( _messageId, _subject, _threadTopic, _threadIndex, _date, Data, 
								timeout, retryMS, serverOverride, timeAdjust, false, false, false );
						}
					}

					// Reached only when the update call returned without throwing; this also ends
					// the do-while loop.
					Success				=	true;
				}
				catch( EWSTimeoutException )
				{
					// nothing we can do here... the first call may or may not have succeeded. If we retry we might
					// actually duplicate the message.
					break;
				}
				catch( Exception e )
				{
					_log.Error( "ModifierCommand Exception!", e );
					Success				=	false;

					// The attempt counter is advanced only for general exceptions, so a timeout
					// never consumes a retry.
					if( ( ++tryCount ) > retries )
					{
						_log.Error( "EWS Retry count expired" );
						break;
					}
				}
			}
			while( !Success );
		}

		/// <summary>
		/// Finds the sent item's URL (unless one was preset), opens it through ADODB, and
		/// overwrites its stream with Data. The search retries on a timer until the registry
		/// timeout expires. COM objects are closed and released in the finally block in the order
		/// stream, record, connection, whether or not the write succeeded.
		/// </summary>
		protected void DoWork_ExOLEDB()
		{
			Connection connection		=	null;
			Record record				=	null;
			ADODB.Stream stream			=	null;

			try
			{
				_log.DebugFormat( "Running SISA using ExOLEDB" );

				// allow write cache to flush
				Thread.Sleep( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
					Constants.regSisaDelayMS, 3000 ) );
	
				// Stays null when _itemUrl was preset, since the search block below is skipped.
				string sendItemsURL = null;

				// An address containing '@' is turned into its Sent Items URL; any other mailbox
				// string is treated as that URL already.
				if( _itemUrl == null )
				{
					// NOTE: GetSentItemsUrl will throw an exception if it cannot find the mailbox...
					if( _mailbox.Contains( "@" ) )
						sendItemsURL	=	Context.GetSendItemsUrl( _mailbox );
					else
						sendItemsURL	=	_mailbox;

					if( ( sendItemsURL == null ) || ( sendItemsURL.Length == 0 ) )
						throw new Exception( string.Format( "No Sent Items URL found for '{0}'...", _mailbox ) );

					// apparently, the sendItemsURL will be assigned now... so we may be able to get a
					// way without doing a retry here...
					// It will while connecting through ADO
					DateTime expire				=	DateTime.Now.AddSeconds( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaTimeoutS, 90 ) );	// wait 1.5 minutes before giving up.

					// try immediately before we delay...
					do
					{
						// With Exchange 2000/2003, the date is not kept intact. This will mean we will not find
						// a match. As an alternative, we will be able to connect to the mailbox owner's Sent Items
						// folder and match based on the Subject.
						// NOTE: Since this is now done within the plugin, we might have removed the need for a
						// RIMMessageId search routine...
						if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaNoMessageIdSearch, false ) )
						{
							_itemUrl			=	Sisa.FindItemBySubjectAndDate( sendItemsURL, _subject, _date );

							if( _itemUrl != null )
								break;
						}
						else
						{
							_itemUrl			=	Sisa.FindItemByMessageId( sendItemsURL, _messageId, _date );

							if( _itemUrl != null )
								break;

							if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
								Constants.regSisaRIMMessageIdSearch, false ) )
							{
								// For some reason, RIM changed Message Ids...
								_itemUrl		=	Sisa.FindItemByRIMMessageId( sendItemsURL, _messageId, _date );

								if( _itemUrl != null )
									break;
							}

							if( !RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
								Constants.regSisaNoSubjectSearch, false ) )
							{
								_itemUrl		=	Sisa.FindItemBySubjectAndDate( sendItemsURL, _subject, _date );
								
								if( _itemUrl != null )
									break;
							}
						}

						// After a failed round, the next round starts once the retry interval has
						// passed. With the defaults (90 s window, 10 s interval) and ignoring
						// search time, that gives about nine rounds before the next start would
						// fall past the expiry.
						DateTime endMS			=	DateTime.Now.AddMilliseconds( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaRetryMS, 10000 ) );	// start within 10 seconds

						// When the next start would land at or after the expiry, the loop stops
						// now instead of sleeping past the deadline.
						if( endMS < expire )
						{
							do
							{
								Thread.Sleep( 1000 );

								// 10 secoond delay, then back into the outer loop
							} while ( DateTime.Now < endMS );
						}
						else
							break;
					} while ( DateTime.Now < expire );
				}

				// A null URL here means no search strategy matched within the time window; that
				// becomes an exception, which is logged and leaves Success false.
				if( _itemUrl != null )
				{
					_log.DebugFormat( "Found item: {0}", _itemUrl );

					// We use the same connection to open the Record as well as the Stream...

					connection				=	Sisa.GetConnection( _itemUrl );
					// The record is opened on the same connection, and the stream comes from the
					// record, so all three objects must stay alive until the write is done.
					record					=	Sisa.OpenExistingRecord( connection, _itemUrl, false );
					stream					=	Sisa.GetStreamFromRecord( record );

					// Success takes the write result, not just the fact that the item was found.
					Success					=	Sisa.WriteDataIntoStream( ref stream, Data );
				}
				else
					throw new Exception( string.Format( "No matching item found in '{0}'...", sendItemsURL ) );
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
				Success						=	false;
			}
			finally
			{
				// Each object is closed only if it is open, and ReleaseComObject is called so the
				// underlying COM references are let go without waiting for garbage collection.
				if( stream != null )
				{
					if( stream.State == ObjectStateEnum.adStateOpen )
						stream.Close();

					Marshal.ReleaseComObject( stream );
					stream					=	null;
				}

				if( record != null )
				{
					if( record.State == ObjectStateEnum.adStateOpen )
						record.Close();

					Marshal.ReleaseComObject( record );
					record					=	null;
				}

				if( connection != null )
				{
					// The State of Connection is exposed as an int, so the enum value is cast for
					// the comparison.
					if( connection.State == (int)ObjectStateEnum.adStateOpen )
						connection.Close();

					Marshal.ReleaseComObject( connection );
					connection				=	null;
				}
			}
		}

		/// <summary>
		/// Resolves the version in the same way as DoWork, but has no duplicate-id check, does not
		/// touch Success, and returns the outcome of the chosen helper instead. It returns false
		/// for an Unknown version or on any exception, and deletes the temporary file in every
		/// case.
		/// </summary>
		public bool DoWorkEx()
		{
			bool success					=	false;

			try
			{
				_samAccountName					=	_mailbox;
				_exchangeVersion				=	ActiveDirectory.ExchangeVersion.Unknown;

				if( _exchangeVersions.ContainsKey( _mailbox ) )
				{
					_exchangeVersion			=	(ActiveDirectory.ExchangeVersion)_exchangeVersions[ _mailbox ];

					_log.DebugFormat( "Got Exchange Server version '{0}' for for mailbox '{1}' from cache", _exchangeVersion, _mailbox );
				}
				else
				{
					if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaExchangeVersion, "" ).Length > 0 )
					{
						string version		=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaExchangeVersion, "" );

						switch( version )
						{
							case "2000":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2000;	break;
							case "2003":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2003;	break;
							case "2007":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2007;	break;
							case "2010":
							case "2013":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2010;	break;
						}

						_log.DebugFormat( "Got Exchange Server version '{0}' from registry", _exchangeVersion );
					}
					else
					{
						_log.DebugFormat( "Detecting Exchange Server version for for mailbox '{0}'", _mailbox );

						if( _mailbox.Contains( "@" ) )
						{
							if( !ActiveDirectory.TryGetMailNickname( _mailbox, out _samAccountName ) )
								throw new Exception( string.Format( "Failed to find samAccountName for mailbox '{0}'", _mailbox ) );
						}
						_exchangeVersion		=	ActiveDirectory.GetExchangeVersion( _samAccountName );

						try
						{
							_exchangeVersions.Add( _mailbox, _exchangeVersion );
						}
						catch
						{
						}

						_log.DebugFormat( "Got Exchange Server version '{0}' for for mailbox '{1}'", _exchangeVersion, _mailbox );
					}
				}

				switch( _exchangeVersion )
				{
					// There's no other way to get Ex2k and Ex2k3 data
					case ActiveDirectory.ExchangeVersion.E2000:
					case ActiveDirectory.ExchangeVersion.E2003:
						success		=	DoWork_ExOLEDBEx();
						break;

					case ActiveDirectory.ExchangeVersion.E2007:
						if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaEx2k7EWS, true ) )
							success	=	DoWork_ExOLEDBEx();
						else
							success	=	DoWork_EWSEx();

						break;

					case ActiveDirectory.ExchangeVersion.E2010:
						success		=	DoWork_EWSEx();
						break;

					default:
						_log.DebugFormat( "No Exchange server version found for mailbox '{0}'", _mailbox );
						break;
				}
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
			}
			finally
			{
				Cleanup();
			}

			return success;
		}

		/// <summary>
		/// Makes a single EWS update with zero timeout and zero retry spans, passing the registry
		/// search switches and _id to the Exchange class. Here regSisaNoSubjectSearch defaults to
		/// true, so subject matching is off unless the registry sets it false.
		/// </summary>
		protected bool DoWork_EWSEx()
		{
			bool success					=	false;

			try
			{
				_log.DebugFormat( "Running SISA using EWS" );

				_log.DebugFormat( "Message ID: {0}", _messageId );
				_log.DebugFormat( "Subject: {0}", _subject );
				_log.DebugFormat( "Date: {0}", _date.ToString() );
				_log.DebugFormat( "Thread topic: {0}", _threadTopic );
				_log.DebugFormat( "Thread index: {0}", _threadIndex );
				_log.DebugFormat( "ID: {0}", _id );

				string serverOverride		=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
					Constants.regSisaOverrideExchangeServer, "" );

				if( !string.IsNullOrEmpty( serverOverride ) )
					_log.DebugFormat( "Overriding Exchange server: {0}", serverOverride );

				TimeSpan timeAdjust			=	new TimeSpan();
				int secondsAdjust			=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
					Constants.regSisaSubtractDateSeconds, 0 );

				if( secondsAdjust > 0 )
				{
					timeAdjust				=	new TimeSpan( 0, 0, secondsAdjust );

					_log.DebugFormat( "Adjusting date with {0} seconds", secondsAdjust );
				}

				// The returned SisaUpdateTypeEnum is only logged; success below depends on the
				// call returning without an exception.
				SisaUpdateTypeEnum result	=	default( SisaUpdateTypeEnum );

				if( _exchangeVersion == ActiveDirectory.ExchangeVersion.E2007 )
				{
					using( Exchange2007 exchange2007 = new Exchange2007( _mailbox ) )
					{
						result				=	exchange2007.UpdateSentItemsItemEWS( _messageId, _subject, 
							_threadTopic, _threadIndex, _date, Data, new TimeSpan( 0, 0, 0 ), new TimeSpan( 0, 0, 0 ),
							serverOverride, timeAdjust, 
							RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
								Constants.regSisaNoMessageIdSearch, false ), 
							RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
								Constants.regSisaNoThreadIndexSearch, false ),
							RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
								Constants.regSisaNoSubjectSearch, true ), _id );
					}
				}
				else
				{
					using( Exchange2010 exchange2010 = new Exchange2010( _mailbox ) )
					{
						result					=	exchange2010.UpdateSentItemsItem( _messageId, _subject, 
							_threadTopic, _threadIndex, _date, Data, new TimeSpan( 0, 0, 0 ), new TimeSpan( 0, 0, 0 ),
							serverOverride, timeAdjust,
							RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
								Constants.regSisaNoMessageIdSearch, false ), 
							RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
								Constants.regSisaNoThreadIndexSearch, false ),
							RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
								Constants.regSisaNoSubjectSearch, true ), _id );
					}
				}

				// A timeout or other exception skips this line, so the method returns false in
				// those cases.
				success						=	true;

				_log.InfoFormat( "ModifierCommand EWS result:{0}", result );
			}
			catch( EWSTimeoutException )
			{
				// nothing we can do here... the first call may or may not have succeeded. If we retry we might
				// actually duplicate the message.
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
			}

			return success;
		}

		/// <summary>
		/// Runs once without a retry timer. It tries the lookups in the order thread index, message
		/// id, RIM message id, and subject with date, moving to the next only while _itemUrl is
		/// still null. It then writes Data through an ADODB stream and returns that write result;
		/// any exception yields false.
		/// </summary>
		protected bool DoWork_ExOLEDBEx()
		{
			bool success				=	false;

			Connection connection		=	null;
			Record record				=	null;
			ADODB.Stream stream			=	null;

			try
			{
				_log.DebugFormat( "Running SISA using ExOLEDB (v8)" );

				// allow write cache to flush
				Thread.Sleep( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
					Constants.regSisaDelayMS, 3000 ) );

				// Stays null when _itemUrl was preset, in which case every lookup below is
				// skipped.
				string sendItemsURL = null;

				if( _itemUrl == null )
				{
					// NOTE: GetSentItemsUrl will throw an exception if it cannot find the mailbox...
					if( _mailbox.Contains( "@" ) )
						sendItemsURL	=	Context.GetSendItemsUrl( _mailbox );
					else
						sendItemsURL	=	_mailbox;

					if( ( sendItemsURL == null ) || ( sendItemsURL.Length == 0 ) )
						throw new Exception( string.Format( "No Sent Items URL found for '{0}'...", _mailbox ) );

					// With Exchange 2000/2003, the date is not kept intact. This will mean we will not find
					// a match. As an alternative, we will be able to connect to the mailbox owner's Sent Items
					// folder and match based on the Subject.
					// NOTE: Since this is now done within the plugin, we might have removed the need for a
					// RIMMessageId search routine...

					if( !RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaNoThreadIndexSearch, false ) )
					{
						// Thread-index matching is on by default and is skipped only when
						// regSisaNoThreadIndexSearch is true.
						_itemUrl			=	Sisa.FindItemByThreadIndex( sendItemsURL, _threadTopic, _threadIndex, _date );
					}

					if( _itemUrl == null )
					{
						if( !RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaNoMessageIdSearch, false ) )
						{
							_itemUrl		=	Sisa.FindItemByMessageId( sendItemsURL, _messageId, _date );
						}

						if( _itemUrl == null )
						{
							if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
								Constants.regSisaRIMMessageIdSearch, false ) )
							{
								// For some reason, RIM changed Message Ids...
								_itemUrl		=	Sisa.FindItemByRIMMessageId( sendItemsURL, _messageId, _date );
							}

							if( _itemUrl == null )
							{
								// The default here is true, so the subject-and-date fallback runs
								// only if the registry explicitly sets regSisaNoSubjectSearch to
								// false. This differs from DoWork_ExOLEDB, where the default is
								// false.
								if( !RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
									Constants.regSisaNoSubjectSearch, true ) )
								{
									_itemUrl		=	Sisa.FindItemBySubjectAndDate( sendItemsURL, _subject, _date );
								}
							}
						}
					}
				}

				// If no lookup matched, the exception below is caught and logged, and the method
				// returns false.
				if( _itemUrl != null )
				{
					_log.DebugFormat( "Found item: {0}", _itemUrl );

					// We use the same connection to open the Record as well as the Stream...

					connection				=	Sisa.GetConnection( _itemUrl );
					record					=	Sisa.OpenExistingRecord( connection, _itemUrl, false );
					stream					=	Sisa.GetStreamFromRecord( record );

					success					=	Sisa.WriteDataIntoStream( ref stream, Data );
				}
				else
					throw new Exception( string.Format( "No matching item found in '{0}'...", sendItemsURL ) );
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
			}
			finally
			{
				if( stream != null )
				{
					if( stream.State == ObjectStateEnum.adStateOpen )
						stream.Close();

					Marshal.ReleaseComObject( stream );
					stream					=	null;
				}

				if( record != null )
				{
					if( record.State == ObjectStateEnum.adStateOpen )
						record.Close();

					Marshal.ReleaseComObject( record );
					record					=	null;
				}

				if( connection != null )
				{
					if( connection.State == (int)ObjectStateEnum.adStateOpen )
						connection.Close();

					Marshal.ReleaseComObject( connection );
					connection				=	null;
				}
			}

			return success;
		}

		/// <summary>
		/// Checks that the configured route can reach the mailbox without changing any message.
		/// Only the registry version setting is consulted: the cache and Active Directory are not
		/// used, so an unset or unrecognized value leaves Unknown and returns false.
		/// </summary>
		public bool Test()
		{
			bool success					=	false;

			try
			{
				_samAccountName					=	_mailbox;
				_exchangeVersion				=	ActiveDirectory.ExchangeVersion.Unknown;

				// The mapping matches the one in DoWork and DoWorkEx: "2010" and "2013" both
				// become E2010.
				if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
					Constants.regSisaExchangeVersion, "" ).Length > 0 )
				{
					string version			=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
						Constants.regSisaExchangeVersion, "" );

					switch( version )
					{
						case "2000":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2000;	break;
						case "2003":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2003;	break;
						case "2007":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2007;	break;
						case "2010":
						case "2013":	_exchangeVersion	=	ActiveDirectory.ExchangeVersion.E2010;	break;
					}

					_log.DebugFormat( "Got Exchange Server version '{0}' from registry", _exchangeVersion );
				}

				// Same routing as the update paths: 2000/2003 use ExOLEDB, 2007 follows
				// regSisaEx2k7EWS (default true selects ExOLEDB), and 2010 uses EWS.
				switch( _exchangeVersion )
				{
					// There's no other way to get Ex2k and Ex2k3 data
					case ActiveDirectory.ExchangeVersion.E2000:
					case ActiveDirectory.ExchangeVersion.E2003:
						success				=	Test_ExOLEDB();
						break;

					case ActiveDirectory.ExchangeVersion.E2007:
						if( RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ),
							Constants.regSisaEx2k7EWS, true ) )
							success			=	Test_ExOLEDB();
						else
							success			=	Test_EWS();

						break;

					case ActiveDirectory.ExchangeVersion.E2010:
						success				=	Test_EWS();
						break;

					default:
						_log.DebugFormat( "No Exchange server version found for mailbox '{0}'", _mailbox );
						break;
				}
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
			}
			finally
			{
				Cleanup();
			}

			return success;
		}

		/// <summary>
		/// Builds an Exchange2007 or Exchange2010 object for the mailbox and returns its Test
		/// result for the optional server override. Exceptions are logged and yield false.
		/// </summary>
		protected bool Test_EWS()
		{
			try
			{
				_log.DebugFormat( "Testing SISA using EWS" );

				string serverOverride		=	RegistryAccess.GetLMValue( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Properties.Settings.Default.ProductTypeName ), 
					Constants.regSisaOverrideExchangeServer, "" );

				if( !string.IsNullOrEmpty( serverOverride ) )
					_log.DebugFormat( "Overriding Exchange server: {0}", serverOverride );

				if( _exchangeVersion == ActiveDirectory.ExchangeVersion.E2007 )
				{
					using( Exchange2007 exchange2007 = new Exchange2007( _mailbox ) )
					{
						return exchange2007.Test( serverOverride );
					}
				}
				else
				{
					using( Exchange2010 exchange2010 = new Exchange2010( _mailbox ) )
					{
						return exchange2010.Test( serverOverride );
					}
				}
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
			}

			return false;
		}

		/// <summary>
		/// Uses Exchange2003 for both Exchange 2000/2003 and the ExOLEDB-routed 2007 case,
		/// returning its Test result or false on any exception.
		/// </summary>
		protected bool Test_ExOLEDB()
		{
			try
			{
				_log.DebugFormat( "Testing SISA using ExOLEDB" );

				using( Exchange2003 exchange2003 = new Exchange2003( _mailbox ) )
				{
					return exchange2003.Test();
				}
			}
			catch( Exception e )
			{
				_log.Error( "ModifierCommand Exception!", e );
			}

			return false;
		}
	}
}
