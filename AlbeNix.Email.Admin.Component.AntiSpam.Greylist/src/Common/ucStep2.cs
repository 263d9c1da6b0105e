/*
 * Final page of a two-step wizard, also used as a properties page, that creates a group of IP
 * address elements through remote managers. Init fills the name and description boxes from the
 * Group in ItemDataList.Object. ValidateData copies both boxes into
 * ItemDataList.AdditionalObjects. Outside properties mode, ValidateData also rejects an empty name
 * or one that matches an existing group regardless of case. GetNextStep then adds the group, finds
 * its ID by name and adds each element stored under "ITEMS". Exceptions are shown in a dialog
 * rather than rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.GreyListing;
using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ucStep2 : ucBaseWizard
	{
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinTextBox txtScheduleDesc;
		private System.Windows.Forms.Label lblScheduleDesc;
		private System.Windows.Forms.Panel panelSep1;
		private Xceed.Editors.WinTextBox txtScheduleName;
		private System.Windows.Forms.Label lblScheduleName;
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Designer container; it is disposed only when Dispose is called with disposing true.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public ucStep2()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a stored control size; SaveControlSize in Dispose writes it back.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Replaces the placeholder key text that InitializeComponent puts on the labels.
				lblScheduleName.Text = ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP2_LBLGROUPNAME");
				lblScheduleDesc.Text = ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP2_LBLGROUPDESC");
			}
			catch(Exception ex)
			{
				// The error is shown and swallowed, so a half-initialised control can still be
				// returned to the caller.
				frmException frmExcept = new frmException(ex);
				frmExcept.ShowDialog();
			}
		}


		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Runs before the base disposes the child controls.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
			
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException frmExcept = new frmException(ex);
				frmExcept.ShowDialog();
			}
		}


		public override void Init(out String Title, out String TitleDesc, out String InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex       = 2;
			StepCount       = 2;
			
			// Properties mode uses the same generic string for both the title and its description.
			if(PropertiesMode)
			{
				Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
				TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
			}
			else
			{
				Title = ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP2_TITLE");
				TitleDesc = ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP2_TITLEDESC");
			}
			
			InformationText = "";
		
			WizardImage     = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack      = true;
			EnableNext      = true;

			try
			{
                // If Object is not a Group, the as-cast yields null and reading Name throws, which
                // lands in the catch below.
                if (ItemDataList.Object != null)
                {
                    txtScheduleName.Text = (ItemDataList.Object as Group).Name;
                    txtScheduleDesc.Text = (ItemDataList.Object as Group).Description;
                }

				// The name is not editable in properties mode, so its label, box and separator are
				// hidden while the description stays.
				if(PropertiesMode)
				{
					lblScheduleName.Visible = false;
					txtScheduleName.Visible = false;
					panelSep1.Visible = false;
				}
			}
			catch(Exception ex)
			{
				frmException frmExcept = new frmException(ex);
				frmExcept.ShowDialog();
			}
		}


		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// Both values are stored before any check, so they are recorded even when
				// validation then fails.
				ItemDataList.AdditionalObjects["NAME"] = txtScheduleName.Text;
				ItemDataList.AdditionalObjects["DESCRIPTION"] = txtScheduleDesc.Text;

				if(PropertiesMode == false)
				{
					// Trim makes a whitespace-only name such as "   " count as empty, but the
					// stored name and later comparisons use the untrimmed text.
					if(txtScheduleName.Text.Trim().Length == 0)
					{
						if(ShowMessages)
						{
							MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP2_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					
						// Focus moves to the name box even when ShowMessages is false.
						txtScheduleName.Focus();
				
						return false;
					}
					else
					{
                        try
                        {
                            GroupManager groupManager = (GroupManager)RemoteUtils.Connect(Installation.Computer, typeof(GroupManager), Settings.Default.UseNetSecurity);

                            IEnumerator groupIterator = groupManager.GetEnumerator();
                            groupIterator.Reset();
                            while(groupIterator.MoveNext())
                            {
                                Group group = (Group)groupIterator.Current;
                                // The comparison ignores case, so "Office" is rejected when
                                // "OFFICE" already exists.
                                if(String.Compare(txtScheduleName.Text, group.Name, true) == 0)
                                {
                                    if(ShowMessages)
                                    {
                                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP2_VALIDATION_ITEMEXISTS", txtScheduleName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    txtScheduleName.Focus();

                                    return false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any connect or enumeration failure is reported even when
                            // ShowMessages is false, and validation fails.
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmExcept = new frmException(ex);
				frmExcept.ShowDialog();
			}

			// Reached in properties mode, after a name passes, and also after an exception caught
			// by the outer handler.
			return true;
		}


		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				// Going back always builds a new first-step instance instead of reusing an earlier
				// one.
				return new ucStep1();
			}
			catch(Exception ex)
			{
				frmException frmExcept = new frmException(ex);
				frmExcept.ShowDialog();
			}

			return null;
		}


		public override ucBaseWizard GetNextStep()
		{
			try
			{
				try
				{
	                GroupManager groupManager = (GroupManager)RemoteUtils.Connect(Installation.Computer, typeof(GroupManager), Settings.Default.UseNetSecurity);

					// The progress form is disposed when the using block ends, including when an
					// exception is thrown.
					using(ProgressForm progressForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), true))
					{
						groupManager.AddGroup(0, txtScheduleName.Text, txtScheduleDesc.Text, Installation.User.Name, 0, 0, "");

						// Elements are added only when an earlier step stored a collection under
						// "ITEMS".
						if(ItemDataList.AdditionalObjects.ContainsKey("ITEMS") == true)
						{
	                        IEnumerator groupIterator = groupManager.GetEnumerator();
							groupIterator.Reset();
							// The ID stays 0 when no name matches, and the elements are then added
							// with group ID 0.
							long nGroupID = 0;
							while(groupIterator.MoveNext())
							{
								Group group = (Group) groupIterator.Current;
								// This match is case-sensitive, unlike the check in ValidateData,
								// and the first match wins.
								if (group.Name.Equals(txtScheduleName.Text))
								{
									nGroupID = group.GroupID;
									break;
								}
							}

	                        ElementManager groupElemManager = (ElementManager)RemoteUtils.Connect(Installation.Computer, typeof(ElementManager), Settings.Default.UseNetSecurity);

	                        foreach (IGreylistGroupIpElem item in (IEnumerable)ItemDataList.AdditionalObjects["ITEMS"])
							{
								// Address and mask are sent as their ToString text, and a null
								// mask is sent as an empty string.
								groupElemManager.AddElement(nGroupID, item.Type, item.IpNetAddress.ToString(), item.IpNetMask == null ? "" : item.IpNetMask.ToString(), item.DynamicUpdate);
							}
						}
					}
				}
				catch(Exception ex)
				{
	                // Failures from connecting, AddGroup or AddElement all end here, and this code
	                // does not undo calls already made.
	                MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
	                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch(Exception ex)
			{
				frmException frmExcept = new frmException(ex);
				frmExcept.ShowDialog();
			}

			// Every path returns null, whether saving succeeded or failed.
			return null;
		}




		#region Component Designer generated methods

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2));
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.txtScheduleDesc = new Xceed.Editors.WinTextBox();
            this.lblScheduleDesc = new System.Windows.Forms.Label();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.txtScheduleName = new Xceed.Editors.WinTextBox();
            this.lblScheduleName = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.txtScheduleDesc);
            this.winPanel1.Controls.Add(this.lblScheduleDesc);
            this.winPanel1.Controls.Add(this.panelSep1);
            this.winPanel1.Controls.Add(this.txtScheduleName);
            this.winPanel1.Controls.Add(this.lblScheduleName);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(492, 124);
            this.winPanel1.TabIndex = 24;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // txtScheduleDesc
            // 
            this.txtScheduleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtScheduleDesc.DropDownButton = null;
            this.txtScheduleDesc.Location = new System.Drawing.Point(0, 56);
            this.txtScheduleDesc.Name = "txtScheduleDesc";
            this.txtScheduleDesc.Size = new System.Drawing.Size(492, 52);
            this.txtScheduleDesc.TabIndex = 24;
            this.txtScheduleDesc.TextBoxArea.AcceptsReturn = true;
            this.txtScheduleDesc.TextBoxArea.MaxLength = 200;
            this.txtScheduleDesc.TextBoxArea.Multiline = true;
            this.txtScheduleDesc.TextBoxArea.Name = "";
            this.txtScheduleDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtScheduleDesc.TextBoxArea.SelectOnFocus = true;
            this.txtScheduleDesc.TextBoxArea.TabIndex = 0;
            // 
            // lblScheduleDesc
            // 
            this.lblScheduleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScheduleDesc.Location = new System.Drawing.Point(0, 40);
            this.lblScheduleDesc.Name = "lblScheduleDesc";
            this.lblScheduleDesc.Size = new System.Drawing.Size(492, 16);
            this.lblScheduleDesc.TabIndex = 23;
            this.lblScheduleDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSep1.Location = new System.Drawing.Point(0, 36);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(492, 4);
            this.panelSep1.TabIndex = 22;
            // 
            // txtScheduleName
            // 
            this.txtScheduleName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtScheduleName.DropDownButton = null;
            this.txtScheduleName.Location = new System.Drawing.Point(0, 16);
            this.txtScheduleName.Name = "txtScheduleName";
            this.txtScheduleName.Size = new System.Drawing.Size(492, 20);
            this.txtScheduleName.TabIndex = 20;
            this.txtScheduleName.TextBoxArea.MaxLength = 100;
            this.txtScheduleName.TextBoxArea.Name = "";
            this.txtScheduleName.TextBoxArea.SelectOnFocus = true;
            this.txtScheduleName.TextBoxArea.TabIndex = 0;
            // 
            // lblScheduleName
            // 
            this.lblScheduleName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScheduleName.Location = new System.Drawing.Point(0, 0);
            this.lblScheduleName.Name = "lblScheduleName";
            this.lblScheduleName.Size = new System.Drawing.Size(492, 16);
            this.lblScheduleName.TabIndex = 19;
            this.lblScheduleName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(28, 268);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 25;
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
            this.Size = new System.Drawing.Size(492, 316);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);

        }


		#endregion
	}
}
