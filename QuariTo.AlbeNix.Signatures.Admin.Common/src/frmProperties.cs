using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// The properties dialog: every ucBaseWizard page loads the item, the list on the left switches
	/// pages, and OK validates every page before saving every page; a page that fails to save keeps
	/// the dialog open on that page.
	/// </summary>
	public class frmProperties : Form
	{
		private ListBox listboxPages = new ListBox();
		private Panel panelData = new Panel();
		private Panel panelDesc = new Panel();
		private Label lblTitle = new Label();
		private Label lblTitleDesc = new Label();
		private Label lblDataDesc = new Label();
		private Panel panelButtons = new Panel();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		private IAlbeNixSignaturesFolder _folder;
		private ItemDataList _itemDataList;
		private object _item;
		private Control[] _pages;
		private string[] _pageTitleDesc;

		public frmProperties(Control[] pages, IAlbeNixSignaturesFolder folder, Size minimumPropertiesSize, bool showDescriptionDialog, object item,
			string formCaption, string titleCaption, string titleDesc, string titleDataDescription, string additionalInfo,
			ItemDataList overrideItemDataList, out bool LoadSuccess)
		{
			_folder = folder;
			_item = item;
			_pages = pages;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			listboxPages.Dock = DockStyle.Left;
			listboxPages.Width = 160;
			listboxPages.SelectedIndexChanged += new EventHandler(listboxPages_SelectedIndexChanged);
			MinimumSize = new Size(minimumPropertiesSize.Width + listboxPages.Width, minimumPropertiesSize.Height);
			Size = new Size(Math.Max(MinimumSize.Width, 760), Math.Max(MinimumSize.Height, 540));
			lblTitle.Font = new Font(Font, FontStyle.Bold);
			lblTitle.SetBounds(8, 6, 600, 18);
			lblTitleDesc.SetBounds(24, 26, 600, 30);
			panelDesc.Dock = DockStyle.Top;
			panelDesc.Height = 60;
			panelDesc.BackColor = SystemColors.Window;
			panelDesc.Controls.AddRange(new Control[] { lblTitle, lblTitleDesc });
			lblDataDesc.Dock = DockStyle.Top;
			panelData.Dock = DockStyle.Fill;
			panelData.AutoScroll = true;
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 36;
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnCancel.DialogResult = DialogResult.Cancel;
			CancelButton = btnCancel;
			foreach (Button b in new Button[] { btnOK, btnCancel })
			{
				b.Dock = DockStyle.Right;
				b.Width = 96;
				panelButtons.Controls.Add(b);
			}
			btnOK.Click += new EventHandler(btnOK_Click);
			Controls.AddRange(new Control[] { panelData, lblDataDesc, listboxPages, panelDesc, panelButtons });

			Text = formCaption;
			lblTitle.Text = titleCaption;
			lblTitleDesc.Text = titleDesc;
			lblDataDesc.Text = titleDataDescription;
			_itemDataList = overrideItemDataList ?? new ItemDataList(folder.Component.Installation);
			_itemDataList.AdditionalInformation = additionalInfo;
			LayoutUtils.LoadControlSizeEx(_folder.Component.Name + pages[0].Name, this);
			LoadSuccess = UpdatePages();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				LayoutUtils.SaveControlSizeEx(_folder.Component.Name + _pages[0].Name, this);
			base.Dispose(disposing);
		}

		private bool UpdatePages()
		{
			_pageTitleDesc = new string[_pages.Length];
			foreach (ucBaseWizard page in _pages)
			{
				page.Visible = false;
				page.Dock = DockStyle.Fill;
				panelData.Controls.Add(page);
				page.Loading = true;
				page.PropertiesMode = true;
				page.Folder = _folder;
				page.ItemDataList = _itemDataList;
				if (!page.LoadPropertyData(_item))
					return false;
				page.Loading = false;
			}
			for (int i = 0; i < _pages.Length; i++)
			{
				ucBaseWizard page = (ucBaseWizard)_pages[i];
				string title, information;
				Image imageLeft, imageTop;
				int stepIndex, stepCount;
				bool enableBack, enableNext;
				page.Loading = true;
				page.Init(out title, out _pageTitleDesc[i], out information, out imageLeft, out imageTop, out stepIndex, out stepCount, out enableBack, out enableNext);
				page.Loading = false;
				listboxPages.Items.Add(title);
			}
			listboxPages.SelectedIndex = 0;
			return true;
		}

		private void listboxPages_SelectedIndexChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < _pages.Length; i++)
				_pages[i].Visible = i == listboxPages.SelectedIndex;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < _pages.Length; i++)
				{
					if (!((ucBaseWizard)_pages[i]).ValidateData(true))
					{
						listboxPages.SelectedIndex = i;
						return;
					}
				}
				for (int i = 0; i < _pages.Length; i++)
				{
					if (!((ucBaseWizard)_pages[i]).SavePropertyData())
					{
						listboxPages.SelectedIndex = i;
						return;
					}
				}
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				using (frmException f = new frmException(ex)) f.ShowDialog(this);
			}
		}
	}
}
