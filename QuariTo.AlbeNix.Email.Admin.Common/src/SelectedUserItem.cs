/*
 * Holds one entry picked from a user list: numeric id, entry type, name, e-mail, domain and an
 * optional path, all fixed by the constructors and exposed read-only. Callers can attach extra
 * values under their own keys. The table behind them is created on the first AddParam, and the
 * typed getters fall back to a caller-supplied default when a key is absent or its value won't
 * convert. A static helper turns an entry type into a localized label, and the primary group id is
 * the only value that can change after construction.
 */
namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.IO;
	using System.Data;
	using System.Windows.Forms;
	using System.Collections;
	using Xceed.Editors;
	using QuariTo.Registry;
	using QuariTo.Common;
	using QuariTo.AlbeNix.Email.Common;
	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.AlbeNix.Email.Data.Common;

	/// <summary>
	/// encapsulation of the user selected in the users page
	/// </summary>
	public class SelectedUserItem
	{
		private int id = 0;
		private UserTypeEnum type = UserTypeEnum.Account;

		private int prigroupid = 0;

		private string name = "";
		private string email = "";
		private string domain = "";
		private string path = "";

		/// <summary>
		/// Stays null until the first AddParam, so every reader checks for null before touching it.
		/// </summary>
		private Hashtable addparams = null;

		// constructor
		public SelectedUserItem(int ID, UserTypeEnum Type, string Name, string Email, string DomainName)
		{
			this.id = ID;
			this.type = Type;
			this.name = Name;
			this.email = Email;
			// Path keeps its empty-string default with this constructor.
			this.domain = DomainName;
		}

		// constructor
		public SelectedUserItem(int ID, UserTypeEnum Type, string Name, string Email, string DomainName, string Path)
		{
			this.id = ID;
			this.type = Type;
			this.name = Name;
			this.email = Email;
			this.domain = DomainName;
			this.path = Path;
		}

		public int ID
		{
			get { return this.id; }
		}

		public UserTypeEnum Type
		{
			get { return this.type; }
		}

		public string TypeString
		{
			get { return SelectedUserItem.GetTypeString(this.type); }
		}

		public string Name
		{
			get { return this.name; }
		}

		public string Email
		{
			get { return this.email; }
		}

		public string DomainName
		{
			get { return this.domain; }
		}

		public string Path
		{
			get { return this.path; }
		}

		/// <summary>
		/// The first value stored under a key wins: adding an existing key again is silently
		/// ignored rather than overwriting or throwing.
		/// </summary>
		public void AddParam(object Key, object Value)
		{
			if (this.addparams == null)
			{
				this.addparams = new Hashtable();
			}

			if (!this.addparams.ContainsKey(Key))
			{
				this.addparams.Add(Key, Value);
			}
		}

		/// <summary>
		/// Returns null both for a missing key and for a key stored with a null value, so the two
		/// cases can't be told apart here.
		/// </summary>
		public object GetParam(object Key)
		{
			if (this.addparams != null && this.addparams.ContainsKey(Key))
			{
				return this.addparams[Key];
			}

			return null;
		}

		/// <summary>
		/// A stored null value makes ToString throw, and that exception is swallowed, so the caller
		/// gets Default in that case as well as for a missing key.
		/// </summary>
		public string GetParamString(object Key, string Default)
		{
			try
			{
				if (this.addparams != null && this.addparams.ContainsKey(Key))
				{
					return this.addparams[Key].ToString();
				}
			}
			catch {}

			return Default;
		}

		/// <summary>
		/// Convert.ToInt32 turns "42" into 42, and "abc" throws and yields Default. A stored null
		/// becomes 0, not Default.
		/// </summary>
		public int GetParamInt(object Key, int Default)
		{
			try
			{
				if (this.addparams != null && this.addparams.ContainsKey(Key))
				{
					return Convert.ToInt32(this.addparams[Key]);
				}
			}
			catch {}

			return Default;
		}

		/// <summary>
		/// Account, and any value not listed, falls to the default branch and gets the user label.
		/// </summary>
		public static string GetTypeString(UserTypeEnum UserType)
		{
			switch (UserType)
			{
				case UserTypeEnum.Group:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_GROUP");
				}
				case UserTypeEnum.Contact:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_CONTACT");
				}
				case UserTypeEnum.PublicFolder:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_PUBFOLDER");
				}
				case UserTypeEnum.Domain:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_DOMAIN");
				}
				case UserTypeEnum.DirectoryGroup:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_EXDLQUERY");
				}
				case UserTypeEnum.DirectoryQuery:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_LDAPQUERY");
				}
				case UserTypeEnum.DirectoryFilter:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_LDAPFILTER");
				}
				case UserTypeEnum.Other:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_OTHER");
				}
				default:
				{
					return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_USER");
				}
			}
		}

		/// <summary>
		/// Not set by either constructor, so it reads 0 until a caller assigns it.
		/// </summary>
		public int PrimaryGroupId
		{
			get
			{
				return this.prigroupid;
			}
			set
			{
				this.prigroupid = value;
			}
		}
	}
}
