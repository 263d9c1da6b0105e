/*
 * Models one Windows user's Outlook setup, identified by a SID, and pushes signature templates
 * into it. OutlookVersion probes the user's hive under HKEY_USERS each time it is read, and
 * OfficeVersionString and ProfileRegistryPath are derived from that result on every access.
 * ApplySignatures first writes the HTML, RTF, text and image files of each template into the
 * signatures folder. It then calls SetSignatureNameAndFont, which records the template names in
 * the Office MailSettings key and in every mail account of every Outlook profile. LoggedOn reads
 * the machine-wide profile list rather than the user's hive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;

using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Profiles
{
	/// <summary>
	/// Used to represent a Outlook profile.
	/// </summary>
	[Serializable]
	public class ProfileEx
	{
		// *** local instance variables ***************************************

		private string _sid;
		private IDomainUser _user;
		private IEmailAddress _emailAddress;
		/// <summary>
		/// Folder the signature files are written to; WriteTemplateFiles creates it if it is
		/// missing.
		/// </summary>
		private string _signaturesPath;

		// *** constructors ***************************************************

		public ProfileEx(string sid, IDomainUser user, IEmailAddress emailAddress, string signaturesPath)
		{
			_sid = sid;
			_user = user;
			_emailAddress = emailAddress;
			_signaturesPath = signaturesPath;
		}

		// *** public properties **********************************************

		/// <summary>
		/// Gets if the user that this signature represents is logged on
		/// </summary>
		public bool LoggedOn
		{
			get
			{
				// Reads this SID's machine-wide profile-list entry; the user counts as logged on
				// only when RefCount is present and above zero, and a missing key or value gives
				// false.
				using (RegistryKey rkProfilePath = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\{0}", _sid), true))
				{
					if (rkProfilePath != null)
					{
						if (rkProfilePath.GetValue("RefCount") != null && (int)rkProfilePath.GetValue("RefCount") > 0)
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Gets the sid.
		/// </summary>
		/// <value>The sid.</value>
		public string Sid
		{
			get { return _sid; }
		}

		/// <summary>
		/// Gets the user.
		/// </summary>
		/// <value>The user.</value>
		public IDomainUser User
		{
			get { return _user; }
		}

		/// <summary>
		/// Gets the email address.
		/// </summary>
		/// <value>E-mail address.</value>
		public IEmailAddress EmailAddress
		{
			get { return _emailAddress; }
		}

		/// <summary>
		/// Gets the Outlook version.
		/// </summary>
		public OutlookVersionEnum OutlookVersion
		{
			get
			{
				// Probes newest first, so when several Office versions have left keys the highest
				// one wins; for example, with both 15.0 and 14.0 MailSettings present the result
				// is Outlook2013. XP is recognised by its 10.0\Outlook key instead of
				// MailSettings.
				using (RegistryKey rkOutlook = Registry.Users.OpenSubKey(
										  String.Format(@"{0}\Software\Microsoft\Office\15.0\Common\MailSettings", _sid),
										  false))
				{
					if (rkOutlook != null)
					{
						return OutlookVersionEnum.Outlook2013;
					}
				}
				using (RegistryKey rkOutlook = Registry.Users.OpenSubKey(
										    String.Format(@"{0}\Software\Microsoft\Office\14.0\Common\MailSettings", _sid),
										    false))
				{
					if (rkOutlook != null)
					{
						return OutlookVersionEnum.Outlook2010;
					}
				}
				using (RegistryKey rkOutlook = Registry.Users.OpenSubKey(
									       String.Format(@"{0}\Software\Microsoft\Office\12.0\Common\MailSettings", _sid),
										   false))
				{
					if (rkOutlook != null)
					{
						return OutlookVersionEnum.Outlook2007;
					}
				}
				using (RegistryKey rkOutlook = Registry.Users.OpenSubKey(
										  String.Format(@"{0}\Software\Microsoft\Office\11.0\Common\MailSettings", _sid),
										  false))
				{
					if (rkOutlook != null)
					{
						return OutlookVersionEnum.Outlook2003;
					}
				}
				using (RegistryKey rkOutlook = Registry.Users.OpenSubKey(
									       String.Format(@"{0}\Software\Microsoft\Office\10.0\Outlook", _sid),
											false))
				{
					if (rkOutlook != null)
					{
						return OutlookVersionEnum.OutlookXP;
					}
				}
				return OutlookVersionEnum.None;
			}
		}

		/// <summary>
		/// Gets the Office version string.
		/// </summary>
		public string OfficeVersionString
		{
			get
			{
				// Maps the detected release back to its Office registry version number; None
				// yields null.
				switch (OutlookVersion)
				{
					case OutlookVersionEnum.OutlookXP:
						{
							return "10.0";
						}
					case OutlookVersionEnum.Outlook2003:
						{
							return "11.0";
						}
					case OutlookVersionEnum.Outlook2007:
						{
							return "12.0";
						}
					case OutlookVersionEnum.Outlook2010:
						{
							return "14.0";
						}
					case OutlookVersionEnum.Outlook2013:
						{
							return "15.0";
						}
					default:
						{
							return null;
						}
				}
			}
		}

		/// <summary>
		/// Gets the signatures path.
		/// </summary>
		public string SignaturesPath
		{
			get { return _signaturesPath; }
		}

		/// <summary>
		/// Gets the profile path.
		/// </summary>
		public string ProfileRegistryPath
		{
			get
			{
				// Only Outlook 2013 keeps its profiles under its own Office version key; every
				// other result, None included, uses the Windows Messaging Subsystem path.
				switch (OutlookVersion)
				{
					case OutlookVersionEnum.Outlook2013:
						{
							return string.Format(@"{0}\Software\Microsoft\Office\{1}\Outlook\Profiles", _sid, OfficeVersionString);
						}
					default:
						{
							return string.Format(@"{0}\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles", _sid);
						}
				}
			}
		}

		/// <summary>
		/// Applies the signatures.
		/// </summary>
		public void ApplySignatures(IClientUpdate cu, bool lockSignature)
		{
			// Delegate templates are written only when the matching main template exists; their
			// dictionary keys are not used.
			if (cu.NewTemplate != null)
			{
				WriteTemplateFiles(cu.NewTemplate);

				//And update delegate templates
				foreach (ISerializableTemplate dt in cu.NewTemplateDelegate.Values)
				{
					WriteTemplateFiles(dt);
				}
			}

			if (cu.ReplyTemplate != null)
			{
				WriteTemplateFiles(cu.ReplyTemplate);

				//And update delegate templates
				foreach (ISerializableTemplate dt in cu.ReplyTemplateDelegate.Values)
				{
					WriteTemplateFiles(dt);
				}
			}

			// Runs even when both templates are null; in that case no names are set and only
			// MailSettings cleanup or key creation can happen.
			SetSignatureNameAndFont(cu.NewTemplate, cu.ReplyTemplate, lockSignature);
		}

		// *** local methods **************************************************

		/// <summary>
		/// Writes the template files.
		/// </summary>
		private void WriteTemplateFiles(ISerializableTemplate template)
		{
			//Create signature path if needed
			if (!Directory.Exists(SignaturesPath))
			{
				Directory.CreateDirectory(SignaturesPath);
			}

			//Place all files into a dictionary so that we can write them out after the loop
			Dictionary<string, KeyValuePair<object, Encoding>> files = new Dictionary<string, KeyValuePair<object, Encoding>>();
			// XP gets a .html extension and later versions get .htm, so a template named Sales
			// becomes Sales.htm on Outlook 2010.
			files.Add(Path.Combine(SignaturesPath, String.Format(@"{0}.htm{1}", PathUtils.EnsureValidFilename(template.Name), (OutlookVersion == OutlookVersionEnum.OutlookXP ? "l" : ""))), new KeyValuePair<object, Encoding>(template.Html, null));
			files.Add(Path.Combine(SignaturesPath, String.Format(@"{0}.rtf", PathUtils.EnsureValidFilename(template.Name))), new KeyValuePair<object, Encoding>(template.Rtf, null));
			// Plain text is written with code page 1200 (UTF-16 little-endian); the HTML and RTF
			// entries carry a null encoding and take WriteAllText's default.
			files.Add(Path.Combine(SignaturesPath, String.Format(@"{0}.txt", PathUtils.EnsureValidFilename(template.Name))), new KeyValuePair<object, Encoding>(template.Plain, Encoding.GetEncoding(1200)));

			//And add images
			foreach (KeyValuePair<string, byte[]> fileInfo in template.Images)
			{
				// If the image key is rooted, Path.Combine returns the key itself; keys that
				// resolve outside the folder, through a rooted path or "..", are skipped.
				string imagePath = Path.Combine(SignaturesPath, fileInfo.Key);
				if (!IsInsideFolder(SignaturesPath, imagePath))
				{
					continue;
				}
				files.Add(imagePath, new KeyValuePair<object, Encoding>(fileInfo.Value, null));
			}

			//Loop through and write files
			foreach (KeyValuePair<string, KeyValuePair<object, Encoding>> file in files)
			{
				// Any existing file is deleted before it is rewritten.
				if (File.Exists(file.Key))
				{
					File.Delete(file.Key);
				}
				// Template text is stored as a string and images as byte arrays; the encoding slot
				// is used only for strings.
				if (file.Value.Key is string)
				{
					if (file.Value.Value != null)
					{
						File.WriteAllText(file.Key, (string)file.Value.Key, file.Value.Value);
					}
					else
					{
						File.WriteAllText(file.Key, (string)file.Value.Key);
					}
				}
				else
				{
					File.WriteAllBytes(file.Key, (byte[])file.Value.Key);
				}
			}
		}

		/// <summary>
		/// Determines whether a path lies within the given folder.
		/// </summary>
		private static bool IsInsideFolder(string baseFolder, string path)
		{
			// The trailing separator stops "C:\Sig" from matching "C:\Signatures\a.png"; the
			// comparison ignores case, and an empty base folder means the current directory.
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Sets the signature name and font.
		/// </summary>
		private void SetSignatureNameAndFont(ISerializableTemplate newTemplate, ISerializableTemplate replyTemplate, bool lockSignature)
		{
			// Names and fonts are written into MailSettings only when locking is requested or the
			// release is XP.
			if (lockSignature || OutlookVersion == OutlookVersionEnum.OutlookXP)
			{

				// Checks read-only whether MailSettings exists and creates it through the writable
				// parent Common key; if Common is also missing, nothing is created and the
				// writable open below returns null, so no values are written.
				using (RegistryKey rkOutlookSettings = Registry.Users.OpenSubKey(String.Format(@"{0}\Software\Microsoft\Office\{1}\Common\MailSettings", _sid, OfficeVersionString), false))
				{
					if (rkOutlookSettings == null)
					{
						using (RegistryKey rkOutlook = Registry.Users.OpenSubKey(
							String.Format(@"{0}\Software\Microsoft\Office\{1}\Common", _sid, OfficeVersionString),
							true))
						{
							if (rkOutlook != null)
							{
								rkOutlook.CreateSubKey("MailSettings");
							}
						}
					}
				}

				using (RegistryKey rkOutlookSettings = Registry.Users.OpenSubKey(
					String.Format(@"{0}\Software\Microsoft\Office\{1}\Common\MailSettings", _sid, OfficeVersionString),
					true))
				{
					if (rkOutlookSettings != null)
					{
						if (newTemplate != null)
						{
							rkOutlookSettings.SetValue("PPSRemoveLockWhenUninstall", "1");
							// Stores the sanitised template name with no extension, matching the
							// stem of the files written earlier.
							rkOutlookSettings.SetValue("NewSignature", PathUtils.EnsureValidFilename(newTemplate.Name));
							// The font is written only when FontOptions is Unchanged and a font is
							// set; the existing ComposeFontSimple buffer is passed to
							// SetFontBuffer, and ComposeFontComplex is removed, with no exception
							// if it is absent.
							if (newTemplate.FontOptions == TemplateFontOptionsEnum.Unchanged &&
								newTemplate.Font != null)
							{
								rkOutlookSettings.SetValue("ComposeFontSimple",
														   FontBufferUtils.SetFontBuffer(
															   (byte[])rkOutlookSettings.GetValue("ComposeFontSimple"),
															   newTemplate.Font,
															   newTemplate.FontColor));
								rkOutlookSettings.DeleteValue("ComposeFontComplex", false);
							}
						}
						if (replyTemplate != null)
						{
							rkOutlookSettings.SetValue("PPSRemoveLockWhenUninstall", "1");
							// Same steps as for the new-message template, using the
							// ReplySignature, ReplyFontSimple and ReplyFontComplex values.
							rkOutlookSettings.SetValue("ReplySignature", PathUtils.EnsureValidFilename(replyTemplate.Name));
							if (replyTemplate.FontOptions == TemplateFontOptionsEnum.Unchanged &&
								replyTemplate.Font != null)
							{
								rkOutlookSettings.SetValue("ReplyFontSimple",
														   FontBufferUtils.SetFontBuffer(
															   (byte[])rkOutlookSettings.GetValue("ReplyFontSimple"),
															   replyTemplate.Font,
															   replyTemplate.FontColor));
								rkOutlookSettings.DeleteValue("ReplyFontComplex", false);
							}
						}
					}
				}
			}
			else
			{
				// Without locking, the MailSettings signature names are removed, leaving only the
				// per-account values written below.
				if (!lockSignature && OutlookVersion != OutlookVersionEnum.OutlookXP)
				{
					using (RegistryKey rkOutlookSettings = Registry.Users.OpenSubKey(
						String.Format(
							@"{0}\Software\Microsoft\Office\{1}\Common\MailSettings",
							_sid, OfficeVersionString), true))
					{
						if (rkOutlookSettings != null)
						{
							rkOutlookSettings.DeleteValue("NewSignature", false);
							rkOutlookSettings.DeleteValue("ReplySignature", false);
						}
					}
				}
			}

			// Runs in both branches; every account under every profile gets the New Signature and
			// Reply-Forward Signature values for whichever templates are non-null.
			using (RegistryKey rkOutlookProfileSettings = Registry.Users.OpenSubKey(ProfileRegistryPath, true))
			{
				if (rkOutlookProfileSettings != null)
				{
					string[] sProfiles = rkOutlookProfileSettings.GetSubKeyNames();

					foreach (string sProfile in sProfiles)
					{
						// The profile subkey is opened read-only; only the account keys beneath it
						// are opened writable.
						using (RegistryKey rkOutlookProfile = rkOutlookProfileSettings.OpenSubKey(String.Format(@"{0}\9375CFF0413111d3B88A00104B2A6676", sProfile)))
						{
							if (rkOutlookProfile != null)
							{
								string[] sProfileAccounts = rkOutlookProfile.GetSubKeyNames();
								foreach (string sProfileAccount in sProfileAccounts)
								{
									using (RegistryKey rkOutlookProfileAccount = rkOutlookProfile.OpenSubKey(sProfileAccount, true))
									{
										if (rkOutlookProfileAccount != null)
										{
											if (newTemplate != null)
											{
												rkOutlookProfileAccount.SetValue("New Signature", PathUtils.EnsureValidFilename(newTemplate.Name));
											}
											if (replyTemplate != null)
											{
												rkOutlookProfileAccount.SetValue("Reply-Forward Signature", PathUtils.EnsureValidFilename(replyTemplate.Name));
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
