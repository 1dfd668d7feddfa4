namespace SLauncher.Forms
{
    partial class IconConfig
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupCurrentImage;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.GroupBox groupAvailableImages;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button butSysIcons;
        private System.Windows.Forms.Button butBrowse;
        private System.Windows.Forms.Panel panelConfig;
        public System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.Button butRemove;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Panel panelContainer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources= new System.ComponentModel.ComponentResourceManager(typeof(IconConfig));
            this.groupCurrentImage = new System.Windows.Forms.GroupBox();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.butSysIcons = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupAvailableImages = new System.Windows.Forms.GroupBox();
            this.butRemove = new System.Windows.Forms.Button();
            this.butBrowse = new System.Windows.Forms.Button();
            this.listView = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelConfig = new System.Windows.Forms.Panel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.groupCurrentImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.groupAvailableImages.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupCurrentImage
            // 
            this.groupCurrentImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupCurrentImage.Controls.Add(this.picIcon);
            this.groupCurrentImage.Location = new System.Drawing.Point(7, 204);
            this.groupCurrentImage.Name = "groupCurrentImage";
            this.groupCurrentImage.Size = new System.Drawing.Size(183, 184);
            this.groupCurrentImage.TabIndex = 0;
            this.groupCurrentImage.TabStop = false;
            this.groupCurrentImage.Text = "Current image";
            // 
            // picIcon
            // 
            this.picIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picIcon.Location = new System.Drawing.Point(6, 20);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(171, 158);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picIcon.TabIndex = 5;
            this.picIcon.TabStop = false;
            this.picIcon.DragDrop += new System.Windows.Forms.DragEventHandler(this.picIcon_DragDrop);
            this.picIcon.DragEnter += new System.Windows.Forms.DragEventHandler(this.picIcon_DragEnter);
            // 
            // butSysIcons
            // 
            this.butSysIcons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butSysIcons.Location = new System.Drawing.Point(6, 194);
            this.butSysIcons.Name = "butSysIcons";
            this.butSysIcons.Size = new System.Drawing.Size(103, 23);
            this.butSysIcons.TabIndex = 7;
            this.butSysIcons.Text = "&Add System Icons";
            this.butSysIcons.UseVisualStyleBackColor = true;
            this.butSysIcons.Click += new System.EventHandler(this.butSysIcons_Click);
            // 
            // butOK
            // 
            this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butOK.Location = new System.Drawing.Point(111, 398);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(73, 23);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "&Ok";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(13, 398);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(73, 23);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "&Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // groupAvailableImages
            // 
            this.groupAvailableImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAvailableImages.Controls.Add(this.butRemove);
            this.groupAvailableImages.Controls.Add(this.butBrowse);
            this.groupAvailableImages.Controls.Add(this.butSysIcons);
            this.groupAvailableImages.Controls.Add(this.listView);
            this.groupAvailableImages.Location = new System.Drawing.Point(199, 204);
            this.groupAvailableImages.Name = "groupAvailableImages";
            this.groupAvailableImages.Size = new System.Drawing.Size(528, 223);
            this.groupAvailableImages.TabIndex = 0;
            this.groupAvailableImages.TabStop = false;
            this.groupAvailableImages.Text = "Available images for this application   (drop images here)";
            // 
            // butRemove
            // 
            this.butRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butRemove.Location = new System.Drawing.Point(224, 194);
            this.butRemove.Name = "butRemove";
            this.butRemove.Size = new System.Drawing.Size(103, 23);
            this.butRemove.TabIndex = 8;
            this.butRemove.Text = "&Remove Images";
            this.butRemove.UseVisualStyleBackColor = true;
            this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
            // 
            // butBrowse
            // 
            this.butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butBrowse.Location = new System.Drawing.Point(115, 194);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(103, 23);
            this.butBrowse.TabIndex = 8;
            this.butBrowse.Text = "&Browse Images";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // listView
            // 
            this.listView.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.listView.AllowDrop = true;
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.LabelWrap = false;
            this.listView.LargeImageList = this.imageList;
            this.listView.Location = new System.Drawing.Point(6, 20);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.ShowGroups = false;
            this.listView.Size = new System.Drawing.Size(516, 168);
            this.listView.TabIndex = 4;
            this.listView.TileSize = new System.Drawing.Size(48, 48);
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Tile;
            this.listView.Click += new System.EventHandler(this.listView_Click);
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.picIcon_DragDrop);
            this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.picIcon_DragEnter);
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelConfig
            // 
            this.panelConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelConfig.Location = new System.Drawing.Point(368, 12);
            this.panelConfig.Name = "panelConfig";
            this.panelConfig.Size = new System.Drawing.Size(360, 185);
            this.panelConfig.TabIndex = 3;
            // 
            // groupBox
            // 
            this.groupBox.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox.Controls.Add(this.panelContainer);
            this.groupBox.Location = new System.Drawing.Point(7, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(356, 185);
            this.groupBox.TabIndex = 4;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "groupBox";
            // 
            // panelContainer
            // 
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(3, 17);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(350, 165);
            this.panelContainer.TabIndex = 0;
            // 
            // IconConfig
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(724, 434);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.panelConfig);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.groupAvailableImages);
            this.Controls.Add(this.groupCurrentImage);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(740, 860);
            this.MinimumSize = new System.Drawing.Size(740, 460);
            this.Name = "IconConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IconConfig";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.groupCurrentImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.groupAvailableImages.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
