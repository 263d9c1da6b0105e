/*
 * Edits the settings of a rule action that sends a blind copy of a message. It converts a stored
 * string into checkbox and textbox state and back again. The string is a list of items separated
 * by '|', each starting with one letter: E for an address, S and R for the two manager targets, F
 * for a filter id, and T and A for the two options. SetData parses that string and GetData writes
 * it. ValidateSelection checks the choices, and TranslateData remaps filter ids in a stored
 * string. SetData has to run before the browse buttons are used, because it stores the _component
 * that they and the filter lookup read.
 */
#pragma warning disable CS0618
using System;
using System.Windows.Forms;
using Xceed.Editors;
using System.Collections.Generic;
using System.Text;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// 'Send BCC' Rule Action control.
    /// </summary>
    public class ucActSendBCC : ucBaseRuleDialog
    {
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.PictureBox picCategory;
        private Panel panelOptionsTop;
        private Panel panelEmail;
        private Panel panelFilter;
        private Panel panel2;
        private WinTextBox txtEmail;
        private WinButton btnEmail;
        private WinTextBox txtFilter;
        private WinButton btnFilter;
        private WinCheckBox chkEmail;
        private WinPanel winPanel1;
        private WinCheckBox chkSenderMan;
        private WinCheckBox chkRecipientMan;
        private WinCheckBox chkFilter;
        private WinPanel winPanel2;
        private Label lblOptions;
        private WinCheckBox chkTNEF;
        private WinCheckBox chkStripAttach;

        /// <summary>
        /// The action passed to the constructor.
        /// </summary>
        private IAction _action;
        /// <summary>
        /// Set by SetData. The F case of SetData, btnEmail_Click and btnFilter_Click use it to
        /// reach the installation, so those paths fail if SetData has not run.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        /// <summary>
        /// Initializes a new instance of the <see cref="ucActSendBCC"/> class.
        /// </summary>
        /// <param name="action">The action.</param>
        public ucActSendBCC(IAction action)
            : base()
        {
            // Any failure here is shown in frmException and the control is still created, possibly
            // without its captions set.
            try
            {

                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Restores a size saved earlier for this control; Dispose saves it again with
                // SaveControlSize.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                _action = action;

                // Replaces the designer's placeholder captions with localized text.
                chkSenderMan.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_CHKSENDTOSENDERMAN");
                chkRecipientMan.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_CHKSENDTORECIPIENTMAN");
                chkEmail.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_CHKSENDTOEMAIL");
                chkFilter.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_CHKSENDTOFILTER");
                lblOptions.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_LBLOPTIONS");
                chkTNEF.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_CHKCONVERTTNEF");
                chkStripAttach.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_CHKSTRIPATTACHMENTS");
                btnEmail.Text = ResourceUtils.GetString("BTN_BROWSE");
                btnFilter.Text = ResourceUtils.GetString("BTN_BROWSE");
                
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {

                if (disposing)
                {
                    // Saves the current size before the components are released, so the
                    // LoadControlSize call in the constructor can restore it next time.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);

            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }

        }

        /// <summary>
        /// Gets the image to display in the dialog caption.
        /// </summary>
        /// <value></value>
        public override System.Drawing.Image CaptionImage
        {
            get { return this.picCaption.Image; }
        }

        /// <summary>
        /// Gets the image to display in the dialog category.
        /// </summary>
        /// <value></value>
        public override System.Drawing.Image CategoryImage
        {
            get { return this.picCategory.Image; }
        }

        /// <summary>
        /// Gets the minimum size of the control.
        /// </summary>
        /// <value>The minimum size of the control.</value>
        public override System.Drawing.Size MinimumSize
        {
            get
            {
                // The minimum size is fixed and does not depend on the layout.
                return new System.Drawing.Size(450, 320);
            }
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="Data">The data.</param>
        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            try
            {

                _component = component;

                // Every control is reset first, so settings from an earlier call do not carry over
                // and an empty Data leaves everything unchecked. A null Data throws at
                // Data.Length, and that exception is shown by the catch block.
                chkEmail.Checked = false;
                txtEmail.Text = "";

                chkSenderMan.Checked = false;
                chkRecipientMan.Checked = false;

                chkFilter.Checked = false;
                txtFilter.Tag = null;
                txtFilter.Text = "";

                chkTNEF.Checked = false;
                chkStripAttach.Checked = false;

                if (Data.Length > 0)
                {
                    // For example, "T|S|F12" splits into "T", "S" and "F12". That checks TNEF and
                    // sender manager, then loads filter 12.
                    string[] dataElements = Data.Split("|".ToCharArray());

                    foreach (string dataElement in dataElements)
                    {
                        // Empty items, such as those from "||", are skipped. Only the first
                        // character picks the case, and letters with no case are ignored.
                        if (dataElement.Length > 0)
                        {
                            switch (dataElement.Substring(0, 1))
                            {
                                case "E":
                                    chkEmail.Checked = true;
                                    // Everything after the prefix is kept as the address text.
                                    txtEmail.Text = dataElement.Substring(1);
                                    break;

                                case "S":
                                    chkSenderMan.Checked = true;
                                    break;

                                case "R":
                                    chkRecipientMan.Checked = true;
                                    break;

                                case "F":
                                    chkFilter.Checked = true;
                                    // The id after F goes through Convert.ToInt32. Text that is
                                    // not a number throws, and the catch block then ends parsing,
                                    // so later items are not applied. If no filter has that id,
                                    // the box stays checked with a null Tag, and ValidateSelection
                                    // rejects that until a filter is picked.
                                    using (TableFilter filterData = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                                    {
                                        IFilter filter = filterData.GetFilterByID(Convert.ToInt32(dataElement.Substring(1)));
                                        if (filter != null)
                                        {
                                            this.txtFilter.Text = filter.Name;
                                            this.txtFilter.Tag = filter;
                                        }
                                    }
                                    break;

                                case "T":
                                    chkTNEF.Checked = true;
                                    break;

                                case "A":
                                    chkStripAttach.Checked = true;
                                    break;
                            }
                        }
                    }
                }
                    
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="Data">The data.</param>
        /// <param name="Description">The description.</param>
        public override void GetData(out string Data, out string Description)
        {
            // Both outputs are assigned before the try block, so they are always set even when an
            // exception is caught.
            Data = "";
            Description = "";

            try
            {

                // Items are written in the fixed order T, A, E, S, R, F, whatever order SetData
                // read them in. A '|' is added only when Data already has content. For example,
                // TNEF plus sender manager gives "T|S".
                if (chkTNEF.Checked)
                {
                    if (Data.Length > 0)
                    {
                        Data += "|";
                    }
                    Data += "T";
                }

                if (chkStripAttach.Checked)
                {
                    if (Data.Length > 0)
                    {
                        Data += "|";
                    }
                    Data += "A";
                }

                // Only the targets (E, S, R, F) add to Description, joined with ','. The T and A
                // options appear only in Data.
                if (chkEmail.Checked)
                {
                    if (Data.Length > 0)
                    {
                        Data += "|";
                    }
                    Data += "E" + txtEmail.Text;

                    if (Description.Length > 0)
                    {
                        Description += ",";
                    }
                    Description += txtEmail.Text;
                }

                if (chkSenderMan.Checked)
                {
                    if (Data.Length > 0)
                    {
                        Data += "|";
                    }
                    Data += "S";

                    if (Description.Length > 0)
                    {
                        Description += ",";
                    }
                    Description += ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_DESCRIPTION_SENDERMANAGER");
                }

                if (chkRecipientMan.Checked)
                {
                    if (Data.Length > 0)
                    {
                        Data += "|";
                    }
                    Data += "R";

                    if (Description.Length > 0)
                    {
                        Description += ",";
                    }
                    Description += ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_DESCRIPTION_RECIPIENTMANAGER");
                }

                if (chkFilter.Checked)
                {
                    if (Data.Length > 0)
                    {
                        Data += "|";
                    }
                    // Reads the id from the IFilter stored in Tag. ValidateSelection requires that
                    // Tag when the filter box is checked.
                    Data += "F" + (txtFilter.Tag as IFilter).Id;
                    if (Description.Length > 0)
                    {
                        Description += ",";
                    }
                    // The localized description text is formatted with the filter name shown in
                    // the textbox.
                    Description += ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_DESCRIPTION_FILTER", this.txtFilter.Text);
                }
                

            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Validates the selections.
        /// </summary>
        /// <param name="ShowMessage">if set to <c>true</c> [show message].</param>
        /// <returns></returns>
        public override bool ValidateSelection(bool ShowMessage)
        {
            try
            {
                // At least one of the four targets must be checked. TNEF or strip attachments
                // alone does not count.
                if (!chkEmail.Checked && !chkSenderMan.Checked && !chkRecipientMan.Checked && !chkFilter.Checked)
                {
                    if (ShowMessage)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_VALIDATION_NOITEMSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                else
                {
                    // The checks run in order and the first failure returns false. A message is
                    // shown only when ShowMessage is true.
                    if (chkEmail.Checked && txtEmail.Text.Length == 0)
                    {
                        if (ShowMessage)
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_VALIDATION_NOEMAILSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                    else
                    {
                        if (chkFilter.Checked && txtFilter.Tag == null)
                        {
                            if (ShowMessage)
                            {
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_VALIDATION_NOFILTERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                        else
                        {
                            if (chkEmail.Checked)
                            {
                                // This only requires an '@' and a '.' somewhere in the text. When
                                // it fails, the user is asked Yes/No and Yes accepts the text.
                                // With ShowMessage false, such text passes.
                                if (txtEmail.Text.IndexOf("@") == -1 || txtEmail.Text.IndexOf(".") == -1)
                                {
                                    if (ShowMessage)
                                    {
                                        if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDBCC_VALIDATION_INVALIDEMAIL", this.txtEmail.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // After an exception is shown, control falls through to return true.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Translates the data.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="TranslateIDs">The translate i ds.</param>
        /// <param name="OldData">The old data.</param>
        /// <param name="NewData">The new data.</param>
        /// <returns></returns>
        public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
        {
            // Rebuilds OldData item by item and drops empty items. Only an F item whose positive
            // numeric id is a key in the PP4_FILTERS map is rewritten; every other item is copied
            // unchanged. For example, "T|F12" with 12 mapped to 40 gives "T|F40".
            NewData = "";

            string tableName = "PP4_FILTERS";

            foreach (string item in OldData.Split("|".ToCharArray()))
            {
                if (item.Length > 0)
                {
                    int id = 0;
                    // A bare letter such as "T" leaves an empty suffix, so TryParse fails and the
                    // item is copied as it is.
                    if (int.TryParse(item.Substring(1), out id))
                    {
                        if (item.StartsWith("F") && id > 0)
                        {
                            // TranslateIDs must contain the "PP4_FILTERS" key. There is no try
                            // block in this method, so a missing key throws KeyNotFoundException
                            // to the caller.
                            if (TranslateIDs[tableName].ContainsKey(id))
                            {
                                if (NewData.Length > 0)
                                {
                                    NewData += "|";
                                }
                                // Keeps the prefix letter and replaces only the number.
                                NewData += item.Substring(0, 1) + TranslateIDs[tableName][id].ToString();
                            }
                            else
                            {
                                if (NewData.Length > 0)
                                {
                                    NewData += "|";
                                }
                                NewData += item;
                            }
                        }
                        else
                        {
                            if (NewData.Length > 0)
                            {
                                NewData += "|";
                            }
                            NewData += item;
                        }
                    }
                    else
                    {
                        if (NewData.Length > 0)
                        {
                            NewData += "|";
                        }
                        NewData += item;
                    }
                }
            }

            // Always returns true, whether or not any id was mapped.
            return true;
        }

        private void ucActPriMove_Resize(object sender, EventArgs e)
        {
            try
            {
                
                // The top spacer grows with the control and pushes the checkboxes down. A height
                // of 268 gives 134 - 95 = 39, and 320 gives 160 - 95 = 65.
                panelOptionsTop.Height = (this.Height / 2) - 95;
                
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            try
            {


                // Finds the users component by its assembly file name. If it is absent, an
                // exception is raised and shown in the catch block below.
                IAlbeNixEmailComponent users = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
                if (users == null)
                {
                    throw new Exception("Users component not found");
                }

                using (frmSelectUser frm = new frmSelectUser(users, true))
                {
                    // The picker's list is filled before it is shown.
                    frm.FillList(true);
                    if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // The picked addresses replace the whole textbox text; they are not
                        // appended.
                        this.txtEmail.Text = frm.SelectedAddresses;
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // The address row is usable only while its checkbox is checked. The designer starts it
            // disabled, and the Checked changes made in SetData also trigger this handler.
            this.panelEmail.Enabled = chkEmail.Checked;
        }

        private void chkFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the filter row, whose textbox is read-only so that a filter can only
            // be set through the browse button.
            this.panelFilter.Enabled = chkFilter.Checked;
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            using (frmSelectFilter frm = new frmSelectFilter(this._component.Installation, FilterTypeEnum.FiltersAndGroups))
            {
                // The selector opens with the currently stored filter, if any, passed in.
                frm.FillList(null, txtFilter.Tag as IFilter);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFilter.Text = frm.SelectedFilter.Name;
                    // Both the display name and the IFilter are stored: GetData takes the id from
                    // Tag, and ValidateSelection tests Tag for null.
                    this.txtFilter.Tag = frm.SelectedFilter;
                }

            }
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActSendBCC));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.txtEmail = new Xceed.Editors.WinTextBox();
            this.btnEmail = new Xceed.Editors.WinButton();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.txtFilter = new Xceed.Editors.WinTextBox();
            this.btnFilter = new Xceed.Editors.WinButton();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkEmail = new Xceed.Editors.WinCheckBox();
            this.chkSenderMan = new Xceed.Editors.WinCheckBox();
            this.chkRecipientMan = new Xceed.Editors.WinCheckBox();
            this.chkFilter = new Xceed.Editors.WinCheckBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.chkTNEF = new Xceed.Editors.WinCheckBox();
            this.chkStripAttach = new Xceed.Editors.WinCheckBox();
            this.panelEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
            this.txtEmail.SuspendLayout();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
            this.txtFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(32, 220);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 220);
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
            this.panelOptionsTop.Size = new System.Drawing.Size(528, 16);
            this.panelOptionsTop.TabIndex = 25;
            // 
            // panelEmail
            // 
            this.panelEmail.Controls.Add(this.txtEmail);
            this.panelEmail.Controls.Add(this.winPanel1);
            this.panelEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEmail.Enabled = false;
            this.panelEmail.Location = new System.Drawing.Point(0, 76);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(528, 20);
            this.panelEmail.TabIndex = 3;
            // 
            // txtEmail
            // 
            this.txtEmail.Controls.Add(this.txtEmail.TextBoxArea);
            this.txtEmail.Controls.Add(this.btnEmail);
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEmail.DropDownButton = null;
            this.txtEmail.Location = new System.Drawing.Point(16, 0);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(512, 20);
            this.txtEmail.TabIndex = 83;
            this.txtEmail.TextBoxArea.Name = "";
            this.txtEmail.TextBoxArea.SelectOnFocus = true;
            this.txtEmail.TextBoxArea.TabIndex = 0;
            this.txtEmail.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnEmail
            // 
            this.btnEmail.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnEmail.Location = new System.Drawing.Point(486, 0);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(24, 18);
            this.btnEmail.TabIndex = 1;
            this.btnEmail.Text = "...";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // winPanel1
            // 
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(16, 20);
            this.winPanel1.TabIndex = 84;
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.txtFilter);
            this.panelFilter.Controls.Add(this.winPanel2);
            this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilter.Enabled = false;
            this.panelFilter.Location = new System.Drawing.Point(0, 116);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(528, 20);
            this.panelFilter.TabIndex = 5;
            // 
            // txtFilter
            // 
            this.txtFilter.Controls.Add(this.txtFilter.TextBoxArea);
            this.txtFilter.Controls.Add(this.btnFilter);
            this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilter.DropDownButton = null;
            this.txtFilter.Location = new System.Drawing.Point(16, 0);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(512, 20);
            this.txtFilter.TabIndex = 84;
            this.txtFilter.TextBoxArea.Name = "";
            this.txtFilter.TextBoxArea.ReadOnly = true;
            this.txtFilter.TextBoxArea.SelectOnFocus = true;
            this.txtFilter.TextBoxArea.TabIndex = 0;
            this.txtFilter.TextBoxArea.TabStop = false;
            this.txtFilter.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnFilter
            // 
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter.Location = new System.Drawing.Point(486, 0);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(24, 18);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.Text = "...";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel2.Location = new System.Drawing.Point(0, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(16, 20);
            this.winPanel2.TabIndex = 85;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 136);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(528, 8);
            this.panel2.TabIndex = 36;
            // 
            // chkEmail
            // 
            this.chkEmail.Checked = false;
            this.chkEmail.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEmail.Location = new System.Drawing.Point(0, 56);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(528, 20);
            this.chkEmail.TabIndex = 2;
            this.chkEmail.Text = "email";
            this.chkEmail.UIStyle = Xceed.UI.UIStyle.System;
            this.chkEmail.CheckedChanged += new System.EventHandler(this.chkEmail_CheckedChanged);
            // 
            // chkSenderMan
            // 
            this.chkSenderMan.Checked = false;
            this.chkSenderMan.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSenderMan.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSenderMan.Location = new System.Drawing.Point(0, 16);
            this.chkSenderMan.Name = "chkSenderMan";
            this.chkSenderMan.Size = new System.Drawing.Size(528, 20);
            this.chkSenderMan.TabIndex = 0;
            this.chkSenderMan.Text = "sender manager";
            this.chkSenderMan.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // chkRecipientMan
            // 
            this.chkRecipientMan.Checked = false;
            this.chkRecipientMan.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkRecipientMan.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkRecipientMan.Location = new System.Drawing.Point(0, 36);
            this.chkRecipientMan.Name = "chkRecipientMan";
            this.chkRecipientMan.Size = new System.Drawing.Size(528, 20);
            this.chkRecipientMan.TabIndex = 1;
            this.chkRecipientMan.Text = "recipient manager";
            this.chkRecipientMan.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // chkFilter
            // 
            this.chkFilter.Checked = false;
            this.chkFilter.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFilter.Location = new System.Drawing.Point(0, 96);
            this.chkFilter.Name = "chkFilter";
            this.chkFilter.Size = new System.Drawing.Size(528, 20);
            this.chkFilter.TabIndex = 4;
            this.chkFilter.Text = "filter";
            this.chkFilter.UIStyle = Xceed.UI.UIStyle.System;
            this.chkFilter.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // lblOptions
            // 
            this.lblOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOptions.Location = new System.Drawing.Point(0, 144);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(528, 16);
            this.lblOptions.TabIndex = 6;
            this.lblOptions.Text = "options";
            // 
            // chkTNEF
            // 
            this.chkTNEF.Checked = false;
            this.chkTNEF.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkTNEF.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkTNEF.Location = new System.Drawing.Point(0, 160);
            this.chkTNEF.Name = "chkTNEF";
            this.chkTNEF.Size = new System.Drawing.Size(528, 20);
            this.chkTNEF.TabIndex = 7;
            this.chkTNEF.Text = "convert tnef";
            this.chkTNEF.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // chkStripAttach
            // 
            this.chkStripAttach.Checked = false;
            this.chkStripAttach.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkStripAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkStripAttach.Location = new System.Drawing.Point(0, 180);
            this.chkStripAttach.Name = "chkStripAttach";
            this.chkStripAttach.Size = new System.Drawing.Size(528, 20);
            this.chkStripAttach.TabIndex = 8;
            this.chkStripAttach.Text = "strip attach";
            this.chkStripAttach.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // ucActSendBCC
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.chkStripAttach);
            this.Controls.Add(this.chkTNEF);
            this.Controls.Add(this.lblOptions);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.chkFilter);
            this.Controls.Add(this.panelEmail);
            this.Controls.Add(this.chkEmail);
            this.Controls.Add(this.chkRecipientMan);
            this.Controls.Add(this.chkSenderMan);
            this.Controls.Add(this.panelOptionsTop);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucActSendBCC";
            this.Size = new System.Drawing.Size(528, 268);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            this.panelEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
            this.txtEmail.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
            this.txtFilter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
