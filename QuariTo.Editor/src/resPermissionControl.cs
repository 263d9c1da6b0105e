/*
 * Shows up to six permission rows, each a text label paired with an allow and a deny checkbox, and
 * raises PermissonChanged when a row is switched. Callers fill rows in order with addLine, keyed
 * by the string stored in each label's Tag, drop them from the end with removeLastLine, and read
 * or write a row by key with getPermissionValue and setPermissionValue. The three arrays built by
 * fillArrays tie a row index to the numbered label and checkbox fields, and iLineCounter tells how
 * many leading rows are in use. The shared bLoading flag makes the CheckedChanged handlers ignore
 * changes made by addLine, setPermissionValue or the handlers themselves, so those changes neither
 * recurse nor raise the event. A dotted focus rectangle is drawn by hand on the focused checkbox
 * and redrawn on paint and on label clicks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.Editor;
using QuariTo.Editor.Resources;
using Xceed.UI;

namespace QuariTo.Editor
{
    // a customized UserControl listing up to six permission lines,
    // each with an allow and a deny checkbox
    public class resPermissionControl : System.Windows.Forms.UserControl
    {
        
        #region Designer_Support_Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Row area: the six labels dock Top on the left and panelRightBottom docks Right holding
        /// six 20-pixel checkbox panels, so label i and panelCheckboxes i sit at the same height.
        /// </summary>
        private Xceed.Editors.WinPanel panelBottom;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblPerm;
        private System.Windows.Forms.Label lblAllow;
        private System.Windows.Forms.Label lblDeny;
        private System.Windows.Forms.Panel panelRighttop;
        private System.Windows.Forms.Panel panelRightBottom;
        /// <summary>
        /// Set while the control changes check states itself; every CheckedChanged handler does
        /// nothing while it is true, which stops the handlers from re-entering each other and keeps
        /// those changes from raising PermissonChanged.
        /// </summary>
        private bool bLoading = false;
        private System.Windows.Forms.Label lblLine1;
        private System.Windows.Forms.Label lblLine2;
        private System.Windows.Forms.Label lblLine3;
        private System.Windows.Forms.Label lblLine4;
        private System.Windows.Forms.Label lblLine5;
        private System.Windows.Forms.Label lblLine6;
        /// <summary>
        /// Allow boxes cba1 to cba6 and deny boxes cbd1 to cbd6; within a row, addLine,
        /// setPermissionValue and the CheckedChanged handlers keep exactly one of the pair checked.
        /// </summary>
        private checkControl cba1;
        private checkControl cba2;
        private checkControl cba3;
        private checkControl cba4;
        private checkControl cba5;
        private checkControl cba6;
        private checkControl cbd6;
        private checkControl cbd5;
        private checkControl cbd4;
        private checkControl cbd3;
        private checkControl cbd2;
        private checkControl cbd1;
        private System.Windows.Forms.Panel panelCheckboxes1;
        private System.Windows.Forms.Panel panelCheckboxes6;
        private System.Windows.Forms.Panel panelCheckboxes5;
        private System.Windows.Forms.Panel panelCheckboxes4;
        private System.Windows.Forms.Panel panelCheckboxes3;
        private System.Windows.Forms.Panel panelCheckboxes2;
        /// <summary>
        /// Backing delegate for PermissonChanged; it is null while no handler is attached, which is
        /// why each raise checks it first.
        /// </summary>
        private PermissonsChangeHandler d;
        /// <summary>
        /// Index i in each of the three arrays is row i+1, so labelArray[i], allowArray[i] and
        /// denyArray[i] belong to the same line.
        /// </summary>
        private Label[] labelArray;
        private checkControl[] allowArray;
        private checkControl[] denyArray;
        /// <summary>
        /// Number of rows in use, from 0 to 6; rows 0 to iLineCounter-1 are shown and the next
        /// addLine fills index iLineCounter.
        /// </summary>
        private int iLineCounter;

        public event PermissonsChangeHandler PermissonChanged 
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a delegate while Combine or Remove rebuilds the list.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.d = (PermissonsChangeHandler) System.Delegate.Combine(this.d, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves d unchanged; removing the last
                // one sets d back to null.
                this.d = (PermissonsChangeHandler) System.Delegate.Remove(this.d,value);
            }
        }

        // Needed for designer support - no-param ctor to allow an instance of this object to be created 
        public resPermissionControl() : this("en")
        {
        }

        /// <summary>
        /// Builds the controls, then sets the language, the font and the three column headers from
        /// resource keys.
        /// </summary>
        public resPermissionControl(string language)
        {
            // required designer support
            InitializeComponent();
            // language handling
            ResourceUtils.Language = language;
            ResourceUtils.UpdateFont(this);
            // language - place language calls in here
            lblPerm.Text = ResourceUtils.GetString("PP_UICOMPONENTS_PERMISSIONCONTROL_COLPERMISSION");
            lblAllow.Text = ResourceUtils.GetString("PP_UICOMPONENTS_PERMISSIONCONTROL_COLALLOW");
            lblDeny.Text = ResourceUtils.GetString("PP_UICOMPONENTS_PERMISSIONCONTROL_COLDENY");
            // Filled here as well as in Load, so the arrays exist for addLine before the control
            // is shown.
            this.fillArrays();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose; a finalizer call goes
            // straight to the base class.
            if(disposing) 
            {
                if (this.components != null) 
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            this.panelBottom = new Xceed.Editors.WinPanel();
            this.lblLine6 = new System.Windows.Forms.Label();
            this.lblLine5 = new System.Windows.Forms.Label();
            this.lblLine4 = new System.Windows.Forms.Label();
            this.lblLine3 = new System.Windows.Forms.Label();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.lblLine1 = new System.Windows.Forms.Label();
            this.panelRightBottom = new System.Windows.Forms.Panel();
            this.panelCheckboxes6 = new System.Windows.Forms.Panel();
            this.cbd6 = new checkControl();
            this.cba6 = new checkControl();
            this.panelCheckboxes5 = new System.Windows.Forms.Panel();
            this.cba5 = new checkControl();
            this.cbd5 = new checkControl();
            this.panelCheckboxes4 = new System.Windows.Forms.Panel();
            this.cba4 = new checkControl();
            this.cbd4 = new checkControl();
            this.panelCheckboxes3 = new System.Windows.Forms.Panel();
            this.cbd3 = new checkControl();
            this.cba3 = new checkControl();
            this.panelCheckboxes2 = new System.Windows.Forms.Panel();
            this.cbd2 = new checkControl();
            this.cba2 = new checkControl();
            this.panelCheckboxes1 = new System.Windows.Forms.Panel();
            this.cba1 = new checkControl();
            this.cbd1 = new checkControl();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelRighttop = new System.Windows.Forms.Panel();
            this.lblDeny = new System.Windows.Forms.Label();
            this.lblAllow = new System.Windows.Forms.Label();
            this.lblPerm = new System.Windows.Forms.Label();
            this.panelBottom.SuspendLayout();
            this.panelRightBottom.SuspendLayout();
            this.panelCheckboxes6.SuspendLayout();
            this.panelCheckboxes5.SuspendLayout();
            this.panelCheckboxes4.SuspendLayout();
            this.panelCheckboxes3.SuspendLayout();
            this.panelCheckboxes2.SuspendLayout();
            this.panelCheckboxes1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelRighttop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
            this.panelBottom.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.lblLine6,
                                                                                      this.lblLine5,
                                                                                      this.lblLine4,
                                                                                      this.lblLine3,
                                                                                      this.lblLine2,
                                                                                      this.lblLine1,
                                                                                      this.panelRightBottom});
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.DockPadding.All = 5;
            this.panelBottom.Location = new System.Drawing.Point(0, 20);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(672, 136);
            this.panelBottom.TabIndex = 0;
            // 
            // lblLine6
            // 
            this.lblLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine6.Location = new System.Drawing.Point(5, 105);
            this.lblLine6.Name = "lblLine6";
            this.lblLine6.Size = new System.Drawing.Size(543, 20);
            this.lblLine6.TabIndex = 8;
            this.lblLine6.Text = "Line 6";
            this.lblLine6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLine6.Visible = false;
            this.lblLine6.Click += new System.EventHandler(this.lblLine6_Click);
            // 
            // lblLine5
            // 
            this.lblLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine5.Location = new System.Drawing.Point(5, 85);
            this.lblLine5.Name = "lblLine5";
            this.lblLine5.Size = new System.Drawing.Size(543, 20);
            this.lblLine5.TabIndex = 7;
            this.lblLine5.Text = "Line 5";
            this.lblLine5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLine5.Visible = false;
            this.lblLine5.Click += new System.EventHandler(this.lblLine5_Click);
            // 
            // lblLine4
            // 
            this.lblLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine4.Location = new System.Drawing.Point(5, 65);
            this.lblLine4.Name = "lblLine4";
            this.lblLine4.Size = new System.Drawing.Size(543, 20);
            this.lblLine4.TabIndex = 6;
            this.lblLine4.Text = "Line 4";
            this.lblLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLine4.Visible = false;
            this.lblLine4.Click += new System.EventHandler(this.lblLine4_Click);
            // 
            // lblLine3
            // 
            this.lblLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine3.Location = new System.Drawing.Point(5, 45);
            this.lblLine3.Name = "lblLine3";
            this.lblLine3.Size = new System.Drawing.Size(543, 20);
            this.lblLine3.TabIndex = 5;
            this.lblLine3.Text = "Line 3";
            this.lblLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLine3.Visible = false;
            this.lblLine3.Click += new System.EventHandler(this.lblLine3_Click);
            // 
            // lblLine2
            // 
            this.lblLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine2.Location = new System.Drawing.Point(5, 25);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(543, 20);
            this.lblLine2.TabIndex = 4;
            this.lblLine2.Text = "Line 2";
            this.lblLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLine2.Visible = false;
            this.lblLine2.Click += new System.EventHandler(this.lblLine2_Click);
            // 
            // lblLine1
            // 
            this.lblLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLine1.Location = new System.Drawing.Point(5, 5);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(543, 20);
            this.lblLine1.TabIndex = 3;
            this.lblLine1.Text = "Line 1";
            this.lblLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLine1.Visible = false;
            this.lblLine1.Click += new System.EventHandler(this.lblLine1_Click);
            // 
            // panelRightBottom
            // 
            this.panelRightBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.panelCheckboxes6,
                                                                                           this.panelCheckboxes5,
                                                                                           this.panelCheckboxes4,
                                                                                           this.panelCheckboxes3,
                                                                                           this.panelCheckboxes2,
                                                                                           this.panelCheckboxes1});
            this.panelRightBottom.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightBottom.Location = new System.Drawing.Point(548, 5);
            this.panelRightBottom.Name = "panelRightBottom";
            this.panelRightBottom.Size = new System.Drawing.Size(115, 122);
            this.panelRightBottom.TabIndex = 2;
            // 
            // panelCheckboxes6
            // 
            this.panelCheckboxes6.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.cbd6,
                                                                                           this.cba6});
            this.panelCheckboxes6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckboxes6.Location = new System.Drawing.Point(0, 100);
            this.panelCheckboxes6.Name = "panelCheckboxes6";
            this.panelCheckboxes6.Size = new System.Drawing.Size(115, 20);
            this.panelCheckboxes6.TabIndex = 18;
            // 
            // cbd6
            // 
            this.cbd6.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbd6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbd6.Location = new System.Drawing.Point(76, 3);
            this.cbd6.Name = "cbd6";
            this.cbd6.Size = new System.Drawing.Size(18, 18);
            this.cbd6.TabIndex = 12;
            this.cbd6.Visible = false;
            this.cbd6.Click += new System.EventHandler(this.cbd6_Click);
            this.cbd6.CheckedChanged += new System.EventHandler(this.cbd6_CheckedChanged);
            // 
            // cba6
            // 
            this.cba6.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cba6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cba6.Location = new System.Drawing.Point(24, 3);
            this.cba6.Name = "cba6";
            this.cba6.Size = new System.Drawing.Size(18, 18);
            this.cba6.TabIndex = 11;
            this.cba6.Visible = false;
            this.cba6.Click += new System.EventHandler(this.cba6_Click);
            this.cba6.CheckedChanged += new System.EventHandler(this.cba6_CheckedChanged);
            // 
            // panelCheckboxes5
            // 
            this.panelCheckboxes5.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.cba5,
                                                                                           this.cbd5});
            this.panelCheckboxes5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckboxes5.Location = new System.Drawing.Point(0, 80);
            this.panelCheckboxes5.Name = "panelCheckboxes5";
            this.panelCheckboxes5.Size = new System.Drawing.Size(115, 20);
            this.panelCheckboxes5.TabIndex = 17;
            // 
            // cba5
            // 
            this.cba5.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cba5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cba5.Location = new System.Drawing.Point(24, 3);
            this.cba5.Name = "cba5";
            this.cba5.Size = new System.Drawing.Size(18, 18);
            this.cba5.TabIndex = 9;
            this.cba5.Visible = false;
            this.cba5.Click += new System.EventHandler(this.cba5_Click);
            this.cba5.CheckedChanged += new System.EventHandler(this.cba5_CheckedChanged);
            // 
            // cbd5
            // 
            this.cbd5.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbd5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbd5.Location = new System.Drawing.Point(76, 3);
            this.cbd5.Name = "cbd5";
            this.cbd5.Size = new System.Drawing.Size(18, 18);
            this.cbd5.TabIndex = 10;
            this.cbd5.Visible = false;
            this.cbd5.Click += new System.EventHandler(this.cbd5_Click);
            this.cbd5.CheckedChanged += new System.EventHandler(this.cbd5_CheckedChanged);
            // 
            // panelCheckboxes4
            // 
            this.panelCheckboxes4.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.cba4,
                                                                                           this.cbd4});
            this.panelCheckboxes4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckboxes4.Location = new System.Drawing.Point(0, 60);
            this.panelCheckboxes4.Name = "panelCheckboxes4";
            this.panelCheckboxes4.Size = new System.Drawing.Size(115, 20);
            this.panelCheckboxes4.TabIndex = 16;
            // 
            // cba4
            // 
            this.cba4.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cba4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cba4.Location = new System.Drawing.Point(24, 3);
            this.cba4.Name = "cba4";
            this.cba4.Size = new System.Drawing.Size(18, 18);
            this.cba4.TabIndex = 7;
            this.cba4.Visible = false;
            this.cba4.Click += new System.EventHandler(this.cba4_Click);
            this.cba4.CheckedChanged += new System.EventHandler(this.cba4_CheckedChanged);
            // 
            // cbd4
            // 
            this.cbd4.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbd4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbd4.Location = new System.Drawing.Point(76, 3);
            this.cbd4.Name = "cbd4";
            this.cbd4.Size = new System.Drawing.Size(18, 18);
            this.cbd4.TabIndex = 8;
            this.cbd4.Visible = false;
            this.cbd4.Click += new System.EventHandler(this.cbd4_Click);
            this.cbd4.CheckedChanged += new System.EventHandler(this.cbd4_CheckedChanged);
            // 
            // panelCheckboxes3
            // 
            this.panelCheckboxes3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.cbd3,
                                                                                           this.cba3});
            this.panelCheckboxes3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckboxes3.Location = new System.Drawing.Point(0, 40);
            this.panelCheckboxes3.Name = "panelCheckboxes3";
            this.panelCheckboxes3.Size = new System.Drawing.Size(115, 20);
            this.panelCheckboxes3.TabIndex = 15;
            // 
            // cbd3
            // 
            this.cbd3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbd3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbd3.Location = new System.Drawing.Point(76, 3);
            this.cbd3.Name = "cbd3";
            this.cbd3.Size = new System.Drawing.Size(18, 18);
            this.cbd3.TabIndex = 6;
            this.cbd3.Visible = false;
            this.cbd3.Click += new System.EventHandler(this.cbd3_Click);
            this.cbd3.CheckedChanged += new System.EventHandler(this.cbd3_CheckedChanged);
            // 
            // cba3
            // 
            this.cba3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cba3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cba3.Location = new System.Drawing.Point(24, 3);
            this.cba3.Name = "cba3";
            this.cba3.Size = new System.Drawing.Size(18, 18);
            this.cba3.TabIndex = 5;
            this.cba3.Visible = false;
            this.cba3.Click += new System.EventHandler(this.cba3_Click);
            this.cba3.CheckedChanged += new System.EventHandler(this.cba3_CheckedChanged);
            // 
            // panelCheckboxes2
            // 
            this.panelCheckboxes2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.cbd2,
                                                                                           this.cba2});
            this.panelCheckboxes2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckboxes2.Location = new System.Drawing.Point(0, 20);
            this.panelCheckboxes2.Name = "panelCheckboxes2";
            this.panelCheckboxes2.Size = new System.Drawing.Size(115, 20);
            this.panelCheckboxes2.TabIndex = 14;
            // 
            // cbd2
            // 
            this.cbd2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbd2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbd2.Location = new System.Drawing.Point(76, 3);
            this.cbd2.Name = "cbd2";
            this.cbd2.Size = new System.Drawing.Size(18, 18);
            this.cbd2.TabIndex = 4;
            this.cbd2.Visible = false;
            this.cbd2.Click += new System.EventHandler(this.cbd2_Click);
            this.cbd2.CheckedChanged += new System.EventHandler(this.cbd2_CheckedChanged);
            // 
            // cba2
            // 
            this.cba2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cba2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cba2.Location = new System.Drawing.Point(24, 3);
            this.cba2.Name = "cba2";
            this.cba2.Size = new System.Drawing.Size(18, 18);
            this.cba2.TabIndex = 3;
            this.cba2.Visible = false;
            this.cba2.Click += new System.EventHandler(this.cba2_Click);
            this.cba2.CheckedChanged += new System.EventHandler(this.cba2_CheckedChanged);
            // 
            // panelCheckboxes1
            // 
            this.panelCheckboxes1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.cba1,
                                                                                           this.cbd1});
            this.panelCheckboxes1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckboxes1.Name = "panelCheckboxes1";
            this.panelCheckboxes1.Size = new System.Drawing.Size(115, 20);
            this.panelCheckboxes1.TabIndex = 13;
            // 
            // cba1
            // 
            this.cba1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cba1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cba1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cba1.Location = new System.Drawing.Point(24, 3);
            this.cba1.Name = "cba1";
            this.cba1.Size = new System.Drawing.Size(18, 18);
            this.cba1.TabIndex = 1;
            this.cba1.Visible = false;
            this.cba1.Click += new System.EventHandler(this.cba1_Click);
            this.cba1.CheckedChanged += new System.EventHandler(this.cba1_CheckedChanged);
            // 
            // cbd1
            // 
            this.cbd1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbd1.Location = new System.Drawing.Point(76, 3);
            this.cbd1.Name = "cbd1";
            this.cbd1.Size = new System.Drawing.Size(18, 18);
            this.cbd1.TabIndex = 2;
            this.cbd1.Visible = false;
            this.cbd1.Click += new System.EventHandler(this.cbd1_Click);
            this.cbd1.CheckedChanged += new System.EventHandler(this.cbd1_CheckedChanged);
            // 
            // panelTop
            // 
            this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.panelRighttop,
                                                                                   this.lblPerm});
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.DockPadding.Left = 5;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(672, 20);
            this.panelTop.TabIndex = 1;
            // 
            // panelRighttop
            // 
            this.panelRighttop.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.lblDeny,
                                                                                        this.lblAllow});
            this.panelRighttop.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRighttop.Location = new System.Drawing.Point(557, 0);
            this.panelRighttop.Name = "panelRighttop";
            this.panelRighttop.Size = new System.Drawing.Size(115, 20);
            this.panelRighttop.TabIndex = 1;
            // 
            // lblDeny
            // 
            this.lblDeny.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDeny.Location = new System.Drawing.Point(56, 0);
            this.lblDeny.Name = "lblDeny";
            this.lblDeny.Size = new System.Drawing.Size(48, 20);
            this.lblDeny.TabIndex = 2;
            this.lblDeny.Text = "Deny";
            this.lblDeny.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAllow
            // 
            this.lblAllow.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAllow.Location = new System.Drawing.Point(0, 0);
            this.lblAllow.Name = "lblAllow";
            this.lblAllow.Size = new System.Drawing.Size(56, 20);
            this.lblAllow.TabIndex = 1;
            this.lblAllow.Text = "Allow";
            this.lblAllow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPerm
            // 
            this.lblPerm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPerm.Location = new System.Drawing.Point(5, 0);
            this.lblPerm.Name = "lblPerm";
            this.lblPerm.Size = new System.Drawing.Size(667, 20);
            this.lblPerm.TabIndex = 0;
            this.lblPerm.Text = "Permissions:";
            this.lblPerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resPermissionControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelBottom,
                                                                          this.panelTop});
            this.Name = "resPermissionControl";
            this.Size = new System.Drawing.Size(672, 156);
            this.Resize += new System.EventHandler(this.permissionControl_Resize);
            this.Load += new System.EventHandler(this.permissionControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.permissionControl_Paint);
            this.panelBottom.ResumeLayout(false);
            this.panelRightBottom.ResumeLayout(false);
            this.panelCheckboxes6.ResumeLayout(false);
            this.panelCheckboxes5.ResumeLayout(false);
            this.panelCheckboxes4.ResumeLayout(false);
            this.panelCheckboxes3.ResumeLayout(false);
            this.panelCheckboxes2.ResumeLayout(false);
            this.panelCheckboxes1.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelRighttop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region userControl Handling

        // in case based views: select a control for input
        private void permissionControl_Load(object sender, System.EventArgs e)
        {
            setLineSize();
            // Load keeps the line count, so rows added before it stay counted, and rebuilds the
            // arrays from the same six label and checkbox fields.
            fillArrays();
            // Draws the focus rectangle if one of the checkboxes already has focus when the
            // control loads.
            drawSelection();
        }
        // arrays for control-handling
        private void fillArrays()
        {
            // Allocates fresh six-slot arrays; the size 6 matches the limit checked in addLine.
            labelArray = new Label[6];
            allowArray = new checkControl[6];
            denyArray = new checkControl[6];
            labelArray[0] = this.lblLine1;
            labelArray[1] = this.lblLine2;
            labelArray[2] = this.lblLine3;
            labelArray[3] = this.lblLine4;
            labelArray[4] = this.lblLine5;
            labelArray[5] = this.lblLine6;
            allowArray[0] = this.cba1;
            allowArray[1] = this.cba2;
            allowArray[2] = this.cba3;
            allowArray[3] = this.cba4;
            allowArray[4] = this.cba5;
            allowArray[5] = this.cba6;
            denyArray[0] = this.cbd1;
            denyArray[1] = this.cbd2;
            denyArray[2] = this.cbd3;
            denyArray[3] = this.cbd4;
            denyArray[4] = this.cbd5;
            denyArray[5] = this.cbd6;
        }

        private void setLineSize()
        {
        }

        private void permissionControl_Resize(object sender, System.EventArgs e)
        {
            setLineSize();
        }

        /// <summary>
        /// Fills the next unused row: stores key in the label's Tag, shows text, checks allow or
        /// deny and reveals the checkboxes. Returns false, changing nothing, when all six rows are
        /// taken.
        /// </summary>
        public bool addLine(string key, string text, bool bAllowChecked)
        {
            // Raised before any Checked assignment so the CheckedChanged handlers skip their logic
            // and no PermissonChanged fires; both return paths reset it.
            bLoading = true;
            // The counter is 6 once every row is used, so greater than 5 rejects a seventh line.
            if (this.iLineCounter > 5)
            {
                bLoading = false;
                return false;
            }
            else
            {

                // Example: with two rows in use the counter becomes 3 and iActualCtrl is 2, so the
                // third row (lblLine3, cba3, cbd3) is filled.
                iLineCounter++;
                int iActualCtrl = this.iLineCounter-1;
                labelArray[iActualCtrl].Text = text;
                labelArray[iActualCtrl].Visible = true;
                labelArray[iActualCtrl].Tag = key;
                // WinForms docks front-most controls last, so bringing the label forward places
                // the newest shown row beneath the earlier Top-docked labels, matching the fixed
                // order of the checkbox panels.
                labelArray[iActualCtrl].BringToFront();

                // Exactly one box of the pair ends up checked. A key already used by another row
                // is not rejected; lookups by key stop at the first matching row.
                if (bAllowChecked)
                {
                    allowArray[iActualCtrl].Checked = true;
                    denyArray[iActualCtrl].Checked = false;
                }
                else
                {
                    denyArray[iActualCtrl].Checked = true;
                    allowArray[iActualCtrl].Checked = false;
                }
                allowArray[iActualCtrl].Visible = true;
                denyArray[iActualCtrl].Visible = true;
                bLoading = false;
                return true;
            }
        }
        /// <summary>
        /// Hides the highest used row and returns true, or returns false when no rows are in use.
        /// Only visibility changes: text, Tag and check states stay until a later addLine
        /// overwrites them, and key lookups still scan that row.
        /// </summary>
        public bool removeLastLine()
        {
            if (iLineCounter < 1)
                return false;
            else
            {

                // Example: with three rows the counter drops to 2, which is also the index of the
                // third row being hidden.
                iLineCounter--;
                int iActualCtrl = this.iLineCounter;
                labelArray[iActualCtrl].Visible = false;
                allowArray[iActualCtrl].Visible = false;
                denyArray[iActualCtrl].Visible = false;

                return true;
            }
        }
        /// <summary>
        /// Returns the allow state of the first row whose Tag string equals key, scanning all six
        /// rows whether shown or hidden; rows never filled have a null Tag and are skipped. An
        /// unknown key gives false, the same as a row set to deny.
        /// </summary>
        public bool getPermissionValue(string key)
        {
            for(int i = 0; i < labelArray.Length; i++)
            {
                if(labelArray[i].Tag != null)
                {
                    if(key.Equals(labelArray[i].Tag.ToString()))
                        return allowArray[i].Checked;
                }
            }
            // not found - should not be if it is not there...
            return false;
        }

        /// <summary>
        /// Sets the row with the given key to allow when Value is true or deny when false, and
        /// enables or disables its two checkboxes. Only the first matching row changes; an unknown
        /// key changes nothing.
        /// </summary>
        public void setPermissionValue(string key, bool Value, bool enable)
        {
            // With bLoading set the handlers ignore these assignments, so no PermissonChanged
            // event is raised for this change.
            bLoading = true;
            for(int i = 0; i < labelArray.Length; i++)
            {
                if(labelArray[i].Tag != null)
                {
                    if(key.Equals(labelArray[i].Tag.ToString()))
                    {
                        // Each box is assigned only when its state differs, so a row already in
                        // the wanted state raises no CheckedChanged at all.
                        if(this.allowArray[i].Checked != Value)
                            this.allowArray[i].Checked = Value;
                        if(this.denyArray[i].Checked != !Value)
                            this.denyArray[i].Checked = !Value;
                        this.allowArray[i].Enabled = enable;
                        this.denyArray[i].Enabled = enable;
                        break;
                    }
                }
            }
            bLoading = false;
        }
        /// <summary>
        /// Enables or disables every label and checkbox in all six rows, hidden ones included,
        /// replacing any per-row enable state set by setPermissionValue.
        /// </summary>
        public void setItemsEnable(bool Value)
        {
            for(int i = 0; i < labelArray.Length; i++)
            {
                allowArray[i].Enabled = Value;
                denyArray[i].Enabled = Value;
                labelArray[i].Enabled = Value;
            }
        }

        #endregion
        #region control-handling
        // visual feedback for actual radiobutton
        private void doSelection(int line, bool bAllow)
        {
            int index = line - 1;
            if(labelArray[index].Visible)
            {
                if(bAllow)
                    drawFocus(allowArray[index]);
                else
                    drawFocus(denyArray[index]);
            }
        }
        private void reDrawCheckBoxes()
        {
            this.cba1.Refresh();
            this.cba2.Refresh();
            this.cba3.Refresh();
            this.cba4.Refresh();
            this.cba5.Refresh();
            this.cba6.Refresh();
            this.cbd1.Refresh();
            this.cbd2.Refresh();
            this.cbd3.Refresh();
            this.cbd4.Refresh();
            this.cbd5.Refresh();
            this.cbd6.Refresh();
        }
        /// <summary>
        /// Draws a dotted black rectangle straight onto the checkbox with CreateGraphics; the
        /// checkbox does not keep it, so its next repaint erases it, which is why Paint and the
        /// label clicks call drawSelection again. For an 18 by 18 box the rectangle spans 0 to 16,
        /// so its right and bottom sides fall one pixel inside. Any exception while drawing is
        /// swallowed.
        /// </summary>
        private void drawFocus(System.Windows.Forms.CheckBox cb)
        {
            try
            {
                int width = cb.Width - 2;
                int height = cb.Height - 2;
                Graphics g = cb.CreateGraphics();
                Pen myPen = new Pen(Color.Black);
                myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                myPen.Width = 1;
                Rectangle rect = new Rectangle(0,0,width,height);
                g.DrawRectangle(myPen, rect);
                myPen.Dispose();
                g.Dispose();
            }
            catch
            {}
        }

        // for a better understanding of the permission line-buffer controls
        // we introduce labels to switch the controls on each line simultanealously
        // on clicking the free space on one row

        private void lblLine1_Click(object sender, System.EventArgs e)
        {
            // Clicking the empty part of a row moves focus to that row's allow box and draws the
            // rectangle; a label click never targets the deny box.
            this.cba1.Focus();
            drawSelection();
        }


        private void lblLine2_Click(object sender, System.EventArgs e)
        {
            this.cba2.Focus();
            drawSelection();
        }

        private void lblLine3_Click(object sender, System.EventArgs e)
        {
            this.cba3.Focus();
            drawSelection();
        }

        private void lblLine4_Click(object sender, System.EventArgs e)
        {
            this.cba4.Focus();
            drawSelection();
        }

        private void lblLine5_Click(object sender, System.EventArgs e)
        {
            this.cba5.Focus();
            drawSelection();
        }

        private void lblLine6_Click(object sender, System.EventArgs e)
        {
            this.cba6.Focus();
            drawSelection();
        }
        #endregion
        #region ChckboxControl changes

        /// <summary>
        /// Keeps the pair exclusive: a newly checked allow clears deny, while unchecking allow
        /// directly is undone by checking it again, so a row leaves allow only when its deny box is
        /// checked. Example: clicking cba1 while deny is set makes cba1 true, cbd1 is cleared with
        /// its own handler skipped through bLoading, and listeners get the row key with true.
        /// </summary>
        private void cba1_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                // Raised before touching either box so the nested CheckedChanged from that
                // assignment, or from re-checking this box, returns at once.
                bLoading = true;
                if(this.cba1.Checked)
                    this.cbd1.Checked = false;
                else
                    this.cba1.Checked = true;
                // Tag holds the key stored by addLine; the sender passed on is the checkbox that
                // changed.
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine1.Tag.ToString(), this.cba1.Checked));
                bLoading = false;
            }
        }

        /// <summary>
        /// Same rule as the row 1 allow handler, applied to row 2.
        /// </summary>
        private void cba2_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cba2.Checked)
                    this.cbd2.Checked = false;
                else
                    this.cba2.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine2.Tag.ToString(), this.cba2.Checked));
                bLoading = false;
            }
        }

        private void cba3_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cba3.Checked)
                    this.cbd3.Checked = false;
                else
                    this.cba3.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine3.Tag.ToString(), this.cba3.Checked));
                bLoading = false;
            }
        }

        private void cba4_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cba4.Checked)
                    this.cbd4.Checked = false;
                else
                    this.cba4.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine4.Tag.ToString(), this.cba4.Checked));
                bLoading = false;
            }
        }

        private void cba5_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cba5.Checked)
                    this.cbd5.Checked = false;
                else
                    this.cba5.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine5.Tag.ToString(), this.cba5.Checked));
                bLoading = false;
            }
        }

        /// <summary>
        /// Same rule as the row 1 allow handler, applied to the last row.
        /// </summary>
        private void cba6_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cba6.Checked)
                    this.cbd6.Checked = false;
                else
                    this.cba6.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine6.Tag.ToString(), this.cba6.Checked));
                bLoading = false;
            }
        }

        /// <summary>
        /// Mirror of the allow handler: checking deny clears allow, and unchecking deny directly is
        /// undone. The event carries cba1.Checked, so listeners receive the allow state, which is
        /// false after any deny click. Example: clicking an already checked cbd1 unchecks it, the
        /// handler re-checks it, and listeners get the key with false although the row did not
        /// change.
        /// </summary>
        private void cbd1_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cbd1.Checked)
                    this.cba1.Checked = false;
                else
                    this.cbd1.Checked = true;
                // The value reported is the allow box, not the deny box that triggered this
                // handler.
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine1.Tag.ToString(), this.cba1.Checked));
                bLoading = false;
            }
        }

        private void cbd2_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cbd2.Checked)
                    this.cba2.Checked = false;
                else
                    this.cbd2.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine2.Tag.ToString(), this.cba2.Checked));
                bLoading = false;
            }
        }

        private void cbd3_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cbd3.Checked)
                    this.cba3.Checked = false;
                else
                    this.cbd3.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine3.Tag.ToString(), this.cba3.Checked));
                bLoading = false;
            }
        }

        private void cbd4_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cbd4.Checked)
                    this.cba4.Checked = false;
                else
                    this.cbd4.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine4.Tag.ToString(), this.cba4.Checked));
                bLoading = false;
            }
        }

        private void cbd5_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cbd5.Checked)
                    this.cba5.Checked = false;
                else
                    this.cbd5.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine5.Tag.ToString(), this.cba5.Checked));
                bLoading = false;
            }
        }

        /// <summary>
        /// Same rule as the row 1 deny handler, applied to the last row.
        /// </summary>
        private void cbd6_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!bLoading)
            {
                bLoading = true;
                if(this.cbd6.Checked)
                    this.cba6.Checked = false;
                else
                    this.cbd6.Checked = true;
                if(this.d != null)
                    this.d(sender,new PermissonsChangeEventArgs(this.lblLine6.Tag.ToString(), this.cba6.Checked));
                bLoading = false;
            }
        }

        #endregion
        #region clicks for drawing focus
        /// <summary>
        /// Click handlers only draw the focus rectangle; the check-state rules live in the
        /// CheckedChanged handlers.
        /// </summary>
        private void cba1_Click(object sender, System.EventArgs e)
        {
            this.doSelection(1,true);
        }

        private void cba2_Click(object sender, System.EventArgs e)
        {
            this.doSelection(2,true);
        }

        private void cba3_Click(object sender, System.EventArgs e)
        {
            this.doSelection(3,true);
        }

        private void cba4_Click(object sender, System.EventArgs e)
        {
            this.doSelection(4,true);
        }

        private void cba5_Click(object sender, System.EventArgs e)
        {
            this.doSelection(5,true);
        }

        private void cba6_Click(object sender, System.EventArgs e)
        {
            this.doSelection(6,true);
        }

        /// <summary>
        /// Deny clicks pass false so doSelection outlines the deny box of the same row.
        /// </summary>
        private void cbd1_Click(object sender, System.EventArgs e)
        {
            this.doSelection(1,false);
        }

        private void cbd2_Click(object sender, System.EventArgs e)
        {
            this.doSelection(2,false);
        }

        private void cbd3_Click(object sender, System.EventArgs e)
        {
            this.doSelection(3,false);
        }

        private void cbd4_Click(object sender, System.EventArgs e)
        {
            this.doSelection(4,false);
        }

        private void cbd5_Click(object sender, System.EventArgs e)
        {
            this.doSelection(5,false);
        }

        private void cbd6_Click(object sender, System.EventArgs e)
        {
            this.doSelection(6,false);
        }

        #endregion

        /// <summary>
        /// Redraws the hand-drawn focus rectangle whenever the control itself paints.
        /// </summary>
        private void permissionControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.drawSelection();
        }

        private void drawSelection()
        {
            // At most one control has focus, so the first match ends the chain; when focus is
            // outside the twelve checkboxes nothing is drawn.
            if(this.cba1.Focused)
                this.doSelection(1,true);
            else if(this.cba2.Focused)
                this.doSelection(2, true);
            else if(this.cba3.Focused)
                this.doSelection(3, true);
            else if(this.cba4.Focused)
                this.doSelection(4, true);
            else if(this.cba5.Focused)
                this.doSelection(5, true);
            else if(this.cba6.Focused)
                this.doSelection(6, true);
            else if(this.cbd1.Focused)
                this.doSelection(1, false);
            else if(this.cbd2.Focused)
                this.doSelection(2, false);
            else if(this.cbd3.Focused)
                this.doSelection(3, false);
            else if(this.cbd4.Focused)
                this.doSelection(4, false);
            else if(this.cbd5.Focused)
                this.doSelection(5, false);
            else if(this.cbd6.Focused)
                this.doSelection(6, false);
        }
    }
}
