// Stand-in for System.Management.Automation (Windows PowerShell) as the Office 365 library uses it: a remote
// session to Exchange Online (WSManConnectionInfo, RunspaceFactory, Runspace), its commands and the objects
// they return. PowerShellStandard.Library, the package that a registry serves, holds reference bodies only,
// and no Exchange Online can be reached here: the runspace opens a session of the in-process tenant of
// Session.cs. Written from the callers only.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation.Remoting;
using System.Security;

namespace System.Management.Automation
{
	public sealed class PSCredential
	{
		public PSCredential(string userName, SecureString password)
		{
			UserName = userName;
			Password = password;
		}

		internal string UserName { get; private set; }
		internal SecureString Password { get; private set; }
	}

	public class PSMemberInfo
	{
		internal PSMemberInfo(string name, object value)
		{
			Name = name;
			Value = value;
		}

		internal string Name { get; private set; }
		public object Value { get; private set; }
	}

	public class PSPropertyInfo : PSMemberInfo
	{
		internal PSPropertyInfo(string name, object value) : base(name, value) { }
	}

	public class PSMemberInfoCollection<T> where T : PSMemberInfo
	{
		private readonly IEnumerable<T> _members;

		internal PSMemberInfoCollection(IEnumerable<T> members)
		{
			_members = members;
		}

		// null for a name the object does not have; names are matched as PowerShell does, whatever their case
		public T this[string name]
		{
			get { return _members.FirstOrDefault(m => String.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}
	}

	public class PSObject
	{
		private readonly List<PSPropertyInfo> _properties = new List<PSPropertyInfo>();

		internal PSObject(object baseObject, IDictionary<string, object> properties)
		{
			BaseObject = baseObject;
			foreach (KeyValuePair<string, object> property in properties)
				_properties.Add(new PSPropertyInfo(property.Key, property.Value));
		}

		public object BaseObject { get; private set; }
		public PSMemberInfoCollection<PSMemberInfo> Members { get { return new PSMemberInfoCollection<PSMemberInfo>(_properties); } }
		public PSMemberInfoCollection<PSPropertyInfo> Properties { get { return new PSMemberInfoCollection<PSPropertyInfo>(_properties); } }
	}
}

namespace System.Management.Automation.Remoting
{
	public enum ProxyAccessType
	{
		None = 0,
		IEConfig = 1,
		WinHttpConfig = 2,
		AutoDetect = 4,
		NoProxyServer = 8
	}
}

namespace System.Management.Automation.Runspaces
{
	public enum AuthenticationMechanism
	{
		Default = 0,
		Basic = 1,
		Negotiate = 2,
		NegotiateWithImplicitCredential = 3,
		Credssp = 4,
		Digest = 5,
		Kerberos = 6
	}

	public sealed class WSManConnectionInfo
	{
		public WSManConnectionInfo(Uri uri, string shellUri, PSCredential credential)
		{
			ConnectionUri = uri;
			ShellUri = shellUri;
			Credential = credential;
		}

		internal Uri ConnectionUri { get; private set; }
		internal string ShellUri { get; private set; }
		internal PSCredential Credential { get; private set; }
		public AuthenticationMechanism AuthenticationMechanism { get; set; }
		public bool SkipRevocationCheck { get; set; }
		public int MaximumConnectionRedirectionCount { get; set; }
		public ProxyAccessType ProxyAccessType { get; set; }
		public AuthenticationMechanism ProxyAuthentication { get; set; }
		public PSCredential ProxyCredential { get; set; }
	}

	public static class RunspaceFactory
	{
		public static Runspace CreateRunspace(WSManConnectionInfo connectionInfo)
		{
			return new Runspace(connectionInfo);
		}
	}

	public class Runspace : IDisposable
	{
		private readonly WSManConnectionInfo _connectionInfo;
		private Session _session;
		private bool _closed;

		internal Runspace(WSManConnectionInfo connectionInfo)
		{
			_connectionInfo = connectionInfo;
		}

		// signs in to the tenant: a runspace is opened once
		public void Open()
		{
			if (_session != null || _closed)
				throw new InvalidOperationException("The runspace can be opened only once.");
			_session = Session.SignIn(_connectionInfo);
		}

		public Pipeline CreatePipeline()
		{
			return new Pipeline(this);
		}

		internal Collection<PSObject> Run(Command command)
		{
			if (_session == null || _closed)
				throw new InvalidOperationException("The runspace is not open.");
			return _session.Run(command);
		}

		public void Dispose()
		{
			_closed = true;
		}
	}

	public class Command
	{
		public Command(string command)
		{
			CommandText = command;
			Parameters = new CommandParameterCollection();
		}

		internal string CommandText { get; private set; }
		public CommandParameterCollection Parameters { get; private set; }
	}

	public sealed class CommandParameter
	{
		internal CommandParameter(string name, object value)
		{
			Name = name.Trim();
			Value = value;
		}

		internal string Name { get; private set; }
		internal object Value { get; private set; }
	}

	public sealed class CommandParameterCollection : Collection<CommandParameter>
	{
		public void Add(string name, object value)
		{
			Add(new CommandParameter(name, value));
		}
	}
}
