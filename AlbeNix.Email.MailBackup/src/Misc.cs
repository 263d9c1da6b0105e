/*
 * Stateless helpers that probe whether a file opens, delete files sharing a base name, read XML
 * attributes with fallbacks, map type, encoding and compression names to enum values, and step an
 * XmlReader forward.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;

namespace QuariTo.AlbeNix.Email.MailBackup
{
	/// <summary>
	/// Contains misc. utility methods.
	/// </summary>
	internal static class Misc
	{
		/// <summary>
		/// Any exception on open, such as a missing or locked file, yields false.
		/// </summary>
		public static bool FileIsFree(string fileName)
		{
			bool fileIsFree = false;
			try
			{
				using (File.OpenRead(fileName)) 
				{
					fileIsFree = true;
				}
			} 
			catch 
			{
				fileIsFree = false;
			}
			return fileIsFree;
		}
		
		public static void DeleteRelatedFiles(string fileName)
		{
			try
			{
				// Matches the same base name with any extension, so a path ending in msg.xml also
				// deletes msg.eml; the first failure silently ends the loop.
				string[] files = Directory.GetFiles(
					Path.GetDirectoryName(fileName), 
					Path.ChangeExtension(Path.GetFileName(fileName), ".*")
					);
				foreach (string file in files)
				{
					File.Delete(file);
				}
			}
			catch
			{
			}
		}
		
		public static string GetAttribute(XmlAttributeCollection attributes, string name, string def)
		{
			if (attributes[name] != null)
				return attributes[name].Value;
			return def;
		}

		public static string GetAttribute(XmlReader xr, string name, string def)
		{
			// Unlike the collection overload, an empty attribute also returns def.
			string ret = xr.GetAttribute(name);
			if (string.IsNullOrEmpty(ret))
				ret = def;
			return ret;
		}
		
		public static SqlDbType GetSqlDbType(string name)
		{
			// Case-insensitive; unknown names fall through to Char.
			switch(name.ToLower())
			{
				case "int":
					return SqlDbType.Int;
				case "bit":
				case "bool":
					return SqlDbType.Bit;
				case "char":
					return SqlDbType.Char;
				case "image":
					return SqlDbType.Image;
				case "datetime":
					return SqlDbType.DateTime;
			}
			return SqlDbType.Char; // fall back on char to be on the safe side
		}
		
		public static XmlDataFieldEncodingTypes GetEncodingType(string name)
		{
			switch(name.ToLower())
			{
				case "base64":
					return XmlDataFieldEncodingTypes.Base64;
				case "binary":
				default:
					return XmlDataFieldEncodingTypes.Binary;
			}
		}

		public static XmlDataFieldCompressionTypes GetCompressionType(string name)
		{
			switch(name.ToLower())
			{
				case "zip":
					return XmlDataFieldCompressionTypes.Zip;
				case "none":
				default:
					return XmlDataFieldCompressionTypes.None;
			}
		}
		
		public static void SkipToStartElemet(XmlReader xr)
		{
			do 
			{
				// Always reads at least once, so a reader already on a start element moves past
				// it; returns at end of input.
				if (xr.Read() == false)
					return;
			} while (xr.IsStartElement() == false);
		}


	}
}
