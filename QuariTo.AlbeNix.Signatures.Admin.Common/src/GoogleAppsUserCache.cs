/*
 * Keeps a snapshot of groups and users in a file under the application-data folder. The
 * constructor copies each group or user into a new object built from its naming fields, with null
 * as the last argument, and drops objects of any other kind. SaveCache writes the whole instance
 * out, and the static GetCache reads it back, or returns null when the folder or file is missing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using QuariTo.GoogleApps;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	[Serializable]
	public class GoogleAppsUserCache
	{
		static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlbeNix Signatures");
		static string fileName = Path.Combine(filePath, "pps_gacache.dat");

		public List<GoogleAppsObject> Objects
		{
			get { return _objects; }
		}

		private DateTime _cacheCreated;
		private List<GoogleAppsObject> _objects;

		public GoogleAppsUserCache(List<GoogleAppsObject> objects)
		{
			// The creation time is saved along with the list but is not read anywhere in this
			// class.
			_cacheCreated = DateTime.Now;
			_objects = new List<GoogleAppsObject>();

			foreach (GoogleAppsObject g in objects)
			{
				if (g is GoogleAppsGroup)
				{
					GoogleAppsGroup gg = (GoogleAppsGroup)g;
					_objects.Add(new GoogleAppsGroup(gg.Id, gg.Name, gg.Domain, null));
				}
				else if (g is GoogleAppsUser)
				{
					GoogleAppsUser u = (GoogleAppsUser)g;
					_objects.Add(new GoogleAppsUser(u.LoginName, u.FirstName, u.LastName, u.Domain, null));
				}
			}
		}

		public void SaveCache()
		{
			if (!Directory.Exists(filePath))
			{
				Directory.CreateDirectory(filePath);
			}

			// WriteAllBytes replaces any earlier cache file, so only the latest snapshot is kept.
			File.WriteAllBytes(fileName, BinarySerialize.ToBuffer(this));
		}

		public static GoogleAppsUserCache GetCache()
		{
			if (Directory.Exists(filePath) && File.Exists(fileName))
			{
				return (GoogleAppsUserCache)BinarySerialize.ToObject(File.ReadAllBytes(fileName));
			}

			return null;
		}
	}
}
