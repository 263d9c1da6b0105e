/*
 * Edits one mail rule action that adds either a disclaimer or a signature template, optionally
 * limited by a subject code. The host loads a stored settings string with SetData, checks
 * completeness with ValidateSelection and writes it back with GetData. TranslateData remaps
 * template ids in such a string without touching any control. Each chosen template is held as an
 * ITemplate in a read-only text box's Tag, with only its name in Text, and GetData and
 * ValidateSelection test those Tags. Event handlers keep the enabled state of dependent panels in
 * step with the mode radios, the position combo and the checkboxes. Most entry points catch
 * exceptions and show them in frmException instead of passing them on.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Xceed.Editors;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Rule dialog for one "add disclaimer or signature" action. It turns the controls into a
    /// '|'-separated settings string and reads it back. Each token is one tag letter followed by
    /// its payload, for example "D12|P2|O7|F1|Ainfo.txt|Uabc".
    /// </summary>
    public class ucActAddDisclaimer : ucBaseRuleDialog
    {
        private System.ComponentModel.Container components = null;
        private PictureBox picCaption;
        private PictureBox picCategory;
        /// <summary>
        /// Holds the disclaimer template for the D token: Tag carries the ITemplate and Text only
        /// its name. The text area is read-only, so only btnTemplate or SetData changes it.
        /// </summary>
        private WinTextBox txtTemplate;
        private WinButton btnTemplate;
        private Label lblTemplate;
        private WinPanel winPanelDisclaimer;
        private WinPanel winPanelPosition;
        private WinPanel winPanelPositionSep1;
        private Label lblPosition;
        private WinComboBox comboPosition;
        private WinButton btnPosition;
        private WinPanel winPanelTemplate;
        /// <summary>
        /// Checked state becomes the C token. Only available when the position is not attach.
        /// </summary>
        private WinCheckBox chkPlaceAboveOriginalMessage;
        /// <summary>
        /// Checked state becomes the M token. Only available when the position is not attach.
        /// </summary>
        private WinCheckBox chkAvoidMultiple;
        /// <summary>
        /// Turns on the O token; the template itself is taken from txtDontAdd.Tag.
        /// </summary>
        private WinCheckBox chkDontAdd;
        private WinPanel winPanelOnlyAddLeft;
        /// <summary>
        /// Tag holds the template written as the O token; its browse button is a child control, so
        /// it is unreachable while this box is disabled.
        /// </summary>
        private WinTextBox txtDontAdd;
        private WinButton btnDontAdd;
        private WinPanel panelAttach;
        /// <summary>
        /// Free text written as the A token in attach mode only; it is not trimmed before saving.
        /// </summary>
        private WinTextBox txtFilename;
        private Label lblFilename;
        private WinPanel winPanelFormatSep1;
        private WinPanel winPanelFormat;
        private WinComboBox comboFormat;
        private WinButton btnFormat;
        private Label lblFormat;
        private WinPanel panelDontAdd;
        private QuariTo.AlbeNix.Email.Data.Common.IAction _action;
        /// <summary>
        /// Set by SetData and read by every template lookup and picker for its Installation, so
        /// SetData must run before any browse button is clicked.
        /// </summary>
        private IAlbeNixEmailComponent _component;
        /// <summary>
        /// Selects disclaimer mode (D token); radioStationary selects signature mode (T token).
        /// Both sit in the same group box, so checking one unchecks the other.
        /// </summary>
        private System.Windows.Forms.RadioButton radioDisclaimer;
        private System.Windows.Forms.Panel panelDisclaimerEx;
        private System.Windows.Forms.Panel panelSignatureLeft;
        private System.Windows.Forms.RadioButton radioStationary;
        private System.Windows.Forms.Panel panelStationaryEx2;
        /// <summary>
        /// Tag holds the signature template written as the T token.
        /// </summary>
        private WinTextBox txtStationary;
        private WinButton btnStationary;
        /// <summary>
        /// Turns on the N token; the template comes from txtDontAddStationary.Tag.
        /// </summary>
        private WinCheckBox chkDontAddStationary;
        private WinPanel winPanelStationary;
        private WinTextBox txtDontAddStationary;
        private WinButton btnDontAddStationary;
        private WinPanel winPanelStationaryLeft;
        private Label lblStationary;
        private Panel panelTemplateLeft;
        private WinPanel panelSubjectCode;
        /// <summary>
        /// Payload of the U token when radioSubjectCode is chosen.
        /// </summary>
        private WinTextBox txtSubjectCode;
        private WinPanel panelSubjectCodeLeft;
        private WinPanel panelNotSubjectCode;
        /// <summary>
        /// Payload of the J token when radioNotSubjectCode is chosen.
        /// </summary>
        private WinTextBox txtNotSubjectCode;
        private WinPanel panelNotSubjectCodeLeft;
        private WinPanel winPanelLine1;
        private GroupBox groupSubjectCodeEx;
        private RadioButton radioNotSubjectCode;
        private RadioButton radioSubjectCode;
        private GroupBox groupDisclaimerSignatureEx2;
        private Panel panelOptionsTop;
        private WinPanel winPanelSubjectCode;
        private Panel panelSubejctCodeLeft;
        /// <summary>
        /// Master switch for the U or J token; the radios below it decide which one is written.
        /// </summary>
        private WinCheckBox chkUseSubjectCode;
        /// <summary>
        /// Checked state becomes the L token in signature mode.
        /// </summary>
        private WinCheckBox chkAvoidMultipleStationary;

        /// <summary>
        /// Builds the controls and fills in localized texts. The combo items are added here, so
        /// their order fixes the indexes that are stored as the P and F tokens.
        /// </summary>
        public ucActAddDisclaimer(IAction action)
        {
            try{ 
                InitializeComponent();
                // Restores a size stored per assembly; Dispose writes it back with SaveControlSize
                // for the same assembly.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                _action = action;

                // translate
                this.groupDisclaimerSignatureEx2.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_GROUPDISCLAIMER");
                this.radioDisclaimer.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_RADIODISCLAIMER");
                this.radioStationary.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_RADIOSTATIONARY");
                
                this.lblTemplate.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_LBLTEMPLATE");
                this.btnTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");
                
                this.chkPlaceAboveOriginalMessage.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_CHKPLACEABOVEORIGINAL");
                this.chkAvoidMultiple.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_CHKAVOIDMULTIPLE");
                this.lblPosition.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_LBLPOSITION");

                // Adding order makes prepend 0, append 1 and attach 2. GetData, ValidateSelection
                // and comboPosition_SelectedIndexChanged all test for index 2, and saved strings
                // hold these numbers, so reordering changes what existing rules mean.
                comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_COMBO_PREPEND"));
                comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_COMBO_APPEND"));
                comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_COMBO_ATTACH"));

                this.lblFormat.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_LBLFORMAT");										
                // Plain text is index 0 and HTML is index 1, and the F token stores this index.
                // Keep the order stable.
                comboFormat.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_COMBO_PLAIN"));
                comboFormat.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_COMBO_HTML"));
				
                this.lblFilename.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_LBLFILENAME");

                // Default attachment name. SetData sets it again, so a string without an A token
                // still shows a name.
                this.txtFilename.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_DEFAULTFILENAME");
	
                this.chkDontAdd.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_LBLDONTADD");
                this.btnDontAdd.Text = ResourceUtils.GetString("BTN_BROWSE");

                this.lblStationary.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_LBLSTATIONARY");
                this.btnStationary.Text = ResourceUtils.GetString("BTN_BROWSE");

                this.chkAvoidMultipleStationary.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_CHKONLYADDSTATIONARYONCE");

                this.chkDontAddStationary.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_LBLDONTADDSTATIONARY");
                this.btnDontAddStationary.Text = ResourceUtils.GetString("BTN_BROWSE");

                this.groupSubjectCodeEx.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_GROUPSUBJECTCODE");
                this.chkUseSubjectCode.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_CHKUSESUBJECTCODE");					
                this.radioSubjectCode.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_RADIOSUBJECTCODE");
                this.radioNotSubjectCode.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_RADIOSUBJECTCODENOT");					

                // Called after every text has been assigned, on the whole control tree starting at
                // this control.
                FontUtils.UpdateFont(this);
            }catch(Exception ex){
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The control size is saved while the child controls still exist, before the
            // components are released.
            try{
                // When disposing is false, the size is not saved and the container is left alone,
                // but base.Dispose still runs.
                if( disposing )
                {
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if(components != null)
                    {
                        components.Dispose();
                    }   
                }
                base.Dispose( disposing );
            } catch (Exception ex) {
                frmException frm = new frmException(ex);
                frm.ShowDialog();				
            }
        }

        /// <summary>
        /// The caption and category images come from hidden picture boxes loaded from resources;
        /// the boxes serve only as image holders.
        /// </summary>
        public override Image CaptionImage
        {
            get{
                return picCaption.Image;
            }
        }

        public override Image CategoryImage
        {
            get{
                return picCategory.Image;
            }
        }

        /// <summary>
        /// Fixed lower bound for the host dialog, larger than the designer size of 500x561.
        /// </summary>
        public override Size MinimumSize
        {
            get{ return new System.Drawing.Size(540, 580); }
        }

        /// <summary>
        /// Loads a settings string produced by GetData. Every control is reset to its default
        /// first, so any token missing from the string leaves that default in place. An empty
        /// string gives a disclaimer appended at the end with no options. Any exception is shown in
        /// a dialog and not rethrown.
        /// </summary>
        public override void SetData(IAlbeNixEmailComponent component,string Data)
        {
            // The reset block below runs on every call, so reusing the control for another rule
            // does not carry over the previous rule's templates or flags.
            try{
                _component = component;
				
                // Text and Tag are cleared together, because validation and saving look at Tag and
                // the user sees Text.
                this.txtTemplate.Text = "";
                this.txtTemplate.Tag = null;
                // Default position is append (index 1). It is set before parsing so a P token can
                // override it.
                comboPosition.SelectedIndex = 1;
                // Plain text, index 0, is the default format. If the position was attach and is
                // now reset to append, the position change handler re-enables M and C.
                comboFormat.SelectedIndex = 0;
                this.txtFilename.Text = ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_DEFAULTFILENAME");
                chkAvoidMultiple.Checked = false;
                chkAvoidMultipleStationary.Checked = false;
                chkPlaceAboveOriginalMessage.Checked = false;
                this.txtStationary.Text = "";
                this.txtStationary.Tag = null;
                this.chkDontAdd.Checked = false;
                this.txtDontAdd.Text = "";
                this.txtDontAdd.Tag = null;
                this.chkDontAddStationary.Checked = false;
                this.txtDontAddStationary.Text = "";
                this.txtDontAddStationary.Tag = null;
                // The disclaimer mode is the default. A T token switches to signature mode, and a
                // D token switches back. If both appear, the later token wins.
                radioDisclaimer.Checked = true;
                // Unchecking disables the subject code panel through its handler. Both radios are
                // then unchecked, unlike the designer default. Until a U or J token checks one,
                // GetData writes no subject token and ValidateSelection skips the subject checks.
                chkUseSubjectCode.Checked = false;
                radioSubjectCode.Checked = false;
                radioNotSubjectCode.Checked = false;
                txtSubjectCode.Text = "";
                txtNotSubjectCode.Text = "";

                // Empty tokens, for example from "||", are skipped. A token's payload is
                // everything after its first character.
                if(Data.Length > 0){
                    // A null Data throws at the Length test above, and the exception is shown like
                    // any other. Splitting first means no payload can contain a '|'.
                    string[] strTemp = Data.Split("|".ToCharArray());
                    foreach (string s in strTemp){
                        if(s.Length > 0){
                            // The switch compares the first character case-sensitively. A token
                            // with any other letter, such as a lowercase "d5", matches no case and
                            // is ignored.
                            switch (s.Substring(0,1)){
                                case "T":
                                    // Checking this radio also unchecks radioDisclaimer, because
                                    // both share a parent.
                                    radioStationary.Checked = true;
                                    // A template that no longer exists returns null and leaves the
                                    // field empty. ValidateSelection then rejects the rule until a
                                    // new template is chosen.
                                    using(TableTemplate tTemplate = new TableTemplate(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)){
                                        // Convert.ToInt32 throws on a non-numeric payload such as
                                        // "Tx". That ends the whole load: tokens before it are
                                        // applied and later ones are not. Each lookup opens its
                                        // own TableTemplate and disposes it at the end of the
                                        // using block.
                                        ITemplate template = tTemplate.GetTemplateByID(Convert.ToInt32(s.Substring(1)));
                                        if(template != null){
                                            this.txtStationary.Text = template.Name;
                                            this.txtStationary.Tag = template;
                                        }
                                    }
                                    break;
                                case "D":
                                    // Lets a D token after a T token switch the mode back to
                                    // disclaimer.
                                    radioDisclaimer.Checked = true;
                                    using(TableTemplate tTemplate = new TableTemplate(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)){
                                        ITemplate template = tTemplate.GetTemplateByID(Convert.ToInt32(s.Substring(1)));
                                        if(template != null){
                                            this.txtTemplate.Text = template.Name;
                                            this.txtTemplate.Tag = template;
                                        }
                                    }
                                    break;
                                case "P":
                                    // Setting position 2 raises
                                    // comboPosition_SelectedIndexChanged, which unchecks M and C.
                                    // GetData writes P before M and C, so those flags are applied
                                    // after the position and survive loading.
                                    comboPosition.SelectedIndex = Convert.ToInt32(s.Substring(1));
                                    break;
                                case "F":
                                    // The F payload is used directly as the combo index, 0 for
                                    // plain and 1 for HTML.
                                    comboFormat.SelectedIndex = Convert.ToInt32(s.Substring(1));
                                    break;
                                case "A":
                                    // The payload is the text up to the next '|', kept as stored,
                                    // including any spaces.
                                    this.txtFilename.Text = s.Substring(1);
                                    break;
                                case "M":
                                    // M, L and C are flags: their presence checks the box and any
                                    // payload after the letter is ignored.
                                    chkAvoidMultiple.Checked = true;
                                    break;
                                case "L":
                                    chkAvoidMultipleStationary.Checked = true;
                                    break;
                                case "C":
                                    chkPlaceAboveOriginalMessage.Checked = true;
                                    break;
                                case "O":
                                    // The O checkbox is ticked only when its template still
                                    // resolves. A stale id therefore loads as unchecked rather
                                    // than as checked with no template.
                                    using(TableTemplate tTemplate = new TableTemplate(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)){
                                        ITemplate template = tTemplate.GetTemplateByID(Convert.ToInt32(s.Substring(1)));
                                        if(template != null){
                                            chkDontAdd.Checked = true;
                                            this.txtDontAdd.Text = template.Name;
                                            this.txtDontAdd.Tag = template;
                                        }
                                    }
                                    break;
                                case "N":
                                    using(TableTemplate tTemplate = new TableTemplate(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)){
                                        ITemplate template = tTemplate.GetTemplateByID(Convert.ToInt32(s.Substring(1)));
                                        if(template != null){
                                            chkDontAddStationary.Checked = true;
                                            this.txtDontAddStationary.Text = template.Name;
                                            this.txtDontAddStationary.Tag = template;
                                        }
                                    }
                                    break;
                                // U and J both switch the subject code option on. If both are
                                // present, the radio of the later token ends up checked.
                                case "U":
                                    chkUseSubjectCode.Checked = true;
                                    radioSubjectCode.Checked = true;
                                    // The code is taken as stored; trimming happens only in
                                    // ValidateSelection's emptiness test.
                                    txtSubjectCode.Text = s.Substring(1);
                                    break;
                                case "J":
                                    chkUseSubjectCode.Checked = true;
                                    radioNotSubjectCode.Checked = true;
                                    txtNotSubjectCode.Text = s.Substring(1);
                                    break;
                            }
                        }
                    }
                }
            }catch (Exception ex){
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the settings string and a description (the template name). With no template
        /// chosen, the disclaimer branch returns empty Data but still copies the text box into
        /// Description. Subject code tokens are appended with a leading '|' even when Data was
        /// empty before.
        /// </summary>
        public override void GetData(out string Data, out string Description)
        {
            // Both outputs are set before the try, so a caller still gets empty strings when an
            // exception is caught and shown.
            Data = "";
            Description = "";
            try{
                if(radioDisclaimer.Checked)
                {
                    if(txtTemplate.Tag!=null){
                        // Token order is D, P, O, then either F and A, or M and C. SetData relies
                        // on P coming before M and C.
                        Data = Data + "D" + (txtTemplate.Tag as ITemplate).Id.ToString() + "|" + "P" + comboPosition.SelectedIndex.ToString();
                        if(chkDontAdd.Checked){
                            Data = Data + "|" + "O" + (txtDontAdd.Tag as ITemplate).Id;
                        }
                        // Attach mode stores format and filename. M and C apply only to placement
                        // in the body and are left out here.
                        if(comboPosition.SelectedIndex == 2){
                            Data = Data + "|" + "F" + comboFormat.SelectedIndex.ToString();	
                            Data = Data + "|" + "A" + txtFilename.Text;
                        }else{
                            if(chkAvoidMultiple.Checked){
                                Data = Data + "|" + "M";
                            }
                            if(chkPlaceAboveOriginalMessage.Checked){
                                Data = Data + "|" + "C";
                            }
                        }
                    }
                    // This line is outside the Tag test, so the description is the text box
                    // content even when no token was written.
                    Description = Description + txtTemplate.Text;
                }else{
                    if(txtStationary.Tag!=null){
                        // Signature mode stores T, then the optional N and L tokens. Position,
                        // format and filename are not written in this mode.
                        Data = Data + "T" + (txtStationary.Tag as ITemplate).Id;
                        if(chkDontAddStationary.Checked){
                            Data = Data + "|" + "N" + (txtDontAddStationary.Tag as ITemplate).Id;
                        }
                        if(chkAvoidMultipleStationary.Checked){
                            Data = Data + "|" + "L";
                        }
                        Description = Description + txtStationary.Text;
                    }
                }
                // Only the selected subject code variant is written. The other text box is ignored
                // even if it holds text.
                if(chkUseSubjectCode.Checked){
                    if(radioSubjectCode.Checked){
                        // Example: "D12|P1" with code ABC becomes "D12|P1|UABC". With no template
                        // chosen it becomes "|UABC", whose empty first token SetData skips on
                        // reload.
                        Data = Data + "|" + "U" + txtSubjectCode.Text;
                    }else if(radioNotSubjectCode.Checked){
                        Data = Data + "|" + "J" + txtNotSubjectCode.Text;
                    }
                }
            }catch (Exception ex){
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Checks that the chosen mode has everything GetData needs. When ShowMessage is false it
        /// only returns the result, without showing a message box. If an exception occurs, it is
        /// shown and the method falls through to return true.
        /// </summary>
        public override bool ValidateSelection(bool ShowMessage)
        {
            // Checks run in a fixed order: template, position, attach fields, O or N template,
            // then subject code. The first failure shows its single message and returns false.
            try{
                // If neither mode radio is checked, neither template check runs.
                if(radioDisclaimer.Checked){
                    if(this.txtTemplate.Tag == null){
                        if(ShowMessage){
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }else if(radioStationary.Checked){
                    if(this.txtStationary.Tag == null){
                        if(ShowMessage){
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NOSTATIONARYDATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }
                if(radioDisclaimer.Checked){
                    // -1 means no item is selected, which the fixed item list cannot produce once
                    // an index has been set.
                    if(comboPosition.SelectedIndex == -1){
                        if(ShowMessage){
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NOPOSITIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }

                    // Attach mode needs both a format and a non-blank filename. The filename is
                    // checked after trimming, but GetData stores it untrimmed.
                    if(comboPosition.SelectedIndex == 2){
                        if(comboFormat.SelectedIndex == -1){
                            if(ShowMessage){
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NOFORMATSELEECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                        if(txtFilename.Text.Trim().Length == 0){
                            if(ShowMessage){
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NOATTACHFILENAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                    }

                    // If the O option is checked, a template must also be chosen, because GetData
                    // reads the Id from txtDontAdd.Tag.
                    if(chkDontAdd.Checked){
                        if(txtDontAdd.Tag == null){
                            if(ShowMessage){
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NODONTADDDISCLAIMERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                    }
                }else if(radioStationary.Checked){
                    // Signature mode has no position or format checks, because GetData writes
                    // neither token in that mode.
                    if(chkDontAddStationary.Checked){
                        if(txtDontAddStationary.Tag == null){
                            if(ShowMessage){
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NODONTADSTATIONARYSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            return false;
                        }
                    }
                }
                // An empty code is rejected for either variant, judged after trimming spaces. The
                // same message is used for both.
                if(chkUseSubjectCode.Checked && radioSubjectCode.Checked){
                    if(txtSubjectCode.Text.Trim().Length == 0){
                        if(ShowMessage){
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NOSUBJECTCODESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }else if(chkUseSubjectCode.Checked && radioNotSubjectCode.Checked){
                    if(txtNotSubjectCode.Text.Trim().Length == 0){
                        if(ShowMessage){
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDDISCLAIMER_VALIDATION_NOSUBJECTCODESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }
                }
            }catch (Exception ex){
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }

            // Reached when every check passes, or after an exception has been caught and shown.
            return true;
        }

#region Translate

        /// <summary>
        /// Rewrites template ids when rules are copied between folders. Only D, T, O and N tokens with a
        /// positive numeric payload whose id is in the PP4_TEMPLATES map are remapped; every other
        /// non-empty token is copied unchanged. For example, "D5|P1|O5" with the mapping 5-&gt;9
        /// gives "D9|P1|O9". The map must contain the PP4_TEMPLATES section, since it is indexed
        /// directly. Empty tokens are dropped, and the method always returns true.
        /// </summary>
        public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
        {
            NewData = "";
            string strSectionName = "PP4_TEMPLATES";

            // TranslateData has no try block, so a null OldData or a missing section throws
            // straight to the caller.
            string[] strTemp = OldData.Split("|".ToCharArray());
            int nValue;
            foreach (string s in strTemp){
                if(s.Length > 0){
                    nValue = 0;
                    // A non-numeric payload, such as A or U text or a bare M, is copied unchanged.
                    if(int.TryParse(s.Substring(1),out nValue)){
                        // Numeric payloads of other letters stay as they are. For example, "P2",
                        // "F1" and a filename token "A123" are copied unchanged. Ids of zero or
                        // below are also kept as they are.
                        if((s.StartsWith("D") || s.StartsWith("T") || s.StartsWith("O") || s.StartsWith("N")) && nValue > 0){
                            // An id absent from the map is kept. For example, "D5" with only 3->8
                            // mapped stays "D5".
                            if(TranslateIDs[strSectionName].ContainsKey(nValue)){
                                // The separator goes only between kept tokens, so no leading '|'
                                // is produced.
                                if(NewData.Length > 0){
                                    NewData = NewData + "|";
                                }
                                // Only the tag letter is reused with the new id, so "D05" parses
                                // as 5 and, with 5->9, becomes "D9".
                                NewData = NewData + s.Substring(0,1) + TranslateIDs[strSectionName][nValue].ToString();
                            }else{
                                if(NewData.Length > 0){
                                    NewData = NewData + "|";
                                }
                                NewData = NewData + s;
                            }
                        }else{
                            if(NewData.Length > 0){
                                NewData = NewData + "|";
                            }
                            NewData = NewData + s;
                        }
                    }else{
                        if(NewData.Length > 0){
                            NewData = NewData + "|";
                        }
                        NewData = NewData + s;
                    }
                }
            }

            // The result does not show whether any id was remapped or left unmapped.
            return true;
        }

#endregion

#region Events

        /// <summary>
        /// Wired to this control's Resize event in InitializeComponent; it changes only the spacer
        /// above the groups.
        /// </summary>
        private void ucActPriMove_Resize(object sender, System.EventArgs e)
        {
            try{
                // The top spacer grows with the height. At 580 px it is 580/2-220 = 70 px, and at
                // 440 px it is 0. Below 440 px the result is negative.
                this.panelOptionsTop.Height = this.Height / 2 - 220;
            }catch (Exception ex){
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void btnTemplate_Click(object sender, System.EventArgs e)
        {
            // Disclaimer picker. The current selection is passed in so the list can preselect it.
            // Tag holds the ITemplate object and Text holds only its name.
            using(frmSelectTemplate frm = new frmSelectTemplate(_component.Installation,TemplateTypeEnum.Disclaimer)){
                // The current Tag is passed so the picker can preselect the template already
                // chosen.
                frm.FillList(null,this.txtTemplate.Tag as ITemplate);
                // On any result other than OK, both Text and Tag keep their previous values.
                if(frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtTemplate.Text = frm.SelectedTemplate.Name;
                    this.txtTemplate.Tag = frm.SelectedTemplate;
                }
            }
        }

        private void comboPosition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Attach mode enables the format and filename panel. M and C are disabled and also
            // unchecked, so they never reach GetData.
            this.panelAttach.Enabled = comboPosition.SelectedIndex == 2;

            // This also runs when SetData assigns SelectedIndex, which is why a P2 token clears M
            // and C that appear earlier in the string.
            chkAvoidMultiple.Enabled = (comboPosition.SelectedIndex != 2);
            chkPlaceAboveOriginalMessage.Enabled = (comboPosition.SelectedIndex != 2);
            if(!chkAvoidMultiple.Enabled){
                this.chkAvoidMultiple.Checked = false;
            }
            if(!chkPlaceAboveOriginalMessage.Enabled){
                this.chkPlaceAboveOriginalMessage.Checked = false;
            }
        }

        private void chkDontAdd_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the name box is toggled. The selected template stays in Tag when the box is
            // unchecked, and GetData skips it.
            this.txtDontAdd.Enabled = this.chkDontAdd.Checked;
        }

        private void btnDontAdd_Click(object sender, System.EventArgs e)
        {
            // The excluded template is picked from the Disclaimer list, the same type as the main
            // disclaimer template.
            using(frmSelectTemplate frm = new frmSelectTemplate(_component.Installation,TemplateTypeEnum.Disclaimer)){
                // The wait cursor covers only the list loading, not the time the dialog is open.
                using(SleepCursor SlCurs = new SleepCursor(this.FindForm())){
                    frm.FillList(null,this.txtDontAdd.Tag as ITemplate);
                }
                if(frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtDontAdd.Text = frm.SelectedTemplate.Name;
                    // The chosen template stays in Tag even if chkDontAdd is later unchecked;
                    // GetData writes it only while the box is checked.
                    this.txtDontAdd.Tag = frm.SelectedTemplate;
                }
            }
        }

        /// <summary>
        /// The text area is read-only, so a click on it toggles the dropdown to act like a list
        /// selector.
        /// </summary>
        private void comboPosition_TextBoxArea_MouseDown(object sender, MouseEventArgs e){
            this.comboPosition.DroppedDown = !this.comboPosition.DroppedDown;
        }

        private void comboFormat_TextBoxArea_MouseDown(object sender, MouseEventArgs e){
            // Same click-to-toggle behaviour as the position combo, for the format list.
            this.comboFormat.DroppedDown = !this.comboFormat.DroppedDown;
        }

        /// <summary>
        /// Both mode radios share this handler. It enables only the option panel that belongs to
        /// the checked mode.
        /// </summary>
        private void radioDisclaimer_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both radios fire this when the mode changes, one unchecking and one checking. Each
            // run reads both states, so the result is the same either way.
            panelDisclaimerEx.Enabled = this.radioDisclaimer.Checked;
            panelStationaryEx2.Enabled = this.radioStationary.Checked;
        }

        private void btnStationary_Click_1(object sender, System.EventArgs e)
        {
            // Signature mode uses the Signature template list, not the Disclaimer list.
            using(frmSelectTemplate frm = new frmSelectTemplate(_component.Installation,TemplateTypeEnum.Signature)){
                using(SleepCursor SlCurs = new SleepCursor(this.FindForm())){
                    frm.FillList(null,this.txtStationary.Tag as ITemplate);
                }
                if(frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtStationary.Text = frm.SelectedTemplate.Name;
                    this.txtStationary.Tag = frm.SelectedTemplate;
                }
            }
        }

        private void btnDontAddStationary_Click(object sender, System.EventArgs e)
        {
            // The N template is picked from the Signature list, matching the mode it belongs to.
            using(frmSelectTemplate frm = new frmSelectTemplate(_component.Installation,TemplateTypeEnum.Signature)){
                using(SleepCursor SlCurs = new SleepCursor(this.FindForm())){
                    frm.FillList(null,this.txtDontAddStationary.Tag as ITemplate);
                }
                if(frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtDontAddStationary.Text = frm.SelectedTemplate.Name;
                    this.txtDontAddStationary.Tag = frm.SelectedTemplate;
                }
            }
        }

        private void chkDontAddStationary_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirrors chkDontAdd_CheckedChanged: only the name box and its nested browse button
            // are toggled, and the Tag is kept.
            this.txtDontAddStationary.Enabled = this.chkDontAddStationary.Checked;
        }

        private void chkUseSubjectCode_CheckedChanged(object sender, System.EventArgs e)
        {
            // The nested radios and text boxes are reachable only while the subject code option is
            // on.
            this.winPanelSubjectCode.Enabled = chkUseSubjectCode.Checked;
        }

        private void chkSubjectCode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each radio enables only its own text box. When the choice switches, the other
            // radio's handler disables its box.
            this.txtSubjectCode.Enabled = radioSubjectCode.Checked;
        }

        private void chkNotSubjectCode_CheckedChanged(object sender, System.EventArgs e)
        {
            this.txtNotSubjectCode.Enabled = radioNotSubjectCode.Checked;
        }
		
#endregion

#region "Component Designer generated code"
        /// <summary>
        /// Builds the layout and wires every event handler used above. Top-docked siblings stack in
        /// reverse order of Controls.Add, so the last one added sits highest: panelOptionsTop, then
        /// the disclaimer group, then the subject code group. Both combos take no free text and
        /// have read-only text areas, so only list items can be chosen. The O and N name boxes, the
        /// subject code text boxes and the subject code panel start disabled until their checkboxes
        /// or radios change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucActAddDisclaimer));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.txtTemplate = new Xceed.Editors.WinTextBox();
            this.btnTemplate = new Xceed.Editors.WinButton();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.winPanelDisclaimer = new Xceed.Editors.WinPanel();
            this.panelAttach = new Xceed.Editors.WinPanel();
            this.txtFilename = new Xceed.Editors.WinTextBox();
            this.lblFilename = new System.Windows.Forms.Label();
            this.winPanelFormatSep1 = new Xceed.Editors.WinPanel();
            this.winPanelFormat = new Xceed.Editors.WinPanel();
            this.comboFormat = new Xceed.Editors.WinComboBox();
            this.btnFormat = new Xceed.Editors.WinButton();
            this.lblFormat = new System.Windows.Forms.Label();
            this.winPanelPositionSep1 = new Xceed.Editors.WinPanel();
            this.winPanelPosition = new Xceed.Editors.WinPanel();
            this.comboPosition = new Xceed.Editors.WinComboBox();
            this.btnPosition = new Xceed.Editors.WinButton();
            this.lblPosition = new System.Windows.Forms.Label();
            this.winPanelTemplate = new Xceed.Editors.WinPanel();
            this.chkPlaceAboveOriginalMessage = new Xceed.Editors.WinCheckBox();
            this.chkAvoidMultiple = new Xceed.Editors.WinCheckBox();
            this.chkDontAdd = new Xceed.Editors.WinCheckBox();
            this.panelDontAdd = new Xceed.Editors.WinPanel();
            this.txtDontAdd = new Xceed.Editors.WinTextBox();
            this.btnDontAdd = new Xceed.Editors.WinButton();
            this.winPanelOnlyAddLeft = new Xceed.Editors.WinPanel();
            this.radioDisclaimer = new System.Windows.Forms.RadioButton();
            this.panelDisclaimerEx = new System.Windows.Forms.Panel();
            this.panelSignatureLeft = new System.Windows.Forms.Panel();
            this.radioStationary = new System.Windows.Forms.RadioButton();
            this.panelStationaryEx2 = new System.Windows.Forms.Panel();
            this.winPanelStationary = new Xceed.Editors.WinPanel();
            this.txtDontAddStationary = new Xceed.Editors.WinTextBox();
            this.btnDontAddStationary = new Xceed.Editors.WinButton();
            this.winPanelStationaryLeft = new Xceed.Editors.WinPanel();
            this.chkDontAddStationary = new Xceed.Editors.WinCheckBox();
            this.txtStationary = new Xceed.Editors.WinTextBox();
            this.btnStationary = new Xceed.Editors.WinButton();
            this.lblStationary = new System.Windows.Forms.Label();
            this.panelTemplateLeft = new System.Windows.Forms.Panel();
            this.panelSubjectCode = new Xceed.Editors.WinPanel();
            this.txtSubjectCode = new Xceed.Editors.WinTextBox();
            this.panelSubjectCodeLeft = new Xceed.Editors.WinPanel();
            this.panelNotSubjectCode = new Xceed.Editors.WinPanel();
            this.txtNotSubjectCode = new Xceed.Editors.WinTextBox();
            this.panelNotSubjectCodeLeft = new Xceed.Editors.WinPanel();
            this.winPanelLine1 = new Xceed.Editors.WinPanel();
            this.groupSubjectCodeEx = new System.Windows.Forms.GroupBox();
            this.winPanelSubjectCode = new Xceed.Editors.WinPanel();
            this.radioNotSubjectCode = new System.Windows.Forms.RadioButton();
            this.radioSubjectCode = new System.Windows.Forms.RadioButton();
            this.panelSubejctCodeLeft = new System.Windows.Forms.Panel();
            this.chkUseSubjectCode = new Xceed.Editors.WinCheckBox();
            this.groupDisclaimerSignatureEx2 = new System.Windows.Forms.GroupBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.chkAvoidMultipleStationary = new Xceed.Editors.WinCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
            this.txtTemplate.SuspendLayout();
            this.winPanelDisclaimer.SuspendLayout();
            this.panelAttach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilename)).BeginInit();
            this.winPanelFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFormat.DropDownControl)).BeginInit();
            this.comboFormat.SuspendLayout();
            this.winPanelPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPosition.DropDownControl)).BeginInit();
            this.comboPosition.SuspendLayout();
            this.panelDontAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDontAdd)).BeginInit();
            this.txtDontAdd.SuspendLayout();
            this.panelDisclaimerEx.SuspendLayout();
            this.panelStationaryEx2.SuspendLayout();
            this.winPanelStationary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDontAddStationary)).BeginInit();
            this.txtDontAddStationary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStationary)).BeginInit();
            this.txtStationary.SuspendLayout();
            this.panelSubjectCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubjectCode)).BeginInit();
            this.panelNotSubjectCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotSubjectCode)).BeginInit();
            this.groupSubjectCodeEx.SuspendLayout();
            this.winPanelSubjectCode.SuspendLayout();
            this.groupDisclaimerSignatureEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(3, 440);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(50, 436);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // txtTemplate
            // 
            this.txtTemplate.Controls.Add(this.btnTemplate);
            this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTemplate.DropDownButton = null;
            this.txtTemplate.Location = new System.Drawing.Point(18, 15);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(476, 20);
            this.txtTemplate.TabIndex = 0;
            this.txtTemplate.TextBoxArea.Name = "";
            this.txtTemplate.TextBoxArea.ReadOnly = true;
            this.txtTemplate.TextBoxArea.SelectOnFocus = true;
            this.txtTemplate.TextBoxArea.TabIndex = 0;
            this.txtTemplate.TextBoxArea.TabStop = false;
            this.txtTemplate.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnTemplate
            // 
            this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTemplate.Location = new System.Drawing.Point(450, 0);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(24, 18);
            this.btnTemplate.TabIndex = 1;
            this.btnTemplate.Text = "...";
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            // 
            // lblTemplate
            // 
            this.lblTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTemplate.Location = new System.Drawing.Point(18, 0);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(476, 15);
            this.lblTemplate.TabIndex = 86;
            this.lblTemplate.Text = "template:";
            // 
            // winPanelDisclaimer
            // 
            this.winPanelDisclaimer.Controls.Add(this.panelAttach);
            this.winPanelDisclaimer.Controls.Add(this.winPanelPositionSep1);
            this.winPanelDisclaimer.Controls.Add(this.winPanelPosition);
            this.winPanelDisclaimer.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanelDisclaimer.Location = new System.Drawing.Point(18, 39);
            this.winPanelDisclaimer.Name = "winPanelDisclaimer";
            this.winPanelDisclaimer.Size = new System.Drawing.Size(476, 35);
            this.winPanelDisclaimer.TabIndex = 1;
            // 
            // panelAttach
            // 
            this.panelAttach.Controls.Add(this.txtFilename);
            this.panelAttach.Controls.Add(this.lblFilename);
            this.panelAttach.Controls.Add(this.winPanelFormatSep1);
            this.panelAttach.Controls.Add(this.winPanelFormat);
            this.panelAttach.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAttach.Location = new System.Drawing.Point(120, 0);
            this.panelAttach.Name = "panelAttach";
            this.panelAttach.Size = new System.Drawing.Size(356, 35);
            this.panelAttach.TabIndex = 7;
            // 
            // txtFilename
            // 
            this.txtFilename.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilename.DropDownButton = null;
            this.txtFilename.Location = new System.Drawing.Point(120, 15);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(236, 20);
            this.txtFilename.TabIndex = 85;
            this.txtFilename.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.txtFilename.TextBoxArea.Name = "";
            this.txtFilename.TextBoxArea.SelectOnFocus = true;
            this.txtFilename.TextBoxArea.TabIndex = 0;
            // 
            // lblFilename
            // 
            this.lblFilename.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFilename.Location = new System.Drawing.Point(120, 0);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(236, 15);
            this.lblFilename.TabIndex = 41;
            this.lblFilename.Text = "filename:";
            // 
            // winPanelFormatSep1
            // 
            this.winPanelFormatSep1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanelFormatSep1.Location = new System.Drawing.Point(116, 0);
            this.winPanelFormatSep1.Name = "winPanelFormatSep1";
            this.winPanelFormatSep1.Size = new System.Drawing.Size(4, 35);
            this.winPanelFormatSep1.TabIndex = 4;
            // 
            // winPanelFormat
            // 
            this.winPanelFormat.Controls.Add(this.comboFormat);
            this.winPanelFormat.Controls.Add(this.lblFormat);
            this.winPanelFormat.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanelFormat.Location = new System.Drawing.Point(0, 0);
            this.winPanelFormat.Name = "winPanelFormat";
            this.winPanelFormat.Size = new System.Drawing.Size(116, 35);
            this.winPanelFormat.TabIndex = 1;
            // 
            // comboFormat
            // 
            this.comboFormat.AllowFreeText = false;
            this.comboFormat.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                                                                                  new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboFormat.Controls.Add(this.btnFormat);
            this.comboFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboFormat.DropDownButton = this.btnFormat;
            // 
            // 
            // 
            this.comboFormat.DropDownControl.Size = new System.Drawing.Size(114, 32);
            this.comboFormat.DropDownControl.TabIndex = 0;
            this.comboFormat.DropDownResizable = false;
            this.comboFormat.Location = new System.Drawing.Point(0, 15);
            this.comboFormat.Name = "comboFormat";
            this.comboFormat.Size = new System.Drawing.Size(116, 20);
            this.comboFormat.TabIndex = 13;
            this.comboFormat.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboFormat.TextBoxArea.HideCaret = true;
            this.comboFormat.TextBoxArea.Name = "";
            this.comboFormat.TextBoxArea.ReadOnly = true;
            this.comboFormat.TextBoxArea.SelectOnFocus = true;
            this.comboFormat.TextBoxArea.TabIndex = 0;
            this.comboFormat.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboFormat_TextBoxArea_MouseDown);
            this.comboFormat.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnFormat
            // 
            this.btnFormat.BackColor = System.Drawing.SystemColors.Control;
            this.btnFormat.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.SpinArrows, Xceed.Editors.ButtonImageType.DropDownIndicator);
            this.btnFormat.CanSelect = false;
            this.btnFormat.CausesValidation = false;
            this.btnFormat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFormat.Location = new System.Drawing.Point(98, 0);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new System.Drawing.Size(16, 18);
            this.btnFormat.TabIndex = 1;
            // 
            // lblFormat
            // 
            this.lblFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFormat.Location = new System.Drawing.Point(0, 0);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(116, 15);
            this.lblFormat.TabIndex = 11;
            this.lblFormat.Text = "format:";
            // 
            // winPanelPositionSep1
            // 
            this.winPanelPositionSep1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanelPositionSep1.Location = new System.Drawing.Point(116, 0);
            this.winPanelPositionSep1.Name = "winPanelPositionSep1";
            this.winPanelPositionSep1.Size = new System.Drawing.Size(4, 35);
            this.winPanelPositionSep1.TabIndex = 1;
            // 
            // winPanelPosition
            // 
            this.winPanelPosition.Controls.Add(this.comboPosition);
            this.winPanelPosition.Controls.Add(this.lblPosition);
            this.winPanelPosition.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanelPosition.Location = new System.Drawing.Point(0, 0);
            this.winPanelPosition.Name = "winPanelPosition";
            this.winPanelPosition.Size = new System.Drawing.Size(116, 35);
            this.winPanelPosition.TabIndex = 0;
            // 
            // comboPosition
            // 
            this.comboPosition.AllowFreeText = false;
            this.comboPosition.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                                                                                    new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboPosition.Controls.Add(this.btnPosition);
            this.comboPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboPosition.DropDownButton = this.btnPosition;
            // 
            // 
            // 
            this.comboPosition.DropDownControl.Size = new System.Drawing.Size(114, 48);
            this.comboPosition.DropDownControl.TabIndex = 0;
            this.comboPosition.DropDownResizable = false;
            this.comboPosition.Location = new System.Drawing.Point(0, 15);
            this.comboPosition.Name = "comboPosition";
            this.comboPosition.Size = new System.Drawing.Size(116, 20);
            this.comboPosition.TabIndex = 12;
            this.comboPosition.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboPosition.TextBoxArea.HideCaret = true;
            this.comboPosition.TextBoxArea.Name = "";
            this.comboPosition.TextBoxArea.ReadOnly = true;
            this.comboPosition.TextBoxArea.SelectOnFocus = true;
            this.comboPosition.TextBoxArea.TabIndex = 0;
            this.comboPosition.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboPosition_TextBoxArea_MouseDown);
            this.comboPosition.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.comboPosition.SelectedIndexChanged += new System.EventHandler(this.comboPosition_SelectedIndexChanged);
            // 
            // btnPosition
            // 
            this.btnPosition.BackColor = System.Drawing.SystemColors.Control;
            this.btnPosition.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.SpinArrows, Xceed.Editors.ButtonImageType.DropDownIndicator);
            this.btnPosition.CanSelect = false;
            this.btnPosition.CausesValidation = false;
            this.btnPosition.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPosition.Location = new System.Drawing.Point(98, 0);
            this.btnPosition.Name = "btnPosition";
            this.btnPosition.Size = new System.Drawing.Size(16, 18);
            this.btnPosition.TabIndex = 1;
            // 
            // lblPosition
            // 
            this.lblPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPosition.Location = new System.Drawing.Point(0, 0);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(116, 15);
            this.lblPosition.TabIndex = 11;
            this.lblPosition.Text = "position:";
            // 
            // winPanelTemplate
            // 
            this.winPanelTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanelTemplate.Location = new System.Drawing.Point(18, 35);
            this.winPanelTemplate.Name = "winPanelTemplate";
            this.winPanelTemplate.Size = new System.Drawing.Size(476, 4);
            this.winPanelTemplate.TabIndex = 90;
            // 
            // chkPlaceAboveOriginalMessage
            // 
            this.chkPlaceAboveOriginalMessage.Checked = false;
            this.chkPlaceAboveOriginalMessage.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkPlaceAboveOriginalMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkPlaceAboveOriginalMessage.Location = new System.Drawing.Point(18, 74);
            this.chkPlaceAboveOriginalMessage.Name = "chkPlaceAboveOriginalMessage";
            this.chkPlaceAboveOriginalMessage.Size = new System.Drawing.Size(476, 20);
            this.chkPlaceAboveOriginalMessage.TabIndex = 2;
            this.chkPlaceAboveOriginalMessage.Text = "attempt to place above original message";
            this.chkPlaceAboveOriginalMessage.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkAvoidMultiple
            // 
            this.chkAvoidMultiple.Checked = false;
            this.chkAvoidMultiple.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAvoidMultiple.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAvoidMultiple.Location = new System.Drawing.Point(18, 94);
            this.chkAvoidMultiple.Name = "chkAvoidMultiple";
            this.chkAvoidMultiple.Size = new System.Drawing.Size(476, 20);
            this.chkAvoidMultiple.TabIndex = 3;
            this.chkAvoidMultiple.Text = "avoid multiple disclaimers";
            this.chkAvoidMultiple.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkDontAdd
            // 
            this.chkDontAdd.Checked = false;
            this.chkDontAdd.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkDontAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDontAdd.Location = new System.Drawing.Point(18, 114);
            this.chkDontAdd.Name = "chkDontAdd";
            this.chkDontAdd.Size = new System.Drawing.Size(476, 20);
            this.chkDontAdd.TabIndex = 4;
            this.chkDontAdd.Text = "only add disclaimer when the following template is found in the message:";
            this.chkDontAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.chkDontAdd.CheckedChanged += new System.EventHandler(this.chkDontAdd_CheckedChanged);
            // 
            // panelDontAdd
            // 
            this.panelDontAdd.Controls.Add(this.txtDontAdd);
            this.panelDontAdd.Controls.Add(this.winPanelOnlyAddLeft);
            this.panelDontAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDontAdd.Location = new System.Drawing.Point(18, 134);
            this.panelDontAdd.Name = "panelDontAdd";
            this.panelDontAdd.Size = new System.Drawing.Size(476, 20);
            this.panelDontAdd.TabIndex = 5;
            // 
            // txtDontAdd
            // 
            this.txtDontAdd.Controls.Add(this.btnDontAdd);
            this.txtDontAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDontAdd.DropDownButton = null;
            this.txtDontAdd.Enabled = false;
            this.txtDontAdd.Location = new System.Drawing.Point(16, 0);
            this.txtDontAdd.Name = "txtDontAdd";
            this.txtDontAdd.Size = new System.Drawing.Size(460, 20);
            this.txtDontAdd.TabIndex = 86;
            this.txtDontAdd.TextBoxArea.Name = "";
            this.txtDontAdd.TextBoxArea.ReadOnly = true;
            this.txtDontAdd.TextBoxArea.SelectOnFocus = true;
            this.txtDontAdd.TextBoxArea.TabIndex = 0;
            this.txtDontAdd.TextBoxArea.TabStop = false;
            this.txtDontAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnDontAdd
            // 
            this.btnDontAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDontAdd.Location = new System.Drawing.Point(434, 0);
            this.btnDontAdd.Name = "btnDontAdd";
            this.btnDontAdd.Size = new System.Drawing.Size(24, 18);
            this.btnDontAdd.TabIndex = 1;
            this.btnDontAdd.Text = "...";
            this.btnDontAdd.Click += new System.EventHandler(this.btnDontAdd_Click);
            // 
            // winPanelOnlyAddLeft
            // 
            this.winPanelOnlyAddLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanelOnlyAddLeft.Location = new System.Drawing.Point(0, 0);
            this.winPanelOnlyAddLeft.Name = "winPanelOnlyAddLeft";
            this.winPanelOnlyAddLeft.Size = new System.Drawing.Size(16, 20);
            this.winPanelOnlyAddLeft.TabIndex = 2;
            // 
            // radioDisclaimer
            // 
            this.radioDisclaimer.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDisclaimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDisclaimer.Location = new System.Drawing.Point(3, 17);
            this.radioDisclaimer.Name = "radioDisclaimer";
            this.radioDisclaimer.Size = new System.Drawing.Size(494, 20);
            this.radioDisclaimer.TabIndex = 0;
            this.radioDisclaimer.Text = "add disclaimer";
            this.radioDisclaimer.CheckedChanged += new System.EventHandler(this.radioDisclaimer_CheckedChanged);
            // 
            // panelDisclaimerEx
            // 
            this.panelDisclaimerEx.Controls.Add(this.panelDontAdd);
            this.panelDisclaimerEx.Controls.Add(this.chkDontAdd);
            this.panelDisclaimerEx.Controls.Add(this.chkAvoidMultiple);
            this.panelDisclaimerEx.Controls.Add(this.chkPlaceAboveOriginalMessage);
            this.panelDisclaimerEx.Controls.Add(this.winPanelDisclaimer);
            this.panelDisclaimerEx.Controls.Add(this.winPanelTemplate);
            this.panelDisclaimerEx.Controls.Add(this.txtTemplate);
            this.panelDisclaimerEx.Controls.Add(this.lblTemplate);
            this.panelDisclaimerEx.Controls.Add(this.panelSignatureLeft);
            this.panelDisclaimerEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDisclaimerEx.Location = new System.Drawing.Point(3, 37);
            this.panelDisclaimerEx.Name = "panelDisclaimerEx";
            this.panelDisclaimerEx.Size = new System.Drawing.Size(494, 158);
            this.panelDisclaimerEx.TabIndex = 92;
            // 
            // panelSignatureLeft
            // 
            this.panelSignatureLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSignatureLeft.Location = new System.Drawing.Point(0, 0);
            this.panelSignatureLeft.Name = "panelSignatureLeft";
            this.panelSignatureLeft.Size = new System.Drawing.Size(18, 158);
            this.panelSignatureLeft.TabIndex = 91;
            // 
            // radioStationary
            // 
            this.radioStationary.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioStationary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioStationary.Location = new System.Drawing.Point(3, 196);
            this.radioStationary.Name = "radioStationary";
            this.radioStationary.Size = new System.Drawing.Size(494, 20);
            this.radioStationary.TabIndex = 93;
            this.radioStationary.Text = "add signature";
            this.radioStationary.CheckedChanged += new System.EventHandler(this.radioDisclaimer_CheckedChanged);
            // 
            // panelStationaryEx2
            // 
            this.panelStationaryEx2.Controls.Add(this.winPanelStationary);
            this.panelStationaryEx2.Controls.Add(this.chkDontAddStationary);
            this.panelStationaryEx2.Controls.Add(this.chkAvoidMultipleStationary);
            this.panelStationaryEx2.Controls.Add(this.txtStationary);
            this.panelStationaryEx2.Controls.Add(this.lblStationary);
            this.panelStationaryEx2.Controls.Add(this.panelTemplateLeft);
            this.panelStationaryEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStationaryEx2.Location = new System.Drawing.Point(3, 216);
            this.panelStationaryEx2.Name = "panelStationaryEx2";
            this.panelStationaryEx2.Size = new System.Drawing.Size(494, 99);
            this.panelStationaryEx2.TabIndex = 94;
            // 
            // winPanelStationary
            // 
            this.winPanelStationary.Controls.Add(this.txtDontAddStationary);
            this.winPanelStationary.Controls.Add(this.winPanelStationaryLeft);
            this.winPanelStationary.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanelStationary.Location = new System.Drawing.Point(18, 75);
            this.winPanelStationary.Name = "winPanelStationary";
            this.winPanelStationary.Size = new System.Drawing.Size(476, 20);
            this.winPanelStationary.TabIndex = 5;
            // 
            // txtDontAddStationary
            // 
            this.txtDontAddStationary.Controls.Add(this.btnDontAddStationary);
            this.txtDontAddStationary.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDontAddStationary.DropDownButton = null;
            this.txtDontAddStationary.Enabled = false;
            this.txtDontAddStationary.Location = new System.Drawing.Point(16, 0);
            this.txtDontAddStationary.Name = "txtDontAddStationary";
            this.txtDontAddStationary.Size = new System.Drawing.Size(460, 20);
            this.txtDontAddStationary.TabIndex = 86;
            this.txtDontAddStationary.TextBoxArea.Name = "";
            this.txtDontAddStationary.TextBoxArea.ReadOnly = true;
            this.txtDontAddStationary.TextBoxArea.SelectOnFocus = true;
            this.txtDontAddStationary.TextBoxArea.TabIndex = 0;
            this.txtDontAddStationary.TextBoxArea.TabStop = false;
            this.txtDontAddStationary.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnDontAddStationary
            // 
            this.btnDontAddStationary.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDontAddStationary.Location = new System.Drawing.Point(434, 0);
            this.btnDontAddStationary.Name = "btnDontAddStationary";
            this.btnDontAddStationary.Size = new System.Drawing.Size(24, 18);
            this.btnDontAddStationary.TabIndex = 1;
            this.btnDontAddStationary.Text = "...";
            this.btnDontAddStationary.Click += new System.EventHandler(this.btnDontAddStationary_Click);
            // 
            // winPanelStationaryLeft
            // 
            this.winPanelStationaryLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanelStationaryLeft.Location = new System.Drawing.Point(0, 0);
            this.winPanelStationaryLeft.Name = "winPanelStationaryLeft";
            this.winPanelStationaryLeft.Size = new System.Drawing.Size(16, 20);
            this.winPanelStationaryLeft.TabIndex = 2;
            // 
            // chkDontAddStationary
            // 
            this.chkDontAddStationary.Checked = false;
            this.chkDontAddStationary.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkDontAddStationary.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDontAddStationary.Location = new System.Drawing.Point(18, 55);
            this.chkDontAddStationary.Name = "chkDontAddStationary";
            this.chkDontAddStationary.Size = new System.Drawing.Size(476, 20);
            this.chkDontAddStationary.TabIndex = 4;
            this.chkDontAddStationary.Text = "only add disclaimer when the following template is found in the message:";
            this.chkDontAddStationary.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.chkDontAddStationary.CheckedChanged += new System.EventHandler(this.chkDontAddStationary_CheckedChanged);
            // 
            // txtStationary
            // 
            this.txtStationary.Controls.Add(this.btnStationary);
            this.txtStationary.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtStationary.DropDownButton = null;
            this.txtStationary.Location = new System.Drawing.Point(18, 15);
            this.txtStationary.Name = "txtStationary";
            this.txtStationary.Size = new System.Drawing.Size(476, 20);
            this.txtStationary.TabIndex = 0;
            this.txtStationary.TextBoxArea.Name = "";
            this.txtStationary.TextBoxArea.ReadOnly = true;
            this.txtStationary.TextBoxArea.SelectOnFocus = true;
            this.txtStationary.TextBoxArea.TabIndex = 0;
            this.txtStationary.TextBoxArea.TabStop = false;
            this.txtStationary.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnStationary
            // 
            this.btnStationary.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnStationary.Location = new System.Drawing.Point(450, 0);
            this.btnStationary.Name = "btnStationary";
            this.btnStationary.Size = new System.Drawing.Size(24, 18);
            this.btnStationary.TabIndex = 1;
            this.btnStationary.Text = "...";
            this.btnStationary.Click += new System.EventHandler(this.btnStationary_Click_1);
            // 
            // lblStationary
            // 
            this.lblStationary.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStationary.Location = new System.Drawing.Point(18, 0);
            this.lblStationary.Name = "lblStationary";
            this.lblStationary.Size = new System.Drawing.Size(476, 15);
            this.lblStationary.TabIndex = 86;
            this.lblStationary.Text = "template:";
            // 
            // panelTemplateLeft
            // 
            this.panelTemplateLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTemplateLeft.Location = new System.Drawing.Point(0, 0);
            this.panelTemplateLeft.Name = "panelTemplateLeft";
            this.panelTemplateLeft.Size = new System.Drawing.Size(18, 99);
            this.panelTemplateLeft.TabIndex = 91;
            // 
            // panelSubjectCode
            // 
            this.panelSubjectCode.Controls.Add(this.txtSubjectCode);
            this.panelSubjectCode.Controls.Add(this.panelSubjectCodeLeft);
            this.panelSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSubjectCode.Location = new System.Drawing.Point(18, 20);
            this.panelSubjectCode.Name = "panelSubjectCode";
            this.panelSubjectCode.Size = new System.Drawing.Size(476, 20);
            this.panelSubjectCode.TabIndex = 96;
            this.panelSubjectCode.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtSubjectCode
            // 
            this.txtSubjectCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSubjectCode.DropDownButton = null;
            this.txtSubjectCode.Enabled = false;
            this.txtSubjectCode.Location = new System.Drawing.Point(16, 0);
            this.txtSubjectCode.Name = "txtSubjectCode";
            this.txtSubjectCode.Size = new System.Drawing.Size(460, 20);
            this.txtSubjectCode.TabIndex = 4;
            this.txtSubjectCode.TextBoxArea.Name = "";
            this.txtSubjectCode.TextBoxArea.TabIndex = 0;
            // 
            // panelSubjectCodeLeft
            // 
            this.panelSubjectCodeLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSubjectCodeLeft.Location = new System.Drawing.Point(0, 0);
            this.panelSubjectCodeLeft.Name = "panelSubjectCodeLeft";
            this.panelSubjectCodeLeft.Size = new System.Drawing.Size(16, 20);
            this.panelSubjectCodeLeft.TabIndex = 3;
            // 
            // panelNotSubjectCode
            // 
            this.panelNotSubjectCode.Controls.Add(this.txtNotSubjectCode);
            this.panelNotSubjectCode.Controls.Add(this.panelNotSubjectCodeLeft);
            this.panelNotSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNotSubjectCode.Location = new System.Drawing.Point(18, 60);
            this.panelNotSubjectCode.Name = "panelNotSubjectCode";
            this.panelNotSubjectCode.Size = new System.Drawing.Size(476, 20);
            this.panelNotSubjectCode.TabIndex = 99;
            this.panelNotSubjectCode.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtNotSubjectCode
            // 
            this.txtNotSubjectCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotSubjectCode.DropDownButton = null;
            this.txtNotSubjectCode.Enabled = false;
            this.txtNotSubjectCode.Location = new System.Drawing.Point(16, 0);
            this.txtNotSubjectCode.Name = "txtNotSubjectCode";
            this.txtNotSubjectCode.Size = new System.Drawing.Size(460, 20);
            this.txtNotSubjectCode.TabIndex = 4;
            this.txtNotSubjectCode.TextBoxArea.Name = "";
            this.txtNotSubjectCode.TextBoxArea.TabIndex = 0;
            // 
            // panelNotSubjectCodeLeft
            // 
            this.panelNotSubjectCodeLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNotSubjectCodeLeft.Location = new System.Drawing.Point(0, 0);
            this.panelNotSubjectCodeLeft.Name = "panelNotSubjectCodeLeft";
            this.panelNotSubjectCodeLeft.Size = new System.Drawing.Size(16, 20);
            this.panelNotSubjectCodeLeft.TabIndex = 3;
            // 
            // winPanelLine1
            // 
            this.winPanelLine1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.winPanelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanelLine1.Location = new System.Drawing.Point(3, 195);
            this.winPanelLine1.Name = "winPanelLine1";
            this.winPanelLine1.Size = new System.Drawing.Size(494, 1);
            this.winPanelLine1.TabIndex = 100;
            // 
            // groupSubjectCodeEx
            // 
            this.groupSubjectCodeEx.Controls.Add(this.winPanelSubjectCode);
            this.groupSubjectCodeEx.Controls.Add(this.chkUseSubjectCode);
            this.groupSubjectCodeEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupSubjectCodeEx.Location = new System.Drawing.Point(0, 330);
            this.groupSubjectCodeEx.Name = "groupSubjectCodeEx";
            this.groupSubjectCodeEx.Size = new System.Drawing.Size(500, 125);
            this.groupSubjectCodeEx.TabIndex = 103;
            this.groupSubjectCodeEx.TabStop = false;
            this.groupSubjectCodeEx.Text = "subject code";
            // 
            // winPanelSubjectCode
            // 
            this.winPanelSubjectCode.Controls.Add(this.panelNotSubjectCode);
            this.winPanelSubjectCode.Controls.Add(this.radioNotSubjectCode);
            this.winPanelSubjectCode.Controls.Add(this.panelSubjectCode);
            this.winPanelSubjectCode.Controls.Add(this.radioSubjectCode);
            this.winPanelSubjectCode.Controls.Add(this.panelSubejctCodeLeft);
            this.winPanelSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanelSubjectCode.Enabled = false;
            this.winPanelSubjectCode.Location = new System.Drawing.Point(3, 37);
            this.winPanelSubjectCode.Name = "winPanelSubjectCode";
            this.winPanelSubjectCode.Size = new System.Drawing.Size(494, 84);
            this.winPanelSubjectCode.TabIndex = 105;
            // 
            // radioNotSubjectCode
            // 
            this.radioNotSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioNotSubjectCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioNotSubjectCode.Location = new System.Drawing.Point(18, 40);
            this.radioNotSubjectCode.Name = "radioNotSubjectCode";
            this.radioNotSubjectCode.Size = new System.Drawing.Size(476, 20);
            this.radioNotSubjectCode.TabIndex = 103;
            this.radioNotSubjectCode.Text = "dont add when subject code is found";
            this.radioNotSubjectCode.CheckedChanged += new System.EventHandler(this.chkNotSubjectCode_CheckedChanged);
            // 
            // radioSubjectCode
            // 
            this.radioSubjectCode.Checked = true;
            this.radioSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioSubjectCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioSubjectCode.Location = new System.Drawing.Point(18, 0);
            this.radioSubjectCode.Name = "radioSubjectCode";
            this.radioSubjectCode.Size = new System.Drawing.Size(476, 20);
            this.radioSubjectCode.TabIndex = 102;
            this.radioSubjectCode.TabStop = true;
            this.radioSubjectCode.Text = "only add when subject code is found";
            this.radioSubjectCode.CheckedChanged += new System.EventHandler(this.chkSubjectCode_CheckedChanged);
            // 
            // panelSubejctCodeLeft
            // 
            this.panelSubejctCodeLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSubejctCodeLeft.Location = new System.Drawing.Point(0, 0);
            this.panelSubejctCodeLeft.Name = "panelSubejctCodeLeft";
            this.panelSubejctCodeLeft.Size = new System.Drawing.Size(18, 84);
            this.panelSubejctCodeLeft.TabIndex = 92;
            // 
            // chkUseSubjectCode
            // 
            this.chkUseSubjectCode.Checked = false;
            this.chkUseSubjectCode.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkUseSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkUseSubjectCode.Location = new System.Drawing.Point(3, 17);
            this.chkUseSubjectCode.Name = "chkUseSubjectCode";
            this.chkUseSubjectCode.Size = new System.Drawing.Size(494, 20);
            this.chkUseSubjectCode.TabIndex = 104;
            this.chkUseSubjectCode.Text = "use subject code";
            this.chkUseSubjectCode.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.chkUseSubjectCode.CheckedChanged += new System.EventHandler(this.chkUseSubjectCode_CheckedChanged);
            // 
            // groupDisclaimerSignatureEx2
            // 
            this.groupDisclaimerSignatureEx2.Controls.Add(this.panelStationaryEx2);
            this.groupDisclaimerSignatureEx2.Controls.Add(this.radioStationary);
            this.groupDisclaimerSignatureEx2.Controls.Add(this.winPanelLine1);
            this.groupDisclaimerSignatureEx2.Controls.Add(this.panelDisclaimerEx);
            this.groupDisclaimerSignatureEx2.Controls.Add(this.radioDisclaimer);
            this.groupDisclaimerSignatureEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDisclaimerSignatureEx2.Location = new System.Drawing.Point(0, 10);
            this.groupDisclaimerSignatureEx2.Name = "groupDisclaimerSignatureEx2";
            this.groupDisclaimerSignatureEx2.Size = new System.Drawing.Size(500, 320);
            this.groupDisclaimerSignatureEx2.TabIndex = 104;
            this.groupDisclaimerSignatureEx2.TabStop = false;
            this.groupDisclaimerSignatureEx2.Text = "Disclaimer";
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(500, 10);
            this.panelOptionsTop.TabIndex = 105;
            // 
            // chkAvoidMultipleStationary
            // 
            this.chkAvoidMultipleStationary.Checked = false;
            this.chkAvoidMultipleStationary.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAvoidMultipleStationary.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAvoidMultipleStationary.Location = new System.Drawing.Point(18, 35);
            this.chkAvoidMultipleStationary.Name = "chkAvoidMultipleStationary";
            this.chkAvoidMultipleStationary.Size = new System.Drawing.Size(476, 20);
            this.chkAvoidMultipleStationary.TabIndex = 92;
            this.chkAvoidMultipleStationary.Text = "avoid multiple disclaimers";
            this.chkAvoidMultipleStationary.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // ucActAddDisclaimer
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupSubjectCodeEx);
            this.Controls.Add(this.groupDisclaimerSignatureEx2);
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.panelOptionsTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucActAddDisclaimer";
            this.Size = new System.Drawing.Size(500, 561);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
            this.txtTemplate.ResumeLayout(false);
            this.winPanelDisclaimer.ResumeLayout(false);
            this.panelAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilename)).EndInit();
            this.winPanelFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFormat.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFormat)).EndInit();
            this.comboFormat.ResumeLayout(false);
            this.winPanelPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboPosition.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPosition)).EndInit();
            this.comboPosition.ResumeLayout(false);
            this.panelDontAdd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDontAdd)).EndInit();
            this.txtDontAdd.ResumeLayout(false);
            this.panelDisclaimerEx.ResumeLayout(false);
            this.panelStationaryEx2.ResumeLayout(false);
            this.winPanelStationary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDontAddStationary)).EndInit();
            this.txtDontAddStationary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtStationary)).EndInit();
            this.txtStationary.ResumeLayout(false);
            this.panelSubjectCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSubjectCode)).EndInit();
            this.panelNotSubjectCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNotSubjectCode)).EndInit();
            this.groupSubjectCodeEx.ResumeLayout(false);
            this.winPanelSubjectCode.ResumeLayout(false);
            this.groupDisclaimerSignatureEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion
	}
}
