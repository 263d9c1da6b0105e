/*
 * Writes the raw bytes of a message to an .eml file at one of three points in processing: before,
 * after, and on error. Each point has its own system parameter, and each parameter defaults to
 * false, so nothing is written unless it is configured. All three share an optional subject filter
 * and a filename builder that avoids overwriting earlier copies. Each method returns true only
 * when it actually wrote a copy.
 */
using System;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Data.Common;
using QuariTo.Common;
using System.IO;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public static class DebugEmailCapture
	{
		public static bool BeforeProcess(IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork)
		{
			if (SystemParameters.GetSystemParameter(dsm, installation, "DEBUG_SAVE_MSG_COPY", false))
				if(HasSubjectTag(dsm,installation, cmd, fork))
				{
					SaveContent(dsm, installation, cmd, fork, GetFilename(dsm, installation, cmd, fork, "before"));
					return true;
				}
			return false;

		}

		public static bool AfterProcess(IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork)
		{
			if (SystemParameters.GetSystemParameter(dsm, installation, "DEBUG_SAVE_PROC_MSG_COPY", false))
				if (HasSubjectTag(dsm, installation, cmd, fork))
				{
					SaveContent(dsm, installation, cmd, fork, GetFilename(dsm, installation, cmd, fork, "after"));
					return true;
				}
			return false;

		}

		public static bool AfterError(IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork)
		{
			if (SystemParameters.GetSystemParameter(dsm, installation, "DEBUG_SAVE_ERR_MSG_COPY", false))
				if (HasSubjectTag(dsm, installation, cmd, fork))
				{
					SaveContent(dsm, installation, cmd, fork, GetFilename(dsm, installation, cmd, fork, "error"));
					return true;
				}
			return false;
		}

		/// <summary>
		/// If DEBUG_SAVE_MSG_COPY_ONLY is off, every message qualifies. If it is on, the original
		/// subject must contain the configured tag, and a null or empty subject never matches.
		/// Because string.Contains("") is true, an empty tag lets any non-empty subject through.
		/// </summary>
		private static bool HasSubjectTag(IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork)
		{
			if(SystemParameters.GetSystemParameter(dsm, installation, "DEBUG_SAVE_MSG_COPY_ONLY", false))
			{
				string tag = SystemParameters.GetSystemParameter(dsm, installation, "DEBUG_SAVE_MSG_COPY_SUBJECT", "");
				if (string.IsNullOrEmpty(cmd.OrgSubject) || !cmd.OrgSubject.Contains(tag))
					return false;
				else
					return true;
			}
			else
				return true;
		}

		private static string GetFilename(IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, string suffix)
		{
			//c:\pptemp\Emailadress_Subject_before/after_n.eml
			string folder = SystemParameters.GetSystemParameter(dsm, installation, "DEBUG_SAVE_MSG_COPY_FOLDER", @"c:\pptemp");
			// Creates the configured folder on first use, so the write below does not fail on a
			// missing directory.
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);

			// The name is built from the sender address and the original subject, each clipped to
			// 20 characters, plus the capture suffix. PathUtils then cleans the result into a
			// valid filename.
			string filename = PathUtils.EnsureValidFilename(
				string.Format("{0}_{1}_{2}.eml", 
				StringUtils.ClipString(cmd.Sender.EmailAddress.Address, 20, ""), 
				StringUtils.ClipString(cmd.OrgSubject, 20, ""), 
				suffix));

			// On a name clash the loop adds a counter starting at 0. For example, if
			// a_b_before.eml exists it tries a_b_before_0.eml, then a_b_before_1.eml, until it
			// finds a free name.
			if (File.Exists(Path.Combine(folder, filename))) {
				int n = 0;
				do
				{
					filename = PathUtils.EnsureValidFilename(string.Format("{0}_{1}_{2}_{3}.eml",
						StringUtils.ClipString(cmd.Sender.EmailAddress.Address, 20, ""),
						StringUtils.ClipString(cmd.OrgSubject, 20, ""),
						suffix, n));
					n++;
				}
				while (File.Exists(Path.Combine(folder, filename)));
			}


			return Path.Combine(folder, filename);

		}

		private static void SaveContent(IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, string filename)
		{
			// Writes the fork's whole content buffer. The name was checked above to be unused, so
			// File.WriteAllBytes creates a new file here.
			File.WriteAllBytes(filename, fork.ContentBuffer);
		}

	}
}
