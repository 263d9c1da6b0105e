/*
 * Draws one of two ImageList images, centred horizontally, in Xceed grid cells holding a bool. The
 * image is chosen by the index given for true or for false. Every image is sized to the width of
 * the list's first image and the cell's height.
 */
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class ImageViewerBool : ICellViewer
    {
        private ImageList m_image;
        /// <summary>
        /// These are indexes into m_image.Images for true and false values.
        /// </summary>
        private int m_true;
        private int m_false;

		public ImageViewerBool(ImageList image, int TrueNo, int FalseNo)
		{
			m_image = image;
            m_true = TrueNo;
            m_false = FalseNo;
		}

        public ImageList Images
		{
			get
			{
				return m_image;
			}
		}

        #region ICellViewer implementation
        int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
		{
			try
			{
				// A null or empty list throws, and that is reported as height 0.
				return  m_image.Images[0].Height; ;
			}
			catch {}

            return 0;
		}

		int ICellViewer.GetFittedWidth(Cell cell)
		{
            return -1; 
		}

		bool ICellViewer.PaintCellValue(GridPaintEventArgs e, Cell cell)
		{
            try
            {
                // A null list throws here, so the outer catch returns false.
                int width = m_image.Images[0].Width;
                Rectangle rect = cell.DisplayRectangle;
                // Example: a 40-pixel cell with a 16-pixel image gives X = 12 past the cell's left edge.
                int X = e.DisplayRectangle.X + (rect.Width - width) / 2;

                // Non-bool values return false and are left to the grid's default painting.
                if (m_image != null && cell.Value is bool)
                {
                    try
                    {
                        e.Graphics.DrawImage(m_image.Images[ (bool) cell.Value ? m_true : m_false], X, e.DisplayRectangle.Y, width, e.DisplayRectangle.Height);
                    }
                    catch
                    {
                    }
                    // True is returned even when the inner catch swallowed a failed draw, such as
                    // an index out of range.
                    return true;
                }
            }
            catch { }
			
			return false;
		}
		#endregion ICellViewer implementation
        
    }
}
