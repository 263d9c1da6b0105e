using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using common = QuariTo.AlbeNix.Email.Common;
using engineCommon = QuariTo.AlbeNix.Email.Engine.Common;
using dataCommon = QuariTo.AlbeNix.Email.Data.Common;
using engine = QuariTo.AlbeNix.Email.Engine;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.NamedPipes;
using data = QuariTo.Data;
using registry = QuariTo.Registry;
#if EMAIL_ENGINE
using engineRules = QuariTo.AlbeNix.Email.Engine.Rules;
#endif

namespace QuariTo.DataManager.Processor
{
	/// <summary>
	/// Processes requests received by the engine.
	/// </summary>
	public class RequestProcessor: IRequestProcessor, IDisposable
	{
		private Log							_log;
		private bool						startUp			= true;
		private IComputer					_localComputer;
		private bool						_doGC;
		private DateTime					_lastGC;
		private Dictionary<string, object>	_properties;

		/// <summary>
		/// This overload always throws; callers must use the one that takes a Log.
		/// </summary>
		public void Initalize()
		{
			throw new Exception("Invalid constructor called. You must call overloaded constructor and pass Log class");
		}

		public void Initalize(Log log)
		{
			_log=log;
			_localComputer=new engineCommon.ProcessorComputer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, Settings.Default.RemotePort);
			// The final argument is the value used when DoGC is not set, so collection is on by
			// default.
			_doGC=registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "DoGC", true);
			_lastGC=DateTime.Now;
			_properties=new Dictionary<string, object>();
		}

		public Dictionary<string, object> Properties
		{
			get
			{	
				return _properties;
			}
		}
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		public byte[] Process(IDataSessionManager dsm, byte[] request)
		{
			byte[]			returnByteArray				= null;

			try
			{
				using (engine.Common.StopWatch stopWatch = new engine.Common.StopWatch())
				{
					#region perform startup
					// Index creation is attempted once per instance. The flag is cleared even when
					// creation fails, so a failure is logged and never retried.
					if(startUp)
					{
						try
						{
							using (engineCommon.Indexes index = new engineCommon.Indexes(_log, dsm))
							{
								_log.Debug("RequestProcessor: Verifying post-release indexes");

								index.CreateLicensedUserProxyIndexes();
								index.CreateIpRangeElemsIndexes();
							}
						}
						catch(Exception exc)
						{
							_log.Fatal("RequestProcessor: Failed to create post-release indexes", exc);
						}

						startUp=false;
					}
					#endregion

					// The formatting is read per request, and the same value is passed on so that
					// the reply uses the same formatting as the request.
					RequestFormattingTypeEnum				requestFormatting		= (RequestFormattingTypeEnum)Enum.Parse(typeof(RequestFormattingTypeEnum), Settings.Default.EngineRequestFormatting);
					RequestObject							ro						= RequestObject.Deserialize(request, requestFormatting);

					// Object names other than the two constants leave the result null, and null is
					// returned to the caller.
					switch(ro.ObjectName)
					{
						case Constants.procDBCommand:
						{
							returnByteArray=(ro.Object as data.DBCommand).Request(dsm, requestFormatting);
							break;
						}
#if EMAIL_ENGINE
						case Constants.procSmtpCommand:
						{
							using (SmtpCommandProcessor scp=new SmtpCommandProcessor(_log, dsm, _localComputer, requestFormatting))
							{
								returnByteArray=scp.Process((engineCommon.ISmtpCommand)ro.Object);
							}
							break;
						}
#endif
					}
				}
			}
			catch(Exception exc)
			{
				_log.Fatal("RequestProcessor: Failed to process request", exc);
				// Any failure, including a bad request payload or a wrong object type, becomes a
				// serialized failure result instead of an exception to the pipe caller.
				returnByteArray=new ReturnObject(ReturnResultEnum.Failure, RequestErrorObject.Create(exc)).Serialize();
			}
			finally
			{
				// Runs in the finally block so cleanup happens after both successful and failed
				// requests.
				if (_doGC)
				{
					// Compares only the hour field, so a collection runs on the first request
					// after the clock hour changes, not after a full hour has passed. Example:
					// last run at 10:59, next request at 11:00 triggers another one. With no
					// requests, no collection happens at all.
					if (_lastGC.Hour != DateTime.Now.Hour)
					{
						try
						{
							_log.Info("RequestProcessor: Running GC...");
					
							// The timestamp is set before collecting, so a failing collection is
							// not retried until the hour changes again.
							_lastGC=DateTime.Now;
							GC.Collect();
							GC.WaitForPendingFinalizers();		

							_log.Info("RequestProcessor: GC completed.");
						}
						catch(Exception ex)
						{
							_log.Warn("RequestProcessor: Error occured while running GC", ex);
						}
					}
				}
			}
			return returnByteArray;
		}
	}

#if EMAIL_ENGINE
	class SmtpMailFromCommandProcessor: IDisposable
	{
		private Log									_log		= null;
		IDataSessionManager							_dsm		= null;
		IInstallation								_installation 	= null;

		public SmtpMailFromCommandProcessor(Log log, IDataSessionManager dsm, IInstallation installation)
		{
			_log					= log;
			_dsm					= dsm;
			_installation			= installation;
		}

		public void Process(engineCommon.ISmtpCommand cmd, dataCommon.IEmailMessageFork fork, dataCommon.IProcessDocumentItem pdiAgent)
		{
			_log.DebugFormat("SmtpMailFromCommandProcessor: Started processing");
				
			dataCommon.IProcessDocumentItem		pdi							= pdiAgent.AddItem("MESSAGE");

			pdi.AddAttribute("heloDomain", cmd.Helo);
			// A missing address, None or Any is recorded as an empty string rather than a literal
			// address.
			pdi.AddAttribute("ip", ((cmd.IpAddress==null)||(cmd.IpAddress.Equals(System.Net.IPAddress.None))||(cmd.IpAddress.Equals(System.Net.IPAddress.Any)))?"":cmd.IpAddress.ToString());
			pdi.AddAttribute("sender", cmd.Sender.EmailAddress.Address);
			pdi.AddAttribute("isPostmaster", cmd.Sender.EmailAddress.IsPostmaster);

			using (engine.Common.StopWatch					stopWatch				= new engine.Common.StopWatch(pdi))
			{
				using (dataCommon.TableLicense					license					= new dataCommon.TableLicense(_installation, _dsm))
				{
					// Without an anti-spam license, only the message attributes are recorded and
					// no check or reporting runs.
					if (license.HasAntiSpamLicense)
					{
						using (engine.AntiSpam.AntiSpam					antiSpam				= new QuariTo.AlbeNix.Email.Engine.AntiSpam.AntiSpam(_log, _dsm, _installation,
							Settings.Default.EngineMailFromProcessOrder))
						{
							antiSpam.Check(cmd, fork, pdi);
						}

						_log.DebugFormat("SmtpMailFromCommandProcessor: Anti-Spam processing complete");

						// Reporting needs all three: the component installed, the fork marked as
						// spam by the check above, and the command still accepted.
						if ((common.ProductInformation.AlbeNixComponentInstalled((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), common.AlbeNixComponentEnum.AntiSpam))&&
							(fork.AntiSpamStatus==dataCommon.AntiSpamStatusEnum.Spam)&&
							(cmd.Result==dataCommon.SmtpCommandResultEnum.Accepted))
						{
							using (engine.Reporting.AntiSpamReporter			antiSpam				= new QuariTo.AlbeNix.Email.Engine.Reporting.AntiSpamReporter(_log, _dsm, _installation))
							{
								antiSpam.AddAntiSpam(cmd, fork, pdi);
							}
						}
						_log.DebugFormat("SmtpMailFromCommandProcessor: Reporting processing complete");						
					}
				}
			}
		}
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
#endif

	public static class Constants
	{
		public const string procDBCommand			= "DBCommand";
		public const string procSmtpCommand			= "SmtpCommand";

		public static readonly string regLogPath	= "LogPath";
	}
}
