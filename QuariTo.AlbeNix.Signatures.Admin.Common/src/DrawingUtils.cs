using System;

using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public static class DrawingUtils
    {
        /// Return Type: HDC->HDC__*
        ///hWnd: HWND->HWND__*
        [DllImportAttribute("User32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        /// Return Type: int
        ///hWnd: HWND->HWND__*
        ///hDC: HDC->HDC__*
        [DllImportAttribute("User32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// Return Type: BOOL->int
        ///hdcDest: HDC->HDC__*
        ///nXDest: int
        ///nYDest: int
        ///nWidth: int
        ///nHeight: int
        ///hdcSrc: HDC->HDC__*
        ///nXSrc: int
        ///nYSrc: int
        ///dwRop: DWORD->unsigned int
        [DllImportAttribute("gdi32.dll", EntryPoint = "BitBlt")]
        public static extern bool BitBlt(
             IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Copies the control's client area from the screen and returns the colour at pt, in client
        /// coordinates. The result is what is currently on screen there, including anything
        /// covering the control. Any failure, including pt falling outside the control, gives
        /// Color.Black.
        /// </summary>
        public static Color GetColor(Control ctrl, Point pt)
        {
            try
            {
                IntPtr hDC = GetDC(ctrl.Handle);

                Bitmap bmp = new Bitmap(ctrl.Width,ctrl.Height);

                Graphics g = Graphics.FromImage(bmp);

                IntPtr destDc = g.GetHdc();

                // Performs a plain source copy of the whole control area into the bitmap.
                BitBlt(destDc, 0, 0, bmp.Width, bmp.Height, hDC, 0, 0, 0x00CC0020);

                // The window DC must be released with the same handle it was obtained from, and
                // the Graphics HDC must be released before GetPixel can read the bitmap.
                ReleaseDC(ctrl.Handle, hDC);

                g.ReleaseHdc(destDc);
                g.Dispose();

                return bmp.GetPixel(pt.X, pt.Y);
            }
            catch
            {
            }

            return Color.Black;
        }

    }
}
