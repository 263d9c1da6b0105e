using System;
using System.IO;
using Microsoft.Win32;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Profiles
{
	/// <summary>
	/// An Outlook profile found from a Windows profile (ProfileList\&lt;sid&gt;): its account, the
	/// e-mail address set by the configure tool (PPOSUserOverride) and the user's Signatures folder.
	/// </summary>
	[Serializable]
	public class Profile : ProfileEx
	{
		private const string ProfileListKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\{0}";

		private string _profilePath;

		public Profile(string sid) : this(sid, GetProfileValue(sid, "ProfileImagePath"))
		{
		}

		private Profile(string sid, string profilePath)
			: base(sid, GetUser(sid, profilePath), GetEmailAddress(sid), GetSignaturesPath(sid, profilePath))
		{
			_profilePath = profilePath;
		}

		/// <summary>
		/// Gets the folder of the Windows profile ("" when the profile has none).
		/// </summary>
		public string ProfilePath
		{
			get { return _profilePath; }
		}

		private static string GetProfileValue(string sid, string name)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format(ProfileListKey, sid), false))
			{
				object value = key == null ? null : key.GetValue(name);
				return value == null ? "" : Environment.ExpandEnvironmentVariables(value.ToString());
			}
		}

		private static IDomainUser GetUser(string sid, string profilePath)
		{
			// The profile folder is named for its account when the SID can't be looked up here.
			string name;
			if (!Interop.TryGetLocalAccountName(sid, out name) && profilePath.Length > 0)
				name = Path.GetFileName(profilePath.TrimEnd('\\', '/').Replace('\\', Path.DirectorySeparatorChar));
			return string.IsNullOrEmpty(name) ? null : new DomainUser(name);
		}

		private static IEmailAddress GetEmailAddress(string sid)
		{
			string address = GetProfileValue(sid, "PPOSUserOverride");
			return address.Length == 0 ? null : new EmailAddress(address);
		}

		private static string GetSignaturesPath(string sid, string profilePath)
		{
			string appData = null;
			using (RegistryKey key = Registry.Users.OpenSubKey(sid + @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", false))
			{
				if (key != null)
					appData = key.GetValue("AppData") as string;
			}
			if (string.IsNullOrEmpty(appData))
				appData = Path.Combine(profilePath, "Application Data");
			return Path.Combine(Path.Combine(appData, "Microsoft"), "Signatures");
		}
	}
}
