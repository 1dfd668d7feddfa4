namespace SLauncher.UserControls
{
	partial class Advanced
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labDragDistance = new System.Windows.Forms.Label();
			this.labelMin1 = new System.Windows.Forms.Label();
			this.labelMax1 = new System.Windows.Forms.Label();
			this.trackDragDistance = new System.Windows.Forms.TrackBar();
			this.checkAllowCopy = new System.Windows.Forms.CheckBox();
			this.checkUnderTabs = new System.Windows.Forms.CheckBox();
			this.labelDragging = new System.Windows.Forms.Label();
			this.butReset = new System.Windows.Forms.Button();
			this.checkShowIconDesc = new System.Windows.Forms.CheckBox();
			this.checkHide = new System.Windows.Forms.CheckBox();
			this.labFormY = new System.Windows.Forms.Label();
			this.labelMax2 = new System.Windows.Forms.Label();
			this.labelDistance = new System.Windows.Forms.Label();
			this.labelMin2 = new System.Windows.Forms.Label();
			this.trackFormY = new System.Windows.Forms.TrackBar();
			this.checkAlwaysOnTop = new System.Windows.Forms.CheckBox();
			this.checkPlayAnimations = new System.Windows.Forms.CheckBox();
			this.checkOnTopFullscreen = new System.Windows.Forms.CheckBox();
			this.checkConfigOnExe = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.trackDragDistance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackFormY)).BeginInit();
			this.SuspendLayout();
			// 
			// labDragDistance
			// 
			this.labDragDistance.AutoSize = true;
			this.labDragDistance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labDragDistance.Location = new System.Drawing.Point(252, 195);
			this.labDragDistance.Name = "labDragDistance";
			this.labDragDistance.Size = new System.Drawing.Size(19, 13);
			this.labDragDistance.TabIndex = 13;
			this.labDragDistance.Text = "10";
			// 
			// labelMin1
			// 
			this.labelMin1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelMin1.Location = new System.Drawing.Point(161, 209);
			this.labelMin1.Name = "labelMin1";
			this.labelMin1.Size = new System.Drawing.Size(39, 13);
			this.labelMin1.TabIndex = 12;
			this.labelMin1.Text = "min";
			this.labelMin1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelMax1
			// 
			this.labelMax1.AutoSize = true;
			this.labelMax1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelMax1.Location = new System.Drawing.Point(254, 209);
			this.labelMax1.Name = "labelMax1";
			this.labelMax1.Size = new System.Drawing.Size(27, 13);
			this.labelMax1.TabIndex = 15;
			this.labelMax1.Text = "max";
			// 
			// trackDragDistance
			// 
			this.trackDragDistance.Location = new System.Drawing.Point(191, 191);
			this.trackDragDistance.Maximum = 200;
			this.trackDragDistance.Minimum = 10;
			this.trackDragDistance.Name = "trackDragDistance";
			this.trackDragDistance.Size = new System.Drawing.Size(68, 45);
			this.trackDragDistance.TabIndex = 17;
			this.trackDragDistance.TickFrequency = 32;
			this.trackDragDistance.Value = 10;
			this.trackDragDistance.ValueChanged += new System.EventHandler(this.trackDragDistance_ValueChanged);
			// 
			// checkAllowCopy
			// 
			this.checkAllowCopy.AutoSize = true;
			this.checkAllowCopy.Location = new System.Drawing.Point(3, 26);
			this.checkAllowCopy.Name = "checkAllowCopy";
			this.checkAllowCopy.Size = new System.Drawing.Size(162, 17);
			this.checkAllowCopy.TabIndex = 10;
			this.checkAllowCopy.Text = "Copy icons if draged outside";
			this.checkAllowCopy.UseVisualStyleBackColor = true;
			this.checkAllowCopy.CheckedChanged += new System.EventHandler(this.checkAllowCopy_CheckedChanged);
			// 
			// checkUnderTabs
			// 
			this.checkUnderTabs.AutoSize = true;
			this.checkUnderTabs.Location = new System.Drawing.Point(271, 72);
			this.checkUnderTabs.Name = "checkUnderTabs";
			this.checkUnderTabs.Size = new System.Drawing.Size(149, 17);
			this.checkUnderTabs.TabIndex = 11;
			this.checkUnderTabs.Text = "Only open under the tabs";
			this.checkUnderTabs.UseVisualStyleBackColor = true;
			this.checkUnderTabs.CheckedChanged += new System.EventHandler(this.checkOpenUnderTabs_CheckedChanged);
			// 
			// labelDragging
			// 
			this.labelDragging.Location = new System.Drawing.Point(19, 182);
			this.labelDragging.Name = "labelDragging";
			this.labelDragging.Size = new System.Drawing.Size(172, 38);
			this.labelDragging.TabIndex = 18;
			this.labelDragging.Text = "Distance to start dragging";
			this.labelDragging.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// butReset
			// 
			this.butReset.Location = new System.Drawing.Point(52, 293);
			this.butReset.Name = "butReset";
			this.butReset.Size = new System.Drawing.Size(125, 23);
			this.butReset.TabIndex = 19;
			this.butReset.Text = "&Reset Defaults";
			this.butReset.UseVisualStyleBackColor = true;
			this.butReset.Click += new System.EventHandler(this.butReset_Click);
			// 
			// checkShowIconDesc
			// 
			this.checkShowIconDesc.AutoSize = true;
			this.checkShowIconDesc.Location = new System.Drawing.Point(3, 49);
			this.checkShowIconDesc.Name = "checkShowIconDesc";
			this.checkShowIconDesc.Size = new System.Drawing.Size(138, 17);
			this.checkShowIconDesc.TabIndex = 20;
			this.checkShowIconDesc.Text = "Show Icon's description";
			this.checkShowIconDesc.UseVisualStyleBackColor = true;
			this.checkShowIconDesc.CheckedChanged += new System.EventHandler(this.checkShowIconDesc_CheckedChanged);
			// 
			// checkHide
			// 
			this.checkHide.AutoSize = true;
			this.checkHide.Location = new System.Drawing.Point(3, 72);
			this.checkHide.Name = "checkHide";
			this.checkHide.Size = new System.Drawing.Size(237, 17);
			this.checkHide.TabIndex = 21;
			this.checkHide.Text = "Hide sTabLauncher completely when docked";
			this.checkHide.UseVisualStyleBackColor = true;
			this.checkHide.CheckedChanged += new System.EventHandler(this.checkHide_CheckedChanged);
			// 
			// labFormY
			// 
			this.labFormY.AutoSize = true;
			this.labFormY.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labFormY.Location = new System.Drawing.Point(252, 236);
			this.labFormY.Name = "labFormY";
			this.labFormY.Size = new System.Drawing.Size(13, 13);
			this.labFormY.TabIndex = 24;
			this.labFormY.Text = "0";
			// 
			// labelMax2
			// 
			this.labelMax2.AutoSize = true;
			this.labelMax2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelMax2.Location = new System.Drawing.Point(254, 249);
			this.labelMax2.Name = "labelMax2";
			this.labelMax2.Size = new System.Drawing.Size(27, 13);
			this.labelMax2.TabIndex = 25;
			this.labelMax2.Text = "max";
			// 
			// labelDistance
			// 
			this.labelDistance.Location = new System.Drawing.Point(19, 223);
			this.labelDistance.Name = "labelDistance";
			this.labelDistance.Size = new System.Drawing.Size(172, 38);
			this.labelDistance.TabIndex = 22;
			this.labelDistance.Text = "Distance from edge of screen";
			this.labelDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMin2
			// 
			this.labelMin2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelMin2.Location = new System.Drawing.Point(158, 249);
			this.labelMin2.Name = "labelMin2";
			this.labelMin2.Size = new System.Drawing.Size(42, 13);
			this.labelMin2.TabIndex = 23;
			this.labelMin2.Text = "min";
			this.labelMin2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// trackFormY
			// 
			this.trackFormY.Location = new System.Drawing.Point(191, 232);
			this.trackFormY.Maximum = 200;
			this.trackFormY.Name = "trackFormY";
			this.trackFormY.Size = new System.Drawing.Size(68, 45);
			this.trackFormY.TabIndex = 26;
			this.trackFormY.TickFrequency = 34;
			this.trackFormY.ValueChanged += new System.EventHandler(this.trackFormY_ValueChanged);
			// 
			// checkAlwaysOnTop
			// 
			this.checkAlwaysOnTop.AutoSize = true;
			this.checkAlwaysOnTop.Location = new System.Drawing.Point(3, 95);
			this.checkAlwaysOnTop.Name = "checkAlwaysOnTop";
			this.checkAlwaysOnTop.Size = new System.Drawing.Size(94, 17);
			this.checkAlwaysOnTop.TabIndex = 21;
			this.checkAlwaysOnTop.Text = "Always on top";
			this.checkAlwaysOnTop.UseVisualStyleBackColor = true;
			this.checkAlwaysOnTop.CheckedChanged += new System.EventHandler(this.checkAlwaysOnTop_CheckedChanged);
			// 
			// checkPlayAnimations
			// 
			this.checkPlayAnimations.AutoSize = true;
			this.checkPlayAnimations.Location = new System.Drawing.Point(3, 3);
			this.checkPlayAnimations.Name = "checkPlayAnimations";
			this.checkPlayAnimations.Size = new System.Drawing.Size(101, 17);
			this.checkPlayAnimations.TabIndex = 11;
			this.checkPlayAnimations.Text = "Play Animations";
			this.checkPlayAnimations.UseVisualStyleBackColor = true;
			this.checkPlayAnimations.CheckedChanged += new System.EventHandler(this.checkPlayAnimations_CheckedChanged);
			// 
			// checkOnTopFullscreen
			// 
			this.checkOnTopFullscreen.AutoSize = true;
			this.checkOnTopFullscreen.Location = new System.Drawing.Point(3, 118);
			this.checkOnTopFullscreen.Name = "checkOnTopFullscreen";
			this.checkOnTopFullscreen.Size = new System.Drawing.Size(190, 17);
			this.checkOnTopFullscreen.TabIndex = 21;
			this.checkOnTopFullscreen.Text = "Stay on top of Fullscreen windows";
			this.checkOnTopFullscreen.UseVisualStyleBackColor = true;
			this.checkOnTopFullscreen.CheckedChanged += new System.EventHandler(this.checkOnTopFullscreen_CheckedChanged);
			// 
			// checkConfigOnExe
			// 
			this.checkConfigOnExe.AutoSize = true;
			this.checkConfigOnExe.Location = new System.Drawing.Point(3, 141);
			this.checkConfigOnExe.Name = "checkConfigOnExe";
			this.checkConfigOnExe.Size = new System.Drawing.Size(293, 17);
			this.checkConfigOnExe.TabIndex = 21;
			this.checkConfigOnExe.Text = "Keep the configuration file on the application's directory";
			this.checkConfigOnExe.UseVisualStyleBackColor = true;
			this.checkConfigOnExe.CheckedChanged += new System.EventHandler(this.checkConfigOnExe_CheckedChanged);
			// 
			// Advanced
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labFormY);
			this.Controls.Add(this.labelMax2);
			this.Controls.Add(this.labelMin2);
			this.Controls.Add(this.trackFormY);
			this.Controls.Add(this.checkConfigOnExe);
			this.Controls.Add(this.checkOnTopFullscreen);
			this.Controls.Add(this.checkAlwaysOnTop);
			this.Controls.Add(this.checkHide);
			this.Controls.Add(this.checkShowIconDesc);
			this.Controls.Add(this.butReset);
			this.Controls.Add(this.labDragDistance);
			this.Controls.Add(this.labelMin1);
			this.Controls.Add(this.labelMax1);
			this.Controls.Add(this.trackDragDistance);
			this.Controls.Add(this.checkAllowCopy);
			this.Controls.Add(this.checkPlayAnimations);
			this.Controls.Add(this.checkUnderTabs);
			this.Controls.Add(this.labelDragging);
			this.Controls.Add(this.labelDistance);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "Advanced";
			this.Size = new System.Drawing.Size(582, 480);
			((System.ComponentModel.ISupportInitialize)(this.trackDragDistance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackFormY)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labDragDistance;
		private System.Windows.Forms.Label labelMin1;
		private System.Windows.Forms.Label labelMax1;
		private System.Windows.Forms.TrackBar trackDragDistance;
		private System.Windows.Forms.CheckBox checkAllowCopy;
		private System.Windows.Forms.CheckBox checkUnderTabs;
		private System.Windows.Forms.Label labelDragging;
		private System.Windows.Forms.Button butReset;
		private System.Windows.Forms.CheckBox checkShowIconDesc;
		private System.Windows.Forms.CheckBox checkHide;
		private System.Windows.Forms.Label labFormY;
		private System.Windows.Forms.Label labelMax2;
		private System.Windows.Forms.Label labelDistance;
		private System.Windows.Forms.Label labelMin2;
		private System.Windows.Forms.TrackBar trackFormY;
		private System.Windows.Forms.CheckBox checkAlwaysOnTop;
		private System.Windows.Forms.CheckBox checkPlayAnimations;
		private System.Windows.Forms.CheckBox checkOnTopFullscreen;
		private System.Windows.Forms.CheckBox checkConfigOnExe;
	}
}
