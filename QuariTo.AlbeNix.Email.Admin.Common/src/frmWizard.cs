/*
 * Runs a modal multi-step wizard: each step is a ucBaseWizard control hosted in panelUCClient, and
 * the Next, Previous and Cancel handlers move between steps through UpdateStep. UpdateStep gives
 * the incoming step the shared ItemDataList and folder, asks it through Init for its titles,
 * image, step numbers and button states, and then removes the outgoing step. Before a step is
 * left, DisableControls locks the step and buttons while ValidateData runs, and EnableControls
 * restores them if validation fails. The window size is loaded and saved under the folder
 * component's name, and exceptions in most methods are shown in frmException rather than rethrown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Editors;
using QuariTo.AlbeNix.Email;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Summary description for frmWizard.
    /// </summary>
    public class frmWizard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelDesc;
		public System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelClient;
		private System.ComponentModel.IContainer components;
        private WinPanel winPanel1;
        private Panel panelButtonsSep1;
        private WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;
        private WinButton btnPrev;
        private WinButton btnNext;
        private WinButton btnHelp;
        private Panel panel1;
        private WinButton btnCancel;
        private WinPanel panelDataBottom;
        private QuariTo.Editor.resHotTrack txtDataDesc;
        private WinPanel panelUCClientBig;
        /// <summary>
        /// Hosts the current step; once UpdateStep finishes it holds exactly one control, the step
        /// being shown.
        /// </summary>
        private WinPanel panelUCClient;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private Splitter splitterData2;
        private Panel panelInformation;
        private WinPanel panelInformationClient;
        private RichTextBox txtInformation;
        private System.Windows.Forms.PictureBox picInformation;
        private Splitter splitterData1;
        private WinPanel panelDataBottom2;
        private System.Windows.Forms.Label lblDataDesc;

        /// <summary>
        /// Created once in the constructor and handed to every step in UpdateStep, so all steps
        /// read and write the same item data.
        /// </summary>
        private ItemDataList            _itemDataList;      // list of all window item data
        /// <summary>
        /// Supplies the layout key in the constructor and Dispose, the installation for
        /// _itemDataList, and the component for help.
        /// </summary>
        private IAlbeNixEmailFolder       _folder;            // selected folder

        /// <summary>
        /// Base caption; UpdateStep rebuilds Text from it on each step so step counters do not pile
        /// up.
        /// </summary>
        private string                  _dialogCaption = "";// title (without step data)

        // constructor / destructor
        public frmWizard(string caption, string titleDataDescription, ucBaseWizard firstStep, IAlbeNixEmailFolder folder, System.Drawing.Size minimumWizardSize, string preset, bool showCancel)
        {
            // Errors here are shown in frmException and not rethrown, so the caller can still get
            // a form that is only partly set up.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // Runs right after InitializeComponent so every designer-created control exists
                // when fonts are updated.
                FontUtils.UpdateFont(this);
                _dialogCaption = caption;   // save title to temp var
                _folder = folder;           // save selected folder to temp var
                // Size is set to the minimum first, so a size stored for this folder component can
                // override it on the next line.
                MinimumSize = minimumWizardSize; // min size
                Size = minimumWizardSize;
                
                // set min control size
                panelUCClient.AutoScrollMinSize = firstStep.MinSize;

                // This caption only matters once ShowDescription makes the bottom description
                // panel visible.
                lblDataDesc.Text = titleDataDescription;      // show data title
                
                // Reads a stored size keyed by the folder component's name; Dispose writes it back
                // under the same key.
                LayoutUtils.LoadControlSizeEx(_folder.Component.Name, this);

                btnNext.Text = ResourceUtils.GetString("BTN_NEXT");
                btnPrev.Text = ResourceUtils.GetString("BTN_PREVIOUS");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

                // The folder's Installation is cast to IAlbeNixEmailInstallation, so a folder
                // whose installation is of another type throws here.
                _itemDataList = new ItemDataList((IAlbeNixEmailInstallation)_folder.Installation);
                _itemDataList.Preset = preset; 
                // btnCancel is also the form's CancelButton, so Escape triggers it only while it
                // is shown.
                btnCancel.Visible = showCancel;                     // show cancel button

                // Must run last, because the step reads _itemDataList and _folder, which are set
                // above.
                UpdateStep(firstStep);  // show first (current) step..
            }
            catch(Exception e)
            {
                frmException eForm = new frmException(e);
                eForm.ShowDialog();
            }
        }

        // Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    // Saved before the components are disposed, while the form still has its final
                    // size.
                    LayoutUtils.SaveControlSizeEx(_folder.Component.Name, this);

                    if (components != null )
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
            catch(Exception e)
            {
                frmException eForm = new frmException(e);
                eForm.ShowDialog();
            }
        }

        // show data description windows (show)
        public bool ShowDescription
        {
            get { return panelDataBottom.Visible; }
            set 
            {
                // Z-order is only rebuilt when the panel goes from hidden to shown; docking is
                // laid out from the back control to the front one, so bringing the Fill panel to
                // the front last keeps the splitter between it and the bottom panel.
                if(!panelDataBottom.Visible)
                {
                    if(value == true)
                    {
                        panelDataBottom.BringToFront();
                        splitterData1.BringToFront();
                        panelUCClient.BringToFront();
                    }
                }
                
                panelDataBottom.Visible = value;
                splitterData1.Visible = value; 
            
            }
        }

        // show help button (show)
        public bool ShowHelpButton
        {
            get { return btnHelp.Visible; }
            set { btnHelp.Visible = value; }
        }

	    // set the information text
        public void SetInfomation(string InformationText)
        {
            // InformationText must not be null, since its Length is read; an empty string hides
            // the panel and its splitter.
            txtInformation.Text = InformationText;
            if (InformationText.Length > 0)
            {
                // Same reordering as ShowDescription, with the information panel docked lowest,
                // then splitterData2, the description panel, splitterData1 and the Fill area.
                panelInformation.BringToFront();
            splitterData2.BringToFront();
            panelDataBottom.BringToFront();
            splitterData1.BringToFront();
            panelUCClient.BringToFront();
            }

            panelInformation.Visible = (InformationText.Length > 0);
            splitterData2.Visible = (InformationText.Length > 0);
        }

        // retun description control
        public QuariTo.Editor.resHotTrack DescriptionControl
        {
            get { return txtDataDesc; }
        }

        // get current step
        public ucBaseWizard GetCurrentStep()
        {
            // Returns the first step in the collection. During UpdateStep this is still the
            // outgoing step, because the new one is appended after it; null when no step is
            // hosted.
            foreach(System.Windows.Forms.Control ctrlItem in panelUCClient.Controls)
            {
                if(ctrlItem is ucBaseWizard)
                    return (ucBaseWizard)ctrlItem;
            }
            
            return null;
        }

        // set current step (step, setnext)
        public void SetCurrentStep(ucBaseWizard newStep, bool ForceChange)
        {
            try
            {
                // clear..
                if(panelUCClient.Controls.Count > 0)
                {
                    System.Windows.Forms.Control ctrlItem = GetCurrentStep();
                    if(ctrlItem is ucBaseWizard)
                    {
                        // get enabled controls, an disable them we want to validate passed data
                        ArrayList disableControls = new ArrayList();
                        DisableControls(ctrlItem, disableControls);

                        // ForceChange true skips ValidateData, so the step is replaced even when
                        // its data is invalid.
                        bool bValidate = ForceChange;
                        if(!ForceChange)
                            bValidate = ((ucBaseWizard)ctrlItem).ValidateData(true);

                        if(bValidate)
                        {
                            UpdateStep(newStep); // update to new step..
                        }
                        else
                        {
                            // enable controls
                            EnableControls(disableControls);
                        }
                    }
                    else
                        this.Close();
                }
                else
                    this.Close();
            }
            catch(Exception e)
            {
                frmException eForm = new frmException(e);
                eForm.ShowDialog();
            }
        }

        // cancel
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Yes disposes the current step and closes with Cancel; No keeps the wizard open.
                if (System.Windows.Forms.MessageBox.Show(this, ResourceUtils.GetString("FRM_WIZARD_CANCEL_QUESTION"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // dispose current step..
                    ucBaseWizard ucStep = GetCurrentStep();
                    if(ucStep != null)
                        ucStep.Dispose();

                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                }
                else
                {
                    // btnCancel carries DialogResult.Cancel from the designer, so without
                    // resetting to None a No answer would still close the modal form.
                    this.DialogResult = DialogResult.None;
                }
            }
            catch(Exception exp)
            {
                frmException eForm = new frmException(exp);
                eForm.ShowDialog();
            }
        }
        
        // next
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(panelUCClient.Controls.Count > 0)
                {
                    System.Windows.Forms.Control ctrlItem = GetCurrentStep();
                    if(ctrlItem is ucBaseWizard)
                    {
                        // get enabled controls, an disable them we want to validate passed data
                        ArrayList disableControls = new ArrayList();
                        // No re-enable is needed after a successful move: UpdateStep sets the
                        // button states from the new step, and the disabled old step is removed.
                        DisableControls(ctrlItem, disableControls);

                        if(((ucBaseWizard)ctrlItem).ValidateData(true))
                        {
                            // A null next step means this was the final step, so the wizard closes
                            // with OK.
                            ucBaseWizard ucStep = ((ucBaseWizard)ctrlItem).GetNextStep();

                            if(ucStep == null)
                            {
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                this.Close();
                            }
                            else
                            {
                                UpdateStep(ucStep);
                            }
                        }
                        else
                        {
                            // enable controls
                            EnableControls(disableControls);
                        }
                    }
                    else
                        this.Close();
                }
                else
                    this.Close();
            }
            catch(Exception exp)
            {
                frmException eForm = new frmException(exp);
                eForm.ShowDialog();
            }
        }

        // prev
        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                if(panelUCClient.Controls.Count > 0)
                {
                    System.Windows.Forms.Control ctrlItem = GetCurrentStep();
                    if(ctrlItem is ucBaseWizard)
                    {
                        // get enabled controls, an disable them we want to validate passed data
                        ArrayList disableControls = new ArrayList();
                        DisableControls(ctrlItem, disableControls);

                        ((ucBaseWizard)ctrlItem).ValidateData(false);
                        // The result of ValidateData(false) is ignored, so going back never stops
                        // on invalid data; a null previous step closes the wizard with no
                        // DialogResult set here.
                        ucBaseWizard ucStep = ((ucBaseWizard)ctrlItem).GetPrevStep();
                        if(ucStep == null)
                            this.Close();
                        else
                            UpdateStep(ucStep);
                    }
                    else
                        this.Close();
                }
                else
                    this.Close();
            }
            catch(Exception exp)
            {
                frmException eForm = new frmException(exp);
                eForm.ShowDialog();
            }
        }

        // show help for current control
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Index 0 is the current step once UpdateStep has removed the old ones.
            HelpUtils.ShowWizardHelp(panelUCClient.Controls[0], _folder.Component);
        }

        private void panelDataBottom_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        // link clicked.. open in ie
        private void txtInformation_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process tmpProcess = new System.Diagnostics.Process();
                tmpProcess.StartInfo.FileName = "iexplore.exe";
                // Quotes are removed from the link and it is wrapped in one pair, so it reaches
                // iexplore.exe as a single argument; a null link gives an empty quoted argument,
                // and any failure to start the process is ignored.
                tmpProcess.StartInfo.Arguments = "\"" + (e.LinkText ?? "").Replace("\"", "") + "\"";
                tmpProcess.Start();
            }
            catch
            {
            }
        }

        // disable the step control and the wizard buttons
        private void DisableControls(Control tmpControl, System.Collections.ArrayList disableControls)
        {
            try
            {
                // Only controls this call actually turns off are recorded, so EnableControls turns
                // back on just those and leaves already-disabled buttons as they were.
                if(tmpControl.Enabled)
                {
                    tmpControl.Enabled = false;
                    disableControls.Add(tmpControl);
                }

                if(btnNext.Enabled)
                {
                    btnNext.Enabled = false;
                    disableControls.Add(btnNext);
                }
                if(btnPrev.Enabled)
                {
                    btnPrev.Enabled = false;
                    disableControls.Add(btnPrev);
                }
                
                // btnCancel is recorded even when it was already disabled, so a failed validation
                // always leaves it enabled.
                btnCancel.Enabled = false;
                disableControls.Add(btnCancel);
            }
            catch(Exception e)
            {
                frmException eForm = new frmException(e);
                eForm.ShowDialog();
            }
        }

        // enable controls saved in array list
        private void EnableControls(System.Collections.ArrayList disableControls)
        {
            try
            {
                // Each control is restored on its own, so one that fails does not stop the rest.
                foreach(Control enableControl in disableControls)
                {
                    try
                    {
                        enableControl.Enabled = true;
                    }
                    catch
                    {
                        // occures, when control isn't availible (closed)...
                    }
                }
            }
            catch(Exception e)
            {
                frmException eForm = new frmException(e);
                eForm.ShowDialog();
            }
        }

        // update user control: disable controls in case we can handle a form error
        private void UpdateStep(ucBaseWizard newStep)
        {
            try
            {
                string title = "";
                string titleDesc = "";
                string information = "";
                System.Drawing.Image img = null;
                System.Drawing.Image imgIcon = null;
                int iStep = 0;
                int iStepCount = 0;

                bool stepPrevEnabled = false;
                bool stepNextEnabled = false;

                // Loading stays true while the step gets its data and runs Init, and is cleared
                // only after Init returns.
                newStep.Loading = true;
                
                // load data
                newStep.ItemDataList = _itemDataList;
                newStep.Folder = _folder;
                
                newStep.Dock = System.Windows.Forms.DockStyle.Fill;
                // The step is added to the panel, after any old step, before Init, so it is
                // already parented when Init runs; the old step is removed only later by
                // RemoveOldSteps.
                panelUCClient.Controls.Add(newStep);

                newStep.Init(out title, out titleDesc, out information, out img, out imgIcon, out iStepCount, out iStep, out stepPrevEnabled, out stepNextEnabled);
                newStep.Loading = false;

                // update controls..
                this.Text = _dialogCaption;
                // With 5 steps on step 2, the caption is _dialogCaption followed by
                // FRM_WIZARD_CAPTION_STEP formatted with "5" and "2"; a count of 0 leaves the
                // caption bare.
                if(iStepCount > 0)
                    this.Text += ResourceUtils.GetString("FRM_WIZARD_CAPTION_STEP", iStepCount.ToString(), iStep.ToString());

                lblTitle.Text = title;
                lblTitleDesc.Text = titleDesc;
                SetInfomation(information);
                
                picCaption.Image = img;

                // When iStep equals iStepCount the button reads Finish; a step reporting 0 of 0
                // also shows Finish, and panelDesc is then hidden below.
                btnNext.Text = (iStep == iStepCount) ? ResourceUtils.GetString("BTN_FINISH") : ResourceUtils.GetString("BTN_NEXT");
                btnNext.Enabled = stepNextEnabled;
                btnPrev.Enabled = stepPrevEnabled;
                // Re-enables Cancel, which DisableControls turned off before the move.
                btnCancel.Enabled = true;

                // remove old controls..
                RemoveOldSteps(newStep);

                panelDesc.Visible = (iStepCount != 0);

                // set focus..
                panelUCClient.Focus();
            }
            catch(Exception exp)
            {
                frmException eForm = new frmException(exp);
                eForm.ShowDialog();
            }
        }

        // remove all old controls
        private void RemoveOldSteps(ucBaseWizard newStep)
        {
            // Removes index 0 until only the last control is left, which is the new step appended
            // in UpdateStep; each removed step gets Leaving() first.
            while(panelUCClient.Controls.Count > 1)
            {
                if(panelUCClient.Controls[0] is ucBaseWizard)
                    ((ucBaseWizard)panelUCClient.Controls[0]).Leaving();
                panelUCClient.Controls.RemoveAt(0); // remove old step
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmWizard));
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelUCClientBig = new Xceed.Editors.WinPanel();
            this.panelUCClient = new Xceed.Editors.WinPanel();
            this.splitterData1 = new System.Windows.Forms.Splitter();
            this.panelDataBottom = new Xceed.Editors.WinPanel();
            this.panelDataBottom2 = new Xceed.Editors.WinPanel();
            this.txtDataDesc = new QuariTo.Editor.resHotTrack(this.components);
            this.lblDataDesc = new System.Windows.Forms.Label();
            this.splitterData2 = new System.Windows.Forms.Splitter();
            this.panelInformation = new System.Windows.Forms.Panel();
            this.panelInformationClient = new Xceed.Editors.WinPanel();
            this.txtInformation = new System.Windows.Forms.RichTextBox();
            this.picInformation = new System.Windows.Forms.PictureBox();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPrev = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNext = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelDesc.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.panelUCClientBig.SuspendLayout();
            this.panelDataBottom.SuspendLayout();
            this.panelDataBottom2.SuspendLayout();
            this.panelInformation.SuspendLayout();
            this.panelInformationClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(592, 40);
            this.panelDesc.TabIndex = 2;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(560, 16);
            this.lblTitleDesc.TabIndex = 4;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(560, 20);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(592, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(592, 1);
            this.panelCaption_sep1.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelUCClientBig);
            this.panelClient.Controls.Add(this.winPanel1);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(592, 368);
            this.panelClient.TabIndex = 3;
            // 
            // panelUCClientBig
            // 
            this.panelUCClientBig.Controls.Add(this.panelUCClient);
            this.panelUCClientBig.Controls.Add(this.splitterData1);
            this.panelUCClientBig.Controls.Add(this.panelDataBottom);
            this.panelUCClientBig.Controls.Add(this.splitterData2);
            this.panelUCClientBig.Controls.Add(this.panelInformation);
            this.panelUCClientBig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUCClientBig.DockPadding.All = 5;
            this.panelUCClientBig.Location = new System.Drawing.Point(0, 0);
            this.panelUCClientBig.Name = "panelUCClientBig";
            this.panelUCClientBig.Size = new System.Drawing.Size(592, 339);
            this.panelUCClientBig.TabIndex = 101;
            // 
            // panelUCClient
            // 
            this.panelUCClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUCClient.Location = new System.Drawing.Point(5, 5);
            this.panelUCClient.Name = "panelUCClient";
            this.panelUCClient.Size = new System.Drawing.Size(582, 159);
            this.panelUCClient.TabIndex = 100;
            this.panelUCClient.UIStyle = Xceed.UI.UIStyle.Themed;
            this.panelUCClient.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDataBottom_MouseMove);
            // 
            // splitterData1
            // 
            this.splitterData1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterData1.Location = new System.Drawing.Point(5, 164);
            this.splitterData1.Name = "splitterData1";
            this.splitterData1.Size = new System.Drawing.Size(582, 4);
            this.splitterData1.TabIndex = 102;
            this.splitterData1.TabStop = false;
            this.splitterData1.Visible = false;
            this.splitterData1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDataBottom_MouseMove);
            // 
            // panelDataBottom
            // 
            this.panelDataBottom.Controls.Add(this.panelDataBottom2);
            this.panelDataBottom.Controls.Add(this.lblDataDesc);
            this.panelDataBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDataBottom.Location = new System.Drawing.Point(5, 168);
            this.panelDataBottom.Name = "panelDataBottom";
            this.panelDataBottom.Size = new System.Drawing.Size(582, 116);
            this.panelDataBottom.TabIndex = 98;
            this.panelDataBottom.UIStyle = Xceed.UI.UIStyle.Themed;
            this.panelDataBottom.Visible = false;
            this.panelDataBottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDataBottom_MouseMove);
            // 
            // panelDataBottom2
            // 
            this.panelDataBottom2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThreeDInset;
            this.panelDataBottom2.Controls.Add(this.txtDataDesc);
            this.panelDataBottom2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDataBottom2.DockPadding.All = 2;
            this.panelDataBottom2.Location = new System.Drawing.Point(0, 16);
            this.panelDataBottom2.Name = "panelDataBottom2";
            this.panelDataBottom2.Size = new System.Drawing.Size(582, 100);
            this.panelDataBottom2.TabIndex = 1;
            // 
            // txtDataDesc
            // 
            this.txtDataDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDataDesc.DetectUrls = false;
            this.txtDataDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDataDesc.Font = new System.Drawing.Font("Verdana", 9F);
            this.txtDataDesc.HLText = "resHotTrack1";
            this.txtDataDesc.Location = new System.Drawing.Point(2, 2);
            this.txtDataDesc.Name = "txtDataDesc";
            this.txtDataDesc.RangeHighlightColor = System.Drawing.SystemColors.WindowText;
            this.txtDataDesc.RangeHighlightFont = new System.Drawing.Font("Verdana", 9F);
            this.txtDataDesc.RangeNotSelColor = System.Drawing.Color.Red;
            this.txtDataDesc.RangeNotSelFont = new System.Drawing.Font("Verdana", 9F);
            this.txtDataDesc.RangeSelColor = System.Drawing.Color.Blue;
            this.txtDataDesc.RangeSelFont = new System.Drawing.Font("Verdana", 9F);
            this.txtDataDesc.SelectBackground = true;
            this.txtDataDesc.SelectedBackColor = System.Drawing.Color.Silver;
            this.txtDataDesc.Size = new System.Drawing.Size(576, 94);
            this.txtDataDesc.TabIndex = 0;
            this.txtDataDesc.TabStop = false;
            this.txtDataDesc.Text = "resHotTrack1";
            // 
            // lblDataDesc
            // 
            this.lblDataDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDataDesc.Location = new System.Drawing.Point(0, 0);
            this.lblDataDesc.Name = "lblDataDesc";
            this.lblDataDesc.Size = new System.Drawing.Size(582, 16);
            this.lblDataDesc.TabIndex = 3;
            this.lblDataDesc.Text = "description:";
            // 
            // splitterData2
            // 
            this.splitterData2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterData2.Location = new System.Drawing.Point(5, 284);
            this.splitterData2.Name = "splitterData2";
            this.splitterData2.Size = new System.Drawing.Size(582, 4);
            this.splitterData2.TabIndex = 99;
            this.splitterData2.TabStop = false;
            this.splitterData2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDataBottom_MouseMove);
            // 
            // panelInformation
            // 
            this.panelInformation.Controls.Add(this.panelInformationClient);
            this.panelInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInformation.Location = new System.Drawing.Point(5, 288);
            this.panelInformation.Name = "panelInformation";
            this.panelInformation.Size = new System.Drawing.Size(582, 46);
            this.panelInformation.TabIndex = 101;
            this.panelInformation.Visible = false;
            // 
            // panelInformationClient
            // 
            this.panelInformationClient.BackColor = System.Drawing.SystemColors.Info;
            this.panelInformationClient.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThreeDInset;
            this.panelInformationClient.Controls.Add(this.txtInformation);
            this.panelInformationClient.Controls.Add(this.picInformation);
            this.panelInformationClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInformationClient.DockPadding.All = 2;
            this.panelInformationClient.Location = new System.Drawing.Point(0, 0);
            this.panelInformationClient.Name = "panelInformationClient";
            this.panelInformationClient.Size = new System.Drawing.Size(582, 46);
            this.panelInformationClient.TabIndex = 0;
            this.panelInformationClient.UIStyle = Xceed.UI.UIStyle.Themed;
            // 
            // txtInformation
            // 
            this.txtInformation.BackColor = System.Drawing.SystemColors.Info;
            this.txtInformation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInformation.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInformation.Location = new System.Drawing.Point(22, 2);
            this.txtInformation.Name = "txtInformation";
            this.txtInformation.ReadOnly = true;
            this.txtInformation.Size = new System.Drawing.Size(556, 40);
            this.txtInformation.TabIndex = 1;
            this.txtInformation.TabStop = false;
            this.txtInformation.Text = "";
            this.txtInformation.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtInformation_LinkClicked);
            this.txtInformation.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDataBottom_MouseMove);
            // 
            // picInformation
            // 
            this.picInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.picInformation.Image = ((System.Drawing.Image)(resources.GetObject("picInformation.Image")));
            this.picInformation.Location = new System.Drawing.Point(2, 2);
            this.picInformation.Name = "picInformation";
            this.picInformation.Size = new System.Drawing.Size(20, 40);
            this.picInformation.TabIndex = 0;
            this.picInformation.TabStop = false;
            this.picInformation.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDataBottom_MouseMove);
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.btnCancel);
            this.winPanel1.Controls.Add(this.panel1);
            this.winPanel1.Controls.Add(this.btnPrev);
            this.winPanel1.Controls.Add(this.panelButtonsSep1);
            this.winPanel1.Controls.Add(this.btnNext);
            this.winPanel1.Controls.Add(this.btnHelp);
            this.winPanel1.Controls.Add(this.panelButtonsTop1);
            this.winPanel1.Controls.Add(this.panelButtonsTop2);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.winPanel1.DockPadding.Left = 5;
            this.winPanel1.DockPadding.Right = 5;
            this.winPanel1.Location = new System.Drawing.Point(0, 339);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(592, 29);
            this.winPanel1.TabIndex = 100;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Themed;
            this.winPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDataBottom_MouseMove);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(303, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "BTN_CANCEL";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(395, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(4, 24);
            this.panel1.TabIndex = 5;
            // 
            // btnPrev
            // 
            this.btnPrev.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPrev.Location = new System.Drawing.Point(399, 5);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(92, 24);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.Text = "BTN_PREV";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(491, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnNext
            // 
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNext.Location = new System.Drawing.Point(495, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(92, 24);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "BTN_NEXT";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Location = new System.Drawing.Point(5, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 24);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "BTN_HELP";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(5, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(582, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(5, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(582, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // frmWizard
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 350);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelDesc);
            this.DockPadding.Bottom = 15;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 350);
            this.Name = "frmWizard";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "[WIZARD CAPTION]";
            this.panelDesc.ResumeLayout(false);
            this.panelClient.ResumeLayout(false);
            this.panelUCClientBig.ResumeLayout(false);
            this.panelDataBottom.ResumeLayout(false);
            this.panelDataBottom2.ResumeLayout(false);
            this.panelInformation.ResumeLayout(false);
            this.panelInformationClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
