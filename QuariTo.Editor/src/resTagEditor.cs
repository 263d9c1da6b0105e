/*
 * A user control pairing a one-line text box with a toolbar menu of field names, where picking a
 * field inserts a token for it into the text. The constructor sets the language and font through
 * ResourceUtils and localizes the five submenu captions. InitFieldMenuEx fills those submenus from
 * caller arrays, and each item it creates routes clicks to FieldMenu_Click. TagText reads or
 * replaces the whole text and resets the caret to the start.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.Editor.Resources;
using System.Data;

namespace QuariTo.Editor
{
	public class resTagEditor : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.MenuItem menuUserFields;
		private System.Windows.Forms.Panel panelText;
		private System.Windows.Forms.Panel panelTextTop;
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbarMain;
		private Xceed.SmartUI.Controls.ToolBar.MenuTool menuFields;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem menuUser;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem menuMessage;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem menuDateTime;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem menuCounters;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem menuOther;
		private System.ComponentModel.IContainer components;
		private Xceed.Editors.WinTextBox txtTag;

		/// <summary>
		/// The parameterless constructor passes the language "en" to the main constructor.
		/// </summary>
		public resTagEditor():this("en")
		{
		}
		public resTagEditor(string language)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The language is assigned before UpdateFont and the caption lookups below, which run
			// after it.
			ResourceUtils.Language = language;
			ResourceUtils.UpdateFont(this);
			menuUser.Text = ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_USER");
			menuMessage.Text = ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_MESSAGE");
			menuCounters.Text = ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_COUNTERS");
			menuDateTime.Text = ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_DATETIME");
			menuOther.Text = ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_OTHER");

		}

		/// <summary>
		/// Dispose of any resources
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose, not when disposing
			// is false.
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
		/// Rebuilds the five submenus from scratch, so calling it again replaces earlier items
		/// instead of adding duplicates. A null array adds no items to its submenu, exactly like an
		/// empty one. Each item keeps the field name in both Text and Tag, and FieldMenu_Click
		/// inserts the Tag.
		/// </summary>
		public void InitFieldMenuEx(string[] UserFieldList, string[] MessageFieldList,
			string[] DateTimeFieldList, string[] CounterFieldList, string[] OtherFieldList)
		{
			menuUser.Items.Clear();
			menuMessage.Items.Clear();
			menuDateTime.Items.Clear();
			menuCounters.Items.Clear();
			menuOther.Items.Clear();
			// Visibility and the Fields button are reset to shown and enabled first, so a submenu
			// hidden by an earlier call comes back once it gets items again.
			menuUser.Visible = true;
			menuMessage.Visible = true;
			menuDateTime.Visible = true;
			menuCounters.Visible = true;
			menuOther.Visible = true;
			menuFields.Enabled = true;

			string sField;
			Xceed.SmartUI.SmartItem menuItem;
			if ( UserFieldList != null )
			{
				foreach ( string fld in UserFieldList )
				{
					sField = fld;
					menuItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
					menuItem.Text = sField;
					menuItem.Tag = sField;
					menuItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.FieldMenu_Click);
					menuItem.Visible = true;
					menuUser.Items.Add( menuItem );
				}
			}

			// A submenu left with no items is hidden rather than shown empty.
			if (menuUser.Items.Count == 0)
				menuUser.Visible = false;

			if ( MessageFieldList != null )
			{
				foreach ( string fld in MessageFieldList )
				{
					sField = fld;
					menuItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
					menuItem.Text = sField;
					menuItem.Tag = sField;
					menuItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.FieldMenu_Click);
					menuItem.Visible = true;
					menuMessage.Items.Add(menuItem);
				}
			}

			if (menuMessage.Items.Count == 0)
				menuMessage.Visible = false;

			if ( DateTimeFieldList != null )
			{
				foreach ( string fld in DateTimeFieldList )
				{
					sField = fld;
					menuItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
					menuItem.Text = sField;
					menuItem.Tag = sField;
					menuItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.FieldMenu_Click);
					menuItem.Visible = true;
					menuDateTime.Items.Add( menuItem );
				}
			}

			if (menuDateTime.Items.Count == 0)
				menuDateTime.Visible = false;

			if ( CounterFieldList != null )
			{
				foreach ( string fld in CounterFieldList )
				{
					sField = fld;
					menuItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
					menuItem.Text = sField;
					menuItem.Tag = sField;
					menuItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.FieldMenu_Click);
					menuItem.Visible = true;
					menuCounters.Items.Add( menuItem );
				}
			}

			if (menuCounters.Items.Count == 0)
				menuCounters.Visible = false;

			if ( OtherFieldList != null )
			{
				foreach ( string fld in OtherFieldList )
				{
					sField = fld;
					menuItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem();
					menuItem.Text = sField;
					menuItem.Tag = sField;
					menuItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.FieldMenu_Click);
					menuItem.Visible = true;
					menuOther.Items.Add( menuItem );
				}
			}

			if (menuOther.Items.Count == 0)
				menuOther.Visible = false;

			// If every list is null or empty, for example all five arguments null, the Fields
			// toolbar button is disabled, since it would open an empty menu.
			if ((menuUser.Items.Count==0) && (menuMessage.Items.Count==0) && (menuDateTime.Items.Count==0) &&
				(menuCounters.Items.Count==0) && (menuOther.Items.Count==0))
				menuFields.Enabled = false;

		}

		/// <summary>
		/// Gets or sets the entire text of the tag box.
		/// </summary>
		public string TagText
		{
			get { return txtTag.Text; }
			set
			{
				txtTag.Text = value;
				// After replacing the text, the caret moves to position 0 with nothing selected
				// and the box scrolls there. A field chosen next is therefore inserted at the
				// start unless the user moves the caret.
				txtTag.TextBoxArea.SelectionStart = 0;
				txtTag.TextBoxArea.SelectionLength = 0;
				txtTag.TextBoxArea.ScrollToCaret();
			}
		}

		/// <summary>
		/// Wraps the clicked item's Tag in the markers "%[]" and "[]%". For a field named Name this
		/// inserts "%[]Name[]%". Assigning SelectedText replaces the current selection, or inserts
		/// at the caret when nothing is selected.
		/// </summary>
		private void FieldMenu_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// This handler is attached only to the menu items made in InitFieldMenuEx, so the
			// sender is one of those items.
			Xceed.SmartUI.Controls.MenuBar.MenuItem popupMenu = sender as Xceed.SmartUI.Controls.MenuBar.MenuItem;
			string sTag = "";
			sTag += "%[]";
			sTag += popupMenu.Tag;
			sTag += "[]%";
			txtTag.TextBoxArea.SelectedText = sTag;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(resTagEditor));
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.menuUserFields = new System.Windows.Forms.MenuItem();
			this.panelText = new System.Windows.Forms.Panel();
			this.txtTag = new Xceed.Editors.WinTextBox();
			this.panelTextTop = new System.Windows.Forms.Panel();
			this.toolbarMain = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.menuFields = new Xceed.SmartUI.Controls.ToolBar.MenuTool();
			this.menuUser = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem();
			this.menuMessage = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem();
			this.menuDateTime = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem();
			this.menuCounters = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem();
			this.menuOther = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem();
			this.panelText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbarMain)).BeginInit();
			this.SuspendLayout();
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// menuUserFields
			// 
			this.menuUserFields.Index = -1;
			this.menuUserFields.Text = "User";
			// 
			// panelText
			// 
			this.panelText.Controls.Add(this.txtTag);
			this.panelText.Controls.Add(this.panelTextTop);
			this.panelText.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelText.Location = new System.Drawing.Point(0, 0);
			this.panelText.Name = "panelText";
			this.panelText.Size = new System.Drawing.Size(520, 28);
			this.panelText.TabIndex = 5;
			// 
			// txtTag
			// 
			this.txtTag.Controls.Add((System.Windows.Forms.Control)this.txtTag.TextBoxArea);
			this.txtTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTag.DropDownButton = null;
			this.txtTag.Location = new System.Drawing.Point(0, 4);
			this.txtTag.Name = "txtTag";
			this.txtTag.Size = new System.Drawing.Size(520, 20);
			this.txtTag.TabIndex = 0;
			this.txtTag.TextBoxArea.MaxLength = 500;
			this.txtTag.TextBoxArea.Name = "";
			this.txtTag.TextBoxArea.SelectOnFocus = true;
			this.txtTag.TextBoxArea.TabIndex = 0;
			this.txtTag.UIStyle = Xceed.UI.UIStyle.Standard;
			// 
			// panelTextTop
			// 
			this.panelTextTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTextTop.Location = new System.Drawing.Point(0, 0);
			this.panelTextTop.Name = "panelTextTop";
			this.panelTextTop.Size = new System.Drawing.Size(520, 4);
			this.panelTextTop.TabIndex = 5;
			// 
			// toolbarMain
			// 
			this.toolbarMain.BackColor = System.Drawing.SystemColors.Window;
			this.toolbarMain.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolbarMain.Items.AddRange(new object[] {
															 this.menuFields});
			this.toolbarMain.ItemsImageList = this.imageListToolbar;
			this.toolbarMain.Location = new System.Drawing.Point(520, 0);
			this.toolbarMain.Name = "toolbarMain";
			this.toolbarMain.Size = new System.Drawing.Size(40, 26);
			this.toolbarMain.TabIndex = 1;
			// 
			// menuFields
			// 
			this.menuFields.Image = ((System.Drawing.Image)(resources.GetObject("menuFields.Image")));
			this.menuFields.Items.AddRange(new object[] {
															this.menuUser,
															this.menuMessage,
															this.menuDateTime,
															this.menuCounters,
															this.menuOther});
			// 
			// resTagEditor
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelText);
			this.Controls.Add(this.toolbarMain);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "resTagEditor";
			this.Size = new System.Drawing.Size(560, 28);
			this.panelText.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbarMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
