/*
 * Edits the data string of the custom DSN rule action, with one row per DSN kind and a separate
 * check box that adds an "HTML" flag. Each row holds a check box and a read-only template picker,
 * and all rows are built at construction from a resource list. SetData fills the rows from a
 * stored string such as "HTML|key,id", GetData writes the same format back, and ValidateSelection
 * checks the rows before saving. The chosen template lives in each text box's Tag as the ITemplate
 * object, and GetData reads its Id from there. TranslateData rewrites the template IDs in a stored
 * string without touching the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Text;

using Xceed.Editors;
using Xceed.UI;
using Xceed.Grid;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActCustomDSN : ucBaseRuleDialog
	{
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinCheckBox chkHTML;
        /// <summary>
        /// Scrolling host for the generated rows. Every method finds rows by walking its direct
        /// WinPanel children rather than through fields, so they all depend on the row structure
        /// built in CreateComponents.
        /// </summary>
        private WinPanel panelClient;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private IAction _action;
        /// <summary>
        /// Set only by SetData. BrowseButton_Clicked reads its Installation, so SetData must have
        /// run before the user clicks a browse button.
        /// </summary>
        private IAlbeNixEmailComponent _component;
		
		#region Constructors

		/// <summary>
		/// Creates the rule dialog for the given action
		/// </summary>
		/// <param name="action"></param>
		public ucActCustomDSN(IAction action)
		{
            // Any failure during setup is shown in an exception dialog and swallowed, so the
            // control can still be created with only some of its rows.
            try
            {
                // required by designer
                this.InitializeComponent();
                FontUtils.UpdateFont(this);
                // Restores a saved size for this control; Dispose writes it back with the same
                // assembly.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                this._action = action;
                this.chkHTML.Text = ResourceUtils.GetString("PP4_RULES_FRMCUSTOMDSN_LBLCONVERTTOHTML");
                // Rows must exist before SetData, GetData or ValidateSelection run, since all
                // three look only at what is inside panelClient.
                this.CreateComponents();
            }
            catch(Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
		}
		
		#endregion Constructors

        #region IDispose

        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    // The size is saved only on an explicit dispose, pairing with LoadControlSize
                    // in the constructor.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if( components != null )
                        components.Dispose();
                }
                base.Dispose( disposing );
            }
            catch(Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }

        #endregion IDispose
        
		#region Public Properties

		/// <summary>
		/// The picture boxes are hidden and serve only to carry the caption and category images
		/// from the resources.
		/// </summary>
		public override Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}

		public override Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}

		public override Size MinimumSize
		{
			get
			{
				// Fixed minimum, larger than the designer size of 368 by 308.
				return new Size(450,250);
			}
		}

		#endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Clears every row, then applies the stored string. Items are separated by "|". The item
        /// "HTML" checks chkHTML; any other item is "key,templateId", and key is matched against a
        /// row check box's Tag. For "HTML|k,7" the HTML box is checked and the row tagged "k" gets
        /// template 7, if that template is found.
        /// </summary>
        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            try
            {
                this._component = component;
                this.chkHTML.Checked = false;

                // First pass: reset each row that has both a check box and a template panel.
                // Unchecking fires CheckBox_Changed, which disables the row's label and template
                // panel.
                foreach (Control c in this.panelClient.Controls)
                {
                    if (c is WinPanel)
                    {
                        WinCheckBox chk = null;
                        WinPanel pnl = null;
                        foreach (Control ctrl in c.Controls)
                        {
                            if (ctrl is WinCheckBox)
                                chk = (ctrl as WinCheckBox);
                            else if (ctrl is WinPanel && ctrl.Name.StartsWith("panelDuplicateTemplate"))
                                pnl = (ctrl as WinPanel);
                        }

                        // Rows lacking either part are left alone.
                        if (chk != null && pnl != null)
                        {
                            chk.Checked = false;

                            WinTextBox txt = null;
                            foreach (Control ctrl in pnl.Controls)
                            {
                                if (ctrl is WinTextBox)
                                    txt = (ctrl as WinTextBox);
                                else if (ctrl is WinButton)
                                    (ctrl as WinButton).Enabled = true;
                            }
                            // Clears the shown name and the selected template. GetData and
                            // ValidateSelection both treat a null Tag as no template chosen.
                            txt.Text = "";
                            txt.Tag = null;
                        }
                    }
                }
                
                // An empty string leaves every row cleared and HTML unchecked.
                if (Data.Length > 0)
                {
                    string[] pairs = Data.Split("|".ToCharArray());
                    foreach (string pair in pairs)
                    {
                        if (pair.Equals("HTML"))
                        {
                            this.chkHTML.Checked = true;
                            continue;
                        }
                        
                        // Each non-HTML item is split on commas, and only the first two parts are
                        // used.
                        string[] keyvalue = pair.Split(",".ToCharArray());
                        string key = keyvalue[0];
                        string value = keyvalue[1];

                        foreach (Control c in this.panelClient.Controls)
                        {
                            if (c is WinPanel)
                            {
                                WinCheckBox chk = null;
                                WinPanel pnl = null;
                                foreach (Control ctrl in c.Controls)
                                {
                                    if (ctrl is WinCheckBox)
                                    {
                                        // Only a check box whose Tag equals the key is kept, so
                                        // rows for other keys leave chk null and are skipped.
                                        if (ctrl.Tag.ToString().Equals(key))
                                            chk = (ctrl as WinCheckBox);
                                    }
                                    else if (ctrl is WinPanel && ctrl.Name.StartsWith("panelDuplicateTemplate"))
                                        pnl = (ctrl as WinPanel);
                                }

                                if (chk != null && pnl != null)
                                {
                                    WinTextBox txt = null;
                                    foreach (Control ctrl in pnl.Controls)
                                    {
                                        if (ctrl is WinTextBox)
                                            txt = (ctrl as WinTextBox);
                                    }

                                    // A template table is opened for each matching row and
                                    // disposed in the finally block, even if the lookup throws.
                                    TableTemplate tmplt = new TableTemplate(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration);
                                    try
                                    {
                                        ITemplate found = tmplt.GetTemplateByID(Convert.ToInt32(value));
                                        // An ID with no matching template leaves the row unchecked
                                        // and empty.
                                        if( found != null )
                                        {
                                            chk.Checked = true;
                                            txt.Text = found.Name;
                                            txt.Tag = found;
                                        }
                                    }
                                    finally
                                    {
                                        if (tmplt != null)
                                            tmplt.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
                // Each row was moved to index 0 when created, so the last control is the first
                // row, which is docked topmost. Scrolling it into view returns the list to its
                // top.
                this.panelClient.ScrollControlIntoView(this.panelClient.Controls[this.panelClient.Controls.Count - 1]);
            }
            catch(Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }
  
        /// <summary>
        /// Builds the string that SetData reads: "HTML" first when chkHTML is checked, then
        /// "key,templateId" for each checked row, joined by "|". With HTML checked and row "k"
        /// holding template 7, the result is "HTML|k,7". Unchecked rows add nothing, so with
        /// nothing checked Data stays empty.
        /// </summary>
        public override void GetData(out string Data, out string Description)
        {
            Data = "";
            // Description is never filled here, so callers always receive an empty text.
            Description = "";

            try
            {
                if (this.chkHTML.Checked)
                    Data = "HTML";

                foreach (Control c in this.panelClient.Controls)
                {
                    if (c is WinPanel)
                    {
                        WinCheckBox chk = null;
                        WinPanel pnl = null;
                        foreach (Control ctrl in c.Controls)
                        {
                            if (ctrl is WinCheckBox)
                                chk = (ctrl as WinCheckBox);
                            else if (ctrl is WinPanel && ctrl.Name.StartsWith("panelDuplicateTemplate"))
                                pnl = (ctrl as WinPanel);
                        }

                        if (chk != null && pnl != null && chk.Checked)
                        {             
                            WinTextBox txt = null;
                            foreach (Control ctrl in pnl.Controls)
                            {
                                if (ctrl is WinTextBox)
                                    txt = (ctrl as WinTextBox);
                            }

                            if (txt != null)
                            {
                                if (Data.Length > 0)
                                    Data += "|";
                                // Reads the Id of the template stored in the text box Tag by
                                // SetData or BrowseButton_Clicked. ValidateSelection is what
                                // checks that each checked row has one.
                                Data += chk.Tag.ToString() + "," + (txt.Tag as ITemplate).Id.ToString();
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }
        
        /// <summary>
        /// Returns false when any checked row has no template, or when no row is checked at all.
        /// The HTML box alone does not count as a selection.
        /// </summary>
        public override bool ValidateSelection(bool ShowMessage)
        {
            try
            {
                bool selected = false;

                foreach (Control c in this.panelClient.Controls)
                {
                    if (c is WinPanel)
                    {
                        WinCheckBox chk = null;
                        WinPanel pnl = null;
                        foreach (Control ctrl in c.Controls)
                        {
                            if (ctrl is WinCheckBox)
                                chk = (ctrl as WinCheckBox);
                            else if (ctrl is WinPanel && ctrl.Name.StartsWith("panelDuplicateTemplate"))
                                pnl = (ctrl as WinPanel);
                        }

                        if (chk != null && pnl != null)
                        {
                            WinTextBox txt = null;
                            foreach (Control ctrl in pnl.Controls)
                            {
                                if (ctrl is WinTextBox)
                                    txt = (ctrl as WinTextBox);
                            }

                            if (chk.Checked)
                                selected = true;

                            // This message is shown whatever ShowMessage says; only the
                            // nothing-selected message below depends on that flag.
                            if (chk.Checked && txt.Tag == null)
                            {
                                MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMCUSTOMDSN_VALIDATION_NOTEMPLATESELECTED", chk.Text), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                        }
                    }
                }

                if (!selected)
                {
                    if (ShowMessage)
                        MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMCUSTOMDSN_VALIDATION_NOITEMSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            catch(Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
 
            return true;
        }

        /// <summary>
        /// Remaps template IDs in a stored string using the map under "PP4_TEMPLATES"; that key
        /// must be in TranslateIDs or the indexer throws. An item with a positive ID found in the
        /// map gets the new ID, and an item whose ID is not in the map is kept as is. An item with
        /// no comma, such as "HTML", is kept. Items whose second part is not a positive integer are
        /// dropped, and so are empty items. Example: "HTML|k,5|m,9" with map {5→12} gives
        /// "HTML|k,12|m,9". Always returns true.
        /// </summary>
        public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
        {
            NewData = "";

            string key = "PP4_TEMPLATES";
            foreach (string pair in OldData.Split("|".ToCharArray()))
            {
                if (pair.Length > 0)
                {
                    string[] keyvalue = pair.Split(",".ToCharArray());
                    if (keyvalue.Length > 1)
                    {
                        int id = 0;
                        if (int.TryParse(keyvalue[1], out id) && id > 0)
                        {
                            if (TranslateIDs[key].ContainsKey(id))
                            {
                                if (NewData.Length > 0)
                                    NewData += "|";
                                // Only the ID is replaced; the key part is copied unchanged.
                                NewData += keyvalue[0] + "," + TranslateIDs[key][id].ToString();
                            }
                            else
                            {
                                if (NewData.Length > 0)
                                    NewData += "|";
                                NewData += pair;
                            }
                        }
                    }
                    else
                    {
                        if (NewData.Length > 0)
                            NewData += "|";
                        NewData += pair;
                    }
                }
            }
            
            return true;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds one row per DSN kind. The three resource texts are joined with "|" and split
        /// again, so each may hold several "|"-separated entries. Each entry is "key;label": key
        /// becomes the check box Tag that SetData and GetData match, and label becomes its text.
        /// Empty entries are skipped.
        /// </summary>
        private void CreateComponents()
        {
            string alldsns = ResourceUtils.GetString("PP4_RULES_FRMCUSTOMDSN_DSNLIST_SUCCESS");
            alldsns += "|" + ResourceUtils.GetString("PP4_RULES_FRMCUSTOMDSN_DSNLIST_DELAY");
            alldsns += "|" + ResourceUtils.GetString("PP4_RULES_FRMCUSTOMDSN_DSNLIST_FAIL");
            string[] dsns = alldsns.Split("|".ToCharArray());
            for (int l = 0; l < dsns.Length; l++)
            {
                if (dsns[l].Length > 0)
                {
                    string[] values = dsns[l].Split(";".ToCharArray());
                    string key = values[0];
                    string value = values[1];

                    WinPanel pnlDuplicate = new Xceed.Editors.WinPanel();
                    // Dots are removed from the key only for control names; the check box Tag
                    // keeps the full key.
                    pnlDuplicate.Name = "panelDuplicate" + key.Replace(".", "");
                    // Setting Parent adds the row to panelClient, where it docks to the top at a
                    // height of 58.
                    pnlDuplicate.Parent = this.panelClient;
                    pnlDuplicate.Size = new System.Drawing.Size(100, 58);
                    pnlDuplicate.TabIndex = l;
                    pnlDuplicate.DockPadding.All = 2;
                    pnlDuplicate.Dock = DockStyle.Top;

                    WinCheckBox chkDuplicate = new Xceed.Editors.WinCheckBox();
                    chkDuplicate.FlatStyle = FlatStyle.Flat;
                    chkDuplicate.Name = "chk" + key.Replace(".", "");
                    chkDuplicate.Text = value;
                    chkDuplicate.Tag = key;
                    chkDuplicate.Location = new System.Drawing.Point(0, 0);
                    chkDuplicate.Size = new System.Drawing.Size(pnlDuplicate.Width, 16);
                    chkDuplicate.Dock = DockStyle.Top;
                    chkDuplicate.CheckedChanged += new System.EventHandler(this.CheckBox_Changed);
                    pnlDuplicate.Controls.Add(chkDuplicate);

                    WinPanel pnlLeftDuplicate = new WinPanel();
                    pnlLeftDuplicate.Name = "panelDuplicateLeft" + key.Replace(".", "");
                    pnlLeftDuplicate.Size = new System.Drawing.Size(12, 10);
                    pnlLeftDuplicate.TabIndex = l;
                    pnlLeftDuplicate.Dock = DockStyle.Left;
                    pnlDuplicate.Controls.Add(pnlLeftDuplicate);

                    Label lblDuplicate = new Label();
                    lblDuplicate.Location = new System.Drawing.Point(12, 16);
                    lblDuplicate.Name = "lbl" + key.Replace(".", "");
                    lblDuplicate.Text = ResourceUtils.GetString("PP4_RULES_FRMCUSTOMDSN_LBLTEMPLATE");
                    lblDuplicate.Tag = value;
                    lblDuplicate.Size = new Size(10, 16);
                    lblDuplicate.Dock = DockStyle.Top;
                    // The label and template panel start disabled to match the unchecked box;
                    // CheckBox_Changed toggles them from then on.
                    lblDuplicate.Enabled = false;
                    pnlDuplicate.Controls.Add(lblDuplicate);

                    Xceed.Editors.WinPanel pnlDuplicateTemplate = new Xceed.Editors.WinPanel();
                    pnlDuplicateTemplate.Name = "panelDuplicateTemplate" + key.Replace(".", "");
                    pnlDuplicateTemplate.Size = new System.Drawing.Size(12, 20);
                    pnlDuplicateTemplate.TabIndex = l;
                    pnlDuplicateTemplate.Dock = DockStyle.Fill;
                    pnlDuplicateTemplate.Enabled = false;
                    pnlDuplicate.Controls.Add(pnlDuplicateTemplate);

                    WinButton btnDuplicateTemplate = new Xceed.Editors.WinButton();
                    btnDuplicateTemplate.Name = "btnTemplate" + key.Replace(".", "");
                    btnDuplicateTemplate.Size = new System.Drawing.Size(28, 20);
                    btnDuplicateTemplate.TabIndex = l;
                    btnDuplicateTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");
                    btnDuplicateTemplate.Dock = DockStyle.Right;

                    WinTextBox txtDuplicateTemplate = new Xceed.Editors.WinTextBox();
                    txtDuplicateTemplate.Name = "txtTemplate" + key.Replace(".", "");
                    txtDuplicateTemplate.Size = new System.Drawing.Size(10, 20);
                    txtDuplicateTemplate.TabIndex = l;
                    txtDuplicateTemplate.Dock = DockStyle.Fill;
                    txtDuplicateTemplate.TextBoxArea.ReadOnly = true;

                    // The browse button sits inside the text box, which is how
                    // BrowseButton_Clicked finds the text box as its Parent.
                    txtDuplicateTemplate.Controls.Add(btnDuplicateTemplate);
                    btnDuplicateTemplate.Click += new System.EventHandler(this.BrowseButton_Clicked);
                    pnlDuplicateTemplate.Controls.Add(txtDuplicateTemplate);
                    btnDuplicateTemplate.Tag = txtDuplicateTemplate;

                    // These BringToFront calls set the z-order that docking follows inside the
                    // row. Moving pnlDuplicate to index 0 of panelClient leaves the first row last
                    // in its Controls, as SetData relies on when it scrolls.
                    txtDuplicateTemplate.BringToFront();
                    chkDuplicate.BringToFront();
                    pnlLeftDuplicate.BringToFront();
                    lblDuplicate.BringToFront();
                    pnlDuplicateTemplate.BringToFront();
                    pnlDuplicate.BringToFront();
                    pnlDuplicate.Show();
                }
            }
            this.panelClient.AutoScrollPosition = new Point(0, 0);
        }

        #region Events

        /// <summary>
        /// Opens the auto-reply template picker with the row's current template preselected. On OK
        /// the name is shown and the ITemplate is stored in Tag for GetData; any other result
        /// leaves the row unchanged. Needs _component, which SetData sets.
        /// </summary>
        private void BrowseButton_Clicked(object sender, EventArgs e)
        {
            WinTextBox txt = (WinTextBox)(sender as Control).Parent;
            if (txt != null)
            {
                using (frmSelectTemplate frmTemplates = new frmSelectTemplate(this._component.Installation, TemplateTypeEnum.AutoReply))
                {
                    // The wait cursor is shown only while the list loads, not while the dialog is
                    // open.
                    using (new QuariTo.Common.SleepCursor(this.FindForm()))
                        frmTemplates.FillList(null, (ITemplate)txt.Tag);
                    
                    if (frmTemplates.ShowDialog(base.FindForm()) == DialogResult.OK)
                    {
                        txt.Text = frmTemplates.SelectedTemplate.Name;
                        txt.Tag = frmTemplates.SelectedTemplate;
                    }
                }
            }
        }

        /// <summary>
        /// Makes every other control in the check box's row follow its checked state. This drives
        /// the spacer, the label and the template panel, and through the panel the text box and
        /// browse button.
        /// </summary>
        private void CheckBox_Changed(object sender, EventArgs e)
        {
            if ((sender as WinCheckBox).Parent is WinPanel)
            {
                WinPanel pnl = ((sender as WinCheckBox).Parent as WinPanel);
                foreach (Control c in pnl.Controls)
                {
                    if (!(c is WinCheckBox))
                        c.Enabled = (sender as WinCheckBox).Checked;
                }
            }
        }
        
        #endregion Events

        #endregion Private Methods
        
        #region Designer generated code
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActCustomDSN));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.chkHTML = new Xceed.Editors.WinCheckBox();
            this.panelClient = new Xceed.Editors.WinPanel();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(236, 292);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(204, 288);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(16, 24);
            this.picCaption.TabIndex = 26;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // chkHTML
            // 
            this.chkHTML.Checked = false;
            this.chkHTML.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkHTML.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkHTML.Location = new System.Drawing.Point(0, 284);
            this.chkHTML.Name = "chkHTML";
            this.chkHTML.Size = new System.Drawing.Size(368, 24);
            this.chkHTML.TabIndex = 28;
            this.chkHTML.Text = "convert to html";
            this.chkHTML.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // panelClient
            // 
            this.panelClient.AutoScroll = true;
            this.panelClient.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.DockPadding.All = 2;
            this.panelClient.Location = new System.Drawing.Point(0, 0);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(368, 284);
            this.panelClient.TabIndex = 29;
            this.panelClient.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // ucActCustomDSN
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.chkHTML);
            this.Controls.Add(this.picCategory);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucActCustomDSN";
            this.Size = new System.Drawing.Size(368, 308);
            this.ResumeLayout(false);

        }
		#endregion Component Designer generated code

		#endregion Designer generated code
	}
}
