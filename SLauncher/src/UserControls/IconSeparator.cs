using System.Drawing;
using System.Windows.Forms;
using SLauncher.Forms;
using SLauncher.Interfaces;
using SLauncher.Languages;

namespace SLauncher.UserControls
{
	/// <summary>
	/// Editor of a separator item. A separator runs nothing; its text settings are in IconImage.
	/// </summary>
	public class IconSeparator : UserControl, IIconSub
	{
		private short tabIndex;
		private int iconIndex;
		private Label labelSeparator;

		private void InitializeComponent()
		{
			this.labelSeparator = new Label();
			this.SuspendLayout();
			// 
			// labelSeparator
			// 
			this.labelSeparator.Dock = DockStyle.Fill;
			this.labelSeparator.Name = "labelSeparator";
			this.labelSeparator.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// IconSeparator
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.labelSeparator);
			this.Name = "IconSeparator";
			this.Size = new Size(350, 160);
			this.ResumeLayout(false);
		}

		public IconSeparator(IconConfig iconConfig, short tab_Index, int icon_Index)
		{
			InitializeComponent();
			tabIndex = tab_Index;
			iconIndex = icon_Index;
			labelSeparator.Text = ResText.Separator;
		}

		#region IIconSub Members

		public void SaveAll()
		{
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].IconType = FrmLauncher.IconTypeEnum.Separator;
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run = "";
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Arguments = "";
		}

		#endregion
	}
}
