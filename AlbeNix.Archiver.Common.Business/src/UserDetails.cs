using System;
using System.Collections;
using System.Security.Principal;
using System.Web;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver;
using System.Net;

namespace AlbeNix.Archiver.Common.Business
{
	/// <summary>
	/// A class to stroe validated users creditionals.
	/// This is based on the windows idenity with
	/// added goodness from the local application
	/// </summary>
	public class UserDetails
	{
		private string _userName;
		private string _userDisplayName;
		private Guid _userGuid;
		private Guid _groupGuid;
		private UserTypeEnum _userType;

		/// <summary>
		/// The constructor for the object.
		/// It uses the windows idenity to determine
		/// validation and then populates from
		/// the active directory
		/// </summary>
		public UserDetails(WindowsIdentity wi)
		{
			//attempt to get the user active directory Id
			if (ADAccess.GetUserGUID(wi.Name, out _userGuid))
			{
				// The name is only set once the directory lookup succeeds; an unknown account
				// throws below instead of yielding an empty object.
				_userName = wi.Name;
				_userDisplayName = ADAccess.GetUserName(_userGuid);

				_userType = UserTypeEnum.None;

				//get the group if administrator
				if (ADAccess.UserIsMemberOfGroup(wi.Name, Constants.adminGroupNameUsers))
				{
					_userType = UserTypeEnum.Administrator;
					//get the AD nmae for the adming group
					_groupGuid = ADAccess.GetAdminGroupGUID(UserTypeEnum.Administrator);
				}
				// Each later group match overwrites _groupGuid, so the last matching group among
				// users, auditors, administrators and compliance officers wins.
				if (ADAccess.UserIsMemberOfGroup(wi.Name, Constants.adminGroupNameAuditors))
				{
					// Any privileged group also adds the Administrator flag, so a compliance
					// officer alone ends up as Administrator | ComplianceOfficer.
					if (_userType == UserTypeEnum.None)
						_userType = UserTypeEnum.Administrator;
					_userType = _userType | UserTypeEnum.Auditor;
					_groupGuid = ADAccess.GetAdminGroupGUID(UserTypeEnum.Auditor);
				}
				if (ADAccess.UserIsMemberOfGroup(wi.Name, Constants.adminGroupNameAdministrators))
				{
					if (_userType == UserTypeEnum.None)
						_userType = UserTypeEnum.Administrator;
					_userType = _userType | UserTypeEnum.Superuser;
					_groupGuid = ADAccess.GetAdminGroupGUID(UserTypeEnum.Superuser);
				}
				if (ADAccess.UserIsMemberOfGroup(wi.Name, Constants.adminGroupNameComplianceOfficers))
				{
					if (_userType == UserTypeEnum.None)
						_userType = UserTypeEnum.Administrator;
					_userType = _userType | UserTypeEnum.ComplianceOfficer;
					_groupGuid = ADAccess.GetAdminGroupGUID(UserTypeEnum.ComplianceOfficer);
				}

			}
			else
			{
				string msg = string.Format("User '{0}' not found in Active Directory", wi.Name);
				throw new Exception(msg);
			}
		}



		/// <summary>
		/// Checks to see if the user is in the specified rolle
		/// </summary>
		/// <param name="role"></param>
		/// <returns></returns>
		public bool IsInRole(UserTypeEnum role)
		{
			// Tests flags with a bitwise AND, so a combined role value matches when any one of its
			// flags is held; a role of None never matches.
			if ((role & UserType) != 0)
				return true;
			return false;
		}

		/// <summary>
		/// Checks to see if the user is in one of the listed roles
		/// </summary>
		/// <param name="roles"></param>
		/// <returns></returns>
		public bool IsInOneOfTheRoles(IList roles)
		{
			foreach (string strRole in roles)
			{
				// Each entry must be a UserTypeEnum name or number; anything else makes Enum.Parse
				// throw rather than return false.
				UserTypeEnum role = (UserTypeEnum)Enum.Parse(typeof(UserTypeEnum), strRole);
				if ((role & UserType) != 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks to see if the user is in one of the listed roles
		/// </summary>
		public bool IsInOneOfTheRoles(UserTypeEnum[] roles)
		{
			// An empty array gives false.
			foreach (UserTypeEnum role in roles)
			{
				if (IsInRole(role))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Gets and set the user name
		/// </summary>
		public string UserName
		{
			get { return _userName; }
			set {_userName = value;}
		}

		/// <summary>
		/// Gets and set the user display name
		/// </summary>
		public string UserDisplayName
		{
			get { return _userDisplayName; }
			set {_userDisplayName = value;}
		}

		/// <summary>
		/// Gets and set the user_guid
		/// </summary>
		public Guid UserGuid
		{
			get { return _userGuid; }
			set {_userGuid=value;}
		}

		/// <summary>
		/// Gets and sets the group guid
		/// </summary>
		public Guid GroupGuid
		{
			get { return _groupGuid; }
			set {_groupGuid = value;}
		}

		/// <summary>
		/// Gets or sets the user type for this session
		/// </summary>
		public UserTypeEnum UserType
		{
			get { return _userType; }
			set {_userType=value;}
		}

		/// <summary>
		/// Gets the IP address of the user for any web access requests
		/// </summary>

		public IPAddress UserRequestIP
		{
			// Outside a web request there is no context, so the result is null rather than an
			// exception.
			get {HttpContext ctx = HttpContext.Current; 
					if(ctx!=null)
						if (ctx.Request != null)
							if (!string.IsNullOrEmpty(ctx.Request.UserHostAddress))
								return IPAddress.Parse(ctx.Request.UserHostAddress);
					return null;
			}
		}
	}
}
