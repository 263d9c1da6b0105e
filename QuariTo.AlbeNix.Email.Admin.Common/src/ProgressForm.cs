/*
 * Shows a topmost progress window that does not take focus, with a one-line message, an optional
 * progress bar with a minutes-remaining estimate, a detail line and an optional cancel button.
 * Each constructor builds the controls, fills in localized text and centres the window over the
 * parent control or the primary screen. It then shows the window modelessly, pumps messages and
 * records the window in the static CurrentlyVisible slot, which CloseAndDispose clears. Callers
 * use it on the UI thread: ShowStatus reveals the bar, StepStatus or UpdateStatus advance it,
 * HideStatus collapses it, and the caller polls Cancel or supplies a click handler. Most update
 * methods call Application.DoEvents, so the window repaints while the caller's long loop holds the
 * same thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.Exchange.Sisa;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using Xceed.Editors;
using System.Drawing.Drawing2D;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ProgressForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.ProgressBar pbMain;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.Panel panelClient;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Stays null with the first constructor. It is used for centring and, in CloseAndDispose,
		/// to bring the owning form back to the front.
		/// </summary>
		private Control ParentControl = null;
        public System.Windows.Forms.Label lblDetail;
        private PictureBox pictureBox1;
        private WinButton btnCancel;
        private Label lblTitleDesc;
        private Label lblTitle;
        /// <summary>
        /// Set to true only by btnCancel_Click and never reset here. The window stays open, so the
        /// caller's loop must check this flag.
        /// </summary>
        public bool Cancel = false;

        /// <summary>
        /// When true, StepStatus writes a time-remaining text into lblDetail.
        /// </summary>
        private bool ShowEstimatedTimeLeft = false;

        /// <summary>
        /// Tick of the previous timed step; 0 means no step has been timed yet.
        /// </summary>
        private long EstimatedLastTick = 0;
        /// <summary>
        /// Length of the first measured step in milliseconds, once it is non-zero. Only StepStatus
        /// changes these three fields.
        /// </summary>
        private long LastStepLen = 0;
        /// <summary>
        /// Minutes last shown; -1 means no estimate has been shown yet.
        /// </summary>
        private long LastMinutesLeft = -1;

        /// <summary>
        /// Set by every constructor after Show, so it holds the most recently built window, and
        /// cleared by CloseAndDispose.
        /// </summary>
        public static Form CurrentlyVisible = null;


		/// <summary>
		/// Centres on the primary screen and starts with the bar hidden.
		/// </summary>
		public ProgressForm(string message, bool ShowCancel)
		{
            try
            {                
                InitializeComponent();
                FontUtils.UpdateFont(this);    
                
                // Title
                this.Text = ResourceUtils.GetString("PROGRESSFORM_CAPTION");
                this.lblTitle.Text = ResourceUtils.GetString("PROGRESSFORM_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("PROGRESSFORM_TITLEDESC");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");

                this.UpdateMessage(message);
				this.pbMain.Visible = false;
				// Reclaims the height of the hidden bar. ShowStatus adds the same 10 back when it
				// shows the bar, and HideStatus removes it again.
				this.Height -= 10;
                // With a 1920-pixel-wide screen and a Width of 450, Left = 960 - 225 = 735.
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/2 - Width/2;
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height/2 - Height/2;

                this.btnCancel.Visible = ShowCancel;

                // Show is modeless and returns at once, so the caller continues its work while the
                // window stays up.
                this.Show();

                // Lets the window paint before the caller's work blocks the thread.
                Application.DoEvents();

                ProgressForm.CurrentlyVisible = this;
            }
            catch(Exception err)
            {
                // A failure during construction is shown in a dialog instead of being thrown, so
                // the caller still gets an instance, which may be only partly set up.
                frmException frm = new frmException(err);
                frm.ShowDialog();
            }
		}

        public ProgressForm(Control parent, string message, bool ShowCancel)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);    

                this.ParentControl = parent;

                // Title
                this.Text = ResourceUtils.GetString("PROGRESSFORM_CAPTION");
                this.lblTitle.Text = ResourceUtils.GetString("PROGRESSFORM_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("PROGRESSFORM_TITLEDESC");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");

                this.UpdateMessage(message);
                this.pbMain.Visible = false;
                this.Height -= 10;
                if (parent != null)
                {
                    // Centres on the parent's midpoint. For example, with parent Left 100 and
                    // Width 800 and this Width 450: 100 - 225 + 400 = 275. For a child control,
                    // Left and Top are relative to its container, not the screen.
                    this.Left = (parent.Left - Width / 2) + (parent.Width / 2);
                    this.Top = (parent.Top - Height / 2) + (parent.Height / 2);
                }
                else
                {
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
                }
                this.btnCancel.Visible = ShowCancel;

                this.Show();

                Application.DoEvents();

                ProgressForm.CurrentlyVisible = this;
            }
            catch (Exception err)
            {
                frmException frm = new frmException(err);
                frm.ShowDialog();
            }
        }



        /// <summary>
        /// The Cancel button keeps its designer visibility, which is visible.
        /// </summary>
        public ProgressForm(Control parent, string message, EventHandler canceleventhandler)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);    

                this.ParentControl = parent;

                // Title
                this.Text = ResourceUtils.GetString("PROGRESSFORM_CAPTION");
                this.lblTitle.Text = ResourceUtils.GetString("PROGRESSFORM_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("PROGRESSFORM_TITLEDESC");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");

                this.UpdateMessage(message);
                this.pbMain.Visible = false;
                this.Height -= 10;
                if (parent != null)
                {
                    this.Left = (parent.Left - Width / 2) + (parent.Width / 2);
                    this.Top = (parent.Top - Height / 2) + (parent.Height / 2);
                }
                else
                {
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
                }
                // Added alongside the designer's btnCancel_Click, so a click both runs the
                // caller's handler and sets Cancel.
                this.btnCancel.Click += canceleventhandler;

                this.Show();

                Application.DoEvents();

                ProgressForm.CurrentlyVisible = this;
            }
            catch (Exception err)
            {
                frmException frm = new frmException(err);
                frm.ShowDialog();
            }
        }


		/// <summary>
		/// Leaves the bar visible with the full height, so a later ShowStatus does not grow the
		/// window again.
		/// </summary>
		public ProgressForm(Control parent, string message, int maxvalue, bool ShowCancel)
		{
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);    

                this.ParentControl = parent;

                // Title
                this.Text = ResourceUtils.GetString("PROGRESSFORM_CAPTION");
                this.lblTitle.Text = ResourceUtils.GetString("PROGRESSFORM_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("PROGRESSFORM_TITLEDESC");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");

                this.UpdateMessage(message);
                if (parent != null)
                {
                    this.Left = (parent.Left - Width / 2) + (parent.Width / 2);
                    this.Top = (parent.Top - Height / 2) + (parent.Height / 2);
                }
                else
                {
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
                }
                this.pbMain.Minimum = 0;
                // A negative maxvalue makes ProgressBar throw here, which ends up in the
                // frmException dialog.
                this.pbMain.Maximum = maxvalue;

                this.btnCancel.Visible = ShowCancel;

                this.Show();

                Application.DoEvents();

                ProgressForm.CurrentlyVisible = this;
            }
            catch (Exception err)
            {
                frmException frm = new frmException(err);
                frm.ShowDialog();
            }
		}
        public ProgressForm(Control parent, string message, int maxvalue, bool ShowCancel, bool ShowEstimatedTimeLeft)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);    

                this.ParentControl = parent;
                // Turns on the minutes-remaining text produced by StepStatus.
                this.ShowEstimatedTimeLeft = ShowEstimatedTimeLeft;

                // Title
                this.Text = ResourceUtils.GetString("PROGRESSFORM_CAPTION");
                this.lblTitle.Text = ResourceUtils.GetString("PROGRESSFORM_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("PROGRESSFORM_TITLEDESC");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");

                this.UpdateMessage(message);
                if (parent != null)
                {
                    this.Left = (parent.Left - Width / 2) + (parent.Width / 2);
                    this.Top = (parent.Top - Height / 2) + (parent.Height / 2);
                }
                else
                {
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
                }
                this.pbMain.Minimum = 0;
                this.pbMain.Maximum = maxvalue;

                this.btnCancel.Visible = ShowCancel;

                this.Show();

                Application.DoEvents();

                ProgressForm.CurrentlyVisible = this;
            }
            catch (Exception err)
            {
                frmException frm = new frmException(err);
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Combines the visible bar from the maxvalue constructors with the handler wiring of the
        /// event-handler constructors.
        /// </summary>
        public ProgressForm(Control parent, string message, int maxvalue, EventHandler canceleventhandler)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);    

                this.ParentControl = parent;

                // Title
                this.Text = ResourceUtils.GetString("PROGRESSFORM_CAPTION");
                this.lblTitle.Text = ResourceUtils.GetString("PROGRESSFORM_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("PROGRESSFORM_TITLEDESC");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");

                this.UpdateMessage(message);
                if (parent != null)
                {
                    this.Left = (parent.Left - Width / 2) + (parent.Width / 2);
                    this.Top = (parent.Top - Height / 2) + (parent.Height / 2);
                }
                else
                {
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
                }
                this.pbMain.Minimum = 0;
                this.pbMain.Maximum = maxvalue;

                this.btnCancel.Click += canceleventhandler;

                this.Show();

                Application.DoEvents();

                ProgressForm.CurrentlyVisible = this;
            }
            catch (Exception err)
            {
                frmException frm = new frmException(err);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Exceptions raised while disposing are shown in a dialog rather than passed to the
        /// caller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception err)
            {
                frmException frm = new frmException(err);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Lets the caller show or hide the Cancel button after construction.
        /// </summary>
        public bool ShowCancel
        {
            get
            {
                return this.btnCancel.Visible;
            }
            set
            {
                this.btnCancel.Visible = value;
            }
        }

        public void UpdateTitle(string Title)
        {
            try
            {
                lblTitle.Text = Title;
                Application.DoEvents();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns the estimate off. It resets Value to 0 before changing the range, so the bar
        /// restarts empty.
        /// </summary>
        public void ShowStatus(int maxvalue)
        {
            try
            {
                this.lblDetail.Text = "";

                this.ShowEstimatedTimeLeft = false;
                this.pbMain.Value = 0;
                this.pbMain.Minimum = 0;
                this.pbMain.Maximum = maxvalue;
                // Grows the window only when the bar was hidden, so repeated calls do not keep
                // enlarging it.
                if( !this.pbMain.Visible )
                {
                    this.pbMain.Visible = true;
                    this.Height += 10;
                }
            }
            catch 
            {
            }
            // Runs outside the try, so the window repaints even when setting the range throws.
            Application.DoEvents();  
        }

        /// <summary>
        /// Same as the other ShowStatus, except the estimate flag is taken from the argument.
        /// </summary>
        public void ShowStatus(int maxvalue, bool ShowEstimatedTimeLeft)
        {
            try
            {
                this.lblDetail.Text = "";

                this.ShowEstimatedTimeLeft = ShowEstimatedTimeLeft;
                this.pbMain.Value = 0;
                this.pbMain.Minimum = 0;
                this.pbMain.Maximum = maxvalue;
                if (!this.pbMain.Visible)
                {
                    this.pbMain.Visible = true;
                    this.Height += 10;
                }
            }
            catch
            {
            }
            Application.DoEvents();
        }

        public void HideStatus()
        {
            try
            {
                // The guard keeps the height change paired with ShowStatus, so hiding twice does
                // not shrink the window twice.
                if (this.pbMain.Visible)
                {
                    this.pbMain.Minimum = 0;
                    this.pbMain.Visible = false;
                    this.Height -= 10;
                    this.lblDetail.Text = "";
                }
                Application.DoEvents();
            }
            catch
            {
            }
        }

        public void StepStatus()
        {
            try
            {
                // Caps Value at Maximum; extra steps past the end are ignored.
                if (this.pbMain.Value < this.pbMain.Maximum)
                {
                    this.pbMain.Value += 1;
                }

                if (this.ShowEstimatedTimeLeft)
                {
                    
                    // The first timed step only records the clock, so no estimate appears until
                    // the second step.
                    if (EstimatedLastTick == 0)
                    {
                        EstimatedLastTick = DateTime.Now.Ticks;
                    }
                    else
                    {
                        long nTick = DateTime.Now.Ticks;
                        // Milliseconds since the previous step.
                        long StepLen = (nTick - EstimatedLastTick) / TimeSpan.TicksPerMillisecond;
                        EstimatedLastTick = nTick;

                        // Set only while it is still 0, so later steps are averaged with the first
                        // measured step rather than with the one just before.
                        if (LastStepLen == 0)
                        {
                            LastStepLen = StepLen;
                        }

                        // For example, with StepLen 1200, LastStepLen 800, Maximum 500 and Value
                        // 200: the average is 1000, so TimeLeft = 500000 - 200000 = 300000 ms and
                        // MinutesLeft = 5.
                        long AverageStepMillisecond = (StepLen + LastStepLen) / 2;
                        long TotalTime = AverageStepMillisecond * pbMain.Maximum;
                        long DoneTime = AverageStepMillisecond * pbMain.Value;
                        long TimeLeft = TotalTime - DoneTime;
                        long MinutesLeft = TimeLeft / 1000 / 60;

                        // Once shown, the estimate never goes up, only holds or falls.
                        if (MinutesLeft > LastMinutesLeft && LastMinutesLeft != -1)
                        {
                            MinutesLeft = LastMinutesLeft;
                        }

                        LastMinutesLeft = MinutesLeft;

                        if (MinutesLeft == 0)
                        {
                            this.lblDetail.Text = ResourceUtils.GetString("PROGRESSFORM_TIMEREMAININGLESSTHANAMINUTE");
                        }
                        else
                        {
                            // Integer division rounds down, so the +1 rounds up; in the worked
                            // case the text shows 6.
                            this.lblDetail.Text = ResourceUtils.GetString("PROGRESSFORM_TIMEREMAININGMINUTES", Convert.ToString(MinutesLeft + 1));
                        }
                    }
                }

                Application.DoEvents();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Sets Value directly without touching the estimate. A value outside Minimum to Maximum
        /// throws in the setter and is swallowed, leaving the bar unchanged.
        /// </summary>
        public void UpdateStatus(int progress)
        {
            try
            {
                this.pbMain.Value = progress;
                Application.DoEvents();
            }
            catch
            {
            }
        }
    
        /// <summary>
        /// Fits the message to lblProgress's width by cutting one character at a time and appending
        /// "...", measuring again after each cut. For example, if the full text is too wide,
        /// "Reading user list" is tried as "Reading user lis...", then "Reading user li...", and so
        /// on until it fits.
        /// </summary>
        public void UpdateMessage(string message)
        {
            try
            {
                string displaymessage = message;
                string tmpstring = message;

                Graphics g = this.CreateGraphics();

                SizeF bounds = g.MeasureString(tmpstring, this.lblProgress.Font);
                // If every character is removed, the label shows just "..." even if that still
                // does not fit.
                while (bounds.Width > this.lblProgress.Width && displaymessage.Length > 0)
                {
                    displaymessage = displaymessage.Substring(0, displaymessage.Length - 1);
                    tmpstring = displaymessage + "...";
                    bounds = g.MeasureString(tmpstring, this.lblProgress.Font);
                }

                g.Dispose();

                this.lblProgress.Text = tmpstring;
        
                Application.DoEvents();
            }
            catch
            {
            }

        }

        /// <summary>
        /// When the estimate is on, StepStatus overwrites this label on every timed step.
        /// </summary>
        public void UpdateDetailMessage(string message)
        {
            try
            {
                this.lblDetail.Text = message;
                Application.DoEvents();
            }
            catch
            {
            }
        }

		/// <summary>
		/// Clears the static slot and brings the owning form back to the front before closing.
		/// Closing a modelessly shown form also disposes it.
		/// </summary>
		public void CloseAndDispose()
		{
            try
            {
                ProgressForm.CurrentlyVisible = null;
                if (this.ParentControl is System.Windows.Forms.UserControl)
                {
                    (this.ParentControl as System.Windows.Forms.UserControl).FindForm().BringToFront();
                }
                else if (this.ParentControl is System.Windows.Forms.Form)
                {
                    (this.ParentControl as System.Windows.Forms.Form).BringToFront();
                }
            }
            catch
            {
            }

            // Outside the try, so the window closes even when bringing the parent forward fails.
            this.Close();
		}

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Pumping messages here makes showing or hiding repaint immediately.
            base.OnVisibleChanged(e);
            Application.DoEvents();
        }

        /// <summary>
        /// Returning true makes Show display the window without activating it. Keyboard focus stays
        /// with the caller's window, while TopMost keeps this window above it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            // make sure our progress form doesnt scroll everyone elses to the top
            get { return true; }
        }

        /// <summary>
        /// Only raises the flag; the window stays open until the caller reacts and calls
        /// CloseAndDispose.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cancel = true;
            }
            catch
            {
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Inside panelClient the last-added Top-docked control is placed highest, so lblProgress
		/// sits above the bar and lblDetail sits below it, as their locations show. btnCancel is
		/// both AcceptButton and CancelButton, so Enter or Escape click it when the window has
		/// focus. StartPosition is Manual, so the constructors' Left and Top take effect.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressForm));
			this.panelDesc = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.lblDetail = new System.Windows.Forms.Label();
			this.pbMain = new System.Windows.Forms.ProgressBar();
			this.lblProgress = new System.Windows.Forms.Label();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.panelDesc.SuspendLayout();
			this.panelClient.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDesc
			// 
			this.panelDesc.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
			this.panelDesc.Controls.Add(this.lblTitleDesc);
			this.panelDesc.Controls.Add(this.lblTitle);
			this.panelDesc.Controls.Add(this.pictureBox1);
			this.panelDesc.Controls.Add(this.panelCaption_Sep1);
			this.panelDesc.Controls.Add(this.panelCaption_sep2);
			this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDesc.Location = new System.Drawing.Point(0, 0);
			this.panelDesc.Name = "panelDesc";
			this.panelDesc.Size = new System.Drawing.Size(444, 40);
			this.panelDesc.TabIndex = 4;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(412, 16);
			this.lblTitleDesc.TabIndex = 46;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(412, 20);
			this.lblTitle.TabIndex = 47;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 38);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// panelCaption_Sep1
			// 
			this.panelCaption_Sep1.BackColor = System.Drawing.Color.DarkGray;
			this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_Sep1.Name = "panelCaption_Sep1";
			this.panelCaption_Sep1.Size = new System.Drawing.Size(444, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_sep2
			// 
			this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep2.Name = "panelCaption_sep2";
			this.panelCaption_sep2.Size = new System.Drawing.Size(444, 1);
			this.panelCaption_sep2.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.lblDetail);
			this.panelClient.Controls.Add(this.pbMain);
			this.panelClient.Controls.Add(this.lblProgress);
			this.panelClient.Controls.Add(this.panelBottom);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.DockPadding.Bottom = 15;
			this.panelClient.DockPadding.Left = 10;
			this.panelClient.DockPadding.Right = 10;
			this.panelClient.DockPadding.Top = 10;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(444, 118);
			this.panelClient.TabIndex = 5;
			// 
			// lblDetail
			// 
			this.lblDetail.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDetail.Location = new System.Drawing.Point(10, 40);
			this.lblDetail.Name = "lblDetail";
			this.lblDetail.Size = new System.Drawing.Size(424, 20);
			this.lblDetail.TabIndex = 6;
			this.lblDetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbMain
			// 
			this.pbMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbMain.Location = new System.Drawing.Point(10, 28);
			this.pbMain.Name = "pbMain";
			this.pbMain.Size = new System.Drawing.Size(424, 12);
			this.pbMain.TabIndex = 5;
			// 
			// lblProgress
			// 
			this.lblProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblProgress.Location = new System.Drawing.Point(10, 10);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(424, 18);
			this.lblProgress.TabIndex = 4;
			this.lblProgress.Text = "Reading user list...";
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.btnCancel);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(10, 81);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(424, 22);
			this.panelBottom.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(332, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 22);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "BTN_CANCEL";
			this.btnCancel.UIStyle = (Xceed.UI.UIStyle)2;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ProgressForm
			// 
			this.AcceptButton = this.btnCancel;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 158);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelDesc);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressFormEx";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PROGRESSFORM_CAPTION";
			this.TopMost = true;
			this.panelDesc.ResumeLayout(false);
			this.panelClient.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}


}
