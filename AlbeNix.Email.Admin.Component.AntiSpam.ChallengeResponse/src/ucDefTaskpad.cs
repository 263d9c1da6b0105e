/*
 * Task pad control for the challenge/response anti-spam settings. It lets the user choose whether
 * a challenge goes to every sender not in the whitelist or only when an action asks for it, edit
 * the link sent to senders, and open the challenge template editor. UpdateInformation loads the
 * global setting PPE_AS_CR, creating it with defaults if it is absent. It then makes sure the
 * setting points to an existing monitoring folder, asking the user to pick one when it does not,
 * and ensures a challenge/response template exists. The radio buttons and the link box each reload
 * the setting, change one field and write it back at once, while the shared Loading flag keeps the
 * programmatic control updates in UpdateInformation from being saved. Toolbar and context menu
 * items live on hidden bars and are handed to the host through UpdateToolbar and
 * UpdateContextMenu.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using QuariTo.Common;
using QuariTo.AlbeNix.Email;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.UI;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	#region ucDefTaskpad
	/// <summary>
	/// Layout and default texts come from InitializeComponent; the constructor then overwrites the
	/// designer Text of each caption it sets with a resource string.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		#region Constructor/Destructor
		/// <summary>
		/// StatusbarEventHandler is stored in StatusBarEvent after the saved control size is
		/// applied. Any failure during setup is shown in an exception dialog rather than thrown, so
		/// construction always returns.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler) : base()
		{
			try
			{
				//
				// This call is required by the Windows.Forms Designer.
				//
				InitializeComponent();

				// *** Aply translations as the current language ***
				FontUtils.UpdateFont(this);
				// Paired with SaveControlSize in Dispose; it is called after InitializeComponent
				// so the controls it touches already exist.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				StatusBarEvent = StatusbarEventHandler;
				lblCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_LBLCAPTION");
				lblDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_LBLDESC");
				lblGroupCR.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_GROUPCR");
				radioCRAll.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_RADIOCRALL");
				radioCROnly.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_RADIOCRONLY");
				lblLink.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_LBLLINK");
				linkTemplate.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_LINKTEMPLATE");
				contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Layout is saved only on explicit disposal and before base.Dispose, while the
				// child controls still exist.
				if (disposing)
				{
					// Save layout
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}
		#endregion

		#region Public Mebers
		/// <summary>
		/// Leaving and ClearInformation are empty overrides: the pad holds no pending edits, since
		/// each change is saved when it happens.
		/// </summary>
		public override void Leaving()
		{
		}
		public override void ClearInformation()
		{
		}
		/// <summary>
		/// Only folder owners see the folder properties tool and its separator; the click handler
		/// checks Permissions.Owner again, so hiding the tool is not the only gate.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				toolFolderProperties.Visible = Permissions.Owner;
				toolSep1.Visible = Permissions.Owner;
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}
		/// <summary>
		/// Copies each item of the hidden smartToolBar1 onto the host toolbar. Unlike
		/// UpdateContextMenu, the target is not cleared, so whatever the host already holds stays
		/// before these items.
		/// </summary>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				for (int Index = 0; Index < smartToolBar1.Items.Count; Index ++)
				{
					toolbar.Items.Add(smartToolBar1.Items[Index]);
				}
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}
		/// <summary>
		/// Clears the host menu, then copies the children of the hidden contextMenuParent item, so
		/// the menu shows exactly this pad's entries.
		/// </summary>
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				contextMenu.Items.Clear();
				for (int Index = 0; Index < contextMenuParent.Items.Count; Index ++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[Index]);
				}
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}
        /// <summary>
        /// Order matters: the setting is loaded or created first, then its monitoring folder is
        /// validated or chosen, and only then are the controls enabled. Loading stays true
        /// throughout, so setting Checked below does not make radioCRAll_CheckedChanged save.
        /// </summary>
        public override void UpdateInformation()
        {
            try
            {
                #region Begin
                Loading = true;
                #endregion

                #region Load Challenge/Response Settings
                using (TableSettings configSetting = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    ISetting config = configSetting.GetSettingByName("PPE_AS_CR");
                    if (config == null)
                    {
                        // Creates a global version-1 setting with challenge-all off and no
                        // monitoring folder. The link host is the external IP when the
                        // installation's computer name equals the configured local computer name;
                        // otherwise it is that computer name. The host is placed in an http link
                        // under the AlbeNixEmailCR path.
                        config = configSetting.UpdateSetting(Installation.User, SettingTypeEnum.Global, "PPE_AS_CR", SettingVersionEnum.Version1, new ChallengeResponse(false, null,
                            new Uri(String.Format("http://{0}/AlbeNixEmailCR/",
                            Installation.Computer.Name.Equals(QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.LocalComputerName) ? IpUtils.GetExternalIp().ToString() : Installation.Computer.Name))));
                    }

                    // A stored folder id that no longer resolves in TableMonitoringFolder is
                    // cleared in memory, which sends control into the selection branch below. The
                    // cleared value is saved only if the user then picks a folder.
                    int? monitoringFolderId = (config.Data as IChallengeResponse).MonitoringFolderId;
                    if (monitoringFolderId != null)
                    {
                        using (TableMonitoringFolder monFolderTable = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            if (monFolderTable.GetMonitoringFolderByID((config.Data as IChallengeResponse).MonitoringFolderId.Value) == null)
                            {
                                (config.Data as IChallengeResponse).MonitoringFolderId = null;
                            }
                        }
                    }

                    if ((config.Data as IChallengeResponse).MonitoringFolderId == null)
                    {
                        // The folder picker needs the Monitoring Folders component's parent
                        // folder; without that component the load ends in the exception dialog.
                        IAlbeNixEmailComponent component = Installation.GetComponent("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll");
                        if (component == null)
                        {
                            throw new Exception("Monitoring folders component not found");
                        }
                        using (frmMoveToMonitoringFolder frmMonitoringFolder = new frmMoveToMonitoringFolder(Installation, component.ParentFolder, false))
                        {
                            // Cancelling the picker leaves the stored setting unchanged, disables
                            // every input, selects the only-when-specified option and returns
                            // early. Loading stays true on this path, so the radio handler ignores
                            // events until a later load completes.
                            if (frmMonitoringFolder.ShowDialog(FindForm()) != DialogResult.OK)
                            {
                                radioCRAll.Enabled = false;
                                radioCROnly.Enabled = false;
                                radioCROnly.Checked = true;
                                btnTemplate.Enabled = false;
                                linkTemplate.Enabled = false;
                                txtLink.Enabled = false;

                                return;
                            }
                            (config.Data as IChallengeResponse).MonitoringFolderId = frmMonitoringFolder.DestinationFolder.Id;

                            // Persists the chosen folder at once and keeps the returned setting
                            // for filling the controls below.
                            config = configSetting.UpdateSetting(Installation.User, config.Type, config.Name, config.Version, config.Data);
                        }
                    }

                    if ((config.Data as IChallengeResponse).ChallengeAllMessages)
                    {
                        radioCRAll.Checked = true;
                    }
                    else
                    {
                        radioCROnly.Checked = true;
                    }

                    // An absent link shows as an empty box.
                    txtLink.Text = ((config.Data as IChallengeResponse).Link != null) ? (config.Data as IChallengeResponse).Link.ToString() : "";
                }
                #endregion

                #region Load Challenge/Response Template
                // When no challenge/response template exists, an empty external plain-text
                // template is created in the current Folder so that btnTemplate_Click can find one
                // later; the returned template is not used further here.
                using (TableTemplate templateTable = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    ITemplate template = templateTable.GetTemplateByType(PredefinedTemplateTypeEnum.ChallengeResponse);
                    if (template == null)
                    {
                        template = templateTable.AddTemplate(Installation.User, Folder, PredefinedTemplateTypeEnum.ChallengeResponse.ToString(), "", TemplateTypeEnum.External,
                            PredefinedTemplateTypeEnum.ChallengeResponse, null, TemplateFormatEnum.PlainText, Encoding.Default, Encoding.Default,
                            Encoding.Default, Encoding.Default, "", "", "", "", new AttachmentNameList(""));
                    }
                }
                #endregion

                radioCRAll.Enabled = true;
                radioCROnly.Enabled = true;
                radioCROnly.Enabled = true;
                btnTemplate.Enabled = true;
                linkTemplate.Enabled = true;
                txtLink.Enabled = true;

                #region End
                // Clears the status bar with empty text and a zero value once loading succeeds.
                UpdateStatusbar("", "", 0);
                Loading = false;
                #endregion
            }
            catch (Exception Ex)
            {
                // Loading is reset on failure so later user edits are saved again.
                Loading = false;
                frmException EventForm = new frmException(Ex);
                EventForm.ShowDialog();
            }
        }
		#endregion

		#region Private Members
		/// <summary>
		/// Shared by the toolbar tool and the context menu item; the owner check is repeated here
		/// because UpdateSecurity hides only the tool, not the menu entry.
		/// </summary>
		private void contextMenuFolderProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Owner) Folder.FolderProperties(FindForm(), false);
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}
		/// <summary>
		/// Both radio buttons are wired to this handler, so one switch can raise it twice. Each
		/// call reloads the setting and stores radioCRAll.Checked, so the saved flag depends on
		/// that button alone. A missing setting throws out of the event, since there is no
		/// try/catch here.
		/// </summary>
		private void radioCRAll_CheckedChanged(object sender, EventArgs e)
		{
			if (Loading) return;
			#region Save Challenge/Response Settings
			using (TableSettings configSetting = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				ISetting config = configSetting.GetSettingByName("PPE_AS_CR");
				if (config == null)
				{
					throw new Exception("Challenge/Response settings not found");
				}
				(config.Data as IChallengeResponse).ChallengeAllMessages = radioCRAll.Checked;
				configSetting.UpdateSetting(Installation.User, config.Type, config.Name, config.Version, config.Data);
			}
			#endregion
		}
        /// <summary>
        /// Forwards to btnTemplate_Click so the link and the button open the same editor.
        /// </summary>
        private void linkTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            btnTemplate_Click(sender, new EventArgs());
        }
		/// <summary>
		/// Loading doubles as a reentrancy guard: while the editor is open, a second click returns
		/// at once. The template must already exist, which UpdateInformation ensures, and the
		/// setting is only checked for presence, not changed.
		/// </summary>
		private void btnTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				if (Loading) return;
				Loading = true;

				using (TableTemplate templateTable = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Get challenge/response template
					ITemplate template = templateTable.GetTemplateByType(PredefinedTemplateTypeEnum.ChallengeResponse);
					if (template == null)
					{
						throw new Exception("Challenge/Response template not found.");
					}
							
					using (TableSettings configSetting = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting config = configSetting.GetSettingByName("PPE_AS_CR");
						if (config == null)
						{
							throw new Exception("Challenge/Response settings not found");
						}

						// Edit template
						IAlbeNixEmailComponent component = Installation.GetComponent("AlbeNix.Email.Admin.Component.Templates.dll");
						if (component == null)
						{
							throw new Exception("Templates component not found");
						}
						// Opens the property pages that the Templates component supplies for the
						// challenge/response template type, with resource strings for the caption,
						// title and description.
						Folder.ItemProperties(FindForm(), component.GetPropertyPages(PredefinedTemplateTypeEnum.ChallengeResponse),
							template, ResourceUtils.GetString ("PP4_ANTISPAM_COMPONENT_CHALLENGERESPONSE_PROPERTIES_TEMPLATE_CAPTION"),
							ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_CHALLENGERESPONSE_PROPERTIES_TEMPLATE_TITLE"),
							ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_CHALLENGERESPONSE_PROPERTIES_TEMPLATE_TITLEDESC"), "", "", false);
						// Brings the hosting form back to the front once ItemProperties returns.
						FindForm().BringToFront();
					}
				}
				Loading = false;
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}
		/// <summary>
		/// Validation both checks and saves: a trailing slash is appended, the text must parse as
		/// an absolute Uri, then the Link field is written and the box shows the parsed form.
		/// Example: "abc" becomes "abc/", which new Uri rejects as relative, so the error message
		/// is built from "abc/" and e.Cancel keeps focus in the box.
		/// </summary>
		private void txtLink_Validating(object sender, CancelEventArgs e)
		{
			try
			{
                #region Checks
                String text = txtLink.Text;
                // This inner catch takes every exception from parsing and saving alike, including
                // a missing setting, and reports it as an invalid link.
                try
                {
                    if (!text.EndsWith("/")) text += "/";
                    Uri value = new Uri(text);
                #endregion

                    #region Save Challenge/Response Settings
                    using (TableSettings configSetting = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        ISetting config = configSetting.GetSettingByName("PPE_AS_CR");
                        if (config == null)
                        {
                            throw new Exception("Challenge/Response settings not found");
                        }
                        (config.Data as IChallengeResponse).Link = value;
                        configSetting.UpdateSetting(Installation.User, config.Type, config.Name, config.Version, config.Data);
                    }

                    // Writing back the Uri's string form shows the link as parsed, including any
                    // added trailing slash.
                    txtLink.Text = value.ToString();
                    #endregion
                }
                catch
                {
                    MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_VALIDATION_INVALID_LINK", text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
			}
			catch (Exception Ex)
			{
				frmException EventForm = new frmException(Ex);
				EventForm.ShowDialog();
			}
		}
		#endregion

		#region Component Designer generated code
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// smartToolBar1 and contextMenuBar are never shown; their items are lent to the host
		/// toolbar and menu by UpdateToolbar and UpdateContextMenu.
		/// </summary>
		private SmartToolBar smartToolBar1;
		private Tool toolFolderProperties;
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
		private SeparatorTool toolSep1;
        private Xceed.Editors.WinPanel winPanel18;
        private Xceed.Editors.WinPanel winPanel19;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panelLeft2;
        private Xceed.Editors.WinPanel panelGroupCR;
        private System.Windows.Forms.Label lblGroupCR;
        private System.Windows.Forms.Panel panelTopLine;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.RadioButton radioCROnly;
        private System.Windows.Forms.RadioButton radioCRAll;
        private System.Windows.Forms.Label lblLink;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel13;
        private Xceed.Editors.WinPanel panelTemplate;
        private System.Windows.Forms.LinkLabel linkTemplate;
        private Xceed.Editors.WinButton btnTemplate;
        private System.Windows.Forms.Panel panel2;
        private Xceed.Editors.WinTextBox txtLink;
		/// <summary>
		/// Top-docked panels stack the caption, the description and the challenge/response group.
		/// Inside the group, winPanel19 stacks the radios, the template row, the link label and the
		/// link box. Both radios share one CheckedChanged handler, and the link label and button
		/// both lead to the template editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.panelGroupCR = new Xceed.Editors.WinPanel();
            this.winPanel18 = new Xceed.Editors.WinPanel();
            this.winPanel19 = new Xceed.Editors.WinPanel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.txtLink = new Xceed.Editors.WinTextBox();
            this.lblLink = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelTemplate = new Xceed.Editors.WinPanel();
            this.linkTemplate = new System.Windows.Forms.LinkLabel();
            this.btnTemplate = new Xceed.Editors.WinButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioCRAll = new System.Windows.Forms.RadioButton();
            this.radioCROnly = new System.Windows.Forms.RadioButton();
            this.lblGroupCR = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelTopLine = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panelGroupCR.SuspendLayout();
            this.winPanel18.SuspendLayout();
            this.winPanel19.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLink)).BeginInit();
            this.panelTemplate.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panelTopLine.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 50);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(648, 40);
            this.panelTop.TabIndex = 26;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(608, 40);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "PP30_FILTERS_TASKLIST_LBLCAPTION";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(40, 40);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolFolderProperties});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(648, 26);
            this.smartToolBar1.TabIndex = 50;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.Visible = false;
            // 
            // toolFolderProperties
            // 
            this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
            this.toolFolderProperties.Name = "toolFolderProperties";
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBar.TabIndex = 62;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuFolderProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuFolderProperties
            // 
            this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
            this.contextMenuFolderProperties.Name = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // toolSep1
            // 
            this.toolSep1.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolSep1.Name = "toolSep1";
            // 
            // panelGroupCR
            // 
            this.panelGroupCR.Controls.Add(this.winPanel18);
            this.panelGroupCR.Controls.Add(this.panel9);
            this.panelGroupCR.Controls.Add(this.pictureBox4);
            this.panelGroupCR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupCR.Location = new System.Drawing.Point(8, 142);
            this.panelGroupCR.Name = "panelGroupCR";
            this.panelGroupCR.Padding = new System.Windows.Forms.Padding(5);
            this.panelGroupCR.Size = new System.Drawing.Size(632, 153);
            this.panelGroupCR.TabIndex = 102;
            // 
            // winPanel18
            // 
            this.winPanel18.Controls.Add(this.winPanel19);
            this.winPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel18.Location = new System.Drawing.Point(5, 12);
            this.winPanel18.Name = "winPanel18";
            this.winPanel18.Size = new System.Drawing.Size(622, 136);
            this.winPanel18.TabIndex = 88;
            this.winPanel18.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // winPanel19
            // 
            this.winPanel19.Controls.Add(this.panel13);
            this.winPanel19.Controls.Add(this.lblLink);
            this.winPanel19.Controls.Add(this.panel1);
            this.winPanel19.Controls.Add(this.panelTemplate);
            this.winPanel19.Controls.Add(this.panel2);
            this.winPanel19.Controls.Add(this.lblGroupCR);
            this.winPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel19.Location = new System.Drawing.Point(0, 0);
            this.winPanel19.Name = "winPanel19";
            this.winPanel19.Size = new System.Drawing.Size(622, 136);
            this.winPanel19.TabIndex = 88;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.txtLink);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 106);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(622, 21);
            this.panel13.TabIndex = 3;
            // 
            // txtLink
            // 
            this.txtLink.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtLink.DropDownButton = null;
            this.txtLink.Location = new System.Drawing.Point(0, 0);
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new System.Drawing.Size(336, 21);
            this.txtLink.TabIndex = 0;
            this.txtLink.TextBoxArea.Name = "";
            this.txtLink.TextBoxArea.SelectOnFocus = true;
            this.txtLink.TextBoxArea.TabIndex = 0;
            this.txtLink.Validating += new System.ComponentModel.CancelEventHandler(this.txtLink_Validating);
            // 
            // lblLink
            // 
            this.lblLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLink.Location = new System.Drawing.Point(0, 90);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(622, 16);
            this.lblLink.TabIndex = 4;
            this.lblLink.Text = "challenge/response link:";
            this.lblLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 86);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(622, 4);
            this.panel1.TabIndex = 5;
            // 
            // panelTemplate
            // 
            this.panelTemplate.Controls.Add(this.linkTemplate);
            this.panelTemplate.Controls.Add(this.btnTemplate);
            this.panelTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTemplate.Location = new System.Drawing.Point(0, 60);
            this.panelTemplate.Name = "panelTemplate";
            this.panelTemplate.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.panelTemplate.Size = new System.Drawing.Size(622, 26);
            this.panelTemplate.TabIndex = 2;
            // 
            // linkTemplate
            // 
            this.linkTemplate.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkTemplate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkTemplate.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkTemplate.Location = new System.Drawing.Point(30, 2);
            this.linkTemplate.Name = "linkTemplate";
            this.linkTemplate.Size = new System.Drawing.Size(590, 22);
            this.linkTemplate.TabIndex = 94;
            this.linkTemplate.TabStop = true;
            this.linkTemplate.Text = "configure actions";
            this.linkTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkTemplate.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTemplate_LinkClicked);
            // 
            // btnTemplate
            // 
            this.btnTemplate.CanSelect = false;
            this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnTemplate.Image")));
            this.btnTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTemplate.Location = new System.Drawing.Point(0, 2);
            this.btnTemplate.Margins = new Xceed.Editors.Margins(7, 0, 1, 0);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(30, 22);
            this.btnTemplate.TabIndex = 6;
            this.btnTemplate.TabStop = false;
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioCRAll);
            this.panel2.Controls.Add(this.radioCROnly);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(622, 44);
            this.panel2.TabIndex = 6;
            // 
            // radioCRAll
            // 
            this.radioCRAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCRAll.Location = new System.Drawing.Point(0, 0);
            this.radioCRAll.Name = "radioCRAll";
            this.radioCRAll.Size = new System.Drawing.Size(475, 18);
            this.radioCRAll.TabIndex = 0;
            this.radioCRAll.Text = "send challenge/response request to all email addresses not in whitelist";
            this.radioCRAll.CheckedChanged += new System.EventHandler(this.radioCRAll_CheckedChanged);
            // 
            // radioCROnly
            // 
            this.radioCROnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCROnly.Location = new System.Drawing.Point(0, 22);
            this.radioCROnly.Name = "radioCROnly";
            this.radioCROnly.Size = new System.Drawing.Size(475, 18);
            this.radioCROnly.TabIndex = 1;
            this.radioCROnly.Text = "only send challenge/response request when specified in action";
            this.radioCROnly.CheckedChanged += new System.EventHandler(this.radioCRAll_CheckedChanged);
            // 
            // lblGroupCR
            // 
            this.lblGroupCR.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGroupCR.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupCR.Location = new System.Drawing.Point(0, 0);
            this.lblGroupCR.Name = "lblGroupCR";
            this.lblGroupCR.Size = new System.Drawing.Size(622, 16);
            this.lblGroupCR.TabIndex = 0;
            this.lblGroupCR.Text = "challenge/response";
            this.lblGroupCR.UseMnemonic = false;
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(5, 7);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(622, 5);
            this.panel9.TabIndex = 90;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(5, 5);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(622, 2);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 89;
            this.pictureBox4.TabStop = false;
            // 
            // panel15
            // 
            this.panel15.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel15.Location = new System.Drawing.Point(640, 90);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(8, 410);
            this.panel15.TabIndex = 104;
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 90);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 410);
            this.panelLeft2.TabIndex = 103;
            // 
            // panelTopLine
            // 
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Location = new System.Drawing.Point(8, 90);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
            this.panelTopLine.Size = new System.Drawing.Size(632, 52);
            this.panelTopLine.TabIndex = 105;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(622, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelGroupCR);
            this.Controls.Add(this.panelTopLine);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(648, 500);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panelGroupCR.ResumeLayout(false);
            this.panelGroupCR.PerformLayout();
            this.winPanel18.ResumeLayout(false);
            this.winPanel19.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLink)).EndInit();
            this.panelTemplate.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
