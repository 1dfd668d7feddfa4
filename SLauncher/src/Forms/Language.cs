using System;
using System.Drawing;
using System.Windows.Forms;
using SLauncher.Languages;
using SLauncher.UserControls;

namespace SLauncher.Forms
{
	/// <summary>
	/// First-run language choice. Closing it, by Ok or otherwise, stores the language shown.
	/// </summary>
	public class Language : Form
	{
		private Label labLanguage;
		private ComboLanguage comboLanguage;
		private Button butOK;

		private void InitializeComponent()
		{
			this.labLanguage = new Label();
			this.comboLanguage = new ComboLanguage();
			this.butOK = new Button();
			this.SuspendLayout();
			// 
			// labLanguage
			// 
			this.labLanguage.AutoSize = true;
			this.labLanguage.Location = new Point(12, 12);
			this.labLanguage.Name = "labLanguage";
			this.labLanguage.Text = "Select language";
			// 
			// comboLanguage
			// 
			this.comboLanguage.Location = new Point(12, 32);
			this.comboLanguage.Name = "comboLanguage";
			this.comboLanguage.Size = new Size(200, 21);
			this.comboLanguage.TabIndex = 0;
			// 
			// butOK
			// 
			this.butOK.DialogResult = DialogResult.OK;
			this.butOK.Location = new Point(139, 66);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(73, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "&Ok";
			this.butOK.UseVisualStyleBackColor = true;
			// 
			// Language
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(224, 101);
			this.Controls.Add(this.labLanguage);
			this.Controls.Add(this.comboLanguage);
			this.Controls.Add(this.butOK);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "Language";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.FormClosed += new FormClosedEventHandler(this.Language_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public Language()
		{
			InitializeComponent();
			this.Text = "sTabLauncher " + FrmLauncher.versionDesc;
			this.labLanguage.Text = ResText.Selectlanguage;
		}

		private void Language_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.comboLanguage.ChangeLanguage();
		}
	}
}
