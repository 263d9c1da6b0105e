/*
 * Editor control for the run-application action that maps a pipe-delimited data string to an
 * application path box, an optional template picked from a list, and a save-and-reload check box,
 * and back again. Each property starts with a one-letter tag: A followed by the path, P followed
 * by a template id, and S alone for the check box. SetData must run before the template button is
 * used, because it stores the component that the lookup and the picker depend on. TranslateData
 * rewrites template ids in a stored string through a mapping table and does not touch the
 * controls. Most methods catch exceptions and show them in frmException instead of passing them
 * on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public partial class ucActRunApplication : ucBaseRuleDialog
    {
        private IAction _action;
        /// <summary>
        /// Assigned only by SetData; the template lookup in SetData and the template picker read
        /// it.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        public ucActRunApplication(IAction action)
        {
            try
            {
                InitializeComponent();

                //translations
                FontUtils.UpdateFont(this);
                // Paired with SaveControlSize in Dispose, both keyed by the executing assembly.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                _action = action;

                //translation
                lblApp.Text = ResourceUtils.GetString("PP4_RULES_FRMRUNAPPLICATION_LBLAPPLICATION");
                btnApp.Text = ResourceUtils.GetString("BTN_BROWSE");

                lblTag.Text = ResourceUtils.GetString("PP4_RULES_FRMRUNAPPLICATION_LBLPARAMETERS");
                btnTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");

                chkSaveAndReload.Text = ResourceUtils.GetString("PP4_RULES_FRMRUNAPPLICATION_CHKSAVEANDRELOAD");
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Runs only on explicit disposal, matching LoadControlSize in the constructor.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        #region RuleDialog implementation
        public override Image CaptionImage
        {
            get
            {
                //this image is exclusivly used for the rule itself
                return picCaption.Image;
            }
        }
        public override Image CategoryImage
        {
            get
            {
                //this image is exclusivly used for the category
                return picCategory.Image;
            }
        }
        /// <summary>
        /// Fixed at 450 by 240, larger than the designer size of 368 by 152.
        /// </summary>
        public override Size MinimumSize
        {
            get
            {
                return new Size(450, 240);
            }
        }

        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            try
            {
                _component = component;

                // Controls are cleared first so that properties missing from Data keep their
                // defaults instead of values left over from an earlier SetData call on this cached
                // dialog.
                txtApp.Text = "";
                txtTemplate.Tag = null;
                txtTemplate.Text = "";

                chkSaveAndReload.Checked = false;

                //this code is only for local app-servers
                btnApp.Visible = (_component.Installation.Computer as IAlbeNixEmailComputer).IsLocal;

                if (Data.Length > 0)
                {
                    // Example: "Anotify.exe|P7|S" splits into "Anotify.exe", "P7" and "S", which
                    // set the path, template 7 and the check box. Empty pieces and unknown tags
                    // are skipped.
                    string[] properties = Data.Split("|".ToCharArray());

                    foreach (string property in properties)
                    {
                        if (property.Length > 0)
                        {
                            switch (property.Substring(0, 1))
                            {
                                case "A":
                                    txtApp.Text = property.Substring(1);
                                    break;
                                case "P":
                                    // Looks up the template by id in the configuration. If
                                    // GetTemplateByID returns null, the field stays empty and
                                    // GetData will leave out the P part.
                                    using (TableTemplate tt = new TableTemplate(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                                    {
                                        ITemplate template = tt.GetTemplateByID(Convert.ToInt32(property.Substring(1)));

                                        if (template != null)
                                        {
                                            txtTemplate.Text = template.Name;
                                            txtTemplate.Tag = template;
                                        }
                                    }
                                    break;
                                case "S":
                                    chkSaveAndReload.Checked = true;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        /// <summary>
        /// Always writes an A part, even for an empty path, then appends P and S only when they are
        /// set. Description is just the path. A template with Id 7 and the box checked gives
        /// "Anotify.exe|P7|S".
        /// </summary>
        public override void GetData(out string Data, out string Description)
        {
            Data = "";
            Description = "";

            try
            {
                Data = "A" + txtApp.Text;

                Description = txtApp.Text;

                if (txtTemplate.Tag != null)
                    Data += "|P" + (txtTemplate.Tag as ITemplate).Id.ToString();

                if (chkSaveAndReload.Checked)
                    Data += "|S";
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        public override bool ValidateSelection(bool ShowMessage)
        {
            try
            {
                // The application path is the only required input; the template and check box are
                // optional.
                if (txtApp.Text.Length == 0)
                {
                    if (ShowMessage)
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRUNAPPLICATION_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

            return true;
        }
        /// <summary>
        /// Rebuilds OldData piece by piece, dropping empty pieces and rejoining the rest with |.
        /// Only a P piece whose numeric id is positive and present in TranslateIDs["PP4_TEMPLATES"]
        /// is rewritten; every other piece is copied unchanged. With the mapping 7→12,
        /// "Anotify.exe|P7|S" becomes "Anotify.exe|P12|S".
        /// </summary>
        public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
        {
            NewData = "";

            string TableTemplates = "PP4_TEMPLATES";

            string[] properties = OldData.Split("|".ToCharArray());

            int tmpInt;
            foreach (string property in properties)
            {
                if (property.Length == 0)
                    continue;

                tmpInt = 0;

                // Substring(1) is parsed for every piece, so an A path made only of digits also
                // parses. It still goes to the copy branch because it does not start with P.
                if (int.TryParse(property.Substring(1), out tmpInt))
                {
                    if (property.StartsWith("P") && (tmpInt > 0))
                    {
                        if (TranslateIDs[TableTemplates].ContainsKey(tmpInt))
                        {
                            if (NewData.Length > 0)
                                NewData += "|";

                            NewData += property.Substring(0, 1) + TranslateIDs[TableTemplates][tmpInt].ToString();
                        }
                        else
                        {
                            if (NewData.Length > 0)
                                NewData += "|";

                            NewData += property;
                        }
                    }
                    else
                    {
                        if (NewData.Length > 0)
                            NewData += "|";

                        NewData += property;
                    }
                }
                else
                {
                    if (NewData.Length > 0)
                        NewData += "|";

                    NewData += property;
                }
            }

            return true;
        }
        #endregion

        private void ucActPriMove_Resize(object sender, EventArgs e)
        {
            try
            {
                // The top spacer grows with the control's height: at the designer height of 152 it
                // is 26 pixels, and at the 240 minimum it is 70.
                panelOptionsTop.Height = (Height / 2) - 50;
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        private void btnApp_Click(object sender, System.EventArgs e)
        {
            // CheckFileExists limits the choice to an existing file, and the chosen full path
            // replaces the text box content. SetData hides this button when the installation's
            // computer is not local.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = ResourceUtils.GetString("PP4_RULES_FRMRUNAPPLICATION_SELECTAPP_CAPTION");
            dialog.Filter = ResourceUtils.GetString("PP4_RULES_FRMRUNAPPLICATION_SELECTAPP_FILTER");
            dialog.CheckFileExists = true;
            dialog.Multiselect = false;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                txtApp.Text = dialog.FileName;
            }
        }

        private void btnTemplate_Click(object sender, System.EventArgs e)
        {
            // Offers notification templates with the current one preselected. On OK the name is
            // shown and the ITemplate object is kept in Tag, which GetData reads for the id;
            // Cancel leaves both unchanged.
            using (frmSelectTemplate frmSelectTemplate = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Notification))
            {
                frmSelectTemplate.FillList(null, (txtTemplate.Tag as ITemplate));

                if (frmSelectTemplate.ShowDialog(this) == DialogResult.OK)
                {
                    txtTemplate.Text = frmSelectTemplate.SelectedTemplate.Name;
                    txtTemplate.Tag = frmSelectTemplate.SelectedTemplate;
                }
            }
        }
    }
}
