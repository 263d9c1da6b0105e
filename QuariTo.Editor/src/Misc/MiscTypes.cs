using System.Collections;

namespace QuariTo.Editor.Misc
{
	public delegate void OnPreviewEventHandler(object sender, PreviewEventArgs e);

	/// <summary>
	/// Image margins in pixels, as entered in frmAddImage.
	/// </summary>
	public class Margin
	{
		public int Top { get; set; }
		public int Bottom { get; set; }
		public int Left { get; set; }
		public int Right { get; set; }
	}

	/// <summary>
	/// Merge field names grouped by menu category: FieldCategories maps each category name to a
	/// SortedList of its field names, both sorted by name.
	/// </summary>
	public class PP4FieldNamesList
	{
		private SortedList categories = new SortedList();

		public SortedList FieldCategories
		{
			get { return categories; }
		}

		public void AddCategoryItem(string category, string fieldName)
		{
			SortedList items = (SortedList)categories[category];
			if (items == null)
				categories[category] = items = new SortedList();
			items[fieldName] = fieldName;
		}
	}
}
