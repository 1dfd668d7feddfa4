namespace SLauncher.UserControls
{
    partial class General
    {
        private System.ComponentModel.IContainer components = null;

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
            this.groupDock = new System.Windows.Forms.GroupBox();
            this.radioDockDown = new System.Windows.Forms.RadioButton();
            this.radioDockUp = new System.Windows.Forms.RadioButton();
            this.checkStartUp = new System.Windows.Forms.CheckBox();
            this.groupImport = new System.Windows.Forms.GroupBox();
            this.butExport = new System.Windows.Forms.Button();
            this.butImport = new System.Windows.Forms.Button();
            this.butReset = new System.Windows.Forms.Button();
            this.linksTab = new System.Windows.Forms.LinkLabel();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboLanguage = new ComboLanguage();
            this.groupDock.SuspendLayout();
            this.groupImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDock
            // 
            this.groupDock.Controls.Add(this.radioDockDown);
            this.groupDock.Controls.Add(this.radioDockUp);
            this.groupDock.Location = new System.Drawing.Point(3, 3);
            this.groupDock.Name = "groupDock";
            this.groupDock.Size = new System.Drawing.Size(273, 71);
            this.groupDock.TabIndex = 3;
            this.groupDock.TabStop = false;
            this.groupDock.Text = "Dock Position";
            // 
            // radioDockDown
            // 
            this.radioDockDown.AutoSize = true;
            this.radioDockDown.Location = new System.Drawing.Point(6, 43);
            this.radioDockDown.Name = "radioDockDown";
            this.radioDockDown.Size = new System.Drawing.Size(59, 17);
            this.radioDockDown.TabIndex = 3;
            this.radioDockDown.TabStop = true;
            this.radioDockDown.Text = "Bottom";
            this.radioDockDown.UseVisualStyleBackColor = true;
            this.radioDockDown.CheckedChanged += new System.EventHandler(this.radioDockDown_CheckedChanged);
            // 
            // radioDockUp
            // 
            this.radioDockUp.AutoSize = true;
            this.radioDockUp.Location = new System.Drawing.Point(6, 20);
            this.radioDockUp.Name = "radioDockUp";
            this.radioDockUp.Size = new System.Drawing.Size(43, 17);
            this.radioDockUp.TabIndex = 3;
            this.radioDockUp.TabStop = true;
            this.radioDockUp.Text = "Top";
            this.radioDockUp.UseVisualStyleBackColor = true;
            this.radioDockUp.CheckedChanged += new System.EventHandler(this.radioDockUp_CheckedChanged);
            // 
            // checkStartUp
            // 
            this.checkStartUp.AutoSize = true;
            this.checkStartUp.Location = new System.Drawing.Point(9, 89);
            this.checkStartUp.Name = "checkStartUp";
            this.checkStartUp.Size = new System.Drawing.Size(221, 17);
            this.checkStartUp.TabIndex = 5;
            this.checkStartUp.Text = "Start sTabLauncher on Windows StartUp";
            this.checkStartUp.UseVisualStyleBackColor = true;
            this.checkStartUp.CheckedChanged += new System.EventHandler(this.checkStartUp_CheckedChanged);
            // 
            // groupImport
            // 
            this.groupImport.Controls.Add(this.butExport);
            this.groupImport.Controls.Add(this.butImport);
            this.groupImport.Location = new System.Drawing.Point(3, 165);
            this.groupImport.Name = "groupImport";
            this.groupImport.Size = new System.Drawing.Size(273, 65);
            this.groupImport.TabIndex = 11;
            this.groupImport.TabStop = false;
            this.groupImport.Text = "Import \\ Export Configuration";
            // 
            // butExport
            // 
            this.butExport.Location = new System.Drawing.Point(145, 26);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(78, 23);
            this.butExport.TabIndex = 4;
            this.butExport.Text = "&Export";
            this.butExport.UseVisualStyleBackColor = true;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butImport
            // 
            this.butImport.Location = new System.Drawing.Point(32, 26);
            this.butImport.Name = "butImport";
            this.butImport.Size = new System.Drawing.Size(78, 23);
            this.butImport.TabIndex = 4;
            this.butImport.Text = "&Import";
            this.butImport.UseVisualStyleBackColor = true;
            this.butImport.Click += new System.EventHandler(this.butImport_Click);
            // 
            // butReset
            // 
            this.butReset.Location = new System.Drawing.Point(59, 259);
            this.butReset.Name = "butReset";
            this.butReset.Size = new System.Drawing.Size(125, 23);
            this.butReset.TabIndex = 14;
            this.butReset.Text = "&Reset Defaults";
            this.butReset.UseVisualStyleBackColor = true;
            this.butReset.Click += new System.EventHandler(this.butReset_Click);
            // 
            // linksTab
            // 
            this.linksTab.AutoSize = true;
            this.linksTab.Location = new System.Drawing.Point(17, 308);
            this.linksTab.Name = "linksTab";
            this.linksTab.Size = new System.Drawing.Size(231, 13);
            this.linksTab.TabIndex = 15;
            this.linksTab.TabStop = true;
            this.linksTab.Text = "Check for updates on www.launcher-home.example";
            this.linksTab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linksTab_LinkClicked);
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(6, 125);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(54, 13);
            this.labelLanguage.TabIndex = 17;
            this.labelLanguage.Text = "Language";
            // 
            // comboLanguage
            // 
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.Location = new System.Drawing.Point(85, 122);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(191, 21);
            this.comboLanguage.TabIndex = 16;
            this.comboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboLanguage_SelectedIndexChanged);
            // 
            // General
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.comboLanguage);
            this.Controls.Add(this.linksTab);
            this.Controls.Add(this.butReset);
            this.Controls.Add(this.groupImport);
            this.Controls.Add(this.checkStartUp);
            this.Controls.Add(this.groupDock);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "General";
            this.Size = new System.Drawing.Size(582, 480);
            this.groupDock.ResumeLayout(false);
            this.groupDock.PerformLayout();
            this.groupImport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupDock;
        private System.Windows.Forms.RadioButton radioDockDown;
        private System.Windows.Forms.RadioButton radioDockUp;
        private System.Windows.Forms.CheckBox checkStartUp;
        private System.Windows.Forms.GroupBox groupImport;
        private System.Windows.Forms.Button butExport;
        private System.Windows.Forms.Button butImport;
        private System.Windows.Forms.Button butReset;
        private System.Windows.Forms.LinkLabel linksTab;
        private ComboLanguage comboLanguage;
        private System.Windows.Forms.Label labelLanguage;
    }
}
