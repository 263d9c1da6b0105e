/*
 * Draws an image from an ImageList, centred horizontally, in Xceed grid cells whose int value is
 * the image index. Every image is sized to the width of the list's first image and the cell's
 * height.
 */
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class XceedImageViewer : ICellViewer
    {
        private ImageList m_image;

		public XceedImageViewer(ImageList image)
		{
			m_image = image;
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
                int width = m_image.Images[0].Width;
                Rectangle rect = cell.DisplayRectangle;

                // For a 40-pixel cell and a 16-pixel image, X is 12 past the cell's left edge.
                int X = e.DisplayRectangle.X + (rect.Width - width) / 2;

                if (m_image != null && cell.Value is int)
                {
                    try
                    {
                        // An index outside the list throws, and the catch swallows it, so nothing
                        // is drawn but true is still returned.
                        e.Graphics.DrawImage(m_image.Images[(int)cell.Value], X, e.DisplayRectangle.Y, width, e.DisplayRectangle.Height);
                    }
                    catch
                    {
                    }
                    return true;
                }
            }
            catch { }
			
			// Non-int values, a null list and other failures reach this line and leave painting to
			// the grid.
			return false;
		}
		#endregion ICellViewer implementation
        
    }
}
