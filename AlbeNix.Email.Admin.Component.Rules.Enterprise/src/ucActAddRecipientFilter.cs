/*
 * Defines a rule action that records one filter and whether the recipient's email or domain goes
 * into it, together with the control that edits that choice. ActAddRecipientFilter holds the
 * action's state and creates the control on first use. The data string is a pipe-separated list of
 * items, each a letter "E" (email) or "D" (domain) followed by a filter ID, such as "E12".
 * UpdateDataDescription sends the stored string to the control with SetData, checks it with
 * ValidateSelection(false), then reads the normalized string and the filter name back with
 * GetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// The editor shows a read-only filter box with a browse button and two radio buttons.
	/// txtFilter.Tag holds the chosen IFilter and is what validation and GetData rely on.
	/// </summary>
	public class ucActAddRecipientFilter : ucBaseRuleDialog
	{
		private global::System.ComponentModel.Container components;
		private PictureBox picCaption;
		private PictureBox picCategory;
		private Panel panelOptionsTop;
		private Label lblFilter;
		private RadioButton radioEmail;
		private RadioButton radioDomain;
		private WinTextBox txtFilter;
		private WinButton btnFilter;
		private System.Windows.Forms.Panel panel1;
		private IAction _action;
		/// <summary>
		/// Set by SetData and needed by btnFilter_Click, so SetData must run before the browse
		/// button is used.
		/// </summary>
		private IAlbeNixEmailComponent _component;

		/// <summary>
		/// Any exception here is shown in an exception dialog and not rethrown, so the control can
		/// end up only partly initialized.
		/// </summary>
		public ucActAddRecipientFilter(IAction action)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				_action = action;
				lblFilter.Text = ResourceUtils.GetString("PP4_RULES_FRMADDRECIPIENTTOFILTER_LBLFILTER");
				btnFilter.Text = ResourceUtils.GetString("BTN_BROWSE");
				radioEmail.Text = ResourceUtils.GetString("PP4_RULES_FRMADDRECIPIENTTOFILTER_RADIOEMAIL");
				radioDomain.Text = ResourceUtils.GetString("PP4_RULES_FRMADDRECIPIENTTOFILTER_RADIODOMAIN");
			}
			catch (Exception ex)
			{
				frmException fEx = new frmException(ex);
				fEx.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the current size so that LoadControlSize in the constructor can restore it for the
		/// next instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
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
				frmException fEx = new frmException(ex);
				fEx.ShowDialog();
			}
		}

		public override Image CaptionImage
		{
			get
			{
				return picCaption.Image;
			}
		}

		public override Image CategoryImage
		{
			get
			{
				return picCategory.Image;
			}
		}

		public override Size MinimumSize
		{
			get
			{
				return new Size(400, 220);
			}
		}

		/// <summary>
		/// Resets to "email" with no filter, then applies each item in turn, so the last valid item
		/// wins. For "D7", the Domain radio is checked and filter 7 is looked up. If no filter has
		/// that ID, the radio still changes but the box stays empty, and ValidateSelection then
		/// fails. A non-numeric ID makes Convert.ToInt32 throw, which shows the exception dialog.
		/// </summary>
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;
				txtFilter.Tag = null;
				txtFilter.Text = "";
				radioEmail.Checked = true;
				radioDomain.Checked = false;
				if (Data.Length > 0)
				{
					String[] Temp = Data.Split("|".ToCharArray());

					foreach (String sTemp in Temp)
					{
						if (sTemp.Length > 0)
						{
							// Items starting with any other letter are ignored.
							switch (sTemp.Substring(0, 1))
							{
								case "E":
									radioEmail.Checked = true;
									using (TableFilter tFilter = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
									{
										IFilter filter = tFilter.GetFilterByID(Convert.ToInt32(sTemp.Substring(1)));
										if (filter != null)
										{
											txtFilter.Text = filter.Name;
											txtFilter.Tag = filter;
										}
									}
									break;
								case "D":
									radioDomain.Checked = true;
									using (TableFilter tFilter = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
									{
										IFilter filter = tFilter.GetFilterByID(Convert.ToInt32(sTemp.Substring(1)));
										if (filter != null)
										{
											txtFilter.Text = filter.Name;
											txtFilter.Tag = filter;
										}
									}
									break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException fEx = new frmException(ex);
				fEx.ShowDialog();
			}
		}

		/// <summary>
		/// With no filter in Tag, the cast yields null and reading Id throws. The exception dialog
		/// then shows and both outputs stay empty, so callers check ValidateSelection first.
		/// </summary>
		public override void GetData(out String Data, out String Description)
		{
			Data = "";
			Description = "";
			try
			{
				Data = (radioEmail.Checked ? "E" : "D") + ((txtFilter.Tag as IFilter)).Id.ToString();
				Description = txtFilter.Text;
			}
			catch (Exception ex)
			{
				frmException fEx = new frmException(ex);
				fEx.ShowDialog();
			}
		}

		/// <summary>
		/// Returns false when no filter is chosen or neither type is checked. An exception falls
		/// through to return true.
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				if (txtFilter.Tag == null)
				{
					if (ShowMessage)
					{
						MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMADDRECIPIENTTOFILTER_VALIDATION_NODATASPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Hand);
					}
					return false;
				}
				if (radioEmail.Checked == false && radioDomain.Checked == false)
				{
					if (ShowMessage)
					{
						MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMADDRECIPIENTTOFILTER_VALIDATION_NOTYPESPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Hand);
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				frmException fEx = new frmException(ex);
				fEx.ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// Remaps the filter IDs through the "PP4_FILTERS" map and keeps each item's letter. With
		/// OldData "E5|D9" and a map of {5→20}, the result is "E20|D9". Items whose ID does not
		/// parse, is not positive, or is not in the map are copied unchanged, and empty items are
		/// dropped. The map must contain the "PP4_FILTERS" key, or the dictionary lookup throws.
		/// Always returns true.
		/// </summary>
		public override bool TranslateData(IAdminFolder folder, Dictionary<String, Dictionary<int, int>> TranslateIDs, string OldData, out String NewData)
		{
			NewData = "";
			string _filters = "PP4_FILTERS";
			int id;
			string[] Temp = OldData.Split("|".ToCharArray());

			foreach (String sTemp in Temp)
			{
				if (sTemp.Length > 0)
				{
					id = 0;
					if (int.TryParse(sTemp.Substring(1), out id) && id > 0)
					{
						if (TranslateIDs[_filters].ContainsKey(id))
						{
							NewData = NewData + (NewData.Length > 0 ? "|" : "") + sTemp.Substring(0, 1) + TranslateIDs[_filters][id].ToString();
						}
						else
						{
							NewData = NewData + (NewData.Length > 0 ? "|" : "") + sTemp;
						}
					}
					else
					{
						NewData = NewData + (NewData.Length > 0 ? "|" : "") + sTemp;
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Keeps the stacked controls below the top spacer panel vertically centered. For example,
		/// a height of 220 gives a spacer of 70.
		/// </summary>
		private void ucActPriMove_Resize(object sender, EventArgs e)
		{
			try
			{
				panelOptionsTop.Height = (Height / 2) - 40;
			}
			catch (Exception ex)
			{
				frmException fEx = new frmException(ex);
				fEx.ShowDialog();
			}
		}

		/// <summary>
		/// Opens the MIME filter picker with the current filter preselected. On OK, the chosen
		/// filter goes into Tag and its name into the box.
		/// </summary>
		private void btnFilter_Click(object sender, EventArgs e)
		{
			using (frmSelectFilter fSelect = new frmSelectFilter(_component.Installation, FilterTypeEnum.MIME))
			{
				fSelect.FillList(null, txtFilter.Tag as IFilter);
				if (fSelect.ShowDialog(this) == DialogResult.OK)
				{
					txtFilter.Text = fSelect.SelectedFilter.Name;
					txtFilter.Tag = fSelect.SelectedFilter;
				}
			}
		}
		/// <summary>
		/// Controls docked to the top stack in reverse order of adding, giving from top to bottom:
		/// spacer, label, filter box, gap, Email radio, Domain radio. The two picture boxes stay
		/// hidden and only supply CaptionImage and CategoryImage.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActAddRecipientFilter));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.lblFilter = new System.Windows.Forms.Label();
            this.radioEmail = new System.Windows.Forms.RadioButton();
            this.radioDomain = new System.Windows.Forms.RadioButton();
            this.txtFilter = new Xceed.Editors.WinTextBox();
            this.btnFilter = new Xceed.Editors.WinButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
            this.txtFilter.SuspendLayout();
            this.SuspendLayout();
            // picCaption
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(28, 112);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // picCategory
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 108);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // panelOptionsTop
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
            this.panelOptionsTop.TabIndex = 22;
            // lblFilter
            this.lblFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFilter.Location = new System.Drawing.Point(0, 16);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(368, 15);
            this.lblFilter.TabIndex = 9;
            this.lblFilter.Text = "filter:";
            // radioEmail
            this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioEmail.Location = new System.Drawing.Point(0, 55);
            this.radioEmail.Name = "radioEmail";
            this.radioEmail.Size = new System.Drawing.Size(368, 20);
            this.radioEmail.TabIndex = 1;
            this.radioEmail.Text = "add email";
            // radioDomain
            this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDomain.Location = new System.Drawing.Point(0, 75);
            this.radioDomain.Name = "radioDomain";
            this.radioDomain.Size = new System.Drawing.Size(368, 20);
            this.radioDomain.TabIndex = 2;
            this.radioDomain.Text = "add domain";
            // txtFilter
            this.txtFilter.Controls.Add(this.txtFilter.TextBoxArea);
            this.txtFilter.Controls.Add(this.btnFilter);
            this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilter.DropDownButton = null;
            this.txtFilter.Location = new System.Drawing.Point(0, 31);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(368, 20);
            this.txtFilter.TabIndex = 0;
            this.txtFilter.TextBoxArea.Name = "";
            this.txtFilter.TextBoxArea.ReadOnly = true;
            this.txtFilter.TextBoxArea.TabIndex = 0;
            this.txtFilter.TextBoxArea.TabStop = false;
            this.txtFilter.UIStyle = Xceed.UI.UIStyle.Office2003;
            // btnFilter
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter.Location = new System.Drawing.Point(342, 0);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(24, 18);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.Text = "...";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // panel1
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 4);
            this.panel1.TabIndex = 84;
            // ucActAddRecipientFilter
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.radioDomain);
            this.Controls.Add(this.radioEmail);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.panelOptionsTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucActAddRecipientFilter";
            this.Size = new System.Drawing.Size(368, 136);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
            this.txtFilter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}

	public class ActAddRecipientFilter : IAction
	{
		private IAlbeNixEmailComponent _component;
		private bool _LicenseIsValid;
		private int _defOrderId;
		private int _orderId;
		private String _category;
		private RuleSecondaryActionEnum _constant;
		private String _name;
		private String _description;
		private Boolean _selected;
		private String _data, _dataDescription, _unselectedDescription, _selectedDescription;
		private Boolean _needData;

		private global::System.Windows.Forms.UserControl _ruleDialog;

		public ActAddRecipientFilter(IAlbeNixEmailComponent component)
		{
			_component = component;

			// The action is licensed only for these four application types.
			_LicenseIsValid =
				component.Installation.License.Application == LicenseApplicationTypeEnum.AdvancedFilter ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.SafeAttachFilter ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Workflow ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise;
			// The order starts at the enum's value, and the default is kept so that ResetSelection
			// can restore it.
			_orderId = (int)RuleSecondaryActionEnum.AddRecipientToFilter;
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_FILTERS");
			_constant = RuleSecondaryActionEnum.AddRecipientToFilter;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDRECIPIENTTOFILTER_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDRECIPIENTTOFILTER_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDRECIPIENTTOFILTER_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDRECIPIENTTOFILTER_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;

			ResetSelection();
		}
		public Boolean RuleTypeIsValid(RuleTypeEnum type)
		{
			return (type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Outbound || type == RuleTypeEnum.Internal);
		}

		/// <summary>
		/// Created on first access and reused afterwards, so SetData and GetData calls all act on
		/// one control.
		/// </summary>
		public global::System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				if (_ruleDialog == null)
					_ruleDialog = new ucActAddRecipientFilter(this);
				return _ruleDialog;
			}
		}

		public int OrderId
		{
			get
			{
				return _orderId;
			}
			set
			{
				_orderId = value;
			}
		}

		public int DefaultOrderId
		{
			get
			{
				return _defOrderId;
			}
		}

		public Boolean LicenseIsValid
		{
			get
			{
				return _LicenseIsValid;
			}
		}

		public String Category
		{
			get
			{
				return _category;
			}
		}

		public RuleSecondaryActionEnum Constant
		{
			get
			{
				return _constant;
			}
		}

		public String Name
		{
			get
			{
				return _name;
			}
		}

		public String Description
		{
			get
			{
				return _description;
			}
		}

		public Boolean Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
			}
		}

		public Boolean HasData
		{
			get
			{
				return (!String.IsNullOrEmpty(_data));
			}
		}

		public String Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		public String DataDescription
		{
			get
			{
				return _dataDescription;
			}
			set
			{
				_dataDescription = value;
			}
		}

		public String UnselectedDescription
		{
			get
			{
				return _unselectedDescription;
			}
		}

		public String SelectedDescription
		{
			get
			{
				return _selectedDescription;
			}
		}

		public Boolean NeedData
		{
			get
			{
				return _needData;
			}
		}

		/// <summary>
		/// Clears the selection and data and puts OrderId back to its default.
		/// </summary>
		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";
			_orderId = _defOrderId;
		}

		/// <summary>
		/// Round-trips the stored data through the control to refresh the description. If filter 12
		/// no longer exists, "E12" leaves Tag null, validation fails and both fields are cleared.
		/// Otherwise GetData writes the rebuilt string and the filter name straight into the
		/// fields.
		/// </summary>
		public void UpdateDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
			if ((RuleDialog as ucBaseRuleDialog).ValidateSelection(false))
				(RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
			else
			{
				_data = "";
				_dataDescription = "";
			}
		}
	}

}
