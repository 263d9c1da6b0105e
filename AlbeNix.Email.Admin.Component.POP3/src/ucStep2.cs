/*
 * Second and final page of a wizard for a POP3 account: it edits the account's name, description
 * and enabled flag, held in the shared ItemDataList.Object as an IPop3. Init loads the three
 * controls from that object and reports the page title, images and step position. ValidateData
 * writes the controls back into the object and, outside properties mode, rejects an empty or
 * already-used name. GetNextStep then saves every field of the object as a new entry through
 * TablePop3 and never returns a further page. GetPrevStep builds a fresh ucStep1. Every method
 * except InitializeComponent catches exceptions and shows them in frmException instead of letting
 * them propagate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2 : ucBaseWizard
	{
		/// <summary>
		/// Kept hidden; it only supplies the image that Init hands back for the wizard and
		/// properties views.
		/// </summary>
		private System.Windows.Forms.PictureBox			picCaption;
		private Xceed.Editors.WinPanel					winPanel1;
		private System.Windows.Forms.Panel panelSep1;
		private Xceed.Editors.WinTextBox				txtAccountDesc;
		private System.Windows.Forms.Label lblAccountDesc;
		private Xceed.Editors.WinTextBox				txtAccountName;
		private System.Windows.Forms.Label lblAccountName;
		private Xceed.Editors.WinCheckBox chkEnable;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;

		public ucStep2()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Font and saved layout are applied after InitializeComponent so they replace the
				// designer's sizes. Dispose saves the sizes under the same assembly.
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Replaces the placeholder texts set by the designer with localized strings.
				lblAccountName.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP2_LBLACCOUNTNAME");
				lblAccountDesc.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP2_LBLACCOUNTDESC");
				chkEnable.Text		= ResourceUtils.GetString("PP4_POP3_WIZARD_STEP2_CHKENABLE");
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Sizes are saved before base.Dispose, while the child controls still exist.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		#endregion


		public override void Init(out string Title,
			out string TitleDesc,
			out string InformationText,
			out Image  WizardImage,
			out Image  PropertiesImage,
			out int StepIndex,
			out int StepCount,
			out bool EnableBack,
			out bool EnableNext)
		{
			

			// StepIndex equals StepCount, so this page is shown as the last step.
			StepIndex = 2;
			StepCount = 2;
			if (PropertiesMode)
			{
				Title					= ResourceUtils.GetString("ALLFORMS_TABDESC");
				TitleDesc				= ResourceUtils.GetString("ALLFORMS_TABDESC");
			}
			else
			{
				Title					= ResourceUtils.GetString("PP4_POP3_WIZARD_STEP2_TITLE");
				TitleDesc				= ResourceUtils.GetString("PP4_POP3_WIZARD_STEP2_TITLEDESC");
			}
			InformationText			= "";
			// Both images come from the hidden picCaption.
			WizardImage				= this.picCaption.Image;
			PropertiesImage			= this.picCaption.Image;
			EnableBack				= true;		
			EnableNext				= true;

			try
			{
				// With the 'as' casts, a data object that is not an IPop3 gives null here, and the
				// resulting exception is reported by the catch below.
				txtAccountName.Text		= (ItemDataList.Object as IPop3).Name;
				txtAccountDesc.Text		= (ItemDataList.Object as IPop3).Description;
				chkEnable.Checked		= (ItemDataList.Object as IPop3).Enabled;

				// In properties mode the name cannot be edited. ValidateData still writes the
				// hidden box's loaded value back, unchanged.
				if (PropertiesMode)
				{
					lblAccountName.Visible = false;
					txtAccountName.Visible = false;
					panelSep1.Visible = false;
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}

		}

		public override bool ValidateData(bool ShowMessages)
		{
			// Values are copied into the object before any check, so even a rejected page leaves
			// its edits in the object.
			try
			{
				(ItemDataList.Object as IPop3).Name			= txtAccountName.Text;
				(ItemDataList.Object as IPop3).Description		= txtAccountDesc.Text;
				(ItemDataList.Object as IPop3).Enabled			= chkEnable.Checked;

				if (!PropertiesMode)
				{
					// Trim rejects a name such as "   ". The untrimmed text has already been
					// stored and is also what the existence check uses.
					if (txtAccountName.Text.Trim().Length == 0)
					{
						if (ShowMessages)
							MessageBox.Show(this.FindForm(), 
								ResourceUtils.GetString("PP4_POP3_WIZARD_STEP2_VALIDATION_EMPTYNAME"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);

						txtAccountName.Focus();
						return false;
					}
				
					// The table is created only for this lookup and disposed by the using block.
					using (TablePop3 tblPop3 = new TablePop3(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if (tblPop3.Pop3Exists(txtAccountName.Text))
						{
							if (ShowMessages)
								MessageBox.Show(this.FindForm(), 
									ResourceUtils.GetString("PP4_POP3_WIZARD_STEP2_VALIDATION_ITEMEXISTS", txtAccountName.Text),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);

							txtAccountName.Focus();
							return false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
				// An exception counts as a failed validation, so the wizard does not move on.
				return false;
			}

			return true;
		}

		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}

			// Reached only when constructing ucStep1 throws.
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				using (TablePop3 tblPop3 = new TablePop3(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// A direct cast, unlike the 'as' casts elsewhere, throws InvalidCastException
					// for a wrong type. That exception is shown by the catch.
					IPop3 pop3 = (IPop3)ItemDataList.Object;
					if (tblPop3.AddPop3(
						Installation.User,
						Folder,
						pop3.Name,
						pop3.Description,
						pop3.Type,
						pop3.Scope,
						pop3.Enabled,
						pop3.Host,
						pop3.Port,
						pop3.Credentials,
						pop3.ExtractHeader,
						pop3.Recipient,
						pop3.Schedule,
						pop3.ScheduleInterval,
						pop3.Tag,
						pop3.LeaveOnServer,
						pop3.LastPoll,
						pop3.LastPollSuccess,
						pop3.LastPollCount,
						pop3.ErrorMessage,
						pop3.TotalPollCount,
						pop3.Log) == null)
					{
						// A null result from AddPop3 is treated as a write failure. The method
						// returns null either way.
						MessageBox.Show(this.FindForm(), 
							ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write POP3 entry"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}

			// There is no page after this one, so null is returned whether or not the save
			// succeeded.
			return null;
		}


		/// <summary>
		/// Controls docked Top inside winPanel1 stack in reverse order of adding. lblAccountName,
		/// added last, sits at y 0, then txtAccountName at 16, panelSep1 at 36, lblAccountDesc at
		/// 40, txtAccountDesc at 56, panel1 at 108 and chkEnable at 112.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(ucStep2));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.txtAccountDesc = new Xceed.Editors.WinTextBox();
			this.lblAccountDesc = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtAccountName = new Xceed.Editors.WinTextBox();
			this.lblAccountName = new System.Windows.Forms.Label();
			this.chkEnable = new Xceed.Editors.WinCheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAccountDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAccountName)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 172);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 18;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.chkEnable);
			this.winPanel1.Controls.Add(this.panel1);
			this.winPanel1.Controls.Add(this.txtAccountDesc);
			this.winPanel1.Controls.Add(this.lblAccountDesc);
			this.winPanel1.Controls.Add(this.panelSep1);
			this.winPanel1.Controls.Add(this.txtAccountName);
			this.winPanel1.Controls.Add(this.lblAccountName);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 152);
			this.winPanel1.TabIndex = 25;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// txtAccountDesc
			// 
			this.txtAccountDesc.Controls.Add(this.txtAccountDesc.TextBoxArea);
			this.txtAccountDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAccountDesc.DropDownButton = null;
			this.txtAccountDesc.Location = new System.Drawing.Point(0, 56);
			this.txtAccountDesc.Name = "txtAccountDesc";
			this.txtAccountDesc.Size = new System.Drawing.Size(492, 52);
			this.txtAccountDesc.TabIndex = 24;
			// 
			// txtAccountDesc.TextBoxArea
			// 
			this.txtAccountDesc.TextBoxArea.AcceptsReturn = true;
			this.txtAccountDesc.TextBoxArea.MaxLength = 200;
			this.txtAccountDesc.TextBoxArea.Multiline = true;
			this.txtAccountDesc.TextBoxArea.Name = "";
			this.txtAccountDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAccountDesc.TextBoxArea.SelectOnFocus = true;
			this.txtAccountDesc.TextBoxArea.TabIndex = 0;
			// 
			// lblAccountDesc
			// 
			this.lblAccountDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAccountDesc.Location = new System.Drawing.Point(0, 40);
			this.lblAccountDesc.Name = "lblAccountDesc";
			this.lblAccountDesc.Size = new System.Drawing.Size(492, 16);
			this.lblAccountDesc.TabIndex = 23;
			this.lblAccountDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtAccountName
			// 
			this.txtAccountName.Controls.Add(this.txtAccountName.TextBoxArea);
			this.txtAccountName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAccountName.DropDownButton = null;
			this.txtAccountName.Location = new System.Drawing.Point(0, 16);
			this.txtAccountName.Name = "txtAccountName";
			this.txtAccountName.Size = new System.Drawing.Size(492, 20);
			this.txtAccountName.TabIndex = 20;
			// 
			// txtAccountName.TextBoxArea
			// 
			this.txtAccountName.TextBoxArea.MaxLength = 100;
			this.txtAccountName.TextBoxArea.Name = "";
			this.txtAccountName.TextBoxArea.SelectOnFocus = true;
			this.txtAccountName.TextBoxArea.TabIndex = 0;
			// 
			// lblAccountName
			// 
			this.lblAccountName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAccountName.Location = new System.Drawing.Point(0, 0);
			this.lblAccountName.Name = "lblAccountName";
			this.lblAccountName.Size = new System.Drawing.Size(492, 16);
			this.lblAccountName.TabIndex = 19;
			this.lblAccountName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// chkEnable
			// 
			this.chkEnable.Checked = false;
			this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEnable.Location = new System.Drawing.Point(0, 112);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.Size = new System.Drawing.Size(492, 20);
			this.chkEnable.TabIndex = 32;
			this.chkEnable.Text = "enable";
			this.chkEnable.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 108);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(492, 4);
			this.panel1.TabIndex = 33;
			// 
			// ucStep2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2";
			this.Size = new System.Drawing.Size(492, 232);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAccountDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAccountName)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
