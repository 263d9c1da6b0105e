/*
 * Holds an ID, name and description for a selection, plus an optional bag of extra parameters that
 * is created on the first AddParam call; the getters return null or the caller's default when the
 * bag or key is missing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Common
{

	#region SelectedItem Class
	public class SelectedItem
	{
		private int id;
		private string name = "";
		private string desc = "";

		private Hashtable addparams;

		public SelectedItem(int ID, string Name, string Desc)
		{
			id = ID;
			name = Name;
			desc = Desc;
		}

		public int ID { get { return id; } }
		public string Name { get { return name; } }
		public string Description { get { return desc; } }

		public void AddParam(object Key, object Value)
		{
			if (addparams == null)
				addparams = new Hashtable();

			// The first value for a key is kept, and later AddParam calls with the same key are
			// ignored.
			if (!addparams.ContainsKey(Key))
				addparams.Add(Key, Value);
		}

		public object GetParam(object Key)
		{
			if (addparams != null && addparams.ContainsKey(Key))
				return addparams[Key];

			return null;
		}

		/// <summary>
		/// A stored null value throws on ToString, which is caught, so Default comes back.
		/// </summary>
		public string GetParamString(object Key, string Default)
		{
			try
			{
				if (addparams != null && addparams.ContainsKey(Key))
					return addparams[Key].ToString();
			}
			catch { }

			return Default;
		}

		/// <summary>
		/// A non-numeric value such as "abc" fails conversion and yields Default, while a stored
		/// null converts to 0.
		/// </summary>
		public int GetParamInt(object Key, int Default)
		{
			try
			{
				if (addparams != null && addparams.ContainsKey(Key))
					return Convert.ToInt32(addparams[Key]);

			}
			catch { }

			return Default;
		}

	}
	#endregion
}
