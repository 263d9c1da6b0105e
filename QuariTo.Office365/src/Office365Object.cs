/*
 * Defines the base Office 365 object, tagged User or Group, and a user subclass built from
 * PowerShell output. The base Id, Name and EmailAddress return null unless a subclass overrides
 * them. A user's Name is its display name.
 */
using System;
using System.Management.Automation;

namespace QuariTo.Office365
{
	[Serializable]
	public class Office365Object
	{
		private Office365ObjectTypeEnum _type;

		public Office365Object(Office365ObjectTypeEnum type)
		{
			_type = type;
		}

		public Office365ObjectTypeEnum Type
		{
			get { return _type; }
		}

		public virtual string Id
		{
			get { return null;  }
		}

		public virtual string Name
		{
			get { return null;  }
		}

		public virtual string EmailAddress
		{
			get { return null; }
		}
	}

	[Serializable]
	public class Office365User : Office365Object
	{
		private Guid _guid;
		private string _login;
		private string _displayName;
		private string _firstName;
		private string _lastName;
		private string _emailAddress;
		private QuariTo.Common.ICredentials _credentials;

		/// <summary>
		/// Reads the PowerShell object's members by name; Guid must hold a Guid and the others
		/// strings or null, or the casts throw.
		/// </summary>
		public Office365User(PSObject user, QuariTo.Common.ICredentials credentials) :
			this((Guid)user.Members["Guid"].Value, (string)user.Members["samAccountName"].Value, 
			(string)user.Members["DisplayName"].Value, (string)user.Members["Name"].Value,
			(string)user.Members["LastName"].Value, (string)user.Members["WindowsEmailAddress"].Value, credentials)
		{
			
		}

		public Office365User(Guid guid, string login, string displayName, string firstName, string lastName, string emailAddress, QuariTo.Common.ICredentials credentials) : base(Office365ObjectTypeEnum.User)
		{
			_guid = guid;
			_displayName = displayName;
			_login = login;
			_firstName = firstName;
			_lastName = lastName;
			_emailAddress = emailAddress;
			_credentials = credentials;
		}

		public string LoginName
		{
			get { return _login; }
		}

		public string FirstName
		{
			get { return _firstName; }
		}

		public string LastName
		{
			get { return _lastName; }
		}

		public string FullName
		{
			get { return _displayName;  }
		}

		public override string EmailAddress
		{
			get { return _emailAddress; }
		}

		/// <summary>
		/// Guid.ToString uses the default hyphenated format, so Ids of users and groups look alike.
		/// </summary>
		public override string Id
		{
			get { return _guid.ToString(); }
		}

		public override string Name
		{
			// Name and FullName both return the display name passed to the constructor.
			get { return this.FullName; }
		}
	}
}
