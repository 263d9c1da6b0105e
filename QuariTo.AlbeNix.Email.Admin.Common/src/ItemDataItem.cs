/*
 * Holds a column name, an untyped value and extra untyped data, each exposed through a property
 * over a public field without checks.
 */
using System;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Editors;
using Microsoft.Win32;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ItemDataItem
	{
		/// <summary>
		/// Fields and properties share storage, so writing either changes both.
		/// </summary>
		public String g_colname;
		public object g_colvalue;
		public object g_additionaldata;

		public String ColName 
		{
			get {return g_colname;}
			set {g_colname = value;} 
		}

		public object ColValue 
		{
			get {return g_colvalue;}
			set {g_colvalue = value;}
		}

		public object AdditionalData 
		{
			get {return g_additionaldata;}
			set {g_additionaldata = value;}
		}
	}
}
