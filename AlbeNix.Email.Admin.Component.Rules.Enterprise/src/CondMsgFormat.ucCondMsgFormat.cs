/*
 * Provides the edit control for the message-format condition: three checkboxes whose state is
 * stored as a string made of the letters P, H and R. SetData ticks boxes from a stored string,
 * GetData builds the string and a comma-separated caption list from the ticked boxes, and
 * ValidateSelection requires at least one box ticked. Every method with a try block reports a
 * caught exception in an exception dialog instead of letting it propagate. The control's size is
 * loaded from saved layout on construction and saved again on disposal.
 */
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucCondMsgFormat : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
	{
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelOptionsTop;
		private Xceed.Editors.WinCheckBox chkPlain;
		private Xceed.Editors.WinCheckBox chkRtf;
		private Xceed.Editors.WinCheckBox chkHtml;
		private QuariTo.AlbeNix.Email.Data.Common.ICondition _condition;
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;
		public ucCondMsgFormat(QuariTo.AlbeNix.Email.Data.Common.ICondition condition)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				_condition = condition;
				// Resource captions replace the designer text; GetData uses these captions as the
				// description, so they must be in place before it runs.
				this.chkPlain.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFFORMAT_CHKPLAIN");
				this.chkHtml.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFFORMAT_CHKHTML");
				this.chkRtf.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFFORMAT_CHKRTF");
			}
			catch (System.Exception ex)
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
					// Saves the size only on explicit disposal, pairing with the LoadControlSize
					// call in the constructor.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch (System.Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondMsgFormat));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.chkRtf = new Xceed.Editors.WinCheckBox();
			this.chkHtml = new Xceed.Editors.WinCheckBox();
			this.chkPlain = new Xceed.Editors.WinCheckBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.panelOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(8, 92);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(36, 92);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							 this.chkRtf,
																																							 this.chkHtml,
																																							 this.chkPlain,
																																							 this.panelOptionsTop,
																																							 this.picCategory,
																																							 this.picCaption});
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(348, 200);
			this.panelOptions.TabIndex = 18;
			// 
			// chkRtf
			// 
			this.chkRtf.Checked = false;
			this.chkRtf.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkRtf.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkRtf.Location = new System.Drawing.Point(0, 60);
			this.chkRtf.Name = "chkRtf";
			this.chkRtf.Size = new System.Drawing.Size(348, 20);
			this.chkRtf.TabIndex = 20;
			this.chkRtf.Text = "rtf";
			this.chkRtf.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// chkHtml
			// 
			this.chkHtml.Checked = false;
			this.chkHtml.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkHtml.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkHtml.Location = new System.Drawing.Point(0, 40);
			this.chkHtml.Name = "chkHtml";
			this.chkHtml.Size = new System.Drawing.Size(348, 20);
			this.chkHtml.TabIndex = 19;
			this.chkHtml.Text = "html";
			this.chkHtml.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// chkPlain
			// 
			this.chkPlain.Checked = false;
			this.chkPlain.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkPlain.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkPlain.Location = new System.Drawing.Point(0, 20);
			this.chkPlain.Name = "chkPlain";
			this.chkPlain.Size = new System.Drawing.Size(348, 20);
			this.chkPlain.TabIndex = 18;
			this.chkPlain.Text = "plain";
			this.chkPlain.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(348, 20);
			this.panelOptionsTop.TabIndex = 0;
			// 
			// ucCondMsgFormat
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.panelOptions});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondMsgFormat";
			this.Size = new System.Drawing.Size(368, 200);
			this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
			this.panelOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		//////////////////////////////////////////////////////////////////////
		public override System.Drawing.Image CaptionImage
		{
			// Both picture boxes are hidden; they only load these images from the control's
			// resources for the base dialog to use.
			get { return picCaption.Image; }
		}
		public override System.Drawing.Image CategoryImage
		{
			get { return picCategory.Image; }
		}
		public override System.Drawing.Size MinimumSize
		{
			// Returns the same fixed size on every read, whatever the designer Size is.
			get { return new System.Drawing.Size(420, 200); }
		}
		//////////////////////////////////////////////////////////////////////
		public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;
				// A box is ticked if its letter appears anywhere in the string, so order and
				// repeats do not matter; a null Data throws on this line and is reported through
				// the exception dialog with all three boxes unchanged.
				chkPlain.Checked = Data.IndexOf("P") != -1;
				chkHtml.Checked = Data.IndexOf("H") != -1;
				chkRtf.Checked = Data.IndexOf("R") != -1;
			}
			catch (System.Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		public override void GetData(out string Data, out string Description)
		{
			// Both out parameters are assigned before the try block so they hold a value even when
			// an exception is caught.
			Data = "";
			Description = "";
			try
			{
				// Letters are appended in the fixed order P, H, R with commas only between
				// captions: with plain and rtf ticked, Data is "PR" and Description is the
				// lower-cased plain caption, a comma, then the rtf caption.
				if (chkPlain.Checked)
				{
					Data = Data + "P";
					if (Description.Length > 0)
						Description += ",";
					Description = Description + chkPlain.Text.ToLower();
				}
				if (chkHtml.Checked)
				{
					Data = Data + "H";
					if (Description.Length > 0)
						Description += ",";
					Description = Description + chkHtml.Text;
				}
				if (chkRtf.Checked)
				{
					Data = Data + "R";
					if (Description.Length > 0)
						Description += ",";
					Description = Description + chkRtf.Text;
				}
			}
			catch (System.Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Fails only when no box is ticked; ShowMessage false lets callers check without a
				// message box.
				if (!chkPlain.Checked && !chkHtml.Checked && !chkRtf.Checked)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFFORMAT_VALIDATION_NOOPTIONSPECIFIED"),
														ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch (System.Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
			return true;
		}
		private void ucCondFileSize_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// panelOptions is docked left, so it follows the control height; the top spacer
				// takes half of it less 30 with integer division, e.g. a 200-pixel panel gives a
				// 70-pixel spacer above the checkboxes.
				panelOptionsTop.Height = (panelOptions.Height / 2) - 30;
			}
			catch (System.Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		//////////////////////////////////////////////////////////////////////
	}
}
