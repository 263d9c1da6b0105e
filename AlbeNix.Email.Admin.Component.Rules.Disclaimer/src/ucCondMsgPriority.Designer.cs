namespace QuariTo.AlbeNix.Email.Admin.Component
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using QuariTo.AlbeNix.Email.Admin.Common;
  using QuariTo.AlbeNix.Email.Data.Common;
  using QuariTo.AlbeNix.Email.Resources;

  public class ucCondMsgPriority : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.PictureBox picCategory;
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.Panel panelOptions;
    private System.Windows.Forms.Panel panelOptionsTop;
    private Xceed.Editors.WinCheckBox chkHigh;
    private Xceed.Editors.WinCheckBox chkNormal;
    private Xceed.Editors.WinCheckBox chkLow;

    private ICondition  _condition;
    private IAlbeNixEmailComponent _component;

    public ucCondMsgPriority( ICondition condition)
    {
      try
      {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();
        FontUtils.UpdateFont(this);

        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        _condition = condition;

        chkHigh.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFPRIORITY_CHKHIGH");
        chkNormal.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFPRIORITY_CHKNORMAL");
        chkLow.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFPRIORITY_CHKLOW");
      }
      catch( Exception e )
      {
        new frmException( e ).ShowDialog();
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
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          if( components != null )
          {
            components.Dispose();
          }
        }

        base.Dispose( disposing );
      }
      catch( Exception e )
      {
        new frmException( e ).ShowDialog();
      }
    }

    //
    //  Properties
    //
    
    override public Image CaptionImage
    {
      get
      {
        return picCaption.Image;
      }
    }

    override public Image CategoryImage
    {
      get
      {
        return picCategory.Image;
      }
    }

    override public Size MinimumSize
    {
      get
      {
        return new Size( 480, 200 );
      }
    }
    
    //
    //  Methods
    //

    override public void SetData( IAlbeNixEmailComponent component, string Data )
    {
      try
      {
        _component = component;

        chkHigh.Checked = !( Data.IndexOf("H") == -1) ;
        chkNormal.Checked = !( Data.IndexOf("N") == -1) ;
        chkLow.Checked = !( Data.IndexOf("L") == -1) ;
      }
      catch( Exception e )
      {
        new frmException( e ).ShowDialog();
      }
    }

    
    override public void GetData( out string Data, out string Description )
    {
      Data = "";
      Description = "";
      
      try
      {
        if( chkHigh.Checked )
        {
          Data += "H";
          if( Description.Length > 0 )
          {
            Description += ",";
          }
          Description += chkHigh.Text.ToLower();
        }
        if( chkNormal.Checked )
        {
          Data += "N";
          if( Description.Length > 0 )
          {
            Description += ",";
          }
          Description += chkNormal.Text.ToLower();
        }
        if( chkLow.Checked )
        {
          Data += "L";
          if( Description.Length > 0 )
          {
            Description += ",";
          }
          Description += chkLow.Text.ToLower();
        }
      }
      catch( Exception e )
      {
        new frmException( e ).ShowDialog();
      }
    }

    override public bool ValidateSelection( bool ShowMessage )
    {
      try
      {
        // Must have selected at least one option
        if( !chkHigh.Checked && !chkNormal.Checked && !chkLow.Checked )
        {
          if( ShowMessage )
          {
            MessageBox.Show( this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFPRIORITY_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error );
          }

          return false;
        }
      }
      catch( Exception e )
      {
        new frmException( e ).ShowDialog();
      }
      
      return true;
    }

    #region Event Handlers
    private void ucCondFileSize_Resize(object sender, System.EventArgs e)
    {
      try{
        panelOptionsTop.Height = panelOptions.Height/2 - 30;
      }catch( Exception f ){
        new frmException( f ).ShowDialog();
      }
    }
    #endregion

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondMsgPriority));
      this.picCategory = new System.Windows.Forms.PictureBox();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.panelOptions = new System.Windows.Forms.Panel();
      this.panelOptionsTop = new System.Windows.Forms.Panel();
      this.chkHigh = new Xceed.Editors.WinCheckBox();
      this.chkNormal = new Xceed.Editors.WinCheckBox();
      this.chkLow = new Xceed.Editors.WinCheckBox();
      panelOptions.SuspendLayout();
      SuspendLayout();
      // 
      // picCategory
      // 
      this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
      this.picCategory.Location = new System.Drawing.Point(4, 148);
      this.picCategory.Name = "picCategory";
      this.picCategory.Size = new System.Drawing.Size(20, 24);
      this.picCategory.TabIndex = 17;
      this.picCategory.TabStop = false;
      this.picCategory.Visible = false;
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(36, 152);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(20, 20);
      this.picCaption.TabIndex = 13;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // panelOptions
      // 
      this.panelOptions.Controls.Add(this.chkLow);
      this.panelOptions.Controls.Add(this.chkNormal);
      this.panelOptions.Controls.Add(this.chkHigh);
      this.panelOptions.Controls.Add(this.panelOptionsTop);
      this.panelOptions.Controls.Add(this.picCategory);
      this.panelOptions.Controls.Add(this.picCaption);
      this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelOptions.Location = new System.Drawing.Point(0, 0);
      this.panelOptions.Name = "panelOptions";
      this.panelOptions.Size = new System.Drawing.Size(348, 192);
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
      // chkHigh
      // 
      chkHigh.Checked = false;
      chkHigh.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkHigh.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkHigh.Location = new System.Drawing.Point(0, 20);
      this.chkHigh.Name = "chkHigh";
      this.chkHigh.Size = new System.Drawing.Size(348, 20);
      this.chkHigh.TabIndex = 18;
      this.chkHigh.Text = "high";
      this.chkHigh.UIStyle = Xceed.UI.UIStyle.Standard;
      // 
      // chkNormal
      // 
      chkNormal.Checked = false;
      chkNormal.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkNormal.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkNormal.Location = new System.Drawing.Point(0, 40);
      this.chkNormal.Name = "chkNormal";
      this.chkNormal.Size = new System.Drawing.Size(348, 20);
      this.chkNormal.TabIndex = 19;
      this.chkNormal.Text = "normal";
      this.chkNormal.UIStyle = Xceed.UI.UIStyle.Standard;
      // 
      // chkLow
      // 
      chkLow.Checked = false;
      chkLow.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkLow.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkLow.Location = new System.Drawing.Point(0, 60);
      this.chkLow.Name = "chkLow";
      this.chkLow.Size = new System.Drawing.Size(348, 20);
      this.chkLow.TabIndex = 20;
      this.chkLow.Text = "low";
      this.chkLow.UIStyle = Xceed.UI.UIStyle.Standard;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panelOptions);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucCondMsgPriority";
      this.Size = new System.Drawing.Size(368, 192);
      this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
      panelOptions.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
