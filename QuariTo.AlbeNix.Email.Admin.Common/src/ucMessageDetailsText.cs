using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Shows a message part (headers, source or plain text body) as read-only text.
	/// </summary>
	public class ucMessageDetailsText : UserControl
	{
		public bool AlwaysShow;
		private TextBox txtText;

		public ucMessageDetailsText(string Content, bool AlwaysShow)
		{
			InitializeComponent();
			this.AlwaysShow = AlwaysShow;
			this.txtText.Text = Content;
			this.Dock = DockStyle.Fill;
		}

		public void Print()
		{
			PrintText(txtText.Text, txtText.Font);
		}

		/// <summary>
		/// Prints text on the default printer, wrapped to the page width and continued on as many
		/// pages as it needs.
		/// </summary>
		internal static void PrintText(string text, Font font)
		{
			string rest = text ?? "";
			using (PrintDocument doc = new PrintDocument())
			{
				doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					int chars, lines;
					RectangleF area = e.MarginBounds;
					e.Graphics.MeasureString(rest, font, area.Size, StringFormat.GenericTypographic, out chars, out lines);
					e.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, area, StringFormat.GenericTypographic);
					rest = rest.Substring(chars);
					e.HasMorePages = (chars > 0 && rest.Length > 0);
				};
				doc.Print();
			}
		}

		private void InitializeComponent()
		{
			this.txtText = new TextBox();
			this.SuspendLayout();
			this.txtText.BackColor = SystemColors.Window;
			this.txtText.Dock = DockStyle.Fill;
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = ScrollBars.Both;
			this.txtText.WordWrap = false;
			this.Controls.Add(this.txtText);
			this.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucMessageDetailsText";
			this.Size = new Size(452, 240);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
