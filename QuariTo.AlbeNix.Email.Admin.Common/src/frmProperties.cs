/*
 * Shows a set of ucBaseWizard pages as one modal properties dialog for an item in a folder, with a
 * list of page titles on the left and the selected page filling panelData. The constructor sizes
 * the form from the largest page MinSize, creates or takes the shared ItemDataList, restores the
 * saved window layout and calls UpdatePages, which docks and loads every page and then collects
 * its title, description, information text and image. Picking a list entry validates the page
 * shown before, without blocking, then shows the chosen page and hides the rest. OK first
 * validates every page, then saves every page, and closes with DialogResult.OK only if all of them
 * succeed. Errors along the way are shown in frmException rather than passed on.
 */
namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
    using System.Web;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Diagnostics;

    using QuariTo.AlbeNix.Email.Data.Common;
    using QuariTo.AlbeNix.Email.Resources;


    /// <summary>
    /// Every control in the pages array is cast to ucBaseWizard, here and in btnOK_Click and
    /// btnHelp_Click, so each page must derive from it.
    /// </summary>
    public class frmProperties : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panelDesc;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.Panel panelCaption_sep2;
        private System.Windows.Forms.Panel panelCaption_sep1;
        private System.Windows.Forms.Panel panelClient;
        private System.ComponentModel.IContainer components;

        // for non-wizards
        private Xceed.Editors.WinPanel panelData;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;

        // for wizards
        private Xceed.Editors.WinPanel panelDataClient;
        private System.Windows.Forms.Splitter splitterLeft;
        private QuariTo.Editor.resHotTrack txtDataDesc;
        private Xceed.Editors.WinPanel panelDataLeft;
        private Xceed.SmartUI.Controls.ToolBar.Tool tool1;
        private Xceed.SmartUI.Controls.ToolBar.Tool tool2;
        private Xceed.SmartUI.Controls.ToolBar.CheckTool checkTool4;
        private System.Windows.Forms.ListBox listboxPages;
        private System.Windows.Forms.ImageList imagelistPages;
        private System.Windows.Forms.Label lblTitleDesc;

        /// <summary>
        /// A single list is handed to every page in UpdatePages, so all pages read and write the
        /// same item data; its AdditionalInformation also goes to the help call.
        /// </summary>
        private ItemDataList _itemDataList;
        private IAlbeNixEmailInstallation _installation;
        private IAlbeNixEmailFolder _folderEX;
        /// <summary>
        /// Passed unchanged to each page's LoadPropertyData.
        /// </summary>
        private object _item;
        /// <summary>
        /// Starts at 100 x 100 and only grows, one dimension at a time. For example, pages of 300 x
        /// 80 and 200 x 250 give 300 x 250, which becomes panelData's AutoScrollMinSize, so a
        /// smaller window scrolls instead of clipping the page.
        /// </summary>
        private System.Drawing.Size _minPageSize = new Size(100, 100);
        private System.Windows.Forms.Splitter splitterDataWindow2;
        private System.Windows.Forms.Panel panelInformation;
        private System.Windows.Forms.Splitter splitterDataWindow1;
        private System.Windows.Forms.PictureBox picInformation;
        private System.Windows.Forms.RichTextBox txtInformation;
        private Xceed.Editors.WinPanel panelInformationClient;
        private System.Windows.Forms.Label lblDataDesc;

        /// <summary>
        /// Page shown last. It is validated with ValidateData(false) before another page replaces
        /// it.
        /// </summary>
        private ucBaseWizard _previousStep;
        /// <summary>
        /// This array and the two after it are parallel: index i holds the page, title description
        /// and information text for listboxPages item i. UpdatePages fills them.
        /// </summary>
        private System.Windows.Forms.Control[] _pageIndex;
        private string[] _pageTitleDesc;
        private string[] _informationText;
        private Xceed.Editors.WinPanel panelDataBottom;
        private Xceed.Editors.WinPanel panelDataBottom2;
        private System.Windows.Forms.Label lblKoord;
        private System.Windows.Forms.Label lblID;


        /// <summary>
        /// LoadSuccess turns false only when UpdatePages reports failure. An exception thrown in
        /// the constructor is shown to the user but leaves LoadSuccess true. pages must have at
        /// least one entry, because pages[0].Name forms the layout key.
        /// </summary>
        public frmProperties(
            System.Windows.Forms.Control[] pages,
            IAlbeNixEmailFolder folder,
            System.Drawing.Size minimumPropertiesSize,
            bool showDescriptionDialog,
            object item,
            string formCaption,
            string titleCaption,
            string titleDesc,
            string titleDataDescription,
            string additionalInfo,
            ItemDataList overrideItemDataList,
            out bool LoadSuccess)
        {
            LoadSuccess = true;

            try {
                
                // Must run first, since every control used below, including listboxPages whose
                // width is added to MinimumSize, is created there.
                InitializeComponent(); 


                // ------------------------- GUI -------------------------

                FontUtils.UpdateFont(this);
                
                // size constraints for properties dialog
                MinimumSize = new Size(minimumPropertiesSize.Width + this.listboxPages.Width, minimumPropertiesSize.Height);

                // compute min/max size for strange dialog dimensions
                Size = minimumPropertiesSize;
                
                //
                // compute the maximum size of the property pages
                //
                foreach(Control p in pages) {

                    // A control that is not a ucBaseWizard throws InvalidCastException here, which
                    // ends in the catch below.
                    ucBaseWizard page = (ucBaseWizard) p;

                    // compute the width of the pages
                    if(page.MinSize.Width > _minPageSize.Width)
                        _minPageSize = new Size(page.MinSize.Width, _minPageSize.Height);

                    // compute the height of the pages
                    if(page.MinSize.Height > _minPageSize.Height)
                        _minPageSize = new Size(_minPageSize.Width, page.MinSize.Height);
                }

                // set the dimensions
                panelData.AutoScrollMinSize = _minPageSize;

                //
                // Dieses Überschreiben der ItemDataList stellt eine Ausnahmebehandlung dar und wird
                // benötigt, bei der Bearbeitung der Eigenschaften eines Emailaccounts, welcher mit 
                // frmProperties bearbeitet wird.
                // 
                _installation = (IAlbeNixEmailInstallation) folder.Installation;
                                
                
                // The folder feeds the layout key, the id label and each page's Folder property.
                _folderEX = folder;

				this._item = item;

                // initialize and stop if this fails
                _itemDataList = overrideItemDataList == null ? new ItemDataList(_installation) : overrideItemDataList;
                // Set on either the new or the override list, so the additionalInfo argument
                // always reaches btnHelp_Click.
                _itemDataList.AdditionalInformation = additionalInfo;

                // load saved size constraints
                LayoutUtils.LoadControlSizeEx(_folderEX.Component.Name + pages[0].Name, this);

                // set window titles
                this.Text = formCaption;
                lblTitle.Text = titleCaption;
                lblTitleDesc.Text = titleDesc;
                lblDataDesc.Text = titleDataDescription;

                // set button captions
                btnOK.Text = ResourceUtils.GetString("BTN_OK");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
                
                // The description panel and its splitter start hidden in the designer and are
                // switched together.
                panelDataBottom.Visible = showDescriptionDialog;
                splitterDataWindow2.Visible = showDescriptionDialog;

                // Runs last, so the pages receive the installation, folder, item and data list set
                // above.
                if(!UpdatePages(pages))
                    LoadSuccess = false;

            } catch(Exception ex) {
                
                // The dialog is modal, and the form is still returned to the caller after it
                // closes.
                frmException error = new frmException(ex); error.ShowDialog();
            }
        }

        /// <summary>
        /// Saves the layout under the same key the constructor loaded it from: component name plus
        /// first page name. Saving happens only when disposing is true, while the controls still
        /// exist.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try {
                if(disposing) {

                    // save layout information
                    LayoutUtils.SaveControlSizeEx(_folderEX.Component.Name + _pageIndex[0].Name, this);

                    
                    if(components != null)
                        components.Dispose();
                }

                base.Dispose(disposing);

            } catch(Exception ex) {
                
                frmException error = new frmException(ex); error.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the first visible ucBaseWizard in panelData. Because
        /// listboxPages_SelectedIndexChanged hides every other page, this is the selected page, or
        /// null before any page has been shown.
        /// </summary>
        public ucBaseWizard GetCurrentStep()
        {
            foreach(System.Windows.Forms.Control c in panelData.Controls){
                if(c is ucBaseWizard && (c as ucBaseWizard).Visible){
                    return (ucBaseWizard)c;
                }
            }
                
            return null;
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged, which switches pages. A value of -1
        /// clears the selection and leaves the current page visible.
        /// </summary>
        public void SetCurrentTabIndex(int Index)
        {
            listboxPages.SelectedIndex = Index;
        }

        public bool ShowDescription{
            get{return panelDataBottom.Visible; }
            set{
                //
                // ensure the Panel of the 
                // description is visible
                //
                if(!panelDataBottom.Visible && value == true){
                    panelDataBottom.BringToFront();
                    splitterDataWindow2.BringToFront();
                    panelInformation.BringToFront();
                    splitterDataWindow1.BringToFront();
                    panelData.BringToFront();
                }
                
                panelDataBottom.Visible = value;
                
                // The splitter follows the panel, so no orphan splitter bar remains.
                splitterDataWindow2.Visible = value;
            }
        }

        /// <summary>
        /// Gives callers the description editor inside panelDataBottom. This form sets its text
        /// only in the designer.
        /// </summary>
        public QuariTo.Editor.resHotTrack DescriptionControl{ get {return txtDataDesc; } }

        /// <summary>
        /// Empty text hides the information panel and splitterDataWindow1. A null argument throws
        /// at Length.
        /// </summary>
        public void SetInfomation(string InformationText)
        {
            txtInformation.Text = InformationText;
            
            // Same z-order technique as ShowDescription, but brought in the opposite order, so the
            // information panel lands at the bottom edge with the description panel above it.
            if(InformationText.Length > 0 ){
                panelInformation.BringToFront();
                splitterDataWindow2.BringToFront();
                panelDataBottom.BringToFront();
                splitterDataWindow1.BringToFront();
                panelData.BringToFront();
            }

            panelInformation.Visible = InformationText.Length > 0;
            splitterDataWindow1.Visible = InformationText.Length > 0;
        }

        /// <summary>
        /// listboxPages is OwnerDrawFixed with 30-pixel rows, so this handler draws each title
        /// itself.
        /// </summary>
        private void listboxPages_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            string s = ((ListBox)sender).Items[e.Index].ToString();
            SizeF size = e.Graphics.MeasureString(s, e.Font);
            // Centers the text vertically. With a 30-pixel row and a 14-pixel text height, the y
            // offset is (30 - 14) / 2 = 8.
            Point pos = new Point(e.Bounds.X + 2, e.Bounds.Y + (int) ((e.Bounds.Height - size.Height) / 2));

            // check if the entered text fits into the cell
            if((pos.X + size.Width) > e.Bounds.Width){
                string tmp = s;
                string tmp2 = "";

                do{
                    tmp = tmp.Substring(0, tmp.Length - 1);
                    tmp2 = tmp + "...";

                    size = e.Graphics.MeasureString(tmp2, e.Font);

                }while(pos.X + size.Width > e.Bounds.Width && tmp.Length > 0);

                s = tmp2;
            }

            // draw
            e.DrawBackground();

            // A silver separator one pixel above the row's bottom, inset 5 pixels on each side.
            e.Graphics.DrawLine(new Pen(Color.Silver, 1), e.Bounds.X + 5, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.X + e.Bounds.Width - 5, e.Bounds.Y + e.Bounds.Height - 1);
            e.Graphics.DrawString(s, e.Font, new SolidBrush(e.ForeColor), pos);

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Redraws so the truncation above is recomputed for the new width.
        /// </summary>
        private void listboxPages_SizeChanged(object sender, System.EventArgs e)
        {
            listboxPages.Refresh();
        }

        private void listboxPages_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try {
                if(listboxPages.SelectedIndex != -1) {

                    // -------------------------------------------
                    // 
                    // bei Fehlern in anderen Seiten oder 
                    // zusaetzliche Bemerkung bei diesem Dialog.
                    // 
                    // -------------------------------------------

					if (_previousStep != null) {
                        // The result is ignored, so an invalid page never blocks switching; the
                        // blocking check happens in btnOK_Click with ValidateData(true).
                        _previousStep.ValidateData(false);
					}

					// The selected index addresses the parallel arrays filled by UpdatePages.
					ucBaseWizard p = (ucBaseWizard) _pageIndex[listboxPages.SelectedIndex];
                    p.Dock = DockStyle.Fill; 
                    p.Visible = true;
                    _previousStep = p;

                    // update the caption about the page
                    lblTitleDesc.Text = _pageTitleDesc[listboxPages.SelectedIndex];

                    // update the information text and image if aviable
                    SetInfomation(_informationText[listboxPages.SelectedIndex]);

                    // Hiding every other page keeps exactly one visible, which GetCurrentStep
                    // relies on.
                    foreach(Control page in panelData.Controls)
                        if(page != p)
                            page.Visible = false;
                }

            } catch(Exception ex) {

                frmException error = new frmException(ex); error.ShowDialog();
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try {
                
                // first step: validate inputs
                panelClient.Enabled = false; int iLoop;
                // Every page is validated before any page saves, so no data is written while
                // another page is invalid. The loop index doubles as the list index, because
                // UpdatePages added the pages to panelData in list order.
                for(iLoop = 0; iLoop < panelData.Controls.Count; iLoop ++) {
                    
                    if(!((ucBaseWizard) panelData.Controls[iLoop]).ValidateData(true)) {

                        // activate the ui again
                        panelClient.Enabled = true;

                        // focus the faulty page
                        listboxPages.SelectedIndex = iLoop;

                        // Returning leaves the dialog open, with the faulty page selected and the
                        // UI enabled again.
                        return;
                    }
                }

                // second step: save the data
                for(iLoop = 0; iLoop < panelData.Controls.Count; iLoop ++) {

                    // Pages before a failing one have already saved at this point; only the pages
                    // from the failing one onward are skipped.
                    if(!((ucBaseWizard) panelData.Controls[iLoop]).SavePropertyData()) {

                        // activate the ui again
                        panelClient.Enabled = true;

                        // focus the page that was not saved
                        listboxPages.SelectedIndex = iLoop;

                        return;
                    }
                }

                // exit
                this.DialogResult = DialogResult.OK;

                // DialogResult is set before Close, so the caller of ShowDialog receives OK.
                Close();

            } catch(Exception ex) {

                // activate the ui again
                panelClient.Enabled = true;

                frmException error = new frmException(ex); error.ShowDialog();
            }
        }

        private void txtInformation_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            try{
                //
                // Link in ein Fenster mit dem IE laden.
                //
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                // Starts the named executable with the clicked link text as its argument. Any
                // failure is swallowed silently.
                p.StartInfo.FileName = "iexplore.exe";
                p.StartInfo.Arguments = e.LinkText;
                p.Start();
            }catch{
            }
        }

        private void panelData_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns false as soon as one page's LoadPropertyData fails, leaving later pages unloaded
        /// and the list empty. An exception is shown and also gives false.
        /// </summary>
        private bool UpdatePages(Control[] pages)
        {
            try {

                // get list of available pages and titles
                _pageIndex = new Control[pages.Length];
                _pageTitleDesc = new string[pages.Length];
                _informationText = new string[pages.Length];

                // lblID is hidden in the designer.
                this.lblID.Text = "fid:" + this._folderEX.Id ;

                // initialize the available pages and load data
                int iLoop;
                for(iLoop = 0; iLoop < pages.Length; iLoop ++) {

                    ucBaseWizard page = (ucBaseWizard) pages[iLoop];

                    // position
                    page.Visible = false; page.Dock = DockStyle.Fill;
                    // The order in which pages are added fixes their index in panelData.Controls,
                    // which btnOK_Click and btnHelp_Click use as the list index.
                    panelData.Controls.Add(page); _pageIndex[iLoop] = page;

                    // load data
                    page.Loading = true;
                    
                    // setting mode & other parameters
                    page.PropertiesMode = true;
                    // Folder and the shared data list are set before LoadPropertyData, so the page
                    // can use both while loading.
                    page.Folder = this._folderEX;

                    page.ItemDataList = _itemDataList;

                    if(!page.LoadPropertyData(_item)){
                        return false;
                    }

                    page.Loading = false;
                }

                // now ask the pages for their texts to display
                for(iLoop = 0; iLoop < pages.Length; iLoop ++) {

                    // This second pass runs only after every page has loaded successfully.
                    ucBaseWizard page = (ucBaseWizard) pages[iLoop];

                    // get parameters to the pages
                    page.Loading = true;

                    string strTitle;
                    string strTitleDesc;
                    string strInformationText;
                    System.Drawing.Image imageLeft;
                    System.Drawing.Image imageTop;
                    int leftWidth;
					int wizardStep;
                    bool isVisibleWizardStep;
					bool IsRootPanel;

                    // Of Init's outputs, only the title, title description, information text and
                    // top image are used here.
                    page.Init(out strTitle, out strTitleDesc, out strInformationText, out imageLeft, out imageTop, out wizardStep, out leftWidth, out isVisibleWizardStep, out IsRootPanel);

					page.Loading = false;

                    // A non-empty override wins. For example, an OverrideTitleDesc of "Server"
                    // replaces whatever Init returned, while an empty one keeps Init's text.
                    _pageTitleDesc[iLoop] = page.OverrideTitleDesc.Length > 0 ? page.OverrideTitleDesc : strTitleDesc;
                    _informationText[iLoop] = page.OverrrideInformationText.Length > 0 ? page.OverrrideInformationText : strInformationText;
                    // add image and title
                    imagelistPages.Images.Add(imageTop);
                    // Items are added in page order, keeping list index i matched to
                    // _pageIndex[i].
                    listboxPages.Items.Add(page.OverrideTitle.Length > 0 ? page.OverrideTitle : strTitle);

                    // display the first image as caption
                    if(iLoop == 0)
                        picCaption.Image = imageTop;
                }

                // display the first page
                listboxPages.Focus();
                // Selecting index 0 raises SelectedIndexChanged, which shows the first page. This
                // must come after the parallel arrays are filled.
                listboxPages.SelectedIndex = 0;

                // hide the left panel if there is only one page
                if(pages.Length == 1)
                    panelDataLeft.Visible = false;

                // make layout
                panelData.Focus();

            } catch(Exception ex) {
                
                frmException error = new frmException(ex); error.ShowDialog();
                return false;
            }
            
            return true;
        }


        /// <summary>
        /// Passes the control at the selected list index in panelData, the folder's component, the
        /// additional information and the index to the help routine.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
			HelpUtils.ShowWizardHelp((System.Windows.Forms.Control)panelData.Controls[listboxPages.SelectedIndex], this._folderEX.Component, _itemDataList.AdditionalInformation, listboxPages.SelectedIndex);				
        }

        /// <summary>
        /// Builds the layout. panelDataClient receives panelData first and panelDataLeft last, so
        /// docking starts from panelDataLeft on the left, then splitterLeft, then the bottom
        /// panels, with panelData filling the rest. The information and description panels and
        /// their splitters start hidden. Cancel carries DialogResult.Cancel and is the
        /// CancelButton, so it closes without validating; OK is the AcceptButton.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProperties));
			this.panelDesc = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelDataClient = new Xceed.Editors.WinPanel();
			this.panelData = new Xceed.Editors.WinPanel();
			this.splitterDataWindow1 = new System.Windows.Forms.Splitter();
			this.panelDataBottom = new Xceed.Editors.WinPanel();
			this.panelDataBottom2 = new Xceed.Editors.WinPanel();
			this.txtDataDesc = new QuariTo.Editor.resHotTrack(this.components);
			this.lblDataDesc = new System.Windows.Forms.Label();
			this.splitterDataWindow2 = new System.Windows.Forms.Splitter();
			this.panelInformation = new System.Windows.Forms.Panel();
			this.panelInformationClient = new Xceed.Editors.WinPanel();
			this.txtInformation = new System.Windows.Forms.RichTextBox();
			this.picInformation = new System.Windows.Forms.PictureBox();
			this.splitterLeft = new System.Windows.Forms.Splitter();
			this.panelDataLeft = new Xceed.Editors.WinPanel();
			this.listboxPages = new System.Windows.Forms.ListBox();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.lblID = new System.Windows.Forms.Label();
			this.lblKoord = new System.Windows.Forms.Label();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.checkTool4 = new Xceed.SmartUI.Controls.ToolBar.CheckTool("checkTool4");
			this.tool1 = new Xceed.SmartUI.Controls.ToolBar.Tool("tool1");
			this.tool2 = new Xceed.SmartUI.Controls.ToolBar.Tool("tool2");
			this.imagelistPages = new System.Windows.Forms.ImageList(this.components);
			this.panelDesc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelClient.SuspendLayout();
			this.panelDataClient.SuspendLayout();
			this.panelDataBottom.SuspendLayout();
			this.panelDataBottom2.SuspendLayout();
			this.panelInformation.SuspendLayout();
			this.panelInformationClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInformation)).BeginInit();
			this.panelDataLeft.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDesc
			// 
			this.panelDesc.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
			this.panelDesc.Controls.Add(this.lblTitleDesc);
			this.panelDesc.Controls.Add(this.lblTitle);
			this.panelDesc.Controls.Add(this.picCaption);
			this.panelDesc.Controls.Add(this.panelCaption_sep2);
			this.panelDesc.Controls.Add(this.panelCaption_sep1);
			this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDesc.Location = new System.Drawing.Point(0, 0);
			this.panelDesc.Name = "panelDesc";
			this.panelDesc.Size = new System.Drawing.Size(692, 40);
			this.panelDesc.TabIndex = 3;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(660, 16);
			this.lblTitleDesc.TabIndex = 0;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(660, 20);
			this.lblTitle.TabIndex = 1;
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
			this.panelCaption_sep2.Size = new System.Drawing.Size(692, 1);
			this.panelCaption_sep2.TabIndex = 2;
			// 
			// panelCaption_sep1
			// 
			this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep1.Name = "panelCaption_sep1";
			this.panelCaption_sep1.Size = new System.Drawing.Size(692, 1);
			this.panelCaption_sep1.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panelDataClient);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(692, 418);
			this.panelClient.TabIndex = 4;
			// 
			// panelDataClient
			// 
			this.panelDataClient.Controls.Add(this.panelData);
			this.panelDataClient.Controls.Add(this.splitterDataWindow1);
			this.panelDataClient.Controls.Add(this.panelDataBottom);
			this.panelDataClient.Controls.Add(this.splitterDataWindow2);
			this.panelDataClient.Controls.Add(this.panelInformation);
			this.panelDataClient.Controls.Add(this.splitterLeft);
			this.panelDataClient.Controls.Add(this.panelDataLeft);
			this.panelDataClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDataClient.Location = new System.Drawing.Point(10, 10);
			this.panelDataClient.Name = "panelDataClient";
			this.panelDataClient.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelDataClient.Size = new System.Drawing.Size(672, 379);
			this.panelDataClient.TabIndex = 96;
			this.panelDataClient.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// panelData
			// 
			this.panelData.AutoScroll = true;
			this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelData.Location = new System.Drawing.Point(128, 0);
			this.panelData.Name = "panelData";
			this.panelData.Size = new System.Drawing.Size(544, 204);
			this.panelData.TabIndex = 96;
			this.panelData.SizeChanged += new System.EventHandler(this.panelData_SizeChanged);
			// 
			// splitterDataWindow1
			// 
			this.splitterDataWindow1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterDataWindow1.Location = new System.Drawing.Point(128, 204);
			this.splitterDataWindow1.Name = "splitterDataWindow1";
			this.splitterDataWindow1.Size = new System.Drawing.Size(544, 4);
			this.splitterDataWindow1.TabIndex = 101;
			this.splitterDataWindow1.TabStop = false;
			this.splitterDataWindow1.Visible = false;
			// 
			// panelDataBottom
			// 
			this.panelDataBottom.Controls.Add(this.panelDataBottom2);
			this.panelDataBottom.Controls.Add(this.lblDataDesc);
			this.panelDataBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelDataBottom.Location = new System.Drawing.Point(128, 208);
			this.panelDataBottom.Name = "panelDataBottom";
			this.panelDataBottom.Size = new System.Drawing.Size(544, 116);
			this.panelDataBottom.TabIndex = 97;
			this.panelDataBottom.Visible = false;
			// 
			// panelDataBottom2
			// 
			this.panelDataBottom2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
			this.panelDataBottom2.Controls.Add(this.txtDataDesc);
			this.panelDataBottom2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDataBottom2.Location = new System.Drawing.Point(0, 16);
			this.panelDataBottom2.Name = "panelDataBottom2";
			this.panelDataBottom2.Padding = new System.Windows.Forms.Padding(2);
			this.panelDataBottom2.Size = new System.Drawing.Size(544, 100);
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
			this.txtDataDesc.Size = new System.Drawing.Size(538, 94);
			this.txtDataDesc.TabIndex = 0;
			this.txtDataDesc.TabStop = false;
			this.txtDataDesc.Text = "resHotTrack1";
			// 
			// lblDataDesc
			// 
			this.lblDataDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDataDesc.Location = new System.Drawing.Point(0, 0);
			this.lblDataDesc.Name = "lblDataDesc";
			this.lblDataDesc.Size = new System.Drawing.Size(544, 16);
			this.lblDataDesc.TabIndex = 2;
			this.lblDataDesc.Text = "description:";
			// 
			// splitterDataWindow2
			// 
			this.splitterDataWindow2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterDataWindow2.Location = new System.Drawing.Point(128, 324);
			this.splitterDataWindow2.Name = "splitterDataWindow2";
			this.splitterDataWindow2.Size = new System.Drawing.Size(544, 4);
			this.splitterDataWindow2.TabIndex = 98;
			this.splitterDataWindow2.TabStop = false;
			this.splitterDataWindow2.Visible = false;
			// 
			// panelInformation
			// 
			this.panelInformation.Controls.Add(this.panelInformationClient);
			this.panelInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelInformation.Location = new System.Drawing.Point(128, 328);
			this.panelInformation.Name = "panelInformation";
			this.panelInformation.Size = new System.Drawing.Size(544, 46);
			this.panelInformation.TabIndex = 100;
			this.panelInformation.Visible = false;
			// 
			// panelInformationClient
			// 
			this.panelInformationClient.BackColor = System.Drawing.SystemColors.Info;
			this.panelInformationClient.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
			this.panelInformationClient.Controls.Add(this.txtInformation);
			this.panelInformationClient.Controls.Add(this.picInformation);
			this.panelInformationClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelInformationClient.Location = new System.Drawing.Point(0, 0);
			this.panelInformationClient.Name = "panelInformationClient";
			this.panelInformationClient.Padding = new System.Windows.Forms.Padding(2);
			this.panelInformationClient.Size = new System.Drawing.Size(544, 46);
			this.panelInformationClient.TabIndex = 0;
			// 
			// txtInformation
			// 
			this.txtInformation.BackColor = System.Drawing.SystemColors.Info;
			this.txtInformation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtInformation.Cursor = System.Windows.Forms.Cursors.Default;
			this.txtInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtInformation.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtInformation.Location = new System.Drawing.Point(22, 2);
			this.txtInformation.Name = "txtInformation";
			this.txtInformation.ReadOnly = true;
			this.txtInformation.Size = new System.Drawing.Size(518, 40);
			this.txtInformation.TabIndex = 1;
			this.txtInformation.TabStop = false;
			this.txtInformation.Text = "";
			this.txtInformation.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtInformation_LinkClicked);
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
			// 
			// splitterLeft
			// 
			this.splitterLeft.Location = new System.Drawing.Point(124, 0);
			this.splitterLeft.MinSize = 100;
			this.splitterLeft.Name = "splitterLeft";
			this.splitterLeft.Size = new System.Drawing.Size(4, 374);
			this.splitterLeft.TabIndex = 99;
			this.splitterLeft.TabStop = false;
			// 
			// panelDataLeft
			// 
			this.panelDataLeft.AutoScroll = true;
			this.panelDataLeft.AutoScrollMinSize = new System.Drawing.Size(50, 100);
			this.panelDataLeft.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
			this.panelDataLeft.Controls.Add(this.listboxPages);
			this.panelDataLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelDataLeft.Location = new System.Drawing.Point(0, 0);
			this.panelDataLeft.Name = "panelDataLeft";
			this.panelDataLeft.Size = new System.Drawing.Size(124, 374);
			this.panelDataLeft.TabIndex = 0;
			// 
			// listboxPages
			// 
			this.listboxPages.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listboxPages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listboxPages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listboxPages.ItemHeight = 30;
			this.listboxPages.Location = new System.Drawing.Point(0, 0);
			this.listboxPages.Name = "listboxPages";
			this.listboxPages.Size = new System.Drawing.Size(122, 360);
			this.listboxPages.TabIndex = 0;
			this.listboxPages.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listboxPages_DrawItem);
			this.listboxPages.SelectedIndexChanged += new System.EventHandler(this.listboxPages_SelectedIndexChanged);
			this.listboxPages.SizeChanged += new System.EventHandler(this.listboxPages_SizeChanged);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.lblID);
			this.panelButtons.Controls.Add(this.lblKoord);
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 389);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(672, 29);
			this.panelButtons.TabIndex = 99;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblID
			// 
			this.lblID.Location = new System.Drawing.Point(240, 8);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(156, 20);
			this.lblID.TabIndex = 7;
			this.lblID.Visible = false;
			// 
			// lblKoord
			// 
			this.lblKoord.Location = new System.Drawing.Point(96, 8);
			this.lblKoord.Name = "lblKoord";
			this.lblKoord.Size = new System.Drawing.Size(140, 20);
			this.lblKoord.TabIndex = 6;
			this.lblKoord.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(484, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(576, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(580, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// btnHelp
			// 
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(0, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 24);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(672, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(672, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// checkTool4
			// 
			this.checkTool4.Grouped = true;
			this.checkTool4.Image = ((System.Drawing.Image)(resources.GetObject("checkTool4.Image")));
			this.checkTool4.Name = "checkTool4";
			this.checkTool4.Text = "checkTool4";
			// 
			// tool1
			// 
			this.tool1.Name = "tool1";
			this.tool1.Text = "tool1";
			// 
			// tool2
			// 
			this.tool2.Name = "tool2";
			this.tool2.Text = "tool2";
			// 
			// imagelistPages
			// 
			this.imagelistPages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imagelistPages.ImageSize = new System.Drawing.Size(24, 24);
			this.imagelistPages.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// frmProperties
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(692, 473);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelDesc);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProperties";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "[PROPERTIES CAPTION]";
			this.panelDesc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.panelDataClient.ResumeLayout(false);
			this.panelDataBottom.ResumeLayout(false);
			this.panelDataBottom2.ResumeLayout(false);
			this.panelInformation.ResumeLayout(false);
			this.panelInformationClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picInformation)).EndInit();
			this.panelDataLeft.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
    }
}
