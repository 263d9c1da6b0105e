using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Picks the word filters (of the Filters component) a header condition checks. Data is the
	/// filter ids joined by "|", the description their names joined by ",", as the engine reads them.
	/// </summary>
	public class ucCondHeaderWordFilter : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblAvail;
		private System.Windows.Forms.CheckedListBox listFilters;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private ICondition _condition;

		public ucCondHeaderWordFilter(ICondition condition)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_LBLAVAILABLE");
				_condition = condition;
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override Image CaptionImage { get { return picCaption.Image; } }
		public override Image CategoryImage { get { return picCategory.Image; } }
		public override Size MinimumSize { get { return new Size(450, 300); } }

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			// the filters belong to the Filters component, as for the subject and body conditions
			IAlbeNixEmailComponent componentFilter = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
			if (componentFilter == null)
				throw new Exception("Filter component not found");

			List<string> selected = new List<string>(Data.Split('|'));
			listFilters.Items.Clear();
			List<IAlbeNixEmailFolder> folders = new List<IAlbeNixEmailFolder>();
			folders.Add(componentFilter.ParentFolder);
			if (componentFilter.ParentFolder.ParentNode != null)
				AddSubFolders(componentFilter.ParentFolder.ParentNode, folders);

			using (TableFilter table = new TableFilter(componentFilter.Installation, componentFilter.Installation.AlbeNixComputer.Pipes.Configuration))
			{
				foreach (IAlbeNixEmailFolder folder in folders)
				{
					foreach (IFilter filter in table.GetFilterByAdminFolder(folder))
					{
						if (filter.Type == FilterTypeEnum.Word)
							listFilters.Items.Add(new FilterItem(filter), selected.Contains(filter.Id.ToString()));
					}
				}
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";
			foreach (FilterItem item in listFilters.CheckedItems)
			{
				if (Data.Length > 0)
				{
					Data += "|";
					Description += ",";
				}
				Data += item.Filter.Id.ToString();
				Description += item.Filter.Name;
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			if (listFilters.CheckedItems.Count == 0)
			{
				if (ShowMessage)
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			return true;
		}

		private static void AddSubFolders(Node parentNode, List<IAlbeNixEmailFolder> folders)
		{
			foreach (Node node in parentNode.Items)
			{
				if (node.Tag is IAlbeNixEmailFolder && !folders.Contains(node.Tag as IAlbeNixEmailFolder))
					folders.Add(node.Tag as IAlbeNixEmailFolder);
				AddSubFolders(node, folders);
			}
		}

		private class FilterItem
		{
			public readonly IFilter Filter;
			public FilterItem(IFilter filter) { Filter = filter; }
			public override string ToString() { return Filter.Name; }
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondHeaderWordFilter));
			this.lblAvail = new System.Windows.Forms.Label();
			this.listFilters = new System.Windows.Forms.CheckedListBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			this.lblAvail.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAvail.Name = "lblAvail";
			this.lblAvail.Size = new System.Drawing.Size(368, 20);
			this.lblAvail.Text = "available:";
			this.listFilters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listFilters.CheckOnClick = true;
			this.listFilters.Name = "listFilters";
			this.listFilters.TabIndex = 1;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Name = "picCaption";
			this.picCaption.Visible = false;
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Name = "picCategory";
			this.picCategory.Visible = false;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.listFilters);
			this.Controls.Add(this.lblAvail);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.picCategory);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondHeaderWordFilter";
			this.Size = new System.Drawing.Size(368, 256);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// The same word filter picker for the attachment content condition.
	/// </summary>
	public class ucCondFileInWordFilter : ucCondHeaderWordFilter
	{
		public ucCondFileInWordFilter(ICondition condition) : base(condition)
		{
			this.Name = "ucCondFileInWordFilter";
		}
	}
}
