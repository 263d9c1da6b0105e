using System;
using System.Windows.Forms;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Asks for the name and description of a new admin folder below a folder and adds it, with its
	/// tree node, to the folder's node.
	/// </summary>
	public class frmNewFolder : Form
	{
		private TextBox txtName = new TextBox();
		private TextBox txtFolderDesc = new TextBox();
		private IAlbeNixSignaturesFolder _folder;
		private IAlbeNixSignaturesFolder _newFolder;
		private bool _focusOnNode;

		public frmNewFolder(IAlbeNixSignaturesFolder folder, bool focusOnNode)
		{
			_folder = folder;
			_focusOnNode = focusOnNode;
			Text = ResourceUtils.GetString("FRM_NEWFOLDER_CAPTION");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = MaximizeBox = MinimizeBox = false;
			ClientSize = new System.Drawing.Size(360, 150);
			Label lblName = new Label(), lblDesc = new Label();
			lblName.Text = ResourceUtils.GetString("FRM_NEWFOLDER_LBLNAME");
			lblDesc.Text = ResourceUtils.GetString("FRM_NEWFOLDER_LBLDESCRIPTION");
			lblName.SetBounds(8, 12, 100, 20);
			txtName.SetBounds(110, 10, 240, 20);
			lblDesc.SetBounds(8, 42, 100, 20);
			txtFolderDesc.SetBounds(110, 40, 240, 60);
			txtFolderDesc.Multiline = true;
			Button btnOK = new Button(), btnCancel = new Button();
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnOK.SetBounds(170, 115, 86, 26);
			btnCancel.SetBounds(264, 115, 86, 26);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnOK.Click += new EventHandler(btnOK_Click);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lblName, txtName, lblDesc, txtFolderDesc, btnOK, btnCancel });
		}

		public IAlbeNixSignaturesFolder NewFolder
		{
			get { return _newFolder; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(txtName.Text))
			{
				MessageBox.Show(this, ResourceUtils.GetString("FRM_NEWFOLDER_FOLDERNAMEEMPTY"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtName.Focus();
				return;
			}
			IAlbeNixSignaturesInstallation installation = _folder.Component.Installation;
			using (TableAdminFolder t = new TableAdminFolder(installation, installation.AlbeNixComputer.Pipes.Configuration))
			{
				if (t.AdminFolderExists(_folder, txtName.Text))
				{
					MessageBox.Show(this, ResourceUtils.GetString("FRM_NEWFOLDER_FOLDEREXISTS", txtName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					txtName.Focus();
					return;
				}
				IAdminFolder x = t.AddAdminFolder(installation.User, _folder, _folder.ComponentName, txtName.Text, txtFolderDesc.Text, true, true);
				_folder.ParentNode.ParentSmartControl.ItemsImageList.Images.Add(_folder.Component.GetCustomIcon("FOLDER"));
				Node folderNode = new Node(txtName.Text, _folder.ParentNode.ParentSmartControl.ItemsImageList.Images.Count - 1);
				_newFolder = new AlbeNixSignaturesFolder(_folder.Component, x, folderNode);
				folderNode.Tag = _newFolder;
				_folder.ParentNode.Items.Add(folderNode);
				if (_focusOnNode)
					folderNode.Select();
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
