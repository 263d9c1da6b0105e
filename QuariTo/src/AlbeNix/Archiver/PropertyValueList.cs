/*
 * Wraps a directory-services PropertyValueCollection so its values can be shown as one string.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System.DirectoryServices;

	public class PropertyValueList
	{
		private System.DirectoryServices.PropertyValueCollection propertyValue;


		public System.DirectoryServices.PropertyValueCollection PropertyValue
		{
			get
			{
				return propertyValue;
			}
			set
			{
				propertyValue = value;
			}
		}

		public override string ToString()
		{
			string returnvalue="";
			// Each value is followed by a space, so "a" and "b" give "a b "; an empty collection
			// gives "".
			for(int i=0;i < propertyValue.Count;i++)
				returnvalue+=propertyValue[i] + " ";

			return returnvalue;
		}


		public PropertyValueList(System.DirectoryServices.PropertyValueCollection propertyVal)
		{
			propertyValue=propertyVal;
		}
	}
}
