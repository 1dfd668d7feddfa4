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
		public enum OptionMenus { General, Behavior, Tabs, Icons, Animation, Advanced, Plugins }

		public static Options Me;
		private FrmLauncher frmLauncher = FrmLauncher.Me;
		private TabControl tabControl;
		private Func<Control>[] pages = { General.Me, null, Tabs.Me, Icons.Me, Animation.Me, Advanced.Me, Plugins.Me };

		#region Windows Form Designer

		private IContainer components;
		private Button butOK;
		private Button butCancel;
		private Button butReset;
		private CheckBox checkShowIconDesc;
		private GroupBox groupBox4;
		private RadioButton radioOpenAutomatic;
		private RadioButton radioOpenClick;
		private Label labOpen;
		private Label label15;
		private Label label14;
		private Label label13;
		private TrackBar trackOpen;
		private GroupBox groupBox1;
		private RadioButton radioHideClick;
		private RadioButton radioHideAutomatic;
		private GroupBox groupBox2;
		private RadioButton radioChangeClick;
		private RadioButton radioChangeAutomatic;
		private Panel panelOpen;
		private Panel panelHide;
		private Label label1;
		private Label label2;
		private Label labHide;
		private Label label4;
		private TrackBar trackHide;
		private Panel panelChange;
		private Label label5;
		private Label label6;
		private Label labChange;
		private Label label8;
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
			this.groupBox4 = new GroupBox();
			this.panelOpen = new Panel();
			this.label15 = new Label();
			this.label13 = new Label();
			this.labOpen = new Label();
			this.label14 = new Label();
			this.trackOpen = new TrackBar();
			this.radioOpenClick = new RadioButton();
			this.radioOpenAutomatic = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.panelHide = new Panel();
			this.label1 = new Label();
			this.label2 = new Label();
			this.labHide = new Label();
			this.label4 = new Label();
			this.trackHide = new TrackBar();
			this.radioHideClick = new RadioButton();
			this.radioHideAutomatic = new RadioButton();
			this.groupBox2 = new GroupBox();
			this.panelChange = new Panel();
			this.label5 = new Label();
			this.label6 = new Label();
			this.labChange = new Label();
			this.label8 = new Label();
			this.trackChange = new TrackBar();
			this.radioChangeClick = new RadioButton();
			this.radioChangeAutomatic = new RadioButton();
			this.checkChangeLast = new CheckBox();
			this.groupBox4.SuspendLayout();
			this.panelOpen.SuspendLayout();
			((ISupportInitialize)(this.trackOpen)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panelHide.SuspendLayout();
			((ISupportInitialize)(this.trackHide)).BeginInit();
			this.groupBox2.SuspendLayout();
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
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.panelOpen);
			this.groupBox4.Controls.Add(this.radioOpenClick);
			this.groupBox4.Controls.Add(this.radioOpenAutomatic);
			this.groupBox4.Location = new Point(12, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(438, 67);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Open sTabLauncher";
			// 
			// panelOpen
			// 
			this.panelOpen.Controls.Add(this.label15);
			this.panelOpen.Controls.Add(this.label13);
			this.panelOpen.Controls.Add(this.labOpen);
			this.panelOpen.Controls.Add(this.label14);
			this.panelOpen.Controls.Add(this.trackOpen);
			this.panelOpen.Enabled = false;
			this.panelOpen.Location = new Point(173, 13);
			this.panelOpen.Name = "panelOpen";
			this.panelOpen.Size = new Size(251, 48);
			this.panelOpen.TabIndex = 11;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.ForeColor = Color.FromArgb(64, 64, 64);
			this.label15.Location = new Point(217, 23);
			this.label15.Name = "label15";
			this.label15.Size = new Size(27, 13);
			this.label15.TabIndex = 7;
			this.label15.Text = "max";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.ForeColor = Color.FromArgb(64, 64, 64);
			this.label13.Location = new Point(77, 23);
			this.label13.Name = "label13";
			this.label13.Size = new Size(23, 13);
			this.label13.TabIndex = 5;
			this.label13.Text = "min";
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
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new Point(8, 9);
			this.label14.Name = "label14";
			this.label14.Size = new Size(63, 13);
			this.label14.TabIndex = 4;
			this.label14.Text = "Open Delay";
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panelHide);
			this.groupBox1.Controls.Add(this.radioHideClick);
			this.groupBox1.Controls.Add(this.radioHideAutomatic);
			this.groupBox1.Location = new Point(12, 85);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(438, 67);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Hide sTabLauncher";
			// 
			// panelHide
			// 
			this.panelHide.Controls.Add(this.label1);
			this.panelHide.Controls.Add(this.label2);
			this.panelHide.Controls.Add(this.labHide);
			this.panelHide.Controls.Add(this.label4);
			this.panelHide.Controls.Add(this.trackHide);
			this.panelHide.Enabled = false;
			this.panelHide.Location = new Point(173, 13);
			this.panelHide.Name = "panelHide";
			this.panelHide.Size = new Size(251, 48);
			this.panelHide.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.FromArgb(64, 64, 64);
			this.label1.Location = new Point(217, 23);
			this.label1.Name = "label1";
			this.label1.Size = new Size(27, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "max";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = Color.FromArgb(64, 64, 64);
			this.label2.Location = new Point(77, 23);
			this.label2.Name = "label2";
			this.label2.Size = new Size(23, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "min";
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
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(8, 9);
			this.label4.Name = "label4";
			this.label4.Size = new Size(58, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Hide Delay";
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
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panelChange);
			this.groupBox2.Controls.Add(this.radioChangeClick);
			this.groupBox2.Controls.Add(this.radioChangeAutomatic);
			this.groupBox2.Controls.Add(this.checkChangeLast);
			this.groupBox2.Location = new Point(13, 158);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(438, 89);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Change Tabs";
			// 
			// panelChange
			// 
			this.panelChange.Controls.Add(this.label5);
			this.panelChange.Controls.Add(this.label6);
			this.panelChange.Controls.Add(this.labChange);
			this.panelChange.Controls.Add(this.label8);
			this.panelChange.Controls.Add(this.trackChange);
			this.panelChange.Enabled = false;
			this.panelChange.Location = new Point(172, 13);
			this.panelChange.Name = "panelChange";
			this.panelChange.Size = new Size(251, 48);
			this.panelChange.TabIndex = 11;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = Color.FromArgb(64, 64, 64);
			this.label5.Location = new Point(217, 23);
			this.label5.Name = "label5";
			this.label5.Size = new Size(27, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "max";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = Color.FromArgb(64, 64, 64);
			this.label6.Location = new Point(77, 23);
			this.label6.Name = "label6";
			this.label6.Size = new Size(23, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "min";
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
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new Point(8, 9);
			this.label8.Name = "label8";
			this.label8.Size = new Size(74, 13);
			this.label8.TabIndex = 4;
			this.label8.Text = "Change Delay";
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
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox4);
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
			this.Load += new EventHandler(this.FrmOptions_Load);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.panelOpen.ResumeLayout(false);
			this.panelOpen.PerformLayout();
			((ISupportInitialize)(this.trackOpen)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelHide.ResumeLayout(false);
			this.panelHide.PerformLayout();
			((ISupportInitialize)(this.trackHide)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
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
			foreach (OptionMenus page in Enum.GetValues(typeof(OptionMenus)))
				tabControl.TabPages.Add(new TabPage());
			tabControl.TabPages[(int)OptionMenus.Behavior].Controls.AddRange(new Control[] { groupBox2, groupBox1, groupBox4, checkShowIconDesc });
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			Controls.Add(tabControl);
			ClientSize = new Size(610, 556);
			butOK.Location = new Point(528, 526);
			butCancel.Location = new Point(446, 526);
			butReset.Location = new Point(364, 526);
			RefreshText();
		}

		/// <summary>
		/// One window: asking again brings it forward on the page asked for.
		/// </summary>
		public static void ShowMe(OptionMenus page)
		{
			if (Me == null || Me.IsDisposed)
			{
				FrmLauncher.Me.SaveMem();
				Me = new Options();
				Me.Show();
			}
			Me.tabControl.SelectedIndex = (int)page;
			Me.ShowPage();
			Me.Activate();
		}

		public void RefreshText()
		{
			this.Text = ResText.Options + " - sTabLauncher " + FrmLauncher.versionDesc;
			string[] names = { ResText.General, ResText.Behavior, ResText.Tabs, ResText.Icons, ResText.Animation, ResText.Advanced, ResText.Plugins };
			for (int i = 0; i < names.Length; i++)
				tabControl.TabPages[i].Text = names[i];
			groupBox4.Text = ResText.OpenLauncher;
			radioOpenAutomatic.Text = ResText.OpenAutomatic;
			radioOpenClick.Text = ResText.OpenClick;
			label14.Text = ResText.OpenDelay;
			groupBox1.Text = ResText.HideLauncher;
			radioHideAutomatic.Text = ResText.HideAutomatic;
			radioHideClick.Text = ResText.HideClick;
			label4.Text = ResText.HideDelay;
			groupBox2.Text = ResText.ChangeTabs;
			radioChangeAutomatic.Text = ResText.ChangeAutomatic;
			radioChangeClick.Text = ResText.ChangeClick;
			label8.Text = ResText.ChangeDelay;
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

		private void FrmOptions_Load(object sender, EventArgs e)
		{
			// Setting Checked raises CheckedChanged, which enables the delay panel. All the panels
			// start out disabled in the designer.
			this.radioOpenAutomatic.Checked = this.frmLauncher.autoOpen;
			// TrackBar throws if Value is outside 0 to Maximum (60 here, 100 for hide, 30 for
			// change). This is not caught, so a stored delay out of range stops Load.
			this.trackOpen.Value = (int)this.frmLauncher.autoOpenDelay;
			this.radioHideAutomatic.Checked = this.frmLauncher.autoHide;
			this.trackHide.Value = (int)this.frmLauncher.autoHideDelay;
			this.radioChangeAutomatic.Checked = this.frmLauncher.autoTabChange;
			this.trackChange.Value = (int)this.frmLauncher.autoTabChangeDelay;
			// The checkbox is the inverse of autoTabChangeOpen. Checked means keep the last tab,
			// so the launcher should not switch tabs on open.
			this.checkChangeLast.Checked = !this.frmLauncher.autoTabChangeOpen;
			this.checkShowIconDesc.Checked = this.frmLauncher.showIconDesc;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// If any step throws, a warning is shown and the dialog stays open. Settings assigned
			// before the failing step keep their new values.
			try
			{
				// AutoOpen
				this.frmLauncher.autoOpen = this.radioOpenAutomatic.Checked;
				// Each setting goes to the launcher's field and to configRow. Only SaveDS below
				// persists configRow.
				DBTools.configRow.AutoOpen = this.frmLauncher.autoOpen;
				// Trackbar values are at most 100, so they fit in a short.
				this.frmLauncher.autoOpenDelay = (short)this.trackOpen.Value;
				DBTools.configRow.AutoOpenDelay = this.frmLauncher.autoOpenDelay;

				// AutoHide
				this.frmLauncher.autoHide = this.radioHideAutomatic.Checked;
				DBTools.configRow.AutoHide = this.frmLauncher.autoHide;
				this.frmLauncher.autoHideDelay = (short)this.trackHide.Value;
				DBTools.configRow.AutoHideDelay = this.frmLauncher.autoHideDelay;
				// Auto-hide takes effect at once instead of waiting for the next mouse leave.
				if (this.frmLauncher.autoHide) this.frmLauncher.HideForm();

				// AutoTabChange
				this.frmLauncher.autoTabChange = this.radioChangeAutomatic.Checked;
				DBTools.configRow.AutoTabChange = this.frmLauncher.autoTabChange;
				this.frmLauncher.autoTabChangeDelay = (short)this.trackChange.Value;
				DBTools.configRow.AutoTabChangeDelay = this.frmLauncher.autoTabChangeDelay;
				// This is stored inverted, the same as in Load.
				this.frmLauncher.autoTabChangeOpen = !this.checkChangeLast.Checked;
				DBTools.configRow.AutoTabChangeOpen = this.frmLauncher.autoTabChangeOpen;

				// ShowIconDesc (live, as on the Advanced page, which may have changed it since)
				this.checkShowIconDesc.Checked = this.frmLauncher.showIconDesc;
				this.frmLauncher.showIconDesc = this.checkShowIconDesc.Checked;
				DBTools.configRow.ShowIconDesc = this.frmLauncher.showIconDesc;
				
				// Save
				DBTools.SaveDS();
				// ResetFormPosition ends closed without drawing; SelectTab draws that.
				if (this.frmLauncher.doResetFormPosition)
				{
					this.frmLauncher.ResetFormPosition();
					this.frmLauncher.SelectTab(this.frmLauncher.tabIndex);
				}

				// The dialog closes only after a successful save.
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
			// Reset only changes the controls. Nothing is stored until Ok.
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
			// Keeping the last tab only applies when tabs change on click. In automatic mode the
			// box is disabled and cleared, so Ok stores autoTabChangeOpen as true.
			this.checkChangeLast.Enabled = !this.radioChangeAutomatic.Checked;
			this.checkChangeLast.Checked = !this.radioChangeAutomatic.Checked && this.checkChangeLast.Checked;
		}

		private void checkShowIconDesc_CheckedChanged(object sender, EventArgs e)
		{
			this.frmLauncher.showIconDesc = this.checkShowIconDesc.Checked;
		}

		private void trackOpen_ValueChanged(object sender, EventArgs e)
		{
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
