// Stand-in for Xceed.SmartUI (not served by any registry): SmartTabStrip and Tab, shown by a Windows
// Forms TabControl whose pages are the tabs. Written from the callers.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.TabStrip
{
	public class SmartTabStrip : SmartControl
	{
		public SmartTabStrip() : base(new TabControl())
		{
			Tabs.SelectedIndexChanged += delegate { OnSelectedItemChanged(EventArgs.Empty); };
		}

		public SmartTabStrip(IContainer container) : this() { if (container != null) container.Add(this); }

		TabControl Tabs { get { return (TabControl)inner; } }

		public override SmartItem SelectedItem
		{
			get { return Tabs.SelectedTab != null ? Tabs.SelectedTab.Tag as SmartItem : null; }
			set { if (value != null && value.tp != null) Tabs.SelectedTab = value.tp; }
		}
	}

	public class Tab : SmartItem
	{
		public Tab() { Bind(new TabPage()); }
		public Tab(string text) : base(text) { Bind(new TabPage()); }
		public Tab(string text, int imageIndex) : base(text, imageIndex) { Bind(new TabPage()); }
	}
}
