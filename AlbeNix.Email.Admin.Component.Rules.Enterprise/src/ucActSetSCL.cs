/*
 * Provides the editor control for the set-spam-confidence-level action: a read-only drop-down list
 * of twenty localized level entries under a label. The constructor builds the layout, applies the
 * font and the saved size, and fills the list. SetData selects an entry from the stored index
 * string. GetData returns the selected index as the data and the entry's text as its description.
 * ValidateSelection requires that some entry is selected. Dispose writes the size back. The
 * constructor, Dispose, SetData, GetData, ValidateSelection and the resize handler catch
 * exceptions and show them in an frmException dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	// -----------------------------------------------------------------
	// Class: ucActSetSCL
	//
	// Purpose: Set spam confidence level
	// -----------------------------------------------------------------
	public class ucActSetSCL : ucBaseRuleDialog
	{

		#region Windows Forms Designer generated code

    	/// <summary>
    	/// Hidden picture boxes whose only role here is to hold the images returned by CaptionImage
    	/// and CategoryImage.
    	/// </summary>
    	private PictureBox picCaption;
        private PictureBox picCategory;
        private Panel panelTag;
        /// <summary>
        /// Single-column list whose item position is the stored data value, so the order of the
        /// added items must not change.
        /// </summary>
        private Xceed.Editors.WinComboBox comboSCL;
        private Xceed.Editors.WinButton btnComboSCL;
        /// <summary>
        /// Spacer docked above the label; the resize handler sets its height, which pushes the
        /// label and list down.
        /// </summary>
        private Panel panelOptionsTop;
        private Label lblSCL;
        private System.ComponentModel.IContainer components = null;
	
		#endregion

		private QuariTo.AlbeNix.Email.Data.Common.IAction _action;
		private IAlbeNixEmailComponent _component;
		#region Constructor
		
		public ucActSetSCL(QuariTo.AlbeNix.Email.Data.Common.IAction action)
		{
			try
			{
				// ------------------------------------------------------------
				// Required for Windows.Forms Class Composition Designer support
				// ------------------------------------------------------------
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a previously saved size for this control, matching the SaveControlSize
				// call in Dispose.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// ------------------------------------------------------------
				// Store a pointer to the action
				// ------------------------------------------------------------
				_action = action;

				// ------------------------------------------------------------
				// Fill in the labels and resource strings
				// ------------------------------------------------------------
				lblSCL.Text = ResourceUtils.GetString("PP4_RULES_FRMSETSCL_LBLSCL");

				// ------------------------------------------------------------
				// Fill in the combo statically
				// ------------------------------------------------------------
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_-1"));
				// The entry added just above sits at index 0 and this one at index 1. The _9 entry
				// lands at index 10 and the nine PLUS entries at indices 11 to 19, and GetData
				// stores these positions, not the texts.
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_0"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_1"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_2"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_3"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_4"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_5"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_6"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_7"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_8"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_9"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_1"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_2"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_3"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_4"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_5"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_6"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_7"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_8"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_9"));
			}
			catch (Exception error)
			{
				frmException fe = new frmException(error);
				// The error is shown and swallowed, so construction completes even if the list was
				// only partly filled.
				fe.ShowDialog();
			}
		}
		#endregion
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Persists the current size so the next instance can restore it in its
					// constructor.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					
					if(components != null)
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception error)
			{
				frmException fe = new frmException(error);
				fe.ShowDialog();
			}
		}
		#endregion
		#region Required abstract overrides from BaseRule class to implement in descendants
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
		/// Reported minimum size; at this height the resize handler gives the top spacer 200 / 2 -
		/// 20 = 80 pixels.
		/// </summary>
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				return new Size(500, 200);
			}
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				// ----------------------------------------------------------------
				// Store a pointer to the component
				// ----------------------------------------------------------------
				_component = component;

				// ----------------------------------------------------------------
				// Set the data
				// ----------------------------------------------------------------
				comboSCL.SelectedIndex = 1;
				// Index 1 is the fallback for empty data, so a new action shows the entry from the
				// _0 resource key.
				if (Data.Length > 0)
				{
					// The stored string is parsed as the list index, so "12" selects the
					// thirteenth entry. A non-numeric string makes Convert.ToInt32 throw; the
					// exception is caught and reported below, and index 1 stays selected.
					comboSCL.SelectedIndex = Convert.ToInt32(Data);
				}
				
			}
			catch (Exception error)
			{
				frmException fe = new frmException(error);
				fe.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			// ------------------------------------------------------
			// Set defaults
			// ------------------------------------------------------
			Data = "";
            // Defaults are set before the try, so both out parameters are assigned even if reading
            // the list fails.
            Description = "";

			try
			{
				// ------------------------------------------------------
				// Get data
				// ------------------------------------------------------
				Data = comboSCL.SelectedIndex.ToString();
				// Values holds one value per column, and the list has a single string column, so
				// element 0 is the entry's displayed text.
				Description = ((object[])comboSCL.SelectedItem.Values)[0].ToString();
			}
			catch (Exception error)
			{
				frmException fe = new frmException(error);
				fe.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// -------------------------------------------------------------
				// Make sure the SCL is > -1 
				// -------------------------------------------------------------
				if (comboSCL.SelectedIndex == -1)
				{
					if (ShowMessage)
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSETSCL_VALIDATION_NODATASPECIFIED"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// Fails only when nothing is selected; the message box appears only when the
					// caller asks for it.
					return false;
				}
			}
			catch (Exception error)
			{
				frmException fe = new frmException(error);
				fe.ShowDialog();
			}

			return true;
		}

		#endregion
		#region Event Handlers

		/// <summary>
		/// Handler attached to this control's Resize event in InitializeComponent.
		/// </summary>
		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Half the height minus 20, e.g. 156 / 2 - 20 = 58 at the designer size, so the
				// label and list sit lower as the control grows; integer division drops an odd
				// pixel.
				panelOptionsTop.Height = (this.Height / 2) - 20;
			}
			catch (Exception error)
			{
				frmException fe = new frmException(error);
				fe.ShowDialog();
			}
		}

        private void comboSCL_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
	        // The text area is read-only, so clicking it toggles the drop-down and behaves like
	        // the button.
	        comboSCL.DroppedDown = !comboSCL.DroppedDown;
        }

		#endregion

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActSetSCL));
			picCaption = new System.Windows.Forms.PictureBox();
			picCategory = new System.Windows.Forms.PictureBox();
			panelTag = new System.Windows.Forms.Panel();
			comboSCL = new Xceed.Editors.WinComboBox();
			btnComboSCL = new Xceed.Editors.WinButton();
			panelOptionsTop = new System.Windows.Forms.Panel();
			lblSCL = new System.Windows.Forms.Label();

			panelTag.SuspendLayout();
			comboSCL.BeginInit();
			comboSCL.DropDownControl.BeginInit();
			comboSCL.SuspendLayout();
			SuspendLayout();

			picCaption.Image = (System.Drawing.Image)(resources.GetObject("picCaption.Image"));
			picCaption.Location = new System.Drawing.Point(36, 112);
			picCaption.Name = "picCaption";
			picCaption.Size = new System.Drawing.Size(20, 20);
			picCaption.TabIndex = 13;
			picCaption.TabStop = false;
			picCaption.Visible = false;

			picCategory.Image = (System.Drawing.Image)(resources.GetObject("picCategory.Image"));
			picCategory.Location = new System.Drawing.Point(12, 112);
			picCategory.Name = "picCategory";
			picCategory.Size = new System.Drawing.Size(20, 24);
			picCategory.TabIndex = 17;
			picCategory.TabStop = false;
			picCategory.Visible = false;

			panelTag.Controls.Add(comboSCL);
			panelTag.Dock = System.Windows.Forms.DockStyle.Left;
			panelTag.Location = new System.Drawing.Point(0, 31);
			panelTag.Name = "panelTag";
			panelTag.Size = new System.Drawing.Size(128, 125);
			panelTag.TabIndex = 26;

			comboSCL.AllowFreeText = false;
			comboSCL.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
						new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.Ascending, true)});
			comboSCL.Controls.Add(comboSCL.TextBoxArea);
			comboSCL.Controls.Add(btnComboSCL);
			comboSCL.Dock = System.Windows.Forms.DockStyle.Top;
			comboSCL.DropDownButton = btnComboSCL;
			comboSCL.DropDownControl.Size = new System.Drawing.Size(126, 144);
			comboSCL.DropDownControl.TabIndex = 0;
			comboSCL.DropDownResizable = false;
			comboSCL.Location = new System.Drawing.Point(0, 0);
			comboSCL.Name = "comboSCL";
			comboSCL.Size = new System.Drawing.Size(128, 21);
			comboSCL.TabIndex = 28;
			comboSCL.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			comboSCL.TextBoxArea.HideCaret = true;
			comboSCL.TextBoxArea.Name = "";
			comboSCL.TextBoxArea.ReadOnly = true;
			comboSCL.TextBoxArea.SelectOnFocus = true;
			comboSCL.TextBoxArea.TabIndex = 0;
			comboSCL.TextBoxArea.MouseDown += new MouseEventHandler(comboSCL_TextBoxArea_MouseDown);
			comboSCL.UIStyle = Xceed.UI.UIStyle.Office2003;

			btnComboSCL.BackColor = System.Drawing.SystemColors.Control;
			btnComboSCL.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Triple, Xceed.Editors.ButtonImageType.WinComboButton);
			btnComboSCL.CanSelect = false;
			btnComboSCL.CausesValidation = false;
			btnComboSCL.Dock = System.Windows.Forms.DockStyle.Right;
			btnComboSCL.ForeColor = System.Drawing.SystemColors.ControlText;
			btnComboSCL.Location = new System.Drawing.Point(110, 0);
			btnComboSCL.Name = "btnComboSCL";
			btnComboSCL.Size = new System.Drawing.Size(16, 19);
			btnComboSCL.TabIndex = 1;

			panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			panelOptionsTop.Name = "panelOptionsTop";
			panelOptionsTop.Size = new System.Drawing.Size(368, 16);
			panelOptionsTop.TabIndex = 25;

			lblSCL.Dock = System.Windows.Forms.DockStyle.Top;
			lblSCL.Location = new System.Drawing.Point(0, 16);
			lblSCL.Name = "lblSCL";
			lblSCL.Size = new System.Drawing.Size(368, 15);
			lblSCL.TabIndex = 27;
			lblSCL.Text = "scl:";

			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(picCaption);
			this.Controls.Add(panelTag);
			this.Controls.Add(lblSCL);
			this.Controls.Add(panelOptionsTop);
			this.Controls.Add(picCategory);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActSetSCL";
			this.Size = new System.Drawing.Size(368, 156);
			this.Resize += new System.EventHandler(ucActPriMove_Resize);

			panelTag.ResumeLayout(false);
			comboSCL.DropDownControl.EndInit();
			comboSCL.EndInit();
			comboSCL.ResumeLayout(false);
			ResumeLayout(false);
        }
    }
}
