/*
 * Dialog that lets the user pick a container or organizational unit from a directory, shown as a
 * tree that loads one level at a time. After construction the caller runs FillADList, which
 * searches directly under the naming context of the current computer and credentials and adds a
 * top node with the matches beneath it. Each child gets a placeholder child so it looks
 * expandable. Expanding a node swaps the placeholder for a one-level search under that node's
 * LdapObject. The Server button replaces the computer and credentials through frmLDAPCredentials
 * and rebuilds the tree, and SelectedDirectoryEntry hands back the entry behind the chosen node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.DirectoryServices;
using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Admin.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Dialog for browsing the directory and selecting an LDAP root.
	/// </summary>
	public class frmBrowseForLDAPRoot : Form
	{
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelClientBottom;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
		private Xceed.Editors.WinPanel panelServer;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinButton btnServer;

		/// <summary>
		/// When null, UseDefaultComputer is true and node paths are bare distinguished names;
		/// otherwise they are prefixed with this computer's name.
		/// </summary>
		private IComputer		 _computer;
		private ILdapCredentials _credentials;

		/// <summary>
		/// Only sets up state and localized texts; the tree stays empty until FillADList is called.
		/// showServer decides whether the Server button panel is visible.
		/// </summary>
		public frmBrowseForLDAPRoot(IComputer computer, ILdapCredentials credentials, bool showServer)
		{
			InitializeComponent();

			_computer = computer;
			_credentials = credentials;
			
			panelServer.Visible			= showServer;

			this.Text					= ResourceUtils.GetString("FRMBROWSEFORADROOT_CAPTION");
			
			lblTitle.Text				= ResourceUtils.GetString("FRMBROWSEFORADROOT_TITLE");
			lblTitleDesc.Text			= ResourceUtils.GetString("FRMBROWSEFORADROOT_TITLEDESC");

			btnServer.Text				= ResourceUtils.GetString("BTN_SERVER");
			btnOK.Text					= ResourceUtils.GetString("BTN_OK");
			btnCancel.Text				= ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text				= ResourceUtils.GetString("BTN_HELP");
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}	

		/// <summary>
		/// Returns null when nothing is selected, otherwise the DirectoryEntry of the selected
		/// node's LdapObject tag.
		/// </summary>
		public DirectoryEntry SelectedDirectoryEntry
		{
			get 
			{
				if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag != null)
					return (treeviewItems.SelectedItem.Tag as ILdapObject).GetDirectoryEntry(); 
				else
					return null;
			}
		}

		public bool UseDefaultComputer
		{
			get {return (_computer == null);}
		}

		public IComputer Computer
		{
			get {return _computer;}
		}

		public ILdapCredentials Credentials
		{
			get {return _credentials;}
		}
	
		/// <summary>
		/// A null root makes the private overload start from the naming context of the current
		/// computer and credentials.
		/// </summary>
		public void FillADList()
		{
			FillADList(null, null);
		}

		/// <summary>
		/// Runs a one-level search under root and adds each matching container or OU under
		/// parentnode. On the first call parentnode is null and the top node is created here.
		/// Errors are reported in a message box rather than thrown.
		/// </summary>
		private void FillADList(ILdapObject root, Xceed.SmartUI.Controls.TreeView.Node parentnode)
		{
			try
			{
				try
				{
					treeviewItems.SuspendUpdate();
					// Lets pending window messages run before the directory search blocks the UI
					// thread.
					Application.DoEvents();

					if (root == null)
					{
						root = new LdapObject(
							ActiveDirectoryAccess.GetNamingContext(_computer, _credentials), 
							_credentials);
					}

					using (DirectorySearcher searcher = new DirectorySearcher(
						     root.GetDirectoryEntry(),
										"(|(objectClass=container)(objectClass=organizationalUnit))"))
					{
						// A nonzero page size turns on paged searching, so results beyond the
						// server's per-query limit still arrive.
						searcher.PageSize = 100000;
						// Only direct children are fetched; deeper levels load when their node is
						// expanded.
						searcher.SearchScope = SearchScope.OneLevel;
						searcher.PropertiesToLoad.Add("objectClass");
						searcher.PropertiesToLoad.Add("cn");
            	        searcher.PropertiesToLoad.Add("distinguishedName");
						searcher.PropertiesToLoad.Add("ou");

						Xceed.SmartUI.Controls.TreeView.Node newnode;
						using (SearchResultCollection results = searcher.FindAll())
						foreach (SearchResult result in results)
						{
							newnode = null;
							// Only the last objectClass value is compared, case-insensitively, so
							// a result whose last listed class is neither container nor
							// organizationalUnit is skipped even though the filter matched it.
							if (String.Compare("container",(string)result.Properties["objectClass"][result.Properties["objectClass"].Count - 1], true) == 0 ||
								String.Compare("organizationalUnit",(string)result.Properties["objectClass"][result.Properties["objectClass"].Count - 1], true) == 0)
							{
								// Results without a distinguishedName are skipped, because the
								// node's LdapObject is built from it.
								if (result.Properties.Contains("distinguishedName"))
								{
									// The ou value is preferred as the label; cn is used only when
									// ou is absent. With neither, newnode stays null and nothing
									// is added.
									if (result.Properties.Contains("ou"))
									{
										newnode = new Xceed.SmartUI.Controls.TreeView.Node();
										newnode.UseMnemonic = false;
										newnode.Text = result.Properties["ou"][0].ToString();
										ILdapObject ldapitem = null;
										if (_computer == null)
											ldapitem = new LdapObject(result.Properties["distinguishedName"][0].ToString(), _credentials);
										else
											ldapitem = new LdapObject(String.Format("LDAP://{0}/{1}", _computer.Name, result.Properties["distinguishedName"][0].ToString()), _credentials);
										newnode.Tag = ldapitem;
										newnode.ImageIndex = 0;
									}
									else if (result.Properties.Contains("cn"))
									{
										newnode = new Xceed.SmartUI.Controls.TreeView.Node();
										newnode.UseMnemonic = false;
										newnode.Text = result.Properties["cn"][0].ToString();
										ILdapObject ldapitem = null;
										if (_computer == null)
											ldapitem = new LdapObject(result.Properties["distinguishedName"][0].ToString(), _credentials);
										else
											ldapitem = new LdapObject(String.Format("LDAP://{0}/{1}", _computer.Name, result.Properties["distinguishedName"][0].ToString()), _credentials);
										newnode.Tag = ldapitem;
										newnode.ImageIndex = 0;
									}

									// The top node is created on the first qualifying result, so a
									// root with no qualifying children leaves the tree empty and
									// OK disabled.
									if (parentnode == null)
									{
										parentnode = new Xceed.SmartUI.Controls.TreeView.Node();
										parentnode.UseMnemonic = false;
										parentnode.Text = root.Path;
										parentnode.Tag = root;
										parentnode.ImageIndex = 0;
										parentnode.Expanded = false;
										parentnode.ExpandedChanged+=new EventHandler(newnode_ExpandedChanged);
										treeviewItems.Items.Add(parentnode);
										treeviewItems.SelectedItem = null;						
										// Expanding the top node raises ExpandedChanged, but it
										// has no placeholder yet, so no second search starts.
										parentnode.Expanded = true;
									}
									if (newnode != null)
									{
										newnode.Expanded = false;
										newnode.ExpandedChanged+=new EventHandler(newnode_ExpandedChanged);
										// The placeholder makes the node expandable; its real
										// children are fetched on first expansion.
										CreateDummyNode(newnode);
										parentnode.Items.Add(newnode);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// The error is always shown. A failed expansion that added no children gets
					// its placeholder back, so expanding the node again retries.
					if (parentnode != null && parentnode.Items.Count == 0)
						CreateDummyNode(parentnode);
					MessageBox.Show(this, ResourceUtils.GetString("FRMBROWSEFORADROOT_ERR_READADDIRECTORY", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				// Runs on success and failure alike, so drawing always resumes and OK reflects
				// whether anything is selected.
				treeviewItems.ResumeUpdate();
				Application.DoEvents();
				btnOK.Enabled = ((treeviewItems.Items.Count > 0) && treeviewItems.SelectedItem != null);
			}
		}

		/// <summary>
		/// The marker string in Tag is how HasDummyNode and RemoveDummyNode recognise the
		/// placeholder.
		/// </summary>
		private void CreateDummyNode(Xceed.SmartUI.Controls.TreeView.Node parentnode)
		{
			Xceed.SmartUI.Controls.TreeView.Node dummy = new Xceed.SmartUI.Controls.TreeView.Node();
			dummy.Text = "";
			dummy.Tag = "~~REMOVE~~";
			dummy.Expanded = false;
			parentnode.Items.Add(dummy);
		}

		/// <summary>
		/// Removes only the first placeholder and stops at once, so enumeration never continues
		/// over the changed collection.
		/// </summary>
		private void RemoveDummyNode(Xceed.SmartUI.Controls.TreeView.Node parentnode)
		{
			foreach(Xceed.SmartUI.Controls.TreeView.Node childnode in parentnode.Items)
			{
				if (childnode.Tag.ToString().Equals("~~REMOVE~~"))
				{
					parentnode.Items.Remove(childnode);
					break;
				}
			}
		}

		/// <summary>
		/// A node whose children were already loaded has no placeholder, so expanding it again does
		/// not search again.
		/// </summary>
		private bool HasDummyNode(Xceed.SmartUI.Controls.TreeView.Node parentnode)
		{
			foreach(Xceed.SmartUI.Controls.TreeView.Node childnode in parentnode.Items)
			{
				if (childnode.Tag.ToString().Equals("~~REMOVE~~"))
					return true;
			}
			return false;
		}

		#region TreeView Callbacks
		/// <summary>
		/// OK
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Double-click toggles the node's expansion
		/// </summary>
		private void treeviewItems_ItemDoubleClick(object sender, Xceed.SmartUI.SmartItemEventArgs e)
		{
			(e.Item as Xceed.SmartUI.Controls.TreeView.Node).Expanded = !(e.Item as Xceed.SmartUI.Controls.TreeView.Node).Expanded;
		}

		/// <summary>
		/// Any selected item enables the OK button
		/// </summary>
		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
		{
			btnOK.Enabled = (treeviewItems.SelectedItem != null);
		}

		/// <summary>
		/// Expanding a node fills its children
		/// </summary>
		private void newnode_ExpandedChanged(object sender, System.EventArgs e)
		{
			// The placeholder is removed before the fill, so a node is searched only once unless
			// FillADList puts the placeholder back after an error that added no children.
			try
			{
				treeviewItems.SuspendUpdate();
				if ((sender as Xceed.SmartUI.Controls.TreeView.Node).Expanded && HasDummyNode(sender as Xceed.SmartUI.Controls.TreeView.Node))
				{
					RemoveDummyNode(sender as Xceed.SmartUI.Controls.TreeView.Node);
					using (new SleepCursor(this))
					{
						FillADList((ILdapObject)(sender as Xceed.SmartUI.Controls.TreeView.Node).Tag, sender as Xceed.SmartUI.Controls.TreeView.Node);
					}
				}
				treeviewItems.ResumeUpdate();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ResourceUtils.GetString("FRMBROWSEFORADROOT_ERR_READADNODE", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		#region Server Callbacks
		/// <summary>
		/// Server
		/// </summary>
		private void btnServer_Click(object sender, System.EventArgs e)
		{
			// On OK from the credentials dialog, the new computer and credentials are adopted, the
			// tree is cleared and it is rebuilt from the new naming context.
			try
			{
				using (frmLDAPCredentials frm = new frmLDAPCredentials(_computer, _credentials, true))
				{
					if (DialogResult.OK == frm.ShowDialog(this))
					{
						_computer							= frm.Computer;
						_credentials							= frm.Credentials;

						treeviewItems.Items.Clear();
						Application.DoEvents();

						using (new SleepCursor(this))
						{
							// The naming-context lookup runs before FillADList's own error
							// handling, so its failures reach the catch below and leave the tree
							// cleared.
							FillADList(new LdapObject(ActiveDirectoryAccess.GetNamingContext(_computer, _credentials), _credentials), null);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ResourceUtils.GetString("FRMADLOGIN_ERR_FILLCOMPUTERLIST", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		#region Help Callbacks
		/// <summary>
		/// Shows the help
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "SelectADRoot.htm");
		}
		#endregion

		#region Windows Generated Code
		/// <summary>
		/// Designer layout. The caption, title and button texts set here are replaced by localized
		/// strings in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBrowseForLDAPRoot));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.panelServer = new Xceed.Editors.WinPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnServer = new Xceed.Editors.WinButton();
			this.panelClientBottom = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.panelCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
			this.panelServer.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelCaption.Controls.Add(this.lblTitleDesc);
			this.panelCaption.Controls.Add(this.lblTitle);
			this.panelCaption.Controls.Add(this.pictureBox1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep2);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(492, 40);
			this.panelCaption.TabIndex = 6;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(460, 16);
			this.lblTitleDesc.TabIndex = 8;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(460, 20);
			this.lblTitle.TabIndex = 9;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 38);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panelCaption_Sep1
			// 
			this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_Sep1.Name = "panelCaption_Sep1";
			this.panelCaption_Sep1.Size = new System.Drawing.Size(492, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(492, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.treeviewItems);
			this.panelClient.Controls.Add(this.panelServer);
			this.panelClient.Controls.Add(this.panelClientBottom);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(492, 337);
			this.panelClient.TabIndex = 7;
			// 
			// treeviewItems
			// 
			this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeviewItems.ItemsImageList = this.imagelistItems;
			this.treeviewItems.Location = new System.Drawing.Point(10, 10);
			this.treeviewItems.Name = "treeviewItems";
			this.treeviewItems.Size = new System.Drawing.Size(472, 262);
			this.treeviewItems.TabIndex = 55;
			this.treeviewItems.Text = "treeviewItems";
			this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
			this.treeviewItems.ItemDoubleClick += new Xceed.SmartUI.SmartItemEventHandler(this.treeviewItems_ItemDoubleClick);
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			// 
			// panelServer
			// 
			this.panelServer.Controls.Add(this.panel1);
			this.panelServer.Controls.Add(this.btnServer);
			this.panelServer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelServer.Location = new System.Drawing.Point(10, 272);
			this.panelServer.Name = "panelServer";
			this.panelServer.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.panelServer.Size = new System.Drawing.Size(472, 26);
			this.panelServer.TabIndex = 108;
			this.panelServer.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(376, 2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(4, 24);
			this.panel1.TabIndex = 4;
			// 
			// btnServer
			// 
			this.btnServer.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnServer.Location = new System.Drawing.Point(380, 2);
			this.btnServer.Name = "btnServer";
			this.btnServer.Size = new System.Drawing.Size(92, 24);
			this.btnServer.TabIndex = 1;
			this.btnServer.Text = "BTN_SERVER";
			this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
			// 
			// panelClientBottom
			// 
			this.panelClientBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelClientBottom.Location = new System.Drawing.Point(10, 298);
			this.panelClientBottom.Name = "panelClientBottom";
			this.panelClientBottom.Size = new System.Drawing.Size(472, 10);
			this.panelClientBottom.TabIndex = 53;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 308);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(472, 29);
			this.panelButtons.TabIndex = 100;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(284, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(376, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(380, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// btnHelp
			// 
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(0, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 24);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(472, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(472, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// frmBrowseForLDAPRoot
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(492, 392);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 400);
			this.Name = "frmBrowseForLDAPRoot";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_UTILS_FRMBROWSEFORADROOT_CAPTION";
			this.panelCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
			this.panelServer.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
