/*
 * Edits one rule condition, a comparison on the message SCL value, kept as a short string such as
 * "=5" or "&2|8". SetData parses that string into the combo selection and two integer boxes, and
 * GetData builds the string and a readable description back from the same controls. The leading
 * character and the combo index map one to one ("=", ">", "<", "&", "!" to 0–4), so both switch
 * statements must change together. Indexes above 2 are the two-value range forms, and several
 * methods test that same boundary. Most methods show exceptions in a frmException dialog instead
 * of passing them on.
 */
using System;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	///    Rule condition dialog for the message SCL value.
	/// </summary>
	public class ucCondMsgSCL : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
	{
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Designer container, disposed in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelOptionsTop;
		private Xceed.Editors.WinPanel panelDate;
		private Xceed.Editors.WinComboBox comboSCL;
		private Xceed.Editors.WinButton btnSCLDropDown;
		private Xceed.Editors.WinButton btnSep;
		private Xceed.Editors.WinButton btnAnd;
		private System.Windows.Forms.Label lblSCL;
		/// <summary>
		/// Holds the single comparison value, or the lower bound for the range forms.
		/// </summary>
		private Xceed.Editors.WinNumericTextBox txtValue1;
		/// <summary>
		/// Upper bound, read only for the range forms (indexes 3 and 4).
		/// </summary>
		private Xceed.Editors.WinNumericTextBox txtValue2;
        private QuariTo.AlbeNix.Email.Data.Common.ICondition _condition;
		/// <summary>
		/// Set by SetData each time the dialog is loaded with data.
		/// </summary>
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;

        public ucCondMsgSCL(QuariTo.AlbeNix.Email.Data.Common.ICondition condition)
		{
			try
			{
				// Must run first, because the font, layout and text steps below touch controls
				// created here.
				InitializeComponent();
				QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
				// Restores a saved size for this control; Dispose saves it again through
				// SaveControlSize.
				QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				_condition = condition;

				lblSCL.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGSCL_LBLDATE");
				btnAnd.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGSCL_LBLAND");

				// Item order fixes the indexes 0–4 that SetData, GetData, ValidateSelection and
				// the selection handler use; inserting or reordering items must be mirrored in all
				// of them.
				comboSCL.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_EQUALS"));
				comboSCL.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISGREATERTHAN"));
				comboSCL.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISLESSTHAN"));
				comboSCL.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISBETWEEN"));
				comboSCL.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISNOTBETWEEN"));
			}
			catch (Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException fe = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				fe.ShowDialog();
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
					// Saves the size only on an explicit dispose, before base disposal tears the
					// control down.
					QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException fe = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				fe.ShowDialog();
			}
		}

		#region Properties

		/// <summary>
		/// Gets the caption image for this component.
		/// </summary>
		public override System.Drawing.Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}

		/// <summary>
		/// Gets the category image for this component.
		/// </summary>
		public override System.Drawing.Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}

		#region MinimumSize
		/// <summary>
		/// Gets the minimum size of the dialog.
		/// </summary>
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				// Fixed lower limit of 470 by 180, regardless of the designer size.
				return new System.Drawing.Size(470, 180);
			}
		}
		#endregion

		#endregion

		#region SetData

		/// <summary>
		/// Sets the data of this component.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="Data">The data.</param>
		public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;

				// Defaults are set first, so an empty Data string leaves the dialog at "equals 0"
				// with both boxes at 0.
				comboSCL.SelectedIndex = 0;
				txtValue1.Value = 0;
				txtValue2.Value = 0;

				// A null Data throws here, and the catch below shows the error dialog.
				if (Data.Length>0)
				{
					string[] str = null;
					// The first character picks the operator; any other character keeps the
					// defaults set above.
					switch (Data.Substring(0, 1))
					{
						case "=":
							comboSCL.SelectedIndex = 0;
							// For "&3|7" the split gives ["&3", "7"]; dropping the first character
							// of "&3" leaves "3", so txtValue1 becomes 3 and str[1] gives 7.
							// Single-value forms such as ">5" split into one element.
							str = Data.Split("|".ToCharArray());
							// A non-numeric part makes Convert.ToInt32 throw; the catch shows the
							// error and controls keep whatever was set before the failure.
							txtValue1.Value = Convert.ToInt32(str[0].Substring(1, str[0].Length - 1));
							break;

						case ">":
							comboSCL.SelectedIndex = 1;
							str = Data.Split("|".ToCharArray());
							txtValue1.Value = Convert.ToInt32(str[0].Substring(1, str[0].Length - 1));
							break;

						case "<":
							comboSCL.SelectedIndex = 2;
							str = Data.Split("|".ToCharArray());
							txtValue1.Value = Convert.ToInt32(str[0].Substring(1, str[0].Length - 1));
							break;
						
						case "&":
							comboSCL.SelectedIndex = 3;
							str = Data.Split("|".ToCharArray());
							txtValue1.Value = Convert.ToInt32(str[0].Substring(1, str[0].Length - 1));
							// If the "|" part is absent, str[1] throws after txtValue1 is already
							// set.
							txtValue2.Value = Convert.ToInt32(str[1]);
							break;

						case "!":
							comboSCL.SelectedIndex = 4;
							str = Data.Split("|".ToCharArray());
							txtValue1.Value = Convert.ToInt32(str[0].Substring(1, str[0].Length - 1));
							txtValue2.Value = Convert.ToInt32(str[1]);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException fe = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				fe.ShowDialog();
			}
		}
		#endregion

		#region GetData

		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <param name="Data">The data.</param>
		/// <param name="Description">The description.</param>
		public override void GetData(out string Data, out string Description)
		{
			// Both outputs are assigned before the try, so they are always defined; an index
			// outside 0–4, such as -1, returns two empty strings.
			Data = "";
			Description = "";

			Data = "";
			Description = "";

			try
			{
				// Example: index 3 with values 2 and 8 gives Data "&2|8" and Description "<combo
				// text> 2 <and text> 8".
				switch (comboSCL.SelectedIndex)
				{
					case 0:
						Data = "=" + txtValue1.Value.ToString();
						// The description uses the combo's shown text, so it carries the resource
						// wording loaded in the constructor.
						Description = comboSCL.TextBoxArea.Text + " " + txtValue1.Value.ToString();
						break;

					case 1:
						Data = ">" + txtValue1.Value.ToString();
						Description = comboSCL.TextBoxArea.Text  + " " + txtValue1.Value.ToString();
						break;

					case 2:
						Data = "<" + txtValue1.Value.ToString();
						Description = comboSCL.TextBoxArea.Text  + " " + txtValue1.Value.ToString();
						break;

					case 3:
						Data = "&" + txtValue1.Value.ToString() + "|" + txtValue2.Value.ToString();
						Description = comboSCL.TextBoxArea.Text  + " " + txtValue1.Value.ToString() + " " + btnAnd.Text + " " + txtValue2.Value.ToString();
						break;
					
					case 4:
						Data = "!" + txtValue1.Value.ToString() + "|" + txtValue2.Value.ToString();
						Description = comboSCL.TextBoxArea.Text  + " " + txtValue1.Value.ToString() + " " + btnAnd.Text + " " + txtValue2.Value.ToString();
						break;
				}
			}
			catch (Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException fe = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				fe.ShowDialog();
			}
		}
		#endregion

		#region ValidateSelection

		/// <summary>
		/// Validates the selection.
		/// </summary>
		/// <param name="ShowMessage">If set to <c>true</c> [show message].</param>
		/// <returns></returns>
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Only the range forms compare the two bounds: 7 and 3 fails, while equal bounds
				// such as 4 and 4 pass.
				if (comboSCL.SelectedIndex>2)
				{
					if (Convert.ToInt32(txtValue1.Value) > Convert.ToInt32(txtValue2.Value))
					{
						// Passing false lets a caller check silently; the result is false either
						// way.
						if (ShowMessage)
							System.Windows.Forms.MessageBox.Show(this.FindForm(), 
								QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGSCL_VALIDATION_SIZE1LARGERTHANSIZE2"), 
								QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
								System.Windows.Forms.MessageBoxButtons.OK, 
								System.Windows.Forms.MessageBoxIcon.Error);
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException fe = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				fe.ShowDialog();
			}

			// Also reached after an exception was shown, so a failed check still returns true.
			return true;

		}
		#endregion

		#region Events

		#region ucCondFileSize_Resize

		/// <summary>
		/// Handles the Resize event of the control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ucCondFileSize_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps the top spacer at half the options panel height minus 20; at the designer
				// height of 92 this gives 26.
				panelOptionsTop.Height = (panelOptions.Height / 2) - 20;
			}
			catch (Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException fe = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				fe.ShowDialog();
			}
		}
		#endregion

		#region comboSCL_TextBoxArea_MouseDown

		/// <summary>
		/// Handles the MouseDown event of the comboSCL_TextBoxArea control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		private void comboSCL_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The text area is read-only with a hidden caret, so a click anywhere on it opens or
			// closes the list.
			comboSCL.DroppedDown = !comboSCL.DroppedDown;
		}
		#endregion

		#region comboSCL_SelectedIndexChanged

		/// <summary>
		/// Handles the SelectedIndexChanged event of the comboSCL control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void comboSCL_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Enables the second box and the "and" label for the range forms only, the same
				// indexes that GetData writes with two values.
				btnAnd.Enabled = comboSCL.SelectedIndex > 2;
				txtValue2.Enabled = comboSCL.SelectedIndex > 2;
			}
			catch (Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException fe = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				fe.ShowDialog();
			}
		}
		#endregion

		#region txtValue1_TextBoxArea_KeyPress

		/// <summary>
		/// Handles the KeyPress event of the txtValue1_TextBoxArea control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
		private void txtValue1_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Blocks both decimal separators so only whole numbers are typed; txtValue2's text box
			// uses this handler too.
			if (e.KeyChar == ',' || e.KeyChar == '.')
				e.Handled = true;
		}
		#endregion

		#region txtValue1_Validating

		/// <summary>
		/// Handles the Validating event of the txtValue1 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
		private void txtValue1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Accepts -1 to 9 inclusive; a value outside that range sets e.Cancel, so focus
				// stays in the box. Any exception in the check is swallowed, and validation then
				// passes.
				if ((int)(sender as Xceed.Editors.WinNumericTextBox).Value < -1
					|| (int)(sender as Xceed.Editors.WinNumericTextBox).Value > 9)
				{
					// The message appears only when the box is enabled, but the cancel below
					// happens in both cases.
					if ((sender as Xceed.Editors.WinNumericTextBox).Enabled)
						System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", new object[] {"-1", "9"}),
							QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error);
					e.Cancel = true;
				}
			}
			catch
			{}
		}

		#endregion

		#region txtValue2_Validating

		/// <summary>
		/// Handles the Validating event of the txtValue2 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
		private void txtValue2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Same -1 to 9 range as txtValue1, checked even when this box is disabled for a
				// single-value comparison.
				if ((int)(sender as Xceed.Editors.WinNumericTextBox).Value < -1
					|| (int)(sender as Xceed.Editors.WinNumericTextBox).Value > 9)
				{
					if ((sender as Xceed.Editors.WinNumericTextBox).Enabled)
						System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", new object[] { "-1", "9"}),
							QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error);
					// Cancels without a message when the box is disabled, since the check above
					// only gates the message.
					e.Cancel = true;
				}
			}
			catch
			{}
		}
		#endregion

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondMsgSCL));
			picCategory = new System.Windows.Forms.PictureBox();
			picCaption = new System.Windows.Forms.PictureBox();
			panelOptions = new System.Windows.Forms.Panel();
			panelDate = new Xceed.Editors.WinPanel();
			comboSCL = new Xceed.Editors.WinComboBox();
			btnSCLDropDown = new Xceed.Editors.WinButton();
			btnSep = new Xceed.Editors.WinButton();
			txtValue1 = new Xceed.Editors.WinNumericTextBox();
			btnAnd = new Xceed.Editors.WinButton();
			txtValue2 = new Xceed.Editors.WinNumericTextBox();
			lblSCL = new System.Windows.Forms.Label();
			panelOptionsTop = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(picCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picCaption)).BeginInit();
			panelOptions.SuspendLayout();
			panelDate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(comboSCL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(comboSCL.DropDownControl)).BeginInit();
			comboSCL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtValue1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtValue2)).BeginInit();
			SuspendLayout();
			// 
			// picCategory
			// 
			picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			picCategory.Location = new System.Drawing.Point(4, 52);
			picCategory.Name = "picCategory";
			picCategory.Size = new System.Drawing.Size(20, 24);
			picCategory.TabIndex = 17;
			picCategory.TabStop = false;
			picCategory.Visible = false;
			// 
			// picCaption
			// 
			picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			picCaption.Location = new System.Drawing.Point(32, 52);
			picCaption.Name = "picCaption";
			picCaption.Size = new System.Drawing.Size(20, 20);
			picCaption.TabIndex = 13;
			picCaption.TabStop = false;
			picCaption.Visible = false;
			// 
			// panelOptions
			// 
			panelOptions.Controls.Add(panelDate);
			panelOptions.Controls.Add(panelOptionsTop);
			panelOptions.Controls.Add(picCategory);
			panelOptions.Controls.Add(picCaption);
			panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
			panelOptions.Location = new System.Drawing.Point(0, 0);
			panelOptions.Name = "panelOptions";
			panelOptions.Size = new System.Drawing.Size(456, 92);
			panelOptions.TabIndex = 18;
			// 
			// panelDate
			// 
			panelDate.Controls.Add(comboSCL);
			panelDate.Controls.Add(lblSCL);
			panelDate.Dock = System.Windows.Forms.DockStyle.Top;
			panelDate.Location = new System.Drawing.Point(0, 20);
			panelDate.Name = "panelDate";
			panelDate.Size = new System.Drawing.Size(456, 20);
			panelDate.TabIndex = 21;
			panelDate.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
			// 
			// comboSCL
			// 
			comboSCL.AllowFreeText = false;
			comboSCL.Columns.AddRange(new Xceed.Editors.ColumnInfo[] { new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.Ascending, true) });
			comboSCL.Controls.Add(btnSCLDropDown);
			comboSCL.Controls.Add(btnSep);
			comboSCL.Controls.Add(txtValue1);
			comboSCL.Controls.Add(btnAnd);
			comboSCL.Controls.Add(txtValue2);
			comboSCL.Dock = System.Windows.Forms.DockStyle.Left;
			comboSCL.DropDownButton = btnSCLDropDown;
			// 
			// comboSCL.DropDownControl
			// 
			comboSCL.DropDownControl.Size = new System.Drawing.Size(128, 80);
			comboSCL.DropDownControl.TabIndex = 0;
			comboSCL.DropDownResizable = false;
			comboSCL.Location = new System.Drawing.Point(168, 0);
			comboSCL.Name = "comboSCL";
			comboSCL.Size = new System.Drawing.Size(230, 20);
			comboSCL.TabIndex = 1;
			// 
			// comboSCL.TextBoxArea
			// 
			comboSCL.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			comboSCL.TextBoxArea.HideCaret = true;
			comboSCL.TextBoxArea.Name = "";
			comboSCL.TextBoxArea.ReadOnly = true;
			comboSCL.TextBoxArea.SelectOnFocus = true;
			comboSCL.TextBoxArea.TabIndex = 0;
			comboSCL.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(comboSCL_TextBoxArea_MouseDown);
			comboSCL.SelectedIndexChanged += new System.EventHandler(comboSCL_SelectedIndexChanged);
			// 
			// btnSCLDropDown
			// 
			btnSCLDropDown.BackColor = System.Drawing.SystemColors.Control;
			btnSCLDropDown.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Large, Xceed.Editors.ButtonImageType.DownArrowMenu);
			btnSCLDropDown.CanSelect = false;
			btnSCLDropDown.CausesValidation = false;
			btnSCLDropDown.Dock = System.Windows.Forms.DockStyle.Right;
			btnSCLDropDown.ForeColor = System.Drawing.SystemColors.ControlText;
			btnSCLDropDown.Location = new System.Drawing.Point(112, 0);
			btnSCLDropDown.Name = "btnSCLDropDown";
			btnSCLDropDown.Size = new System.Drawing.Size(16, 18);
			btnSCLDropDown.TabIndex = 1;
			// 
			// btnSep
			// 
			btnSep.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Empty, Xceed.Editors.ButtonImageType.Empty);
			btnSep.CanSelect = false;
			btnSep.Dock = System.Windows.Forms.DockStyle.Right;
			btnSep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnSep.Location = new System.Drawing.Point(128, 0);
			btnSep.Name = "btnSep";
			btnSep.Size = new System.Drawing.Size(5, 18);
			btnSep.TabIndex = 5;
			btnSep.TabStop = false;
			// 
			// txtValue1
			// 
			txtValue1.AllowDropDown = false;
			txtValue1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			txtValue1.DataType = typeof(int);
			txtValue1.Dock = System.Windows.Forms.DockStyle.Right;
			txtValue1.DropDownButton = null;
			// 
			// txtValue1.DropDownControl
			// 
			txtValue1.DropDownControl.CausesValidation = false;
			txtValue1.DropDownControl.Size = new System.Drawing.Size(135, 110);
			txtValue1.DropDownControl.TabIndex = 0;
			txtValue1.Location = new System.Drawing.Point(133, 0);
			txtValue1.Name = "txtValue1";
			txtValue1.Size = new System.Drawing.Size(30, 18);
			txtValue1.TabIndex = 23;
			// 
			// txtValue1.TextBoxArea
			// 
			txtValue1.TextBoxArea.Name = "";
			txtValue1.TextBoxArea.SelectOnFocus = true;
			txtValue1.TextBoxArea.TabIndex = 0;
			txtValue1.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			txtValue1.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtValue1_TextBoxArea_KeyPress);
			txtValue1.TextPadding = new Xceed.Editors.Margins(0, 0, 2, 0);
			txtValue1.Value = 0;
			txtValue1.Validating += new System.ComponentModel.CancelEventHandler(txtValue1_Validating);
			// 
			// btnAnd
			// 
			btnAnd.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Empty, Xceed.Editors.ButtonImageType.Empty);
			btnAnd.CanSelect = false;
			btnAnd.Dock = System.Windows.Forms.DockStyle.Right;
			btnAnd.Enabled = false;
			btnAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnAnd.Location = new System.Drawing.Point(163, 0);
			btnAnd.Name = "btnAnd";
			btnAnd.Size = new System.Drawing.Size(35, 18);
			btnAnd.TabIndex = 3;
			btnAnd.Text = "and";
			// 
			// txtValue2
			// 
			txtValue2.AllowDropDown = false;
			txtValue2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			txtValue2.DataType = typeof(int);
			txtValue2.Dock = System.Windows.Forms.DockStyle.Right;
			txtValue2.DropDownButton = null;
			// 
			// txtValue2.DropDownControl
			// 
			txtValue2.DropDownControl.CausesValidation = false;
			txtValue2.DropDownControl.Size = new System.Drawing.Size(135, 110);
			txtValue2.DropDownControl.TabIndex = 0;
			txtValue2.Location = new System.Drawing.Point(198, 0);
			txtValue2.Name = "txtValue2";
			txtValue2.Size = new System.Drawing.Size(30, 18);
			txtValue2.TabIndex = 24;
			// 
			// txtValue2.TextBoxArea
			// 
			txtValue2.TextBoxArea.Name = "";
			txtValue2.TextBoxArea.SelectOnFocus = true;
			txtValue2.TextBoxArea.TabIndex = 0;
			txtValue2.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			txtValue2.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtValue1_TextBoxArea_KeyPress);
			txtValue2.TextPadding = new Xceed.Editors.Margins(0, 2, 2, 2);
			txtValue2.Value = 0;
			txtValue2.Validating += new System.ComponentModel.CancelEventHandler(txtValue2_Validating);
			// 
			// lblSCL
			// 
			lblSCL.Dock = System.Windows.Forms.DockStyle.Left;
			lblSCL.Location = new System.Drawing.Point(0, 0);
			lblSCL.Name = "lblSCL";
			lblSCL.Size = new System.Drawing.Size(168, 20);
			lblSCL.TabIndex = 2;
			lblSCL.Text = "Message SCL value";
			lblSCL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelOptionsTop
			// 
			panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			panelOptionsTop.Name = "panelOptionsTop";
			panelOptionsTop.Size = new System.Drawing.Size(456, 20);
			panelOptionsTop.TabIndex = 0;
			// 
			// ucCondMsgSCL
			// 
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(panelOptions);
			Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			Name = "ucCondMsgSCL";
			Size = new System.Drawing.Size(584, 92);
			Resize += new System.EventHandler(ucCondFileSize_Resize);
			((System.ComponentModel.ISupportInitialize)(picCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picCaption)).EndInit();
			panelOptions.ResumeLayout(false);
			panelDate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(comboSCL.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(comboSCL)).EndInit();
			comboSCL.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(txtValue1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtValue2)).EndInit();
			ResumeLayout(false);

		}
		#endregion
	}
}
