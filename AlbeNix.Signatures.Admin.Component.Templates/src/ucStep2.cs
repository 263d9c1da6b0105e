/*
 * Edits the font and font colour of the template held in ItemDataList.Object, as one page of a
 * wizard. Init fills a font-name list from the installed font families and a size list from fixed
 * values, and sets the bold, italic and underline toggles from the template's font style. It then
 * draws the sample label in that font. Changing a list or a toggle redraws the label through
 * comboNewUpdateFont and UpdateSampleFont. ValidateData copies the label's style and colour, and
 * the two list selections, back into the template. Most entry points catch exceptions and show
 * them in frmException instead of rethrowing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
  public class ucStep2 : ucBaseWizard
  {
    /// <summary>
    /// Hidden. Its image is only handed out as the wizard and properties image in Init.
    /// </summary>
    private System.Windows.Forms.PictureBox picCaption;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Label lblNewFont;
    private Xceed.Editors.WinPanel panelNew;
    private Xceed.Editors.WinComboBox comboNewFont;
    private Xceed.Editors.WinButton btnComboNewFont;
    private Xceed.Editors.WinPanel panelNewSep4;
    private Xceed.Editors.WinButton btnNewColor;
    private Xceed.Editors.WinComboBox comboNewSize;
    private Xceed.Editors.WinButton btnComboNewFontSize;
    private Xceed.Editors.WinPanel panelNewSep1;
    private System.Windows.Forms.CheckBox chkNewBold;
    private System.Windows.Forms.CheckBox chkNewUnderline;
    private Xceed.Editors.WinPanel panelNewSep2;
    private System.Windows.Forms.CheckBox chkNewItalic;
    private Xceed.Editors.WinPanel panelNewSep3;
    private Xceed.Editors.WinPanel panelNewSep5;
    private System.Windows.Forms.Label lblNewSampleCaption;
    private Xceed.Editors.WinPanel panelSep1;
    private Xceed.Editors.WinPanel panelNewSample;
    private System.Windows.Forms.Label lblNewSample;
    private System.Windows.Forms.ColorDialog colorDialog;
    /// <summary>
    /// Checked maps to TemplateFontOptionsEnum.UpdateFont and unchecked to KeepFont. The designer
    /// starts it checked.
    /// </summary>
    private Xceed.Editors.WinCheckBox chkUpdateFont;

    /// <summary>
    /// InitializeComponent must run first, because every later line touches the controls it
    /// creates. If any step throws, the error is shown and the control is still returned, only
    /// partly set up.
    /// </summary>
    public ucStep2()
    {
      // This call is required by the Windows.Forms Designer.
      try
      {
        InitializeComponent();
        FontUtils.UpdateFont(this);
        // Paired with SaveControlSize in Dispose. Both calls are keyed by this assembly and this
        // control.
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        lblNewFont.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_LBLSELECTNEWFONT");
        lblNewSample.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_LBLSAMPLETEXT");
        chkUpdateFont.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_CHKUPDATEFONT");
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
    }


    protected override void Dispose( bool disposing )
    {
      try
      {
        if( disposing )
        {
          // Runs only on an explicit dispose (disposing is true), not from a finalizer.
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
          if( components != null )
            components.Dispose();
        }
        base.Dispose( disposing );
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
    }


    #region Interface Implementation


    /// <summary>
    /// Reports this page as step 2 of 3. The out values are set before the try, so they are
    /// assigned even if reading the template fails.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
      StepIndex = 2;
      StepCount = 3;
      Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_TITLEDESC");
      InformationText = "";
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      EnableBack = true;
      EnableNext = true;

      try
      {
        // The as cast yields null when Object is not an ITemplate. The NullReferenceException that
        // follows is caught below, and the lists stay empty.
        LoadFontCombo(comboNewFont, (ItemDataList.Object as ITemplate).Font.Name);
        // Convert.ToInt32 rounds half to even, so 10.5 becomes 10 and 11.5 becomes 12. A size that
        // is not in the list, such as 18, falls back to the first entry, 6.
        LoadFontSizeCombo(comboNewSize, Convert.ToInt32((ItemDataList.Object as ITemplate).Font.Size));
        lblNewSample.ForeColor = (ItemDataList.Object as ITemplate).FontColor;
        // Tests each FontStyle bit. For Bold|Italic = 3: 3 & 1 = 1, so bold is checked, and 3 & 4
        // = 0, so underline is not.
        chkNewBold.Checked = ((int)((ItemDataList.Object as ITemplate).Font.Style) & (int)FontStyle.Bold) > 0;
        chkNewItalic.Checked = ((int)((ItemDataList.Object as ITemplate).Font.Style) & (int)FontStyle.Italic) > 0;
        chkNewUnderline.Checked = ((int)((ItemDataList.Object as ITemplate).Font.Style) & (int)FontStyle.Underline) > 0;
        // Draws the sample from all current selections in one step. The toggle events above may be
        // skipped while Loading is set.
        UpdateSampleFont(lblNewSample, comboNewFont.SelectedItem[0].ToString(), Convert.ToSingle(comboNewSize.SelectedItem[0]), chkNewBold.Checked, chkNewItalic.Checked, chkNewUnderline.Checked);
        // Set last. The CheckedChanged event fires only if the value changes from the designer
        // default (checked), and that event enables or disables the editing controls.
        chkUpdateFont.Checked = (ItemDataList.Object as ITemplate).FontOptions == TemplateFontOptionsEnum.UpdateFont;
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
    }


    /// <summary>
    /// Returns true in every case, so this page never blocks the wizard. The style is read from the
    /// sample label's current font, so it is whatever UpdateSampleFont last applied. The values are
    /// written even when chkUpdateFont is unchecked.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        (ItemDataList.Object as ITemplate).FontOptions = chkUpdateFont.Checked ? TemplateFontOptionsEnum.UpdateFont : TemplateFontOptionsEnum.KeepFont;
        (ItemDataList.Object as ITemplate).Font = new Font(comboNewFont.SelectedItem.Values[0].ToString(), Convert.ToSingle(comboNewSize.SelectedItem.Values[0]), lblNewSample.Font.Style);
        (ItemDataList.Object as ITemplate).FontColor = lblNewSample.ForeColor;
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
      return true;
    }


    /// <summary>
    /// A new page instance is built on each call. Null is returned only if construction throws.
    /// </summary>
    public override ucBaseWizard GetPrevStep()
    {
      try
      {
        return new ucStep1();
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
      return null;
    }


    public override ucBaseWizard GetNextStep()
    {
      try
      {
        return new ucStep3();
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
      return null;
    }

    #endregion


    #region Events


    /// <summary>
    /// Only enables or disables the controls. Their values are kept and are still saved by
    /// ValidateData.
    /// </summary>
    private void chkUpdateFont_CheckedChanged(object sender, EventArgs e)
    {
      lblNewFont.Enabled = chkUpdateFont.Checked;
      panelNew.Enabled = chkUpdateFont.Checked;
      lblNewSample.Enabled = chkUpdateFont.Checked;
      lblNewSampleCaption.Enabled = chkUpdateFont.Checked;
    }


    /// <summary>
    /// Makes the drop-down list as wide as the combo's client area and keeps its current height.
    /// </summary>
    private void comboDropDownOpen(object sender, CancelEventArgs e)
    {
      (sender as WinComboBox).DropDownSize = new Size((sender as WinComboBox).ClientSize.Width, (sender as WinComboBox).DropDownSize.Height);
    }


    /// <summary>
    /// The text area is read-only, so a click on it opens or closes the list. This makes the whole
    /// combo behave like a drop-down button.
    /// </summary>
    private void comboTextAreaMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      ((((sender as ComboBoxTextBoxArea).Parent as WinComboBox))).DroppedDown = !((WinComboBox)((sender as ComboBoxTextBoxArea).Parent as WinComboBox)).DroppedDown;
    }


    /// <summary>
    /// Lists each family by GetName(0) and matches defaultFont without regard to case, so "arial"
    /// selects "Arial". A later match replaces an earlier one. If nothing matches, the first item
    /// is selected.
    /// </summary>
    private void LoadFontCombo(WinComboBox comboFont, string defaultFont)
    {
      comboFont.Items.Clear();
      Graphics FGraphics = this.CreateGraphics();

      InstalledFontCollection FFonts = new InstalledFontCollection();
      foreach (FontFamily FFont in FFonts.Families)
      {
        comboFont.Items.Add(FFont.GetName(0));
        if (comboFont.Items[comboFont.Items.Count - 1].Values[0].ToString().ToLower().Equals(defaultFont.ToLower()))
        {
          comboFont.SelectedItem = comboFont.Items[comboFont.Items.Count - 1];
        }
        // Name width plus 20 pixels of padding, for example 143.6 + 20 = 163.6, which rounds to
        // 164. The combo only ever grows, and since it is docked left, growing pushes the size
        // list and toggles to the right.
        int FFontWidth = Convert.ToInt32(FGraphics.MeasureString(FFont.GetName(0), comboFont.Font).Width + 20);
        if (comboFont.Width < FFontWidth)
        {
          comboFont.Width = FFontWidth;
        }
      }
      if ((comboFont.SelectedItem == null) && (comboFont.Items.Count > 0))
      {
        comboFont.SelectedItem = comboFont.Items[0];
      }
    }

    /// <summary>
    /// Fixed point sizes from 6 to 72. The first entry whose integer value equals defaultSize is
    /// selected. Otherwise the first entry, 6, is selected.
    /// </summary>
    private void LoadFontSizeCombo(WinComboBox comboFontSize, int defaultSize)
    {
      comboFontSize.Items.Clear();
      comboFontSize.Items.Add("6");
      comboFontSize.Items.Add("7");
      comboFontSize.Items.Add("8");
      comboFontSize.Items.Add("9");
      comboFontSize.Items.Add("10");
      comboFontSize.Items.Add("11");
      comboFontSize.Items.Add("12");
      comboFontSize.Items.Add("13");
      comboFontSize.Items.Add("14");
      comboFontSize.Items.Add("15");
      comboFontSize.Items.Add("16");
      comboFontSize.Items.Add("20");
      comboFontSize.Items.Add("24");
      comboFontSize.Items.Add("28");
      comboFontSize.Items.Add("32");
      comboFontSize.Items.Add("36");
      comboFontSize.Items.Add("48");
      comboFontSize.Items.Add("60");
      comboFontSize.Items.Add("72");

      foreach (ComboBoxItem Item in comboFontSize.Items)
      {
        if (Convert.ToInt32(Item.Values[0]) == defaultSize)
        {
          comboFontSize.SelectedItem = Item;
          break;
        }
      }
      if ((comboFontSize.SelectedItem == null) && (comboFontSize.Items.Count > 0))
      {
        comboFontSize.SelectedItem = comboFontSize.Items[0];
      }
    }


    /// <summary>
    /// Shared by both combos and all three toggles. The Loading guard skips redrawing while the
    /// page is being filled. Item [0] is the single string column of each combo.
    /// </summary>
    private void comboNewUpdateFont(object sender, EventArgs e)
    {
      try
      {
        if (Loading) return;
        UpdateSampleFont(lblNewSample, comboNewFont.SelectedItem[0].ToString(), Convert.ToSingle(comboNewSize.SelectedItem[0]), chkNewBold.Checked, chkNewItalic.Checked, chkNewUnderline.Checked);
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
    }

    /// <summary>
    /// The dialog opens on the sample's current colour. Only OK changes the colour, which stays on
    /// the label until ValidateData stores it.
    /// </summary>
    private void btnNewColorSelect(object sender, System.EventArgs e)
    {
      try
      {
        colorDialog.Color = lblNewSample.ForeColor;
        if (colorDialog.ShowDialog(FindForm()) == DialogResult.OK)
        {
          lblNewSample.ForeColor = colorDialog.Color;
        }
      }
      catch (Exception ex)
      {
        frmException FException = new frmException(ex, Installation.AlbeNixComputer);
        FException.ShowDialog();
      }
    }

    #endregion


    /// <summary>
    /// ORs the chosen flags onto Regular, which is 0. For example, bold and underline give 1 | 4 =
    /// 5. A new Font then replaces the label's font.
    /// </summary>
    private void UpdateSampleFont(Label control, string fontName, Single size, bool bold, bool italic, bool underline)
    {
      FontStyle FNewStyle = FontStyle.Regular;
      if (bold) FNewStyle = FNewStyle | FontStyle.Bold;
	    	if (italic) FNewStyle = FNewStyle | FontStyle.Italic;
	    	if (underline) FNewStyle = FNewStyle | FontStyle.Underline;
	    	control.Font = new Font(fontName, size, FNewStyle);
    }


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.lblNewFont = new System.Windows.Forms.Label();
			this.panelNew = new Xceed.Editors.WinPanel();
			this.chkNewUnderline = new System.Windows.Forms.CheckBox();
			this.panelNewSep5 = new Xceed.Editors.WinPanel();
			this.chkNewItalic = new System.Windows.Forms.CheckBox();
			this.panelNewSep4 = new Xceed.Editors.WinPanel();
			this.chkNewBold = new System.Windows.Forms.CheckBox();
			this.panelNewSep3 = new Xceed.Editors.WinPanel();
			this.btnNewColor = new Xceed.Editors.WinButton();
			this.panelNewSep2 = new Xceed.Editors.WinPanel();
			this.comboNewSize = new Xceed.Editors.WinComboBox();
			this.btnComboNewFontSize = new Xceed.Editors.WinButton();
			this.panelNewSep1 = new Xceed.Editors.WinPanel();
			this.comboNewFont = new Xceed.Editors.WinComboBox();
			this.btnComboNewFont = new Xceed.Editors.WinButton();
			this.lblNewSampleCaption = new System.Windows.Forms.Label();
			this.panelSep1 = new Xceed.Editors.WinPanel();
			this.panelNewSample = new Xceed.Editors.WinPanel();
			this.lblNewSample = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.chkUpdateFont = new Xceed.Editors.WinCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelNew.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboNewSize)).BeginInit();
			this.comboNewSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboNewFont)).BeginInit();
			this.comboNewFont.SuspendLayout();
			this.panelNewSample.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(14, 282);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 27;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// lblNewFont
			// 
			this.lblNewFont.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNewFont.Location = new System.Drawing.Point(0, 21);
			this.lblNewFont.Name = "lblNewFont";
			this.lblNewFont.Size = new System.Drawing.Size(492, 16);
			this.lblNewFont.TabIndex = 28;
			this.lblNewFont.Text = "Specify font for new messages:";
			// 
			// panelNew
			// 
			this.panelNew.Controls.Add(this.chkNewUnderline);
			this.panelNew.Controls.Add(this.panelNewSep5);
			this.panelNew.Controls.Add(this.chkNewItalic);
			this.panelNew.Controls.Add(this.panelNewSep4);
			this.panelNew.Controls.Add(this.chkNewBold);
			this.panelNew.Controls.Add(this.panelNewSep3);
			this.panelNew.Controls.Add(this.btnNewColor);
			this.panelNew.Controls.Add(this.panelNewSep2);
			this.panelNew.Controls.Add(this.comboNewSize);
			this.panelNew.Controls.Add(this.panelNewSep1);
			this.panelNew.Controls.Add(this.comboNewFont);
			this.panelNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNew.Location = new System.Drawing.Point(0, 37);
			this.panelNew.Name = "panelNew";
			this.panelNew.Size = new System.Drawing.Size(492, 21);
			this.panelNew.TabIndex = 0;
			this.panelNew.UIStyle = Xceed.UI.UIStyle.Office2000;
			// 
			// chkNewUnderline
			// 
			this.chkNewUnderline.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkNewUnderline.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkNewUnderline.Image = ((System.Drawing.Image)(resources.GetObject("chkNewUnderline.Image")));
			this.chkNewUnderline.Location = new System.Drawing.Point(404, 0);
			this.chkNewUnderline.Name = "chkNewUnderline";
			this.chkNewUnderline.Size = new System.Drawing.Size(25, 21);
			this.chkNewUnderline.TabIndex = 6;
			this.chkNewUnderline.CheckedChanged += new System.EventHandler(this.comboNewUpdateFont);
			// 
			// panelNewSep5
			// 
			this.panelNewSep5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNewSep5.Location = new System.Drawing.Point(400, 0);
			this.panelNewSep5.Name = "panelNewSep5";
			this.panelNewSep5.Size = new System.Drawing.Size(4, 21);
			this.panelNewSep5.TabIndex = 37;
			// 
			// chkNewItalic
			// 
			this.chkNewItalic.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkNewItalic.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkNewItalic.Image = ((System.Drawing.Image)(resources.GetObject("chkNewItalic.Image")));
			this.chkNewItalic.Location = new System.Drawing.Point(375, 0);
			this.chkNewItalic.Name = "chkNewItalic";
			this.chkNewItalic.Size = new System.Drawing.Size(25, 21);
			this.chkNewItalic.TabIndex = 5;
			this.chkNewItalic.CheckedChanged += new System.EventHandler(this.comboNewUpdateFont);
			// 
			// panelNewSep4
			// 
			this.panelNewSep4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNewSep4.Location = new System.Drawing.Point(371, 0);
			this.panelNewSep4.Name = "panelNewSep4";
			this.panelNewSep4.Size = new System.Drawing.Size(4, 21);
			this.panelNewSep4.TabIndex = 4;
			// 
			// chkNewBold
			// 
			this.chkNewBold.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkNewBold.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkNewBold.Image = ((System.Drawing.Image)(resources.GetObject("chkNewBold.Image")));
			this.chkNewBold.Location = new System.Drawing.Point(346, 0);
			this.chkNewBold.Name = "chkNewBold";
			this.chkNewBold.Size = new System.Drawing.Size(25, 21);
			this.chkNewBold.TabIndex = 4;
			this.chkNewBold.CheckedChanged += new System.EventHandler(this.comboNewUpdateFont);
			// 
			// panelNewSep3
			// 
			this.panelNewSep3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNewSep3.Location = new System.Drawing.Point(342, 0);
			this.panelNewSep3.Name = "panelNewSep3";
			this.panelNewSep3.Size = new System.Drawing.Size(4, 21);
			this.panelNewSep3.TabIndex = 33;
			// 
			// btnNewColor
			// 
			this.btnNewColor.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnNewColor.DropDownResizable = false;
			this.btnNewColor.Image = ((System.Drawing.Image)(resources.GetObject("btnNewColor.Image")));
			this.btnNewColor.Location = new System.Drawing.Point(317, 0);
			this.btnNewColor.Name = "btnNewColor";
			this.btnNewColor.Size = new System.Drawing.Size(25, 21);
			this.btnNewColor.TabIndex = 3;
			this.btnNewColor.UIStyle = Xceed.UI.UIStyle.Whidbey;
			this.btnNewColor.Click += new System.EventHandler(this.btnNewColorSelect);
			// 
			// panelNewSep2
			// 
			this.panelNewSep2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNewSep2.Location = new System.Drawing.Point(313, 0);
			this.panelNewSep2.Name = "panelNewSep2";
			this.panelNewSep2.Size = new System.Drawing.Size(4, 21);
			this.panelNewSep2.TabIndex = 35;
			// 
			// comboNewSize
			// 
			this.comboNewSize.AllowFreeText = false;
			this.comboNewSize.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboNewSize.Controls.Add(this.btnComboNewFontSize);
			this.comboNewSize.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboNewSize.DropDownButton = this.btnComboNewFontSize;
			this.comboNewSize.DropDownControl.TabIndex = 0;
			this.comboNewSize.Location = new System.Drawing.Point(264, 0);
			this.comboNewSize.Name = "comboNewSize";
			this.comboNewSize.Size = new System.Drawing.Size(49, 21);
			this.comboNewSize.TabIndex = 2;
			this.comboNewSize.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboNewSize.TextBoxArea.HideCaret = true;
			this.comboNewSize.TextBoxArea.Name = "";
			this.comboNewSize.TextBoxArea.TabIndex = 0;
			this.comboNewSize.SelectedItemChanged += new System.EventHandler(this.comboNewUpdateFont);
			this.comboNewSize.TextBoxArea.ReadOnly = true;
			this.comboNewSize.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboTextAreaMouseDown);
			this.comboNewSize.DropDownOpening += new CancelEventHandler(this.comboDropDownOpen);
			// 
			// btnComboNewFontSize
			// 
			this.btnComboNewFontSize.BackColor = System.Drawing.SystemColors.Control;
			this.btnComboNewFontSize.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Flat, Xceed.Editors.ButtonImageType.ComboDownArrow);
			this.btnComboNewFontSize.CanSelect = false;
			this.btnComboNewFontSize.CausesValidation = false;
			this.btnComboNewFontSize.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnComboNewFontSize.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnComboNewFontSize.Location = new System.Drawing.Point(31, 0);
			this.btnComboNewFontSize.Name = "btnComboNewFontSize";
			this.btnComboNewFontSize.Size = new System.Drawing.Size(16, 19);
			this.btnComboNewFontSize.TabIndex = 1;
			// 
			// panelNewSep1
			// 
			this.panelNewSep1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNewSep1.Location = new System.Drawing.Point(260, 0);
			this.panelNewSep1.Name = "panelNewSep1";
			this.panelNewSep1.Size = new System.Drawing.Size(4, 21);
			this.panelNewSep1.TabIndex = 1;
			// 
			// comboNewFont
			// 
			this.comboNewFont.AllowFreeText = false;
			this.comboNewFont.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				 new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboNewFont.Controls.Add(this.btnComboNewFont);
			this.comboNewFont.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboNewFont.DropDownButton = this.btnComboNewFont;
			this.comboNewFont.DropDownControl.TabIndex = 0;
			this.comboNewFont.Location = new System.Drawing.Point(0, 0);
			this.comboNewFont.Name = "comboNewFont";
			this.comboNewFont.Size = new System.Drawing.Size(260, 21);
			this.comboNewFont.TabIndex = 0;
			this.comboNewFont.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboNewFont.TextBoxArea.HideCaret = true;
			this.comboNewFont.TextBoxArea.Name = "";
			this.comboNewFont.TextBoxArea.TabIndex = 0;
			this.comboNewFont.SelectedItemChanged += new System.EventHandler(this.comboNewUpdateFont);
			this.comboNewFont.TextBoxArea.ReadOnly = true;
			this.comboNewFont.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboTextAreaMouseDown);
			this.comboNewFont.DropDownOpening += new CancelEventHandler(this.comboDropDownOpen);
			// 
			// btnComboNewFont
			// 
			this.btnComboNewFont.BackColor = System.Drawing.SystemColors.Control;
			this.btnComboNewFont.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Flat, Xceed.Editors.ButtonImageType.ComboDownArrow);
			this.btnComboNewFont.CanSelect = false;
			this.btnComboNewFont.CausesValidation = false;
			this.btnComboNewFont.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnComboNewFont.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnComboNewFont.Location = new System.Drawing.Point(242, 0);
			this.btnComboNewFont.Name = "btnComboNewFont";
			this.btnComboNewFont.Size = new System.Drawing.Size(16, 19);
			this.btnComboNewFont.TabIndex = 1;
			// 
			// lblNewSampleCaption
			// 
			this.lblNewSampleCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNewSampleCaption.Location = new System.Drawing.Point(0, 62);
			this.lblNewSampleCaption.Name = "lblNewSampleCaption";
			this.lblNewSampleCaption.Size = new System.Drawing.Size(492, 15);
			this.lblNewSampleCaption.TabIndex = 30;
			this.lblNewSampleCaption.Text = "sample text:";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 58);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 31;
			// 
			// panelNewSample
			// 
			this.panelNewSample.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
			this.panelNewSample.Controls.Add(this.lblNewSample);
			this.panelNewSample.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNewSample.Location = new System.Drawing.Point(0, 77);
			this.panelNewSample.Name = "panelNewSample";
			this.panelNewSample.Size = new System.Drawing.Size(492, 93);
			this.panelNewSample.TabIndex = 32;
			this.panelNewSample.UIStyle = Xceed.UI.UIStyle.Office2000;
			// 
			// lblNewSample
			// 
			this.lblNewSample.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNewSample.Location = new System.Drawing.Point(0, 0);
			this.lblNewSample.Name = "lblNewSample";
			this.lblNewSample.Size = new System.Drawing.Size(490, 91);
			this.lblNewSample.TabIndex = 0;
			this.lblNewSample.Text = "sample text";
			this.lblNewSample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkUpdateFont
			// 
			this.chkUpdateFont.Checked = true;
			this.chkUpdateFont.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUpdateFont.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkUpdateFont.Location = new System.Drawing.Point(0, 0);
			this.chkUpdateFont.Name = "chkUpdateFont";
			this.chkUpdateFont.Size = new System.Drawing.Size(492, 21);
			this.chkUpdateFont.TabIndex = 33;
			this.chkUpdateFont.Text = "update font";
			this.chkUpdateFont.UIStyle = Xceed.UI.UIStyle.Office2000;
			this.chkUpdateFont.CheckedChanged += new System.EventHandler(this.chkUpdateFont_CheckedChanged);
			// 
			// ucStep2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelNewSample);
			this.Controls.Add(this.lblNewSampleCaption);
			this.Controls.Add(this.panelSep1);
			this.Controls.Add(this.panelNew);
			this.Controls.Add(this.lblNewFont);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.chkUpdateFont);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2";
			this.Size = new System.Drawing.Size(492, 409);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelNew.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboNewSize)).EndInit();
			this.comboNewSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboNewFont)).EndInit();
			this.comboNewFont.ResumeLayout(false);
			this.panelNewSample.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
