using System;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActDecompress : ucBaseRuleDialog
	{
		#region ***** Member Variables *****
		private System.ComponentModel.Container components;
		private System.Windows.Forms.PictureBox		picCaption;
		private System.Windows.Forms.PictureBox		picCategory;
		private System.Windows.Forms.Panel			panelOptionsTop;
		private System.Windows.Forms.RadioButton	radioAll;
		private System.Windows.Forms.RadioButton	radioOnly;
		private System.Windows.Forms.Panel			panelOnly;

		private Xceed.Editors.WinCheckBox	chkRecursive;
		private Xceed.Editors.WinPanel		winPanel1;
		private System.Windows.Forms.Panel	panel1;
		private Xceed.Editors.WinPanel		winPanel5;
		private Xceed.Editors.WinButton		dropDownButton1;
		private Xceed.Editors.WinPanel		winPanel6;
		private Xceed.Editors.WinButton		dropDownButton2;
		private Xceed.Editors.WinPanel		winPanel7;
		private Xceed.Editors.WinPanel		winPanel8;
		private Xceed.Editors.WinPanel		winPanel10;
		private Xceed.Editors.WinPanel		winPanel11;
		private Xceed.Editors.WinButton		winButton2;
		private Xceed.Editors.WinComboBox	comboOperator;
		private System.Windows.Forms.Label	lblAnd;
		private Xceed.Editors.WinPanel		panelAnd;

		private Xceed.Editors.WinComboBox		comboUnit2;
		private Xceed.Editors.WinComboBox		comboUnit1;
		private Xceed.Editors.WinNumericTextBox	txtValue2;
		private Xceed.Editors.WinNumericTextBox txtValue1;

		private IAction						_action;
		private IAlbeNixEmailComponent	_component;
		#endregion

		#region ***** Constructor / Destructor *****

		public ucActDecompress(IAction action)
		{
			try
			{
				InitializeComponent();
				Resources.FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				_action = action;

				//Texts
				radioAll.Text	= Resources.ResourceUtils.GetString("PP4_RULES_FRMDECOMPRESSFILES_RADIOALL");
				radioOnly.Text	= Resources.ResourceUtils.GetString("PP4_RULES_FRMDECOMPRESSFILES_RADIOONLY");
				lblAnd.Text		= Resources.ResourceUtils.GetString("PP4_RULES_FRMDECOMPRESSFILES_LBLAND");

				// Load Operation
				comboOperator.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_GREATERTHAN"));
				comboOperator.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_LESSTHAN"));
				comboOperator.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_BETWEEN"));
				comboOperator.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_NOTBETWEEN"));

				// Load units
				comboUnit1.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_KB"));
				comboUnit1.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"));
				comboUnit2.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_KB"));
				comboUnit2.Items.Add(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB"));

				chkRecursive.Text = Resources.ResourceUtils.GetString("PP4_RULES_FRMDECOMPRESSFILES_CHKRECURSIVE");
			}
			catch (Exception ex)
			{
				(new frmException(ex)).ShowDialog();
			}
		}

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
				(new frmException(ex)).ShowDialog();
			}
		}
		#endregion

		#region ***** Properties *****
		public override System.Drawing.Image CaptionImage
		{
			get{ return picCaption.Image; }
		}

		public override System.Drawing.Image CategoryImage
		{
			get{ return picCategory.Image; }
		}

		public override System.Drawing.Size MinimumSize
		{
			get	{ return new System.Drawing.Size(610, 220); }
		}
		#endregion

		#region ***** Interface Methods *****

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component			= component;

				radioAll.Checked					= true;
				comboOperator.SelectedIndex			= 0;
				txtValue1.Value						= 0;
				comboUnit1.SelectedIndex			= 0;
				txtValue2.Value						= 0;
				comboUnit2.SelectedIndex			= 0;
				panelAnd.Enabled					= false;
				chkRecursive.Checked				= false;

				if (Data.Length > 0)
				{
					string[] values			= null;

					if (Data.IndexOf("R|") != -1)
					{
						chkRecursive.Checked = true;
						Data = Data.Replace("R|", "");
					}


					if (Data.IndexOf("O|") != -1)
					{
						radioAll.Checked = true;
					}
					else
					{
						radioOnly.Checked = true;

						switch (Data.Substring(0,1))
						{
							case ">":
								comboOperator.SelectedIndex = 0;
								values = Data.Split("|".ToCharArray());
								comboUnit1.SelectedIndex = 
									values[0].Substring(1,2).Equals(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0;
								txtValue1.Value = Convert.ToInt32(values[0].Substring(3));
								break;
							case "<":
								comboOperator.SelectedIndex = 1;
								values = Data.Split("|".ToCharArray());
								comboUnit1.SelectedIndex = 
									values[0].Substring(1,2).Equals(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0;
								txtValue1.Value = Convert.ToInt32(values[0].Substring(3));
								break;
							case "&":
								comboOperator.SelectedIndex = 2;
								values = Data.Split("|".ToCharArray());
								comboUnit1.SelectedIndex = 
									values[0].Substring(1,2).Equals(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0;
								txtValue1.Value = Convert.ToInt32(values[0].Substring(3));
								comboUnit2.SelectedIndex = 
									values[1].Substring(0,2).Equals(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0;
								txtValue2.Value = Convert.ToInt32(values[1].Substring(2));
								break;
							case "!":
								comboOperator.SelectedIndex = 3;
								values = Data.Split("|".ToCharArray());
								comboUnit1.SelectedIndex = 
									values[0].Substring(1,2).Equals(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0;
								txtValue1.Value = Convert.ToInt32(values[0].Substring(3));
								comboUnit2.SelectedIndex = 
									values[1].Substring(0,2).Equals(Resources.ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0;
								txtValue2.Value = Convert.ToInt32(values[1].Substring(2));
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				(new frmException(ex)).ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			Data			= "";
			Description		= "";

			try
			{
				if (chkRecursive.Checked)
				{
					if (Data.Length > 0)
					{
						Data = Data + "|";
					}
					Data = "R";
				}

				if (radioAll.Checked)
				{
					if (Data.Length > 0)
					{
						Data = Data + "|";
					}
					Data = Data + "O|";
				}
				else
				{
					if (Data.Length > 0)
					{
						Data = Data + "|";
					}
					switch(comboOperator.SelectedIndex)
					{
						case 0:
							Data = Data + ">" +comboUnit1.Text + txtValue1.Value;
							break;
						case 1:
							Data = Data + "<" +comboUnit1.Text + txtValue1.Value;
							break;
						case 2:
							Data = Data + "&" +comboUnit1.Text + txtValue1.Value +
								"|" + comboUnit2.Text + txtValue2.Value;
							break;
						case 3:
							Data = Data + "!" +comboUnit1.Text + txtValue1.Value +
								"|" + comboUnit2.Text + txtValue2.Value;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				(new frmException(ex)).ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			int	smallerValue;
			int	biggerValue;

			try
			{
				// if only is selected, there must be at least something selected in the operation box
				if (radioOnly.Checked && comboOperator.SelectedIndex == -1)
				{
					if (ShowMessage)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), 
							Resources.ResourceUtils.GetString("PP4_RULES_FRMDECOMPRESSFILES_VALIDATION_NOOPTIONSPECIFIED"), 
							Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Error);
					}
					return false;
				}

				// the second option must be bigger than the first
				if (radioOnly.Checked && comboOperator.SelectedIndex > 1)
				{
					smallerValue = Convert.ToInt32(txtValue1.Value) * ((comboUnit1.SelectedIndex == 0) ? 1 : 1024);				
					biggerValue = Convert.ToInt32(txtValue2.Value) * ((comboUnit2.SelectedIndex == 0) ? 1 : 1024);				

					if (biggerValue < smallerValue)
					{
						if (ShowMessage)
						{
							System.Windows.Forms.MessageBox.Show(this.FindForm(), 
								Resources.ResourceUtils.GetString("PP4_RULES_FRMDECOMPRESSFILES_VALIDATION_SIZE1LARGERTHANSIZE2"), 
								Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
								System.Windows.Forms.MessageBoxButtons.OK, 
								System.Windows.Forms.MessageBoxIcon.Error);
						}
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				(new frmException(ex)).ShowDialog();
			}
			return true;
		}
		#endregion

		#region ***** Event Handlers *****

		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				panelOptionsTop.Height = this.Height/2-40;
			}
			catch (Exception ex)
			{
				(new frmException(ex)).ShowDialog();
			}
		}

		private void comboOperator_SizeChanged(object sender, System.EventArgs e)
		{
			// Ensures we keep the dropdown panel the same size as the control above it
			comboOperator.DropDownSize = new System.Drawing.Size(comboOperator.Width, comboOperator.DropDownSize.Height);
		}

		private void radioOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			panelOnly.Enabled = radioOnly.Checked;
		}

		private void comboOperator_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			panelAnd.Enabled = comboOperator.SelectedIndex > 1;
		}

		private void comboUnit1_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			comboUnit1.DroppedDown = !comboUnit1.DroppedDown;
		}

		private void comboUnit2_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			comboUnit2.DroppedDown = !comboUnit2.DroppedDown;
		}

		private void comboOperator_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			comboOperator.DroppedDown = !comboOperator.DroppedDown;
		}

		private void txtValue1_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
			{
				e.Handled = true;
			}
		}
		#endregion

		#region ***** Designer Methods *****

		/// <summary>
		/// Required designer method.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(
				typeof(ucActDecompress));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.radioAll = new System.Windows.Forms.RadioButton();
			this.radioOnly = new System.Windows.Forms.RadioButton();
			this.panelOnly = new System.Windows.Forms.Panel();
			this.panelAnd = new Xceed.Editors.WinPanel();
			this.lblAnd = new System.Windows.Forms.Label();
			this.winPanel10 = new Xceed.Editors.WinPanel();
			this.txtValue2 = new Xceed.Editors.WinNumericTextBox();
			this.winPanel11 = new Xceed.Editors.WinPanel();
			this.comboUnit2 = new Xceed.Editors.WinComboBox();
			this.winButton2 = new Xceed.Editors.WinButton();
			this.winPanel8 = new Xceed.Editors.WinPanel();
			this.winPanel5 = new Xceed.Editors.WinPanel();
			this.comboOperator = new Xceed.Editors.WinComboBox();
			this.dropDownButton1 = new Xceed.Editors.WinButton();
			this.winPanel6 = new Xceed.Editors.WinPanel();
			this.txtValue1 = new Xceed.Editors.WinNumericTextBox();
			this.winPanel7 = new Xceed.Editors.WinPanel();
			this.comboUnit1 = new Xceed.Editors.WinComboBox();
			this.dropDownButton2 = new Xceed.Editors.WinButton();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.chkRecursive = new Xceed.Editors.WinCheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelOnly.SuspendLayout();
			this.panelAnd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtValue2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2.DropDownControl)).BeginInit();
			this.comboUnit2.SuspendLayout();
			this.winPanel5.SuspendLayout();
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
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 76);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(44, 76);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(628, 16);
			this.panelOptionsTop.TabIndex = 25;
			// 
			// radioAll
			// 
			this.radioAll.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioAll.Location = new System.Drawing.Point(0, 0);
			this.radioAll.Name = "radioAll";
			this.radioAll.Size = new System.Drawing.Size(344, 20);
			this.radioAll.TabIndex = 0;
			this.radioAll.Text = "decomrpress all zip archives";
			// 
			// radioOnly
			// 
			this.radioOnly.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioOnly.Location = new System.Drawing.Point(0, 20);
			this.radioOnly.Name = "radioOnly";
			this.radioOnly.Size = new System.Drawing.Size(344, 20);
			this.radioOnly.TabIndex = 1;
			this.radioOnly.Text = "do not decompress archives if the extracted files are";
			this.radioOnly.CheckedChanged += new System.EventHandler(this.radioOnly_CheckedChanged);
			// 
			// panelOnly
			// 
			this.panelOnly.Controls.Add(this.panelAnd);
			this.panelOnly.Controls.Add(this.winPanel8);
			this.panelOnly.Controls.Add(this.winPanel5);
			this.panelOnly.Controls.Add(this.winPanel1);
			this.panelOnly.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOnly.Enabled = false;
			this.panelOnly.Location = new System.Drawing.Point(344, 16);
			this.panelOnly.Name = "panelOnly";
			this.panelOnly.Size = new System.Drawing.Size(284, 200);
			this.panelOnly.TabIndex = 28;
			// 
			// panelAnd
			// 
			this.panelAnd.Controls.Add(this.lblAnd);
			this.panelAnd.Controls.Add(this.winPanel10);
			this.panelAnd.Controls.Add(this.txtValue2);
			this.panelAnd.Controls.Add(this.winPanel11);
			this.panelAnd.Controls.Add(this.comboUnit2);
			this.panelAnd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAnd.Location = new System.Drawing.Point(0, 43);
			this.panelAnd.Name = "panelAnd";
			this.panelAnd.Size = new System.Drawing.Size(284, 20);
			this.panelAnd.TabIndex = 38;
			this.panelAnd.UIStyle = Xceed.UI.UIStyle.EditorsBlue;
			// 
			// lblAnd
			// 
			this.lblAnd.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblAnd.Location = new System.Drawing.Point(160, 0);
			this.lblAnd.Name = "lblAnd";
			this.lblAnd.Size = new System.Drawing.Size(36, 20);
			this.lblAnd.TabIndex = 5;
			this.lblAnd.Text = "and";
			this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// winPanel10
			// 
			this.winPanel10.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel10.Location = new System.Drawing.Point(196, 0);
			this.winPanel10.Name = "winPanel10";
			this.winPanel10.Size = new System.Drawing.Size(4, 20);
			this.winPanel10.TabIndex = 1;
			// 
			// txtValue2
			// 
			this.txtValue2.AllowDropDown = false;
			this.txtValue2.Controls.Add(this.txtValue2.TextBoxArea);
			this.txtValue2.DataType = typeof(int);
			this.txtValue2.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtValue2.DropDownButton = null;
			this.txtValue2.DropDownControl.CausesValidation = false;
			this.txtValue2.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtValue2.DropDownControl.TabIndex = 0;
			this.txtValue2.Location = new System.Drawing.Point(200, 0);
			this.txtValue2.MinValue = 0;
			this.txtValue2.Name = "txtValue2";
			this.txtValue2.Size = new System.Drawing.Size(40, 20);
			this.txtValue2.TabIndex = 2;
			this.txtValue2.TextBoxArea.Name = "";
			this.txtValue2.TextBoxArea.SelectOnFocus = true;
			this.txtValue2.TextBoxArea.TabIndex = 0;
			this.txtValue2.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
			// 
			// winPanel11
			// 
			this.winPanel11.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel11.Location = new System.Drawing.Point(240, 0);
			this.winPanel11.Name = "winPanel11";
			this.winPanel11.Size = new System.Drawing.Size(4, 20);
			this.winPanel11.TabIndex = 4;
			// 
			// comboUnit2
			// 
			this.comboUnit2.AllowFreeText = false;
			this.comboUnit2.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboUnit2.Controls.Add(this.comboUnit2.TextBoxArea);
			this.comboUnit2.Controls.Add(this.winButton2);
			this.comboUnit2.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboUnit2.DropDownButton = this.winButton2;
			this.comboUnit2.DropDownControl.Size = new System.Drawing.Size(38, 32);
			this.comboUnit2.DropDownControl.TabIndex = 0;
			this.comboUnit2.DropDownResizable = false;
			this.comboUnit2.Location = new System.Drawing.Point(244, 0);
			this.comboUnit2.Name = "comboUnit2";
			this.comboUnit2.Size = new System.Drawing.Size(40, 20);
			this.comboUnit2.TabIndex = 3;
			this.comboUnit2.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboUnit2.TextBoxArea.HideCaret = true;
			this.comboUnit2.TextBoxArea.Name = "";
			this.comboUnit2.TextBoxArea.ReadOnly = true;
			this.comboUnit2.TextBoxArea.SelectOnFocus = true;
			this.comboUnit2.TextBoxArea.TabIndex = 0;
			this.comboUnit2.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboUnit2_TextBoxArea_MouseDown);
			// 
			// winButton2
			// 
			this.winButton2.BackColor = System.Drawing.SystemColors.Control;
			this.winButton2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Default, Xceed.Editors.ButtonImageType.DropDownListArrow);
			this.winButton2.CanSelect = false;
			this.winButton2.CausesValidation = false;
			this.winButton2.Dock = System.Windows.Forms.DockStyle.Right;
			this.winButton2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.winButton2.Location = new System.Drawing.Point(22, 0);
			this.winButton2.Name = "winButton2";
			this.winButton2.Size = new System.Drawing.Size(16, 18);
			this.winButton2.TabIndex = 1;
			// 
			// winPanel8
			// 
			this.winPanel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel8.Location = new System.Drawing.Point(0, 39);
			this.winPanel8.Name = "winPanel8";
			this.winPanel8.Size = new System.Drawing.Size(284, 4);
			this.winPanel8.TabIndex = 37;
			// 
			// winPanel5
			// 
			this.winPanel5.Controls.Add(this.comboOperator);
			this.winPanel5.Controls.Add(this.winPanel6);
			this.winPanel5.Controls.Add(this.txtValue1);
			this.winPanel5.Controls.Add(this.winPanel7);
			this.winPanel5.Controls.Add(this.comboUnit1);
			this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel5.Location = new System.Drawing.Point(0, 19);
			this.winPanel5.Name = "winPanel5";
			this.winPanel5.Size = new System.Drawing.Size(284, 20);
			this.winPanel5.TabIndex = 36;
			this.winPanel5.UIStyle = Xceed.UI.UIStyle.EditorsBlue;
			// 
			// comboOperator
			// 
			this.comboOperator.AllowFreeText = false;
			this.comboOperator.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				   new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboOperator.Controls.Add(this.comboOperator.TextBoxArea);
			this.comboOperator.Controls.Add(this.dropDownButton1);
			this.comboOperator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboOperator.DropDownButton = this.dropDownButton1;
			this.comboOperator.DropDownControl.Size = new System.Drawing.Size(296, 64);
			this.comboOperator.DropDownControl.TabIndex = 0;
			this.comboOperator.DropDownResizable = false;
			this.comboOperator.Location = new System.Drawing.Point(0, 0);
			this.comboOperator.Name = "comboOperator";
			this.comboOperator.Size = new System.Drawing.Size(196, 20);
			this.comboOperator.TabIndex = 0;
			this.comboOperator.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboOperator.TextBoxArea.HideCaret = true;
			this.comboOperator.TextBoxArea.Name = "";
			this.comboOperator.TextBoxArea.ReadOnly = true;
			this.comboOperator.TextBoxArea.SelectOnFocus = true;
			this.comboOperator.TextBoxArea.TabIndex = 0;
			this.comboOperator.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboOperator_TextBoxArea_MouseDown);
			this.comboOperator.SelectedIndexChanged += new System.EventHandler(this.comboOperator_SelectedIndexChanged);
			this.comboOperator.SizeChanged += new System.EventHandler(this.comboOperator_SizeChanged);
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Default, Xceed.Editors.ButtonImageType.DropDownListArrow);
			this.dropDownButton1.CanSelect = false;
			this.dropDownButton1.CausesValidation = false;
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dropDownButton1.Location = new System.Drawing.Point(178, 0);
			this.dropDownButton1.Name = "dropDownButton1";
			this.dropDownButton1.Size = new System.Drawing.Size(16, 18);
			this.dropDownButton1.TabIndex = 1;
			// 
			// winPanel6
			// 
			this.winPanel6.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel6.Location = new System.Drawing.Point(196, 0);
			this.winPanel6.Name = "winPanel6";
			this.winPanel6.Size = new System.Drawing.Size(4, 20);
			this.winPanel6.TabIndex = 1;
			// 
			// txtValue1
			// 
			this.txtValue1.AllowDropDown = false;
			this.txtValue1.Controls.Add(this.txtValue1.TextBoxArea);
			this.txtValue1.DataType = typeof(int);
			this.txtValue1.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtValue1.DropDownButton = null;
			this.txtValue1.DropDownControl.CausesValidation = false;
			this.txtValue1.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtValue1.DropDownControl.TabIndex = 0;
			this.txtValue1.Location = new System.Drawing.Point(200, 0);
			this.txtValue1.MinValue = 0;
			this.txtValue1.Name = "txtValue1";
			this.txtValue1.Size = new System.Drawing.Size(40, 20);
			this.txtValue1.TabIndex = 2;
			this.txtValue1.TextBoxArea.Name = "";
			this.txtValue1.TextBoxArea.SelectOnFocus = true;
			this.txtValue1.TextBoxArea.TabIndex = 0;
			this.txtValue1.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
			// 
			// winPanel7
			// 
			this.winPanel7.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel7.Location = new System.Drawing.Point(240, 0);
			this.winPanel7.Name = "winPanel7";
			this.winPanel7.Size = new System.Drawing.Size(4, 20);
			this.winPanel7.TabIndex = 4;
			// 
			// comboUnit1
			// 
			this.comboUnit1.AllowFreeText = false;
			this.comboUnit1.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboUnit1.Controls.Add(this.comboUnit1.TextBoxArea);
			this.comboUnit1.Controls.Add(this.dropDownButton2);
			this.comboUnit1.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboUnit1.DropDownButton = this.dropDownButton2;
			this.comboUnit1.DropDownControl.Size = new System.Drawing.Size(38, 32);
			this.comboUnit1.DropDownControl.TabIndex = 0;
			this.comboUnit1.DropDownResizable = false;
			this.comboUnit1.Location = new System.Drawing.Point(244, 0);
			this.comboUnit1.Name = "comboUnit1";
			this.comboUnit1.Size = new System.Drawing.Size(40, 20);
			this.comboUnit1.TabIndex = 3;
			this.comboUnit1.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboUnit1.TextBoxArea.HideCaret = true;
			this.comboUnit1.TextBoxArea.Name = "";
			this.comboUnit1.TextBoxArea.ReadOnly = true;
			this.comboUnit1.TextBoxArea.SelectOnFocus = true;
			this.comboUnit1.TextBoxArea.TabIndex = 0;
			this.comboUnit1.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboUnit1_TextBoxArea_MouseDown);
			// 
			// dropDownButton2
			// 
			this.dropDownButton2.BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Default, Xceed.Editors.ButtonImageType.DropDownListArrow);
			this.dropDownButton2.CanSelect = false;
			this.dropDownButton2.CausesValidation = false;
			this.dropDownButton2.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dropDownButton2.Location = new System.Drawing.Point(22, 0);
			this.dropDownButton2.Name = "dropDownButton2";
			this.dropDownButton2.Size = new System.Drawing.Size(16, 18);
			this.dropDownButton2.TabIndex = 1;
			// 
			// winPanel1
			// 
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(284, 19);
			this.winPanel1.TabIndex = 32;
			// 
			// chkRecursive
			// 
			this.chkRecursive.Checked = false;
			this.chkRecursive.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkRecursive.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkRecursive.Location = new System.Drawing.Point(0, 40);
			this.chkRecursive.Name = "chkRecursive";
			this.chkRecursive.Size = new System.Drawing.Size(344, 20);
			this.chkRecursive.TabIndex = 2;
			this.chkRecursive.Text = "recursive";
			this.chkRecursive.UIStyle = Xceed.UI.UIStyle.EditorsBlue;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkRecursive);
			this.panel1.Controls.Add(this.radioOnly);
			this.panel1.Controls.Add(this.radioAll);
			this.panel1.Controls.Add(this.picCaption);
			this.panel1.Controls.Add(this.picCategory);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(344, 200);
			this.panel1.TabIndex = 0;
			// 
			// ucActDecompress
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelOnly);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelOptionsTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActDecompress";
			this.Size = new System.Drawing.Size(628, 216);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			this.panelOnly.ResumeLayout(false);
			this.panelAnd.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtValue2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2)).EndInit();
			this.comboUnit2.ResumeLayout(false);
			this.winPanel5.ResumeLayout(false);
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
