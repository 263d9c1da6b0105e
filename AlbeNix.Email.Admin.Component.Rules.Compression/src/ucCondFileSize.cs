/*
 * Edits one file-size condition for a rule, stored as a short text string and a readable
 * description. SetData loads stored text into the controls, ValidateSelection checks them, and
 * GetData writes them back in the same format: an operator character, a two-character unit and a
 * number, an optional second unit and number, then flags separated by pipes. The constructor fills
 * the operator, unit and attachment combos, and the item indexes it creates carry meaning in all
 * three methods. Most methods catch their own exceptions and show them in an exception dialog
 * instead of passing them to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using ResourceUtils=QuariTo.AlbeNix.Email.Resources.ResourceUtils;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	#region Condition File size
	/// <summary>
	/// Summary description for ucCondFileSize.
	/// </summary>
	public class ucCondFileSize : ucBaseRuleDialog
	{
		/// <summary>
		/// Both picture boxes are hidden and only hold images from the resource file for
		/// CaptionImage and CategoryImage.
		/// </summary>
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Docked-left host for every option row; the rows dock to the top, so the order they are
		/// added in InitializeComponent sets their vertical order.
		/// </summary>
		private System.Windows.Forms.Panel panelOptions;
		/// <summary>
		/// Empty spacer whose height the Resize handler sets to push the rows down.
		/// </summary>
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.Panel panelSize1;
		private System.Windows.Forms.Label lblFileSize;
		/// <summary>
		/// panel1, panel3 and panel4 are 4-pixel gaps between rows.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Hosts txtValue1 and comboUnit1 as child controls docked right inside its own area, so
		/// the first size sits within the operator combo.
		/// </summary>
		private WinComboBox comboOperator;
		private WinButton btnOperator;
		private WinNumericTextBox txtValue1;
		private WinComboBox comboUnit1;
		private WinButton btnUnit1;
		/// <summary>
		/// Holds the second size row, which is enabled only for operator indexes 2 and 3.
		/// </summary>
		private System.Windows.Forms.Panel panelAnd;
		private WinPanel winPanel2;
		private System.Windows.Forms.Label lblAnd;
		private WinNumericTextBox txtValue2;
		private WinComboBox comboUnit2;
		private WinButton btnUnit2;
		private WinCheckBox chkSum;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private WinPanel winPanel1;
		private WinComboBox comboCheck;
		private WinButton btnCheck;
		private System.Windows.Forms.Label lblCheck;
		private System.Windows.Forms.Panel panel4;
		//Used to store the filesize condition..
		private QuariTo.AlbeNix.Email.Data.Common.ICondition _condition;
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;
		#region Constructor
		/// <summary>
		/// Designer controls are built first because the combos must exist before items are added.
		/// If any step throws, the error is shown and the control is still created with whatever
		/// was set up before the failure.
		/// </summary>
		public ucCondFileSize(QuariTo.AlbeNix.Email.Data.Common.ICondition condition)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a stored control size after the designer layout, and Dispose saves it
				// back.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				_condition = condition;

				this.lblFileSize.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEISOFSIZE_LBLFILESIZEIS");

				// Item order sets the index that GetData, SetData and ValidateSelection rely on: 0
				// greater than, 1 less than, 2 between, 3 not between.
				comboOperator.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_GREATERTHAN")});
				comboOperator.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_LESSTHAN")});
				comboOperator.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_BETWEEN")});
				comboOperator.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_NOTBETWEEN")});

				// Index 0 is KB and 1 is MB; ValidateSelection multiplies index 1 by 1024.
				comboUnit1.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_KB")});
				comboUnit1.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")});

				this.lblAnd.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEISOFSIZE_LBLAND");

				// Filled in the same order as comboUnit1 so that both unit combos use the same
				// indexes in SetData and ValidateSelection.
				comboUnit2.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_KB")});
				comboUnit2.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")});

				this.lblCheck.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEISOFSIZE_LBLCHECK");

				// Index 1 maps to "INL", index 2 to "NON", and index 0 to both.
				comboCheck.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ALLATTACHMANETS")});
				comboCheck.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_INLINEATTACHMENTSONLY")});
				comboCheck.Items.Add(new object[]{ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_STANDARDATTACHMENTSONLY")});

				this.chkSum.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEISOFSIZE_CHKSUM");
			}
			catch(Exception ex)
			{
				frmException formException = new frmException(ex);
				formException.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// The size is saved before the child components are disposed.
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
				frmException formException = new frmException(ex);
				formException.ShowDialog();
			}
		}
		#endregion
		#region Property CaptionImage
		/// <summary>
		/// The image comes from a hidden picture box, so changing it means replacing that resource.
		/// </summary>
		public override Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}
		#endregion
		#region Property CategoryImage
		public override Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}
		#endregion
		#region Property MinimumSize
		/// <summary>
		/// A fixed minimum that does not depend on the font or the saved size, and is larger than
		/// the designer size of 388 by 168.
		/// </summary>
		public override Size MinimumSize
		{
			get
			{
				return new Size(430, 225);
			}
		}
		#endregion
		#region Method SetData
		/// <summary>
		/// Data must not be null. Reading its Length throws in that case, the error is shown, and
		/// the defaults set below stay in place.
		/// </summary>
		public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;

				// Defaults are set before parsing so that empty Data leaves a valid selection:
				// greater than 0 KB, all attachments, no sum.
				this.comboOperator.SelectedIndex = 0;
				this.txtValue1.Value = 0;
				this.comboUnit1.SelectedIndex = 0;
				this.txtValue2.Value = 0;
				this.comboUnit2.SelectedIndex = 0;
				// The second value only applies to between and not between, so it starts disabled
				// to match operator index 0.
				this.panelAnd.Enabled = false;
				this.comboCheck.SelectedIndex = 0;
				this.chkSum.Checked = false;

				if(Data.Length > 0)
				{
					// Only the four known operator cases assign this, so the flag checks below
					// read Data directly rather than the split parts.
					string[] strItems = null;

					// An unknown first character leaves the defaults set above for operator,
					// values and units, but the attachment and sum flags are still read from the
					// text.
					switch(Data.Substring(0, 1))
					{
						case ">": 
							this.comboOperator.SelectedIndex = 0;
							// ">MB5|INL|NON" splits into ">MB5", "INL" and "NON", and only the
							// first part is parsed here.
							strItems = Data.Split("|".ToCharArray());
							// Rule text starts with the operator character, then a two-character
							// unit, then the number, e.g. ">MB5|INL|NON". Substring(1, 2) reads
							// the unit and Substring(3) the number, so the unit text must be
							// exactly two characters.
							this.comboUnit1.SelectedIndex = (strItems[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0);
							// If the number text is not an integer, or the field is shorter than
							// three characters, this throws. The catch shows the error, and the
							// attachment and sum flags keep their defaults because the parsing
							// below is skipped.
							this.txtValue1.Value = System.Convert.ToInt32(strItems[0].Substring(3));
							break;
						// Same layout as ">", with operator index 1.
						case "<":
							this.comboOperator.SelectedIndex = 1;
							strItems = Data.Split("|".ToCharArray());
							this.comboUnit1.SelectedIndex = (strItems[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0);
							this.txtValue1.Value = System.Convert.ToInt32(strItems[0].Substring(3));
							break;
						case "&":
							this.comboOperator.SelectedIndex = 2;
							strItems = Data.Split("|".ToCharArray());
							this.comboUnit1.SelectedIndex = (strItems[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0);
							this.txtValue1.Value = System.Convert.ToInt32(strItems[0].Substring(3));
							// For a range the second field holds no operator, so its unit starts
							// at 0 and its number at 2, e.g. "&KB100|MB2" gives 100 KB and 2 MB.
							this.comboUnit2.SelectedIndex = (strItems[1].Substring(0, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0);
							this.txtValue2.Value = System.Convert.ToInt32(strItems[1].Substring(2));
							break;
						// Same layout as "&". A missing second field makes strItems[1] throw, and
						// the error is shown with the first size already loaded.
						case "!":
							this.comboOperator.SelectedIndex = 3;
							strItems = Data.Split("|".ToCharArray());
							this.comboUnit1.SelectedIndex = (strItems[0].Substring(1, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0);
							this.txtValue1.Value = System.Convert.ToInt32(strItems[0].Substring(3));
							this.comboUnit2.SelectedIndex = (strItems[1].Substring(0, 2).Equals(ResourceUtils.GetString("ALLFORMS_COMBO_UNIT_MB")) ? 1 : 0);
							this.txtValue2.Value = System.Convert.ToInt32(strItems[1].Substring(2));
							break;
					}

					// GetData writes "INL" and "NON" both for all attachments, so only one of them
					// present selects a single kind; both or neither fall back to index 0.
					if(Data.IndexOf("INL") != -1 && Data.IndexOf("NON") == -1)
					{
						this.comboCheck.SelectedIndex = 1;
					}
					else if(Data.IndexOf("INL") == -1 && Data.IndexOf("NON") != -1)
					{
						this.comboCheck.SelectedIndex = 2;
					}
					else
					{
						this.comboCheck.SelectedIndex = 0;
					}

					// SUM is only appended when the box is ticked, so its absence means sizes are
					// not summed.
					this.chkSum.Checked = !(Data.IndexOf("SUM") == -1);
				}
			}
			catch(Exception ex)
			{
				// Controls keep any values that were set before the failing step.
				frmException formException = new frmException(ex);
				formException.ShowDialog();
			}
		}
		#endregion
		#region Method GetData
		/// <summary>
		/// Builds Data for storage and Description for display from the current controls. For
		/// example, between 100 KB and 2 MB, inline only, with sum ticked, gives
		/// "&amp;KB100|MB2|INL|SUM".
		/// </summary>
		public override void GetData(out string Data, out string Description)
		{
			// Both outputs are set before the try, so a caller still gets empty strings if
			// building the text throws.
			Data = "";
			Description = "";

			try
			{
				// An index of -1 matches no case, so Data begins with the flags, e.g. "|INL|NON".
				// SetData treats that leading "|" as an unknown operator and keeps its defaults.
				switch(this.comboOperator.SelectedIndex)
				{
					case 0:
						// The unit is written from the combo text, so SetData can only read it
						// back if that text is two characters and equal to the resource string
						// compared there.
						Data = ">" + this.comboUnit1.Text + this.txtValue1.Value.ToString();
						// Description is the readable form shown to the user and is never parsed
						// back.
						Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString() + " " + this.comboUnit1.Text + "";
						break;
					case 1:
						Data = "<" + this.comboUnit1.Text + this.txtValue1.Value.ToString();
						Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString() + " " + this.comboUnit1.Text + "";
						break;
					case 2:
						Data = "&" + this.comboUnit1.Text + this.txtValue1.Value.ToString() + "|" + this.comboUnit2.Text + this.txtValue2.Value.ToString();
						Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString() + " " + this.comboUnit1.Text + " " + this.lblAnd.Text + " " + this.txtValue2.Value.ToString() + " " + this.comboUnit2.Text;
						break;
					case 3:
						Data = "!" + this.comboUnit1.Text + this.txtValue1.Value.ToString() + "|" + this.comboUnit2.Text + this.txtValue2.Value.ToString();
						Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString() + " " + this.comboUnit1.Text + " " + this.lblAnd.Text + " " + this.txtValue2.Value.ToString() + " " + this.comboUnit2.Text;
						break;
				}

				// Index 0 and any other index, including -1, write both flags, which SetData reads
				// back as all attachments.
				switch(this.comboCheck.SelectedIndex)
				{
					case 1:
						Data += "|INL";
						break;
					case 2:
						Data += "|NON";
						break;
					default:
						Data += "|INL|NON";
						break;
				}

				// SUM is always appended last, after the attachment flags. SetData looks for it
				// anywhere in the text.
				if(this.chkSum.Checked)
				{
					Data += "|SUM";
				}
			}
			catch(Exception ex)
			{
				frmException formException = new frmException(ex);
				formException.ShowDialog();
			}
		}
		#endregion
		#region Method ValidateSelection
		/// <summary>
		/// Returns false when the entries are invalid. ShowMessage false allows a silent check, and
		/// ShowMessage true also reports the reason in a message box.
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Only between and not between have two sizes to compare. Sizes are converted to
				// KB, so 2 MB against 1500 KB compares 2048 with 1500.
				if(this.comboOperator.SelectedIndex > 1)
				{
					// Index 0 is KB and any other index counts as MB, so 3 MB becomes 3 * 1024 =
					// 3072 KB.
					int size1 = System.Convert.ToInt32(this.txtValue1.Value) * (this.comboUnit1.SelectedIndex == 0 ? 1 : 1024);
					int size2 = System.Convert.ToInt32(this.txtValue2.Value) * (this.comboUnit2.SelectedIndex == 0 ? 1 : 1024);

					// Equal sizes pass; only a lower bound larger than the upper bound is
					// rejected.
					if(size2 < size1)
					{
						if(ShowMessage)
						{
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEISOFSIZE_VALIDATION_SIZE1LARGERTHANSIZE2"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

						return false;
					}
				}

				// The check combo is filled in the constructor and set to 0 in SetData, so this
				// only fails if the selection was cleared.
				if(this.comboCheck.SelectedIndex == -1)
				{
					if(ShowMessage)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEISOFSIZE_VALIDATION_NOATTACHMENTTYPESELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}
			}
			catch(Exception ex)
			{
				frmException formException = new frmException(ex);
				formException.ShowDialog();
			}

			// An exception during validation is shown and then the selection is accepted.
			return true;
		}
		#endregion

		#region Event Handling Routines

		/// <summary>
		/// Also runs whenever the host resizes the control, including when a saved size is restored
		/// in the constructor.
		/// </summary>
		private void ucCondFileSize_Resize(object sender, EventArgs e)
		{
			try
			{
				// Keeps the option rows roughly vertically centred, e.g. a 168 pixel panel gives a
				// 24 pixel top spacer.
				this.panelOptionsTop.Height=(this.panelOptions.Height/2)-60;	
			}
			catch(Exception ex)
			{
				frmException formException = new frmException(ex);
				formException.ShowDialog();
			}		
		}

		/// <summary>
		/// Wired to comboOperator.SelectedItemChanged, so it also runs when SetData sets the
		/// operator. For "&amp;" text, SetData first selects index 0 and disables the row, then
		/// case "&amp;" selects index 2, and this handler enables the row again.
		/// </summary>
		private void comboExpression1_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Indexes 2 and 3 are between and not between, which need the second size.
				this.panelAnd.Enabled = (this.comboOperator.SelectedIndex > 1);
			}
			catch(Exception ex)
			{
				frmException formException = new frmException(ex);
				formException.ShowDialog();
			}		
		}

		private void comboOperator_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			// The text area is read only, so a click on it toggles the list as the arrow button
			// does.
			this.comboOperator.DroppedDown = !this.comboOperator.DroppedDown;
		}

		/// <summary>
		/// Same click-to-toggle behaviour as the operator combo, because this combo's text area is
		/// also read only.
		/// </summary>
		private void comboCheck_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			this.comboCheck.DroppedDown = !this.comboCheck.DroppedDown;
		}

		private void txtValue1_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Blocks separators and the minus sign so only whole non-negative sizes can be typed;
			// both value boxes share this handler.
			if(e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
			{
				// Marking the key handled drops it before the box sees it. This only filters typed
				// characters, not pasted text.
				e.Handled = true;
			}
		}

		private void comboOperator_DroppedDownChanged(object sender, EventArgs e)
		{
			// Widens the operator list past the combo so the longest operator text fits.
			this.comboOperator.DropDownSize = new Size(170, this.comboOperator.DropDownSize.Height);
		}

		private void comboCheck_DroppedDownChanged(object sender, EventArgs e)
		{
			// Set on every drop-down change so the list width follows the combo width after a
			// resize.
			this.comboCheck.DropDownSize = new Size(this.comboCheck.Width, this.comboCheck.DropDownSize.Height);
		}


		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondFileSize));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.chkSum = new Xceed.Editors.WinCheckBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.comboCheck = new Xceed.Editors.WinComboBox();
			this.btnCheck = new Xceed.Editors.WinButton();
			this.lblCheck = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panelAnd = new System.Windows.Forms.Panel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.lblAnd = new System.Windows.Forms.Label();
			this.txtValue2 = new Xceed.Editors.WinNumericTextBox();
			this.comboUnit2 = new Xceed.Editors.WinComboBox();
			this.btnUnit2 = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelSize1 = new System.Windows.Forms.Panel();
			this.comboOperator = new Xceed.Editors.WinComboBox();
			this.btnOperator = new Xceed.Editors.WinButton();
			this.txtValue1 = new Xceed.Editors.WinNumericTextBox();
			this.comboUnit1 = new Xceed.Editors.WinComboBox();
			this.btnUnit1 = new Xceed.Editors.WinButton();
			this.lblFileSize = new System.Windows.Forms.Label();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelOptions.SuspendLayout();
			this.panel2.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).BeginInit();
			this.comboCheck.SuspendLayout();
			this.panelAnd.SuspendLayout();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtValue2)).BeginInit();
			this.txtValue2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2.DropDownControl)).BeginInit();
			this.comboUnit2.SuspendLayout();
			this.panelSize1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboOperator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOperator.DropDownControl)).BeginInit();
			this.comboOperator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtValue1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1.DropDownControl)).BeginInit();
			this.comboUnit1.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(4, 132);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(36, 136);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.chkSum);
			this.panelOptions.Controls.Add(this.panel4);
			this.panelOptions.Controls.Add(this.panel2);
			this.panelOptions.Controls.Add(this.panel3);
			this.panelOptions.Controls.Add(this.panelAnd);
			this.panelOptions.Controls.Add(this.panel1);
			this.panelOptions.Controls.Add(this.panelSize1);
			this.panelOptions.Controls.Add(this.panelOptionsTop);
			this.panelOptions.Controls.Add(this.picCategory);
			this.panelOptions.Controls.Add(this.picCaption);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(364, 168);
			this.panelOptions.TabIndex = 18;
			// 
			// chkSum
			// 
			this.chkSum.Checked = false;
			this.chkSum.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSum.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkSum.Location = new System.Drawing.Point(0, 93);
			this.chkSum.Name = "chkSum";
			this.chkSum.Size = new System.Drawing.Size(364, 20);
			this.chkSum.TabIndex = 35;
			this.chkSum.Text = "sum";
			this.chkSum.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 89);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(364, 4);
			this.panel4.TabIndex = 38;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.winPanel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 69);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(364, 20);
			this.panel2.TabIndex = 34;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.comboCheck);
			this.winPanel1.Controls.Add(this.lblCheck);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(364, 20);
			this.winPanel1.TabIndex = 2;
			// 
			// comboCheck
			// 
			this.comboCheck.AllowFreeText = false;
			this.comboCheck.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				 new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboCheck.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.btnCheck});
			this.comboCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboCheck.DropDownButton = this.btnCheck;
			// 
			// 
			// 
			this.comboCheck.DropDownControl.Size = new System.Drawing.Size(218, 48);
			this.comboCheck.DropDownControl.TabIndex = 0;
			this.comboCheck.DropDownResizable = false;
			this.comboCheck.Location = new System.Drawing.Point(70, 0);
			this.comboCheck.Name = "comboCheck";
			this.comboCheck.Size = new System.Drawing.Size(294, 20);
			this.comboCheck.TabIndex = 2;
			// 
			// 
			// 
			this.comboCheck.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboCheck.TextBoxArea.HideCaret = true;
			this.comboCheck.TextBoxArea.Name = "";
			this.comboCheck.TextBoxArea.ReadOnly = true;
			this.comboCheck.TextBoxArea.SelectOnFocus = true;
			this.comboCheck.TextBoxArea.TabIndex = 0;
			this.comboCheck.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboCheck_TextBoxArea_MouseDown);
			this.comboCheck.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
			this.comboCheck.DroppedDownChanged += new System.EventHandler(this.comboCheck_DroppedDownChanged);
			// 
			// btnCheck
			// 
			this.btnCheck.BackColor = System.Drawing.SystemColors.Control;
			this.btnCheck.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Picture, Xceed.Editors.ButtonImageType.Arrow);
			this.btnCheck.CanSelect = false;
			this.btnCheck.CausesValidation = false;
			this.btnCheck.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCheck.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCheck.Location = new System.Drawing.Point(276, 0);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(16, 18);
			this.btnCheck.TabIndex = 1;
			// 
			// lblCheck
			// 
			this.lblCheck.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblCheck.Location = new System.Drawing.Point(0, 0);
			this.lblCheck.Name = "lblCheck";
			this.lblCheck.Size = new System.Drawing.Size(70, 20);
			this.lblCheck.TabIndex = 2;
			this.lblCheck.Text = "check";
			this.lblCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 65);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(364, 4);
			this.panel3.TabIndex = 36;
			// 
			// panelAnd
			// 
			this.panelAnd.Controls.Add(this.winPanel2);
			this.panelAnd.Controls.Add(this.txtValue2);
			this.panelAnd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAnd.Enabled = false;
			this.panelAnd.Location = new System.Drawing.Point(0, 45);
			this.panelAnd.Name = "panelAnd";
			this.panelAnd.Size = new System.Drawing.Size(364, 20);
			this.panelAnd.TabIndex = 34;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblAnd);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(0, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.winPanel2.Size = new System.Drawing.Size(283, 20);
			this.winPanel2.TabIndex = 35;
			// 
			// lblAnd
			// 
			this.lblAnd.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblAnd.Location = new System.Drawing.Point(245, 0);
			this.lblAnd.Name = "lblAnd";
			this.lblAnd.Size = new System.Drawing.Size(36, 20);
			this.lblAnd.TabIndex = 0;
			this.lblAnd.Text = "and";
			this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtValue2
			// 
			this.txtValue2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.comboUnit2});
			this.txtValue2.DataType = typeof(int);
			this.txtValue2.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtValue2.DropDownButton = null;
			// 
			// 
			// 
			this.txtValue2.DropDownControl.CausesValidation = false;
			this.txtValue2.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtValue2.DropDownControl.TabIndex = 0;
			this.txtValue2.Location = new System.Drawing.Point(283, 0);
			this.txtValue2.MinValue = 0;
			this.txtValue2.Name = "txtValue2";
			this.txtValue2.Size = new System.Drawing.Size(81, 20);
			this.txtValue2.TabIndex = 35;
			// 
			// 
			// 
			this.txtValue2.TextBoxArea.Name = "";
			this.txtValue2.TextBoxArea.SelectOnFocus = true;
			this.txtValue2.TextBoxArea.TabIndex = 0;
			this.txtValue2.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtValue2.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
			this.txtValue2.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
			this.txtValue2.Value = 0;
			// 
			// comboUnit2
			// 
			this.comboUnit2.AllowFreeText = false;
			this.comboUnit2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.comboUnit2.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				 new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboUnit2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.btnUnit2});
			this.comboUnit2.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboUnit2.DropDownButton = this.btnUnit2;
			// 
			// 
			// 
			this.comboUnit2.DropDownControl.Size = new System.Drawing.Size(33, 32);
			this.comboUnit2.DropDownControl.TabIndex = 0;
			this.comboUnit2.DropDownResizable = false;
			this.comboUnit2.Location = new System.Drawing.Point(44, 0);
			this.comboUnit2.Name = "comboUnit2";
			this.comboUnit2.Size = new System.Drawing.Size(35, 18);
			this.comboUnit2.TabIndex = 37;
			// 
			// 
			// 
			this.comboUnit2.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboUnit2.TextBoxArea.HideCaret = true;
			this.comboUnit2.TextBoxArea.Name = "";
			this.comboUnit2.TextBoxArea.ReadOnly = true;
			this.comboUnit2.TextBoxArea.SelectOnFocus = true;
			this.comboUnit2.TextBoxArea.TabIndex = 0;
			this.comboUnit2.TextPadding = new Xceed.Editors.Margins(0, 0, 2, 0);
			this.comboUnit2.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
			// 
			// btnUnit2
			// 
			this.btnUnit2.BackColor = System.Drawing.SystemColors.Control;
			this.btnUnit2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Picture, Xceed.Editors.ButtonImageType.Arrow);
			this.btnUnit2.CanSelect = false;
			this.btnUnit2.CausesValidation = false;
			this.btnUnit2.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnUnit2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUnit2.Location = new System.Drawing.Point(19, 0);
			this.btnUnit2.Name = "btnUnit2";
			this.btnUnit2.Size = new System.Drawing.Size(16, 18);
			this.btnUnit2.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 41);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(364, 4);
			this.panel1.TabIndex = 3;
			// 
			// panelSize1
			// 
			this.panelSize1.Controls.Add(this.comboOperator);
			this.panelSize1.Controls.Add(this.lblFileSize);
			this.panelSize1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSize1.Location = new System.Drawing.Point(0, 20);
			this.panelSize1.Name = "panelSize1";
			this.panelSize1.Size = new System.Drawing.Size(364, 21);
			this.panelSize1.TabIndex = 0;
			// 
			// comboOperator
			// 
			this.comboOperator.AllowFreeText = false;
			this.comboOperator.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				   new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboOperator.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.btnOperator,
																						this.txtValue1,
																						this.comboUnit1});
			this.comboOperator.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboOperator.DropDownButton = this.btnOperator;
			// 
			// 
			// 
			this.comboOperator.DropDownControl.Size = new System.Drawing.Size(168, 64);
			this.comboOperator.DropDownControl.TabIndex = 0;
			this.comboOperator.DropDownResizable = false;
			this.comboOperator.Location = new System.Drawing.Point(150, 0);
			this.comboOperator.Name = "comboOperator";
			this.comboOperator.Size = new System.Drawing.Size(214, 20);
			this.comboOperator.TabIndex = 32;
			// 
			// 
			// 
			this.comboOperator.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboOperator.TextBoxArea.HideCaret = true;
			this.comboOperator.TextBoxArea.Name = "";
			this.comboOperator.TextBoxArea.ReadOnly = true;
			this.comboOperator.TextBoxArea.SelectOnFocus = true;
			this.comboOperator.TextBoxArea.TabIndex = 0;
			this.comboOperator.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboOperator_TextBoxArea_MouseDown);
			this.comboOperator.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
			this.comboOperator.SelectedItemChanged += new System.EventHandler(this.comboExpression1_SelectedIndexChanged);
			this.comboOperator.DroppedDownChanged += new System.EventHandler(this.comboOperator_DroppedDownChanged);
			// 
			// btnOperator
			// 
			this.btnOperator.BackColor = System.Drawing.SystemColors.Control;
			this.btnOperator.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Picture, Xceed.Editors.ButtonImageType.Arrow);
			this.btnOperator.CanSelect = false;
			this.btnOperator.CausesValidation = false;
			this.btnOperator.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOperator.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOperator.Location = new System.Drawing.Point(117, 0);
			this.btnOperator.Name = "btnOperator";
			this.btnOperator.Size = new System.Drawing.Size(16, 18);
			this.btnOperator.TabIndex = 1;
			// 
			// txtValue1
			// 
			this.txtValue1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.txtValue1.DataType = typeof(int);
			this.txtValue1.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtValue1.DropDownButton = null;
			// 
			// 
			// 
			this.txtValue1.DropDownControl.CausesValidation = false;
			this.txtValue1.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtValue1.DropDownControl.TabIndex = 0;
			this.txtValue1.Location = new System.Drawing.Point(133, 0);
			this.txtValue1.MinValue = 0;
			this.txtValue1.Name = "txtValue1";
			this.txtValue1.Size = new System.Drawing.Size(44, 18);
			this.txtValue1.TabIndex = 32;
			// 
			// 
			// 
			this.txtValue1.TextBoxArea.Name = "";
			this.txtValue1.TextBoxArea.SelectOnFocus = true;
			this.txtValue1.TextBoxArea.TabIndex = 0;
			this.txtValue1.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtValue1.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
			this.txtValue1.TextPadding = new Xceed.Editors.Margins(0, 2, 2, 0);
			this.txtValue1.Value = 0;
			// 
			// comboUnit1
			// 
			this.comboUnit1.AllowFreeText = false;
			this.comboUnit1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.comboUnit1.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboUnit1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.btnUnit1});
			this.comboUnit1.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboUnit1.DropDownButton = this.btnUnit1;
			// 
			// 
			// 
			this.comboUnit1.DropDownControl.Size = new System.Drawing.Size(33, 32);
			this.comboUnit1.DropDownControl.TabIndex = 0;
			this.comboUnit1.DropDownResizable = false;
			this.comboUnit1.Location = new System.Drawing.Point(177, 0);
			this.comboUnit1.Name = "comboUnit1";
			this.comboUnit1.Size = new System.Drawing.Size(35, 18);
			this.comboUnit1.TabIndex = 34;
			// 
			// 
			// 
			this.comboUnit1.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboUnit1.TextBoxArea.HideCaret = true;
			this.comboUnit1.TextBoxArea.Name = "";
			this.comboUnit1.TextBoxArea.ReadOnly = true;
			this.comboUnit1.TextBoxArea.SelectOnFocus = true;
			this.comboUnit1.TextBoxArea.TabIndex = 0;
			this.comboUnit1.TextPadding = new Xceed.Editors.Margins(0, 0, 2, 0);
			// 
			// btnUnit1
			// 
			this.btnUnit1.BackColor = System.Drawing.SystemColors.Control;
			this.btnUnit1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Picture, Xceed.Editors.ButtonImageType.Arrow);
			this.btnUnit1.CanSelect = false;
			this.btnUnit1.CausesValidation = false;
			this.btnUnit1.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnUnit1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUnit1.Location = new System.Drawing.Point(19, 0);
			this.btnUnit1.Name = "btnUnit1";
			this.btnUnit1.Size = new System.Drawing.Size(16, 18);
			this.btnUnit1.TabIndex = 1;
			// 
			// lblFileSize
			// 
			this.lblFileSize.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblFileSize.Location = new System.Drawing.Point(0, 0);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(150, 21);
			this.lblFileSize.TabIndex = 0;
			this.lblFileSize.Text = "file size is";
			this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(364, 20);
			this.panelOptionsTop.TabIndex = 0;
			// 
			// ucCondFileSize
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelOptions);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondFileSize";
			this.Size = new System.Drawing.Size(388, 168);
			this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelOptions.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboCheck)).EndInit();
			this.comboCheck.ResumeLayout(false);
			this.panelAnd.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtValue2)).EndInit();
			this.txtValue2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit2)).EndInit();
			this.comboUnit2.ResumeLayout(false);
			this.panelSize1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboOperator.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOperator)).EndInit();
			this.comboOperator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtValue1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboUnit1)).EndInit();
			this.comboUnit1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
	#endregion
}
