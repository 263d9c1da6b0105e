/*
 * Editing control for the add-vCard rule action, which takes no settings. SetData only keeps the
 * component, GetData returns empty data and description, and ValidateSelection always accepts. The
 * constructor restores the control's size through LayoutUtils and Dispose saves it. Any exception
 * in them is shown in a modal frmException dialog instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common; 
using QuariTo.AlbeNix.Email.Resources; 

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Summary description for ucActAddVCard.
    /// </summary>
    public partial class ucActAddvCard : ucBaseRuleDialog
    {
        private IAction _action;
        private IAlbeNixEmailComponent _component; 

        #region Constructor
        /// <summary>
        /// Layout and fonts are set up before the action is stored. If any step throws, the error
        /// dialog is shown and the control is still constructed, possibly with _action left null.
        /// </summary>
        public ucActAddvCard(IAction action) 
        {
            try 
            {
                // Designer controlls layout of controls. 
                InitializeComponent();

                // Update the fonts for the control.
                FontUtils.UpdateFont(this); 
                
                // Load the size for the control.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                _action = action;
            }
            catch (Exception ex)
            {
                frmException frmInfo = new frmException(ex);
                frmInfo.ShowDialog();
            }
        }
        #endregion
        
        #region Dispose of all resources
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try 
            {
                if (disposing)
                {
                    // The size is saved only when disposing is true, and before the designer
                    // components are released.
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
                frmException frmInfo = new frmException(ex);
                frmInfo.ShowDialog();
            }
        }
        #endregion
        
        #region Base class member overridden methods and properties
        
        public override System.Drawing.Image CaptionImage 
        { 
            get 
            {
                return picCaption.Image; 
            } 
        }

        public override System.Drawing.Image CategoryImage 
        { 
            get 
            { 
                return picCategory.Image;  
            }  
        }

        /// <summary>
        /// Fixed at 450 by 200, independent of the designer size of 316 by 92.
        /// </summary>
        public override Size MinimumSize 
        { 
            get 
            {
                return new Size(450, 200); 
            }
        }

        /// <summary>
        /// The Data argument is ignored, so any string, including null, is accepted.
        /// </summary>
        public override void SetData(IAlbeNixEmailComponent component, string Data) 
        {
            try
            {
                _component = component; 

                // Nothing specified in data 
            }
            catch (Exception ex)
            {
                frmException frmInfo = new frmException(ex);
                frmInfo.ShowDialog();
            }
        }

        /// <summary>
        /// Both outputs are always empty strings, because the action has no parameters to
        /// serialize.
        /// </summary>
        public override void GetData(out string Data, out string Description) 
        {
            Data = "";
            Description = "";

            // Nothing to specify in the action just 
            // add the vCard to the email. 

        }
        
        public override bool ValidateSelection(bool ShowMessage) 
        {

            // At this point, since no data was specified, it is always 
            // valid. 
            return true; 
        }
        #endregion

        /// <summary>
        /// Wired to Resize by the designer; the handler does nothing.
        /// </summary>
        private void ucActPriMove_Resize(object sender, System.EventArgs e)
        {
        }
    }
}
