/*
 * Shows a given HTML string in a WebBrowser that fills the control. The string is held until
 * LoadDocument puts it into the browser, which happens only once. Print prints whatever the
 * browser currently holds. FocusControl and AlwaysShow are only stored here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Web;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ucMessageDetailsHTML : UserControl
	{
		private System.ComponentModel.Container components = null;
        string Content = "";
        Control FocusControl;
        public bool AlwaysShow;
		/// <summary>
		/// Guards LoadDocument so that repeated calls do not reload the browser.
		/// </summary>
		bool ContentLoaded;

		public ucMessageDetailsHTML(string Content, Control FocusControl, bool AlwaysShow)
		{
			InitializeComponent();
			this.FocusControl = FocusControl;
			this.AlwaysShow = AlwaysShow;
            this.Content = Content;
			this.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Clean up any miscelanious objects.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public void LoadDocument()
		{ 
			if(!ContentLoaded)
			{
				txtHtml.DocumentText = Content;
			}
			// This is set on every call. Content cannot change after construction, so later calls
			// have nothing new to load.
			ContentLoaded = true;
		}
		
		#region Print
		public void Print()
		{
			// Before LoadDocument has run, the browser does not yet hold Content.
			txtHtml.Print();
		}
		#endregion

		#region Windows Forms Designer Generated Code

		private System.Windows.Forms.WebBrowser txtHtml;
		private void InitializeComponent()
		{
			this.txtHtml = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// txtHtml
			// 
			this.txtHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHtml.Location = new System.Drawing.Point(0, 0);
			this.txtHtml.MinimumSize = new System.Drawing.Size(20, 20);
			this.txtHtml.Name = "txtHtml";
			this.txtHtml.Size = new System.Drawing.Size(452, 240);
			this.txtHtml.TabIndex = 0;
			// 
			// ucMessageDetailsHTML
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.txtHtml);
			this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucMessageDetailsHTML";
			this.Size = new System.Drawing.Size(452, 240);
			this.ResumeLayout(false);

		}
		#endregion
	} // class ucMessageDetailsHTML
}
