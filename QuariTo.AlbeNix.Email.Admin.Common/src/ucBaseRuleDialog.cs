/*
 * Base user control for rule-editing dialogs whose virtual members give neutral defaults for
 * derived controls to override: empty caption, no images, zero minimum size, empty data,
 * always-valid selection, no component IDs and unchanged data on translation. The constructor
 * builds a 392x184 layout and then applies FontUtils.UpdateFont.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for ucBaseRuleDialog.
	/// </summary>
	public class ucBaseRuleDialog : UserControl
	{

		private System.ComponentModel.Container components = null;

		public ucBaseRuleDialog()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the font update acts on the finished layout.
			FontUtils.UpdateFont(this);
		}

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
		public virtual string Caption
		{
			get 
			{
				return "";
			}
		}
		public virtual Image CaptionImage
		{
			get 
			{
				return null;
			}
		}
		public virtual Image CategoryImage
		{
			get 
			{
				return null;
			}
		}
		public virtual Size MinimumSize
		{
			get 
			{
				return new Size(0,0);
			}
		}
		public virtual void SetData(IAlbeNixEmailComponent component, string Data)
		{
		}
		/// <summary>
		/// Both out values are assigned the empty string, never null.
		/// </summary>
		public virtual void GetData(out string Data, out string Description)
		{
			Data        = "";
			Description = "";
		}

		public virtual bool ValidateSelection(bool ShowMessage)
		{
			return true;
		}

		public virtual int[] GetComponentIDList(
			IAlbeNixEmailInstallation installation,string Data)
		{
			// Returns an empty, non-null array, so callers can iterate without a null check.
			return new int[0];
		}
	
		public virtual bool TranslateData(IAdminFolder folder,
			Dictionary<string, Dictionary<int, int>> TranslateIDs,
			string OldData, out string NewData)
		{
			// TranslateIDs is ignored here; the data passes through unchanged and the method
			// reports success.
			NewData = OldData;
			return true;
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ucBaseRuleDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "ucBaseRuleDialog";
			this.Size = new System.Drawing.Size(392, 184);
			this.ResumeLayout(false);

		}
	}

}
