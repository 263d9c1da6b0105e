using System;

namespace QuariTo.AlbeNix.Email.Admin.Component {

    public class ucActRemoveSenderFilter : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.Panel panelOptionsTop;
        private System.Windows.Forms.Panel panelTag;
        private System.Windows.Forms.RadioButton radioDomain;
        private System.Windows.Forms.RadioButton radioEmail;
        private System.Windows.Forms.Label lblFilter;
        private Xceed.Editors.WinTextBox txtFilter;
        private Xceed.Editors.WinButton btnFilter;
        private System.Windows.Forms.PictureBox picCaption;

        private QuariTo.AlbeNix.Email.Data.Common.IAction _action;
        private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;

        public ucActRemoveSenderFilter(QuariTo.AlbeNix.Email.Data.Common.IAction action): base() {
            try {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
                QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                _action = action;
                //Labels
                lblFilter.Text                  = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMREMOVESENDERTOFILTER_LBLFILTER");
                btnFilter.Text                  = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_BROWSE");
                radioEmail.Text                 = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMREMOVESENDERTOFILTER_RADIOEMAIL");
                radioDomain.Text                = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMREMOVESENDERTOFILTER_RADIODOMAIN");
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            try {
                if( disposing ) {
                    QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if(components != null) {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            } // try-catch
        }

        #region overrides

        public override System.Drawing.Image CaptionImage {
            get {
                return this.picCaption.Image;
            }
        }

        public override System.Drawing.Image CategoryImage {
            get {
                return this.picCategory.Image;
            }
        }

        public override System.Drawing.Size MinimumSize {
            get {
                return new System.Drawing.Size(440, 220);
            }
        }

        public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data) {
            try {
                _component = component;
                txtFilter.Tag = null;
                txtFilter.Text = "";
                radioEmail.Checked = true;
                radioDomain.Checked = false;

                if (Data.Length > 0) {
                    string[] s = Data.Split("|".ToCharArray());
                    foreach (string p in s) {
                        if (p.Length > 0) {
                            switch (p.Substring(0, 1)) {
                                case "E":
                                    radioEmail.Checked = true;
                                    break;
                                case "D":
                                    radioDomain.Checked = true;
                                    break;
                            }
                            using (QuariTo.AlbeNix.Email.Data.Common.TableFilter tFilter = new QuariTo.AlbeNix.Email.Data.Common.TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
                                QuariTo.AlbeNix.Email.Data.Common.IFilter filter = tFilter.GetFilterByID(System.Convert.ToInt32(p.Substring(1)));
                                if (filter != null) {
                                    txtFilter.Text = filter.Name;
                                    txtFilter.Tag = filter;
                                }
                            }
                        }
                    }

                }
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            } // try-catch
        }

        public override void GetData(out string Data, out string Description) {
            Data = "";
            Description = "";
            //
            try {
                // Data
                Data = (radioEmail.Checked ? "E" : "D") + ((txtFilter.Tag as QuariTo.AlbeNix.Email.Data.Common.IFilter).Id).ToString();
                //Description
                Description = txtFilter.Text;
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            } // try-catch
        }

        public override bool ValidateSelection(bool ShowMessage) {
            try {
                if (txtFilter.Tag == null) {
                    if (ShowMessage) {
                        System.Windows.Forms.MessageBox.Show(FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMREMOVESENDERTOFILTER_VALIDATION_NODATASPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    return false;
                }
                if (!radioEmail.Checked && !radioDomain.Checked) {
                    if (ShowMessage) {
                        System.Windows.Forms.MessageBox.Show(FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMREMOVESENDERTOFILTER_VALIDATION_NOTYPESPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    return false;
                }
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            } // try-catch
            return true;
        }

        public override bool TranslateData(QuariTo.AlbeNix.Email.Data.Common.IAdminFolder folder, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>> TranslateIDs, string OldData, out string NewData) {
            NewData = "";
            string key = "PP4_FILTERS";
            foreach (string p in OldData.Split("|".ToCharArray())) {
                if (p.Length > 0) {
                    int id = 0;
                    if (int.TryParse(p.Substring(1), out id) && id > 0) {
                        if (TranslateIDs[key].ContainsKey(id)) {
                            NewData = NewData + (NewData.Length > 0 ? "|" : "") + p.Substring(0, 1) + TranslateIDs[key][id].ToString();
                        } else {
                            NewData = NewData + (NewData.Length > 0 ? "|" : "") + p;
                        } // if-else;
                    } else {
                        NewData = NewData + (NewData.Length > 0 ? "|" : "") + p;
                    } // if-else
                } // if
            } // foreach
            return true;
        }

        #endregion



        private void ucActPriMove_Resize(object sender, System.EventArgs e) {
            try {
                this.panelOptionsTop.Height = this.Height / 2 - 40;
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            } // try-catch
        }


        private void btnFilter_Click(object sender, System.EventArgs e) {
            using (QuariTo.AlbeNix.Email.Admin.Common.frmSelectFilter asframe = new QuariTo.AlbeNix.Email.Admin.Common.frmSelectFilter(_component.Installation, QuariTo.AlbeNix.Email.Data.Common.FilterTypeEnum.Spam)) {
                using (QuariTo.Common.SleepCursor wf = new QuariTo.Common.SleepCursor(this.FindForm())) {
                    asframe.FillList(null, this.txtFilter.Tag as QuariTo.AlbeNix.Email.Data.Common.IFilter);
                } // using
                if (asframe.ShowDialog(this.FindForm()) == System.Windows.Forms.DialogResult.OK) {
                    txtFilter.Text = asframe.SelectedFilter.Name;
                    txtFilter.Tag = asframe.SelectedFilter;
                } // if
            } // using
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActRemoveSenderFilter));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.panelTag = new System.Windows.Forms.Panel();
            this.radioDomain = new System.Windows.Forms.RadioButton();
            this.radioEmail = new System.Windows.Forms.RadioButton();
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtFilter = new Xceed.Editors.WinTextBox();
            this.btnFilter = new Xceed.Editors.WinButton();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.BackColor = System.Drawing.SystemColors.Window;
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
            this.txtFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 108);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
            this.panelOptionsTop.TabIndex = 22;
            // 
            // panelTag
            // 
            this.panelTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTag.Location = new System.Drawing.Point(0, 51);
            this.panelTag.Name = "panelTag";
            this.panelTag.Size = new System.Drawing.Size(368, 4);
            this.panelTag.TabIndex = 24;
            // 
            // radioDomain
            // 
            this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDomain.Location = new System.Drawing.Point(0, 75);
            this.radioDomain.Name = "radioDomain";
            this.radioDomain.Size = new System.Drawing.Size(368, 20);
            this.radioDomain.TabIndex = 2;
            this.radioDomain.Text = "remove domain";
            // 
            // radioEmail
            // 
            this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioEmail.Location = new System.Drawing.Point(0, 55);
            this.radioEmail.Name = "radioEmail";
            this.radioEmail.Size = new System.Drawing.Size(368, 20);
            this.radioEmail.TabIndex = 1;
            this.radioEmail.Text = "remove email";
            // 
            // lblFilter
            // 
            this.lblFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFilter.Location = new System.Drawing.Point(0, 16);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(368, 15);
            this.lblFilter.TabIndex = 29;
            this.lblFilter.Text = "filter:";
            // 
            // txtFilter
            // 
            // 
            // txtFilter.TextBoxArea
            // 
            this.txtFilter.TextBoxArea.Name = "";
            this.txtFilter.TextBoxArea.ReadOnly = true;
            this.txtFilter.TextBoxArea.TabIndex = 0;
            this.txtFilter.TextBoxArea.TabStop = false;
            this.txtFilter.Controls.Add(this.txtFilter.TextBoxArea);
            this.txtFilter.Controls.Add(this.btnFilter);
            this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilter.DropDownButton = null;
            this.txtFilter.Location = new System.Drawing.Point(0, 31);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(368, 20);
            this.txtFilter.TabIndex = 0;
            this.txtFilter.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnFilter
            // 
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter.Location = new System.Drawing.Point(342, 0);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(24, 18);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.Text = "...";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(32, 108);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 30;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucActRemoveSenderFilter
            // 
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.radioDomain);
            this.Controls.Add(this.radioEmail);
            this.Controls.Add(this.panelTag);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.panelOptionsTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucActRemoveSenderFilter";
            this.Size = new System.Drawing.Size(368, 136);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
            this.txtFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
