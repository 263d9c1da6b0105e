/*
 * Wizard step that shows a grid of rows, each with a read-only NAME text column and an ENABLE
 * boolean column shown first. Init describes it as a single-step wizard page that uses the hidden
 * caption image. LoadPropertyData stores the edited item and its LastModified stamp in
 * ItemDataList. ValidateData commits any row still being edited before the wizard moves on. For a
 * Japanese UI language, the grid's key handler starts editing on a keystroke.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Editors;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStepDisclaimerComp : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		#region Controls

		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colEnable;
        private Xceed.Grid.Editors.TextEditor textEditor2;
		
		#endregion
	
		#region Private members

		private System.ComponentModel.Container components = null;

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// The column title is set after InitializeComponent, because colName does not exist before
		/// that call.
		/// </summary>
		public ucStepDisclaimerComp()
		{
			InitializeComponent();

			FontUtils.UpdateFont(this);

			LayoutUtils.LoadControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );

			// resources
			this.colName.Title = ResourceUtils.GetString( "PP4_RULES_STEPDISCLAIMERCOMP_COLNAME" );
		}
		
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
                // Saves the control size only on an explicit dispose, matching the LoadControlSize
                // call in the constructor.
                LayoutUtils.SaveControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
        }

        #endregion

        #region Ovveriden methods

        /// <summary>
        /// Reports step 1 of 1 with both Back and Next enabled. The wizard and properties images
        /// are both the hidden picCaption image.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // titles and images
            Title = ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERCOMP_CAPTION");
            TitleDesc = ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERCOMP_LBLTITLE");
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;

            // step index & count
            StepIndex = 1;
            StepCount = 1;

            // back & next buttons
            EnableBack = true;
            EnableNext = true;
		}

		/// <summary>
		/// Ends the edit on every row that is still being edited, so pending cell values are
		/// committed. ShowMessages is not used and the result is always true.
		/// </summary>
		public override bool ValidateData( bool ShowMessages )
		{
			// check if the current data row is edited
			foreach ( Xceed.Grid.DataRow dr in this.gridItems.DataRows )
			{
				if (dr.IsBeingEdited)
				{
					// end and update
					dr.EndEdit();
				}
			}

			// done
			return true;
		}

		public override bool LoadPropertyData( object Item )
		{
			try
			{
				// The item is stored before the cast below. If the item is not an ISetting, the
				// cast yields null and the dereference throws. That exception is shown in
				// frmException, Object stays set, and the method still returns true.
				this.ItemDataList.Object = Item;

                this.ItemDataList.LastModified = (this.ItemDataList.Object as ISetting).LastModified;
			}
			catch(Exception ex)
			{
				(new frmException( ex )).ShowDialog();
			}			

			// done
			return true;
		}

		public override bool SavePropertyData()
		{
			using ( ProgressForm Progress = new ProgressForm( this.FindForm(), ResourceUtils.GetString( "PROGRESSFORM_DEFAULT_SAVING" ), false ) )
			{
			}

			// done
			return true;
		}
		        
		#endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepDisclaimerComp));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colEnable = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, 260);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(24, 28);
            this.picCaption.TabIndex = 6;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colEnable);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(670, 294);
            this.gridItems.TabIndex = 18;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            // 
            // colName
            // 
            this.colName.ReadOnly = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 400;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colEnable
            // 
            this.colEnable.Title = "";
            this.colEnable.VisibleIndex = 0;
            this.colEnable.Width = 20;
            this.colEnable.Initialize("ENABLE", typeof(bool));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.Initialize("ENABLE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("ENABLE");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Focusable;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(672, 296);
            this.winPanel1.TabIndex = 19;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // textEditor1
            // 
            // 
            // textEditor1.Control
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor2
            // 
            // 
            // textEditor2.Control
            // 
            this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
            this.textEditor2.TemplateControl.DropDownButton = null;
            this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor2.TemplateControl.Name = "";
            this.textEditor2.TemplateControl.TabIndex = 0;
            this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStepDisclaimerComp";
            this.Size = new System.Drawing.Size(672, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Sets the focus only for editor the grid is currently focused
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridItems_PreviewKeyDown( object sender, System.Windows.Forms.PreviewKeyDownEventArgs e )
        {
            // Enters edit mode only when all of these hold: the UI language code starts with "ja",
            // the current cell is editable and not already being edited, and the key is not
            // Return, an arrow, Page Down (Next), Page Up (Prior), Home or End. Those excluded
            // keys keep their normal navigation behaviour.
            if (
                gridItems.CurrentCell != null &&
                ResourceUtils.Language.StartsWith("ja") &&
                e.KeyCode != Keys.Return &&
                e.KeyCode != Keys.Left &&
                e.KeyCode != Keys.Right &&
                e.KeyCode != Keys.Up &&
                e.KeyCode != Keys.Down &&
                e.KeyCode != Keys.Next &&
                e.KeyCode != Keys.Prior &&
                e.KeyCode != Keys.Home &&
                e.KeyCode != Keys.End &&
                gridItems.CurrentCell.ReadOnly == false &&
                gridItems.CurrentCell.IsBeingEdited == false
            )
            {
                gridItems.CurrentCell.EnterEdit();
                return;
            }
        }

        private void btnAdd_Click( object sender, System.EventArgs e )
        {
        }
    }
}
