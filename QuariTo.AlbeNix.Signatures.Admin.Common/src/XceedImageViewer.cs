/*
 * Two Xceed grid cell viewers draw a cell's value as an ImageList picture instead of text.
 * XceedImageViewer uses an int value as the image index, and ImageViewerBool maps true and false
 * to two indices given at construction. Both size cells from the first image. The fitted height is
 * that image's height, or 0 if reading it throws, and the fitted width is always -1. Painting
 * centres an image of the first image's width in the cell and stretches it to the paint area's
 * height.
 */
using System.Windows.Forms;
using System.Drawing;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	public class XceedImageViewer : Xceed.Grid.ICellViewer
	{
		ImageList m_image;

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

		int Xceed.Grid.ICellViewer.GetFittedHeight(Xceed.Grid.Cell cell, Xceed.Grid.AutoHeightMode mode)
		{
			try
			{
				return m_image.Images[0].Height;
			}
			catch
			{
			}
			return 0;
		}

		int Xceed.Grid.ICellViewer.GetFittedWidth(Xceed.Grid.Cell cell)
		{
			return -1;
		}

		bool Xceed.Grid.ICellViewer.PaintCellValue(Xceed.Grid.GridPaintEventArgs e, Xceed.Grid.Cell cell)
		{
			try
			{
				int oImageWidth = m_image.Images[0].Width;
				Rectangle rect = ((Xceed.Grid.VisualGridElement)cell).DisplayRectangle; 

				// For example, a cell 100 pixels wide and a 16-pixel image give an offset of 42
				// from the paint area's left edge.
				int centerx = e.DisplayRectangle.X + (rect.Width - oImageWidth) / 2;

				if (m_image != null && cell.Value is int)
				{
					try
					{
						e.Graphics.DrawImage(m_image.Images[(int)cell.Value], centerx, e.DisplayRectangle.Y, oImageWidth, e.DisplayRectangle.Height);
					}
					catch
					{						
					}
					// Returns true whenever the value is an int, even if DrawImage threw, for
					// example for an index past the end of the list.
					return true;
				}
			}
			catch
			{				
			}
			// Reached when the value is not an int or when reading the first image or the cell
			// rectangle throws.
			return false;
		}
	}


	public class ImageViewerBool : Xceed.Grid.ICellViewer
	{
		ImageList m_image;
		int m_true;
		int m_false;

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

		int Xceed.Grid.ICellViewer.GetFittedHeight(Xceed.Grid.Cell cell, Xceed.Grid.AutoHeightMode mode)
		{
			try
			{
				return m_image.Images[0].Height;
			}
			catch
			{
			}
			return 0;
		}

		int Xceed.Grid.ICellViewer.GetFittedWidth(Xceed.Grid.Cell cell)
		{
			return -1;
		}

		bool Xceed.Grid.ICellViewer.PaintCellValue(Xceed.Grid.GridPaintEventArgs e, Xceed.Grid.Cell cell)
		{
			try
			{
				int oImageWidth = m_image.Images[0].Width;
				Rectangle rect = ((Xceed.Grid.VisualGridElement)cell).DisplayRectangle; 

				int centerx = e.DisplayRectangle.X + (rect.Width - oImageWidth) / 2;

				// Any value that is not a bool, including null, skips drawing and returns false.
				if (m_image != null && cell.Value is bool)
				{
					try
					{
						e.Graphics.DrawImage(m_image.Images[((bool)cell.Value == true ? m_true : m_false)], centerx, e.DisplayRectangle.Y, oImageWidth, e.DisplayRectangle.Height);
					}
					catch
					{
					}
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
	}
}
