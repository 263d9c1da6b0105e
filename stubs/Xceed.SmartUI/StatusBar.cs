// Stand-in for Xceed.SmartUI (not served by any registry): SmartStatusBar and its panels, shown by a
// Windows Forms StatusStrip. Written from the callers.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.StatusBar
{
	public class SmartStatusBar : SmartControl
	{
		public SmartStatusBar() : base(new StatusStrip { SizingGrip = false }) { }
		public SmartStatusBar(IContainer container) : this() { if (container != null) container.Add(this); }
	}

	public class Panel : SmartItem
	{
		public Panel() { Bind(new ToolStripStatusLabel()); }
	}

	/// <summary>A panel that takes the room the others leave.</summary>
	public class SpringPanel : SmartItem
	{
		public SpringPanel() { Bind(new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft }); }
	}

	public class ProgressPanel : SmartItem
	{
		public ProgressPanel() { Bind(new ToolStripProgressBar()); }

		public int Value
		{
			get { return ((ToolStripProgressBar)tsi).Value; }
			set { ((ToolStripProgressBar)tsi).Value = value; }
		}
	}
}
