/*
 * A wizard page that shows three greylisting times and moves them between numeric boxes and a
 * remote Config object. LoadPropertyData connects to the installation's computer, reloads Config
 * and turns its block and short-accept TimeSpans into whole minutes and its long-accept span into
 * whole days. SavePropertyData connects again, reloads, and writes the box values back as
 * TimeSpans. The three boxes share one KeyPress filter, and each has its own Validating handler
 * that keeps focus in the box until the value is in range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Text;
using QuariTo.AlbeNix.Email.GreyListing.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Wizard step for the greylisting settings.
	/// </summary>
	public class ucStepGreylistSettings : ucBaseWizard
	{

		private PictureBox picCaption;
        private Xceed.Editors.WinPanel winPanel5;
        private Label lblBlockMin;
        /// <summary>
        /// Holds the block period in whole minutes; its Tag keeps the value as loaded.
        /// </summary>
        private Xceed.Editors.WinNumericTextBox txtBlock;
        private Label lblBlock;
        /// <summary>
        /// A 4-pixel spacer docked between the first and second rows.
        /// </summary>
        private Panel panel1;
        private Xceed.Editors.WinPanel winPanel6;
        private Label lblAcceptMin;
        /// <summary>
        /// Holds the short acceptance period in whole minutes.
        /// </summary>
        private Xceed.Editors.WinNumericTextBox txtAccept;
        private Label lblAccept;
        private Panel panel2;
        private Xceed.Editors.WinPanel winPanel9;
        private Label lblStoreDays;
        /// <summary>
        /// Holds the long acceptance period in whole days.
        /// </summary>
        private Xceed.Editors.WinNumericTextBox txtStore;
        private Label lblStore;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucStepGreylistSettings()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            FontUtils.UpdateFont(this);

            lblBlock.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLBLOCK");
            // lblBlockMin and lblAcceptMin read the same resource key, so both show the same unit
            // text.
            lblBlockMin.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLMIN");
            lblAccept.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLACCEPT");
            lblAcceptMin.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLMIN");
            lblStore.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLSTORE");
            lblStoreDays.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLDAYS");
            // Texts are set first so the width fits the localised caption; the other labels copy
            // it so all three boxes line up.
            FontUtils.EnsureControlWidth(lblBlock);
            lblAccept.Width = lblBlock.Width;
            lblStore.Width = lblBlock.Width;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when disposing is true, while base.Dispose runs in both
			// cases.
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
		/// Fills the out parameters that the wizard host uses for the page caption, the images, the
		/// step position and the Back and Next buttons.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TABGENERAL");
			TitleDesc = ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TABGENERALDESC");
			// The page sets no information text.
			InformationText = "";

			// picCaption is hidden and serves only as the holder of this image.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			// This page is the only step of its wizard.
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// Range checks happen only in the Validating handlers of the boxes.
			return true;
		}

        /// <summary>
        /// Returns true once all three boxes are filled from the remote values, and false after
        /// showing an error if any step throws.
        /// </summary>
        public override bool LoadPropertyData(object Item)
        {
            try
            {
                // Item and its LastModified stamp are stored on ItemDataList before the remote
                // call, so they are set even when the connection then fails.
                base.ItemDataList.Object = Item;
                // Item must implement ISetting; otherwise this throws and is reported as a failed
                // connection.
                base.ItemDataList.LastModified = (Item as ISetting).LastModified;

				// The connection goes to the computer of this folder's installation and passes the
				// UseNetSecurity setting.
				Config target = (Config)RemoteUtils.Connect(this.Folder.Installation.Computer, typeof(Config), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
				// Reload is called on the connected object before any value is read from it.
				target.Reload();
                // Convert.ToInt32 rounds to the nearest whole minute, halves to even: 90 seconds
                // (1.5) shows as 2, 150 seconds (2.5) also as 2.
                txtBlock.Value = Convert.ToInt32(target.BlockUntil.TotalMinutes);
                txtBlock.Tag = txtBlock.Value;
                // The short acceptance span is rounded to minutes in the same way as the block
                // span.
                txtAccept.Value = Convert.ToInt32(target.AcceptUntilShort.TotalMinutes);
                txtAccept.Tag = txtAccept.Value;
                // A stored span of 36 hours is 1.5 days and shows as 2.
                txtStore.Value = Convert.ToInt32(target.AcceptUntilLong.TotalDays);
                txtStore.Tag = txtStore.Value;

            }
            catch (Exception e)
            {
                // Any failure above, not only a connection error, ends up with this message and a
                // false result.
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", this.Installation.Computer.Name, e.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A false result leaves the boxes with whatever values they held before the
                // failure.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the three box values to a freshly reloaded remote Config and returns false after
        /// showing an error if anything throws.
        /// </summary>
        public override bool SavePropertyData()
        {
            try
            {
                // The ranges are not checked again here, and Convert.ToInt32 turns a null Value
                // into 0, so an empty box is written as a zero span.
                Config target = (Config)RemoteUtils.Connect(this.Folder.Installation.Computer, typeof(Config), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                target.Reload();

                // TimeSpan(hours, minutes, seconds) normalises large minute counts: 90 becomes
                // 1:30:00, and the 9999 maximum is just under 7 days.
                target.BlockUntil = new TimeSpan(0, Convert.ToInt32(txtBlock.Value), 0);
                // Also converts minutes through TimeSpan(hours, minutes, seconds), so 9999 gives 6
                // days 22:39:00.
                target.AcceptUntilShort = new TimeSpan(0, Convert.ToInt32(txtAccept.Value), 0);
                // TimeSpan(days, hours, minutes, seconds), so 30 gives exactly 30 days.
                target.AcceptUntilLong = new TimeSpan(Convert.ToInt32(txtStore.Value), 0,0, 0);

            }
            catch (Exception e)
            {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", this.Installation.Computer.Name, e.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #region Form events

        private void txtBlock_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Shared by all three boxes, so only whole non-negative numbers can be typed.
            if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
            {
                // Setting Handled keeps the key from reaching the text area, and all other keys
                // are left to the control.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Allows only whole values from 1 to 9999: 0 and 10000 are rejected, while 1 and 9999
        /// pass.
        /// </summary>
        private void txtBlock_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any exception during the check or the message box is swallowed, and the box is then
            // left without cancelling.
            try
            {
                int min = 1;
                int max = 9999;

                // An empty box has no value and is treated as out of range.
                if (!((sender as Xceed.Editors.WinNumericTextBox).Value is int) || (int)(sender as Xceed.Editors.WinNumericTextBox).Value < min || (int)(sender as Xceed.Editors.WinNumericTextBox).Value > max)
                {
                    // A disabled box shows no message but is still held by the cancel below.
                    if ((sender as Xceed.Editors.WinNumericTextBox).Enabled == true) MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling keeps focus in the box until the value lies within min..max.
                    e.Cancel = true;
                }

            }
            catch
            {
            }
        }


        /// <summary>
        /// Applies the same 1 to 9999 minute check to the short acceptance box.
        /// </summary>
        private void txtAccept_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int min = 1;
                int max = 9999;

                if (!((sender as Xceed.Editors.WinNumericTextBox).Value is int) || (int)(sender as Xceed.Editors.WinNumericTextBox).Value < min || (int)(sender as Xceed.Editors.WinNumericTextBox).Value > max)
                {
                    if ((sender as Xceed.Editors.WinNumericTextBox).Enabled == true) MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Applies the range check to the long acceptance box, which holds days.
        /// </summary>
        private void txtStore_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int min = 1;
                // Store is counted in days, so its ceiling is 999 rather than the 9999 used for
                // minutes.
                int max = 999;

                // A value of 1000 fails here, although the minute boxes would accept it.
                if (!((sender as Xceed.Editors.WinNumericTextBox).Value is int) || (int)(sender as Xceed.Editors.WinNumericTextBox).Value < min || (int)(sender as Xceed.Editors.WinNumericTextBox).Value > max)
                {
                    if ((sender as Xceed.Editors.WinNumericTextBox).Enabled == true) MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }

            }
            catch
            {
            }
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Designer code that builds three rows, each a WinPanel with a caption label, a numeric
        /// box and a unit label, all docked left. The rows are docked to the top with 4-pixel
        /// spacer panels between them. Controls are added in reverse order because the control
        /// added last docks first, so winPanel5 ends up at the top and lblBlock at the far left.
        /// The shared KeyPress handler and the Validating handler for each box are also wired up
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepGreylistSettings));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel5 = new Xceed.Editors.WinPanel();
            this.lblBlockMin = new System.Windows.Forms.Label();
            this.txtBlock = new Xceed.Editors.WinNumericTextBox();
            this.lblBlock = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.winPanel6 = new Xceed.Editors.WinPanel();
            this.lblAcceptMin = new System.Windows.Forms.Label();
            this.txtAccept = new Xceed.Editors.WinNumericTextBox();
            this.lblAccept = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.winPanel9 = new Xceed.Editors.WinPanel();
            this.lblStoreDays = new System.Windows.Forms.Label();
            this.txtStore = new Xceed.Editors.WinNumericTextBox();
            this.lblStore = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.winPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlock)).BeginInit();
            this.winPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccept)).BeginInit();
            this.winPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStore)).BeginInit();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(13, 107);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(24, 20);
            this.picCaption.TabIndex = 6;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // winPanel5
            // 
            this.winPanel5.Controls.Add(this.lblBlockMin);
            this.winPanel5.Controls.Add(this.txtBlock);
            this.winPanel5.Controls.Add(this.lblBlock);
            this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel5.Location = new System.Drawing.Point(0, 0);
            this.winPanel5.Name = "winPanel5";
            this.winPanel5.Size = new System.Drawing.Size(464, 21);
            this.winPanel5.TabIndex = 86;
            // 
            // lblBlockMin
            // 
            this.lblBlockMin.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBlockMin.Location = new System.Drawing.Point(236, 0);
            this.lblBlockMin.Name = "lblBlockMin";
            this.lblBlockMin.Size = new System.Drawing.Size(76, 21);
            this.lblBlockMin.TabIndex = 81;
            this.lblBlockMin.Text = "minutes";
            this.lblBlockMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBlock
            // 
            this.txtBlock.AllowDropDown = false;
            this.txtBlock.DataType = typeof(int);
            this.txtBlock.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock.DropDownButton = null;
            // 
            // txtBlock.DropDownControl
            // 
            this.txtBlock.DropDownControl.CausesValidation = false;
            this.txtBlock.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtBlock.DropDownControl.TabIndex = 0;
            this.txtBlock.Location = new System.Drawing.Point(196, 0);
            this.txtBlock.Name = "txtBlock";
            this.txtBlock.Size = new System.Drawing.Size(40, 21);
            this.txtBlock.TabIndex = 80;
            // 
            // txtBlock.TextBoxArea
            // 
            this.txtBlock.TextBoxArea.Name = "";
            this.txtBlock.TextBoxArea.SelectOnFocus = true;
            this.txtBlock.TextBoxArea.TabIndex = 0;
            this.txtBlock.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBlock_TextBoxArea_KeyPress);
            this.txtBlock.Validating += new System.ComponentModel.CancelEventHandler(this.txtBlock_Validating);
            // 
            // lblBlock
            // 
            this.lblBlock.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBlock.Location = new System.Drawing.Point(0, 0);
            this.lblBlock.Name = "lblBlock";
            this.lblBlock.Size = new System.Drawing.Size(196, 21);
            this.lblBlock.TabIndex = 79;
            this.lblBlock.Text = "Block new connections for";
            this.lblBlock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 4);
            this.panel1.TabIndex = 87;
            // 
            // winPanel6
            // 
            this.winPanel6.Controls.Add(this.lblAcceptMin);
            this.winPanel6.Controls.Add(this.txtAccept);
            this.winPanel6.Controls.Add(this.lblAccept);
            this.winPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel6.Location = new System.Drawing.Point(0, 25);
            this.winPanel6.Name = "winPanel6";
            this.winPanel6.Size = new System.Drawing.Size(464, 21);
            this.winPanel6.TabIndex = 88;
            // 
            // lblAcceptMin
            // 
            this.lblAcceptMin.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAcceptMin.Location = new System.Drawing.Point(236, 0);
            this.lblAcceptMin.Name = "lblAcceptMin";
            this.lblAcceptMin.Size = new System.Drawing.Size(76, 21);
            this.lblAcceptMin.TabIndex = 81;
            this.lblAcceptMin.Text = "minutes";
            this.lblAcceptMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAccept
            // 
            this.txtAccept.AllowDropDown = false;
            this.txtAccept.DataType = typeof(int);
            this.txtAccept.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtAccept.DropDownButton = null;
            // 
            // txtAccept.DropDownControl
            // 
            this.txtAccept.DropDownControl.CausesValidation = false;
            this.txtAccept.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtAccept.DropDownControl.TabIndex = 0;
            this.txtAccept.Location = new System.Drawing.Point(196, 0);
            this.txtAccept.Name = "txtAccept";
            this.txtAccept.Size = new System.Drawing.Size(40, 21);
            this.txtAccept.TabIndex = 80;
            // 
            // txtAccept.TextBoxArea
            // 
            this.txtAccept.TextBoxArea.Name = "";
            this.txtAccept.TextBoxArea.SelectOnFocus = true;
            this.txtAccept.TextBoxArea.TabIndex = 0;
            this.txtAccept.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBlock_TextBoxArea_KeyPress);
            this.txtAccept.Validating += new System.ComponentModel.CancelEventHandler(this.txtAccept_Validating);
            // 
            // lblAccept
            // 
            this.lblAccept.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAccept.Location = new System.Drawing.Point(0, 0);
            this.lblAccept.Name = "lblAccept";
            this.lblAccept.Size = new System.Drawing.Size(196, 21);
            this.lblAccept.TabIndex = 79;
            this.lblAccept.Text = "Accept re-sending attempts for";
            this.lblAccept.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 46);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(464, 4);
            this.panel2.TabIndex = 89;
            // 
            // winPanel9
            // 
            this.winPanel9.Controls.Add(this.lblStoreDays);
            this.winPanel9.Controls.Add(this.txtStore);
            this.winPanel9.Controls.Add(this.lblStore);
            this.winPanel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel9.Location = new System.Drawing.Point(0, 50);
            this.winPanel9.Name = "winPanel9";
            this.winPanel9.Size = new System.Drawing.Size(464, 21);
            this.winPanel9.TabIndex = 90;
            // 
            // lblStoreDays
            // 
            this.lblStoreDays.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStoreDays.Location = new System.Drawing.Point(236, 0);
            this.lblStoreDays.Name = "lblStoreDays";
            this.lblStoreDays.Size = new System.Drawing.Size(76, 21);
            this.lblStoreDays.TabIndex = 81;
            this.lblStoreDays.Text = "days";
            this.lblStoreDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtStore
            // 
            this.txtStore.AllowDropDown = false;
            this.txtStore.DataType = typeof(int);
            this.txtStore.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtStore.DropDownButton = null;
            // 
            // txtStore.DropDownControl
            // 
            this.txtStore.DropDownControl.CausesValidation = false;
            this.txtStore.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtStore.DropDownControl.TabIndex = 0;
            this.txtStore.Location = new System.Drawing.Point(196, 0);
            this.txtStore.Name = "txtStore";
            this.txtStore.Size = new System.Drawing.Size(40, 21);
            this.txtStore.TabIndex = 80;
            // 
            // txtStore.TextBoxArea
            // 
            this.txtStore.TextBoxArea.Name = "";
            this.txtStore.TextBoxArea.SelectOnFocus = true;
            this.txtStore.TextBoxArea.TabIndex = 0;
            this.txtStore.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBlock_TextBoxArea_KeyPress);
            this.txtStore.Validating += new System.ComponentModel.CancelEventHandler(this.txtStore_Validating);
            // 
            // lblStore
            // 
            this.lblStore.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStore.Location = new System.Drawing.Point(0, 0);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(196, 21);
            this.lblStore.TabIndex = 79;
            this.lblStore.Text = "Store successful connections for";
            this.lblStore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucStepGreylistSettings
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel9);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.winPanel6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.winPanel5);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStepGreylistSettings";
            this.Size = new System.Drawing.Size(464, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.winPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBlock)).EndInit();
            this.winPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAccept)).EndInit();
            this.winPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtStore)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
