/*
 * An editor panel for one launcher icon of player type, addressed by its tab and icon position in
 * FrmLauncher.Me.tabs. The constructor stores those indices and the IconConfig, then
 * RefreshContents loads labels, combo items, description and key from the icon entry. Edits are
 * written straight back into that shared entry as they happen, and the naoGrava flag blocks those
 * writes while the code itself is filling the controls. SaveAll writes the final type, description
 * and command, and clears the arguments.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SLauncher.Forms;

using SLauncher.Classes;
using SLauncher.Interfaces;

namespace SLauncher.UserControls
{
    public class IconPlayer : UserControl, IIconSub
    {
        short tabIndex;
        int iconIndex;
        IconConfig iconConfig;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboPlayer;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.Label labelPlugin;
        private System.Windows.Forms.TextBox textKey;
        private System.Windows.Forms.Label labelKey;

        /// <summary>
        /// Starts true so that change events raised during InitializeComponent and RefreshContents
        /// do not write half-loaded values back into the icon entry.
        /// </summary>
        bool naoGrava = true;

        public IconPlayer(IconConfig icon_Config, short tab_Index, int icon_Index)
        {
            InitializeComponent();

            tabIndex = tab_Index;
            iconIndex = icon_Index;

            iconConfig = icon_Config;

            RefreshContents();
        }

        private void textDescription_TextChanged(object sender, EventArgs e)
        {
            if (naoGrava)
            {
                return;
            }

            // Re-rendering here makes the launcher show the new description while the user types.
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc = textDescription.Text;
            FrmLauncher.Me.RefreshRender(true);
        }

        private void comboPlayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (naoGrava)
            {
                return;
            }

            // Relies on the combo's item order matching the PlayerEnum values. The second item,
            // index 1, is cast to PlayerEnum and its enum name is stored in Run, which
            // RefreshContents later turns back into an index with Enum.Parse.
            string commandName = ((FrmLauncher.PlayerEnum)this.comboPlayer.SelectedIndex).ToString();
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run = commandName;

            // Setting textDescription.Text here raises TextChanged, which also stores Desc and
            // re-renders because naoGrava is false at this point.
            switch ((FrmLauncher.PlayerEnum)this.comboPlayer.SelectedIndex)
            {
                case FrmLauncher.PlayerEnum.Previous:
                    textDescription.Text = Languages.ResText.Previous;
                    break;
                case FrmLauncher.PlayerEnum.Next:
                    textDescription.Text = Languages.ResText.Next;
                    break;
                case FrmLauncher.PlayerEnum.Pause:
                    textDescription.Text = Languages.ResText.Pause;
                    break;
                case FrmLauncher.PlayerEnum.Stop:
                    textDescription.Text = Languages.ResText.Stop;
                    break;
                case FrmLauncher.PlayerEnum.Remove:
                    textDescription.Text = Languages.ResText.RemovePlaylist;
                    break;
                case FrmLauncher.PlayerEnum.NowPlaying:
                    textDescription.Text = Languages.ResText.NowPlaying;
                    break;
                case FrmLauncher.PlayerEnum.Volume:
                    textDescription.Text = Languages.ResText.Volume;
                    break;
                case FrmLauncher.PlayerEnum.VolumeSong:
                    textDescription.Text = Languages.ResText.VolumeSong;
                    break;
                case FrmLauncher.PlayerEnum.Position:
                    textDescription.Text = Languages.ResText.Position;
                    break;
            }

            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc = textDescription.Text;

            // The old images are removed before the images for the new command are added.
            iconConfig.RemoveImages();
            iconConfig.AddIcons(commandName);
        }

        private void textKey_KeyDown(object sender, KeyEventArgs e)
        {
            // SetIconKey receives the full key combination including modifiers, and its returned
            // text replaces whatever the box held.
            textKey.Text = IconTools.SetIconKey(tabIndex, iconIndex, e.KeyData);
        }

        private void textKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the character as handled stops the typed character from being inserted, so
            // the box shows only the text set in KeyDown.
            e.Handled = true;
        }

        private void RefreshContents()
        {
            // Blocks the event handlers from saving while the controls below are set.
            naoGrava = true;

            labelDescription.Text = Languages.ResText.Description;
            labelPlugin.Text = Languages.ResText.Plugin;
            labelKey.Text = Languages.ResText.Key;

            comboPlayer.Items.Clear();

            comboPlayer.Items.Add(Languages.ResText.Previous);
            comboPlayer.Items.Add(Languages.ResText.Next);
            comboPlayer.Items.Add(Languages.ResText.Pause);
            comboPlayer.Items.Add(Languages.ResText.Stop);
            comboPlayer.Items.Add(Languages.ResText.RemovePlaylist);
            comboPlayer.Items.Add(Languages.ResText.NowPlaying);

            this.textDescription.Text = FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc;
            this.textKey.Text = FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].KeyDesc;

            // No item stays selected when Run is empty or cannot be parsed.
            comboPlayer.SelectedIndex = -1;

            // Enum.Parse throws on a name that is not in PlayerEnum. The exception is swallowed,
            // which leaves the selection at -1.
            try
            {
                if (FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run != "")
                {
                    comboPlayer.SelectedIndex = (int)(FrmLauncher.PlayerEnum)Enum.Parse(typeof(FrmLauncher.PlayerEnum), FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run);
                }
            }
            catch
            {
            }

            naoGrava = false;
        }

        #region IIconSub Members

        public void SaveAll()
        {
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].IconType = FrmLauncher.IconTypeEnum.Player;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc = this.textDescription.Text;

            // With no selection, Run keeps its earlier value and is not overwritten.
            if (this.comboPlayer.SelectedIndex >= 0)
                FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run = ((FrmLauncher.PlayerEnum)this.comboPlayer.SelectedIndex).ToString();
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Arguments = "";
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboPlayer = new System.Windows.Forms.ComboBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.labelPlugin = new System.Windows.Forms.Label();
            this.textKey = new System.Windows.Forms.TextBox();
            this.labelKey = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboPlayer
            // 
            this.comboPlayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPlayer.FormattingEnabled = true;
            this.comboPlayer.Location = new System.Drawing.Point(76, 32);
            this.comboPlayer.Name = "comboPlayer";
            this.comboPlayer.Size = new System.Drawing.Size(266, 21);
            this.comboPlayer.TabIndex = 31;
            this.comboPlayer.SelectedIndexChanged += new System.EventHandler(this.comboPlayer_SelectedIndexChanged);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(4, 9);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(60, 13);
            this.labelDescription.TabIndex = 28;
            this.labelDescription.Text = "Description";
            // 
            // textDescription
            // 
            this.textDescription.Location = new System.Drawing.Point(76, 6);
            this.textDescription.MaxLength = 0;
            this.textDescription.Name = "textDescription";
            this.textDescription.Size = new System.Drawing.Size(266, 21);
            this.textDescription.TabIndex = 26;
            this.textDescription.TextChanged += new System.EventHandler(this.textDescription_TextChanged);
            // 
            // labelPlugin
            // 
            this.labelPlugin.AutoSize = true;
            this.labelPlugin.Location = new System.Drawing.Point(4, 35);
            this.labelPlugin.Name = "labelPlugin";
            this.labelPlugin.Size = new System.Drawing.Size(37, 13);
            this.labelPlugin.TabIndex = 27;
            this.labelPlugin.Text = "Player";
            // 
            // textKey
            // 
            this.textKey.Location = new System.Drawing.Point(76, 59);
            this.textKey.MaxLength = 0;
            this.textKey.Name = "textKey";
            this.textKey.Size = new System.Drawing.Size(153, 21);
            this.textKey.TabIndex = 32;
            this.textKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textKey_KeyDown);
            this.textKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textKey_KeyPress);
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(4, 62);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(25, 13);
            this.labelKey.TabIndex = 33;
            this.labelKey.Text = "Key";
            // 
            // IconPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textKey);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.comboPlayer);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.labelPlugin);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "IconPlayer";
            this.Size = new System.Drawing.Size(350, 160);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
