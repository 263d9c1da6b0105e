using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// A component's task pad listing its items (name, description) with New (the component's wizard),
	/// Properties (its property pages) and Delete; resPrefix names the component's strings
	/// (e.g. PP4_GOOGLEAPPS gives PP4_GOOGLEAPPS_WIZARD_CAPTION).
	/// </summary>
	public class ucBaseListTaskpad : ucBaseTaskpad
	{
		protected Label lblCaption = new Label();
		protected Label lblDesc = new Label();
		protected ListView listItems = new ListView();
		protected Button btnNew = new Button(), btnProperties = new Button(), btnDel = new Button();
		protected Button btnSettings;
		private string _resPrefix;

		public ucBaseListTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, string resPrefix)
		{
			_resPrefix = resPrefix;
			StatusBarEvent = statusbarEventHandler;
			lblCaption.Dock = DockStyle.Top;
			lblCaption.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold);
			lblCaption.Height = 28;
			lblDesc.Dock = DockStyle.Top;
			lblDesc.Height = 32;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Top;
			buttons.Height = 32;
			btnNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEW").Replace("&", "");
			btnProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT").Replace("&", "");
			btnDel.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE").Replace("&", "");
			foreach (Button b in new Button[] { btnNew, btnProperties, btnDel })
			{
				b.AutoSize = true;
				buttons.Controls.Add(b);
			}
			btnNew.Click += delegate { NewItem(); };
			btnProperties.Click += delegate { ItemProperties(); };
			btnDel.Click += delegate { DeleteSelected(); };
			listItems.Dock = DockStyle.Fill;
			listItems.View = View.Details;
			listItems.FullRowSelect = true;
			listItems.MultiSelect = false;
			listItems.HideSelection = false;
			listItems.Columns.Add(ResourceUtils.GetString("ALLFORMS_COLUMN_NAME"), 220);
			listItems.Columns.Add(ResourceUtils.GetString("ALLFORMS_COLUMN_DESCRIPTION"), 360);
			listItems.DoubleClick += delegate { ItemProperties(); };
			Controls.Add(listItems);
			Controls.Add(buttons);
			Controls.Add(lblDesc);
			Controls.Add(lblCaption);
		}

		protected virtual IEnumerable<object> LoadItems() { return new object[0]; }
		protected virtual string ItemName(object item) { return item.ToString(); }
		protected virtual string ItemDescription(object item) { return ""; }
		protected virtual object PropertyPagesType(object item) { return null; }
		protected virtual void DeleteItem(object item) { }

		/// <summary>
		/// Adds Settings beside Delete: it opens the component's "SETTINGS" pages under the given caption and titles.
		/// </summary>
		protected void AddSettings(string captionKey, string titleKey, string titleDescKey)
		{
			btnSettings = new Button();
			btnSettings.Text = ResourceUtils.GetString("BTN_SETTINGS");
			btnSettings.AutoSize = true;
			btnSettings.Click += delegate
			{
				if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages("SETTINGS"), Folder,
					ResourceUtils.GetString(captionKey), ResourceUtils.GetString(titleKey), ResourceUtils.GetString(titleDescKey), "", "", false))
					UpdateInformation();
			};
			btnDel.Parent.Controls.Add(btnSettings);
		}

		public object SelectedItem
		{
			get { return listItems.SelectedItems.Count > 0 ? listItems.SelectedItems[0].Tag : null; }
		}

		public override void UpdateSecurity()
		{
			btnNew.Enabled = Permissions == null || Permissions.Create;
			btnProperties.Enabled = Permissions == null || Permissions.Edit;
			btnDel.Enabled = Permissions == null || Permissions.Delete;
			if (btnSettings != null)
				btnSettings.Enabled = Permissions == null || Permissions.Edit;
		}

		public override void UpdateInformation()
		{
			lblCaption.Text = Folder.Name;
			lblDesc.Text = Folder.Description;
			listItems.BeginUpdate();
			listItems.Items.Clear();
			foreach (object item in LoadItems())
			{
				ListViewItem li = new ListViewItem(new string[] { ItemName(item), ItemDescription(item) });
				li.Tag = item;
				listItems.Items.Add(li);
			}
			listItems.EndUpdate();
			UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", listItems.Items.Count.ToString()), 0);
		}

		public void NewItem()
		{
			if (Folder.NewItemWizard(ResourceUtils.GetString(_resPrefix + "_WIZARD_CAPTION"), "", "", false))
				UpdateInformation();
		}

		public void ItemProperties()
		{
			object item = SelectedItem;
			if (item == null)
				return;
			if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages(PropertyPagesType(item)), item,
				ResourceUtils.GetString(_resPrefix + "_PROPERTIES_CAPTION", ItemName(item)),
				ResourceUtils.GetString(_resPrefix + "_PROPERTIES_LBLTITLE"),
				ResourceUtils.GetString(_resPrefix + "_PROPERTIES_LBLTITLEDESC"), "", "", false))
				UpdateInformation();
		}

		private void DeleteSelected()
		{
			object item = SelectedItem;
			if (item == null)
				return;
			if (MessageBox.Show(FindForm(), ResourceUtils.GetString(_resPrefix + "_TASKPAD_DELETE_CONFIRM", ItemName(item)),
				ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			DeleteItem(item);
			UpdateInformation();
		}
	}

	/// <summary>
	/// The task pad of a rule component: the rules of one type, deleted with their users.
	/// </summary>
	public class ucBaseRuleTaskpad : ucBaseListTaskpad
	{
		private RuleTypeEnum _type;

		public ucBaseRuleTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, string resPrefix, RuleTypeEnum type)
			: base(statusbarEventHandler, resPrefix)
		{
			_type = type;
		}

		protected override IEnumerable<object> LoadItems()
		{
			using (TableRule t = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				t.FlushCache();
				return t.GetRuleByType(_type).ConvertAll<object>(r => r);
			}
		}

		protected override string ItemName(object item) { return ((IRule)item).Name; }
		protected override string ItemDescription(object item) { return ((IRule)item).Description; }
		protected override object PropertyPagesType(object item) { return ((IRule)item).Type; }

		protected override void DeleteItem(object item)
		{
			using (TableRule t = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				using (TableRuleUser tu = new TableRuleUser(t))
					tu.DeleteAllRuleUsers((IRule)item);
				t.DeleteRule((IRule)item);
			}
		}
	}
}
