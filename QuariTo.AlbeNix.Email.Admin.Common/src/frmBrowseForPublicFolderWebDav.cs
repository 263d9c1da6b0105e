/*
 * Shows a dialog that lists the folders of a mailbox, or of the public folder tree, by sending
 * WebDAV SEARCH requests, and lets the user pick one. FillList stores the server options and
 * credentials in fields and passes the root URI to CreateMailBoxFolders. That method adds a node
 * for each folder in the response and calls itself with the folder's href, so the tree is filled
 * depth first. Each folder node keeps its href in Tag. The selection handler enables OK only for
 * such nodes, and the caller then reads Path for the href or DisplayPath for a name path.
 * CertPolicy is installed for the whole process on every request.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Net;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.Editors;
using Xceed.SmartUI.Controls;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Exchange.Sisa;
using System.Security.Cryptography.X509Certificates; 

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmBrowseForPublicFolderWebDav : System.Windows.Forms.Form
	{
		#region Declarations
		private System.Windows.Forms.Panel panelClient;
		private System.ComponentModel.IContainer components;
		private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Editors.WinTextBox txtSelPath;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// FillList sets these fields. The recursive folder requests, the root node's label and
		/// DisplayPath read them, so they must match the tree currently shown.
		/// </summary>
		private bool PublicFolders = false;
		private bool UseNTLM = false;
		private string UserName = "";
		private string Password = "";
		private string Domain = "";
		private string MailboxName = "";
		#endregion
		#region Constructor
		public frmBrowseForPublicFolderWebDav(IAlbeNixEmailInstallation installation, string username, string password)
		{
			// This must run before the localization below, because InitializeComponent writes
			// placeholder texts that those lines then replace.
			InitializeComponent();

			// Apply Fonts
			Resources.FontUtils.UpdateFont(this);

			// FillList overwrites these credentials with its own arguments before any request is
			// sent.
			_installation = installation;
			UserName = username;
			Password = password;
			
			// Localize form controls
			Text = ResourceUtils.GetString("FRMBROWSEFORPUBLICFOLDER_CAPTION");
			this.lblTitle.Text = ResourceUtils.GetString("FRMBROWSEFORPUBLICFOLDER_LBLTITLE");
			this.lblTitleDesc.Text = ResourceUtils.GetString("FRMBROWSEFORPUBLICFOLDER_LBLTITLEDESC");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
		}

		#endregion
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the tree view and the image list, which InitializeComponent
				// creates with this container.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Properties
		/// <summary>
		/// Each call adds a new root node, and the result is false when the first request fails.
		/// </summary>
		public bool FillList(string szServer, string szDomain, string szUserName, string szPassword, string szMailboxName, bool ShowPublicFolders, bool UseSSL, bool UseNTLM, out string ErrorMessage)
		{
			ErrorMessage = "";
			// These fields must be set before the first request, because the recursive calls for
			// subfolders read the credentials from the fields rather than from the arguments.
			UserName = szUserName;
			Password = szPassword;
			Domain = szDomain;
			MailboxName = szMailboxName;
			this.PublicFolders = ShowPublicFolders;
			// The parameter has the same name as the field, so this. is needed to reach the field.
			this.UseNTLM = UseNTLM;
			string strMailboxURIHTTP = "";
			string strMailboxURIHTTPS = "";
			if (ShowPublicFolders)
			{
				strMailboxURIHTTP = "http://" + szServer + "/Public";
				strMailboxURIHTTPS = "https://" + szServer + "/Public";
			}
			else
			{
				strMailboxURIHTTP = "http://" + szServer + "/Exchange/" + szMailboxName + "/";
				strMailboxURIHTTPS = "https://" + szServer + "/Exchange/" + szMailboxName + "/";
			}
		
			
			if (UseSSL)
			{
				return CreateMailBoxFolders(szServer, strMailboxURIHTTPS, szUserName, szPassword, szDomain, null, UseNTLM, out ErrorMessage);
			}
			return CreateMailBoxFolders(szServer, strMailboxURIHTTP, szUserName, szPassword, szDomain, null, UseNTLM, out ErrorMessage);
		}

		public string Path
		{
			get
			{
				// Returns the raw href of the selected folder as the server reported it. A node
				// must be selected and must carry a Tag, which the OK button's enabling rule
				// ensures.
				return ((Xceed.SmartUI.Controls.TreeView.Node)treeviewItems.SelectedItem).Tag.ToString();
			}
		}
        
		/// <summary>
		/// Joins the Text of the tagged ancestors with a trailing slash, so A then B below the root
		/// gives "A/B/". For a mailbox the mailbox name is put in front, giving "mbx/A/B/".
		/// </summary>
		public string DisplayPath
		{
			get
			{
				string tPath = "";
				Xceed.SmartUI.Controls.TreeView.Node node = (Xceed.SmartUI.Controls.TreeView.Node)this.treeviewItems.SelectedItem;
				// Walks upward from the selection. The loop ends once it reaches a node with no
				// ParentItem, and that node is never added.
				do
				{
					if (node.Tag != null)
					{
						tPath = node.Text + "/" + tPath;
					}
					node = (Xceed.SmartUI.Controls.TreeView.Node)node.ParentItem;
				} while (node.ParentItem != null);
				if (!this.PublicFolders)
				{
					tPath = MailboxName + "/" + tPath;
				}
                
				return tPath;
			}
		}
		#endregion

		

		/// <summary>
		/// Returns true when this URI's SEARCH succeeds, and false with the exception message
		/// otherwise. With a null parentnode it first creates the root node, and on later calls it
		/// adds children under parentnode.
		/// </summary>
		private bool CreateMailBoxFolders(string strServer, string strMailboxURI, string strUserName, string strPassword, string strDomain, Xceed.SmartUI.Controls.TreeView.Node parentnode, bool UseNTLM, out string ErrorMessage)
		{
			ErrorMessage = "";
			try
			{
				Xceed.SmartUI.Controls.TreeView.Node tNode;
				if (parentnode == null)
				{
					tNode = new Xceed.SmartUI.Controls.TreeView.Node();
					tNode.Text = this.PublicFolders ? ResourceUtils.GetString("FRMBROWSEFORPUBLICFOLDER_PUBLICFOLDERS") : this.MailboxName;
					tNode.ImageIndex = 0;
					tNode.Expanded = true;
					// The root has no Tag, so it cannot be confirmed with OK and DisplayPath
					// leaves its text out.
					tNode.Tag=null;
					// The root is added before any request is sent, so it stays in the tree even
					// when FillList returns false.
					treeviewItems.Items.Add(tNode);
					parentnode = tNode;
				}
				
		    
				//Create an HttpWebRequest and specify the FAT server as the
				//Request-URI.
				HttpWebRequest Request = null;

				WebResponse Response = null;
				CredentialCache cc = null;
				string strHttpBody="";
				byte[] ByteRequest = null;
				Stream RequestStream = null;
				Stream ResponseStream = null;
				XmlDocument XmlResponse = null;
				//Get a list of matches in the list.
			    strHttpBody = "<?xml version='1.0'?>" +
					"<D:searchrequest xmlns:D='DAV:'>" +
					"<D:sql>SELECT \"urn:schemas:httpmail:fromname\" " +
					" FROM Scope('SHALLOW TRAVERSAL OF \"" + strMailboxURI.Replace("'", "%27").Replace("\"", "%22") + "\"') " +
					"WHERE \"DAV:isfolder\" = true   " +
					" </D:sql> </D:searchrequest>";
		    
		      
				XmlNodeList XmlItemList=null;
				string strCookie = "";

				cc = new CredentialCache();
				if (strUserName.Length > 0)
				{
					if (UseNTLM)
					{
						cc.Add(new Uri(strMailboxURI), "NTLM", new NetworkCredential(strUserName, strPassword,strDomain));
					}
					else
					{
						cc.Add(new Uri(strMailboxURI), "Basic", new NetworkCredential(strUserName, strPassword,strDomain));
					}
				}

				// The cast holds for http and https URIs. Any other scheme fails here and is
				// reported through the catch below.
				Request = (HttpWebRequest)WebRequest.Create(strMailboxURI);
		        
				// With no user name the request uses the logged-on Windows account. Otherwise the
				// NTLM or Basic credential added above applies only to this URI.
				if (strUserName.Length == 0)
				{
					Request.Credentials = CredentialCache.DefaultCredentials;
				}
				else
				{
					Request.Credentials = cc;
				}

				if (strCookie.Length > 0)
				{
					Request.Headers.Add("Cookie", strCookie);
				}
					
				
				Request.Method="SEARCH";
				// The 10 second limit applies to each folder's request separately.
				Request.Timeout = 10000;
				//Convert string to byte date.
				ByteRequest = System.Text.Encoding.UTF8.GetBytes(strHttpBody);

				//Specify content length
				Request.ContentLength = ByteRequest.Length;

				// This sets the policy for the whole process. CertPolicy accepts a certificate
				// only when certificateProblem is 0.
				System.Net.ServicePointManager.CertificatePolicy = new CertPolicy();
				Request.Proxy = WebProxy.GetDefaultProxy();

				Request.ContentType = "text/xml";
				Request.Headers.Add("Translate", "F");

				// The method, ContentLength and headers must all be set before this call, because
				// HttpWebRequest rejects changes to them once the request stream has been
				// obtained.
				RequestStream = Request.GetRequestStream();

				//Write byte data to the request-stream.
				RequestStream.Write(ByteRequest, 0, ByteRequest.Length);
				RequestStream.Close();

				// A non-success status such as 401 raises a WebException here, which the catch
				// turns into ErrorMessage and a false result.
				Response = Request.GetResponse();

				ResponseStream = Response.GetResponseStream();
				XmlResponse = new XmlDocument();
				// With no resolver, the parser does not fetch any DTD or external entity that the
				// response refers to.
				XmlResponse.XmlResolver = null;
				XmlResponse.Load(ResponseStream);

				// This matches the literal prefixed name, so folders are found only when the
				// response writes its href elements with the prefix "a".
				XmlItemList = XmlResponse.GetElementsByTagName("a:href");

				((Xceed.SmartUI.SmartControl)treeviewItems).SuspendUpdate();
				for (int itemcount=0;itemcount<XmlItemList.Count;itemcount++)
				{
					// This keeps the dialog responsive while the tree is walked folder by folder.
					Application.DoEvents();
					// Entries ending in .EML (any case) are skipped and get no node.
					if (!XmlItemList[itemcount].InnerText.ToUpper().EndsWith(".EML"))
					{
						Xceed.SmartUI.Controls.TreeView.Node tsubNode = new Xceed.SmartUI.Controls.TreeView.Node();
						string strItemTitle=XmlItemList[itemcount].InnerText;
						//Remove the trailing slash, and get everything after the last
						if (strItemTitle.EndsWith("/"))
						{
							strItemTitle = strItemTitle.Substring(0,strItemTitle.Length-1);
						}

						strItemTitle = strItemTitle.Substring(strItemTitle.LastIndexOf("/") + 1);
						strItemTitle=System.Web.HttpUtility.UrlDecode(strItemTitle);
						tsubNode.Text = strItemTitle;
						tsubNode.ImageIndex = 0;
						// The undecoded href is kept in Tag because it serves both as the URI of
						// the next SEARCH and as the value of Path.
						tsubNode.Tag = XmlItemList[itemcount].InnerText;
						tsubNode.Expanded = false;

						parentnode.Items.Add(tsubNode);
						string subErrorMessage="";
						// Each folder found issues its own SEARCH, so the whole tree is walked
						// depth first. A subfolder that fails keeps its node, without children,
						// and its error message is dropped. Only the root request's error reaches
						// the caller.
						CreateMailBoxFolders(strServer, tsubNode.Tag.ToString(), UserName, Password, Domain, tsubNode, UseNTLM, out subErrorMessage);
					}
				}

				((Xceed.SmartUI.SmartControl)treeviewItems).ResumeUpdate();
				ResponseStream.Close();
				Response.Close();

				return true;
			}
			catch(Exception err)
			{
				// Any exception raised while building or reading this request ends up here,
				// including errors from parsing the XML. Subfolders added before the failure stay
				// in the tree.
				ErrorMessage = err.Message;
			}
			return false;

		}

		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
		{
			bool okEnabled=false;
			string selPath="";
			// OK is enabled only for a node that carries a Tag, which keeps Path and DisplayPath
			// from running without a folder selected.
			if (this.treeviewItems.SelectedItem != null && this.treeviewItems.SelectedItem.Tag != null)
			{
				okEnabled = true;
				selPath=this.treeviewItems.SelectedItem.Tag.ToString();
			}
			// The text box shows the raw href, and it is cleared when the root is selected or
			// nothing is.
			this.txtSelPath.Text = selPath;
			this.btnOK.Enabled = okEnabled;
			
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help topic for this dialog, with the form as its owner.
			HelpUtils.ShowHelp(this, "SelectPublicFolder.htm");		
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The caption band is docked at the top. Inside the client panel, the tree fills the space
		/// above the path box and the button row, which are both docked at the bottom. btnOK starts
		/// disabled and carries DialogResult.OK, so the dialog can close with OK only after a
		/// tagged folder is selected. btnCancel, which is also the form's CancelButton, closes it
		/// with Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmBrowseForPublicFolderWebDav));
			this.panelClient = new System.Windows.Forms.Panel();
			this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtSelPath = new Xceed.Editors.WinTextBox();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSelPath)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.panelCaption.SuspendLayout();
			this.SuspendLayout();
			//
			// panelClient
			//
			this.panelClient.Controls.Add(this.treeviewItems);
			this.panelClient.Controls.Add(this.panel1);
			this.panelClient.Controls.Add(this.txtSelPath);
			this.panelClient.Controls.Add(this.winPanel2);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.DockPadding.Left = 10;
			this.panelClient.DockPadding.Right = 10;
			this.panelClient.DockPadding.Top = 10;
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(342, 318);
			this.panelClient.TabIndex = 7;
			//
			// treeviewItems
			//
			this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeviewItems.ItemsImageList = this.imagelistItems;
			this.treeviewItems.Location = new System.Drawing.Point(10, 10);
			this.treeviewItems.Name = "treeviewItems";
			this.treeviewItems.Size = new System.Drawing.Size(322, 251);
			this.treeviewItems.TabIndex = 0;
			this.treeviewItems.Text = "treeviewItems";
			this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
			//
			// imagelistItems
			//
			this.imagelistItems.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			//
			// panel1
			//
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(10, 261);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(322, 4);
			this.panel1.TabIndex = 56;
			//
			// txtSelPath
			//
			this.txtSelPath.Controls.Add(this.txtSelPath.TextBoxArea);
			this.txtSelPath.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtSelPath.DropDownButton = null;
			this.txtSelPath.Location = new System.Drawing.Point(10, 265);
			this.txtSelPath.Name = "txtSelPath";
			this.txtSelPath.Size = new System.Drawing.Size(322, 20);
			this.txtSelPath.TabIndex = 103;
			this.txtSelPath.TextBoxArea.HideCaret = true;
			this.txtSelPath.TextBoxArea.Name = "";
			this.txtSelPath.TextBoxArea.ReadOnly = true;
			this.txtSelPath.TextBoxArea.TabIndex = 0;
			this.txtSelPath.TextBoxArea.TabStop = false;
			this.txtSelPath.UIStyle = Xceed.UI.UIStyle.Office2003;
			//
			// winPanel2
			//
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.winPanel2.Location = new System.Drawing.Point(10, 285);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(322, 4);
			this.winPanel2.TabIndex = 102;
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
			this.panelButtons.Location = new System.Drawing.Point(10, 289);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(322, 29);
			this.panelButtons.TabIndex = 100;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(134, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			//
			// panelButtonsSep1
			//
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(226, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(230, 5);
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
			this.panelButtonsTop1.Size = new System.Drawing.Size(322, 4);
			this.panelButtonsTop1.TabIndex = 0;
			//
			// panelButtonsTop2
			//
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(322, 1);
			this.panelButtonsTop2.TabIndex = 1;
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
			this.panelCaption.Size = new System.Drawing.Size(342, 40);
			this.panelCaption.TabIndex = 8;
			//
			// lblTitleDesc
			//
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(310, 16);
			this.lblTitleDesc.TabIndex = 6;
			this.lblTitleDesc.Text = "[description]";
			//
			// lblTitle
			//
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(310, 20);
			this.lblTitle.TabIndex = 7;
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
			this.panelCaption_Sep1.Size = new System.Drawing.Size(342, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			//
			// panelCaption_Sep2
			//
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(342, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			//
			// frmBrowseForPublicFolderWebDav
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(342, 373);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelCaption);
			this.DockPadding.Bottom = 15;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "frmBrowseForPublicFolderWebDav";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_UTILS_FRMBROWSEFORADROOT_CAPTION";
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSelPath)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.panelCaption.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
    /// <summary>
    /// Reports a certificate as valid only when no problem code is given.
    /// </summary>
    public class CertPolicy : ICertificatePolicy 
    {
        /// <summary>
        /// Returning false for a nonzero problem code makes the HTTPS request fail, and
        /// CreateMailBoxFolders then reports that failure through ErrorMessage.
        /// </summary>
        public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem) 
        {
            return certificateProblem == 0;
        }
    }
	
}
