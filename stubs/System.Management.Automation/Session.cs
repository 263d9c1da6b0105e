// The Exchange Online tenant that the remote session stand-in (Automation.cs) signs in to, in this process. Its
// users are the entries of the environment variable O365_USERS, "address=Display Name" separated by ';' (the
// address alone gives the display name of its local part); it has no groups. Each sign-in and each command run
// is appended, with the account that runs it, to the file named by O365_DUMP.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace System.Management.Automation.Runspaces
{
	internal sealed class Session
	{
		private static readonly object _dump = new object();
		private readonly string _account;

		private Session(string account)
		{
			_account = account;
		}

		internal static Session SignIn(WSManConnectionInfo connectionInfo)
		{
			if (connectionInfo.Credential == null || String.IsNullOrEmpty(connectionInfo.Credential.UserName))
				throw new InvalidOperationException(String.Format("Connecting to remote server {0} failed: Access is denied.", connectionInfo.ConnectionUri));
			Session session = new Session(connectionInfo.Credential.UserName);
			session.Dump("sign-in " + connectionInfo.ConnectionUri);
			return session;
		}

		internal Collection<PSObject> Run(Command command)
		{
			Dump(command.CommandText + String.Concat(command.Parameters.Select(p => " -" + p.Name + " " + p.Value)));
			switch (command.CommandText.ToLowerInvariant())
			{
				case "get-user":
					IEnumerable<PSObject> users = Users();
					object identity = Parameter(command, "Identity"), resultSize = Parameter(command, "ResultSize");
					int size;
					if (identity != null)
						users = users.Where(u => new[] { "Guid", "WindowsEmailAddress", "SamAccountName" }.Any(n => String.Equals(u.Properties[n].Value.ToString(), identity.ToString(), StringComparison.OrdinalIgnoreCase)));
					if (resultSize != null && Int32.TryParse(resultSize.ToString(), out size))
						users = users.Take(size);
					return new Collection<PSObject>(users.ToList());
				case "get-group":
					return new Collection<PSObject>();
				case "new-managementroleassignment":
					return new Collection<PSObject> { new PSObject(null, command.Parameters.ToDictionary(p => p.Name, p => p.Value)) };
				default:
					throw new InvalidOperationException(String.Format("The term '{0}' is not recognized as the name of a cmdlet, function, script file, or operable program.", command.CommandText));
			}
		}

		private static object Parameter(Command command, string name)
		{
			CommandParameter parameter = command.Parameters.FirstOrDefault(p => String.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
			return parameter == null ? null : parameter.Value;
		}

		private static IEnumerable<PSObject> Users()
		{
			foreach (string entry in (Environment.GetEnvironmentVariable("O365_USERS") ?? "").Split(';'))
			{
				string address = entry.Split('=')[0].Trim();
				if (address.Length == 0)
					continue;
				string alias = address.Split('@')[0];
				string display = entry.Contains("=") ? entry.Substring(entry.IndexOf('=') + 1).Trim() : alias;
				int last = display.LastIndexOf(' ');
				using (MD5 md5 = MD5.Create())
					yield return new PSObject(null, new Dictionary<string, object> {
						{ "Guid", new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(address.ToLowerInvariant()))) },
						{ "Name", alias },
						{ "SamAccountName", alias },
						{ "DisplayName", display },
						{ "FirstName", last < 0 ? "" : display.Substring(0, last) },
						{ "LastName", display.Substring(last + 1) },
						{ "WindowsEmailAddress", address } });
			}
		}

		private void Dump(string line)
		{
			string file = Environment.GetEnvironmentVariable("O365_DUMP");
			if (!String.IsNullOrEmpty(file))
				lock (_dump)
					File.AppendAllText(file, _account + ": " + line + Environment.NewLine);
		}
	}
}
