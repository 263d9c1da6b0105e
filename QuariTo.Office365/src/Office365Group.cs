/*
 * Wraps an Office 365 group, taken from a PowerShell result object or given directly, as an
 * Office365Object of Group type, exposing its Guid as Id and its name.
 */
using System;
using System.Management.Automation;

namespace QuariTo.Office365
{
	[Serializable]
	public class Office365Group : Office365Object
	{
		private Guid _guid;
		private string _name;
		private QuariTo.Common.ICredentials _credentials;

		/// <summary>
		/// Uses DisplayName, falling back to Name when DisplayName is null or empty; the Guid
		/// member must hold a Guid or the cast throws.
		/// </summary>
		public Office365Group(PSObject group, QuariTo.Common.ICredentials credentials) :
			this((Guid)group.Members["Guid"].Value, string.IsNullOrEmpty((string)group.Members["DisplayName"].Value) ? (string)group.Members["Name"].Value : (string)group.Members["DisplayName"].Value, credentials)
		{

		}

		public Office365Group(Guid guid, string name, QuariTo.Common.ICredentials credentials) : base(Office365ObjectTypeEnum.Group)
		{
			_guid = guid;
			_name = name;
			_credentials = credentials;
		}

		public override string Name
		{
			get { return _name;  }
		}

		public override string Id
		{
			get { return _guid.ToString();  }
		}

		public override string EmailAddress
		{
			get { return null; }
		}
	}
}
