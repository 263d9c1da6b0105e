/*
 * Editor control for the add-sender-to-filter action, converting between the action's data string
 * and a filter choice plus an email/domain option. SetData parses the string, looks up the filter
 * through TableFilter and stores the filter object in txtFilter.Tag, and the browse button can
 * replace that object. GetData and ValidateSelection then read Tag and the radio buttons back. The
 * data string is a list of entries separated by "|", each a type letter "E" or "D" followed by a
 * numeric filter id, and TranslateData rewrites those ids through an id map. Most handlers show
 * exceptions in frmException instead of passing them on.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using Xceed.Grid;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucActAddSenderFilter : ucBaseRuleDialog
    {
        private System.ComponentModel.Container components = null;
        private PictureBox picCategory;
        private Panel panelOptionsTop;
        private RadioButton radioDomain;
        private RadioButton radioEmail;
        private Panel panel1;
        private WinTextBox txtFilter;
        private Label lblFilter;
        private WinButton btnFilter;
        private PictureBox picCaption;
        private IAction _action;
        /// <summary>
        /// Set by SetData and used by the browse button, so SetData has to run before the user
        /// browses.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        public ucActAddSenderFilter(IAction action) {
            try {
                this.InitializeComponent();

                FontUtils.UpdateFont(this);
                // Paired with SaveControlSize in Dispose, which stores the size again when the
                // control is disposed.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                this._action = action;

                this.lblFilter.Text                         = ResourceUtils.GetString("PP4_RULES_FRMADDSENDERTOFILTER_LBLFILTER");
                this.btnFilter.Text                         = ResourceUtils.GetString("BTN_BROWSE");
                this.radioEmail.Text                        = ResourceUtils.GetString("PP4_RULES_FRMADDSENDERTOFILTER_RADIOEMAIL");
                this.radioDomain.Text                       = ResourceUtils.GetString("PP4_RULES_FRMADDSENDERTOFILTER_RADIODOMAIN");
            } catch (Exception ex) {
                frmException exception = new frmException(ex);
                exception.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if (components != null) {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            } catch (Exception ex) {
                frmException exception = new frmException(ex);
                exception.ShowDialog();
            }
        }

        /// <summary>
        /// Both images come from hidden picture boxes that only carry the designer resources.
        /// </summary>
        public override Image CaptionImage {
            get { return this.picCaption.Image; }
        }

        public override Image CategoryImage {
            get { return this.picCategory.Image; }
        }

        /// <summary>
        /// Fixed at 400x220, larger than the designer size of 368x136.
        /// </summary>
        public override System.Drawing.Size MinimumSize {
            get { return new Size(400, 220); }
        }

        public override void SetData(IAlbeNixEmailComponent component, string Data) {
            try {
                this._component = component;

                // Clears the previous choice first, so data with no recognized entry leaves no
                // filter selected and the email option checked.
                this.txtFilter.Tag = null;
                this.txtFilter.Text = "";
                this.radioEmail.Checked = true;
                this.radioDomain.Checked = false;


                // For example "D7" checks the domain option and loads filter 7. With several
                // entries each is looked up in turn, and the last one found sets the text and Tag.
                // A non-numeric id makes Convert.ToInt32 throw, which ends parsing and shows the
                // exception dialog.
                if (Data.Length > 0) {
                    string[] filters = Data.Split("|".ToCharArray());
                    foreach (string FilterID in filters) {
                        if (FilterID.Length > 0) {
                            switch (FilterID.Substring(0, 1)) {
                                case "E":
                                    this.radioEmail.Checked = true;
                                    // A new TableFilter is opened for each entry and disposed by
                                    // the using block right after the lookup.
                                    using (TableFilter sfilter = new TableFilter(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
                                        QuariTo.AlbeNix.Email.Data.Common.IFilter filter = sfilter.GetFilterByID(Convert.ToInt32(FilterID.Substring(1)));
                                        // An unknown id leaves the text and Tag as they were.
                                        if (filter != null) {
                                            this.txtFilter.Text = filter.Name;
                                            this.txtFilter.Tag = filter;
                                        }
                                    }
                                    break;
                                case "D":
                                    this.radioDomain.Checked = true;
                                    using (TableFilter dfilter = new TableFilter(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
                                        QuariTo.AlbeNix.Email.Data.Common.IFilter filter = dfilter.GetFilterByID(Convert.ToInt32(FilterID.Substring(1)));
                                        if (filter != null) {
                                            this.txtFilter.Text = filter.Name;
                                            this.txtFilter.Tag = filter;
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                frmException exception = new frmException(ex);
                exception.ShowDialog();
            }
        }

        public override void GetData(out string Data, out string Description) {
            Data = "";
            Description = "";
            try {
                // Produces a single entry: the domain option with filter Id 7 gives "D7", and any
                // other entries that SetData loaded are dropped.
                Data = (this.radioEmail.Checked ? "E" : "D") + (this.txtFilter.Tag as QuariTo.AlbeNix.Email.Data.Common.IFilter).Id.ToString();
                Description = this.txtFilter.Text;
            } catch (Exception ex) {
                frmException exception = new frmException(ex);
                exception.ShowDialog();
            }
        }

        /// <summary>
        /// Checks Tag rather than the text, because only a filter chosen through SetData or the
        /// browse dialog sets it. ShowMessage decides whether a failing check is also reported in a
        /// message box.
        /// </summary>
        public override bool ValidateSelection(bool ShowMessage) {
            try {
                if (this.txtFilter.Tag == null) {
                    if (ShowMessage) {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDSENDERTOFILTER_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    return false;
                }
                if ((!this.radioEmail.Checked) && (!this.radioDomain.Checked)) {
                    if (ShowMessage) {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDSENDERTOFILTER_VALIDATION_NOTYPESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    return false;
                }


            } catch (Exception ex) {
                frmException exception = new frmException(ex);
                exception.ShowDialog();
            }
            return true;
        }


        /// <summary>
        /// Rewrites each entry's filter id through TranslateIDs["PP4_FILTERS"] and keeps the type
        /// letter. That key is looked up whenever an entry has a positive id. Entries whose id does
        /// not parse, is zero or less, or is missing from the map are copied unchanged, empty
        /// entries are dropped, and true is returned in every case. Example: "E12||Dx|D5" with map
        /// {12→30} gives "E30|Dx|D5".
        /// </summary>
        public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData) {
            NewData = "";

            string filtersname = "PP4_FILTERS";

            int oldfilterid;
            int newfilterid;

            foreach (string FilterID in OldData.Split("|".ToCharArray())) {
                if (FilterID.Length > 0) {
                    oldfilterid = 0;
                    if ((int.TryParse(FilterID.Substring(1), out oldfilterid)) && (oldfilterid > 0)) {
                        if (TranslateIDs[filtersname].ContainsKey(oldfilterid)) {
                            newfilterid = TranslateIDs[filtersname][oldfilterid];
                            // A separator is added only between kept entries, so the result never
                            // starts or ends with "|".
                            if (NewData.Length > 0) NewData = NewData + "|";
                            NewData = NewData + FilterID.Substring(0, 1) + newfilterid.ToString();
                        } else {
                            if (NewData.Length > 0) NewData = NewData + "|";
                            NewData = NewData + FilterID;
                        }
                    } else {
                        if (NewData.Length > 0) NewData = NewData + "|";
                        NewData = NewData + FilterID;
                    }
                }
            }

            return true;
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the top spacer to half the height minus 40 pixels, using integer division: a height
        /// of 220 gives 110 - 40 = 70.
        /// </summary>
        private void ucActPriMove_Resize(object sender, System.EventArgs e) {
            try {
                this.panelOptionsTop.Height = this.Height / 2 - 40;
            } catch (Exception ex) {
                frmException exception = new frmException(ex);
                exception.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Opens the selector for FilterTypeEnum.AddSenderFilter with the current filter
        /// preselected. On OK both the shown name and the Tag object are replaced; on Cancel the
        /// previous choice stays.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e) {
            using (frmSelectFilter frm = new frmSelectFilter(this._component.Installation, FilterTypeEnum.AddSenderFilter)) {
                frm.FillList(null, this.txtFilter.Tag as QuariTo.AlbeNix.Email.Data.Common.IFilter);
                if (frm.ShowDialog(this) == DialogResult.OK) {
                    this.txtFilter.Text = frm.SelectedFilter.Name;
                    this.txtFilter.Tag = frm.SelectedFilter;
                }
            }
        }

        /// <summary>
        /// Builds the layout from top-docked controls. WinForms docks the control added last first,
        /// so they stack as spacer, label, filter box with its browse button, gap, email option and
        /// domain option, matching the Y positions 0, 16, 31, 51, 55 and 75.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActAddSenderFilter));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.radioDomain = new System.Windows.Forms.RadioButton();
            this.radioEmail = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtFilter = new Xceed.Editors.WinTextBox();
            this.btnFilter = new Xceed.Editors.WinButton();
            this.lblFilter = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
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
            // radioDomain
            // 
            this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDomain.Location = new System.Drawing.Point(0, 75);
            this.radioDomain.Name = "radioDomain";
            this.radioDomain.Size = new System.Drawing.Size(368, 20);
            this.radioDomain.TabIndex = 2;
            this.radioDomain.Text = "add domain";
            // 
            // radioEmail
            // 
            this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioEmail.Location = new System.Drawing.Point(0, 55);
            this.radioEmail.Name = "radioEmail";
            this.radioEmail.Size = new System.Drawing.Size(368, 20);
            this.radioEmail.TabIndex = 1;
            this.radioEmail.Text = "add email";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 4);
            this.panel1.TabIndex = 89;
            // 
            // txtFilter
            // 
            this.txtFilter.Controls.Add(((Control)this.txtFilter.TextBoxArea));
            this.txtFilter.Controls.Add(((Control)this.btnFilter));
            this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilter.DropDownButton = null;
            this.txtFilter.Location = new System.Drawing.Point(0, 31);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(368, 20);
            this.txtFilter.TabIndex = 0;
            // 
            // txtFilter.TextBoxArea
            // 
            this.txtFilter.TextBoxArea.Name = "";
            this.txtFilter.TextBoxArea.ReadOnly = true;
            this.txtFilter.TextBoxArea.TabIndex = 0;
            this.txtFilter.TextBoxArea.TabStop = false;
            this.txtFilter.UIStyle = Xceed.UI.UIStyle.WindowsXP;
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
            // lblFilter
            // 
            this.lblFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFilter.Location = new System.Drawing.Point(0, 16);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(368, 15);
            this.lblFilter.TabIndex = 4;
            this.lblFilter.Text = "filter:";
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(36, 108);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 90;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucActAddSenderFilter
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.radioDomain);
            this.Controls.Add(this.radioEmail);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.panelOptionsTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucActAddSenderFilter";
            this.Size = new System.Drawing.Size(368, 136);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
            this.txtFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
