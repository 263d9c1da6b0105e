using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Shows a rich text message body read-only; content that is not valid RTF is shown as text.
	/// </summary>
	public class ucMessageDetailsRTF : UserControl
	{
		public bool AlwaysShow;
		private RichTextBox txtRtf;

		public ucMessageDetailsRTF(string Content, bool AlwaysShow)
		{
			InitializeComponent();
			this.AlwaysShow = AlwaysShow;
			try
			{
				this.txtRtf.Rtf = Content;
			}
			catch (ArgumentException)
			{
				this.txtRtf.Text = Content;
			}
			this.Dock = DockStyle.Fill;
		}

		public void Print()
		{
			ucMessageDetailsText.PrintText(txtRtf.Text, txtRtf.Font);
		}

		private void InitializeComponent()
		{
			this.txtRtf = new RichTextBox();
			this.SuspendLayout();
			this.txtRtf.BackColor = SystemColors.Window;
			this.txtRtf.Dock = DockStyle.Fill;
			this.txtRtf.Name = "txtRtf";
			this.txtRtf.ReadOnly = true;
			this.Controls.Add(this.txtRtf);
			this.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucMessageDetailsRTF";
			this.Size = new Size(452, 240);
			this.ResumeLayout(false);
		}
	}
}
