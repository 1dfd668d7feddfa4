using System;
using System.Drawing;
using System.Windows.Forms;
using SLauncher.Forms;
using SLauncher.Interfaces;
using SLauncher.Languages;

namespace SLauncher.UserControls
{
	/// <summary>
	/// Properties of a new item: choosing its type shows that type's editor, gives the item the
	/// type's image and sets the type on the item.
	/// </summary>
	public class IconConfigAdd : UserControl, IIconSub
	{
		private ComboBox comboType;
		private Panel panelContainer;
		private IconConfig iconConfig;
		private short tabIndex;
		private int iconIndex;
		private IIconSub selectedIconSub;
		private bool loading = true;

		private void InitializeComponent()
		{
			this.comboType = new ComboBox();
			this.panelContainer = new Panel();
			this.SuspendLayout();
			// 
			// comboType
			// 
			this.comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboType.Location = new Point(3, 0);
			this.comboType.Name = "comboType";
			this.comboType.Size = new Size(200, 21);
			this.comboType.TabIndex = 0;
			this.comboType.SelectedIndexChanged += new EventHandler(this.comboType_SelectedIndexChanged);
			// 
			// panelContainer
			// 
			this.panelContainer.Location = new Point(3, 25);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new Size(350, 160);
			this.panelContainer.TabIndex = 1;
			// 
			// IconConfigAdd
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboType);
			this.Controls.Add(this.panelContainer);
			this.Name = "IconConfigAdd";
			this.Size = new Size(356, 185);
			this.ResumeLayout(false);
		}

		public IconConfigAdd(IconConfig icon_Config, short tab_Index, int icon_Index)
		{
			InitializeComponent();
			iconConfig = icon_Config;
			tabIndex = tab_Index;
			iconIndex = icon_Index;
			// In the order of FrmLauncher.IconTypeEnum.
			comboType.Items.AddRange(new object[] { ResText.Application, ResText.Separator, ResText.Player, ResText.Plugin });
			comboType.SelectedIndex = (int)FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].IconType;
			loading = false;
		}

		private void comboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			FrmLauncher.IconTypeEnum iconType = (FrmLauncher.IconTypeEnum)comboType.SelectedIndex;
			UserControl editor;
			switch (iconType)
			{
				case FrmLauncher.IconTypeEnum.Separator:
					editor = new IconSeparator(iconConfig, tabIndex, iconIndex);
					break;
				case FrmLauncher.IconTypeEnum.Player:
					editor = new IconPlayer(iconConfig, tabIndex, iconIndex);
					break;
				case FrmLauncher.IconTypeEnum.Plugin:
					editor = new IconPlugin(iconConfig, tabIndex, iconIndex);
					break;
				default:
					editor = new IconApp(iconConfig, tabIndex, iconIndex);
					break;
			}
			panelContainer.Controls.Clear();
			panelContainer.Controls.Add(editor);
			selectedIconSub = (IIconSub)editor;
			// The window is still being built while the first editor is shown.
			if (loading)
				return;
			iconConfig.SetIcon(iconType);
			SaveAll();
		}

		#region IIconSub Members

		public void SaveAll()
		{
			selectedIconSub.SaveAll();
		}

		#endregion
	}
}
