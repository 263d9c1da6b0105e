/*
 * The last page of a filter wizard edits the name and description of the filter held in
 * ItemDataList.Object, then saves that filter and its elements. Init fills the page header and
 * copies the filter into the text boxes. ValidateData copies the text back and, when not in
 * PropertiesMode, checks it. GetNextStep saves whatever the object then holds, so edits reach the
 * database only if ValidateData runs first. Every method catches its own exceptions and shows them
 * in frmException instead of rethrowing.
 */
using System;
using System.Reflection;
using System.Resources;

using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep3 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{		
		private Xceed.Editors.WinPanel winPanel1;
        private System.Windows.Forms.Panel panelSep1;
        private Xceed.Editors.WinTextBox txtFilterDesc;
        private System.Windows.Forms.Label lblFilterDesc;
        private Xceed.Editors.WinTextBox txtFilterName;
        private System.Windows.Forms.Label lblFilterName;
        private System.Windows.Forms.PictureBox picCaption;
        private System.ComponentModel.Container components = null;

		public ucStep3()
		{	
			try
			{
				InitializeComponent();

                FontUtils.UpdateFont(this);
                // Restores a saved control size; Dispose writes it back with SaveControlSize, so
                // the two calls must use the same assembly key.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                lblFilterName.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP3_LBLFILTERNAME");
                lblFilterDesc.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP3_LBLFILTERDESC");
            }
            catch (Exception e) { new frmException(e).ShowDialog(); }
		}

		

		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
                    // The size is saved only on an explicit dispose and before base.Dispose, while
                    // the controls still exist.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
				base.Dispose(disposing);
			}
			catch(Exception e) { new frmException(e).ShowDialog(); }
		}

		public override void Init(out string Title,
			out string TitleDesc,
			out string InformationText,
			out System.Drawing.Image WizardImage,
			out System.Drawing.Image PropertiesImage,
			out int StepIndex,
			out int StepCount,
			out bool EnableBack,
			out bool EnableNext)
		{
			// Index and count are equal, which marks this as the final page.
			StepIndex = 3;
			StepCount = 3;
			
			if(PropertiesMode)
			{
                Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
                TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
            }
			else
			{
                Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP3_TITLE");
                TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP3_TITLEDESC");
            }
																						
			InformationText = "";
			
			// picCaption is never shown; it only carries the embedded image for the wizard header.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			EnableBack = true;
			EnableNext = true;
			
            try
            {
                txtFilterName.Text = ((IFilter)ItemDataList.Object).Name;
                txtFilterDesc.Text = ((IFilter)ItemDataList.Object).Description;

                txtFilterName.Focus();

                // In PropertiesMode the name stays loaded but hidden, so ValidateData writes the
                // unchanged name back.
                if (PropertiesMode)
                {
                    lblFilterName.Visible = false;
                    txtFilterName.Visible = false;

                    panelSep1.Visible = false;
                }
            }
            catch (Exception e) { new frmException(e).ShowDialog(); }
		}

		public override bool ValidateData(bool ShowMessages)
		{			
            // Text is copied into the filter before any check, so the object holds the edits even
            // when validation fails.
            try
            {
                ((IFilter)ItemDataList.Object).Name = txtFilterName.Text;
                ((IFilter)ItemDataList.Object).Description = txtFilterDesc.Text;

				if(!PropertiesMode)
				{
					// A name of only spaces, such as "  ", counts as empty, but an accepted name
					// is stored untrimmed.
					if(txtFilterName.Text.Trim().Length == 0)
					{
						if(ShowMessages)
						{
							MessageBox.Show(
								FindForm(),
                                ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP3_VALIDATION_EMPTYNAME"),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}

						txtFilterName.Focus();
						return false;
					}

					using(TableFilter TableFilter = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The name is checked against the current folder's filters, with the
						// edited filter passed along.
						if(TableFilter.FilterExists(Folder.Id, txtFilterName.Text, (IFilter)ItemDataList.Object))
						{
							if(ShowMessages)
							{
								MessageBox.Show(
									FindForm(),
                                    ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP3_VALIDATION_ITEMEXISTS", txtFilterName.Text),
                                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
							}

							txtFilterName.Focus();
							return false;
						}
					}
				}
            }
            catch (Exception e) { new frmException(e).ShowDialog(); }

			// Also reached after a caught exception, so an error during the checks still returns
			// true.
			return true;
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetPrevStep()
		{
            try
            {
                // Picks the step-2 page that matches the filter type; any other type returns null.
                switch (((IFilter)ItemDataList.Object).Type)
                {
                    case FilterTypeEnum.Email:
                        return new ucStep2_email();

                    case FilterTypeEnum.File:
                        return new ucStep2_file();

                    case FilterTypeEnum.Word:
                        return new ucStep2_word();
                }
            }
            catch (Exception e) { new frmException(e).ShowDialog(); }

            return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// The progress form stays open for the whole save and closes when the using block
				// ends.
				using(new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using(TableFilter TableFilter = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{						
						IFilter Filter = (IFilter)ItemDataList.Object;
						
						// Local Filter is replaced by the IFilter that AddFilter returns, and the
						// elements below are attached to that result.
						Filter = TableFilter.AddFilter(Installation.User, 
							(IAdminFolder)Folder, 
							Filter.Type, 
							Filter.PredefinedType, 
							Filter.Name, 
							Filter.Description, 
							Filter.UseScore, 
							Filter.UseWholeWord, 
							Filter.ScoreThreshold, 
							Filter.DynamicUpdateGuid,
                            Filter.GenericAction);

						using(TableFilterElem TableFilterElem = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// ITEMS holds the elements gathered on earlier pages; each one is
							// copied field by field into a new record under the saved filter.
							foreach(IFilterElem FilterElem in (IEnumerable)ItemDataList.AdditionalObjects["ITEMS"])
							{
								TableFilterElem.AddFilterElem(Installation.User, 
									Filter, 
									FilterElem.Scope,
									FilterElem.Expression,
									FilterElem.CountMultiple,
									FilterElem.Score,
									FilterElem.User,
									FilterElem.DynamicUpdateGuid);
							}
						}
					}
				}
			}
			catch(Exception e) { new frmException(e).ShowDialog(); }
			
			// Returns null whether the save succeeded or failed, because no page follows this one.
			return null;
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep3));
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.txtFilterDesc = new Xceed.Editors.WinTextBox();
            this.lblFilterDesc = new System.Windows.Forms.Label();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.txtFilterName = new Xceed.Editors.WinTextBox();
            this.lblFilterName = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterName)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.txtFilterDesc);
            this.winPanel1.Controls.Add(this.lblFilterDesc);
            this.winPanel1.Controls.Add(this.panelSep1);
            this.winPanel1.Controls.Add(this.txtFilterName);
            this.winPanel1.Controls.Add(this.lblFilterName);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(492, 124);
            this.winPanel1.TabIndex = 25;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.NetOffice2007Blue;
            // 
            // txtFilterDesc
            // 
            this.txtFilterDesc.Controls.Add(this.txtFilterDesc.TextBoxArea);
            this.txtFilterDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilterDesc.DropDownButton = null;
            this.txtFilterDesc.Location = new System.Drawing.Point(0, 56);
            this.txtFilterDesc.Name = "txtFilterDesc";
            this.txtFilterDesc.Size = new System.Drawing.Size(492, 52);
            this.txtFilterDesc.TabIndex = 24;

            this.txtFilterDesc.TextBoxArea.AcceptsReturn = true;
            this.txtFilterDesc.TextBoxArea.MaxLength = 200;
            this.txtFilterDesc.TextBoxArea.Multiline = true;
            this.txtFilterDesc.TextBoxArea.Name = "";
            this.txtFilterDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFilterDesc.TextBoxArea.SelectOnFocus = true;
            this.txtFilterDesc.TextBoxArea.TabIndex = 0;
            // 
            // lblFilterDesc
            // 
            this.lblFilterDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFilterDesc.Location = new System.Drawing.Point(0, 40);
            this.lblFilterDesc.Name = "lblFilterDesc";
            this.lblFilterDesc.Size = new System.Drawing.Size(492, 16);
            this.lblFilterDesc.TabIndex = 23;
            this.lblFilterDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSep1.Location = new System.Drawing.Point(0, 36);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(492, 4);
            this.panelSep1.TabIndex = 22;
            // 
            // txtFilterName
            // 
            this.txtFilterName.Controls.Add(this.txtFilterName.TextBoxArea);
            this.txtFilterName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilterName.DropDownButton = null;
            this.txtFilterName.Location = new System.Drawing.Point(0, 16);
            this.txtFilterName.Name = "txtFilterName";
            this.txtFilterName.Size = new System.Drawing.Size(492, 20);
            this.txtFilterName.TabIndex = 20;

            this.txtFilterName.TextBoxArea.MaxLength = 100;
            this.txtFilterName.TextBoxArea.Name = "";
            this.txtFilterName.TextBoxArea.SelectOnFocus = true;
            this.txtFilterName.TextBoxArea.TabIndex = 0;
            // 
            // lblFilterName
            // 
            this.lblFilterName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFilterName.Location = new System.Drawing.Point(0, 0);
            this.lblFilterName.Name = "lblFilterName";
            this.lblFilterName.Size = new System.Drawing.Size(492, 16);
            this.lblFilterName.TabIndex = 19;
            this.lblFilterName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(232, 142);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 26;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep3
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep3";
            this.Size = new System.Drawing.Size(492, 316);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterName)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
	}
}
