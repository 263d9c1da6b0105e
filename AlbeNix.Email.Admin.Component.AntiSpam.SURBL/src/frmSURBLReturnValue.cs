using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Net;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public partial class frmSURBLReturnValue : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Panel panelCaption;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Panel panelCaption_Sep1;
    private System.Windows.Forms.Panel panelCaption_Sep2;
    private System.Windows.Forms.Panel panelClient;
    private System.ComponentModel.Container components=null;
    private System.Windows.Forms.Panel panel23;
    private System.Windows.Forms.RadioButton radioAny;
    private System.Windows.Forms.RadioButton radioValue;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panelRetVal;
    private System.Windows.Forms.Label lblTitleDesc;
    private System.Windows.Forms.Label lblTitle;
    private Xceed.Editors.WinTextBox txtRetVal;
    private Xceed.Editors.WinPanel panelButtons;
    private Xceed.Editors.WinButton btnOK;
    private System.Windows.Forms.Panel panelButtonsSep1;
    private Xceed.Editors.WinButton btnCancel;
    private Xceed.Editors.WinButton btnHelp;
    private Xceed.Editors.WinPanel panelButtonsTop1;
    private System.Windows.Forms.Panel panelButtonsTop2;
    private System.Windows.Forms.Label lblCategory;
    private Xceed.Editors.WinTextBox txtCategory;
    private Xceed.Editors.WinButton btnCategory;

    private IAlbeNixEmailInstallation _installation=null;
    private ISurbl _surbl=null;

    private ISurblReturn _surblReturn=null;

    public frmSURBLReturnValue(IAlbeNixEmailInstallation installation,ISurbl surbl,bool PropertiesMode)
    {
      InitializeComponent();

      FontUtils.UpdateFont(this);

      _installation=installation;
      _surbl=surbl;

      // *** LAYOUT
      LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

      // *** RESOURCES
      this.Text=ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_CAPTION");

      lblTitle.Text=ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_LBLTITLE");
      lblTitleDesc.Text=ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_LBLTITLEDESC");
      radioAny.Text=ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_RADIOANYRETURNVALUE");
      radioValue.Text=ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_RADIORETURNVALUE");
      lblCategory.Text=ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_LBLCATEGORY");
      btnCategory.Text=ResourceUtils.GetString("BTN_BROWSE");
      btnOK.Text=ResourceUtils.GetString("BTN_OK");
      btnCancel.Text=ResourceUtils.GetString("BTN_CANCEL");
      btnHelp.Text=ResourceUtils.GetString("BTN_HELP");

      // *** PROPERTIES MODE
      panelRetVal.Enabled=(!PropertiesMode);
    }

    // Clean up any resources being used.
    protected override void Dispose( bool disposing )
    {
      if(disposing)
      {
        // *** LAYOUT
        LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

        if(components!=null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    public ISurblReturn SurblReturn
    {
      get
      {
        if(_surblReturn==null)
        {
          // A new record gets the id -1 and is flagged NewRecord. IPAddress.Parse throws on bad
          // text, so this getter must only be read after btnOK_Click has accepted the input.
          _surblReturn=new QuariTo.AlbeNix.Email.Data.Common.TableSurblReturn.SurblReturn(-1,_surbl,(radioAny.Checked?SurblReturnTypeEnum.Any:SurblReturnTypeEnum.Mask),(radioValue.Checked?IPAddress.Parse(txtRetVal.Text):null),null,(IGenericAction)txtCategory.Tag);
          _surblReturn.NewRecord=true;
        }
        else
        {
          // An existing record is changed in place and flagged ChangedRecord on every read, even
          // if nothing was edited. Each read copies the current control values again.
          _surblReturn.Type=(radioAny.Checked?SurblReturnTypeEnum.Any:SurblReturnTypeEnum.Mask);
          _surblReturn.IpMask=(radioValue.Checked?new IpAddressMask(IPAddress.Parse(txtRetVal.Text)):null);
          _surblReturn.GenericAction=(IGenericAction)txtCategory.Tag;
          _surblReturn.ChangedRecord=true;
        }

        return(_surblReturn);
      }
      set
      {
        _surblReturn=value;

        // There is no default branch. Any other type leaves the radio buttons and return-value
        // text as they were.
        switch(_surblReturn.Type)
        {
          case SurblReturnTypeEnum.Any:
            radioAny.Checked=true;
            txtRetVal.Text="";
            break;
          case SurblReturnTypeEnum.Mask:
            radioValue.Checked=true;
            // This assumes a SpecificValue record always carries a non-null IpMask.
            txtRetVal.Text=_surblReturn.IpMask.ToString();
            break;
        }

        // A null action leaves the category box and its Tag unchanged, so btnOK_Click will reject
        // the dialog until a category is chosen.
        if(_surblReturn.GenericAction!=null)
        {
          txtCategory.Text=_surblReturn.GenericAction.Name;
          txtCategory.Tag=_surblReturn.GenericAction;
        }
      }
    }

    private void radioAny_CheckedChanged(object sender, System.EventArgs e)
    {
      // Both radio buttons share this handler. The text box is enabled only while the
      // specific-value option is selected, whichever button raised the event.
      txtRetVal.Enabled=(radioValue.Checked);
    }

    private void btnCategory_Click(object sender, System.EventArgs e)
    {
      using(frmSelectSpamCategory frm=new frmSelectSpamCategory(_installation))
      {
        Cursor=Cursors.WaitCursor;
        // The current Tag, which may be null, is passed in so the list can reflect the existing
        // choice. The wait cursor covers only the fill, not the modal dialog.
        frm.FillList((IGenericAction)txtCategory.Tag);
        Cursor=Cursors.Default;

        if(frm.ShowDialog(this)==DialogResult.OK)
        {
          txtCategory.Text=frm.SelectedAction.Name;
          txtCategory.Tag=frm.SelectedAction;
        }
      }
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // *** RETURN VALUE
      if(radioValue.Checked)
      {
        // Empty text is reported with its own message before the parse check runs.
        if(txtRetVal.Text.Length==0)
        {
          MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_VALIDATION_NORETURNVALUESPECIFIED",txtRetVal.Text),ResourceUtils.GetString("MSGBOX_ERRORN_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
          return;
        }

        IPAddress addr=null;
        // TryParse also accepts IPv6 text, but the designer caps the box at 15 characters.
        if(!IPAddress.TryParse(txtRetVal.Text,out addr))
        {
          MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_VALIDATION_RETURNVALUEINVALID"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
          return;
        }
      }

      // *** CATEGORY
      if(txtCategory.Tag==null)
      {
        MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_VALIDATION_NOCATEGORYSPECIFIED"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
        return;
      }

      // Setting DialogResult alone ends a modal dialog. Close is also called so the form closes
      // when it is not shown modally.
      DialogResult=DialogResult.OK;
      Close();
    }

    private void btnHelp_Click(object sender, System.EventArgs e)
    {
      HelpUtils.ShowHelp(this,"ReturnValue.htm");
    }
  }
}
