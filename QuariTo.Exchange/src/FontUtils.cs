/*
 * Converts System.Drawing font sizes, colours and styles into numeric and string codes.
 */
using System.Drawing;

namespace QuariTo.Exchange {
    public static class FontUtils {
		//OWA HTML SIZE TABLE
		//1 - 8 or less
		//2 - 10
		//3 - 12
		//4 - 13.5
		//5 - 18
		//6 - 24 or greater
		public static int GetOWAHtmlFontSize(float fontSize) {
			// Returns the first band whose upper bound is not below the size; 11 points gives 3,
			// 20 gives 6.
			if (fontSize <= 7)
				return 1;
			else if (fontSize <= 10)
				return 2;
			else if (fontSize <= 12)
				return 3;
			else if (fontSize <= 13.5)
				return 4;
			else if (fontSize <= 18)
				return 5;
			else
				return 6;
		}

		public static string GetOWAFontColor(Color color) {
			// Alpha is dropped; Color.FromArgb(255, 128, 0) yields "#FF8000".
			string colorCode =
				string.Format("#{0}{1}{2}",
				color.R.ToString("X2"),
				color.G.ToString("X2"),
				color.B.ToString("X2"));

			return colorCode;
		}

		public static int GetOWAFontFlags(FontStyle style) {
			// Only Bold and Italic are tested, so Underline or Strikeout alone returns 0.
			if (((int)style & (int)FontStyle.Bold) > 0 && ((int)style & (int)FontStyle.Italic) == 0)
				return 1; //bold
			else if(((int)style & (int)FontStyle.Italic) > 0 && ((int)style & (int)FontStyle.Bold) == 0)
				return 2; //italic
			else if(((int)style & (int)FontStyle.Bold) > 0 && ((int)style & (int)FontStyle.Italic) > 0)
				return 3; //bold-italic
			else
				return 0; //regular
		}
    }
}
