#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SLauncher.Classes;
using SLauncher.DataSets;
using SLauncher.Properties;
#endregion

namespace SLauncher.UserControls
{
  public partial class Tabs
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Panel panelContainer;
    public TabControl tabControl;
    private TabPage tabPage1;
    private GroupBox groupTabManagement;
    private Button butRightTab;
    private Button butLeftTab;
    private Button butRemoveTab;
    private Button butAddTab;
    private GroupBox groupTabStyle;
    private PictureBox picSkin3;
    private GroupBox groupTabIcon;
    private PictureBox picTabIcon;
    private Button butIconRemove;
    private Button butIconBrowse;
    private GroupBox groupIconPosition;
    private Button butTrackIconX;
    private TrackBar trackIconY;
    private Button butTrackIconY;
    private TrackBar trackIconX;
    private Button butAddSkin;
    private PictureBox picSkin0;
    private PictureBox picSkin1;
    private PictureBox picSkin2;
    private Button butSkin3Back;
    private Button butSkin0Back;
    private Button butSkin1Back;
    private Button butSkin2Back;
    private Button butSkin3Next;
    private Button butSkin0Next;
    private Button butSkin1Next;
    private Button butSkin2Next;
    private PictureBox picTabColor;
    private Label labelTabColor;
    private GroupBox groupTabDescription;
    private GroupBox groupDescriptionPosition;
    private Button butTrackDescX;
    private Button butTrackDescY;
    private TrackBar trackDescY;
    private TrackBar trackDescX;
    private TextBox texTabFontSize;
    private Label labelDescription;
    private Button butTabN;
    private Button butTabB;
    private PictureBox picFontColor;
    private Button butTabI;
    private PictureBox picFontOuterColor;
    private ComboBox comboTabType;
    private ComboBox comboTabFont;
    private Label labelFont;
    private TextBox textTabDesc;
    private Label labelSize;
    private Label labelInnerColor;
    private Label labelOuterColor;
    private GroupBox groupTabOptions;
    private ComboBox comboPluginTab;
    private Label labelTabPlugin;
    private ComboBox comboPluginAudio;
    private Label labelAudioPlugin;
    private Label labelTabType;
    private Button butAddMusic;
    private GroupBox groupQuickSetup;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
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
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(Tabs));
      this.panelContainer = new System.Windows.Forms.Panel();
      this.groupTabStyle = new System.Windows.Forms.GroupBox();
      this.picSkin3 = new System.Windows.Forms.PictureBox();
      this.groupTabIcon = new System.Windows.Forms.GroupBox();
      this.picTabIcon = new System.Windows.Forms.PictureBox();
      this.butIconRemove = new System.Windows.Forms.Button();
      this.butIconBrowse = new System.Windows.Forms.Button();
      this.groupIconPosition = new System.Windows.Forms.GroupBox();
      this.butTrackIconX = new System.Windows.Forms.Button();
      this.trackIconY = new System.Windows.Forms.TrackBar();
      this.butTrackIconY = new System.Windows.Forms.Button();
      this.trackIconX = new System.Windows.Forms.TrackBar();
      this.butAddSkin = new System.Windows.Forms.Button();
      this.picSkin0 = new System.Windows.Forms.PictureBox();
      this.picSkin1 = new System.Windows.Forms.PictureBox();
      this.picSkin2 = new System.Windows.Forms.PictureBox();
      this.butSkin3Back = new System.Windows.Forms.Button();
      this.butSkin0Back = new System.Windows.Forms.Button();
      this.butSkin1Back = new System.Windows.Forms.Button();
      this.butSkin2Back = new System.Windows.Forms.Button();
      this.butSkin3Next = new System.Windows.Forms.Button();
      this.butSkin0Next = new System.Windows.Forms.Button();
      this.butSkin1Next = new System.Windows.Forms.Button();
      this.butSkin2Next = new System.Windows.Forms.Button();
      this.picTabColor = new System.Windows.Forms.PictureBox();
      this.labelTabColor = new System.Windows.Forms.Label();
      this.groupTabOptions = new System.Windows.Forms.GroupBox();
      this.comboPluginAudio = new System.Windows.Forms.ComboBox();
      this.comboPluginTab = new System.Windows.Forms.ComboBox();
      this.labelAudioPlugin = new System.Windows.Forms.Label();
      this.labelTabType = new System.Windows.Forms.Label();
      this.labelTabPlugin = new System.Windows.Forms.Label();
      this.comboTabType = new System.Windows.Forms.ComboBox();
      this.groupTabDescription = new System.Windows.Forms.GroupBox();
      this.groupDescriptionPosition = new System.Windows.Forms.GroupBox();
      this.butTrackDescX = new System.Windows.Forms.Button();
      this.butTrackDescY = new System.Windows.Forms.Button();
      this.trackDescY = new System.Windows.Forms.TrackBar();
      this.trackDescX = new System.Windows.Forms.TrackBar();
      this.texTabFontSize = new System.Windows.Forms.TextBox();
      this.labelDescription = new System.Windows.Forms.Label();
      this.butTabN = new System.Windows.Forms.Button();
      this.butTabB = new System.Windows.Forms.Button();
      this.picFontColor = new System.Windows.Forms.PictureBox();
      this.butTabI = new System.Windows.Forms.Button();
      this.picFontOuterColor = new System.Windows.Forms.PictureBox();
      this.comboTabFont = new System.Windows.Forms.ComboBox();
      this.labelFont = new System.Windows.Forms.Label();
      this.textTabDesc = new System.Windows.Forms.TextBox();
      this.labelSize = new System.Windows.Forms.Label();
      this.labelInnerColor = new System.Windows.Forms.Label();
      this.labelOuterColor = new System.Windows.Forms.Label();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.groupTabManagement = new System.Windows.Forms.GroupBox();
      this.butRightTab = new System.Windows.Forms.Button();
      this.butLeftTab = new System.Windows.Forms.Button();
      this.butRemoveTab = new System.Windows.Forms.Button();
      this.butAddTab = new System.Windows.Forms.Button();
      this.butAddMusic = new System.Windows.Forms.Button();
      this.groupQuickSetup = new System.Windows.Forms.GroupBox();
      this.panelContainer.SuspendLayout();
      this.groupTabStyle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picSkin3)).BeginInit();
      this.groupTabIcon.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picTabIcon)).BeginInit();
      this.groupIconPosition.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackIconY)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackIconX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picSkin0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picSkin1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picSkin2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picTabColor)).BeginInit();
      this.groupTabOptions.SuspendLayout();
      this.groupTabDescription.SuspendLayout();
      this.groupDescriptionPosition.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackDescY)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackDescX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picFontColor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picFontOuterColor)).BeginInit();
      this.tabControl.SuspendLayout();
      this.groupTabManagement.SuspendLayout();
      this.groupQuickSetup.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelContainer
      // 
      this.panelContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.panelContainer.Controls.Add(this.groupTabStyle);
      this.panelContainer.Controls.Add(this.groupTabOptions);
      this.panelContainer.Controls.Add(this.groupTabDescription);
      this.panelContainer.Location = new System.Drawing.Point(10, 86);
      this.panelContainer.Name = "panelContainer";
      this.panelContainer.Size = new System.Drawing.Size(565, 384);
      this.panelContainer.TabIndex = 10;
      // 
      // groupTabStyle
      // 
      this.groupTabStyle.Controls.Add(this.picSkin3);
      this.groupTabStyle.Controls.Add(this.groupTabIcon);
      this.groupTabStyle.Controls.Add(this.butAddSkin);
      this.groupTabStyle.Controls.Add(this.picSkin0);
      this.groupTabStyle.Controls.Add(this.picSkin1);
      this.groupTabStyle.Controls.Add(this.picSkin2);
      this.groupTabStyle.Controls.Add(this.butSkin3Back);
      this.groupTabStyle.Controls.Add(this.butSkin0Back);
      this.groupTabStyle.Controls.Add(this.butSkin1Back);
      this.groupTabStyle.Controls.Add(this.butSkin2Back);
      this.groupTabStyle.Controls.Add(this.butSkin3Next);
      this.groupTabStyle.Controls.Add(this.butSkin0Next);
      this.groupTabStyle.Controls.Add(this.butSkin1Next);
      this.groupTabStyle.Controls.Add(this.butSkin2Next);
      this.groupTabStyle.Controls.Add(this.picTabColor);
      this.groupTabStyle.Controls.Add(this.labelTabColor);
      this.groupTabStyle.Location = new System.Drawing.Point(4, 108);
      this.groupTabStyle.Name = "groupTabStyle";
      this.groupTabStyle.Size = new System.Drawing.Size(556, 217);
      this.groupTabStyle.TabIndex = 9;
      this.groupTabStyle.TabStop = false;
      this.groupTabStyle.Text = "Tab Style";
      // 
      // picSkin3
      // 
      this.picSkin3.Location = new System.Drawing.Point(343, 46);
      this.picSkin3.Name = "picSkin3";
      this.picSkin3.Size = new System.Drawing.Size(58, 110);
      this.picSkin3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picSkin3.TabIndex = 2;
      this.picSkin3.TabStop = false;
      // 
      // groupTabIcon
      // 
      this.groupTabIcon.Controls.Add(this.picTabIcon);
      this.groupTabIcon.Controls.Add(this.butIconRemove);
      this.groupTabIcon.Controls.Add(this.butIconBrowse);
      this.groupTabIcon.Controls.Add(this.groupIconPosition);
      this.groupTabIcon.Location = new System.Drawing.Point(410, 10);
      this.groupTabIcon.Name = "groupTabIcon";
      this.groupTabIcon.Size = new System.Drawing.Size(140, 201);
      this.groupTabIcon.TabIndex = 8;
      this.groupTabIcon.TabStop = false;
      this.groupTabIcon.Text = "Tab Icon";
      // 
      // picTabIcon
      // 
      this.picTabIcon.Location = new System.Drawing.Point(6, 42);
      this.picTabIcon.Name = "picTabIcon";
      this.picTabIcon.Size = new System.Drawing.Size(129, 71);
      this.picTabIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picTabIcon.TabIndex = 2;
      this.picTabIcon.TabStop = false;
      // 
      // butIconRemove
      // 
      this.butIconRemove.Location = new System.Drawing.Point(73, 16);
      this.butIconRemove.Name = "butIconRemove";
      this.butIconRemove.Size = new System.Drawing.Size(62, 23);
      this.butIconRemove.TabIndex = 4;
      this.butIconRemove.Text = "R&emove";
      this.butIconRemove.UseVisualStyleBackColor = true;
      this.butIconRemove.Click += new System.EventHandler(this.butIconRemove_Click);
      // 
      // butIconBrowse
      // 
      this.butIconBrowse.Location = new System.Drawing.Point(6, 16);
      this.butIconBrowse.Name = "butIconBrowse";
      this.butIconBrowse.Size = new System.Drawing.Size(62, 23);
      this.butIconBrowse.TabIndex = 4;
      this.butIconBrowse.Text = "&Browse";
      this.butIconBrowse.UseVisualStyleBackColor = true;
      this.butIconBrowse.Click += new System.EventHandler(this.butIconBrowse_Click);
      // 
      // groupIconPosition
      // 
      this.groupIconPosition.Controls.Add(this.butTrackIconX);
      this.groupIconPosition.Controls.Add(this.trackIconY);
      this.groupIconPosition.Controls.Add(this.butTrackIconY);
      this.groupIconPosition.Controls.Add(this.trackIconX);
      this.groupIconPosition.Enabled = false;
      this.groupIconPosition.Location = new System.Drawing.Point(6, 116);
      this.groupIconPosition.Name = "groupIconPosition";
      this.groupIconPosition.Size = new System.Drawing.Size(129, 79);
      this.groupIconPosition.TabIndex = 8;
      this.groupIconPosition.TabStop = false;
      this.groupIconPosition.Text = "Icon Position";
      // 
      // butTrackIconX
      // 
      this.butTrackIconX.Location = new System.Drawing.Point(80, 18);
      this.butTrackIconX.Name = "butTrackIconX";
      this.butTrackIconX.Size = new System.Drawing.Size(15, 13);
      this.butTrackIconX.TabIndex = 7;
      this.butTrackIconX.TabStop = false;
      this.butTrackIconX.UseVisualStyleBackColor = true;
      this.butTrackIconX.Click += new System.EventHandler(this.butTrackIconX_Click);
      // 
      // trackIconY
      // 
      this.trackIconY.LargeChange = 1;
      this.trackIconY.Location = new System.Drawing.Point(15, 12);
      this.trackIconY.Maximum = 100;
      this.trackIconY.Name = "trackIconY";
      this.trackIconY.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.trackIconY.RightToLeftLayout = true;
      this.trackIconY.Size = new System.Drawing.Size(40, 66);
      this.trackIconY.TabIndex = 6;
      this.trackIconY.TickFrequency = 10;
      this.trackIconY.Value = 100;
      this.trackIconY.Scroll += new System.EventHandler(this.trackIconY_Scroll);
      // 
      // butTrackIconY
      // 
      this.butTrackIconY.Location = new System.Drawing.Point(1, 19);
      this.butTrackIconY.Name = "butTrackIconY";
      this.butTrackIconY.Size = new System.Drawing.Size(15, 13);
      this.butTrackIconY.TabIndex = 7;
      this.butTrackIconY.TabStop = false;
      this.butTrackIconY.UseVisualStyleBackColor = true;
      this.butTrackIconY.Click += new System.EventHandler(this.butTrackIconY_Click);
      // 
      // trackIconX
      // 
      this.trackIconX.LargeChange = 1;
      this.trackIconX.Location = new System.Drawing.Point(54, 31);
      this.trackIconX.Maximum = 50;
      this.trackIconX.Minimum = -50;
      this.trackIconX.Name = "trackIconX";
      this.trackIconX.Size = new System.Drawing.Size(68, 40);
      this.trackIconX.TabIndex = 6;
      this.trackIconX.TickFrequency = 10;
      this.trackIconX.Scroll += new System.EventHandler(this.trackIconX_Scroll);
      // 
      // butAddSkin
      // 
      this.butAddSkin.Location = new System.Drawing.Point(208, 189);
      this.butAddSkin.Name = "butAddSkin";
      this.butAddSkin.Size = new System.Drawing.Size(129, 22);
      this.butAddSkin.TabIndex = 4;
      this.butAddSkin.Text = "Add    &Skins";
      this.butAddSkin.UseVisualStyleBackColor = true;
      this.butAddSkin.Click += new System.EventHandler(this.butAddSkin_Click);
      // 
      // picSkin0
      // 
      this.picSkin0.Location = new System.Drawing.Point(9, 46);
      this.picSkin0.Name = "picSkin0";
      this.picSkin0.Size = new System.Drawing.Size(58, 110);
      this.picSkin0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picSkin0.TabIndex = 2;
      this.picSkin0.TabStop = false;
      // 
      // picSkin1
      // 
      this.picSkin1.Location = new System.Drawing.Point(208, 46);
      this.picSkin1.Name = "picSkin1";
      this.picSkin1.Size = new System.Drawing.Size(129, 110);
      this.picSkin1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picSkin1.TabIndex = 2;
      this.picSkin1.TabStop = false;
      // 
      // picSkin2
      // 
      this.picSkin2.Location = new System.Drawing.Point(73, 46);
      this.picSkin2.Name = "picSkin2";
      this.picSkin2.Size = new System.Drawing.Size(129, 110);
      this.picSkin2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picSkin2.TabIndex = 2;
      this.picSkin2.TabStop = false;
      // 
      // butSkin3Back
      // 
      this.butSkin3Back.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin3Back.Image = ((System.Drawing.Image)(resources.GetObject("butSkin3Back.Image")));
      this.butSkin3Back.Location = new System.Drawing.Point(343, 18);
      this.butSkin3Back.Name = "butSkin3Back";
      this.butSkin3Back.Size = new System.Drawing.Size(58, 22);
      this.butSkin3Back.TabIndex = 4;
      this.butSkin3Back.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.butSkin3Back.UseVisualStyleBackColor = true;
      this.butSkin3Back.Click += new System.EventHandler(this.butSkin3Back_Click);
      // 
      // butSkin0Back
      // 
      this.butSkin0Back.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin0Back.Image = global::SLauncher.Properties.Resources.Up;
      this.butSkin0Back.Location = new System.Drawing.Point(9, 18);
      this.butSkin0Back.Name = "butSkin0Back";
      this.butSkin0Back.Size = new System.Drawing.Size(58, 22);
      this.butSkin0Back.TabIndex = 4;
      this.butSkin0Back.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.butSkin0Back.UseVisualStyleBackColor = true;
      this.butSkin0Back.Click += new System.EventHandler(this.butSkin0Back_Click);
      // 
      // butSkin1Back
      // 
      this.butSkin1Back.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin1Back.Image = ((System.Drawing.Image)(resources.GetObject("butSkin1Back.Image")));
      this.butSkin1Back.Location = new System.Drawing.Point(208, 18);
      this.butSkin1Back.Name = "butSkin1Back";
      this.butSkin1Back.Size = new System.Drawing.Size(129, 22);
      this.butSkin1Back.TabIndex = 4;
      this.butSkin1Back.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.butSkin1Back.UseVisualStyleBackColor = true;
      this.butSkin1Back.Click += new System.EventHandler(this.butSkin1Back_Click);
      // 
      // butSkin2Back
      // 
      this.butSkin2Back.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin2Back.Image = ((System.Drawing.Image)(resources.GetObject("butSkin2Back.Image")));
      this.butSkin2Back.Location = new System.Drawing.Point(73, 18);
      this.butSkin2Back.Name = "butSkin2Back";
      this.butSkin2Back.Size = new System.Drawing.Size(129, 22);
      this.butSkin2Back.TabIndex = 4;
      this.butSkin2Back.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.butSkin2Back.UseVisualStyleBackColor = true;
      this.butSkin2Back.Click += new System.EventHandler(this.butSkin2Back_Click);
      // 
      // butSkin3Next
      // 
      this.butSkin3Next.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin3Next.Image = ((System.Drawing.Image)(resources.GetObject("butSkin3Next.Image")));
      this.butSkin3Next.Location = new System.Drawing.Point(343, 162);
      this.butSkin3Next.Name = "butSkin3Next";
      this.butSkin3Next.Size = new System.Drawing.Size(58, 22);
      this.butSkin3Next.TabIndex = 4;
      this.butSkin3Next.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.butSkin3Next.UseVisualStyleBackColor = true;
      this.butSkin3Next.Click += new System.EventHandler(this.butSkin3Next_Click);
      // 
      // butSkin0Next
      // 
      this.butSkin0Next.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin0Next.Image = ((System.Drawing.Image)(resources.GetObject("butSkin0Next.Image")));
      this.butSkin0Next.Location = new System.Drawing.Point(9, 162);
      this.butSkin0Next.Name = "butSkin0Next";
      this.butSkin0Next.Size = new System.Drawing.Size(58, 22);
      this.butSkin0Next.TabIndex = 4;
      this.butSkin0Next.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.butSkin0Next.UseVisualStyleBackColor = true;
      this.butSkin0Next.Click += new System.EventHandler(this.butSkin0Next_Click);
      // 
      // butSkin1Next
      // 
      this.butSkin1Next.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin1Next.Image = ((System.Drawing.Image)(resources.GetObject("butSkin1Next.Image")));
      this.butSkin1Next.Location = new System.Drawing.Point(208, 162);
      this.butSkin1Next.Name = "butSkin1Next";
      this.butSkin1Next.Size = new System.Drawing.Size(129, 22);
      this.butSkin1Next.TabIndex = 4;
      this.butSkin1Next.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.butSkin1Next.UseVisualStyleBackColor = true;
      this.butSkin1Next.Click += new System.EventHandler(this.butSkin1Next_Click);
      // 
      // butSkin2Next
      // 
      this.butSkin2Next.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butSkin2Next.Image = ((System.Drawing.Image)(resources.GetObject("butSkin2Next.Image")));
      this.butSkin2Next.Location = new System.Drawing.Point(73, 162);
      this.butSkin2Next.Name = "butSkin2Next";
      this.butSkin2Next.Size = new System.Drawing.Size(129, 22);
      this.butSkin2Next.TabIndex = 4;
      this.butSkin2Next.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.butSkin2Next.UseVisualStyleBackColor = true;
      this.butSkin2Next.Click += new System.EventHandler(this.butSkin2Next_Click);
      // 
      // picTabColor
      // 
      this.picTabColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.picTabColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picTabColor.ErrorImage = null;
      this.picTabColor.InitialImage = null;
      this.picTabColor.Location = new System.Drawing.Point(75, 190);
      this.picTabColor.Name = "picTabColor";
      this.picTabColor.Size = new System.Drawing.Size(125, 21);
      this.picTabColor.TabIndex = 0;
      this.picTabColor.TabStop = false;
      this.picTabColor.Click += new System.EventHandler(this.picTabColor_Click);
      // 
      // labelTabColor
      // 
      this.labelTabColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTabColor.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelTabColor.Location = new System.Drawing.Point(6, 185);
      this.labelTabColor.Name = "labelTabColor";
      this.labelTabColor.Size = new System.Drawing.Size(66, 27);
      this.labelTabColor.TabIndex = 1;
      this.labelTabColor.Text = "Tab Color";
      this.labelTabColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupTabOptions
      // 
      this.groupTabOptions.Controls.Add(this.comboPluginAudio);
      this.groupTabOptions.Controls.Add(this.comboPluginTab);
      this.groupTabOptions.Controls.Add(this.labelAudioPlugin);
      this.groupTabOptions.Controls.Add(this.labelTabType);
      this.groupTabOptions.Controls.Add(this.labelTabPlugin);
      this.groupTabOptions.Controls.Add(this.comboTabType);
      this.groupTabOptions.Location = new System.Drawing.Point(4, 331);
      this.groupTabOptions.Name = "groupTabOptions";
      this.groupTabOptions.Size = new System.Drawing.Size(556, 49);
      this.groupTabOptions.TabIndex = 10;
      this.groupTabOptions.TabStop = false;
      this.groupTabOptions.Text = "Tab Options";
      // 
      // comboPluginAudio
      // 
      this.comboPluginAudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboPluginAudio.FormattingEnabled = true;
      this.comboPluginAudio.Location = new System.Drawing.Point(451, 20);
      this.comboPluginAudio.Name = "comboPluginAudio";
      this.comboPluginAudio.Size = new System.Drawing.Size(99, 21);
      this.comboPluginAudio.TabIndex = 2;
      this.comboPluginAudio.Visible = false;
      this.comboPluginAudio.SelectedIndexChanged += new System.EventHandler(this.comboPluginAudio_SelectedIndexChanged);
      // 
      // comboPluginTab
      // 
      this.comboPluginTab.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboPluginTab.FormattingEnabled = true;
      this.comboPluginTab.Location = new System.Drawing.Point(278, 20);
      this.comboPluginTab.Name = "comboPluginTab";
      this.comboPluginTab.Size = new System.Drawing.Size(99, 21);
      this.comboPluginTab.TabIndex = 2;
      this.comboPluginTab.SelectedIndexChanged += new System.EventHandler(this.comboPluginTab_SelectedIndexChanged);
      // 
      // labelAudioPlugin
      // 
      this.labelAudioPlugin.Location = new System.Drawing.Point(383, 14);
      this.labelAudioPlugin.Name = "labelAudioPlugin";
      this.labelAudioPlugin.Size = new System.Drawing.Size(66, 32);
      this.labelAudioPlugin.TabIndex = 0;
      this.labelAudioPlugin.Text = "Audio Plugin";
      this.labelAudioPlugin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelAudioPlugin.Visible = false;
      // 
      // labelTabType
      // 
      this.labelTabType.Location = new System.Drawing.Point(6, 14);
      this.labelTabType.Name = "labelTabType";
      this.labelTabType.Size = new System.Drawing.Size(69, 32);
      this.labelTabType.TabIndex = 0;
      this.labelTabType.Text = "Tab Type";
      this.labelTabType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelTabPlugin
      // 
      this.labelTabPlugin.Location = new System.Drawing.Point(208, 14);
      this.labelTabPlugin.Name = "labelTabPlugin";
      this.labelTabPlugin.Size = new System.Drawing.Size(66, 32);
      this.labelTabPlugin.TabIndex = 0;
      this.labelTabPlugin.Text = "Tab Plugin";
      this.labelTabPlugin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboTabType
      // 
      this.comboTabType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboTabType.FormattingEnabled = true;
      this.comboTabType.Items.AddRange(new object[] {
            "Normal Tab",
            "Player Tab",
            "Link to Quick Launch",
            "Link to Start Menu",
            "Link to Windows Startup"});
      this.comboTabType.Location = new System.Drawing.Point(78, 20);
      this.comboTabType.Name = "comboTabType";
      this.comboTabType.Size = new System.Drawing.Size(124, 21);
      this.comboTabType.TabIndex = 2;
      this.comboTabType.SelectedIndexChanged += new System.EventHandler(this.comboTabType_SelectedIndexChanged);
      // 
      // groupTabDescription
      // 
      this.groupTabDescription.Controls.Add(this.groupDescriptionPosition);
      this.groupTabDescription.Controls.Add(this.texTabFontSize);
      this.groupTabDescription.Controls.Add(this.labelDescription);
      this.groupTabDescription.Controls.Add(this.butTabN);
      this.groupTabDescription.Controls.Add(this.butTabB);
      this.groupTabDescription.Controls.Add(this.picFontColor);
      this.groupTabDescription.Controls.Add(this.butTabI);
      this.groupTabDescription.Controls.Add(this.picFontOuterColor);
      this.groupTabDescription.Controls.Add(this.comboTabFont);
      this.groupTabDescription.Controls.Add(this.labelFont);
      this.groupTabDescription.Controls.Add(this.textTabDesc);
      this.groupTabDescription.Controls.Add(this.labelSize);
      this.groupTabDescription.Controls.Add(this.labelInnerColor);
      this.groupTabDescription.Controls.Add(this.labelOuterColor);
      this.groupTabDescription.Location = new System.Drawing.Point(4, 3);
      this.groupTabDescription.Name = "groupTabDescription";
      this.groupTabDescription.Size = new System.Drawing.Size(556, 99);
      this.groupTabDescription.TabIndex = 10;
      this.groupTabDescription.TabStop = false;
      this.groupTabDescription.Text = "Tab Description";
      // 
      // groupDescriptionPosition
      // 
      this.groupDescriptionPosition.Controls.Add(this.butTrackDescX);
      this.groupDescriptionPosition.Controls.Add(this.butTrackDescY);
      this.groupDescriptionPosition.Controls.Add(this.trackDescY);
      this.groupDescriptionPosition.Controls.Add(this.trackDescX);
      this.groupDescriptionPosition.Location = new System.Drawing.Point(421, 14);
      this.groupDescriptionPosition.Name = "groupDescriptionPosition";
      this.groupDescriptionPosition.Size = new System.Drawing.Size(129, 80);
      this.groupDescriptionPosition.TabIndex = 8;
      this.groupDescriptionPosition.TabStop = false;
      this.groupDescriptionPosition.Text = "Description Position";
      // 
      // butTrackDescX
      // 
      this.butTrackDescX.Location = new System.Drawing.Point(80, 18);
      this.butTrackDescX.Name = "butTrackDescX";
      this.butTrackDescX.Size = new System.Drawing.Size(15, 13);
      this.butTrackDescX.TabIndex = 7;
      this.butTrackDescX.TabStop = false;
      this.butTrackDescX.UseVisualStyleBackColor = true;
      this.butTrackDescX.Click += new System.EventHandler(this.butTrackDescX_Click);
      // 
      // butTrackDescY
      // 
      this.butTrackDescY.Location = new System.Drawing.Point(1, 39);
      this.butTrackDescY.Name = "butTrackDescY";
      this.butTrackDescY.Size = new System.Drawing.Size(15, 13);
      this.butTrackDescY.TabIndex = 7;
      this.butTrackDescY.TabStop = false;
      this.butTrackDescY.UseVisualStyleBackColor = true;
      this.butTrackDescY.Click += new System.EventHandler(this.butTrackDescY_Click);
      // 
      // trackDescY
      // 
      this.trackDescY.LargeChange = 1;
      this.trackDescY.Location = new System.Drawing.Point(15, 12);
      this.trackDescY.Maximum = 50;
      this.trackDescY.Minimum = -50;
      this.trackDescY.Name = "trackDescY";
      this.trackDescY.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.trackDescY.Size = new System.Drawing.Size(40, 66);
      this.trackDescY.TabIndex = 6;
      this.trackDescY.TickFrequency = 10;
      this.trackDescY.Scroll += new System.EventHandler(this.trackDescY_Scroll);
      // 
      // trackDescX
      // 
      this.trackDescX.LargeChange = 1;
      this.trackDescX.Location = new System.Drawing.Point(54, 31);
      this.trackDescX.Maximum = 50;
      this.trackDescX.Minimum = -50;
      this.trackDescX.Name = "trackDescX";
      this.trackDescX.Size = new System.Drawing.Size(68, 40);
      this.trackDescX.TabIndex = 6;
      this.trackDescX.TickFrequency = 10;
      this.trackDescX.Scroll += new System.EventHandler(this.trackDescX_Scroll);
      // 
      // texTabFontSize
      // 
      this.texTabFontSize.Location = new System.Drawing.Point(269, 61);
      this.texTabFontSize.MaxLength = 2;
      this.texTabFontSize.Name = "texTabFontSize";
      this.texTabFontSize.Size = new System.Drawing.Size(40, 21);
      this.texTabFontSize.TabIndex = 1;
      this.texTabFontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.texNum_KeyPress);
      this.texTabFontSize.TextChanged += new System.EventHandler(this.texTabFontSize_TextChanged);
      // 
      // labelDescription
      // 
      this.labelDescription.AutoSize = true;
      this.labelDescription.Location = new System.Drawing.Point(6, 28);
      this.labelDescription.Name = "labelDescription";
      this.labelDescription.Size = new System.Drawing.Size(60, 13);
      this.labelDescription.TabIndex = 0;
      this.labelDescription.Text = "Description";
      // 
      // butTabN
      // 
      this.butTabN.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.butTabN.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butTabN.ForeColor = System.Drawing.Color.Red;
      this.butTabN.Location = new System.Drawing.Point(315, 61);
      this.butTabN.Name = "butTabN";
      this.butTabN.Size = new System.Drawing.Size(30, 21);
      this.butTabN.TabIndex = 7;
      this.butTabN.Text = "N";
      this.butTabN.UseVisualStyleBackColor = true;
      this.butTabN.Click += new System.EventHandler(this.butTabN_Click);
      // 
      // butTabB
      // 
      this.butTabB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butTabB.Location = new System.Drawing.Point(347, 61);
      this.butTabB.Name = "butTabB";
      this.butTabB.Size = new System.Drawing.Size(30, 21);
      this.butTabB.TabIndex = 7;
      this.butTabB.Text = "B";
      this.butTabB.UseVisualStyleBackColor = true;
      this.butTabB.Click += new System.EventHandler(this.butTabB_Click);
      // 
      // picFontColor
      // 
      this.picFontColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.picFontColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picFontColor.ErrorImage = null;
      this.picFontColor.InitialImage = null;
      this.picFontColor.Location = new System.Drawing.Point(79, 61);
      this.picFontColor.Name = "picFontColor";
      this.picFontColor.Size = new System.Drawing.Size(30, 21);
      this.picFontColor.TabIndex = 0;
      this.picFontColor.TabStop = false;
      this.picFontColor.Click += new System.EventHandler(this.picFontColor_Click);
      // 
      // butTabI
      // 
      this.butTabI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butTabI.Location = new System.Drawing.Point(379, 61);
      this.butTabI.Name = "butTabI";
      this.butTabI.Size = new System.Drawing.Size(30, 21);
      this.butTabI.TabIndex = 7;
      this.butTabI.Text = "I";
      this.butTabI.UseVisualStyleBackColor = true;
      this.butTabI.Click += new System.EventHandler(this.butTabI_Click);
      // 
      // picFontOuterColor
      // 
      this.picFontOuterColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.picFontOuterColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picFontOuterColor.ErrorImage = null;
      this.picFontOuterColor.InitialImage = null;
      this.picFontOuterColor.Location = new System.Drawing.Point(188, 61);
      this.picFontOuterColor.Name = "picFontOuterColor";
      this.picFontOuterColor.Size = new System.Drawing.Size(30, 21);
      this.picFontOuterColor.TabIndex = 0;
      this.picFontOuterColor.TabStop = false;
      this.picFontOuterColor.Click += new System.EventHandler(this.picFontOuterColor_Click);
      // 
      // comboTabFont
      // 
      this.comboTabFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboTabFont.FormattingEnabled = true;
      this.comboTabFont.Location = new System.Drawing.Point(269, 25);
      this.comboTabFont.Name = "comboTabFont";
      this.comboTabFont.Size = new System.Drawing.Size(140, 21);
      this.comboTabFont.TabIndex = 2;
      this.comboTabFont.SelectedIndexChanged += new System.EventHandler(this.comboTabFont_SelectedIndexChanged);
      // 
      // labelFont
      // 
      this.labelFont.Location = new System.Drawing.Point(224, 28);
      this.labelFont.Name = "labelFont";
      this.labelFont.Size = new System.Drawing.Size(41, 13);
      this.labelFont.TabIndex = 0;
      this.labelFont.Text = "Font";
      this.labelFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textTabDesc
      // 
      this.textTabDesc.Location = new System.Drawing.Point(78, 25);
      this.textTabDesc.MaxLength = 20;
      this.textTabDesc.Name = "textTabDesc";
      this.textTabDesc.Size = new System.Drawing.Size(140, 21);
      this.textTabDesc.TabIndex = 1;
      this.textTabDesc.TextChanged += new System.EventHandler(this.textTabDesc_TextChanged);
      // 
      // labelSize
      // 
      this.labelSize.Location = new System.Drawing.Point(224, 65);
      this.labelSize.Name = "labelSize";
      this.labelSize.Size = new System.Drawing.Size(38, 13);
      this.labelSize.TabIndex = 0;
      this.labelSize.Text = "Size";
      this.labelSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelInnerColor
      // 
      this.labelInnerColor.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelInnerColor.Location = new System.Drawing.Point(6, 50);
      this.labelInnerColor.Name = "labelInnerColor";
      this.labelInnerColor.Size = new System.Drawing.Size(69, 41);
      this.labelInnerColor.TabIndex = 1;
      this.labelInnerColor.Text = "Inner Color";
      this.labelInnerColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelOuterColor
      // 
      this.labelOuterColor.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelOuterColor.Location = new System.Drawing.Point(115, 51);
      this.labelOuterColor.Name = "labelOuterColor";
      this.labelOuterColor.Size = new System.Drawing.Size(70, 41);
      this.labelOuterColor.TabIndex = 1;
      this.labelOuterColor.Text = "Outer Color";
      this.labelOuterColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabPage1);
      this.tabControl.Location = new System.Drawing.Point(4, 62);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new System.Drawing.Size(577, 414);
      this.tabControl.TabIndex = 9;
      this.tabControl.SelectedIndexChanged += new System.EventHandler(this.TabChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(569, 388);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "tabPage1";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // groupTabManagement
      // 
      this.groupTabManagement.Controls.Add(this.butRightTab);
      this.groupTabManagement.Controls.Add(this.butLeftTab);
      this.groupTabManagement.Controls.Add(this.butRemoveTab);
      this.groupTabManagement.Controls.Add(this.butAddTab);
      this.groupTabManagement.Location = new System.Drawing.Point(3, 3);
      this.groupTabManagement.Name = "groupTabManagement";
      this.groupTabManagement.Size = new System.Drawing.Size(279, 53);
      this.groupTabManagement.TabIndex = 11;
      this.groupTabManagement.TabStop = false;
      this.groupTabManagement.Text = "Tab Management";
      // 
      // butRightTab
      // 
      this.butRightTab.Location = new System.Drawing.Point(144, 20);
      this.butRightTab.Name = "butRightTab";
      this.butRightTab.Size = new System.Drawing.Size(50, 23);
      this.butRightTab.TabIndex = 4;
      this.butRightTab.Text = ">";
      this.butRightTab.UseVisualStyleBackColor = true;
      this.butRightTab.Click += new System.EventHandler(this.butRightTab_Click);
      // 
      // butLeftTab
      // 
      this.butLeftTab.Enabled = false;
      this.butLeftTab.Location = new System.Drawing.Point(90, 20);
      this.butLeftTab.Name = "butLeftTab";
      this.butLeftTab.Size = new System.Drawing.Size(50, 23);
      this.butLeftTab.TabIndex = 4;
      this.butLeftTab.Text = "<";
      this.butLeftTab.UseVisualStyleBackColor = true;
      this.butLeftTab.Click += new System.EventHandler(this.butLeftTab_Click);
      // 
      // butRemoveTab
      // 
      this.butRemoveTab.Location = new System.Drawing.Point(200, 20);
      this.butRemoveTab.Name = "butRemoveTab";
      this.butRemoveTab.Size = new System.Drawing.Size(73, 23);
      this.butRemoveTab.TabIndex = 4;
      this.butRemoveTab.Text = "&Remove";
      this.butRemoveTab.UseVisualStyleBackColor = true;
      this.butRemoveTab.Click += new System.EventHandler(this.butRemoveTab_Click);
      // 
      // butAddTab
      // 
      this.butAddTab.Location = new System.Drawing.Point(11, 20);
      this.butAddTab.Name = "butAddTab";
      this.butAddTab.Size = new System.Drawing.Size(73, 23);
      this.butAddTab.TabIndex = 4;
      this.butAddTab.Text = "&Add";
      this.butAddTab.UseVisualStyleBackColor = true;
      this.butAddTab.Click += new System.EventHandler(this.butAddTab_Click);
      // 
      // butAddMusic
      // 
      this.butAddMusic.Location = new System.Drawing.Point(9, 20);
      this.butAddMusic.Name = "butAddMusic";
      this.butAddMusic.Size = new System.Drawing.Size(159, 23);
      this.butAddMusic.TabIndex = 4;
      this.butAddMusic.Text = "Add M&usic Tab";
      this.butAddMusic.UseVisualStyleBackColor = true;
      this.butAddMusic.Click += new System.EventHandler(this.butAddMusic_Click);
      // 
      // groupQuickSetup
      // 
      this.groupQuickSetup.Controls.Add(this.butAddMusic);
      this.groupQuickSetup.Location = new System.Drawing.Point(283, 3);
      this.groupQuickSetup.Name = "groupQuickSetup";
      this.groupQuickSetup.Size = new System.Drawing.Size(296, 52);
      this.groupQuickSetup.TabIndex = 12;
      this.groupQuickSetup.TabStop = false;
      this.groupQuickSetup.Text = "Quick Setup";
      // 
      // Tabs
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupQuickSetup);
      this.Controls.Add(this.panelContainer);
      this.Controls.Add(this.groupTabManagement);
      this.Controls.Add(this.tabControl);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "Tabs";
      this.Size = new System.Drawing.Size(582, 480);
      this.panelContainer.ResumeLayout(false);
      this.groupTabStyle.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picSkin3)).EndInit();
      this.groupTabIcon.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picTabIcon)).EndInit();
      this.groupIconPosition.ResumeLayout(false);
      this.groupIconPosition.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackIconY)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackIconX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picSkin0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picSkin1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picSkin2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picTabColor)).EndInit();
      this.groupTabOptions.ResumeLayout(false);
      this.groupTabDescription.ResumeLayout(false);
      this.groupTabDescription.PerformLayout();
      this.groupDescriptionPosition.ResumeLayout(false);
      this.groupDescriptionPosition.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackDescY)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackDescX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picFontColor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picFontOuterColor)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.groupTabManagement.ResumeLayout(false);
      this.groupQuickSetup.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
