/*
 * Shows and edits the launcher's animation settings: opacity range and fade speed, tab hide and
 * show sizes, form slide speed, the form and icon animation styles, icon speed, and the animation
 * timer's refresh rate. Me hands out one shared instance and calls RefreshForm on it. RefreshForm
 * loads captions from Languages.ResText and current values from FrmLauncher.Me while naoGrava is
 * set. After that, each slider or combo handler updates its label and then writes the new value
 * into both FrmLauncher.Me and DBTools.configRow. The reset button reuses these same handlers by
 * assigning default values to the controls.
 */
namespace SLauncher.UserControls
{
    using SLauncher.Classes;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This settings panel edits the launcher's animation fields live and writes each change into
    /// DBTools.configRow.
    /// </summary>
    public class Animation : UserControl
    {
        private IContainer components = null;
        private ComboBox comboAnimStyle;
        private ComboBox comboIconAnimStyle;
        /// <summary>
        /// The instance Me returns. It is replaced only when it is null or has been disposed.
        /// </summary>
        private static Animation controle;
        private GroupBox groupForm;
        private GroupBox groupIconAnimation;
        private GroupBox groupOpacity;
        private GroupBox groupRefreshRate;
        private GroupBox groupTabAnimation;
        private Label labAlphaSpeed;
        private Label labelTxtAnimationStyle1;
        private Label labelTxtAnimationStyle2;
        private Label labelTxtHide;
        private Label labelTxtHideSize;
        private Label labelTxtMax1;
        private Label labelTxtMax2;
        private Label labelTxtMax3;
        private Label labelTxtMax4;
        private Label labelTxtMax5;
        private Label labelTxtMax6;
        private Label labelTxtMax7;
        private Label labelTxtMax8;
        private Label labelTxtMin1;
        private Label labelTxtMin2;
        private Label labelTxtMin3;
        private Label labelTxtMin4;
        private Label labelTxtMin5;
        private Label labelTxtMin6;
        private Label labelTxtMin7;
        private Label labelTxtMin8;
        private Label labelTxtShow;
        private Label labelTxtShowSize;
        private Label labelTxtSpeed1;
        private Label labelTxtSpeed2;
        private Label labelTxtSpeed3;
        private Label labelTxtSpeed4;
        private Label labFormSpeed;
        private Label labHideValue;
        private Label labIconSpeed;
        private Label labMaxAlpha;
        private Label labMinAlpha;
        private Label labRefresh;
        private Label labShowValue;
        /// <summary>
        /// While true, the change handlers only refresh their value labels and skip writing to
        /// FrmLauncher.Me and DBTools.configRow. RefreshForm sets it and then clears it.
        /// </summary>
        private bool naoGrava;
        private Button butReset;
        private TrackBar trackAlphaSpeed;
        private TrackBar trackFormSpeed;
        /// <summary>
        /// Its upper bound is replaced in RefreshForm from a skin height, so the designer value of
        /// 255 only applies until then.
        /// </summary>
        private TrackBar trackHideSize;
        private TrackBar trackIconSpeed;
        private TrackBar trackMaxAlpha;
        private TrackBar trackMinAlpha;
        /// <summary>
        /// Holds frames per second in the range 10..60, and the handler converts this to a timer
        /// interval in milliseconds.
        /// </summary>
        private TrackBar trackRefresh;
        /// <summary>
        /// RefreshForm replaces both of its bounds from skin heights, and its position is the
        /// inverse of the stored showSize.
        /// </summary>
        private TrackBar trackShowSize;

        public Animation()
        {
            // Only the designer values are set here; the launcher's real settings arrive when
            // RefreshForm runs.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the slider ranges: speeds 10..500, alpha 10..255, sizes 0..255 and refresh 10..60.
        /// Each initial Value is assigned before its ValueChanged handler is attached, so building
        /// the panel writes nothing to the launcher or the config.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupIconAnimation = new GroupBox();
            this.labIconSpeed = new Label();
            this.comboIconAnimStyle = new ComboBox();
            this.labelTxtMax7 = new Label();
            this.labelTxtSpeed3 = new Label();
            this.labelTxtAnimationStyle2 = new Label();
            this.labelTxtMin7 = new Label();
            this.trackIconSpeed = new TrackBar();
            this.groupTabAnimation = new GroupBox();
            this.comboAnimStyle = new ComboBox();
            this.groupForm = new GroupBox();
            this.labelTxtMin6 = new Label();
            this.labelTxtMax6 = new Label();
            this.labShowValue = new Label();
            this.labHideValue = new Label();
            this.labFormSpeed = new Label();
            this.trackFormSpeed = new TrackBar();
            this.labelTxtMax5 = new Label();
            this.labelTxtMax4 = new Label();
            this.labelTxtSpeed2 = new Label();
            this.labelTxtShowSize = new Label();
            this.labelTxtHideSize = new Label();
            this.labelTxtMin5 = new Label();
            this.labelTxtMin4 = new Label();
            this.trackShowSize = new TrackBar();
            this.trackHideSize = new TrackBar();
            this.groupOpacity = new GroupBox();
            this.labAlphaSpeed = new Label();
            this.labMaxAlpha = new Label();
            this.labMinAlpha = new Label();
            this.labelTxtMax3 = new Label();
            this.labelTxtMax2 = new Label();
            this.labelTxtMax1 = new Label();
            this.labelTxtSpeed1 = new Label();
            this.labelTxtShow = new Label();
            this.labelTxtHide = new Label();
            this.labelTxtMin3 = new Label();
            this.labelTxtMin2 = new Label();
            this.labelTxtMin1 = new Label();
            this.trackAlphaSpeed = new TrackBar();
            this.trackMaxAlpha = new TrackBar();
            this.trackMinAlpha = new TrackBar();
            this.labelTxtAnimationStyle1 = new Label();
            this.butReset = new Button();
            this.groupRefreshRate = new GroupBox();
            this.labRefresh = new Label();
            this.labelTxtMax8 = new Label();
            this.labelTxtSpeed4 = new Label();
            this.labelTxtMin8 = new Label();
            this.trackRefresh = new TrackBar();
            this.groupIconAnimation.SuspendLayout();
            this.trackIconSpeed.BeginInit();
            this.groupTabAnimation.SuspendLayout();
            this.groupForm.SuspendLayout();
            this.trackFormSpeed.BeginInit();
            this.trackShowSize.BeginInit();
            this.trackHideSize.BeginInit();
            this.groupOpacity.SuspendLayout();
            this.trackAlphaSpeed.BeginInit();
            this.trackMaxAlpha.BeginInit();
            this.trackMinAlpha.BeginInit();
            this.groupRefreshRate.SuspendLayout();
            this.trackRefresh.BeginInit();
            base.SuspendLayout();
            this.groupIconAnimation.Controls.Add(this.labIconSpeed);
            this.groupIconAnimation.Controls.Add(this.comboIconAnimStyle);
            this.groupIconAnimation.Controls.Add(this.labelTxtMax7);
            this.groupIconAnimation.Controls.Add(this.labelTxtSpeed3);
            this.groupIconAnimation.Controls.Add(this.labelTxtAnimationStyle2);
            this.groupIconAnimation.Controls.Add(this.labelTxtMin7);
            this.groupIconAnimation.Controls.Add(this.trackIconSpeed);
            this.groupIconAnimation.Location = new Point(0x11a, 3);
            this.groupIconAnimation.Name = "groupIconAnimation";
            this.groupIconAnimation.Size = new Size(0x101, 0x67);
            this.groupIconAnimation.TabIndex = 12;
            this.groupIconAnimation.TabStop = false;
            this.groupIconAnimation.Text = "Icon's Animation";
            this.labIconSpeed.AutoSize = true;
            this.labIconSpeed.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labIconSpeed.Location = new Point(0xde, 0x3d);
            this.labIconSpeed.Name = "labIconSpeed";
            this.labIconSpeed.Size = new Size(0x13, 13);
            this.labIconSpeed.TabIndex = 2;
            this.labIconSpeed.Text = "10";
            this.comboIconAnimStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboIconAnimStyle.FormattingEnabled = true;
            this.comboIconAnimStyle.Items.AddRange(new object[] { "Bounce", "Up and Down" });
            this.comboIconAnimStyle.Location = new Point(0x73, 20);
            this.comboIconAnimStyle.Name = "comboIconAnimStyle";
            this.comboIconAnimStyle.Size = new Size(0x88, 0x15);
            this.comboIconAnimStyle.TabIndex = 11;
            this.comboIconAnimStyle.SelectedIndexChanged += new EventHandler(this.comboIconAnimStyle_SelectedIndexChanged);
            this.labelTxtMax7.AutoSize = true;
            this.labelTxtMax7.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax7.Location = new Point(0xd8, 0x4b);
            this.labelTxtMax7.Name = "labelTxtMax7";
            this.labelTxtMax7.Size = new Size(0x1b, 13);
            this.labelTxtMax7.TabIndex = 2;
            this.labelTxtMax7.Text = "max";
            this.labelTxtSpeed3.AutoSize = true;
            this.labelTxtSpeed3.Location = new Point(9, 0x3d);
            this.labelTxtSpeed3.Name = "labelTxtSpeed3";
            this.labelTxtSpeed3.Size = new Size(0x25, 13);
            this.labelTxtSpeed3.TabIndex = 2;
            this.labelTxtSpeed3.Text = "Speed";
            this.labelTxtAnimationStyle2.AutoSize = true;
            this.labelTxtAnimationStyle2.Location = new Point(9, 0x17);
            this.labelTxtAnimationStyle2.Name = "labelTxtAnimationStyle2";
            this.labelTxtAnimationStyle2.Size = new Size(0x51, 13);
            this.labelTxtAnimationStyle2.TabIndex = 2;
            this.labelTxtAnimationStyle2.Text = "Animation Style";
            this.labelTxtMin7.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin7.Location = new Point(0x37, 0x4b);
            this.labelTxtMin7.Name = "labelTxtMin7";
            this.labelTxtMin7.Size = new Size(0x2c, 13);
            this.labelTxtMin7.TabIndex = 2;
            this.labelTxtMin7.Text = "min";
            this.labelTxtMin7.TextAlign = ContentAlignment.MiddleRight;
            this.trackIconSpeed.Location = new Point(90, 0x39);
            this.trackIconSpeed.Maximum = 500;
            this.trackIconSpeed.Minimum = 10;
            this.trackIconSpeed.Name = "trackIconSpeed";
            this.trackIconSpeed.Size = new Size(0x87, 0x2d);
            this.trackIconSpeed.TabIndex = 3;
            this.trackIconSpeed.TickFrequency = 0x23;
            this.trackIconSpeed.Value = 10;
            this.trackIconSpeed.ValueChanged += new EventHandler(this.trackIconSpeed_ValueChanged);
            this.groupTabAnimation.Controls.Add(this.comboAnimStyle);
            this.groupTabAnimation.Controls.Add(this.groupForm);
            this.groupTabAnimation.Controls.Add(this.groupOpacity);
            this.groupTabAnimation.Controls.Add(this.labelTxtAnimationStyle1);
            this.groupTabAnimation.Location = new Point(3, 3);
            this.groupTabAnimation.Name = "groupTabAnimation";
            this.groupTabAnimation.Size = new Size(0x108, 0x177);
            this.groupTabAnimation.TabIndex = 11;
            this.groupTabAnimation.TabStop = false;
            this.groupTabAnimation.Text = "Tab's Animation";
            this.comboAnimStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboAnimStyle.FormattingEnabled = true;
            this.comboAnimStyle.Items.AddRange(new object[] { "Sinusoidal", "Slowdown", "Drawer" });
            this.comboAnimStyle.Location = new Point(0x7a, 20);
            this.comboAnimStyle.Name = "comboAnimStyle";
            this.comboAnimStyle.Size = new Size(0x88, 0x15);
            this.comboAnimStyle.TabIndex = 11;
            this.comboAnimStyle.SelectedIndexChanged += new EventHandler(this.comboAnimStyle_SelectedIndexChanged);
            this.groupForm.Controls.Add(this.labelTxtMin6);
            this.groupForm.Controls.Add(this.labelTxtMax6);
            this.groupForm.Controls.Add(this.labShowValue);
            this.groupForm.Controls.Add(this.labHideValue);
            this.groupForm.Controls.Add(this.labFormSpeed);
            this.groupForm.Controls.Add(this.trackFormSpeed);
            this.groupForm.Controls.Add(this.labelTxtMax5);
            this.groupForm.Controls.Add(this.labelTxtMax4);
            this.groupForm.Controls.Add(this.labelTxtSpeed2);
            this.groupForm.Controls.Add(this.labelTxtMin5);
            this.groupForm.Controls.Add(this.labelTxtMin4);
            this.groupForm.Controls.Add(this.trackShowSize);
            this.groupForm.Controls.Add(this.trackHideSize);
            this.groupForm.Controls.Add(this.labelTxtHideSize);
            this.groupForm.Controls.Add(this.labelTxtShowSize);
            this.groupForm.Location = new Point(6, 0xd4);
            this.groupForm.Name = "groupForm";
            this.groupForm.Size = new Size(0xfc, 0x9e);
            this.groupForm.TabIndex = 10;
            this.groupForm.TabStop = false;
            this.groupForm.Text = "Form";
            this.labelTxtMin6.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin6.Location = new Point(0x30, 0x81);
            this.labelTxtMin6.Name = "labelTxtMin6";
            this.labelTxtMin6.Size = new Size(0x2c, 13);
            this.labelTxtMin6.TabIndex = 2;
            this.labelTxtMin6.Text = "min";
            this.labelTxtMin6.TextAlign = ContentAlignment.MiddleRight;
            this.labelTxtMax6.AutoSize = true;
            this.labelTxtMax6.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax6.Location = new Point(0xd1, 0x81);
            this.labelTxtMax6.Name = "labelTxtMax6";
            this.labelTxtMax6.Size = new Size(0x1b, 13);
            this.labelTxtMax6.TabIndex = 2;
            this.labelTxtMax6.Text = "max";
            this.labShowValue.AutoSize = true;
            this.labShowValue.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labShowValue.Location = new Point(0xd4, 0x45);
            this.labShowValue.Name = "labShowValue";
            this.labShowValue.Size = new Size(13, 13);
            this.labShowValue.TabIndex = 2;
            this.labShowValue.Text = "0";
            this.labHideValue.AutoSize = true;
            this.labHideValue.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labHideValue.Location = new Point(0xd4, 0x17);
            this.labHideValue.Name = "labHideValue";
            this.labHideValue.Size = new Size(13, 13);
            this.labHideValue.TabIndex = 2;
            this.labHideValue.Text = "0";
            this.labFormSpeed.AutoSize = true;
            this.labFormSpeed.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labFormSpeed.Location = new Point(0xd4, 0x73);
            this.labFormSpeed.Name = "labFormSpeed";
            this.labFormSpeed.Size = new Size(0x13, 13);
            this.labFormSpeed.TabIndex = 2;
            this.labFormSpeed.Text = "10";
            this.trackFormSpeed.Location = new Point(0x53, 0x6f);
            this.trackFormSpeed.Maximum = 500;
            this.trackFormSpeed.Minimum = 10;
            this.trackFormSpeed.Name = "trackFormSpeed";
            this.trackFormSpeed.Size = new Size(0x87, 0x2d);
            this.trackFormSpeed.TabIndex = 3;
            this.trackFormSpeed.TickFrequency = 0x23;
            this.trackFormSpeed.Value = 10;
            this.trackFormSpeed.ValueChanged += new EventHandler(this.trackFormSpeed_ValueChanged);
            this.labelTxtMax5.AutoSize = true;
            this.labelTxtMax5.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax5.Location = new Point(0xd1, 0x53);
            this.labelTxtMax5.Name = "labelTxtMax5";
            this.labelTxtMax5.Size = new Size(0x1b, 13);
            this.labelTxtMax5.TabIndex = 2;
            this.labelTxtMax5.Text = "max";
            this.labelTxtMax4.AutoSize = true;
            this.labelTxtMax4.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax4.Location = new Point(0xd1, 0x25);
            this.labelTxtMax4.Name = "labelTxtMax4";
            this.labelTxtMax4.Size = new Size(0x1b, 13);
            this.labelTxtMax4.TabIndex = 2;
            this.labelTxtMax4.Text = "max";
            this.labelTxtSpeed2.AutoSize = true;
            this.labelTxtSpeed2.Location = new Point(6, 0x73);
            this.labelTxtSpeed2.Name = "labelTxtSpeed2";
            this.labelTxtSpeed2.Size = new Size(0x25, 13);
            this.labelTxtSpeed2.TabIndex = 2;
            this.labelTxtSpeed2.Text = "Speed";
            this.labelTxtShowSize.Location = new Point(6, 0x3a);
            this.labelTxtShowSize.Name = "labelTxtShowSize";
            this.labelTxtShowSize.Size = new Size(0x51, 0x22);
            this.labelTxtShowSize.TabIndex = 2;
            this.labelTxtShowSize.Text = "Show Size";
            this.labelTxtShowSize.TextAlign = ContentAlignment.MiddleLeft;
            this.labelTxtHideSize.Location = new Point(6, 12);
            this.labelTxtHideSize.Name = "labelTxtHideSize";
            this.labelTxtHideSize.Size = new Size(0x51, 0x22);
            this.labelTxtHideSize.TabIndex = 2;
            this.labelTxtHideSize.Text = "Hide Size";
            this.labelTxtHideSize.TextAlign = ContentAlignment.MiddleLeft;
            this.labelTxtMin5.BackColor = Color.Transparent;
            this.labelTxtMin5.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin5.Location = new Point(0x30, 0x53);
            this.labelTxtMin5.Name = "labelTxtMin5";
            this.labelTxtMin5.Size = new Size(0x2c, 13);
            this.labelTxtMin5.TabIndex = 2;
            this.labelTxtMin5.Text = "min";
            this.labelTxtMin5.TextAlign = ContentAlignment.MiddleRight;
            this.labelTxtMin4.AutoSize = true;
            this.labelTxtMin4.BackColor = Color.Transparent;
            this.labelTxtMin4.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin4.Location = new Point(0x45, 0x25);
            this.labelTxtMin4.Name = "labelTxtMin4";
            this.labelTxtMin4.Size = new Size(0x17, 13);
            this.labelTxtMin4.TabIndex = 2;
            this.labelTxtMin4.Text = "min";
            this.labelTxtMin4.TextAlign = ContentAlignment.MiddleRight;
            this.trackShowSize.Location = new Point(0x53, 0x41);
            this.trackShowSize.Maximum = 0xff;
            this.trackShowSize.Name = "trackShowSize";
            this.trackShowSize.Size = new Size(0x87, 0x2d);
            this.trackShowSize.TabIndex = 3;
            this.trackShowSize.TickFrequency = 15;
            this.trackShowSize.ValueChanged += new EventHandler(this.trackShowSize_ValueChanged);
            this.trackHideSize.Location = new Point(0x53, 0x13);
            this.trackHideSize.Maximum = 0xff;
            this.trackHideSize.Name = "trackHideSize";
            this.trackHideSize.Size = new Size(0x87, 0x2d);
            this.trackHideSize.TabIndex = 3;
            this.trackHideSize.TickFrequency = 15;
            this.trackHideSize.ValueChanged += new EventHandler(this.trackHideSize_ValueChanged);
            this.groupOpacity.Controls.Add(this.labAlphaSpeed);
            this.groupOpacity.Controls.Add(this.labMaxAlpha);
            this.groupOpacity.Controls.Add(this.labMinAlpha);
            this.groupOpacity.Controls.Add(this.labelTxtMax3);
            this.groupOpacity.Controls.Add(this.labelTxtMax2);
            this.groupOpacity.Controls.Add(this.labelTxtMax1);
            this.groupOpacity.Controls.Add(this.labelTxtSpeed1);
            this.groupOpacity.Controls.Add(this.labelTxtShow);
            this.groupOpacity.Controls.Add(this.labelTxtHide);
            this.groupOpacity.Controls.Add(this.labelTxtMin3);
            this.groupOpacity.Controls.Add(this.labelTxtMin2);
            this.groupOpacity.Controls.Add(this.labelTxtMin1);
            this.groupOpacity.Controls.Add(this.trackAlphaSpeed);
            this.groupOpacity.Controls.Add(this.trackMaxAlpha);
            this.groupOpacity.Controls.Add(this.trackMinAlpha);
            this.groupOpacity.Location = new Point(6, 0x31);
            this.groupOpacity.Name = "groupOpacity";
            this.groupOpacity.Size = new Size(0xfc, 0x9d);
            this.groupOpacity.TabIndex = 10;
            this.groupOpacity.TabStop = false;
            this.groupOpacity.Text = "Opacity";
            this.labAlphaSpeed.AutoSize = true;
            this.labAlphaSpeed.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labAlphaSpeed.Location = new Point(0xd4, 0x73);
            this.labAlphaSpeed.Name = "labAlphaSpeed";
            this.labAlphaSpeed.Size = new Size(0x13, 13);
            this.labAlphaSpeed.TabIndex = 2;
            this.labAlphaSpeed.Text = "10";
            this.labMaxAlpha.AutoSize = true;
            this.labMaxAlpha.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labMaxAlpha.Location = new Point(0xd4, 0x47);
            this.labMaxAlpha.Name = "labMaxAlpha";
            this.labMaxAlpha.Size = new Size(0x19, 13);
            this.labMaxAlpha.TabIndex = 2;
            this.labMaxAlpha.Text = "255";
            this.labMinAlpha.AutoSize = true;
            this.labMinAlpha.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labMinAlpha.Location = new Point(0xd4, 0x1d);
            this.labMinAlpha.Name = "labMinAlpha";
            this.labMinAlpha.Size = new Size(0x13, 13);
            this.labMinAlpha.TabIndex = 2;
            this.labMinAlpha.Text = "10";
            this.labelTxtMax3.AutoSize = true;
            this.labelTxtMax3.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax3.Location = new Point(0xd1, 0x81);
            this.labelTxtMax3.Name = "labelTxtMax3";
            this.labelTxtMax3.Size = new Size(0x1b, 13);
            this.labelTxtMax3.TabIndex = 2;
            this.labelTxtMax3.Text = "max";
            this.labelTxtMax2.AutoSize = true;
            this.labelTxtMax2.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax2.Location = new Point(0xd1, 0x55);
            this.labelTxtMax2.Name = "labelTxtMax2";
            this.labelTxtMax2.Size = new Size(0x1b, 13);
            this.labelTxtMax2.TabIndex = 2;
            this.labelTxtMax2.Text = "max";
            this.labelTxtMax1.AutoSize = true;
            this.labelTxtMax1.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax1.Location = new Point(0xd1, 0x2b);
            this.labelTxtMax1.Name = "labelTxtMax1";
            this.labelTxtMax1.Size = new Size(0x1b, 13);
            this.labelTxtMax1.TabIndex = 2;
            this.labelTxtMax1.Text = "max";
            this.labelTxtSpeed1.AutoSize = true;
            this.labelTxtSpeed1.Location = new Point(6, 0x73);
            this.labelTxtSpeed1.Name = "labelTxtSpeed1";
            this.labelTxtSpeed1.Size = new Size(0x25, 13);
            this.labelTxtSpeed1.TabIndex = 2;
            this.labelTxtSpeed1.Text = "Speed";
            this.labelTxtShow.AutoSize = true;
            this.labelTxtShow.Location = new Point(6, 0x47);
            this.labelTxtShow.Name = "labelTxtShow";
            this.labelTxtShow.Size = new Size(0x21, 13);
            this.labelTxtShow.TabIndex = 2;
            this.labelTxtShow.Text = "Show";
            this.labelTxtHide.AutoSize = true;
            this.labelTxtHide.Location = new Point(6, 0x1d);
            this.labelTxtHide.Name = "labelTxtHide";
            this.labelTxtHide.Size = new Size(0x1c, 13);
            this.labelTxtHide.TabIndex = 2;
            this.labelTxtHide.Text = "Hide";
            this.labelTxtMin3.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin3.Location = new Point(0x30, 0x81);
            this.labelTxtMin3.Name = "labelTxtMin3";
            this.labelTxtMin3.Size = new Size(0x2c, 13);
            this.labelTxtMin3.TabIndex = 2;
            this.labelTxtMin3.Text = "min";
            this.labelTxtMin3.TextAlign = ContentAlignment.MiddleRight;
            this.labelTxtMin2.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin2.Location = new Point(0x30, 0x55);
            this.labelTxtMin2.Name = "labelTxtMin2";
            this.labelTxtMin2.Size = new Size(0x2c, 13);
            this.labelTxtMin2.TabIndex = 2;
            this.labelTxtMin2.Text = "min";
            this.labelTxtMin2.TextAlign = ContentAlignment.MiddleRight;
            this.labelTxtMin1.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin1.Location = new Point(0x30, 0x2b);
            this.labelTxtMin1.Name = "labelTxtMin1";
            this.labelTxtMin1.Size = new Size(0x2c, 13);
            this.labelTxtMin1.TabIndex = 2;
            this.labelTxtMin1.Text = "min";
            this.labelTxtMin1.TextAlign = ContentAlignment.MiddleRight;
            this.trackAlphaSpeed.Location = new Point(0x53, 0x6f);
            this.trackAlphaSpeed.Maximum = 500;
            this.trackAlphaSpeed.Minimum = 10;
            this.trackAlphaSpeed.Name = "trackAlphaSpeed";
            this.trackAlphaSpeed.Size = new Size(0x87, 0x2d);
            this.trackAlphaSpeed.TabIndex = 3;
            this.trackAlphaSpeed.TickFrequency = 0x23;
            this.trackAlphaSpeed.Value = 10;
            this.trackAlphaSpeed.ValueChanged += new EventHandler(this.trackAlphaSpeed_ValueChanged);
            this.trackMaxAlpha.Location = new Point(0x53, 0x43);
            this.trackMaxAlpha.Maximum = 0xff;
            this.trackMaxAlpha.Minimum = 10;
            this.trackMaxAlpha.Name = "trackMaxAlpha";
            this.trackMaxAlpha.Size = new Size(0x87, 0x2d);
            this.trackMaxAlpha.TabIndex = 3;
            this.trackMaxAlpha.TickFrequency = 13;
            this.trackMaxAlpha.Value = 0xff;
            this.trackMaxAlpha.ValueChanged += new EventHandler(this.trackMaxAlpha_ValueChanged);
            this.trackMinAlpha.Location = new Point(0x53, 0x19);
            this.trackMinAlpha.Maximum = 0xff;
            this.trackMinAlpha.Minimum = 10;
            this.trackMinAlpha.Name = "trackMinAlpha";
            this.trackMinAlpha.Size = new Size(0x87, 0x2d);
            this.trackMinAlpha.TabIndex = 3;
            this.trackMinAlpha.TickFrequency = 13;
            this.trackMinAlpha.Value = 10;
            this.trackMinAlpha.ValueChanged += new EventHandler(this.trackMinAlpha_ValueChanged);
            this.labelTxtAnimationStyle1.AutoSize = true;
            this.labelTxtAnimationStyle1.Location = new Point(12, 0x17);
            this.labelTxtAnimationStyle1.Name = "labelTxtAnimationStyle1";
            this.labelTxtAnimationStyle1.Size = new Size(0x51, 13);
            this.labelTxtAnimationStyle1.TabIndex = 2;
            this.labelTxtAnimationStyle1.Text = "Animation Style";
            this.butReset.Location = new Point(0x163, 350);
            this.butReset.Name = "butReset";
            this.butReset.Size = new Size(0x7d, 0x17);
            this.butReset.TabIndex = 13;
            this.butReset.Text = "&Reset Defaults";
            this.butReset.UseVisualStyleBackColor = true;
            this.butReset.Click += new EventHandler(this.butReset_Click);
            this.groupRefreshRate.Controls.Add(this.labRefresh);
            this.groupRefreshRate.Controls.Add(this.labelTxtMax8);
            this.groupRefreshRate.Controls.Add(this.labelTxtSpeed4);
            this.groupRefreshRate.Controls.Add(this.labelTxtMin8);
            this.groupRefreshRate.Controls.Add(this.trackRefresh);
            this.groupRefreshRate.Location = new Point(0x11a, 0x70);
            this.groupRefreshRate.Name = "groupRefreshRate";
            this.groupRefreshRate.Size = new Size(0x101, 0x52);
            this.groupRefreshRate.TabIndex = 12;
            this.groupRefreshRate.TabStop = false;
            this.groupRefreshRate.Text = "Animation refresh rate";
            this.labRefresh.AutoSize = true;
            this.labRefresh.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labRefresh.Location = new Point(0xde, 0x20);
            this.labRefresh.Name = "labRefresh";
            this.labRefresh.Size = new Size(0x13, 13);
            this.labRefresh.TabIndex = 2;
            this.labRefresh.Text = "30";
            this.labelTxtMax8.AutoSize = true;
            this.labelTxtMax8.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMax8.Location = new Point(0xd8, 0x2e);
            this.labelTxtMax8.Name = "labelTxtMax8";
            this.labelTxtMax8.Size = new Size(0x1b, 13);
            this.labelTxtMax8.TabIndex = 2;
            this.labelTxtMax8.Text = "max";
            this.labelTxtSpeed4.AutoSize = true;
            this.labelTxtSpeed4.Location = new Point(9, 0x20);
            this.labelTxtSpeed4.Name = "labelTxtSpeed4";
            this.labelTxtSpeed4.Size = new Size(0x25, 13);
            this.labelTxtSpeed4.TabIndex = 2;
            this.labelTxtSpeed4.Text = "Speed";
            this.labelTxtMin8.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.labelTxtMin8.Location = new Point(0x37, 0x2e);
            this.labelTxtMin8.Name = "labelTxtMin8";
            this.labelTxtMin8.Size = new Size(0x2c, 13);
            this.labelTxtMin8.TabIndex = 2;
            this.labelTxtMin8.Text = "min";
            this.labelTxtMin8.TextAlign = ContentAlignment.MiddleRight;
            this.trackRefresh.Location = new Point(90, 0x1c);
            this.trackRefresh.Maximum = 60;
            this.trackRefresh.Minimum = 10;
            this.trackRefresh.Name = "trackRefresh";
            this.trackRefresh.Size = new Size(0x87, 0x2d);
            this.trackRefresh.TabIndex = 3;
            this.trackRefresh.TickFrequency = 5;
            this.trackRefresh.Value = 30;
            this.trackRefresh.ValueChanged += new EventHandler(this.trackRefresh_ValueChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.butReset);
            base.Controls.Add(this.groupRefreshRate);
            base.Controls.Add(this.groupIconAnimation);
            base.Controls.Add(this.groupTabAnimation);
            base.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "Animation";
            base.Size = new Size(0x246, 480);
            this.groupIconAnimation.ResumeLayout(false);
            this.groupIconAnimation.PerformLayout();
            this.trackIconSpeed.EndInit();
            this.groupTabAnimation.ResumeLayout(false);
            this.groupTabAnimation.PerformLayout();
            this.groupForm.ResumeLayout(false);
            this.groupForm.PerformLayout();
            this.trackFormSpeed.EndInit();
            this.trackShowSize.EndInit();
            this.trackHideSize.EndInit();
            this.groupOpacity.ResumeLayout(false);
            this.groupOpacity.PerformLayout();
            this.trackAlphaSpeed.EndInit();
            this.trackMaxAlpha.EndInit();
            this.trackMinAlpha.EndInit();
            this.groupRefreshRate.ResumeLayout(false);
            this.groupRefreshRate.PerformLayout();
            this.trackRefresh.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// This returns one shared panel, rebuilt only after it has been disposed. Each call
        /// reloads the captions and the current settings.
        /// </summary>
        public static Animation Me()
        {
            // A disposed control cannot be shown again, so a fresh one is built in that case;
            // otherwise the existing instance is reused.
            if ((controle == null) || controle.IsDisposed)
            {
                controle = new Animation();
            }
            // This runs on every call, so a changed language or launcher values changed elsewhere
            // show up each time the panel is fetched.
            controle.RefreshForm();
            return controle;
        }

        private void RefreshForm()
        {
            // Captions are read again on each refresh rather than only at construction.
            this.groupForm.Text = Languages.ResText.Form;
            this.groupIconAnimation.Text = Languages.ResText.IconAnimation;
            this.groupOpacity.Text = Languages.ResText.Opacity;
            this.groupRefreshRate.Text = Languages.ResText.RefreshRate;
            this.groupTabAnimation.Text = Languages.ResText.TabAnimation;
            this.labelTxtAnimationStyle1.Text = Languages.ResText.AnimationStyle;
            this.labelTxtAnimationStyle2.Text = Languages.ResText.AnimationStyle;
            this.labelTxtHide.Text = Languages.ResText.Hide;
            this.labelTxtHideSize.Text = Languages.ResText.HideSize;
            this.labelTxtMax1.Text = Languages.ResText.Max;
            this.labelTxtMax2.Text = Languages.ResText.Max;
            this.labelTxtMax3.Text = Languages.ResText.Max;
            this.labelTxtMax4.Text = Languages.ResText.Max;
            this.labelTxtMax5.Text = Languages.ResText.Max;
            this.labelTxtMax6.Text = Languages.ResText.Max;
            this.labelTxtMax7.Text = Languages.ResText.Max;
            this.labelTxtMax8.Text = Languages.ResText.Max;
            this.labelTxtMin1.Text = Languages.ResText.Min;
            this.labelTxtMin2.Text = Languages.ResText.Min;
            this.labelTxtMin3.Text = Languages.ResText.Min;
            this.labelTxtMin4.Text = Languages.ResText.Min;
            this.labelTxtMin5.Text = Languages.ResText.Min;
            this.labelTxtMin6.Text = Languages.ResText.Min;
            this.labelTxtMin7.Text = Languages.ResText.Min;
            this.labelTxtMin8.Text = Languages.ResText.Min;
            this.labelTxtShow.Text = Languages.ResText.Show;
            this.labelTxtShowSize.Text = Languages.ResText.ShowSize;
            this.labelTxtSpeed1.Text = Languages.ResText.Speed;
            this.labelTxtSpeed2.Text = Languages.ResText.Speed;
            this.labelTxtSpeed3.Text = Languages.ResText.Speed;
            this.labelTxtSpeed4.Text = Languages.ResText.Speed;
            this.butReset.Text = Languages.ResText.ResetDefaults;
            // Setting control values below raises their change handlers. This flag stops those
            // handlers from writing the loaded values back to the launcher and the config row, and
            // it is cleared at the end.
            this.naoGrava = true;
            // The enum value is used as the item index, so the enum order must match the order of
            // the combo items.
            this.comboAnimStyle.SelectedIndex = (int) FrmLauncher.Me.animFormStyle;
            // The min handler clamps against whatever the max slider holds at this moment, which
            // is still its earlier value because the max is assigned on the next line.
            this.trackMinAlpha.Value = FrmLauncher.Me.MinAlpha;
            this.trackMaxAlpha.Value = FrmLauncher.Me.MaxAlpha;
            // Speeds are kept as fractions, and the slider holds them ×1000, truncated. Example:
            // 0.2 shows as 200. The result must fall within 10..500 or the assignment throws.
            this.trackAlphaSpeed.Value = (int) (FrmLauncher.Me.animAlphaSpeed * 1000.0);
            this.trackFormSpeed.Value = (int) (FrmLauncher.Me.animFormSpeed * 1000.0);
            // The hide slider's upper bound comes from the height of the first tab's skin 2 minus
            // 10. The stored hideSize is pulled down to that bound.
            this.trackHideSize.Maximum = FrmLauncher.Me.tabs[0].Skins[2].Height - 10;
            // When the tab hides completely, the hide-size slider is disabled.
            this.trackHideSize.Enabled = !FrmLauncher.Me.hideCompletely;
            // This clamp changes only the launcher's field; naoGrava is set, so the config row
            // keeps its old hideSize.
            if (FrmLauncher.Me.hideSize > this.trackHideSize.Maximum)
            {
                FrmLauncher.Me.hideSize = this.trackHideSize.Maximum;
            }
            this.trackHideSize.Value = FrmLauncher.Me.hideSize;
            // Maximum is set before Minimum. Any ValueChanged raised while these ranges move is
            // covered by naoGrava.
            this.trackShowSize.Maximum = FrmLauncher.Me.tabs[0].Skins[2].Height;
            this.trackShowSize.Minimum = FrmLauncher.Me.tabs[0].Skins[4].Height;
            // showSize carries a sign: the show handler stores it negative when docked Up. The
            // slider shows Maximum minus its magnitude, clamped to Minimum because a TrackBar
            // throws on an out-of-range Value. Example: Maximum 100, showSize -30 gives 70.
            int showValue = FrmLauncher.Me.showSize;
            // The sign is dropped here; the show handler puts it back based on the current dock.
            if (showValue < 0)
            {
                showValue *= -1;
            }
            showValue = this.trackShowSize.Maximum - showValue;
            if (showValue < this.trackShowSize.Minimum)
            {
                showValue = this.trackShowSize.Minimum;
            }
            this.trackShowSize.Value = showValue;
            this.comboIconAnimStyle.SelectedIndex = (int) FrmLauncher.Me.animIconStyle;
            this.trackIconSpeed.Value = (int) (FrmLauncher.Me.animIconSpeed * 1000.0);
            // The refresh rate is 1000 divided by the timer interval in ms, using integer
            // division. Example: 33 ms gives 30. It is clamped to the 10..60 slider range because
            // setting an out-of-range Value throws.
            int refreshRate = 1000 / FrmLauncher.Me.TimerAnime.Interval;
            // Example: an interval of 16 ms gives 62, which is shown as 60. An interval of 200 ms
            // gives 5, which is shown as 10.
            if (refreshRate > this.trackRefresh.Maximum)
            {
                this.trackRefresh.Value = this.trackRefresh.Maximum;
            }
            else if (refreshRate < this.trackRefresh.Minimum)
            {
                this.trackRefresh.Value = this.trackRefresh.Minimum;
            }
            else
            {
                // Recomputes the same quotient as refreshRate.
                this.trackRefresh.Value = 1000 / FrmLauncher.Me.TimerAnime.Interval;
            }
            // Cleared only after every value has loaded. If an assignment above throws, the flag
            // stays set, and later user changes update labels without being stored.
            this.naoGrava = false;
        }

        private void trackMinAlpha_ValueChanged(object sender, EventArgs e)
        {
            // The minimum alpha may not pass the maximum. Reassigning Value raises this handler
            // again with the clamped value, so the clamped value is what gets stored.
            if (this.trackMinAlpha.Value > this.trackMaxAlpha.Value)
            {
                // Example: max at 120 and min dragged to 150 sets min to 120. The nested call then
                // stores 120, and this outer call stores 120 again.
                this.trackMinAlpha.Value = this.trackMaxAlpha.Value;
            }
            this.labMinAlpha.Text = this.trackMinAlpha.Value.ToString();
            if (!this.naoGrava)
            {
                // Changes to alpha and size flag the launcher to reset its form position. Changes
                // to speed and style do not.
                FrmLauncher.Me.doResetFormPosition = true;
                // The launcher field is written first and the config row second. Alpha values are
                // at most 255, so they fit the short cast.
                FrmLauncher.Me.MinAlpha = this.trackMinAlpha.Value;
                DBTools.configRow.MinAlpha = (short) this.trackMinAlpha.Value;
            }
        }

        private void trackMaxAlpha_ValueChanged(object sender, EventArgs e)
        {
            // This mirrors the minimum handler: the maximum alpha may not drop below the minimum.
            if (this.trackMaxAlpha.Value < this.trackMinAlpha.Value)
            {
                // Reassigning Value re-enters this handler, so the clamped value is what gets
                // stored.
                this.trackMaxAlpha.Value = this.trackMinAlpha.Value;
            }
            this.labMaxAlpha.Text = this.trackMaxAlpha.Value.ToString();
            if (!this.naoGrava)
            {
                FrmLauncher.Me.doResetFormPosition = true;
                FrmLauncher.Me.MaxAlpha = this.trackMaxAlpha.Value;
                // Saved as a short, like the minimum.
                DBTools.configRow.MaxAlpha = (short) this.trackMaxAlpha.Value;
            }
        }

        private void trackAlphaSpeed_ValueChanged(object sender, EventArgs e)
        {
            this.labAlphaSpeed.Text = this.trackAlphaSpeed.Value.ToString();
            if (!this.naoGrava)
            {
                // Example: slider 200 gives 0.2, and RefreshForm turns that back into 200.
                FrmLauncher.Me.animAlphaSpeed = this.trackAlphaSpeed.Value / 1000.0;
                // The config row receives the same fraction as the launcher, not the slider
                // integer.
                DBTools.configRow.AnimAlphaSpeed = FrmLauncher.Me.animAlphaSpeed;
            }
        }

        private void trackHideSize_ValueChanged(object sender, EventArgs e)
        {
            this.labHideValue.Text = this.trackHideSize.Value.ToString();
            if (!this.naoGrava)
            {
                FrmLauncher.Me.doResetFormPosition = true;
                // The slider's range, 0 up to the first tab's skin 2 height minus 10, bounds the
                // stored value.
                FrmLauncher.Me.hideSize = this.trackHideSize.Value;
                DBTools.configRow.HideSize = FrmLauncher.Me.hideSize;
            }
        }

        private void trackShowSize_ValueChanged(object sender, EventArgs e)
        {
            this.labShowValue.Text = this.trackShowSize.Value.ToString();
            if (!this.naoGrava)
            {
                FrmLauncher.Me.doResetFormPosition = true;
                // This is the inverse of the mapping in RefreshForm. Example: Maximum 100, Value
                // 70 gives 30, or -30 when docked Up. A slider at Maximum stores 0.
                FrmLauncher.Me.showSize = this.trackShowSize.Maximum - this.trackShowSize.Value;
                // The dock is read when the slider moves, so the stored sign follows the dock at
                // that moment.
                if (FrmLauncher.Me.dock == FrmLauncher.DockEnum.Up)
                {
                    FrmLauncher.Me.showSize *= -1;
                }
                DBTools.configRow.ShowSize = FrmLauncher.Me.showSize;
            }
        }

        private void trackFormSpeed_ValueChanged(object sender, EventArgs e)
        {
            this.labFormSpeed.Text = this.trackFormSpeed.Value.ToString();
            if (!this.naoGrava)
            {
                // Same ×1000 scaling as the alpha speed. Example: 350 gives 0.35.
                FrmLauncher.Me.animFormSpeed = this.trackFormSpeed.Value / 1000.0;
                DBTools.configRow.AnimFormSpeed = FrmLauncher.Me.animFormSpeed;
            }
        }

        private void trackIconSpeed_ValueChanged(object sender, EventArgs e)
        {
            this.labIconSpeed.Text = this.trackIconSpeed.Value.ToString();
            if (!this.naoGrava)
            {
                // Same ×1000 scaling as the other speeds.
                FrmLauncher.Me.animIconSpeed = this.trackIconSpeed.Value / 1000.0;
                DBTools.configRow.AnimIconSpeed = FrmLauncher.Me.animIconSpeed;
            }
        }

        private void trackRefresh_ValueChanged(object sender, EventArgs e)
        {
            this.labRefresh.Text = this.trackRefresh.Value.ToString();
            if (!this.naoGrava)
            {
                // This is the inverse of the rate in RefreshForm. Example: 30 gives an interval of
                // 33 ms. The slider Minimum of 10 keeps the divisor non-zero.
                FrmLauncher.Me.TimerAnime.Interval = 1000 / this.trackRefresh.Value;
                // The config keeps the rate in frames per second, not the interval. Example: 60
                // stores 60 while the interval becomes 16 ms.
                DBTools.configRow.RefreshRate = (short) this.trackRefresh.Value;
            }
        }

        /// <summary>
        /// Each assignment runs its change handler, and naoGrava is false here, so every default is
        /// applied to the launcher and saved as it is set.
        /// </summary>
        private void butReset_Click(object sender, EventArgs e)
        {
            // The enums are cast to combo indexes. A handler runs only when the index actually
            // changes, so a style that is already at its default writes nothing.
            this.comboAnimStyle.SelectedIndex = (int) FrmLauncher.AnimFormStyleEnum.Drawer;
            this.comboIconAnimStyle.SelectedIndex = (int) FrmLauncher.AnimIconStyleEnum.Bounce;
            // The maximum comes first, as the minimum is held at or below it.
            this.trackMaxAlpha.Value = 0xff;
            // 80 is at or below the maximum of 255 just set, so the min clamp leaves it as it is.
            this.trackMinAlpha.Value = 80;
            // 200 stands for a speed of 0.2. As with the combos, a slider already at its default
            // raises no ValueChanged and is not re-saved.
            this.trackAlphaSpeed.Value = 200;
            // 65 must lie within the hide slider's Maximum, which depends on the skin, or the
            // assignment throws. A disabled slider still accepts the value.
            this.trackHideSize.Value = 0x41;
            // The slider at Maximum stores a showSize of 0.
            this.trackShowSize.Value = this.trackShowSize.Maximum;
            this.trackFormSpeed.Value = 200;
            this.trackIconSpeed.Value = 200;
            // A rate of 30 gives a 33 ms timer interval.
            this.trackRefresh.Value = 30;
        }

        private void comboAnimStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.naoGrava)
            {
                // The selected index is cast straight to the enum and saved as a short. Reordering
                // the combo items changes the meaning of stored settings.
                FrmLauncher.Me.animFormStyle = (FrmLauncher.AnimFormStyleEnum) this.comboAnimStyle.SelectedIndex;
                DBTools.configRow.AnimFormStyle = (short) this.comboAnimStyle.SelectedIndex;
            }
        }

        private void comboIconAnimStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.naoGrava)
            {
                // Same index-to-enum rule as the form style: the items Bounce and Up and Down must
                // stay in enum order.
                FrmLauncher.Me.animIconStyle = (FrmLauncher.AnimIconStyleEnum) this.comboIconAnimStyle.SelectedIndex;
                // Stored as a short, matching the form style.
                DBTools.configRow.AnimIconStyle = (short) this.comboIconAnimStyle.SelectedIndex;
            }
        }
    }
}
