/*
 * Provides the editing control for the message-report condition. Four checkboxes, one per report
 * kind, map to and from a data string of the letters S, D, F and O and a comma-separated localized
 * description. SetData ticks each box according to whether its letter occurs in the string,
 * GetData rebuilds the string in a fixed order, and ValidateSelection rejects the state with no
 * box ticked. Exceptions in the constructor, Dispose, these methods and the resize handler are
 * shown in frmException instead of reaching the caller. The control's size is loaded through
 * LayoutUtils at construction and saved there on disposal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Derives from ucBaseRuleDialog, whose SetData, GetData and ValidateSelection overrides the
    /// condition classes call through that base type.
    /// </summary>
    public class ucCondMsgReport : ucBaseRuleDialog
	{
		#region Instance Members

		/// <summary>
		/// Hidden in the layout; only its image is used, through CategoryImage.
		/// </summary>
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
        private Container components = null;
        private ICondition _condition;
        /// <summary>
        /// Set on each SetData call to the component supplied by the condition.
        /// </summary>
        private IAlbeNixEmailComponent _component;
        private Panel panelOptions;
        private Panel panelOptionsTop;
        private WinCheckBox chkDSNDelay;
        private WinCheckBox chkDSNFailure;
        private WinCheckBox chkOther;
        private WinCheckBox chkDSNSucess;

		#endregion Instance Members

		#region Constructors and Destructors

        /// <summary>
        /// Runs InitializeComponent first so that the font update, the size restore and the text
        /// assignments below act on controls that already exist.
        /// </summary>
        public ucCondMsgReport(ICondition condition)
		{
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                FontUtils.UpdateFont(this);

                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // The label texts set next replace designer placeholders such as "success" with
                // localized strings.
                _condition = condition;

                // set the label text
                chkDSNSucess.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGREPORT_CHKSUCCESS");
                chkDSNDelay.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGREPORT_CHKDELAY");
                chkDSNFailure.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGREPORT_CHKFAILURE");
                chkOther.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGREPORT_CHKOTHER");
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }

		}

        /// <summary>
        /// Saves the current size through LayoutUtils before releasing components, matching
        /// LoadControlSize in the constructor; this happens only when disposing is true.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if(components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

		#endregion Constructors and Destructors

		#region Public Overridden Properties

		/// <summary>
		/// Supplies the hidden picCaption image to whatever frames this dialog.
		/// </summary>
		public override Image CaptionImage
		{
			get { return picCaption.Image; }
		}

		public override Image CategoryImage
		{
			get { return picCategory.Image; }
		}

		/// <summary>
		/// Reports 360 by 240, taller than the designer size of 368 by 168.
		/// </summary>
		public override Size MinimumSize
		{
			get { return new Size(360, 240); }
		}

		#endregion Public Overridden Properties

		#region Public Instance Methods
        /// <summary>
        /// Each box is ticked when its letter occurs anywhere in Data, so order and repeats do not
        /// matter: "FD" ticks delay and failure, and "" clears all four. IndexOf(string) is
        /// case-sensitive, so lowercase letters tick nothing.
        /// </summary>
        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            try
            {
                _component = component;

                chkDSNSucess.Checked = Data.IndexOf("S") == -1 ? false : true;
                chkDSNDelay.Checked = Data.IndexOf("D") == -1 ? false : true;
                chkDSNFailure.Checked = Data.IndexOf("F") == -1 ? false : true;
                chkOther.Checked = Data.IndexOf("O") == -1 ? false : true;
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Emits letters in the fixed order S, D, F, O and joins the matching localized texts,
        /// adding a comma only when text is already present. With success and failure ticked, Data
        /// is "SF" and Description is the success text, a comma, then the failure text. With
        /// nothing ticked both stay empty, and because both are assigned before the try they are
        /// defined even if a lookup throws.
        /// </summary>
        public override void GetData(out string Data, out string Description)
        {
            Data = "";

            Description = "";

            try
            {
                if (chkDSNSucess.Checked == true)
                {
                    Data += "S";

                    if (Description.Length > 0)
                        Description += ",";

                    Description += ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_DESCRIPTION_SUCCESS");
                }

                if (chkDSNDelay.Checked == true)
                {
                    Data += "D";

                    if (Description.Length > 0)
                        Description += ",";

                    Description += ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_DESCRIPTION_DELAY");
                }

                if (chkDSNFailure.Checked == true)
                {
                    Data += "F";

                    if (Description.Length > 0)
                        Description += ",";

                    Description += ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_DESCRIPTION_FAILURE");
                }

                if (chkOther.Checked == true)
                {
                    Data += "O";

                    if (Description.Length > 0)
                        Description += ",";

                    Description += ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_DESCRIPTION_OTHER");
                }
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns false only when all four boxes are unticked, showing an error box owned by the
        /// parent form when ShowMessage is true; any other state returns true.
        /// </summary>
        public override bool ValidateSelection(bool ShowMessage)
        {
            try
            {
                if (chkDSNSucess.Checked == false &&
                    chkDSNDelay.Checked == false &&
                    chkDSNFailure.Checked == false &&
                    chkOther.Checked == false)
                {
                    if (ShowMessage == true)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGREPORT_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }

            return true;
        }

        #endregion

        #region Resize functions

        /// <summary>
        /// Wired to this control's Resize event. With control height H, the top spacer becomes H /
        /// 2 - 50 by integer division: at the designer height of 168 that gives 84 - 50 = 34, and
        /// at 240 it gives 70.
        /// </summary>
        private void ucCondFileSize_Resize(object sender, EventArgs e)
        {
            try
            {
                // resize panels to be of equal height
                panelOptionsTop.Height = panelOptions.Height / 2 - 50;
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        #endregion

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondMsgReport));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.chkOther = new Xceed.Editors.WinCheckBox();
            this.chkDSNFailure = new Xceed.Editors.WinCheckBox();
            this.chkDSNDelay = new Xceed.Editors.WinCheckBox();
            this.chkDSNSucess = new Xceed.Editors.WinCheckBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.panelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 136);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(28, 136);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.chkOther);
            this.panelOptions.Controls.Add(this.chkDSNFailure);
            this.panelOptions.Controls.Add(this.chkDSNDelay);
            this.panelOptions.Controls.Add(this.chkDSNSucess);
            this.panelOptions.Controls.Add(this.panelOptionsTop);
            this.panelOptions.Controls.Add(this.picCategory);
            this.panelOptions.Controls.Add(this.picCaption);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptions.Location = new System.Drawing.Point(0, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(348, 168);
            this.panelOptions.TabIndex = 18;
            // 
            // chkOther
            // 
            this.chkOther.Checked = false;
            this.chkOther.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkOther.Location = new System.Drawing.Point(0, 92);
            this.chkOther.Name = "chkOther";
            this.chkOther.Size = new System.Drawing.Size(348, 24);
            this.chkOther.TabIndex = 21;
            this.chkOther.Text = "other";
            this.chkOther.UIStyle = Xceed.UI.UIStyle.Flat;
            // 
            // chkDSNFailure
            // 
            this.chkDSNFailure.Checked = false;
            this.chkDSNFailure.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkDSNFailure.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDSNFailure.Location = new System.Drawing.Point(0, 68);
            this.chkDSNFailure.Name = "chkDSNFailure";
            this.chkDSNFailure.Size = new System.Drawing.Size(348, 24);
            this.chkDSNFailure.TabIndex = 20;
            this.chkDSNFailure.Text = "failure";
            this.chkDSNFailure.UIStyle = Xceed.UI.UIStyle.Flat;
            // 
            // chkDSNDelay
            // 
            this.chkDSNDelay.Checked = false;
            this.chkDSNDelay.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkDSNDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDSNDelay.Location = new System.Drawing.Point(0, 44);
            this.chkDSNDelay.Name = "chkDSNDelay";
            this.chkDSNDelay.Size = new System.Drawing.Size(348, 24);
            this.chkDSNDelay.TabIndex = 19;
            this.chkDSNDelay.Text = "delay";
            this.chkDSNDelay.UIStyle = Xceed.UI.UIStyle.Flat;
            // 
            // chkDSNSucess
            // 
            this.chkDSNSucess.Checked = false;
            this.chkDSNSucess.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkDSNSucess.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDSNSucess.Location = new System.Drawing.Point(0, 20);
            this.chkDSNSucess.Name = "chkDSNSucess";
            this.chkDSNSucess.Size = new System.Drawing.Size(348, 24);
            this.chkDSNSucess.TabIndex = 18;
            this.chkDSNSucess.Text = "success";
            this.chkDSNSucess.UIStyle = Xceed.UI.UIStyle.Flat;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(348, 20);
            this.panelOptionsTop.TabIndex = 0;
            // 
            // ucCondMsgReport
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelOptions);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucCondMsgReport";
            this.Size = new System.Drawing.Size(368, 168);
            this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
            this.panelOptions.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
