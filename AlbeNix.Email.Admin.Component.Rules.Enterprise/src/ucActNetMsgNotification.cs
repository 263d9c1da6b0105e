/*
 * A Windows Forms editor for the network-message action's data: a user address and a notification
 * template. The data string is a set of '|'-separated options, each starting with a one-letter
 * key: 'A' for the address and 'T' for the template id, as in "Auser1|T7". SetData parses that
 * string into the text boxes, and GetData rebuilds it from them. ValidateSelection requires both
 * parts, and TranslateData remaps template ids through a lookup table. Most methods catch
 * exceptions and show them in frmException instead of passing them on. The control's saved size is
 * loaded at construction and written back in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActNetMsgNotification : Admin.Common.ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblTag;
		/// <summary>
		/// Text shows the template name, while Tag holds the ITemplate object. GetData and
		/// ValidateSelection read only the Tag.
		/// </summary>
		private Xceed.Editors.WinTextBox txtTemplate;
		private Xceed.Editors.WinButton btnTemplate;
		private Xceed.Editors.WinTextBox txtAddress;
		private Xceed.Editors.WinButton btnAddress;

		private IAction _action;
		/// <summary>
		/// Set only in SetData, so both browse buttons depend on SetData having run first.
		/// </summary>
		private IAlbeNixEmailComponent _component;

		public ucActNetMsgNotification(IAction action)
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				Resources.FontUtils.UpdateFont(this);
				// Restores a previously saved size for this control; Dispose saves it again with
				// SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
			
				this._action = action;
				this.lblAddress.Text = Resources.ResourceUtils.GetString("PP4_RULES_FRMSENDNETWORKMESSAGE_LBLUSER");
				this.btnAddress.Text = Resources.ResourceUtils.GetString("BTN_BROWSE");
				this.lblTag.Text = Resources.ResourceUtils.GetString("PP4_RULES_FRMSENDNETWORKMESSAGE_LBLTAG");
				this.btnTemplate.Text = Resources.ResourceUtils.GetString("BTN_BROWSE");
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Saved before base.Dispose, while the control's size is still available.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null)
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		#region ucBaseRuleDialog functions
		public override Image CaptionImage
		{
			get { return this.picCaption.Image; }
		}
		public override Image CategoryImage
		{
			get { return this.picCategory.Image; }
		}
		public override Size MinimumSize
		{
			get { return new Size(450, 240); }
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				this._component = component;
				// The fields are cleared first, so a data string that lacks an option does not
				// keep a value from an earlier SetData call.
				this.txtAddress.Text = "";
				this.txtTemplate.Tag = null;
				this.txtTemplate.Text = "";
				if (Data.Length > 0)
				{
					//split the data
					string[] opts = Data.Split("|".ToCharArray());
					//loop through
					foreach (string opt in opts)
					{
						// Pieces of one character or fewer are skipped. For example, "A|T7",
						// produced by GetData when the address was empty, reloads with an empty
						// address and template 7.
						if (opt.Length > 1)
						{
							// Only the first character selects the field; options with any other
							// key are ignored.
							switch (opt.Substring(0, 1))
							{
								case "A": this.txtAddress.Text = opt.Substring(1); break;
								case "T":
                                    // A new template table is opened for each 'T' option and is
                                    // disposed in the finally block even if the lookup throws.
                                    TableTemplate tmplSelectTemplate = new TableTemplate(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration);
									try
									{
										// A non-numeric id makes Convert.ToInt32 throw; the outer
										// catch then shows the error. If no template has that id,
										// the text and Tag stay cleared and ValidateSelection will
										// later reject the selection.
										ITemplate template = tmplSelectTemplate.GetTemplateByID(Convert.ToInt32(opt.Substring(1)));
										if (template != null)
										{
											this.txtTemplate.Text = template.Name;
											this.txtTemplate.Tag = template;
										}
									}
									finally
									{
										if (tmplSelectTemplate != null) tmplSelectTemplate.Dispose();
									}
									break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}
		public override void GetData(out string Data, out string Description)
		{
			// The outputs are preset to empty strings so they have defined values even if building
			// the data throws.
			Data = "";
			Description = "";
			try
			{
				// For example, address "user1" and template Id 7 give "Auser1|T7"; the description
				// is the address alone.
				Data = "A" + this.txtAddress.Text + "|T" + (this.txtTemplate.Tag as ITemplate).Id.ToString();
                Description = this.txtAddress.Text;
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}
		/// <summary>
		/// Checks the address first, then the template, and returns false at the first one missing.
		/// A message is shown only when ShowMessage is true.
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				if (this.txtAddress.Text.Length == 0)
				{
					if (ShowMessage) MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_RULES_FRMSENDNETWORKMESSAGE_VALIDATION_NOUSERSELECTED"), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if (this.txtTemplate.Tag == null)
				{
					if (ShowMessage) MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_RULES_FRMSENDNETWORKMESSAGE_VALIDATION_NOTEMPLATESELECTED"), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// Rewrites 'T' template ids using TranslateIDs["PP4_TEMPLATES"]. Empty pieces are dropped,
		/// and every other piece is kept as is and rejoined with '|'. For example, "Auser1|T7" with
		/// the mapping 7→15 becomes "Auser1|T15". TranslateIDs must contain the "PP4_TEMPLATES" key
		/// whenever a 'T' option with a positive number is present.
		/// </summary>
		public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
		{
			NewData = "";
            string tableTemplates = "PP4_TEMPLATES";
			string[] opts = OldData.Split("|".ToCharArray());
			int value;
			foreach (string opt in opts)
			{
				if (opt.Length > 0)
				{
					value = 0;
					// A non-numeric remainder, as in "Auser1", fails the parse and is copied
					// unchanged. A numeric address such as "A123" parses but is not 'T', so it is
					// also copied unchanged.
					if (Int32.TryParse(opt.Substring(1), out value))
					{
						if (opt.StartsWith("T") && value > 0)
						{
							// An id missing from the map is kept as it was rather than dropped.
							if (TranslateIDs[tableTemplates].ContainsKey(value))
							{
								if (NewData.Length > 0) NewData += "|";
								NewData += opt.Substring(0, 1) + TranslateIDs[tableTemplates][value].ToString();
							}
							else
							{
								if (NewData.Length > 0) NewData += "|";
								NewData += opt;
							}
						}
						else
						{
							if (NewData.Length > 0) NewData += "|";
							NewData += opt;
						}
					}
					else
					{
						if (NewData.Length > 0) NewData += "|";
						NewData += opt;
					}
				}
			}
			return true;
		}
		#endregion

		#region Layout
        private void ucActPriMove_Resize(object sender, EventArgs e)
        {
            try
            {
                // The top spacer takes half the height minus 40, which pushes the fields down. For
                // example, a height of 240 gives a spacer of 80.
                this.panelOptionsTop.Height = this.Height / 2 - 40;
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }
		#endregion

		#region Control events
		private void btnAddress_Click(object sender, System.EventArgs e)
		{
			//get the users administration component
			IAlbeNixEmailComponent comp = this._component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
			// The Users component is looked up by its assembly file name. This handler has no
			// catch, so the exception thrown here leaves the click handler.
			if (comp == null) throw new Exception("Users component not found");
			//create dialog box
			using (frmSelectUser tmplSelectUser = new frmSelectUser(comp, true))
			{
                tmplSelectUser.FillList(true);
				//display form
				if (tmplSelectUser.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					//update controls
					this.txtAddress.Text = tmplSelectUser.SelectedAddresses;
				}
			}
		}
        private void btnTemplate_Click(object sender, System.EventArgs e)
        {
            // create dialog
            using (frmSelectTemplate dlgSelectTemplate = new frmSelectTemplate(this._component.Installation, TemplateTypeEnum.Notification))
            {
                //fill the list
                dlgSelectTemplate.FillList(null, this.txtTemplate.Tag as ITemplate);
                //display form
                if (dlgSelectTemplate.ShowDialog(this) == DialogResult.OK)
                {
                    //update controls
                    this.txtTemplate.Text = dlgSelectTemplate.SelectedTemplate.Name;
                    // The object itself is stored in Tag so that GetData can read its Id.
                    this.txtTemplate.Tag = dlgSelectTemplate.SelectedTemplate;
                }
            }
        }
        #endregion
        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActNetMsgNotification));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblTag = new System.Windows.Forms.Label();
			this.txtAddress = new Xceed.Editors.WinTextBox();
			this.btnAddress = new Xceed.Editors.WinButton();
			this.txtTemplate = new Xceed.Editors.WinTextBox();
			this.btnTemplate = new Xceed.Editors.WinButton();
			((System.ComponentModel.ISupportInitialize)(this.txtAddress)).BeginInit();
			this.txtAddress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
			this.txtTemplate.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(36, 128);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(12, 128);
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
			this.panelOptionsTop.TabIndex = 25;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 52);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(368, 4);
			this.panel1.TabIndex = 30;
			// 
			// lblAddress
			// 
			this.lblAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAddress.Location = new System.Drawing.Point(0, 16);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(368, 16);
			this.lblAddress.TabIndex = 31;
			this.lblAddress.Text = "address";
			// 
			// lblTag
			// 
			this.lblTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTag.Location = new System.Drawing.Point(0, 56);
			this.lblTag.Name = "lblTag";
			this.lblTag.Size = new System.Drawing.Size(368, 16);
			this.lblTag.TabIndex = 32;
			this.lblTag.Text = "tag:";
			// 
			// txtAddress
			// 
			this.txtAddress.Controls.Add(this.txtAddress.TextBoxArea);
			this.txtAddress.Controls.Add(this.btnAddress);
			this.txtAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAddress.DropDownButton = null;
			this.txtAddress.Location = new System.Drawing.Point(0, 32);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(368, 20);
			this.txtAddress.TabIndex = 0;
			// 
			// txtAddress.TextBoxArea
			// 
			this.txtAddress.TextBoxArea.Name = "";
			this.txtAddress.TextBoxArea.SelectOnFocus = true;
			this.txtAddress.TextBoxArea.TabIndex = 0;
			this.txtAddress.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnAddress
			// 
			this.btnAddress.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAddress.Location = new System.Drawing.Point(342, 0);
			this.btnAddress.Name = "btnAddress";
			this.btnAddress.Size = new System.Drawing.Size(24, 18);
			this.btnAddress.TabIndex = 1;
			this.btnAddress.Text = "...";
			this.btnAddress.Click += new EventHandler(btnAddress_Click);
			// 
			// txtTemplate
			// 
			this.txtTemplate.Controls.Add(this.txtTemplate.TextBoxArea);
			this.txtTemplate.Controls.Add(this.btnTemplate);
			this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTemplate.DropDownButton = null;
			this.txtTemplate.Location = new System.Drawing.Point(0, 72);
			this.txtTemplate.Name = "txtTemplate";
			this.txtTemplate.Size = new System.Drawing.Size(368, 20);
			this.txtTemplate.TabIndex = 1;
			// 
			// txtTemplate.TextBoxArea
			// 
			this.txtTemplate.TextBoxArea.Name = "";
			this.txtTemplate.TextBoxArea.ReadOnly = true;
			this.txtTemplate.TextBoxArea.TabIndex = 0;
			this.txtTemplate.TextBoxArea.TabStop = false;
			this.txtTemplate.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnTemplate
			// 
			this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTemplate.Location = new System.Drawing.Point(342, 0);
			this.btnTemplate.Name = "btnTemplate";
			this.btnTemplate.Size = new System.Drawing.Size(24, 18);
			this.btnTemplate.TabIndex = 1;
			this.btnTemplate.Text = "...";
			this.btnTemplate.Click += new EventHandler(btnTemplate_Click);
			// 
			// ucActNetMsgNotification
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtTemplate);
			this.Controls.Add(this.lblTag);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.panelOptionsTop);
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActNetMsgNotification";
			this.Size = new System.Drawing.Size(368, 156);
			this.Resize += new EventHandler(this.ucActPriMove_Resize);
			((System.ComponentModel.ISupportInitialize)(this.txtAddress)).EndInit();
			this.txtAddress.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
			this.txtTemplate.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
