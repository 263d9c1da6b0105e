using System.Drawing;

namespace QuariTo.Editor.Properties
{
	/// <summary>
	/// The toolbar images of MultiEditor2. The artwork is not part of the code base, so each one is
	/// a blank 16x16 placeholder.
	/// </summary>
	internal static class Resources
	{
		static Bitmap Blank() { return new Bitmap(16, 16); }

		internal static Bitmap alignleft { get { return Blank(); } }
		internal static Bitmap aligncenter { get { return Blank(); } }
		internal static Bitmap alignright { get { return Blank(); } }
		internal static Bitmap Table_Add { get { return Blank(); } }
		internal static Bitmap numbering16 { get { return Blank(); } }
		internal static Bitmap numbering16_2 { get { return Blank(); } }
		internal static Bitmap indent_dec2_16 { get { return Blank(); } }
		internal static Bitmap indent_inc16 { get { return Blank(); } }
		internal static Bitmap Symbol_Search { get { return Blank(); } }
	}
}
