/*
 * Supplies the last page of a wizard that names and describes a monitoring folder, working on the
 * IMonitoringFolder held in ItemDataList.Object. Init copies the object's name and description
 * into two text boxes. ValidateData writes the edited text back into that object and rejects an
 * empty or already-existing name. GetNextStep then reads the same object, inserts it through
 * TableMonitoringFolder and adds a tree node for the result, so it sees the user's edits only if
 * ValidateData ran before it. Each public member shows any exception in frmException instead of
 * rethrowing it.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.SmartUI.Controls.TreeView;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

#pragma warning disable 1591

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public class ucStep4 : ucBaseWizard
  {
    #region  -  Constructors  -  
    public ucStep4()
    {
      try
      {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        FontUtils.UpdateFont(this);
        // Restores a stored size for this control, the counterpart of SaveControlSize in Dispose.
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        // Initialize labels
        lblFolderName.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP4_LBLFILTERNAME");
        lblFolderDesc.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP4_LBLFILTERDESC");
      }
      catch(Exception ex)
      {
        // A failure here is only displayed, so the control can still be created with its labels
        // left at their designer text.
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }
    #endregion

		#region  -  Dispose method  -  
    protected override void Dispose(bool disposing)
    {
      try
      {
        // Copy Layout information about this control...
        if(disposing)
        {
          // The size is stored only on an explicit dispose and before the designer components are
          // released.
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          if(components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch(Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
		}
    #endregion

    #region  -  Init  -  
    public override void Init(out string Title,       out string TitleDesc,     out string InformationText, 
                              out Image WizardImage,  out Image PropertiesImage, 
                              out int StepIndex,      out int StepCount, 
                              out bool EnableBack,    out bool EnableNext)
    {
      // Reporting 4 of 4 marks this page as the final step.
      StepIndex = 4;
      StepCount = 4;
      // Initialize Label
      if(PropertiesMode)
      {
        // In properties mode both title strings come from the same resource key.
        Title         = ResourceUtils.GetString("ALLFORMS_TABDESC");
        TitleDesc     = ResourceUtils.GetString("ALLFORMS_TABDESC");
      }
      else
      {
        Title         = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP4_TITLE");
        TitleDesc     = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP4_TITLEDESC");
      }
      InformationText = "";
      WizardImage     = this.picCaption.Image;
      PropertiesImage = this.picCaption.Image;
      EnableBack      = true;
      EnableNext      = true;

      // All out parameters are assigned above the try, so Init still returns with valid values
      // when the cast or property reads below throw.
      try
      {
        txtFolderName.Text         = ((IMonitoringFolder)ItemDataList.Object).Name;
        txtFolderDesc.Text         = ((IMonitoringFolder)ItemDataList.Object).Description;
        txtFolderName.Focus();
      }
      catch(Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }
    #endregion

    #region  -  ValidateData  -  
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // Save the data
        ((IMonitoringFolder)ItemDataList.Object).Name        = txtFolderName.Text;
        ((IMonitoringFolder)ItemDataList.Object).Description = txtFolderDesc.Text;

        // A name of only spaces, such as "   ", trims to length 0 and is rejected, although the
        // untrimmed text has already been stored in the object.
        if(txtFolderName.Text.Trim().Length == 0)
        {
          if(ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP4_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          txtFolderName.Focus();
          return false;
        }

        using(TableMonitoringFolder table = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          // The parent is passed only when Folder is an IAlbeNixEmailMonitoringFolder, otherwise
          // null. The item being edited is passed only in properties mode, and null for a new
          // folder.
          if(table.MonitoringFolderExists((Folder is IAlbeNixEmailMonitoringFolder) ? (IAlbeNixEmailMonitoringFolder)Folder : null, txtFolderName.Text, (PropertiesMode ? (IMonitoringFolder)ItemDataList.Object : null)))
          {
            if(ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP4_VALIDATION_ITEMEXISTS", this.txtFolderName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            txtFolderName.Focus();
            return false;
          }
        }
      }
      catch(Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
      return true;
    }
    #endregion

    #region  -  GetPrevStep  -  
    public override ucBaseWizard GetPrevStep()
    {
      try
      {
        // A fresh ucStep3 is built on each call. Null is returned only if its construction throws.
        return new ucStep3();
      }
      catch(Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
      return null;
    }
    #endregion

		#region  -  GetNextStep  -  
		/// <summary>
		/// Returns null after a successful insert and this instance after a failure.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
      try
			{
        // Insert the record
        IMonitoringFolder folder = (IMonitoringFolder)ItemDataList.Object;
        // This uses Computer's configuration pipe while ValidateData uses
        // Installation.AlbeNixComputer's, so both must reach the same configuration for the
        // duplicate check to hold.
        using(TableMonitoringFolder table = new TableMonitoringFolder(Installation, Computer.Pipes.Configuration))
        {
          // The returned folder replaces the local reference, so the node below uses the stored
          // record rather than the wizard's working object.
          folder = table.AddMonitoringFolder(Installation.User, 
                                             (Folder is IAlbeNixEmailMonitoringFolder) ? (IAlbeNixEmailMonitoringFolder)Folder : null, 
                                             folder.Type,
                                             folder.Name,
                                             folder.Description,
                                             folder.Path,
                                             folder.FolderAction,
                                             folder.Notification,
                                             folder.HasDeliveryConfirmation,
                                             folder.DeliveryConfirmation,
                                             folder.HasMoveConfirmation,
                                             folder.MoveConfirmation,
                                             folder.HasDeleteConfirmation,
                                             folder.DeleteConfirmation, 
                                             true);
        }

        // Add item to the folder tree
        {
          Xceed.SmartUI.Controls.TreeView.Node newItem = new Xceed.SmartUI.Controls.TreeView.Node();
          // A copy of the folder icon is appended to the parent's image list on every insert. If
          // the list held 5 images, it now holds 6, and the new node's ImageIndex becomes 5.
          Folder.ParentNode.ImageList.Images.Add(Component.GetCustomIcon("FOLDER"));
          newItem.Text              = folder.Name;
          newItem.ImageIndex        = Folder.ParentNode.ImageList.Images.Count - 1;
          // The tag pairs the component, the stored folder and its own node, so the node carries
          // its data.
          newItem.Tag               = new AlbeNixEmailMonitoringFolder(this.Component, folder, newItem);
          Folder.ParentNode.Items.Add(newItem);
          // Selecting the new node makes the inserted folder the current item in the tree.
          Folder.ParentNode.ParentSmartControl.SelectedItem = newItem;
        }
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
				return this;
			}
			return null;
		}
		#endregion 

    #region  - Component Designer generated code  -    
    private System.Windows.Forms.PictureBox picCaption;
    private Xceed.Editors.WinPanel winPanel1;
    /// <summary>
    /// InitializeComponent limits this multiline box to 200 characters and the name box to 100.
    /// </summary>
    private Xceed.Editors.WinTextBox txtFolderDesc;
    private System.Windows.Forms.Label lblFolderDesc;
    private System.Windows.Forms.Panel panelSep1;
    private Xceed.Editors.WinTextBox txtFolderName;
    private System.Windows.Forms.Label lblFolderName;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep4));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.txtFolderDesc = new Xceed.Editors.WinTextBox();
			this.lblFolderDesc = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtFolderName = new Xceed.Editors.WinTextBox();
			this.lblFolderName = new System.Windows.Forms.Label();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderName)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(8, 260);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 65;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.txtFolderDesc);
			this.winPanel1.Controls.Add(this.lblFolderDesc);
			this.winPanel1.Controls.Add(this.panelSep1);
			this.winPanel1.Controls.Add(this.txtFolderName);
			this.winPanel1.Controls.Add(this.lblFolderName);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 124);
			this.winPanel1.TabIndex = 66;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// txtFolderDesc
			// 
			this.txtFolderDesc.Controls.Add(this.txtFolderDesc.TextBoxArea);
			this.txtFolderDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFolderDesc.DropDownButton = ((Xceed.Editors.WinButton)(null));
			this.txtFolderDesc.Location = new System.Drawing.Point(0, 56);
			this.txtFolderDesc.Name = "txtFolderDesc";
			this.txtFolderDesc.Size = new System.Drawing.Size(492, 52);
			this.txtFolderDesc.TabIndex = 24;
			// 
			// txtFolderDesc.TextBoxArea
			// 
			this.txtFolderDesc.TextBoxArea.AcceptsReturn = true;
			this.txtFolderDesc.TextBoxArea.MaxLength = 200;
			this.txtFolderDesc.TextBoxArea.Multiline = true;
			this.txtFolderDesc.TextBoxArea.Name = "";
			this.txtFolderDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtFolderDesc.TextBoxArea.SelectOnFocus = true;
			this.txtFolderDesc.TextBoxArea.TabIndex = 0;
			// 
			// lblFolderDesc
			// 
			this.lblFolderDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFolderDesc.Location = new System.Drawing.Point(0, 40);
			this.lblFolderDesc.Name = "lblFolderDesc";
			this.lblFolderDesc.Size = new System.Drawing.Size(492, 16);
			this.lblFolderDesc.TabIndex = 23;
			this.lblFolderDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtFolderName
			// 
			this.txtFolderName.Controls.Add(this.txtFolderName.TextBoxArea);
			this.txtFolderName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFolderName.DropDownButton = ((Xceed.Editors.WinButton)(null));
			this.txtFolderName.Location = new System.Drawing.Point(0, 16);
			this.txtFolderName.Name = "txtFolderName";
			this.txtFolderName.Size = new System.Drawing.Size(492, 20);
			this.txtFolderName.TabIndex = 20;
			// 
			// txtFolderName.TextBoxArea
			// 
			this.txtFolderName.TextBoxArea.MaxLength = 100;
			this.txtFolderName.TextBoxArea.Name = "";
			this.txtFolderName.TextBoxArea.SelectOnFocus = true;
			this.txtFolderName.TextBoxArea.TabIndex = 0;
			// 
			// lblFolderName
			// 
			this.lblFolderName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFolderName.Location = new System.Drawing.Point(0, 0);
			this.lblFolderName.Name = "lblFolderName";
			this.lblFolderName.Size = new System.Drawing.Size(492, 16);
			this.lblFolderName.TabIndex = 19;
			this.lblFolderName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// ucStep4
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep4";
			this.Size = new System.Drawing.Size(492, 316);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFolderDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderName)).EndInit();
			this.ResumeLayout(false);

		}
    #endregion 
  }
}
#pragma warning restore 1591
