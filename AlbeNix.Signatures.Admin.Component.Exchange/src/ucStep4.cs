/*
 * Final page of a four-step wizard that edits an Exchange rule held as an IRule in
 * ItemDataList.Object. Init copies the rule's name, description, enabled flag and email-signature
 * setting into the controls, and ValidateData writes them back and, outside properties mode,
 * rejects an empty or duplicate name. GetNextStep then stores the rule through TableRule.AddRule,
 * adds any users kept under the "USERS" key and returns null. Exceptions in these steps are shown
 * in an frmException dialog instead of being rethrown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Editors;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Engine.Exchange;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class ucStep4 : QuariTo.AlbeNix.Signatures.Admin.Common.ucBaseWizard
	{
		private System.Windows.Forms.Panel panelClient;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Panel panelSep1;
		private Xceed.Editors.WinTextBox txtRuleName;
		private Xceed.Editors.WinCheckBox chkEnable;
		private System.Windows.Forms.Label lblRuleDesc;
		private System.Windows.Forms.Label lblRuleName;
		private Xceed.Editors.WinTextBox txtDesc;
		private Xceed.Editors.WinPanel winPanel2;
		/// <summary>
		/// Hidden in the layout; it exists only to supply the image that Init returns for the
		/// wizard header.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
        private WinCheckBox chkEmailSignature;
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

		public ucStep4()
		{
			try
			{
				InitializeComponent();
				QuariTo.AlbeNix.Signatures.Resources.FontUtils.UpdateFont(this);
                // The size is loaded per assembly and pairs with SaveControlSize in Dispose.
                QuariTo.AlbeNix.Signatures.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

				// Resource strings replace the placeholder texts set in InitializeComponent, so
				// they must run after it.
				lblRuleName.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_LBLRULENAME");
				lblRuleDesc.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_LBLRULEDESC");
				chkEnable.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_CHKENABLE");
                chkEmailSignature.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_CHKEMAIL");
			}
			catch (System.Exception ex)
			{
                // A failure is reported in a dialog and the control may be left only partly set
                // up.
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException dlg = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing)
				{
                    // The size is saved only when disposing is true, not on the finalizer path.
                    QuariTo.AlbeNix.Signatures.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				    if (components != null)
                    {
                        components.Dispose();
                    }
                }
				base.Dispose( disposing );
			}
			catch (System.Exception ex)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException dlg = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

#region Wizard logic

		/// <summary>
		/// All out parameters are assigned before the try, so they hold values even if reading the
		/// rule throws; this page is always step 4 of 4.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 4;
			StepCount = 4;
			if (PropertiesMode)
			{
				// In properties mode the title and its description use the same resource string.
				Title = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_TABDESC");
				TitleDesc = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_TABDESC");
			}
			else
			{
				Title = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_TITLE");
				TitleDesc = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_TITLEDESC");
			}
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// The rule is cast with as, so if Object is not an IRule the member access throws
				// and the catch shows the dialog.
				txtRuleName.Text = (ItemDataList.Object as Data.Common.IRule).Name;
				txtDesc.Text = (ItemDataList.Object as Data.Common.IRule).Description;
				chkEnable.Checked = (ItemDataList.Object as Data.Common.IRule).Enabled;
                txtRuleName.Focus();

				// The name is hidden in properties mode, where ValidateData also skips the name
				// checks.
				if (PropertiesMode)
				{
					lblRuleName.Visible = false;
					txtRuleName.Visible = false;
					panelSep1.Visible = false;
				}

                // The designer leaves this check box invisible, so it is shown here.
                chkEmailSignature.Visible = true;
                chkEmailSignature.Checked = (ItemDataList.Object as Data.Common.IRule).UpdateSettingsEx.EmailSignature;
			}
			catch (System.Exception ex)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException dlg = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// The controls are written back to the rule before any check, so the rule keeps the edited
		/// values even when false is returned. An exception is shown and then true is returned.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(ItemDataList.Object as Data.Common.IRule).Name = txtRuleName.Text;
				(ItemDataList.Object as Data.Common.IRule).Description = txtDesc.Text;
				(ItemDataList.Object as Data.Common.IRule).Enabled = chkEnable.Checked;
                (ItemDataList.Object as Data.Common.IRule).UpdateSettingsEx.EmailSignature = chkEmailSignature.Checked;

				if (!PropertiesMode)
				{
					// Trim makes a whitespace-only name count as empty, e.g. "   " gives length 0,
					// while the stored name stays untrimmed.
					if (txtRuleName.Text.Trim().Length == 0)
					{
						if (ShowMessages)
							MessageBox.Show(FindForm(), QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_VALIDATION_EMPTYNAME"), QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtRuleName.Focus();
						return false;
					}

					// The table is disposed by the using block; RuleExists gets the folder id, the
					// typed name and the rule itself.
					using (Data.Common.TableRule table = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if (table.RuleExists(Folder.Id, txtRuleName.Text, (ItemDataList.Object as Data.Common.IRule)))
						{
							if (ShowMessages)
								MessageBox.Show(FindForm(), QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP4_VALIDATION_ITEMEXISTS", this.txtRuleName.Text), QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtRuleName.Focus();
							return false;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException dlg = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// A new ucStep3 is built on each call; null is returned only if its construction throws.
		/// </summary>
		public override QuariTo.AlbeNix.Signatures.Admin.Common.ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep3();
			}
			catch (System.Exception ex)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException dlg = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Called as the last step; it saves the rule and its users and returns null because no
		/// page follows.
		/// </summary>
		public override QuariTo.AlbeNix.Signatures.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				using (Data.Common.TableRule table = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					Data.Common.IRule item = (Data.Common.IRule)ItemDataList.Object;
					// AddRule receives the rule's fields and its result replaces item, so the
					// users below are linked to the rule it returns.
					item = table.AddRule(Installation.User, item.Folder, item.Name, item.Description, item.Type, item.Enabled, item.HasUserExclude, item.NewTemplate, item.ReplyTemplate, item.UpdateSettings);

					using (Data.Common.TableRuleUser tableRuleUser = new Data.Common.TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// Users are optional: without the "USERS" key the rule is saved with no
						// users.
						if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
						{
							// The stored value is treated as IEnumerable and each element is cast
							// to IRuleUser, so any other element type throws and the dialog is
							// shown.
							foreach (Data.Common.IRuleUser user in (IEnumerable)ItemDataList.AdditionalObjects["USERS"])
								tableRuleUser.AddRuleUser(Installation.User, item, user.Type, user.Scope, user.Name, user.Guid, user.EmailAddress, user.AccountName, user.PathType, user.Credentials, user.Path, user.Filter, user.PathScope, user.Options);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException dlg = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
			// Null signals that no step follows, also after an exception.
			return null;
		}
        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep4));
			panelClient = new System.Windows.Forms.Panel();
			picCaption = new System.Windows.Forms.PictureBox();
			winPanel1 = new Xceed.Editors.WinPanel();
			chkEnable = new Xceed.Editors.WinCheckBox();
			winPanel2 = new Xceed.Editors.WinPanel();
			txtDesc = new Xceed.Editors.WinTextBox();
			lblRuleDesc = new System.Windows.Forms.Label();
			panelSep1 = new System.Windows.Forms.Panel();
			txtRuleName = new Xceed.Editors.WinTextBox();
			lblRuleName = new System.Windows.Forms.Label();
            chkEmailSignature = new Xceed.Editors.WinCheckBox();
			panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(picCaption)).BeginInit();
			winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtRuleName)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.picCaption);
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(492, 244);
			this.panelClient.TabIndex = 0;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(168, 188);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// winPanel1
			// 
            this.winPanel1.Controls.Add(this.chkEmailSignature);
			this.winPanel1.Controls.Add(this.chkEnable);
			this.winPanel1.Controls.Add(this.winPanel2);
			this.winPanel1.Controls.Add(this.txtDesc);
			this.winPanel1.Controls.Add(this.lblRuleDesc);
			this.winPanel1.Controls.Add(this.panelSep1);
			this.winPanel1.Controls.Add(this.txtRuleName);
			this.winPanel1.Controls.Add(this.lblRuleName);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 156);
			this.winPanel1.TabIndex = 0;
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
			// txtDesc
			// 
			this.txtDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDesc.DropDownButton = null;
			this.txtDesc.Location = new System.Drawing.Point(0, 56);
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.TextBoxArea.AcceptsReturn = true;
			this.txtDesc.TextBoxArea.MaxLength = 200;
			this.txtDesc.TextBoxArea.Multiline = true;
			this.txtDesc.TextBoxArea.Name = "";
			this.txtDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDesc.TextBoxArea.SelectOnFocus = true;
			this.txtDesc.TextBoxArea.TabIndex = 0;
			this.txtDesc.Size = new System.Drawing.Size(492, 52);
			this.txtDesc.TabIndex = 24;
			// 
			// lblRuleDesc
			// 
			this.lblRuleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRuleDesc.Location = new System.Drawing.Point(0, 40);
			this.lblRuleDesc.Name = "lblRuleDesc";
			this.lblRuleDesc.Size = new System.Drawing.Size(492, 16);
			this.lblRuleDesc.TabIndex = 23;
			this.lblRuleDesc.Text = "PP30_FILTERS_WIZARD_STEP4_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtRuleName
			// 
			this.txtRuleName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtRuleName.DropDownButton = null;
			this.txtRuleName.Location = new System.Drawing.Point(0, 16);
			this.txtRuleName.Name = "txtRuleName";
			this.txtRuleName.TextBoxArea.MaxLength = 100;
			this.txtRuleName.TextBoxArea.Name = "";
			this.txtRuleName.TextBoxArea.SelectOnFocus = true;
			this.txtRuleName.TextBoxArea.TabIndex = 0;
			this.txtRuleName.Size = new System.Drawing.Size(492, 20);
			this.txtRuleName.TabIndex = 20;
			// 
			// lblRuleName
			// 
			this.lblRuleName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRuleName.Location = new System.Drawing.Point(0, 0);
			this.lblRuleName.Name = "lblRuleName";
			this.lblRuleName.Size = new System.Drawing.Size(492, 16);
			this.lblRuleName.TabIndex = 19;
			this.lblRuleName.Text = "PP30_FILTERS_WIZARD_STEP4_LBLFILTERNAME";
			// 
			// chkEmailSignature
			// 
			this.chkEmailSignature.Checked = false;
			this.chkEmailSignature.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEmailSignature.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEmailSignature.Location = new System.Drawing.Point(0, 132);
			this.chkEmailSignature.Name = "chkEmailSignature";
			this.chkEmailSignature.Size = new System.Drawing.Size(492, 20);
			this.chkEmailSignature.TabIndex = 32;
			this.chkEmailSignature.Text = "email signature";
			this.chkEmailSignature.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.chkEmailSignature.Visible = false;
			// 
			// ucStep4
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep4";
			this.Size = new System.Drawing.Size(492, 244);
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(picCaption)).EndInit();
			winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(txtDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtRuleName)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
