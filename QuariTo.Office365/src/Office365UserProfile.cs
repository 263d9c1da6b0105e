/*
 * Stores a user's profile properties as name-value pairs for lookup by property name.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.Office365
{
	[Serializable]
	public class Office365UserProfile
	{
		private Dictionary<string, string> _properties;
		private QuariTo.Common.ICredentials _credentials;

		public Office365UserProfile(Dictionary<string, string> properties, QuariTo.Common.ICredentials credentials)
		{
			_properties = properties;
			_credentials = credentials;
		}

		/// <summary>
		/// Lowercases the name before lookup, so a name like Title only matches a key stored as
		/// title; an empty name or no match returns null.
		/// </summary>
		public string GetProperty(string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				name = name.ToLower();
				if (_properties.ContainsKey(name))
					return _properties[name];
			}
			return null;
		}
	}
}
