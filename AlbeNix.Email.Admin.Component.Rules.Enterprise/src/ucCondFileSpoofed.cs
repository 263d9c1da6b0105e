using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Xceed.Editors;
using Xceed.UI;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Options panel for the spoofed attachment condition. Each check box maps to one letter in the
	/// data string: M, C, V and B.
	/// </summary>
	public class ucCondFileSpoofed : ucBaseRuleDialog
	{
		private PictureBox picCategory;
		private PictureBox picCaption;
		private Panel panelOptions;
		private Panel panelOptionsTop;
		private WinCheckBox chkMultiExt;
		private WinCheckBox chkCLSID;
		private WinCheckBox chkVerify;
		private WinCheckBox chkBinaryTxt;
		private Container components = null;

        private ICondition _condition;
        private IAlbeNixEmailComponent _component;

		public ucCondFileSpoofed(ICondition condition)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
		   
				// Font and saved size are applied after InitializeComponent, so they override the
				// designer values.
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                _condition = condition;
				// Captions come from resources. They replace the designer placeholder text.
				chkMultiExt.Text				= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_CHKMULTIEXT");
				chkCLSID.Text					= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_CHKCLSID");
				chkVerify.Text					= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_CHKVERIFY");
				chkBinaryTxt.Text				= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_CHKBINARYTEXT");
			}
			catch(Exception ex)
			{
				frmException	frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// The current size is saved before disposal so the next instance reopens at
					// that size.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException	frm = new frmException(ex);
				frm.ShowDialog();
			}
	}


		/// <summary>
		/// The image of the caption to be displayed in Taskpad's BigPanel 
		/// </summary>
		public override Image CaptionImage
		{
			get { return picCaption.Image; }
		}

		/// <summary>
		///The image of the category (left side) to be displayed in Taskpad's  BigPanel 
		/// </summary>
		public override Image CategoryImage
		{
			get { return picCategory.Image; }
		}

		/// <summary>
		/// Since this control gets added to a group container in the EntDlgRuleEditor's 
		/// properties panel, we define a Minimum size as 370, 240  
		/// </summary>
		///
		public override System.Drawing.Size MinimumSize
		{
			// Fixed minimum size for the group container. The designer size of 368 by 144 is below
			// it.
			get { return new Size (370, 240); }
		}

		/// <summary>
		/// Called just before the control is to be displayed. Pass in any information that the dialog needs to 
		/// interpret correctly.
		/// </summary>
		/// <param name="Data">Data passed in from Server. Contains options selected</param>
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component					= component;

				// Each option is on when its letter appears anywhere in Data. Order and repeats do
				// not matter, and unknown letters are ignored. A null Data throws here, and the
				// exception is shown in the error form.
				chkMultiExt.Checked			= (Data.IndexOf("M") != -1);
				chkCLSID.Checked			= (Data.IndexOf("C") != -1);
				chkVerify.Checked			= (Data.IndexOf("V") != -1);
				chkBinaryTxt.Checked		= (Data.IndexOf("B") != -1);
			}
			catch(Exception ex)
			{
				frmException	frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Returns Data, a string representation of the selections made by the user, 
		/// and Description, a string description of the selections
		/// </summary>
		/// <param name="Data">Data string containing the selections made by the user</param>
		/// <param name="Description">Description string containing a sentence description of selections made by the user</param>
		public override void GetData(out string Data, out string Description)
		{
			// Outputs start empty, so no options, or an exception part way through, leaves empty
			// or partial results rather than unset out values.
			Data				= "";
			Description			= "";

			try
			{
				// Fixed order M, C, V, B. For example, CLSID plus binary text gives "CB", with the
				// two descriptions joined by a comma and no space.
				if (chkMultiExt.Checked)
				{
					Data		= Data + "M";
					// The comma goes only between entries, never before the first one.
					if (Description.Length > 0)
					{
						Description	= string.Concat(Description, ",");
					}
					Description	= string.Concat(Description, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_DESCRIPTION_MULTIEXT"));
				}
				if (chkCLSID.Checked)
				{
					Data		= Data + "C";
					if (Description.Length > 0)
					{
						Description	= string.Concat(Description, ",");
					}
					Description	= string.Concat(Description, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_DESCRIPTION_CLSID"));
				}
				if (chkVerify.Checked)
				{
					Data		= Data + "V";
					if (Description.Length > 0)
					{
						Description	= string.Concat(Description, ",");
					}
					Description	= string.Concat(Description, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_DESCRIPTION_VERIFY"));
				}
				if (chkBinaryTxt.Checked)
				{
					Data		= Data + "B";
					if (Description.Length > 0)
					{
						Description	= string.Concat(Description, ",");
					}
					Description	= string.Concat(Description, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_DESCRIPTION_BINARYTEXT"));
				}
			}
			catch(Exception ex)
			{
				frmException	frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// This is called when the user clicks on the Ok button in the dialog description panel.
		/// Use this to ensure that the data they have selected is valid.
		/// </summary>
		/// <returns>Returns true if the selection is valid, or false if it is not valid.</returns>
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// At least one option must be checked. An empty data string would mean a condition
				// that checks nothing.
				if (!chkMultiExt.Checked && !chkCLSID.Checked && ! chkVerify.Checked && !chkBinaryTxt.Checked)
				{
					if (ShowMessage)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRFILEISSPOOFED_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				frmException	frm = new frmException(ex);
				frm.ShowDialog();
			}
			// Also reached when the check throws, so an exception counts as a valid selection.
			return true;
		}

		/// <summary>
		/// Keeps the check boxes, which are docked under panelOptionsTop, roughly in the vertical
		/// middle. For example, a panel height of 240 gives a spacer of 80. Heights below 80 make
		/// the value negative.
		/// </summary>
		private void ucCondFileSize_Resize(object sender, System.EventArgs e)
		{
			try
			{
				panelOptionsTop.Height = (panelOptions.Height/2) - 40;  
			}
			catch(Exception ex)
			{
				frmException	frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager	resources			= new ResourceManager(typeof(ucCondFileSpoofed));
			this.picCategory					= new PictureBox();
			this.picCaption						= new PictureBox();
			this.panelOptions					= new Panel();
			this.chkBinaryTxt					= new WinCheckBox();
			this.chkVerify						= new WinCheckBox();
			this.chkCLSID						= new WinCheckBox();
			this.chkMultiExt					= new WinCheckBox();
			this.panelOptionsTop				= new Panel();
			this.panelOptions.SuspendLayout();
			this.SuspendLayout();
			//
			// picCategory
			//
			this.picCategory.Image		= (Image)(resources.GetObject("picCategory.Image"));
			this.picCategory.Location	= new System.Drawing.Point(4, 108);
			this.picCategory.Name		= "picCategory";
			this.picCategory.Size		= new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex	= 17;
			this.picCategory.TabStop	= false;
			this.picCategory.Visible	= false;
			//
			// picCaption
			//
			this.picCaption.Image		= (Image)(resources.GetObject("picCaption.Image"));
			this.picCaption.Location	= new System.Drawing.Point(28, 108);
			this.picCaption.Name		= "picCaption";
			this.picCaption.Size		= new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex	= 13;
			this.picCaption.TabStop		= false;
			this.picCaption.Visible		= false;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.chkBinaryTxt);
			this.panelOptions.Controls.Add(this.chkVerify);
			this.panelOptions.Controls.Add(this.chkCLSID);
			this.panelOptions.Controls.Add(this.chkMultiExt);
			this.panelOptions.Controls.Add(this.panelOptionsTop);
			this.panelOptions.Controls.Add(this.picCategory);
			this.panelOptions.Controls.Add(this.picCaption);
			this.panelOptions.Dock		= DockStyle.Left;
			this.panelOptions.Location	= new System.Drawing.Point(0, 0);
			this.panelOptions.Name		= "panelOptions";
			this.panelOptions.Size		= new System.Drawing.Size(348, 144);
			this.panelOptions.TabIndex	= 18;
			// 
			// chkBinaryTxt
			// 
			this.chkBinaryTxt.Checked	= false;
			this.chkBinaryTxt.CheckState= CheckState.Unchecked;
			this.chkBinaryTxt.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkBinaryTxt.Location	= new System.Drawing.Point(0, 80);
			this.chkBinaryTxt.Name		= "chkBinaryTxt";
			this.chkBinaryTxt.Size = new System.Drawing.Size(348, 20);
			this.chkBinaryTxt.TabIndex	= 25;
			this.chkBinaryTxt.Text		= "bin txt";
			this.chkBinaryTxt.UIStyle	= Xceed.UI.UIStyle.VisualStudio2005Blue;
			// 
			// chkVerify
			// 
			this.chkVerify.Checked		= false;
			this.chkVerify.CheckState	= CheckState.Unchecked;
			this.chkVerify.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkVerify.Location		= new System.Drawing.Point(0, 60);
			this.chkVerify.Name			= "chkVerify";
			this.chkVerify.Size = new System.Drawing.Size(348, 20);
			this.chkVerify.TabIndex		= 24;
			this.chkVerify.Text			= "verify";
			this.chkVerify.UIStyle		= Xceed.UI.UIStyle.VisualStudio2005Blue;
			// 
			// chkCLSID
			// 
			this.chkCLSID.Checked		= false;
			this.chkCLSID.CheckState	= CheckState.Unchecked;
			this.chkCLSID.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkCLSID.Location		= new System.Drawing.Point(0, 40);
			this.chkCLSID.Name			= "chkCLSID";
			this.chkCLSID.Size = new System.Drawing.Size(348, 20);
			this.chkCLSID.TabIndex		= 23;
			this.chkCLSID.Text			= "clsid";
			this.chkCLSID.UIStyle		= Xceed.UI.UIStyle.VisualStudio2005Blue;
			// 
			// chkMultiExt
			// 
			this.chkMultiExt.Checked	= false;
			this.chkMultiExt.CheckState	= CheckState.Unchecked;
			this.chkMultiExt.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkMultiExt.Location	= new System.Drawing.Point(0, 20);
			this.chkMultiExt.Name		= "chkMultiExt";
			this.chkMultiExt.Size = new System.Drawing.Size(348, 20);
			this.chkMultiExt.TabIndex	= 22;
			this.chkMultiExt.Text		= "multi ext";
			this.chkMultiExt.UIStyle	= Xceed.UI.UIStyle.VisualStudio2005Blue;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock	= DockStyle.Top;
			this.panelOptionsTop.Location	= new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name	= "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(348, 20);
			this.panelOptionsTop.TabIndex	= 0;
			// 
			// ucCondFileSpoofed
			// 
			this.Controls.Add(this.panelOptions);
			this.Name = "ucCondFileSpoofed";
			this.Size = new System.Drawing.Size(368, 144);
			this.Resize += new System.EventHandler(ucCondFileSize_Resize);
			this.panelOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
