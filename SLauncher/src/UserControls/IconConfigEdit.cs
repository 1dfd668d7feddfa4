/*
 * Shows the editor for one launcher icon inside a captioned group box. The constructor looks up
 * the icon's type by tab and icon index, sets the caption to the matching localized text, then
 * adds that type's editor to the inner panel and keeps it in selectedIconSub.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SLauncher.UserControls
{
	/// <summary>
	/// Summary description for IconConfigEdit.
	/// </summary>
	public class IconConfigEdit : System.Windows.Forms.UserControl, SLauncher.Interfaces.IIconSub
	{
		private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.GroupBox groupBox;
	    /// <summary>
	    /// Holds the editor the constructor picked; it stays null if the icon type matches none of
	    /// the four cases.
	    /// </summary>
	    private SLauncher.Interfaces.IIconSub selectedIconSub;

		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			panelContainer = new System.Windows.Forms.Panel();
            groupBox = new System.Windows.Forms.GroupBox();
		    groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContainer
			// 
			panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			panelContainer.Location = new System.Drawing.Point(3, 16);
			panelContainer.Name = "panelContainer";
			panelContainer.Size = new System.Drawing.Size(350, 166);
			panelContainer.TabIndex = 0;
			// 
			// groupBox
			// 
			groupBox.BackColor = SystemColors.Control;
			groupBox.Controls.Add(panelContainer);
			groupBox.Dock = DockStyle.Fill;
			groupBox.Location = new Point(0, 0);
			groupBox.Name = "groupBox";
			groupBox.Size = new Size(356, 185);
			groupBox.TabIndex = 0;
			groupBox.TabStop = false;
			groupBox.Text = "groupBox";
			// 
			// IconConfigEdit
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(this.groupBox);
			Name = "IconConfigEdit";
			Size = new System.Drawing.Size(356, 185);
		    groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		public IconConfigEdit(SLauncher.Forms.IconConfig iconConfig, short tab_Index, int icon_Index)
		{
			// This must run first, because the switch below sets groupBox's caption and adds the
			// editor to panelContainer.
			InitializeComponent();
			
			// tab_Index and icon_Index must point at an existing icon in FrmLauncher.Me.tabs. The
			// type is read only once, so a different type needs a new IconConfigEdit.
			switch (FrmLauncher.Me.tabs[tab_Index].Icons[icon_Index].IconType)
			{
				case FrmLauncher.IconTypeEnum.Application:
					groupBox.Text = Languages.ResText.Application;
					IconApp iconApp = new IconApp(iconConfig, tab_Index, icon_Index);
					panelContainer.Controls.Add(iconApp);
					selectedIconSub = iconApp;
					break;
					
				case FrmLauncher.IconTypeEnum.Separator:
					groupBox.Text = Languages.ResText.Separator;

					IconSeparator iconSeparator = new IconSeparator(iconConfig, tab_Index, icon_Index);
					panelContainer.Controls.Add(iconSeparator);
					selectedIconSub = iconSeparator;
					break;

				case FrmLauncher.IconTypeEnum.Player:
					groupBox.Text = Languages.ResText.Player;
					IconPlayer iconPlayer = new IconPlayer(iconConfig, tab_Index, icon_Index);
					panelContainer.Controls.Add(iconPlayer);
					selectedIconSub = iconPlayer;
					break;
					
				case FrmLauncher.IconTypeEnum.Plugin:
					groupBox.Text = Languages.ResText.Plugin;
					IconPlugin iconPlugin = new IconPlugin(iconConfig, tab_Index, icon_Index);
					panelContainer.Controls.Add(iconPlugin);
					selectedIconSub = iconPlugin;
					break;
			}
		}

		/// <summary>
		/// The designer components container is disposed only when disposing is true; base.Dispose
		/// then disposes the child controls, including the added editor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		#region IIconSub members
		
		public void SaveAll()
		{
		}
		
		#endregion
	}
}
