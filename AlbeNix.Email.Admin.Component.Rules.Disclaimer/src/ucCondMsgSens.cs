/*
 * Provides the editing control for the message-sensitivity condition, in which four check boxes
 * map to the letters N, P, R and C of a stored code. SetData turns a code into check states.
 * GetData turns check states back into a code in fixed order, plus a comma-separated description.
 * ValidateSelection rejects a state with nothing checked. The constructor localizes the captions
 * and restores a saved size, and Dispose saves the size again. Each public method catches its
 * exceptions and shows them in frmException instead of letting them propagate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucCondMsgSens : ucBaseRuleDialog
	{
		#region class data
            /// <summary>
            /// These hidden picture boxes only carry the caption and category images loaded from
            /// resources, which CaptionImage and CategoryImage return.
            /// </summary>
            private System.Windows.Forms.PictureBox picCategory;
            private System.Windows.Forms.PictureBox picCaption;
                
            private System.ComponentModel.Container components;
            private System.Windows.Forms.Panel panelOptions;
            private System.Windows.Forms.Panel panelOptionsTop;
            private Xceed.Editors.WinCheckBox chkNormal;
            private Xceed.Editors.WinCheckBox chkPersonal;
            private Xceed.Editors.WinCheckBox chkPrivate;
            private Xceed.Editors.WinCheckBox chkConfidential;
            private ICondition _condition;
            private IAlbeNixEmailComponent _component;
        #endregion

        #region constructor & dispose
            public ucCondMsgSens(ICondition condition)
            {
                try
                {
                    //
                    // Required for Windows Form Designer support
                    //
                    InitializeComponent();

                    FontUtils.UpdateFont(this);
                    // Restores the size stored by SaveControlSize in Dispose; it runs after
                    // InitializeComponent has applied the designer size.
                    LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                    
                    _condition = condition;
                    
                    // translation
                    chkNormal.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSENSITIVITY_CHKNORMAL");
                    // These captions, like the Normal one above, are the text GetData lower-cases
                    // into the description, so the description follows the resource language.
                    chkPersonal.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSENSITIVITY_CHKPERSONAL");
                    chkPrivate.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSENSITIVITY_CHKPRIVATE");
                    chkConfidential.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSENSITIVITY_CHKCONFIDENTIAL");
                }
                catch (Exception ex)
                {
                    // A failure here is reported in a dialog and the constructor still returns, so
                    // the control can exist with its designer captions.
                    frmException frmException = new frmException(ex);
                    frmException.ShowDialog();
                }
            }

            /// <summary> 
		    /// Clean up any resources being used.
		    /// </summary>
            protected override void Dispose( bool disposing )
            {
                try
                {
                    if( disposing )
		            {
                        // Saves the size before the components are disposed, and only on an
                        // explicit dispose; this matches LoadControlSize in the constructor.
                        LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
			            if(components != null)
				            components.Dispose();
		            }
		            base.Dispose( disposing );
                }
                catch (Exception ex)
                {
                    frmException frmException = new frmException(ex);
                    frmException.ShowDialog();
                }
            }
        #endregion        
        
        #region public properties
            public override System.Drawing.Image CaptionImage
            {
                get
                {
                    return this.picCaption.Image;
                }
            }
            public override System.Drawing.Image CategoryImage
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
                    // Returns a fixed minimum of 480 by 220, which is larger than the 368 by 164
                    // designer size.
                    return new Size(480, 220);
                }
            }        
        #endregion
        
        #region public methods

        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            try
            {
                _component = component;
                // Each letter is tested on its own, so order, repeats and any other characters do
                // not matter. The test is case-sensitive, so "n" leaves Normal unchecked. Example:
                // "PC" checks Personal and Confidential and clears the other two boxes.
                chkNormal.Checked = (Data.IndexOf("N") != -1);
                chkPersonal.Checked = (Data.IndexOf("P") != -1);
                chkPrivate.Checked = (Data.IndexOf("R") != -1);
                chkConfidential.Checked = (Data.IndexOf("C") != -1);
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }                
        }
        public override void GetData(out string Data, out string Description) 
        {
            // Both out values are assigned before the try, so they are set even if building them
            // fails.
            Data="";
            Description="";
            try
            {
                // The boxes are read in the fixed order N, P, R, C, so the code always comes out
                // in that order. With Personal and Private checked and the designer captions, the
                // result is "PR" and "personal,private". Items are separated by a comma with no
                // space, and nothing checked yields two empty strings.
                if(chkNormal.Checked)
                {
                    Data+="N";
                    if(Description.Length>0)
                        Description+=",";
                    Description += chkNormal.Text.ToLower();
                }
                if(chkPersonal.Checked)
                {
                    Data+="P";
                    if(Description.Length>0)
                        Description+=",";
                    Description += chkPersonal.Text.ToLower();
                }
                if(chkPrivate.Checked)
                {
                    Data+="R";
                    if(Description.Length>0)
                        Description+=",";
                    Description += chkPrivate.Text.ToLower();
                }
                if(chkConfidential.Checked)
                {
                    Data+="C";
                    if(Description.Length>0)
                        Description+=",";
                    Description += chkConfidential.Text.ToLower();
                }
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }                
        }
        public override bool ValidateSelection(bool ShowMessage)
        {
            try
            {
                // Only the state with all boxes unchecked is invalid; passing false for
                // ShowMessage lets a caller test without showing a message.
                if(chkNormal.Checked==false && chkPersonal.Checked==false && chkPrivate.Checked==false && chkConfidential.Checked==false)
                {
                    if(ShowMessage)
                    {
                        // The message box is owned by the form that contains this control.
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSENSITIVITY_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return(false);
                }
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }  
            // This line is also reached after a caught exception, so a check that threw counts as
            // valid.
            return(true);
        }
        #endregion

        /// <summary>
        /// Keeps the top spacer at half the options panel height minus 40, which pushes the
        /// top-docked check boxes down. At the designer height of 164 this gives 82 - 40 = 42.
        /// </summary>
        private void ucCondFileSize_Resize(object sender, System.EventArgs e)
        {
            try
           {
               panelOptionsTop.Height = panelOptions.Height/2-40;
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
	        }
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondMsgSens));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.chkNormal = new Xceed.Editors.WinCheckBox();
            this.chkPersonal = new Xceed.Editors.WinCheckBox();
            this.chkPrivate = new Xceed.Editors.WinCheckBox();
            this.chkConfidential = new Xceed.Editors.WinCheckBox();
            this.panelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(8, 132);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(36, 132);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.chkConfidential);
            this.panelOptions.Controls.Add(this.chkPrivate);
            this.panelOptions.Controls.Add(this.chkPersonal);
            this.panelOptions.Controls.Add(this.chkNormal);
            this.panelOptions.Controls.Add(this.panelOptionsTop);
            this.panelOptions.Controls.Add(this.picCategory);
            this.panelOptions.Controls.Add(this.picCaption);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptions.Location = new System.Drawing.Point(0, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(348, 164);
            this.panelOptions.TabIndex = 18;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(348, 20);
            this.panelOptionsTop.TabIndex = 0;
            // 
            // chkNormal
            // 
            this.chkNormal.Checked = false;
            this.chkNormal.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkNormal.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkNormal.Location = new System.Drawing.Point(0, 20);
            this.chkNormal.Name = "chkNormal";
            this.chkNormal.Size = new System.Drawing.Size(348, 20);
            this.chkNormal.TabIndex = 19;
            this.chkNormal.Text = "normal";
            this.chkNormal.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkPersonal
            // 
            this.chkPersonal.Checked = false;
            this.chkPersonal.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkPersonal.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkPersonal.Location = new System.Drawing.Point(0, 40);
            this.chkPersonal.Name = "chkPersonal";
            this.chkPersonal.Size = new System.Drawing.Size(348, 20);
            this.chkPersonal.TabIndex = 20;
            this.chkPersonal.Text = "personal";
            this.chkPersonal.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkPrivate
            // 
            this.chkPrivate.Checked = false;
            this.chkPrivate.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkPrivate.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkPrivate.Location = new System.Drawing.Point(0, 60);
            this.chkPrivate.Name = "chkPrivate";
            this.chkPrivate.Size = new System.Drawing.Size(348, 20);
            this.chkPrivate.TabIndex = 21;
            this.chkPrivate.Text = "private";
            this.chkPrivate.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkConfidential
            // 
            this.chkConfidential.Checked = false;
            this.chkConfidential.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkConfidential.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkConfidential.Location = new System.Drawing.Point(0, 80);
            this.chkConfidential.Name = "chkConfidential";
            this.chkConfidential.Size = new System.Drawing.Size(348, 20);
            this.chkConfidential.TabIndex = 22;
            this.chkConfidential.Text = "confidential";
            this.chkConfidential.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // ucCondMsgSens
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelOptions);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucCondMsgSens";
            this.Size = new System.Drawing.Size(368, 164);
            this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
            this.panelOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
