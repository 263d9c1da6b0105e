// Stand-in for Xceed.Editors (not served by any registry): WinPanel, WinButton and WinCheckBox
// on the Windows Forms Panel, Button and CheckBox, plus the drop-down popup they share.
// Written from the callers only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Editors
{
	/// <summary>A container with an optional border; the border is drawn inside the client area.</summary>
	public class WinPanel : Xceed.UI.ThemedScrollableControl, System.ComponentModel.ISupportInitialize
	{
		EnhancedBorderStyle borderStyle = EnhancedBorderStyle.None;

		public void BeginInit() { SuspendLayout(); }
		public void EndInit() { ResumeLayout(); }

		public WinPanel()
		{
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			TabStop = false;
		}

		public EnhancedBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; PerformLayout(); Invalidate(); }
		}

		int BorderWidth => borderStyle == EnhancedBorderStyle.None ? 0 : DropDown.ToBorder(borderStyle) == System.Windows.Forms.BorderStyle.FixedSingle ? 1 : 2;

		public override Rectangle DisplayRectangle
		{
			get { Rectangle r = base.DisplayRectangle; r.Inflate(-BorderWidth, -BorderWidth); return r; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (BorderWidth == 1) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			else if (BorderWidth == 2) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
		}
	}

	public class WinCheckBox : CheckBox
	{
		public Xceed.UI.UIStyle UIStyle { get; set; }
	}

	public class WinButton : Button
	{
		public Xceed.UI.UIStyle UIStyle { get; set; }
		readonly DropDown dropDown = new DropDown();
		ButtonType buttonType;

		public WinButton() { dropDown.Changed += (s, e) => Invalidate(); }

		public ButtonType ButtonType
		{
			get { return buttonType; }
			set { buttonType = value; Invalidate(); }
		}
		public Margins Margins { get; set; }
		public new bool CanSelect
		{
			get { return base.CanSelect; }
			set { SetStyle(ControlStyles.Selectable, value); }
		}
		public Control DropDownControl { get; set; }
		public bool DropDownResizable { get; set; }
		public bool DroppedDown
		{
			get { return dropDown.Visible; }
			set { dropDown.Set(this, DropDownControl, value, false); }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (DropDownControl != null) DroppedDown = !dropDown.JustClosed && !DroppedDown;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (buttonType == null || Text.Length > 0 || Image != null) return;
			string glyph = buttonType.ImageType.ToString();
			if (buttonType.ImageType == ButtonImageType.None || glyph == "Empty" || glyph == "Standard" || glyph == "Default") return;
			int cx = Width / 2, cy = Height / 2;
			Point[] p = glyph.Contains("Left") || glyph.Contains("Prev") ? new[] { new Point(cx + 2, cy - 4), new Point(cx + 2, cy + 4), new Point(cx - 2, cy) }
				: glyph.Contains("Right") || glyph.Contains("Next") ? new[] { new Point(cx - 2, cy - 4), new Point(cx - 2, cy + 4), new Point(cx + 2, cy) }
				: glyph.Contains("Ellipsis") ? null
				: new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
			using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
			{
				if (p != null) e.Graphics.FillPolygon(b, p);
				else for (int i = -4; i <= 4; i += 4) e.Graphics.FillRectangle(b, cx + i - 1, cy, 2, 2);
			}
		}
	}

	/// <summary>Shows a control under its owner in a popup, as the drop-down parts of the editors do.</summary>
	internal sealed class DropDown
	{
		ToolStripDropDown popup;
		ToolStripControlHost host;
		DateTime closedAt;

		public event EventHandler Changed;

		public bool Visible => popup != null && popup.Visible;

		// A click on the owner that closed the popup must not open it again at once.
		public bool JustClosed => (DateTime.Now - closedAt).TotalMilliseconds < 200;

		public void Set(Control owner, Control content, bool show, bool alignRight)
		{
			if (show == Visible) return;
			if (!show) { popup.Close(); return; }
			if (content == null) return;
			if (popup == null)
			{
				popup = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = false };
				popup.Closed += (s, e) => { closedAt = DateTime.Now; Changed?.Invoke(this, EventArgs.Empty); };
			}
			if (host == null || host.Control != content)
			{
				popup.Items.Clear();
				Font font = content.Font;
				host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Font = font };
				popup.Items.Add(host);
			}
			content.Visible = true;
			host.Size = content.Size;
			popup.Size = new Size(content.Width + 2, content.Height + 2);
			popup.Show(owner, new Point(alignRight ? owner.Width - popup.Width : 0, owner.Height));
			content.Focus();
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Closes the popup that hosts the control, if any.</summary>
		public static void CloseFor(Control content)
		{
			for (Control c = content.Parent; c != null; c = c.Parent)
				if (c is ToolStripDropDown d) { d.Close(); return; }
		}

		public static BorderStyle ToBorder(EnhancedBorderStyle style)
		{
			if (style == EnhancedBorderStyle.None) return System.Windows.Forms.BorderStyle.None;
			string name = style.ToString();
			return name.Contains("Flat") || name.Contains("Single") || name.Contains("Solid") || name.Contains("Thin") || name.Contains("Themed")
				? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
		}
	}
}
