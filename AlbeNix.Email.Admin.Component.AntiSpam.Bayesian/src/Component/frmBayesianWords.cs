/*
 * Loads the Bayesian filter's word tokens from a remote TokenManager into a read-only grid that
 * shows each word's ham and spam counts, and lets the user mark words to remove from the server.
 * FillList fills the grid, and nothing in the constructor loads any data. FillList and btnOK_Click
 * each check that the PPE_BAYESIAN setting exists and then open their own TokenManager connection
 * through the shared _installation. Pressing Delete only hides rows, which keeps each token id in
 * the row's Tag. btnOK_Click then sends a Remove call for every hidden row, and Cancel closes
 * without contacting the server.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common.Settings;
using Settings = QuariTo.AlbeNix.Email.Common.Settings.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Grid;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class frmBayesianWords : System.Windows.Forms.Form
	{
		#region Contsructor: frmBayesianWords.cs

        /// <summary>
        /// Provides the configuration pipe for TableSettings, the Computer that RemoteUtils.Connect
        /// targets and the computer name shown in error messages. It is assigned once, in the
        /// constructor.
        /// </summary>
        private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// InitializeComponent must run first because every following line works on controls it
		/// creates. The localized strings then replace the designer placeholders such as "BTN_OK"
		/// and "[description]".
		/// </summary>
		public frmBayesianWords(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();
            // This runs after InitializeComponent, so the form's child controls already exist when
            // it is called.
            QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

            _installation = installation;

            // The saved size is restored after InitializeComponent, so it overrides the designer
            // size. Dispose saves it again.
            LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

            // Set text captions
            this.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANWORDS_CAPTION");

            lblTitle.Text     = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANWORDS_LBLTITLE");
            lblTitleDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANWORDS_LBLTITLEDESC");

            // Only the titles are localized. The column keys WORD, LEG_COUNT and NON_COUNT stay as
            // set by the designer and must match the keys FillList writes; LEG_COUNT receives
            // hamCount and NON_COUNT receives spamCount.
            colWord.Title     = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANWORDS_COLWORD");
            colLegCount.Title = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANWORDS_COLLEGCOUNT");
            colNonCount.Title = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANWORDS_COLSPAMCOUNT");

            btnOK.Text     = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            btnHelp.Text   = ResourceUtils.GetString("BTN_HELP");
		}
		#endregion

        #region Dispose: frmBayesianWords.cs
        /// <summary>
        /// The size save comes before base.Dispose, while the form and its controls still exist.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                // This runs only on explicit disposal, so the size is stored when the form is
                // disposed by code and not by finalization.
                LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
        }
        #endregion

		#region Private routines: frmBayesianWords.cs
        /// <summary>
        /// This fills the grid from the server's token store, with a cancellable progress form
        /// owned by ParentForm.
        /// </summary>
        public void FillList(System.Windows.Forms.Form ParentForm)
        {
            // The using block disposes the progress form on every exit, including the early return
            // in the catch.
            using (ProgressForm CurrentProgressForm = new ProgressForm(ParentForm, ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), true))
            {
                // The flag is cleared just before the normal EndInit. If that EndInit throws, the
                // catch does not call EndInit a second time, so each BeginInit gets exactly one
                // EndInit.
                bool gridInitStarted = false;
                try
                {
                    // Only the settings table is disposed here; the remote TokenManager reference
                    // is simply dropped when the block ends.
                    using (TableSettings table = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The setting is only checked for presence. A missing PPE_BAYESIAN entry
                        // aborts with the connection-error message.
                        ISetting set = table.GetSettingByName("PPE_BAYESIAN");
                        
                        if (set == null)
                            throw new Exception("Bayesian settings not found");

                        // If the object returned is not a TokenManager, the cast throws, and the
                        // catch below reports it as a failed connection.
                        TokenManager remoteObject = (TokenManager) RemoteUtils.Connect(_installation.Computer, typeof(TokenManager), Settings.Default.UseNetSecurity);

                        long startingElement    = 0;
                        // LoadData returns the token count that bounds the paging loop. A count of
                        // zero leaves the grid empty.
                        long numTokens          = remoteObject.LoadData();

                        // The total passed to the progress bar is narrowed to int, like the
                        // GetRange arguments.
                        CurrentProgressForm.ShowStatus((int) numTokens);
                        // This suspends grid updates while rows are added in bulk. EndInit is
                        // called below, or in the catch path if loading fails.
                        this.gridItems.BeginInit();
                        gridInitStarted = true;
                        // Tokens are fetched in batches of at most 100. With 250 tokens the calls
                        // are GetRange(0,100), GetRange(100,100) and GetRange(200,50).
                        while (startingElement < numTokens)
                        {
                            // Get no more than 100 at a time
                            long numToGet   = Math.Min(100, numTokens - startingElement);
                            // Start and count are narrowed to int for GetRange, as is the total
                            // for the progress bar.
                            TokenStruct[] tsQuery = remoteObject.GetRange((int) startingElement, (int) numToGet);

                            foreach (TokenStruct ts in tsQuery)
                            {
                                // AddNew opens the row for editing; the cells and Tag are set
                                // before EndEdit commits it.
                                DataRow r = this.gridItems.DataRows.AddNew();
                                r.Cells["WORD"].Value       = ts.tokenValue;
                                r.Cells["LEG_COUNT"].Value  = ts.hamCount;
                                r.Cells["NON_COUNT"].Value  = ts.spamCount;
                                // The token id rides in the row's Tag; saving casts it back to
                                // long, so it must stay a boxed long.
                                r.Tag                       = ts.tokenId;
                                // Each row is committed straight away so it exists before the
                                // cancel check can end the loop.
                                r.EndEdit();

                                // This break leaves only the current batch. The check after the
                                // batch then ends the outer loop, and rows already added stay in
                                // the grid.
                                if (CurrentProgressForm.Cancel)
                                    break;
                            }

                            // update the progress
                            CurrentProgressForm.UpdateStatus((int) startingElement);

                            // set next position
                            startingElement += numToGet;

                            if (CurrentProgressForm.Cancel)
                                break;
                        }
                    }
                    // This clears the selection and scrolls to the top, so the first Delete press
                    // acts only on rows the user picks.
                    this.gridItems.CurrentRow = null;
                    this.gridItems.SelectedRows.Clear();
                    this.gridItems.Scroll(ScrollDirection.Home);

                    gridInitStarted = false;
                    // EndInit runs after the selection is cleared and the grid is scrolled, so
                    // those changes are part of the same bulk update.
                    this.gridItems.EndInit();
                }
                catch (Exception ex)
                {
                    // The progress form is hidden first so the message box is not covered by it.
                    // Rows loaded before the failure remain.
                    CurrentProgressForm.Hide();
                    if (gridInitStarted)
                        this.gridItems.EndInit();
                    // Every failure comes here, including the missing-setting exception, and each
                    // one is shown with the same failed-to-connect text plus ex.Message. After
                    // this return the grid keeps whatever rows were added.
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", _installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
        #endregion

        #region Grid events: frmBayesianWords.cs

        /// <summary>
        /// KeyData includes modifier keys, so only a plain Delete matches. Shift+Delete or
        /// Ctrl+Delete hide nothing.
        /// </summary>
        private void gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Rows are hidden rather than removed so that saving can still find their token
                // ids. Cancel discards the marks because nothing reaches the server until OK.
                if (e.KeyData == Keys.Delete)
                {
                    // Delete row
                    foreach (DataRow r in this.gridItems.SelectedRows)
                        r.Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                // Any error while hiding rows is shown in a modal exception dialog, and the grid
                // stays open.
                frmException exceptionfrm = new frmException(ex);
                exceptionfrm.ShowDialog();
            }
        }

        #endregion

        #region Button event routines: frmBayesianWords.cs

        /// <summary>
        /// There are two error layers. The inner catch covers settings, connection and Remove
        /// failures: it shows the failed-to-connect message and returns, so the dialog stays open.
        /// The outer catch covers failures around the progress form: it shows frmException and then
        /// falls through to close the dialog with OK.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (ProgressForm CurrentProgressForm = new ProgressForm(this.ParentForm, ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), true))
                {
                    try
                    {
                        using (TableSettings table = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The same presence check as loading, so a missing setting stops the
                            // save before any removal.
                            ISetting set = table.GetSettingByName("PPE_BAYESIAN");
                            
                            if (set == null)
                                throw new Exception("Bayesian settings not found");

                            // A new connection is made here rather than reusing the one from
                            // FillList, so loading and saving can each fail on their own.
                            TokenManager remoteObject = (TokenManager)RemoteUtils.Connect(_installation.Computer, typeof(TokenManager), Settings.Default.UseNetSecurity);

                            // Rows hidden with Delete are still in DataRows. Only those rows are
                            // sent for removal, so OK with nothing hidden makes no server changes.
                            foreach (DataRow r in this.gridItems.DataRows)
                                if (!r.Visible)
                                    remoteObject.Remove((long) r.Tag);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed save returns here and leaves the dialog open. Removals already
                        // sent before the failure are not undone.
                        CurrentProgressForm.Hide();
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", _installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (System.Exception ex)
            {
                frmException exceptionfrm = new frmException(ex);
                exceptionfrm.ShowDialog();
            }

            // Close the window and return OK.
            this.DialogResult = DialogResult.OK;
            // This is reached after a successful save and also after an error shown by the outer
            // handler.
            this.Close();
        }

        /// <summary>
        /// Opens a fixed help page name through HelpUtils, with this form as the owner.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            HelpUtils.ShowHelp(this, "BayesianFilterWords.htm");
        }
        #endregion


        #region Windows Form Designer: frmBayesianWords.cs
        private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panelClient;
		/// <summary>
		/// Declared for disposal in Dispose; the null check there covers the case where it was
		/// never assigned.
		/// </summary>
		private System.ComponentModel.Container components;


		/// <summary>
		/// This designer-built layout sets up the grid behaviour the code relies on. The grid is
		/// ReadOnly with cell navigation off, so rows can only be selected, and its KeyDown is
		/// wired to gridItems_KeyDown. btnOK is the AcceptButton, so Enter runs btnOK_Click.
		/// btnCancel carries DialogResult.Cancel and is the CancelButton, so Esc or Cancel closes
		/// the form with no handler. The ControlBox is removed, and the form cannot be resized
		/// below 400 by 450.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBayesianWords));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colWord = new Xceed.Grid.Column();
            this.colLegCount = new Xceed.Grid.Column();
            this.colNonCount = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.picCaption);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(392, 40);
            this.panelCaption.TabIndex = 3;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(360, 16);
            this.lblTitleDesc.TabIndex = 14;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 20);
            this.lblTitle.TabIndex = 15;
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
            this.picCaption.TabIndex = 16;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_Sep1
            // 
            this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_Sep1.Name = "panelCaption_Sep1";
            this.panelCaption_Sep1.Size = new System.Drawing.Size(392, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(392, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.winPanel1);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(392, 387);
            this.panelClient.TabIndex = 4;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Single;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(10, 10);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(372, 348);
            this.winPanel1.TabIndex = 4;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colWord);
            this.gridItems.Columns.Add(this.colLegCount);
            this.gridItems.Columns.Add(this.colNonCount);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.ReadOnly = true;
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.Size = new System.Drawing.Size(370, 346);
            this.gridItems.TabIndex = 3;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
            this.gridItems.WordWrap = false;
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colWord
            // 
            this.colWord.VisibleIndex = 0;
            this.colWord.Initialize("WORD", typeof(string));
            // 
            // colLegCount
            // 
            this.colLegCount.VisibleIndex = 1;
            this.colLegCount.Initialize("LEG_COUNT", typeof(long));
            // 
            // colNonCount
            // 
            this.colNonCount.VisibleIndex = 2;
            this.colNonCount.Initialize("NON_COUNT", typeof(long));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.Initialize("WORD");
            this.celldataRowTemplate1column11.Initialize("LEG_COUNT");
            this.celldataRowTemplate1column12.Initialize("NON_COUNT");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("WORD");
            this.cellcolumnManagerRow1column11.Initialize("LEG_COUNT");
            this.cellcolumnManagerRow1column12.Initialize("NON_COUNT");
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 358);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(372, 29);
            this.panelButtons.TabIndex = 101;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(184, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(276, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(280, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(372, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(372, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // textEditor1
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor1
            // 
            this.numericEditor1.TemplateControl.AllowDropDown = false;
            this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
            this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor1.TemplateControl.Name = "";
            this.numericEditor1.TemplateControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor2
            // 
            this.numericEditor2.TemplateControl.AllowDropDown = false;
            this.numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
            this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor2.TemplateControl.Name = "";
            this.numericEditor2.TemplateControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // frmBayesianWords
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 442);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 450);
            this.Name = "frmBayesianWords";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmBayesianWords";
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion

        /// <summary>
        /// The grid's rows are the only link between loading and saving: FillList writes each row's
        /// token id into Tag, Delete toggles Visible, and btnOK_Click reads both.
        /// </summary>
        private GridControl gridItems;
        private ColumnManagerRow columnManagerRow1;
        private DataRow dataRowTemplate1;
        private Column colWord;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private DataCell celldataRowTemplate1column1;
        private Column colLegCount;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private DataCell celldataRowTemplate1column11;
        private Column colNonCount;
        private ColumnManagerCell cellcolumnManagerRow1column12;
        private DataCell celldataRowTemplate1column12;
        private WinPanel winPanel1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private WinPanel panelButtons;
        private WinButton btnOK;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private WinButton btnCancel;
        private WinButton btnHelp;
        private WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picCaption;
	}
}
