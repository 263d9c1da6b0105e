using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for DrawingUtils.
	/// </summary>
	public static class DrawingUtils
	{
		[DllImport("User32.dll")] 
		public extern static IntPtr GetDC(IntPtr hWnd);

		[DllImport("User32.dll")] 
		public extern static int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("gdi32.dll")] 
		public static extern bool BitBlt
			(IntPtr hdcDest,  // handle to destination DC
			int nXDest,       // x-coord of destination upper-left corner
			int nYDest,       // y-coord of destination upper-left corner
			int nWidth,       // width of destination rectangle
			int nHeight,      // height of destination rectangle
			IntPtr hdcSrc,     // handle to source DC
			int nXSrc,        // x-coordinate of source upper-left corner
			int nYSrc,        // y-coordinate of source upper-left corner
			int dwRop   
			);  
		// raster operation code

		public static Color GetColor(Control ctrl, Point pt)
		{
			try
			{
				IntPtr desktopHdc = GetDC(ctrl.Handle);
				Bitmap image = new Bitmap(ctrl.Width,ctrl.Height);
				Graphics imageGfx = Graphics.FromImage(image);
				IntPtr imageHdc = imageGfx.GetHdc();
				// 0x00CC0020 is the SRCCOPY raster operation, which copies the control's pixels
				// into the bitmap unchanged.
				BitBlt(imageHdc,0,0,image.Width,image.Height,desktopHdc,0,0,0x00CC0020);
				// Both DCs are released before the pixel is read. The bitmap itself is not
				// disposed.
				ReleaseDC(ctrl.Handle,desktopHdc);
				imageGfx.ReleaseHdc(imageHdc);
				imageGfx.Dispose();
				// A point outside the control's bounds makes GetPixel throw, and the catch below
				// returns black.
				return image.GetPixel(pt.X,pt.Y);
			}
			catch
			{
			}
			// Any failure, such as a control without a handle or a zero-sized bitmap, gives black
			// instead of an exception.
			return System.Drawing.Color.Black;
		}
	}
}
