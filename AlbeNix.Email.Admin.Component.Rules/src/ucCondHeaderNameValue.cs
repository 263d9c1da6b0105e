/*
 * Grid editor for the header name/value condition data, a string of NAME:VALUE pairs joined by
 * pipes. SetData parses that string into grid rows and GetData rebuilds it from the rows, so a
 * round trip drops empty pieces and pieces without a colon. New rows are typed into the insertion
 * row, which refuses to commit unless both cells have values, and the Delete key removes the
 * selected rows. ValidateSelection commits a pending entry before requiring at least one row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms; 

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources; 
using QuariTo.AlbeNix.Email.Data.Common; 

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Summary description for ucCondHeaderNameValue.
    /// </summary>
    public partial class ucCondHeaderNameValue : ucBaseRuleDialog
    {
        private ICondition _condition;
        private IAlbeNixEmailComponent _component; 

        #region Constructor
        /// <summary>
        /// Column titles come from resources and must be set after InitializeComponent creates the
        /// columns; rows arrive later through SetData.
        /// </summary>
        public ucCondHeaderNameValue(ICondition condition) 
        {
            try 
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                
                // Update the fonts for the control.
                FontUtils.UpdateFont(this); 

                // Load the size for the control.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                _condition = condition;

                colName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMHEADERNAMEVALUE_COLNAME");
                colValue.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMHEADERNAMEVALUE_COLVALUE");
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

        public override Size MinimumSize 
        { 
            get 
            {
                return new Size(500, 250); 
            }
        }

        /// <summary>
        /// For example, X-Spam:yes|Subject:a:b gives two rows, (X-Spam, yes) and (Subject, a:b),
        /// because each piece is split only at its first colon. A name therefore cannot contain a
        /// colon but a value can, and neither can contain a pipe. A null Data throws on Split and
        /// is reported through the error dialog, with the grid already cleared.
        /// </summary>
        public override void SetData(IAlbeNixEmailComponent component, string Data) 
        {
            try
            {
                _component = component; 

                // Clear the grid
                gridItems.DataRows.Clear(); 

                // Split the Data into arrays delimitted by the pipe sign. 
                string[] strData = Data.Split("|".ToCharArray());

                // For each array split the name and the value at the ":" 
                // then add everything to the grid. 
                foreach(string s in strData)
                {
                    // Empty pieces from doubled or trailing pipes, and pieces with no colon, are
                    // skipped without error.
                    if ((s.Length > 0) && s.IndexOf(":") != -1)
                    {
                        Xceed.Grid.DataRow dataRow = gridItems.DataRows.AddNew(); 

                        dataRow.Cells["NAME"].Value = s.Substring(0, s.IndexOf(":")); 
                        dataRow.Cells["VALUE"].Value = s.Substring(s.IndexOf(":") + 1);
                        dataRow.EndEdit(); 
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frmInfo = new frmException(ex);
                frmInfo.ShowDialog();
            }
        }

        /// <summary>
        /// Walks the rows in grid order and joins them back into the SetData format; Description is
        /// left as an empty string.
        /// </summary>
        public override void GetData(out string Data, out string Description) 
        {
            Data = "";
            Description = "";

            try
            {
                foreach(Xceed.Grid.DataRow dataRow in gridItems.DataRows)
                {
                    // Just add the name and the value to the arguments
                    // with a delimiting ":" and a separating pipe. 
                    if (Data.Length > 0)
                    {
                        // A pipe goes before every pair except the first, so one row gives
                        // NAME:VALUE with no separator, and no rows give an empty string.
                        Data += "|"; 
                    }

                    // A null cell value would throw here and stop the loop, leaving Data with the
                    // pairs built so far; the insertion row handler keeps null cells out of rows
                    // the user types.
                    Data += dataRow.Cells["NAME"].Value.ToString() + ":" + dataRow.Cells["VALUE"].Value.ToString(); 
                }
            }
            catch (Exception ex)
            {
                frmException frmInfo = new frmException(ex);
                frmInfo.ShowDialog();
            }

        }

        /// <summary>
        /// ShowMessage only controls whether the error box appears; the result is the same either
        /// way.
        /// </summary>
        public override bool ValidateSelection(bool ShowMessage) 
        {
            try
            {
                // Commit any pending entry, then determine if at least one item exists
                if (insertionRow1.IsBeingEdited == true)
                {
                    // Commits a name and value still being typed, so that pair is counted in the
                    // check below.
                    insertionRow1.EndEdit(); 
                }

                if (gridItems.DataRows.Count == 0)
                {
                    if (ShowMessage == true)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMHEADERNAMEVALUE_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                frmException frmInfo = new frmException(ex);
                frmInfo.ShowDialog();
            }

            // Return true if we get to this point.
            return true; 
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Cancels the commit when either cell is still null, so every row added through the
        /// insertion row has both a name and a value for GetData to read.
        /// </summary>
        private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (insertionRow1.Cells["NAME"].Value == null || insertionRow1.Cells["VALUE"].Value == null)
            {
                e.Cancel = true; 
            }
        }


        private void gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && insertionRow1.IsBeingEdited == false && gridItems.SelectedRows.Count > 0)
            {
                // Delete acts only when the insertion row is not being edited and some row is
                // selected. The loop removes the first selected row repeatedly instead of
                // iterating the collection, because each removal changes SelectedRows.
                while (gridItems.SelectedRows.Count > 0)
                {
                    gridItems.SelectedRows[0].Remove(); 
                }
            }
        }

        #endregion
    }
}
