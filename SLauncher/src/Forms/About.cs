using System;
using System.Drawing;
using System.Windows.Forms;
using SLauncher.Languages;

namespace SLauncher.Forms
{
	/// <summary>
	/// The launcher's name and version.
	/// </summary>
	public class About : Form
	{
		private Label labName;
		private Label labVersion;
		private Button butOK;

		private void InitializeComponent()
		{
			this.labName = new Label();
			this.labVersion = new Label();
			this.butOK = new Button();
			this.SuspendLayout();
			// 
			// labName
			// 
			this.labName.AutoSize = true;
			this.labName.Font = new Font("Tahoma", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labName.Location = new Point(12, 12);
			this.labName.Name = "labName";
			this.labName.Text = "sTabLauncher";
			// 
			// labVersion
			// 
			this.labVersion.AutoSize = true;
			this.labVersion.Location = new Point(14, 44);
			this.labVersion.Name = "labVersion";
			// 
			// butOK
			// 
			this.butOK.DialogResult = DialogResult.OK;
			this.butOK.Location = new Point(159, 72);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(73, 23);
			this.butOK.TabIndex = 0;
			this.butOK.Text = "&Ok";
			this.butOK.UseVisualStyleBackColor = true;
			// 
			// About
			// 
			this.AcceptButton = this.butOK;
			this.CancelButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(244, 107);
			this.Controls.Add(this.labName);
			this.Controls.Add(this.labVersion);
			this.Controls.Add(this.butOK);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "About";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public About()
		{
			InitializeComponent();
			this.Text = ResText.About + " - sTabLauncher";
			this.labVersion.Text = FrmLauncher.versionDesc;
			this.butOK.Text = ResText.Ok;
		}
	}
}
