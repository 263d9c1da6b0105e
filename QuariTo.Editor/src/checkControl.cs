/*
 * Check box that draws a dotted focus frame over its own surface. It draws with CreateGraphics
 * outside the paint cycle, so the frame is drawn once when focus arrives and again after each base
 * paint while the box is focused. Any exception during drawing is caught and discarded, so
 * painting continues.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuariTo.Editor
{
	/// <summary>
	/// Check box that draws its own focus frame.
	/// </summary>
	public class checkControl : System.Windows.Forms.CheckBox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public checkControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows.Forms Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// checkControl
			// 
			this.Name = "checkControl";
		}
		#endregion
		private void doSomething()
		{
			// Forces the control to an 18 by 18 pixel square.
			this.Width=18;
			this.Height=18;
		}

		private void drawFocus(CheckBox cb)
		{
			try
			{
				if(cb.Enabled)
				{
					// Shrinking by 2 keeps the frame inside the box: DrawRectangle covers width
					// plus one pixel, so an 18-pixel box gets a frame over pixels 0 to 16 of 0 to
					// 17.
					int   height   =   cb.Height   -   2;
					int   width   =   cb.Width     -   2  ;
					Graphics formG   =   cb.CreateGraphics();   
					Pen pnDash   =   new   Pen(Color.Black);
					pnDash.DashStyle   =   System.Drawing.Drawing2D.DashStyle.Dot;
					pnDash.Width   =   1;
					Rectangle   rDash   =   new   Rectangle(0,   0,   width,   height   );
					formG.DrawRectangle(pnDash,   rDash);
					pnDash.Dispose();
					formG.Dispose();
				}
			}
			catch(System.Exception e)
			{
			}
		}
		private void drawThickSquare(CheckBox cb)
		{
			try
			{
				if(cb.Enabled)
				{
					int   height   =   cb.Height   ;
					int   width   =   cb.Width     ;
					Graphics formG   =   cb.CreateGraphics();   
					Pen pnDash   =   new   Pen(Color.Black);
					pnDash.DashStyle   =   System.Drawing.Drawing2D.DashStyle.Solid;
					// The 4-pixel pen is centred on the outline, which runs along the full width
					// and height, so half of the stroke falls outside the box.
					pnDash.Width   =   4;
					
					Brush bg = System.Drawing.SystemBrushes.ControlDark;
					Rectangle   rDash   =   new   Rectangle(0,   0,   width,   height   );
					formG.DrawRectangle(pnDash,   rDash);
				}
			}
			catch(System.Exception e)
			{
			}
		}

		private void drawWhiteBackground(CheckBox cb)
		{
			try
			{
				if(cb.Enabled)
				{
					int   height   =   cb.Height   ;
					int   width   =   cb.Width     ;
					Graphics formG   =   cb.CreateGraphics();   
					Pen pnDash   =   new   Pen(Color.White);
					pnDash.DashStyle   =   System.Drawing.Drawing2D.DashStyle.Solid;
					// An 18-pixel stroke centred on each edge reaches 9 pixels inward, so on an 18
					// by 18 box it paints the whole surface white.
					pnDash.Width   =   18;
					
					Brush bg = System.Drawing.Brushes.White;
					Rectangle   rDash   =   new   Rectangle(0,   0,   width,   height   );
					formG.DrawRectangle(pnDash,   rDash);
				}
			}
			catch(System.Exception e)
			{
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			
			base.OnGotFocus(e);
			// Drawn after the base handler so the frame appears immediately, without waiting for a
			// repaint.
			this.drawFocus(this) ;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// A repaint erases the frame drawn earlier, so it is redrawn after the base paint
			// whenever the box still has focus.
			if(this.Focused)
					this.drawFocus(this);

		}




	}
}
