/*
 * Disposable rules processor: Check takes an SMTP command, a message fork and a process document
 * item; Log, DataSessionManager and Installation are read-only.
 */
using System;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public interface IRulesProcessor : IDisposable
	{
		void Check(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi);
		Log Log
		{
			get;
		}
		IDataSessionManager DataSessionManager
		{
			get;
		}
		IInstallation Installation
		{
			get;
		}
	}
}
