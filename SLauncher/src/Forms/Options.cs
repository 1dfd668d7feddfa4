/*
 * Hosts the launcher's settings in one tabbed window. The constructor wraps the designer's
 * behaviour controls in a TabControl with one page per OptionMenus value. ShowPage then adds each
 * other page the first time its tab is shown and grows the window when a page is wider or taller
 * than it. Options_Load copies the bar's current behaviour settings into the controls. butOK_Click
 * writes them back to FrmLauncher.Me and DBTools.configRow and saves, and butCancel_Click reloads
 * the bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SLauncher.Classes;
using SLauncher.Languages;
using SLauncher.UserControls;

namespace SLauncher.Forms
{
	/// <summary>
	/// Options window over FrmLauncher.Me: the behaviour settings (open, hide and tab change) and
	/// the pages General, Tabs, Icons, Animation, Advanced and Plugins, which change the bar live.
	/// Opening takes a snapshot; Ok saves, Cancel brings the snapshot back.
	/// </summary>
	public class Options : Form
	{
		/// <summary>
		/// Each value's integer is a tab index and also indexes pages and the names in RefreshText,
		/// so all three must keep this order.
		/// </summary>
		public enum OptionMenus { General, Behavior, Tabs, Icons, Animation, Advanced, Plugins }

		/// <summary>
		/// Replaced by ShowMe whenever it is null or disposed, which happens once the window has
		/// closed.
		/// </summary>
		public static Options Me;
		/// <summary>
		/// Read when an Options is constructed, so FrmLauncher.Me must already exist by then.
		/// </summary>
		private FrmLauncher frmLauncher = FrmLauncher.Me;
		private TabControl tabControl;
		/// <summary>
		/// Indexed by OptionMenus; each factory is called whenever its tab is shown. The null at
		/// Behavior marks the page built from this form's own controls.
		/// </summary>
		private Func<Control>[] pages = { General.Me, null, Tabs.Me, Icons.Me, Animation.Me, Advanced.Me, Plugins.Me };

		#region Windows Form Designer

		private IContainer components;
		private Button butOK;
		private Button butCancel;
		private Button butReset;
		private CheckBox checkShowIconDesc;
		private GroupBox groupOpen;
		private RadioButton radioOpenAutomatic;
		private RadioButton radioOpenClick;
		private Label labOpen;
		private Label labelOpenMax;
		private Label labelOpenDelay;
		private Label labelOpenMin;
		private TrackBar trackOpen;
		private GroupBox groupHide;
		private RadioButton radioHideClick;
		private RadioButton radioHideAutomatic;
		private GroupBox groupChange;
		private RadioButton radioChangeClick;
		private RadioButton radioChangeAutomatic;
		private Panel panelOpen;
		private Panel panelHide;
		private Label labelHideMax;
		private Label labelHideMin;
		private Label labHide;
		private Label labelHideDelay;
		private TrackBar trackHide;
		private Panel panelChange;
		private Label labelChangeMax;
		private Label labelChangeMin;
		private Label labChange;
		private Label labelChangeDelay;
		private TrackBar trackChange;
		private CheckBox checkChangeLast;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Options));
			this.butOK = new Button();
			this.butCancel = new Button();
			this.butReset = new Button();
			this.checkShowIconDesc = new CheckBox();
			this.groupOpen = new GroupBox();
			this.panelOpen = new Panel();
			this.labelOpenMax = new Label();
			this.labelOpenMin = new Label();
			this.labOpen = new Label();
			this.labelOpenDelay = new Label();
			this.trackOpen = new TrackBar();
			this.radioOpenClick = new RadioButton();
			this.radioOpenAutomatic = new RadioButton();
			this.groupHide = new GroupBox();
			this.panelHide = new Panel();
			this.labelHideMax = new Label();
			this.labelHideMin = new Label();
			this.labHide = new Label();
			this.labelHideDelay = new Label();
			this.trackHide = new TrackBar();
			this.radioHideClick = new RadioButton();
			this.radioHideAutomatic = new RadioButton();
			this.groupChange = new GroupBox();
			this.panelChange = new Panel();
			this.labelChangeMax = new Label();
			this.labelChangeMin = new Label();
			this.labChange = new Label();
			this.labelChangeDelay = new Label();
			this.trackChange = new TrackBar();
			this.radioChangeClick = new RadioButton();
			this.radioChangeAutomatic = new RadioButton();
			this.checkChangeLast = new CheckBox();
			this.groupOpen.SuspendLayout();
			this.panelOpen.SuspendLayout();
			((ISupportInitialize)(this.trackOpen)).BeginInit();
			this.groupHide.SuspendLayout();
			this.panelHide.SuspendLayout();
			((ISupportInitialize)(this.trackHide)).BeginInit();
			this.groupChange.SuspendLayout();
			this.panelChange.SuspendLayout();
			((ISupportInitialize)(this.trackChange)).BeginInit();
			this.SuspendLayout();
			// 
			// butOK
			// 
			this.butOK.Location = new Point(280, 310);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(73, 23);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "&Ok";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = DialogResult.Cancel;
			this.butCancel.Location = new Point(195, 310);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(73, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "&Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// butReset
			// 
			this.butReset.Location = new Point(108, 310);
			this.butReset.Name = "butReset";
			this.butReset.Size = new Size(73, 23);
			this.butReset.TabIndex = 3;
			this.butReset.Text = "&Reset";
			this.butReset.UseVisualStyleBackColor = true;
			this.butReset.Click += new EventHandler(this.butReset_Click);
			// 
			// checkShowIconDesc
			// 
			this.checkShowIconDesc.AutoSize = true;
			this.checkShowIconDesc.Location = new Point(19, 264);
			this.checkShowIconDesc.Name = "checkShowIconDesc";
			this.checkShowIconDesc.Size = new Size(138, 17);
			this.checkShowIconDesc.TabIndex = 0;
			this.checkShowIconDesc.Text = "Show Icon's description";
			this.checkShowIconDesc.UseVisualStyleBackColor = true;
			this.checkShowIconDesc.CheckedChanged += new EventHandler(this.checkShowIconDesc_CheckedChanged);
			// 
			// groupOpen
			// 
			this.groupOpen.Controls.Add(this.panelOpen);
			this.groupOpen.Controls.Add(this.radioOpenClick);
			this.groupOpen.Controls.Add(this.radioOpenAutomatic);
			this.groupOpen.Location = new Point(12, 12);
			this.groupOpen.Name = "groupOpen";
			this.groupOpen.Size = new Size(438, 67);
			this.groupOpen.TabIndex = 10;
			this.groupOpen.TabStop = false;
			this.groupOpen.Text = "Open sTabLauncher";
			// 
			// panelOpen
			// 
			this.panelOpen.Controls.Add(this.labelOpenMax);
			this.panelOpen.Controls.Add(this.labelOpenMin);
			this.panelOpen.Controls.Add(this.labOpen);
			this.panelOpen.Controls.Add(this.labelOpenDelay);
			this.panelOpen.Controls.Add(this.trackOpen);
			this.panelOpen.Enabled = false;
			this.panelOpen.Location = new Point(173, 13);
			this.panelOpen.Name = "panelOpen";
			this.panelOpen.Size = new Size(251, 48);
			this.panelOpen.TabIndex = 11;
			// 
			// labelOpenMax
			// 
			this.labelOpenMax.AutoSize = true;
			this.labelOpenMax.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelOpenMax.Location = new Point(217, 23);
			this.labelOpenMax.Name = "labelOpenMax";
			this.labelOpenMax.Size = new Size(27, 13);
			this.labelOpenMax.TabIndex = 7;
			this.labelOpenMax.Text = "max";
			// 
			// labelOpenMin
			// 
			this.labelOpenMin.AutoSize = true;
			this.labelOpenMin.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelOpenMin.Location = new Point(77, 23);
			this.labelOpenMin.Name = "labelOpenMin";
			this.labelOpenMin.Size = new Size(23, 13);
			this.labelOpenMin.TabIndex = 5;
			this.labelOpenMin.Text = "min";
			// 
			// labOpen
			// 
			this.labOpen.AutoSize = true;
			this.labOpen.ForeColor = Color.FromArgb(64, 64, 64);
			this.labOpen.Location = new Point(220, 9);
			this.labOpen.Name = "labOpen";
			this.labOpen.Size = new Size(13, 13);
			this.labOpen.TabIndex = 6;
			this.labOpen.Text = "0";
			// 
			// labelOpenDelay
			// 
			this.labelOpenDelay.AutoSize = true;
			this.labelOpenDelay.Location = new Point(8, 9);
			this.labelOpenDelay.Name = "labelOpenDelay";
			this.labelOpenDelay.Size = new Size(63, 13);
			this.labelOpenDelay.TabIndex = 4;
			this.labelOpenDelay.Text = "Open Delay";
			// 
			// trackOpen
			// 
			this.trackOpen.Location = new Point(91, 5);
			this.trackOpen.Maximum = 60;
			this.trackOpen.Name = "trackOpen";
			this.trackOpen.Size = new Size(135, 40);
			this.trackOpen.TabIndex = 8;
			this.trackOpen.TickFrequency = 10;
			this.trackOpen.ValueChanged += new EventHandler(this.trackOpen_ValueChanged);
			// 
			// radioOpenClick
			// 
			this.radioOpenClick.AutoSize = true;
			this.radioOpenClick.Checked = true;
			this.radioOpenClick.Location = new Point(6, 43);
			this.radioOpenClick.Name = "radioOpenClick";
			this.radioOpenClick.Size = new Size(124, 17);
			this.radioOpenClick.TabIndex = 0;
			this.radioOpenClick.TabStop = true;
			this.radioOpenClick.Text = "Open on Mouse Click";
			this.radioOpenClick.UseVisualStyleBackColor = true;
			// 
			// radioOpenAutomatic
			// 
			this.radioOpenAutomatic.AutoSize = true;
			this.radioOpenAutomatic.Location = new Point(6, 20);
			this.radioOpenAutomatic.Name = "radioOpenAutomatic";
			this.radioOpenAutomatic.Size = new Size(102, 17);
			this.radioOpenAutomatic.TabIndex = 0;
			this.radioOpenAutomatic.Text = "Open Automatic";
			this.radioOpenAutomatic.UseVisualStyleBackColor = true;
			this.radioOpenAutomatic.CheckedChanged += new EventHandler(this.radioOpenAutomatic_CheckedChanged);
			// 
			// groupHide
			// 
			this.groupHide.Controls.Add(this.panelHide);
			this.groupHide.Controls.Add(this.radioHideClick);
			this.groupHide.Controls.Add(this.radioHideAutomatic);
			this.groupHide.Location = new Point(12, 85);
			this.groupHide.Name = "groupHide";
			this.groupHide.Size = new Size(438, 67);
			this.groupHide.TabIndex = 10;
			this.groupHide.TabStop = false;
			this.groupHide.Text = "Hide sTabLauncher";
			// 
			// panelHide
			// 
			this.panelHide.Controls.Add(this.labelHideMax);
			this.panelHide.Controls.Add(this.labelHideMin);
			this.panelHide.Controls.Add(this.labHide);
			this.panelHide.Controls.Add(this.labelHideDelay);
			this.panelHide.Controls.Add(this.trackHide);
			this.panelHide.Enabled = false;
			this.panelHide.Location = new Point(173, 13);
			this.panelHide.Name = "panelHide";
			this.panelHide.Size = new Size(251, 48);
			this.panelHide.TabIndex = 11;
			// 
			// labelHideMax
			// 
			this.labelHideMax.AutoSize = true;
			this.labelHideMax.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelHideMax.Location = new Point(217, 23);
			this.labelHideMax.Name = "labelHideMax";
			this.labelHideMax.Size = new Size(27, 13);
			this.labelHideMax.TabIndex = 7;
			this.labelHideMax.Text = "max";
			// 
			// labelHideMin
			// 
			this.labelHideMin.AutoSize = true;
			this.labelHideMin.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelHideMin.Location = new Point(77, 23);
			this.labelHideMin.Name = "labelHideMin";
			this.labelHideMin.Size = new Size(23, 13);
			this.labelHideMin.TabIndex = 5;
			this.labelHideMin.Text = "min";
			// 
			// labHide
			// 
			this.labHide.AutoSize = true;
			this.labHide.ForeColor = Color.FromArgb(64, 64, 64);
			this.labHide.Location = new Point(220, 9);
			this.labHide.Name = "labHide";
			this.labHide.Size = new Size(13, 13);
			this.labHide.TabIndex = 6;
			this.labHide.Text = "0";
			// 
			// labelHideDelay
			// 
			this.labelHideDelay.AutoSize = true;
			this.labelHideDelay.Location = new Point(8, 9);
			this.labelHideDelay.Name = "labelHideDelay";
			this.labelHideDelay.Size = new Size(58, 13);
			this.labelHideDelay.TabIndex = 4;
			this.labelHideDelay.Text = "Hide Delay";
			// 
			// trackHide
			// 
			this.trackHide.Location = new Point(91, 5);
			this.trackHide.Maximum = 100;
			this.trackHide.Name = "trackHide";
			this.trackHide.Size = new Size(135, 40);
			this.trackHide.TabIndex = 8;
			this.trackHide.TickFrequency = 17;
			this.trackHide.ValueChanged += new EventHandler(this.trackHide_ValueChanged);
			// 
			// radioHideClick
			// 
			this.radioHideClick.AutoSize = true;
			this.radioHideClick.Checked = true;
			this.radioHideClick.Location = new Point(6, 43);
			this.radioHideClick.Name = "radioHideClick";
			this.radioHideClick.Size = new Size(119, 17);
			this.radioHideClick.TabIndex = 0;
			this.radioHideClick.TabStop = true;
			this.radioHideClick.Text = "Hide on Mouse Click";
			this.radioHideClick.UseVisualStyleBackColor = true;
			// 
			// radioHideAutomatic
			// 
			this.radioHideAutomatic.AutoSize = true;
			this.radioHideAutomatic.Location = new Point(6, 20);
			this.radioHideAutomatic.Name = "radioHideAutomatic";
			this.radioHideAutomatic.Size = new Size(97, 17);
			this.radioHideAutomatic.TabIndex = 0;
			this.radioHideAutomatic.Text = "Hide Automatic";
			this.radioHideAutomatic.UseVisualStyleBackColor = true;
			this.radioHideAutomatic.CheckedChanged += new EventHandler(this.radioHideAutomatic_CheckedChanged);
			// 
			// groupChange
			// 
			this.groupChange.Controls.Add(this.panelChange);
			this.groupChange.Controls.Add(this.radioChangeClick);
			this.groupChange.Controls.Add(this.radioChangeAutomatic);
			this.groupChange.Controls.Add(this.checkChangeLast);
			this.groupChange.Location = new Point(13, 158);
			this.groupChange.Name = "groupChange";
			this.groupChange.Size = new Size(438, 89);
			this.groupChange.TabIndex = 10;
			this.groupChange.TabStop = false;
			this.groupChange.Text = "Change Tabs";
			// 
			// panelChange
			// 
			this.panelChange.Controls.Add(this.labelChangeMax);
			this.panelChange.Controls.Add(this.labelChangeMin);
			this.panelChange.Controls.Add(this.labChange);
			this.panelChange.Controls.Add(this.labelChangeDelay);
			this.panelChange.Controls.Add(this.trackChange);
			this.panelChange.Enabled = false;
			this.panelChange.Location = new Point(172, 13);
			this.panelChange.Name = "panelChange";
			this.panelChange.Size = new Size(251, 48);
			this.panelChange.TabIndex = 11;
			// 
			// labelChangeMax
			// 
			this.labelChangeMax.AutoSize = true;
			this.labelChangeMax.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelChangeMax.Location = new Point(217, 23);
			this.labelChangeMax.Name = "labelChangeMax";
			this.labelChangeMax.Size = new Size(27, 13);
			this.labelChangeMax.TabIndex = 7;
			this.labelChangeMax.Text = "max";
			// 
			// labelChangeMin
			// 
			this.labelChangeMin.AutoSize = true;
			this.labelChangeMin.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelChangeMin.Location = new Point(77, 23);
			this.labelChangeMin.Name = "labelChangeMin";
			this.labelChangeMin.Size = new Size(23, 13);
			this.labelChangeMin.TabIndex = 5;
			this.labelChangeMin.Text = "min";
			// 
			// labChange
			// 
			this.labChange.AutoSize = true;
			this.labChange.ForeColor = Color.FromArgb(64, 64, 64);
			this.labChange.Location = new Point(220, 9);
			this.labChange.Name = "labChange";
			this.labChange.Size = new Size(13, 13);
			this.labChange.TabIndex = 6;
			this.labChange.Text = "0";
			// 
			// labelChangeDelay
			// 
			this.labelChangeDelay.AutoSize = true;
			this.labelChangeDelay.Location = new Point(8, 9);
			this.labelChangeDelay.Name = "labelChangeDelay";
			this.labelChangeDelay.Size = new Size(74, 13);
			this.labelChangeDelay.TabIndex = 4;
			this.labelChangeDelay.Text = "Change Delay";
			// 
			// trackChange
			// 
			this.trackChange.Location = new Point(91, 5);
			this.trackChange.Maximum = 30;
			this.trackChange.Name = "trackChange";
			this.trackChange.Size = new Size(135, 40);
			this.trackChange.TabIndex = 8;
			this.trackChange.TickFrequency = 5;
			this.trackChange.ValueChanged += new EventHandler(this.trackChange_ValueChanged);
			// 
			// radioChangeClick
			// 
			this.radioChangeClick.AutoSize = true;
			this.radioChangeClick.Checked = true;
			this.radioChangeClick.Location = new Point(6, 43);
			this.radioChangeClick.Name = "radioChangeClick";
			this.radioChangeClick.Size = new Size(135, 17);
			this.radioChangeClick.TabIndex = 0;
			this.radioChangeClick.TabStop = true;
			this.radioChangeClick.Text = "Change on Mouse Click";
			this.radioChangeClick.UseVisualStyleBackColor = true;
			// 
			// radioChangeAutomatic
			// 
			this.radioChangeAutomatic.AutoSize = true;
			this.radioChangeAutomatic.Location = new Point(6, 20);
			this.radioChangeAutomatic.Name = "radioChangeAutomatic";
			this.radioChangeAutomatic.Size = new Size(113, 17);
			this.radioChangeAutomatic.TabIndex = 0;
			this.radioChangeAutomatic.Text = "Change Automatic";
			this.radioChangeAutomatic.UseVisualStyleBackColor = true;
			this.radioChangeAutomatic.CheckedChanged += new EventHandler(this.radioChangeAutomatic_CheckedChanged);
			// 
			// checkChangeLast
			// 
			this.checkChangeLast.AutoSize = true;
			this.checkChangeLast.Location = new Point(25, 66);
			this.checkChangeLast.Name = "checkChangeLast";
			this.checkChangeLast.Size = new Size(259, 17);
			this.checkChangeLast.TabIndex = 0;
			this.checkChangeLast.Text = "Keep last used Tab when Opening sTabLauncher";
			this.checkChangeLast.UseVisualStyleBackColor = true;
			// 
			// FrmOptions
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(463, 341);
			this.Controls.Add(this.groupChange);
			this.Controls.Add(this.groupHide);
			this.Controls.Add(this.groupOpen);
			this.Controls.Add(this.checkShowIconDesc);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butReset);
			this.Controls.Add(this.butCancel);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmOptions";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "FrmOptions";
			this.Load += new EventHandler(this.Options_Load);
			this.groupOpen.ResumeLayout(false);
			this.groupOpen.PerformLayout();
			this.panelOpen.ResumeLayout(false);
			this.panelOpen.PerformLayout();
			((ISupportInitialize)(this.trackOpen)).EndInit();
			this.groupHide.ResumeLayout(false);
			this.groupHide.PerformLayout();
			this.panelHide.ResumeLayout(false);
			this.panelHide.PerformLayout();
			((ISupportInitialize)(this.trackHide)).EndInit();
			this.groupChange.ResumeLayout(false);
			this.groupChange.PerformLayout();
			this.panelChange.ResumeLayout(false);
			this.panelChange.PerformLayout();
			((ISupportInitialize)(this.trackChange)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public Options()
		{
			InitializeComponent();
			// The behaviour settings become one page among the others.
			tabControl = new TabControl();
			tabControl.Location = new Point(6, 6);
			tabControl.Size = new Size(598, 512);
			// Adds one TabPage per enum value in enum order, so TabPages[(int)page] is that page.
			foreach (OptionMenus page in Enum.GetValues(typeof(OptionMenus)))
				tabControl.TabPages.Add(new TabPage());
			// Moves the designer's controls off the form onto the Behavior tab, keeping their
			// positions but now relative to the tab.
			tabControl.TabPages[(int)OptionMenus.Behavior].Controls.AddRange(new Control[] { groupChange, groupHide, groupOpen, checkShowIconDesc });
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			Controls.Add(tabControl);
			// Makes room below the tab control, which ends at 6 + 512 = 518, for the buttons at y
			// 526.
			ClientSize = new Size(610, 556);
			butOK.Location = new Point(528, 526);
			butCancel.Location = new Point(446, 526);
			butReset.Location = new Point(364, 526);
			// Must run after the tab pages exist, because it sets their captions.
			RefreshText();
		}

		/// <summary>
		/// One window: asking again brings it forward on the page asked for.
		/// </summary>
		public static void ShowMe(OptionMenus page)
		{
			if (Me == null || Me.IsDisposed)
			{
				// The snapshot is taken only when a new window is made, not when an open one is
				// brought forward.
				FrmLauncher.Me.SaveMem();
				Me = new Options();
				Me.Show();
			}
			Me.tabControl.SelectedIndex = (int)page;
			// Called directly because setting SelectedIndex to the index already selected, such as
			// 0 on a new window, raises no SelectedIndexChanged. A second call adds nothing, since
			// the parent check skips it and grow is then zero.
			Me.ShowPage();
			Me.Activate();
		}

		public void RefreshText()
		{
			this.Text = ResText.Options + " - sTabLauncher " + FrmLauncher.versionDesc;
			string[] names = { ResText.General, ResText.Behavior, ResText.Tabs, ResText.Icons, ResText.Animation, ResText.Advanced, ResText.Plugins };
			for (int i = 0; i < names.Length; i++)
				tabControl.TabPages[i].Text = names[i];
			groupOpen.Text = ResText.OpenLauncher;
			radioOpenAutomatic.Text = ResText.OpenAutomatic;
			radioOpenClick.Text = ResText.OpenClick;
			labelOpenDelay.Text = ResText.OpenDelay;
			groupHide.Text = ResText.HideLauncher;
			radioHideAutomatic.Text = ResText.HideAutomatic;
			radioHideClick.Text = ResText.HideClick;
			labelHideDelay.Text = ResText.HideDelay;
			groupChange.Text = ResText.ChangeTabs;
			radioChangeAutomatic.Text = ResText.ChangeAutomatic;
			radioChangeClick.Text = ResText.ChangeClick;
			labelChangeDelay.Text = ResText.ChangeDelay;
			checkChangeLast.Text = ResText.ChangeLast;
			checkShowIconDesc.Text = ResText.ShowIconDescription;
			butOK.Text = ResText.Ok;
			butCancel.Text = ResText.Cancel;
			butReset.Text = ResText.ResetDefaults;
		}

		/// <summary>
		/// Each page reloads its contents from the bar when it is shown.
		/// </summary>
		private void ShowPage()
		{
			Func<Control> page = pages[tabControl.SelectedIndex];
			if (page == null)
			{
				// The Advanced page changes showIconDesc too.
				checkShowIconDesc.Checked = frmLauncher.showIconDesc;
				return;
			}
			Control control = page();
			if (control.Parent != tabControl.SelectedTab)
				tabControl.SelectedTab.Controls.Add(control);
			// A page laid out larger than designed (without Tahoma) makes the host, the window and
			// the buttons below grow or move to fit it.
			Size grow = new Size(Math.Max(0, control.Right - tabControl.SelectedTab.Width), Math.Max(0, control.Bottom - tabControl.SelectedTab.Height));
			tabControl.Size += grow;
			ClientSize += grow;
			butOK.Location += grow;
			butCancel.Location += grow;
			butReset.Location += grow;
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowPage();
		}
	
		#region FORM FUNCTIONS

		private void Options_Load(object sender, EventArgs e)
		{
			// Setting the radios raises their CheckedChanged handlers, which enable or disable the
			// delay panels. TrackBar throws if a stored delay is outside 0 to its Maximum (60, 100
			// or 30).
			this.radioOpenAutomatic.Checked = this.frmLauncher.autoOpen;
			this.trackOpen.Value = this.frmLauncher.autoOpenDelay;
			this.radioHideAutomatic.Checked = this.frmLauncher.autoHide;
			this.trackHide.Value = this.frmLauncher.autoHideDelay;
			this.radioChangeAutomatic.Checked = this.frmLauncher.autoTabChange;
			this.trackChange.Value = this.frmLauncher.autoTabChangeDelay;
			// Runs after radioChangeAutomatic's handler, which may have cleared the box, so the
			// stored value wins. The box holds the inverse of autoTabChangeOpen.
			this.checkChangeLast.Checked = !this.frmLauncher.autoTabChangeOpen;
			this.checkShowIconDesc.Checked = this.frmLauncher.showIconDesc;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// On any exception a warning is shown and the window stays open. Settings assigned
			// before the failing line remain changed on the bar.
			try
			{
				// AutoOpen
				this.frmLauncher.autoOpen = this.radioOpenAutomatic.Checked;
				DBTools.configRow.AutoOpen = this.frmLauncher.autoOpen;
				this.frmLauncher.autoOpenDelay = (short)this.trackOpen.Value;
				DBTools.configRow.AutoOpenDelay = this.frmLauncher.autoOpenDelay;

				// AutoHide
				this.frmLauncher.autoHide = this.radioHideAutomatic.Checked;
				DBTools.configRow.AutoHide = this.frmLauncher.autoHide;
				this.frmLauncher.autoHideDelay = (short)this.trackHide.Value;
				DBTools.configRow.AutoHideDelay = this.frmLauncher.autoHideDelay;
				// Hides the bar at once, so auto-hide takes effect without waiting for the mouse.
				if (this.frmLauncher.autoHide) this.frmLauncher.HideForm();

				// AutoTabChange
				this.frmLauncher.autoTabChange = this.radioChangeAutomatic.Checked;
				DBTools.configRow.AutoTabChange = this.frmLauncher.autoTabChange;
				this.frmLauncher.autoTabChangeDelay = (short)this.trackChange.Value;
				DBTools.configRow.AutoTabChangeDelay = this.frmLauncher.autoTabChangeDelay;
				this.frmLauncher.autoTabChangeOpen = !this.checkChangeLast.Checked;
				DBTools.configRow.AutoTabChangeOpen = this.frmLauncher.autoTabChangeOpen;

				// ShowIconDesc (live, as on the Advanced page, which may have changed it since)
				this.checkShowIconDesc.Checked = this.frmLauncher.showIconDesc;
				// Net effect: the value saved is whatever the bar holds now.
				this.frmLauncher.showIconDesc = this.checkShowIconDesc.Checked;
				DBTools.configRow.ShowIconDesc = this.frmLauncher.showIconDesc;
				
				// Save
				DBTools.SaveDS();
				// ResetFormPosition ends closed without drawing; SelectTab draws that.
				if (this.frmLauncher.doResetFormPosition)
				{
					this.frmLauncher.ResetFormPosition();
					// Needs tabIndex to still be a valid tab after ResetFormPosition.
					this.frmLauncher.SelectTab(this.frmLauncher.tabIndex);
				}

				this.Close();
			}
			catch (Exception)
			{
				MessageBox.Show(this, "One or more settings are incorrect.", "Options",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			// The pages change the bar live, so the snapshot taken on opening is put back.
			this.frmLauncher.ReloadAll();
			this.Close();
		}

		private void butReset_Click(object sender, EventArgs e)
		{
			// Changes only this page's controls and saves nothing until Ok. Setting
			// checkShowIconDesc applies to the bar at once through its handler.
			this.radioOpenAutomatic.Checked = true;
			this.trackOpen.Value = 0;
			this.radioHideAutomatic.Checked = true;
			this.trackHide.Value = 0;
			this.radioChangeAutomatic.Checked = true;
			this.trackChange.Value = 0;
			this.checkChangeLast.Checked = false;
			this.checkShowIconDesc.Checked = true;
		}

		private void radioOpenAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			this.panelOpen.Enabled = this.radioOpenAutomatic.Checked;
		}

		private void radioHideAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			this.panelHide.Enabled = this.radioHideAutomatic.Checked;
		}

		private void radioChangeAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			this.panelChange.Enabled = this.radioChangeAutomatic.Checked;
			this.checkChangeLast.Enabled = !this.radioChangeAutomatic.Checked;
			// Automatic tab change clears the box. Click mode keeps its current state.
			this.checkChangeLast.Checked = !this.radioChangeAutomatic.Checked && this.checkChangeLast.Checked;
		}

		private void checkShowIconDesc_CheckedChanged(object sender, EventArgs e)
		{
			// Applies live to the bar, so Cancel has to restore it through ReloadAll.
			this.frmLauncher.showIconDesc = this.checkShowIconDesc.Checked;
		}

		private void trackOpen_ValueChanged(object sender, EventArgs e)
		{
			// Shows the raw TrackBar value, the same number that Ok stores as the delay.
			this.labOpen.Text = this.trackOpen.Value.ToString();
		}

		private void trackHide_ValueChanged(object sender, EventArgs e)
		{
			this.labHide.Text = this.trackHide.Value.ToString();
		}

		private void trackChange_ValueChanged(object sender, EventArgs e)
		{
			this.labChange.Text = this.trackChange.Value.ToString();
		}

		#endregion
	}
}
