using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;

namespace QuariTo.AlbeNix.Signatures.Admin
{
	/// <summary>
	/// The layout the console's own task pads share: a caption, a description and a row of links.
	/// </summary>
	public class ucSimpleTaskpad : ucBaseTaskpad
	{
		protected Label lblCaption = new Label();
		protected Label lblDesc = new Label();
		protected FlowLayoutPanel panelLinks = new FlowLayoutPanel();

		public ucSimpleTaskpad()
		{
			lblCaption.Dock = DockStyle.Top;
			lblCaption.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold);
			lblCaption.Height = 32;
			lblCaption.UseMnemonic = false;
			lblDesc.Dock = DockStyle.Top;
			lblDesc.Height = 96;
			lblDesc.UseMnemonic = false;
			panelLinks.Dock = DockStyle.Fill;
			panelLinks.FlowDirection = FlowDirection.TopDown;
			Controls.Add(panelLinks);
			Controls.Add(lblDesc);
			Controls.Add(lblCaption);
		}

		protected LinkLabel AddLink(string text, LinkLabelLinkClickedEventHandler handler)
		{
			LinkLabel link = new LinkLabel();
			link.AutoSize = true;
			link.Text = text;
			link.LinkClicked += handler;
			panelLinks.Controls.Add(link);
			return link;
		}
	}
}
