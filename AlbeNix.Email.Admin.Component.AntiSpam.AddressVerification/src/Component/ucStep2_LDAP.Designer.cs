using System;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucStep2_LDAP : ucBaseWizard
    {
        public ucStep2_LDAP()
        {
            try
            {
                InitializeComponent();
                
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                {
                    radioAnyDomain.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_RADIOANYDOMAIN");
                    radioDomain.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_RADIODOMAIN");
                    lblComputer.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_LBLCOMPUTER");
                    btnServer.Text = ResourceUtils.GetString("BTN_BROWSE");
                    lblQuery.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_LBLQUERY");
                }
            }
            catch (Exception exc)
            {
                frmException f = new frmException(exc);
                f.ShowDialog();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception exc)
            {
                frmException f = new frmException(exc);
                f.ShowDialog();
            }
        }

        public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            StepIndex = 2;
            StepCount = 2;
            Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_TITLEDESC");
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            EnableBack = true;
            EnableNext = true;

            try
            {
                var item = ItemDataList.Object as IRecipientLookup;

                if (item.AnyDomain)
                    radioAnyDomain.Checked = true;
                else
                {
                    radioDomain.Checked = true;
                    txtDomain.Text = item.Domain.Value;
                }

                txtServer.Text = item.Server;
                txtQuery.Text = item.Path;
            }
            catch (Exception exc)
            {
                frmException f = new frmException(exc);
                f.ShowDialog();
            }
        }

        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                var item = ItemDataList.Object as IRecipientLookup;

                // store values
                {
                    item.AnyDomain = radioAnyDomain.Checked;
                    item.Domain = new QuariTo.Common.FilterExpression(txtDomain.Text, QuariTo.Common.FilterExpressionTypeEnum.IS_EXACTLY, false);                    
                    item.Server = txtServer.Text;
                    item.Path = txtQuery.Text;
                }

                if (radioDomain.Checked && txtDomain.Text.Length == 0)
                {
                    if (ShowMessages)
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_VALIDATION_NODOMAINSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                
                if (txtServer.Text.Length == 0)
                {
                    if (ShowMessages)
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_VALIDATION_NOSERVERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                if (txtQuery.Text.IndexOf("%EMAIL%") == -1)
                {
                    if (ShowMessages)
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_LDAP_STEP2_VALIDATION_NOEMAILINQUERY"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            catch (Exception exc)
            {
                frmException f = new frmException(exc);
                f.ShowDialog();
            }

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
                frmException f = new frmException(exc);
                f.ShowDialog();
            }
            return null;
        }

        public override ucBaseWizard GetNextStep()
        {
            try
            {
                using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (TableSettings settings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // get address harvest
                        ISetting addressHarvestSetting = settings.GetSettingByName("PPE_AS_HARVEST");
                        if (addressHarvestSetting == null)
                            throw new Exception("Address harvest settings not found");
                        IAddressHarvest addressHarvest = addressHarvestSetting.Data as IAddressHarvest;
                        addressHarvest.LookupPoints.Add(ItemDataList.Object as IRecipientLookup);

                        // save address harvest
                        settings.UpdateSetting(Installation.User, SettingTypeEnum.USER, "PPE_AS_HARVEST", SettingVersionEnum.PP5_V1_0_RTM, addressHarvest);
                    }
                }
            }
            catch (Exception exc)
            {
                frmException f = new frmException(exc);
                f.ShowDialog();
                return this;
            }

            return null;
        }

        public override bool LoadPropertyData(object Item)
        {
            try
            {
                var item = (IRecipientLookup)Item;
                
                ItemDataList.Object = item;
                ItemDataList.Created = item.Created;
                ItemDataList.LastModified = item.LastModified;
            }
            catch (Exception exc)
            {
                frmException f = new frmException(exc);
                f.ShowDialog();
            }

            return true;
        }

        public override bool SavePropertyData()
        {
            try
            {
                using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (TableSettings settings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // get address harvest
                        ISetting addressHarvestSetting = settings.GetSettingByName("PPE_AS_HARVEST");
                        if (addressHarvestSetting == null)
                            throw new Exception("Address harvest settings not found");
                        IAddressHarvest addressHarvest = addressHarvestSetting.Data as IAddressHarvest;

                        // remove old one
                        RecipientLookup.FindRecipientLookup query = new RecipientLookup.FindRecipientLookup((ItemDataList.Object as IRecipientLookup).Guid);
                        IRecipientLookup item = addressHarvest.LookupPoints.Find(query.FindRecipientLookupPredicate);
                        addressHarvest.LookupPoints.Remove(item);
                        
                        // update modified data
                        (ItemDataList.Object as IRecipientLookup).LastModified = new UserModification(new User(Installation.User.Name), DateTime.Now);

                        // add new one
                        addressHarvest.LookupPoints.Add(ItemDataList.Object as IRecipientLookup);
                        
                        // save address harvest
                        settings.UpdateSetting(Installation.User, SettingTypeEnum.USER, "PPE_AS_HARVEST", SettingVersionEnum.PP5_V1_0_RTM, addressHarvest);
                    }
                }
            }
            catch (Exception exc)
            {
                frmException f = new frmException(exc);
                f.ShowDialog();
                return false;
            }

            return true;
        }

        private void btnDCBrowse_Click(object sender, EventArgs e)
        {
            using (frmSelectComputer f = new frmSelectComputer())
            {
                FindForm().Cursor = Cursors.WaitCursor;
                f.FillList();
                FindForm().Cursor = Cursors.Default;
                if (f.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    txtServer.Text = f.ComputerName;
                }
            }
        }

        private void radioDomain_CheckedChanged(object sender, System.EventArgs e)
        {
            panelDomain.Enabled = radioDomain.Checked;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2_LDAP));
            this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.panelDC = new System.Windows.Forms.Panel();
            this.txtServer = new Xceed.Editors.WinTextBox();
            this.btnServer = new Xceed.Editors.WinButton();
            this.lblComputer = new System.Windows.Forms.Label();
            this.lblQuery = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelDomain = new System.Windows.Forms.Panel();
            this.txtDomain = new Xceed.Editors.WinTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioDomain = new System.Windows.Forms.RadioButton();
            this.radioAnyDomain = new System.Windows.Forms.RadioButton();
            this.txtQuery = new Xceed.Editors.WinTextBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelDC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
            this.txtServer.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelDomain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // panelDC
            this.panelDC.Controls.Add(this.txtServer);
            this.panelDC.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDC.Location = new System.Drawing.Point(0, 80);
            this.panelDC.Name = "panelDC";
            this.panelDC.Size = new System.Drawing.Size(348, 24);
            this.panelDC.TabIndex = 2;
            // txtServer
            this.txtServer.Controls.Add(this.btnServer);
            this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtServer.DropDownButton = null;
            this.txtServer.Location = new System.Drawing.Point(0, 0);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(348, 20);
            this.txtServer.TabIndex = 99;
            this.txtServer.TextBoxArea.Name = "";
            this.txtServer.TextBoxArea.SelectOnFocus = true;
            this.txtServer.TextBoxArea.TabIndex = 0;
            this.txtServer.UIStyle = Xceed.UI.UIStyle.UICP;
            // btnServer
            this.btnServer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnServer.Location = new System.Drawing.Point(322, 0);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(24, 18);
            this.btnServer.TabIndex = 1;
            this.btnServer.Text = "...";
            this.btnServer.Click += new System.EventHandler(this.btnDCBrowse_Click);
            // lblComputer
            this.lblComputer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblComputer.Location = new System.Drawing.Point(0, 64);
            this.lblComputer.Name = "lblComputer";
            this.lblComputer.Size = new System.Drawing.Size(348, 16);
            this.lblComputer.TabIndex = 1;
            this.lblComputer.Text = "computer:";
            // lblQuery
            this.lblQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblQuery.Location = new System.Drawing.Point(0, 104);
            this.lblQuery.Name = "lblQuery";
            this.lblQuery.Size = new System.Drawing.Size(348, 16);
            this.lblQuery.TabIndex = 3;
            this.lblQuery.Text = "query:";
            // panel7
            this.panel7.Controls.Add(this.panelDomain);
            this.panel7.Controls.Add(this.radioDomain);
            this.panel7.Controls.Add(this.radioAnyDomain);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(348, 64);
            this.panel7.TabIndex = 0;
            // panelDomain
            this.panelDomain.Controls.Add(this.txtDomain);
            this.panelDomain.Controls.Add(this.panel2);
            this.panelDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDomain.Enabled = false;
            this.panelDomain.Location = new System.Drawing.Point(0, 38);
            this.panelDomain.Name = "panelDomain";
            this.panelDomain.Size = new System.Drawing.Size(348, 21);
            this.panelDomain.TabIndex = 2;
            // txtDomain
            this.txtDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDomain.DropDownButton = null;
            this.txtDomain.Location = new System.Drawing.Point(12, 0);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(336, 20);
            this.txtDomain.TabIndex = 100;
            this.txtDomain.TextBoxArea.Name = "";
            this.txtDomain.TextBoxArea.SelectOnFocus = true;
            this.txtDomain.TextBoxArea.TabIndex = 0;
            this.txtDomain.UIStyle = Xceed.UI.UIStyle.UICP;
            // panel2
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(12, 21);
            this.panel2.TabIndex = 0;
            // radioDomain
            this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDomain.Location = new System.Drawing.Point(0, 19);
            this.radioDomain.Name = "radioDomain";
            this.radioDomain.Size = new System.Drawing.Size(348, 19);
            this.radioDomain.TabIndex = 1;
            this.radioDomain.Text = "the following domain:";
            this.radioDomain.CheckedChanged += new System.EventHandler(this.radioDomain_CheckedChanged);
            // radioAnyDomain
            this.radioAnyDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioAnyDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioAnyDomain.Location = new System.Drawing.Point(0, 0);
            this.radioAnyDomain.Name = "radioAnyDomain";
            this.radioAnyDomain.Size = new System.Drawing.Size(348, 19);
            this.radioAnyDomain.TabIndex = 0;
            this.radioAnyDomain.Text = "any domain";
            // txtQuery
            this.txtQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtQuery.DropDownButton = null;
            this.txtQuery.Location = new System.Drawing.Point(0, 120);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(348, 20);
            this.txtQuery.TabIndex = 100;
            this.txtQuery.TextBoxArea.Name = "";
            this.txtQuery.TextBoxArea.SelectOnFocus = true;
            this.txtQuery.TextBoxArea.TabIndex = 0;
            this.txtQuery.UIStyle = Xceed.UI.UIStyle.UICP;
            // picCaption
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(16, 192);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 101;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // ucStep2_LDAP
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.txtQuery);
            this.Controls.Add(this.lblQuery);
            this.Controls.Add(this.panelDC);
            this.Controls.Add(this.lblComputer);
            this.Controls.Add(this.panel7);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep2_LDAP";
            this.Size = new System.Drawing.Size(348, 240);
            this.panelDC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
            this.txtServer.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panelDomain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.Container components = null;
        private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
        private System.Windows.Forms.Panel panelDC;
        private System.Windows.Forms.Label lblComputer;
        private System.Windows.Forms.Label lblQuery;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panelDomain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioDomain;
        private Xceed.Editors.WinTextBox txtDomain;
        private Xceed.Editors.WinTextBox txtQuery;
        private Xceed.Editors.WinTextBox txtServer;
        private Xceed.Editors.WinButton btnServer;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.RadioButton radioAnyDomain;
        #endregion

    }
}
