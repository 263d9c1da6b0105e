/*
 * Provides the editor panel for the remove-recipient-filter action: a read-only filter box filled
 * from a filter picker, and two radio buttons that choose email or domain removal. Rule data is a
 * '|'-separated list of items, each made of a type letter E or D followed by a filter ID. SetData
 * decodes this into the controls, GetData encodes the controls back into one item, and
 * ValidateSelection checks that a filter is chosen. TranslateData rewrites the IDs in stored data
 * through an ID map. The selected IFilter is kept in txtFilter.Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.UIStyle;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;



namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActRemoveRecipientFilter : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components;
		private PictureBox picCategory;
		private PictureBox picCaption;
		private Panel panelOptionsTop;
		private RadioButton radioDomain;
		private RadioButton radioEmail;
		private Label lblFilter;
		private Panel panelTag;
		private WinTextBox txtFilter;
		private WinButton btnFilter;

        private IAction _action;
        /// <summary>
        /// Set by SetData; btnFilter_Click reads the installation from it, so SetData must run
        /// before the browse button is used.
        /// </summary>
        private IAlbeNixEmailComponent _component;

		public ucActRemoveRecipientFilter(IAction action)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a saved control size; Dispose saves it again, so the size carries over
				// between uses.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				_action = action;

                lblFilter.Text = ResourceUtils.GetString("PP4_RULES_FRMREMOVERECIPIENTFILTER_LBLFILTER");
                btnFilter.Text = ResourceUtils.GetString("BTN_BROWSE");
                radioEmail.Text = ResourceUtils.GetString("PP4_RULES_FRMREMOVERECIPIENTFILTER_RADIOEMAIL");
                radioDomain.Text = ResourceUtils.GetString("PP4_RULES_FRMREMOVERECIPIENTFILTER_RADIODOMAIN");
			}
			catch (Exception ex)
			{
                frmException frm = new frmException(ex);
                frm.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
                frmException frm = new frmException(ex);
                frm.ShowDialog();
			}
		}

		public override System.Drawing.Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}

		public override System.Drawing.Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}

		public override System.Drawing.Size MinimumSize
		{
			get
			{
				return new System.Drawing.Size(440, 220);
			}
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;

				// Clears the previous selection first, so data with no resolvable filter leaves
				// Tag null, which ValidateSelection then rejects.
				txtFilter.Tag = null;
				txtFilter.Text = "";
				radioEmail.Checked = true;
				radioDomain.Checked = false;

				if (Data.Length > 0)
				{
					// Items are processed in order and later ones overwrite earlier ones, so for
					// 'E3|D9' the domain radio and filter 9 end up shown if 9 resolves.
					string[] items = Data.Split("|".ToCharArray());
					foreach (string i in items)
					{
						if (i.Length > 0)
						{
							// Letters other than E or D leave the radio unchanged, but the rest of
							// the item is still parsed as an ID; a non-numeric rest throws and is
							// reported through frmException.
							switch (i.Substring(0, 1))
							{
								case "E":
									radioEmail.Checked = true;
									break;
								case "D":
									radioDomain.Checked = true;
									break;
							}

                            using (TableFilter t = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                            {
                                IFilter f = t.GetFilterByID(Convert.ToInt32(i.Substring(1)));
                                // An unknown ID leaves any previously resolved filter in place.
                                if (f != null)
                                {
                                    txtFilter.Text = f.Name;
                                    txtFilter.Tag = f;
                                }
                            }
						}
					}
				}
			}
			catch (Exception ex)
			{
                frmException frm = new frmException(ex);
                frm.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";

			try
			{
				// Produces a single item such as 'E12', even if SetData read several items.
				Data = (radioEmail.Checked ? "E" : "D") + (txtFilter.Tag as IFilter).Id;
				Description = txtFilter.Text;
			}
			catch (Exception ex)
			{
                frmException frm = new frmException(ex);
                frm.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Returns true when a filter is in Tag and a radio button is checked; ShowMessage
				// only decides whether the user is told why validation failed.
				if (txtFilter.Tag == null)
				{
					if (ShowMessage) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMREMOVERECIPIENTFILTER_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

                if (!radioEmail.Checked && !radioDomain.Checked)
                {
                    if (ShowMessage) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMREMOVERECIPIENTFILTER_VALIDATION_NOTYPESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
			}
			catch (Exception ex)
			{
                frmException frm = new frmException(ex);
                frm.ShowDialog();
			}
			return true;
		}

		public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
		{
			NewData = "";
		
			// Key into TranslateIDs for filter IDs; the map must contain this key.
			string tn = "PP4_FILTERS";
			string[] items = OldData.Split("|".ToCharArray());
			foreach (string i in items)
			{
				if (i.Length > 0)
				{
					int q = 0;
					// An item is rewritten only if the part after its first character parses as a
					// positive int that is present in the map; all other items, including
					// non-numeric ones, are copied unchanged. For example, 'E5|D7|' with map 5→12
					// gives 'E12|D7', because empty items are dropped.
					if (int.TryParse(i.Substring(1), out q))
					{
						if (q > 0)
						{
							if (TranslateIDs[tn].ContainsKey(q))
							{
								if (NewData.Length > 0) NewData += "|";
								NewData += (i.Substring(0, 1) + TranslateIDs[tn][q]);
							}
							else
							{
								if (NewData.Length > 0) NewData += "|";
								NewData += i;
							}
						}
						else
						{
							if (NewData.Length > 0) NewData += "|";
							NewData += i;
						}
					}
					else
					{
						if (NewData.Length > 0) NewData += "|";
						NewData += i;
					}
				}
			}

			return true;
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActRemoveRecipientFilter));
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.radioDomain = new System.Windows.Forms.RadioButton();
            this.radioEmail = new System.Windows.Forms.RadioButton();
            this.lblFilter = new System.Windows.Forms.Label();
            this.panelTag = new System.Windows.Forms.Panel();
            this.txtFilter = new Xceed.Editors.WinTextBox();
            this.btnFilter = new Xceed.Editors.WinButton();
            this.picCaption = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
            this.txtFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 108);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
            this.panelOptionsTop.TabIndex = 22;
            // 
            // radioDomain
            // 
            this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDomain.Location = new System.Drawing.Point(0, 75);
            this.radioDomain.Name = "radioDomain";
            this.radioDomain.Size = new System.Drawing.Size(368, 20);
            this.radioDomain.TabIndex = 2;
            this.radioDomain.Text = "remove domain";
            // 
            // radioEmail
            // 
            this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioEmail.Location = new System.Drawing.Point(0, 55);
            this.radioEmail.Name = "radioEmail";
            this.radioEmail.Size = new System.Drawing.Size(368, 20);
            this.radioEmail.TabIndex = 1;
            this.radioEmail.Text = "remove email";
            // 
            // lblFilter
            // 
            this.lblFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFilter.Location = new System.Drawing.Point(0, 16);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(368, 15);
            this.lblFilter.TabIndex = 31;
            this.lblFilter.Text = "filter:";
            // 
            // panelTag
            // 
            this.panelTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTag.Location = new System.Drawing.Point(0, 51);
            this.panelTag.Name = "panelTag";
            this.panelTag.Size = new System.Drawing.Size(368, 4);
            this.panelTag.TabIndex = 32;
            // 
            // txtFilter
            // 
            this.txtFilter.Controls.Add(this.txtFilter.TextBoxArea);
            this.txtFilter.Controls.Add(this.btnFilter);
            this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilter.DropDownButton = null;
            this.txtFilter.Location = new System.Drawing.Point(0, 31);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(368, 20);
            this.txtFilter.TabIndex = 0;
            // 
            // txtFilter.TextBoxArea
            // 
            this.txtFilter.TextBoxArea.Name = "";
            this.txtFilter.TextBoxArea.ReadOnly = true;
            this.txtFilter.TextBoxArea.TabIndex = 0;
            this.txtFilter.TextBoxArea.TabStop = false;
            this.txtFilter.UIStyle = (Xceed.UI.UIStyle)2;
            // 
            // btnFilter
            // 
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter.Location = new System.Drawing.Point(342, 0);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(24, 18);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.Text = "...";
            this.btnFilter.Click += new System.EventHandler(btnFilter_Click);
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(28, 108);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 33;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucActRemoveRecipientFilter
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.radioDomain);
            this.Controls.Add(this.radioEmail);
            this.Controls.Add(this.panelTag);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.panelOptionsTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucActRemoveRecipientFilter";
            this.Size = new System.Drawing.Size(368, 148);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
            this.txtFilter.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void ucActPriMove_Resize(object sender, EventArgs e)
		{
			try
			{
				// The top spacer takes half the control's height minus 40; at the designed height
				// of 148 that is 74 - 40 = 34 pixels.
				this.panelOptionsTop.Height = Height / 2 - 40;
			}
			catch (Exception ex)
			{
                frmException frm = new frmException(ex);
                frm.ShowDialog();
			}
		}

		private void btnFilter_Click(object sender, EventArgs e)
		{
            using (frmSelectFilter select = new frmSelectFilter(_component.Installation, FilterTypeEnum.Service))
            {
                using (new SleepCursor(FindForm()))
                {
                }
                // Preselects the current filter in the picker; Tag is replaced only when the user
                // confirms with OK.
                select.FillList(null, txtFilter.Tag as IFilter);
                if (select.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    txtFilter.Text = select.SelectedFilter.Name;
                    txtFilter.Tag = select.SelectedFilter;
                }
            }
		}
	}
}
