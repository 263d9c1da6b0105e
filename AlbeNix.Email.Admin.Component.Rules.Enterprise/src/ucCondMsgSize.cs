/*
 * Edits a message-size rule condition and converts it to and from a compact string. SetData parses
 * that string into the operator combo, the value boxes and the unit combos. GetData rebuilds the
 * string from the current selections, along with a readable description, and ValidateSelection
 * checks that a range is in order. The string is an operator character (>, <, & or !), a
 * two-character unit text and an integer; range operators add "|", a second unit and a second
 * integer. Every method catches its own exceptions and shows them in frmException instead of
 * passing them on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Editors;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Rule condition dialog for the message size.
	/// </summary>
	public class ucCondMsgSize : ucBaseRuleDialog
	{
		#region Controls
		
		#region System
		/// <summary>
		/// Both picture boxes are hidden and only hold the images returned by CaptionImage and
		/// CategoryImage.
		/// </summary>
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Forms
		private System.Windows.Forms.Panel panelOptions;
		private Xceed.Editors.WinComboBox comboOperator;
		private Xceed.Editors.WinButton btnOperator;
		private Xceed.Editors.WinNumericTextBox txtValue1;
		private Xceed.Editors.WinComboBox comboUnit1;
		private Xceed.Editors.WinButton btnUnit1;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.Panel panelAnd;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblAnd;
		private Xceed.Editors.WinNumericTextBox txtValue2;
		private Xceed.Editors.WinComboBox comboUnit2;
		private Xceed.Editors.WinButton btnUnit2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblFileSize;
		private System.Windows.Forms.Panel panelOptionsTop2;
		private System.Windows.Forms.Panel panelOptionsTop1;
		#endregion
		
		#endregion

		#region Variables

		private ICondition _condition;
		private IAlbeNixEmailComponent _component;

		#endregion

		#region Constructors + Destructors

		/// <summary>
		/// Builds the controls, applies the font and the restored size, then fills the combos. The
		/// order items are added sets the indexes the rest of the class relies on: operators 0
		/// greater than, 1 less than, 2 between, 3 not between; units 0 KB, 1 MB.
		/// </summary>
		public ucCondMsgSize(ICondition condition)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				_condition = condition;

				lblFileSize.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSIZE_LBLFILESIZEIS");

				comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_GREATERTHAN"));
				comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_LESSTHAN"));
				comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_BETWEEN"));
				comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_NOTBETWEEN"));
				comboUnit1.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_KB"));
				comboUnit1.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"));
				
				lblAnd.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSIZE_LBLAND");

				comboUnit2.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_KB"));
				comboUnit2.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"));
			}
			catch (Exception ex)
			{
				frmException objfrmException = new frmException(ex);
				objfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the control size before disposing, so the LoadControlSize call in the next
		/// constructor can restore it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException objfrmException = new frmException(ex);
				objfrmException.ShowDialog();
			}
		}

		#endregion

		#region Implementation of abstract in ucBaseRuleDialog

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

		public override System.Drawing.Size MinimumSize 
		{
			get 
			{
				return new System.Drawing.Size(420, 200);
			}
		}

		/// <summary>
		/// Resets every control to greater than 0 in the first unit with the second row disabled,
		/// so an empty Data string leaves this default condition.
		/// </summary>
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;

				comboOperator.SelectedIndex = 0;
				txtValue1.Value = 0;
				comboUnit1.SelectedIndex = 0;
				txtValue2.Value = 0;
				comboUnit2.SelectedIndex = 0;
				panelAnd.Enabled = false;

				// The first character selects the operator; any other character leaves the
				// defaults. For example, ">MB5" gives index 0, then Substring(1, 2) is "MB", which
				// matches the MB resource text and selects unit 1, and Substring(3) is "5".
				// Malformed text throws, is caught below, and leaves the controls partly set.
				if (Data.Length > 0)
				{
					string[] SplitData = null;

					switch (Data.Substring(0, 1))
					{
						case ">":
							comboOperator.SelectedIndex = 0;
							SplitData = Data.Split("|".ToCharArray());
							comboUnit1.SelectedIndex = SplitData[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"))?1:0;
							txtValue1.Value = Convert.ToInt32(SplitData[0].Substring(3));
							break;
						case "<":
							comboOperator.SelectedIndex = 1;
							SplitData = Data.Split("|".ToCharArray());
							comboUnit1.SelectedIndex = SplitData[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"))?1:0;
							txtValue1.Value = Convert.ToInt32(SplitData[0].Substring(3));
							break;
						case "&":
							comboOperator.SelectedIndex = 2;
							SplitData = Data.Split("|".ToCharArray());
							comboUnit1.SelectedIndex = SplitData[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"))?1:0;
							txtValue1.Value = Convert.ToInt32(SplitData[0].Substring(3));
							// The part after "|" has no operator prefix, so its unit starts at 0
							// and its number at 2. For example, "&KB10|MB2" gives KB 10 for the
							// first value and MB 2 for the second.
							comboUnit2.SelectedIndex = SplitData[1].Substring(0, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"))?1:0;
							txtValue2.Value = Convert.ToInt32(SplitData[1].Substring(2));
							break;
						case "!":
							comboOperator.SelectedIndex = 3;
							SplitData = Data.Split("|".ToCharArray());
							comboUnit1.SelectedIndex = SplitData[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"))?1:0;
							txtValue1.Value = Convert.ToInt32(SplitData[0].Substring(3));
							comboUnit2.SelectedIndex = SplitData[1].Substring(0, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"))?1:0;
							txtValue2.Value = Convert.ToInt32(SplitData[1].Substring(2));
							break;
					}

				}
			}
			catch (Exception ex)
			{
				frmException objfrmException = new frmException(ex);
				objfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Writes the same format SetData reads, so the unit text must stay two characters long.
		/// With index 2, 10 KB and 2 MB (unit texts KB and MB), Data is "&amp;KB10|MB2". Both
		/// outputs stay empty if no operator index matches or an exception occurs.
		/// </summary>
		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";

			try
			{
				switch (comboOperator.SelectedIndex)
				{
					case 0:
						Data = ">" + comboUnit1.Text + txtValue1.Value;
						Description = comboOperator.Text + " " + txtValue1.Value + " " + comboUnit1.Text;
						break;
					case 1:
						Data = "<" + comboUnit1.Text + txtValue1.Value;
						Description = comboOperator.Text + " " + txtValue1.Value + " " + comboUnit1.Text;
						break;
					case 2:
						Data = "&" + comboUnit1.Text + txtValue1.Value + "|" + comboUnit2.Text + txtValue2.Value;
						Description = comboOperator.Text + " " + txtValue1.Value + " " + comboUnit1.Text + " " + lblAnd.Text + " " + txtValue2.Value + " " + comboUnit2.Text;
						break;
					case 3:
						Data = "!" + comboUnit1.Text + txtValue1.Value + "|" + comboUnit2.Text + txtValue2.Value;
						Description = comboOperator.Text + " " + txtValue1.Value + " " + comboUnit1.Text + " " + lblAnd.Text + " " + txtValue2.Value + " " + comboUnit2.Text;
						break;
				}
			}
			catch (Exception ex)
			{
				frmException objfrmException = new frmException(ex);
				objfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Only range operators are checked. Both values are converted to KB, with MB multiplied by
		/// 1024, before they are compared. For example, 2 MB against 1500 KB gives 2048 and 1500,
		/// so the check fails. Equal sizes pass. ShowMessage only controls whether the error box
		/// appears. After a caught exception the method still returns true.
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				if (comboOperator.SelectedIndex > 1)
				{
					int size1 = (Convert.ToInt32(txtValue1.Value) * (comboUnit1.SelectedIndex == 0 ? 1 : 1024));
					int size2 = (Convert.ToInt32(txtValue2.Value) * (comboUnit2.SelectedIndex == 0 ? 1 : 1024));

					if (size2 < size1)
					{
						if (ShowMessage)
						{
							MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFSIZE_VALIDATION_SIZE1LARGERTHANSIZE2"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

						return false;
					}
				}
			}
			catch (Exception ex)
			{
				frmException objfrmException = new frmException(ex);
				objfrmException.ShowDialog();
			}
			return true;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Gives both top spacer panels the same height, so the label column and the operator row
		/// stay level. At a panelOptions height of 152, each spacer becomes 76 - 23 = 53 pixels.
		/// </summary>
		private void ucCondFileSize_Resize(object sender, System.EventArgs e)
		{
			try
			{
				panelOptionsTop1.Height = ((panelOptions.Height  / 2) - 23);
				panelOptionsTop2.Height = ((panelOptions.Height  / 2) - 23);
			}
			catch (Exception ex)
			{
				frmException objfrmException = new frmException(ex);
				objfrmException.ShowDialog();
			}
		}

		private void comboOperator_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The second value row is only usable for between and not between.
				panelAnd.Enabled = comboOperator.SelectedIndex > 1;
			}
			catch (Exception ex)
			{
				frmException objfrmException = new frmException(ex);
				objfrmException.ShowDialog();
			}
		}

		private void comboOperator_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The text area is read-only, so a click on it opens or closes the list.
			comboOperator.DroppedDown = !comboOperator.DroppedDown;
		}

		/// <summary>
		/// This handler serves both txtValue1 and txtValue2. It blocks typing of decimal separators
		/// and the minus sign, which keeps typed values to whole non-negative numbers for
		/// Convert.ToInt32 in SetData and ValidateSelection.
		/// </summary>
		private void txtValue1_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
				e.Handled = true;
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondMsgSize));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.panelAnd = new System.Windows.Forms.Panel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.lblAnd = new System.Windows.Forms.Label();
			this.txtValue2 = new Xceed.Editors.WinNumericTextBox();
			this.comboUnit2 = new Xceed.Editors.WinComboBox();
			this.btnUnit2 = new Xceed.Editors.WinButton();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.comboOperator = new Xceed.Editors.WinComboBox();
			this.btnOperator = new Xceed.Editors.WinButton();
			this.txtValue1 = new Xceed.Editors.WinNumericTextBox();
			this.comboUnit1 = new Xceed.Editors.WinComboBox();
			this.btnUnit1 = new Xceed.Editors.WinButton();
			this.panelOptionsTop1 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblFileSize = new System.Windows.Forms.Label();
			this.panelOptionsTop2 = new System.Windows.Forms.Panel();
			this.panelOptions.SuspendLayout();
			this.panelAnd.SuspendLayout();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtValue2)).BeginInit();
			this.txtValue2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2.DropDownControl)).BeginInit();
			this.comboUnit2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboOperator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOperator.DropDownControl)).BeginInit();
			this.comboOperator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtValue1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1.DropDownControl)).BeginInit();
			this.comboUnit1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(16, 120);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(40, 120);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.panelAnd);
			this.panelOptions.Controls.Add(this.winPanel3);
			this.panelOptions.Controls.Add(this.comboOperator);
			this.panelOptions.Controls.Add(this.panelOptionsTop1);
			this.panelOptions.Controls.Add(this.picCategory);
			this.panelOptions.Controls.Add(this.picCaption);
			this.panelOptions.Controls.Add(this.panel1);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(344, 152);
			this.panelOptions.TabIndex = 18;
			// 
			// panelAnd
			// 
			this.panelAnd.Controls.Add(this.winPanel2);
			this.panelAnd.Controls.Add(this.txtValue2);
			this.panelAnd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAnd.Enabled = false;
			this.panelAnd.Location = new System.Drawing.Point(116, 44);
			this.panelAnd.Name = "panelAnd";
			this.panelAnd.Size = new System.Drawing.Size(228, 20);
			this.panelAnd.TabIndex = 36;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblAnd);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.DockPadding.Right = 2;
			this.winPanel2.Location = new System.Drawing.Point(0, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(147, 20);
			this.winPanel2.TabIndex = 35;
			// 
			// lblAnd
			// 
			this.lblAnd.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblAnd.Location = new System.Drawing.Point(109, 0);
			this.lblAnd.Name = "lblAnd";
			this.lblAnd.Size = new System.Drawing.Size(36, 20);
			this.lblAnd.TabIndex = 0;
			this.lblAnd.Text = "and";
			this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtValue2
			// 
			this.txtValue2.AllowDropDown = false;
			this.txtValue2.Controls.Add(this.txtValue2.TextBoxArea);
			this.txtValue2.Controls.Add(this.comboUnit2);
			this.txtValue2.DataType = typeof(int);
			this.txtValue2.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtValue2.DropDownButton = null;
			this.txtValue2.DropDownControl.CausesValidation = false;
			this.txtValue2.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtValue2.DropDownControl.TabIndex = 0;
			this.txtValue2.Location = new System.Drawing.Point(147, 0);
			this.txtValue2.Name = "txtValue2";
			this.txtValue2.Size = new System.Drawing.Size(81, 20);
			this.txtValue2.TabIndex = 35;
			// 
			// txtValue2.TextBoxArea
			// 
			this.txtValue2.TextBoxArea.Name = "";
			((Xceed.Editors.TextBoxArea)(this.txtValue2.TextBoxArea)).SelectOnFocus = true;
			this.txtValue2.TextBoxArea.TabIndex = 0;
			((System.Windows.Forms.TextBox)(this.txtValue2.TextBoxArea)).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtValue2.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
			this.txtValue2.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.txtValue2.Value = 0;
			// 
			// comboUnit2
			// 
			this.comboUnit2.AllowFreeText = false;
			this.comboUnit2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.comboUnit2.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.NoSort, true)});
			this.comboUnit2.Controls.Add(this.comboUnit2.TextBoxArea);
			this.comboUnit2.Controls.Add(this.btnUnit2);
			this.comboUnit2.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboUnit2.DropDownButton = this.btnUnit2;
			this.comboUnit2.DropDownControl.Size = new System.Drawing.Size(33, 32);
			this.comboUnit2.DropDownControl.TabIndex = 0;
			this.comboUnit2.DropDownResizable = false;
			this.comboUnit2.Location = new System.Drawing.Point(44, 0);
			this.comboUnit2.Name = "comboUnit2";
			this.comboUnit2.Size = new System.Drawing.Size(35, 18);
			this.comboUnit2.TabIndex = 37;
			// 
			// comboUnit2.TextBoxArea
			// 
			this.comboUnit2.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			((Xceed.Editors.TextBoxArea)(this.comboUnit2.TextBoxArea)).HideCaret = true;
			this.comboUnit2.TextBoxArea.Name = "";
			this.comboUnit2.TextBoxArea.ReadOnly = true;
			((Xceed.Editors.TextBoxArea)(this.comboUnit2.TextBoxArea)).SelectOnFocus = true;
			this.comboUnit2.TextBoxArea.TabIndex = 0;
			this.comboUnit2.TextPadding = new Xceed.Editors.Margins(0, 0, 2, 0);
			this.comboUnit2.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnUnit2
			// 
			this.btnUnit2.BackColor = System.Drawing.SystemColors.Control;
			this.btnUnit2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.InternalTypeIndex, Xceed.Editors.ButtonImageType.ArrowType1);
			this.btnUnit2.CanSelect = false;
			this.btnUnit2.CausesValidation = false;
			this.btnUnit2.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnUnit2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUnit2.Location = new System.Drawing.Point(19, 0);
			this.btnUnit2.Name = "btnUnit2";
			this.btnUnit2.Size = new System.Drawing.Size(16, 18);
			this.btnUnit2.TabIndex = 1;
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel3.Location = new System.Drawing.Point(116, 40);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(228, 4);
			this.winPanel3.TabIndex = 35;
			// 
			// comboOperator
			// 
			this.comboOperator.AllowFreeText = false;
			this.comboOperator.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				   new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.NoSort, true)});
			this.comboOperator.Controls.Add(this.comboOperator.TextBoxArea);
			this.comboOperator.Controls.Add(this.btnOperator);
			this.comboOperator.Controls.Add(this.txtValue1);
			this.comboOperator.Controls.Add(this.comboUnit1);
			this.comboOperator.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboOperator.DropDownButton = this.btnOperator;
			this.comboOperator.DropDownControl.Size = new System.Drawing.Size(148, 64);
			this.comboOperator.DropDownControl.TabIndex = 0;
			this.comboOperator.DropDownResizable = false;
			this.comboOperator.Location = new System.Drawing.Point(116, 20);
			this.comboOperator.Name = "comboOperator";
			this.comboOperator.Size = new System.Drawing.Size(228, 20);
			this.comboOperator.TabIndex = 32;
			// 
			// comboOperator.TextBoxArea
			// 
			this.comboOperator.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			((Xceed.Editors.TextBoxArea)(this.comboOperator.TextBoxArea)).HideCaret = true;
			this.comboOperator.TextBoxArea.Name = "";
			this.comboOperator.TextBoxArea.ReadOnly = true;
			((Xceed.Editors.TextBoxArea)(this.comboOperator.TextBoxArea)).SelectOnFocus = true;
			this.comboOperator.TextBoxArea.TabIndex = 0;
			this.comboOperator.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboOperator_TextBoxArea_MouseDown);
			this.comboOperator.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.comboOperator.SelectedIndexChanged += new System.EventHandler(this.comboOperator_SelectedIndexChanged);
			// 
			// btnOperator
			// 
			this.btnOperator.BackColor = System.Drawing.SystemColors.Control;
			this.btnOperator.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.InternalTypeIndex, Xceed.Editors.ButtonImageType.ArrowType1);
			this.btnOperator.CanSelect = false;
			this.btnOperator.CausesValidation = false;
			this.btnOperator.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOperator.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOperator.Location = new System.Drawing.Point(131, 0);
			this.btnOperator.Name = "btnOperator";
			this.btnOperator.Size = new System.Drawing.Size(16, 18);
			this.btnOperator.TabIndex = 1;
			// 
			// txtValue1
			// 
			this.txtValue1.AllowDropDown = false;
			this.txtValue1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.txtValue1.Controls.Add(this.txtValue1.TextBoxArea);
			this.txtValue1.DataType = typeof(int);
			this.txtValue1.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtValue1.DropDownButton = null;
			this.txtValue1.DropDownControl.CausesValidation = false;
			this.txtValue1.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtValue1.DropDownControl.TabIndex = 0;
			this.txtValue1.Location = new System.Drawing.Point(147, 0);
			this.txtValue1.Name = "txtValue1";
			this.txtValue1.Size = new System.Drawing.Size(44, 18);
			this.txtValue1.TabIndex = 32;
			// 
			// txtValue1.TextBoxArea
			// 
			this.txtValue1.TextBoxArea.Name = "";
			((Xceed.Editors.TextBoxArea)(this.txtValue1.TextBoxArea)).SelectOnFocus = true;
			this.txtValue1.TextBoxArea.TabIndex = 0;
			((System.Windows.Forms.TextBox)(this.txtValue1.TextBoxArea)).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtValue1.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
			this.txtValue1.TextPadding = new Xceed.Editors.Margins(0, 2, 2, 0);
			this.txtValue1.Value = 0;
			// 
			// comboUnit1
			// 
			this.comboUnit1.AllowFreeText = false;
			this.comboUnit1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.comboUnit1.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.NoSort, true)});
			this.comboUnit1.Controls.Add(this.comboUnit1.TextBoxArea);
			this.comboUnit1.Controls.Add(this.btnUnit1);
			this.comboUnit1.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboUnit1.DropDownButton = this.btnUnit1;
			this.comboUnit1.DropDownControl.Size = new System.Drawing.Size(33, 32);
			this.comboUnit1.DropDownControl.TabIndex = 0;
			this.comboUnit1.DropDownResizable = false;
			this.comboUnit1.Location = new System.Drawing.Point(191, 0);
			this.comboUnit1.Name = "comboUnit1";
			this.comboUnit1.Size = new System.Drawing.Size(35, 18);
			this.comboUnit1.TabIndex = 34;
			// 
			// comboUnit1.TextBoxArea
			// 
			this.comboUnit1.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			((Xceed.Editors.TextBoxArea)(this.comboUnit1.TextBoxArea)).HideCaret = true;
			this.comboUnit1.TextBoxArea.Name = "";
			this.comboUnit1.TextBoxArea.ReadOnly = true;
			((Xceed.Editors.TextBoxArea)(this.comboUnit1.TextBoxArea)).SelectOnFocus = true;
			this.comboUnit1.TextBoxArea.TabIndex = 0;
			this.comboUnit1.TextPadding = new Xceed.Editors.Margins(0, 0, 2, 0);
			// 
			// btnUnit1
			// 
			this.btnUnit1.BackColor = System.Drawing.SystemColors.Control;
			this.btnUnit1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.InternalTypeIndex, Xceed.Editors.ButtonImageType.ArrowType1);
			this.btnUnit1.CanSelect = false;
			this.btnUnit1.CausesValidation = false;
			this.btnUnit1.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnUnit1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUnit1.Location = new System.Drawing.Point(19, 0);
			this.btnUnit1.Name = "btnUnit1";
			this.btnUnit1.Size = new System.Drawing.Size(16, 18);
			this.btnUnit1.TabIndex = 1;
			// 
			// panelOptionsTop1
			// 
			this.panelOptionsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop1.Location = new System.Drawing.Point(116, 0);
			this.panelOptionsTop1.Name = "panelOptionsTop1";
			this.panelOptionsTop1.Size = new System.Drawing.Size(228, 20);
			this.panelOptionsTop1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblFileSize);
			this.panel1.Controls.Add(this.panelOptionsTop2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(150, 152);
			this.panel1.TabIndex = 37;
			// 
			// lblFileSize
			// 
			this.lblFileSize.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileSize.Location = new System.Drawing.Point(0, 20);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(116, 20);
			this.lblFileSize.TabIndex = 2;
			this.lblFileSize.Text = "Message size is";
			this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelOptionsTop2
			// 
			this.panelOptionsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop2.Name = "panelOptionsTop2";
			this.panelOptionsTop2.Size = new System.Drawing.Size(116, 20);
			this.panelOptionsTop2.TabIndex = 1;
			// 
			// ucCondMsgSize
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelOptions);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondMsgSize";
			this.Size = new System.Drawing.Size(380, 152);
			this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
			this.panelOptions.ResumeLayout(false);
			this.panelAnd.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtValue2)).EndInit();
			this.txtValue2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2)).EndInit();
			this.comboUnit2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboOperator.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOperator)).EndInit();
			this.comboOperator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtValue1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1)).EndInit();
			this.comboUnit1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
