namespace SLauncher.UserControls
{
    partial class IconApp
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.butFindTarget = new System.Windows.Forms.Button();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.textArguments = new System.Windows.Forms.TextBox();
            this.labelApplication = new System.Windows.Forms.Label();
            this.labelArguments = new System.Windows.Forms.Label();
            this.textRun = new System.Windows.Forms.TextBox();
            this.butApp = new System.Windows.Forms.Button();
            this.labelKey = new System.Windows.Forms.Label();
            this.textKey = new System.Windows.Forms.TextBox();
            this.textStartIn = new System.Windows.Forms.TextBox();
            this.labelStartIn = new System.Windows.Forms.Label();
            this.butStartIn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // butFindTarget
            // 
            this.butFindTarget.Location = new System.Drawing.Point(258, 134);
            this.butFindTarget.Name = "butFindTarget";
            this.butFindTarget.Size = new System.Drawing.Size(84, 23);
            this.butFindTarget.TabIndex = 16;
            this.butFindTarget.Text = "&Find Target";
            this.butFindTarget.UseVisualStyleBackColor = true;
            this.butFindTarget.Click += new System.EventHandler(this.butFindTarget_Click);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(4, 9);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(60, 13);
            this.labelDescription.TabIndex = 13;
            this.labelDescription.Text = "Description";
            // 
            // textDescription
            // 
            this.textDescription.Location = new System.Drawing.Point(76, 6);
            this.textDescription.MaxLength = 0;
            this.textDescription.Name = "textDescription";
            this.textDescription.Size = new System.Drawing.Size(266, 21);
            this.textDescription.TabIndex = 8;
            this.textDescription.TextChanged += new System.EventHandler(this.textDescription_TextChanged);
            // 
            // textArguments
            // 
            this.textArguments.Location = new System.Drawing.Point(76, 58);
            this.textArguments.MaxLength = 0;
            this.textArguments.Name = "textArguments";
            this.textArguments.Size = new System.Drawing.Size(266, 21);
            this.textArguments.TabIndex = 10;
            this.textArguments.TextChanged += new System.EventHandler(this.textArguments_TextChanged);
            // 
            // labelApplication
            // 
            this.labelApplication.AutoSize = true;
            this.labelApplication.Location = new System.Drawing.Point(4, 35);
            this.labelApplication.Name = "labelApplication";
            this.labelApplication.Size = new System.Drawing.Size(59, 13);
            this.labelApplication.TabIndex = 11;
            this.labelApplication.Text = "Application";
            // 
            // labelArguments
            // 
            this.labelArguments.AutoSize = true;
            this.labelArguments.Location = new System.Drawing.Point(4, 61);
            this.labelArguments.Name = "labelArguments";
            this.labelArguments.Size = new System.Drawing.Size(59, 13);
            this.labelArguments.TabIndex = 12;
            this.labelArguments.Text = "Arguments";
            // 
            // textRun
            // 
            this.textRun.Location = new System.Drawing.Point(76, 32);
            this.textRun.MaxLength = 0;
            this.textRun.Name = "textRun";
            this.textRun.Size = new System.Drawing.Size(231, 21);
            this.textRun.TabIndex = 9;
            this.textRun.TextChanged += new System.EventHandler(this.textRun_TextChanged);
            this.textRun.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textRun_KeyUp);
            // 
            // butApp
            // 
            this.butApp.Location = new System.Drawing.Point(313, 32);
            this.butApp.Name = "butApp";
            this.butApp.Size = new System.Drawing.Size(29, 21);
            this.butApp.TabIndex = 16;
            this.butApp.Text = "...";
            this.butApp.UseVisualStyleBackColor = true;
            this.butApp.Click += new System.EventHandler(this.butApp_Click);
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(4, 114);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(25, 13);
            this.labelKey.TabIndex = 12;
            this.labelKey.Text = "Key";
            // 
            // textKey
            // 
            this.textKey.Location = new System.Drawing.Point(76, 111);
            this.textKey.MaxLength = 0;
            this.textKey.Name = "textKey";
            this.textKey.Size = new System.Drawing.Size(153, 21);
            this.textKey.TabIndex = 10;
            this.textKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textKey_KeyDown);
            this.textKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textKey_KeyPress);
            // 
            // textStartIn
            // 
            this.textStartIn.Location = new System.Drawing.Point(76, 84);
            this.textStartIn.MaxLength = 0;
            this.textStartIn.Name = "textStartIn";
            this.textStartIn.Size = new System.Drawing.Size(231, 21);
            this.textStartIn.TabIndex = 9;
            this.textStartIn.TextChanged += new System.EventHandler(this.textStartIn_TextChanged);
            this.textStartIn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textRun_KeyUp);
            // 
            // labelStartIn
            // 
            this.labelStartIn.AutoSize = true;
            this.labelStartIn.Location = new System.Drawing.Point(4, 87);
            this.labelStartIn.Name = "labelStartIn";
            this.labelStartIn.Size = new System.Drawing.Size(42, 13);
            this.labelStartIn.TabIndex = 11;
            this.labelStartIn.Text = "Start in";
            // 
            // butStartIn
            // 
            this.butStartIn.Location = new System.Drawing.Point(313, 84);
            this.butStartIn.Name = "butStartIn";
            this.butStartIn.Size = new System.Drawing.Size(29, 21);
            this.butStartIn.TabIndex = 16;
            this.butStartIn.Text = "...";
            this.butStartIn.UseVisualStyleBackColor = true;
            this.butStartIn.Click += new System.EventHandler(this.butStartIn_Click);
            // 
            // IconApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.textKey);
            this.Controls.Add(this.textArguments);
            this.Controls.Add(this.textStartIn);
            this.Controls.Add(this.textRun);
            this.Controls.Add(this.butStartIn);
            this.Controls.Add(this.butApp);
            this.Controls.Add(this.butFindTarget);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.labelStartIn);
            this.Controls.Add(this.labelApplication);
            this.Controls.Add(this.labelArguments);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "IconApp";
            this.Size = new System.Drawing.Size(350, 160);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butFindTarget;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.TextBox textArguments;
        private System.Windows.Forms.Label labelApplication;
        private System.Windows.Forms.Label labelArguments;
        private System.Windows.Forms.TextBox textRun;
        private System.Windows.Forms.Button butApp;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textKey;
        private System.Windows.Forms.TextBox textStartIn;
        private System.Windows.Forms.Label labelStartIn;
        private System.Windows.Forms.Button butStartIn;
    }
}
