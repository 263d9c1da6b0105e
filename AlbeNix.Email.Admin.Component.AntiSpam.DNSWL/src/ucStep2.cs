/*
 * Second and last step of a wizard that edits the name, description and enabled flag of the IDnsbl
 * held in ItemDataList.Object, and stores it as a Dnswl entry. Init copies the object's values
 * into the controls. ValidateData writes the controls back into the object and, outside properties
 * mode, rejects an empty or already existing name. GetNextStep then stores the object through
 * TableDnsbl, followed by each entry of ItemDataList.AdditionalObjects["ITEMS"] through
 * TableDnsblReturn. Each method catches its own exceptions and shows them in an frmException
 * dialog instead of passing them to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Xceed.UI;
using Xceed.Editors;
using Xceed.Grid;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2 : ucBaseWizard
	{
		#region Controls

		private WinPanel				winPanel1;
		private WinCheckBox				chkEnable;
		private WinPanel				winPanel2;
		private Panel					panelSep1;
		private PictureBox				picCaption;
		private WinTextBox				txtDNSBLDesc;
		private System.Windows.Forms.Label lblDNSBLDesc;
		private WinTextBox				txtDNSBLName;
		private System.Windows.Forms.Label lblDNSBLName;
		private System.ComponentModel.Container components;
		#endregion
        
        //******************************************************************

        #region Constructors, Destructors, Initialization

        public ucStep2()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// The control size saved for this assembly is restored here, and Dispose saves it
				// back, so a resize carries over to the next time the step is opened.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				lblDNSBLName.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP2_LBLDNSWLNAME");
				lblDNSBLDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP2_LBLDNSWLDESC");
				chkEnable.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP2_CHKENABLE");
			}
			catch (Exception exc)
			{
				// A failure here is only reported, so the control is still created and may have
				// some labels left at their designer text.
				new frmException(exc).ShowDialog(); 
			}
		}

		protected override void Dispose(bool disposing)
		{
			try 
			{
				if(disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception exc) 
			{
				new frmException(exc).ShowDialog(); 
			}
		}

        #endregion
        
        //******************************************************************
        
        #region Public methods

        public override void Init(out string Title, out string TitleDesc, out string InformationText, 
			out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount,
			out bool EnableBack, out bool EnableNext)
		{
			// Every out parameter is assigned before the try block, so the method can still return
			// with all of them set when the code inside the try throws.
			StepIndex = 2; StepCount = 2;
			
			if(!PropertiesMode)
			{
				Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP2_TITLE");
				TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP2_TITLEDESC");
			}
			else
			{
				// Properties mode uses the same resource string for both the title and its
				// description.
				Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
				TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
			}

			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true; EnableNext = true;

			try
			{
				// If ItemDataList.Object is not an IDnsbl, the cast throws, the error dialog is
				// shown, and the controls keep their previous values.
				chkEnable.Checked = ((IDnsbl)ItemDataList.Object).Enabled;
				txtDNSBLName.Text = ((IDnsbl)ItemDataList.Object).Name;		
				txtDNSBLDesc.Text = ((IDnsbl)ItemDataList.Object).Description;		
		
				txtDNSBLName.Focus();
				
				// In properties mode the name row and its separator are hidden. ValidateData still
				// copies txtDNSBLName.Text back, and that text is the name loaded just above.
				if(PropertiesMode)
				{
					lblDNSBLName.Visible = false;
					txtDNSBLName.Visible = false;
					panelSep1.Visible = false;
				}
			}
			catch (Exception exc) 
			{
				new frmException(exc).ShowDialog(); 
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// The object is updated before any check, so it keeps the user's edits even when
			// validation then returns false.
			try
			{
				((IDnsbl)ItemDataList.Object).Name = txtDNSBLName.Text;
				((IDnsbl)ItemDataList.Object).Description = txtDNSBLDesc.Text;
				((IDnsbl)ItemDataList.Object).Enabled = chkEnable.Checked;

				if(!PropertiesMode)
				{
					// Only the trimmed length is tested, so "   " counts as empty. The untrimmed
					// text is still what gets stored and checked for duplicates.
					if(txtDNSBLName.Text.Trim().Length == 0)
					{
						if(ShowMessages) 
							MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP2_VALIDATION_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
						
						txtDNSBLName.Focus();
						return false;
					}
				
					using (TableDnsbl td = new TableDnsbl(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if(td.DnsblExists(txtDNSBLName.Text, 
							DnsblTypeEnum.Dnswl, 
							(IDnsbl)ItemDataList.Object))
						{
							if (ShowMessages) 
								MessageBox.Show(this.FindForm(), 
									ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP2_VALIDATION_ITEMEXISTS", txtDNSBLName.Text), 
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
									MessageBoxButtons.OK, MessageBoxIcon.Hand);
						
							txtDNSBLName.Focus();
							return false;
						}
					}
				}
			}
			catch (Exception exc) 
			{
				new frmException(exc).ShowDialog(); 
			}
			// When an exception was caught, the error is shown and true is still returned, so the
			// wizard moves on.
			return true;
		}
        
        public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch (Exception exc) 
			{
				new frmException(exc).ShowDialog(); 
			}
			// The method reaches null only after the constructor throws.
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// The progress form stays open for the whole save and is closed when the using
				// block disposes it.
				using (new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableDnsbl td = new TableDnsbl(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						IDnsbl dnsbl = (IDnsbl)ItemDataList.Object;

						// The record returned by AddDnsbl replaces the local reference, so the
						// return entries below are linked to the stored record. It takes its order
						// from td.NextOrderId and its folder from Folder.
						dnsbl = td.AddDnsbl(Installation.User, td.NextOrderId, Folder, dnsbl.Type, 
							dnsbl.Scope, dnsbl.Name, dnsbl.Description, dnsbl.Enabled, dnsbl.ProcessNext,
							dnsbl.Host, dnsbl.Credentials, dnsbl.Log);

						// Save associated lists
						using (TableDnsblReturn tdr = new TableDnsblReturn(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// The ITEMS entry must be enumerable and hold IDnsblReturn items. When
							// IpMask is null or an address is null, null is passed for that
							// address.
							foreach(IDnsblReturn dnsblReturn in (IEnumerable)ItemDataList.AdditionalObjects["ITEMS"])
								tdr.AddDnsblReturn(Installation.User, dnsbl, dnsblReturn.Type, 
									dnsblReturn.IpMask != null && dnsblReturn.IpMask.IpAddress1 != null?dnsblReturn.IpMask.IpAddress1:null, 
									dnsblReturn.IpMask != null && dnsblReturn.IpMask.IpAddress2 != null?dnsblReturn.IpMask.IpAddress2:null, 
									dnsblReturn.GenericAction);
						}
					}
				}
			}
			catch (Exception exc) 
			{
				new frmException(exc).ShowDialog(); 
			}
			// The method always returns null, so this step has no next step. After a failure,
			// records that were already added stay in place.
			return null;
		}
        #endregion
        
        //******************************************************************

        #region Private / protected methods

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2));
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.chkEnable = new Xceed.Editors.WinCheckBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.txtDNSBLDesc = new Xceed.Editors.WinTextBox();
            this.lblDNSBLDesc = new System.Windows.Forms.Label();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.txtDNSBLName = new Xceed.Editors.WinTextBox();
            this.lblDNSBLName = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDNSBLDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDNSBLName)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.chkEnable);
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.txtDNSBLDesc);
            this.winPanel1.Controls.Add(this.lblDNSBLDesc);
            this.winPanel1.Controls.Add(this.panelSep1);
            this.winPanel1.Controls.Add(this.txtDNSBLName);
            this.winPanel1.Controls.Add(this.lblDNSBLName);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(492, 144);
            this.winPanel1.TabIndex = 27;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkEnable
            // 
            this.chkEnable.Checked = false;
            this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnable.Location = new System.Drawing.Point(0, 112);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(492, 20);
            this.chkEnable.TabIndex = 31;
            this.chkEnable.Text = "enable";
            this.chkEnable.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(0, 108);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(492, 4);
            this.winPanel2.TabIndex = 25;
            // 
            // txtDNSBLDesc
            // 
            this.txtDNSBLDesc.TextBoxArea.AcceptsReturn = true;
            this.txtDNSBLDesc.TextBoxArea.MaxLength = 200;
            this.txtDNSBLDesc.TextBoxArea.Multiline = true;
            this.txtDNSBLDesc.TextBoxArea.Name = "";
            this.txtDNSBLDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDNSBLDesc.TextBoxArea.SelectOnFocus = true;
            this.txtDNSBLDesc.TextBoxArea.TabIndex = 0;
            this.txtDNSBLDesc.Controls.Add(this.txtDNSBLDesc.TextBoxArea);
            this.txtDNSBLDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDNSBLDesc.DropDownButton = null;
            this.txtDNSBLDesc.Location = new System.Drawing.Point(0, 56);
            this.txtDNSBLDesc.Name = "txtDNSBLDesc";
            this.txtDNSBLDesc.Size = new System.Drawing.Size(492, 52);
            this.txtDNSBLDesc.TabIndex = 24;
            // 
            // lblDNSBLDesc
            // 
            this.lblDNSBLDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDNSBLDesc.Location = new System.Drawing.Point(0, 40);
            this.lblDNSBLDesc.Name = "lblDNSBLDesc";
            this.lblDNSBLDesc.Size = new System.Drawing.Size(492, 16);
            this.lblDNSBLDesc.TabIndex = 23;
            this.lblDNSBLDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSep1.Location = new System.Drawing.Point(0, 36);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(492, 4);
            this.panelSep1.TabIndex = 22;
            // 
            // txtDNSBLName
            // 
            this.txtDNSBLName.TextBoxArea.MaxLength = 100;
            this.txtDNSBLName.TextBoxArea.Name = "";
            this.txtDNSBLName.TextBoxArea.SelectOnFocus = true;
            this.txtDNSBLName.TextBoxArea.TabIndex = 0;
            this.txtDNSBLName.Controls.Add(this.txtDNSBLName.TextBoxArea);
            this.txtDNSBLName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDNSBLName.DropDownButton = null;
            this.txtDNSBLName.Location = new System.Drawing.Point(0, 16);
            this.txtDNSBLName.Name = "txtDNSBLName";
            this.txtDNSBLName.Size = new System.Drawing.Size(492, 20);
            this.txtDNSBLName.TabIndex = 20;
            // 
            // lblDNSBLName
            // 
            this.lblDNSBLName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDNSBLName.Location = new System.Drawing.Point(0, 0);
            this.lblDNSBLName.Name = "lblDNSBLName";
            this.lblDNSBLName.Size = new System.Drawing.Size(492, 16);
            this.lblDNSBLName.TabIndex = 19;
            this.lblDNSBLName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(8, 176);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 28;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep2
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep2";
            this.Size = new System.Drawing.Size(492, 240);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDNSBLDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDNSBLName)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion
        
        #endregion
    }
}
