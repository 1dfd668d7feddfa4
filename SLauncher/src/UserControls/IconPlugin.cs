/*
 * Edits the description and key of a plug-in icon in the launcher's icon list. The constructor
 * builds the controls, stores the tab and icon position, then calls RefreshContents to load the
 * current Desc and KeyDesc while write-back is blocked. After that, description edits are written
 * to the icon and redrawn at once. Key presses are turned into a key text by IconTools.SetIconKey.
 * SaveAll marks the entry as a plug-in and empties its command fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SLauncher.Forms;

using SLauncher.Classes;
using SLauncher.Interfaces;

namespace SLauncher.UserControls
{
    /// <summary>
    /// Settings panel for a plug-in icon. Every edit goes to the entry at
    /// FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].
    /// </summary>
    public class IconPlugin : UserControl, IIconSub
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.Label labelPlugin;
        private System.Windows.Forms.Button butPluginProperties;
        private System.Windows.Forms.ComboBox comboPlugin;
        private System.Windows.Forms.TextBox textKey;
        private System.Windows.Forms.Label labelKey;
        /// <summary>
        /// These two indexes are fixed at construction and pick the entry that every read and write
        /// in this panel uses.
        /// </summary>
        short tabIndex;
        int iconIndex;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDescription = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.labelPlugin = new System.Windows.Forms.Label();
            this.butPluginProperties = new System.Windows.Forms.Button();
            this.comboPlugin = new System.Windows.Forms.ComboBox();
            this.textKey = new System.Windows.Forms.TextBox();
            this.labelKey = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(4, 9);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(60, 13);
            this.labelDescription.TabIndex = 21;
            this.labelDescription.Text = "Description";
            // 
            // textDescription
            // 
            this.textDescription.Location = new System.Drawing.Point(76, 6);
            this.textDescription.MaxLength = 0;
            this.textDescription.Name = "textDescription";
            this.textDescription.Size = new System.Drawing.Size(266, 21);
            this.textDescription.TabIndex = 16;
            this.textDescription.TextChanged += new System.EventHandler(this.textDescription_TextChanged);
            // 
            // labelPlugin
            // 
            this.labelPlugin.AutoSize = true;
            this.labelPlugin.Location = new System.Drawing.Point(4, 35);
            this.labelPlugin.Name = "labelPlugin";
            this.labelPlugin.Size = new System.Drawing.Size(35, 13);
            this.labelPlugin.TabIndex = 19;
            this.labelPlugin.Text = "Plugin";
            // 
            // butPluginProperties
            // 
            this.butPluginProperties.Location = new System.Drawing.Point(76, 104);
            this.butPluginProperties.Name = "butPluginProperties";
            this.butPluginProperties.Size = new System.Drawing.Size(103, 23);
            this.butPluginProperties.TabIndex = 24;
            this.butPluginProperties.Text = "&Plugin Properties";
            this.butPluginProperties.UseVisualStyleBackColor = true;
            // 
            // comboPlugin
            // 
            this.comboPlugin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPlugin.FormattingEnabled = true;
            this.comboPlugin.Location = new System.Drawing.Point(76, 32);
            this.comboPlugin.Name = "comboPlugin";
            this.comboPlugin.Size = new System.Drawing.Size(266, 21);
            this.comboPlugin.TabIndex = 25;
            // 
            // textKey
            // 
            this.textKey.Location = new System.Drawing.Point(76, 59);
            this.textKey.MaxLength = 0;
            this.textKey.Name = "textKey";
            this.textKey.Size = new System.Drawing.Size(153, 21);
            this.textKey.TabIndex = 34;
            this.textKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textKey_KeyDown);
            this.textKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textKey_KeyPress);
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(4, 62);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(25, 13);
            this.labelKey.TabIndex = 35;
            this.labelKey.Text = "Key";
            // 
            // IconPlugin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textKey);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.comboPlugin);
            this.Controls.Add(this.butPluginProperties);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.labelPlugin);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "IconPlugin";
            this.Size = new System.Drawing.Size(350, 160);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// While true, the TextChanged handler returns early. This lets RefreshContents fill the
        /// boxes without writing back or redrawing.
        /// </summary>
        bool naoGrava = true;

        public IconPlugin(IconConfig icon_Config, short tab_Index, int icon_Index)
        {
            // This must run first, because RefreshContents writes into the controls it creates.
            InitializeComponent();

            tabIndex = tab_Index;
            iconIndex = icon_Index;

            // This runs only after both indexes are set, since it reads the icon through them.
            RefreshContents();
        }

        /// <summary>
        /// Each edit is written straight into the icon and redrawn, so the launcher shows the new
        /// description before SaveAll runs.
        /// </summary>
        private void textDescription_TextChanged(object sender, EventArgs e)
        {
            if (naoGrava)
            {
                return;
            }

            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc = textDescription.Text;
            FrmLauncher.Me.RefreshRender(true);
        }

        /// <summary>
        /// The box shows the text SetIconKey returns for the pressed combination, not the typed
        /// characters.
        /// </summary>
        private void textKey_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData carries the key and its modifiers in one value, so a press such as
            // Ctrl+Shift+P reaches SetIconKey as a single combination.
            textKey.Text = IconTools.SetIconKey(tabIndex, iconIndex, e.KeyData);
        }

        /// <summary>
        /// Marking the press handled stops the character from being inserted after the text set in
        /// KeyDown.
        /// </summary>
        private void textKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void RefreshContents()
        {
            labelDescription.Text = Languages.ResText.Description;
            labelPlugin.Text = Languages.ResText.Plugin;
            labelKey.Text = Languages.ResText.Key;

            butPluginProperties.Text = Languages.ResText.PluginProperties;

            // Setting textDescription.Text below fires TextChanged, so without this flag loading
            // would write Desc back and redraw.
            naoGrava = true;

            this.textDescription.Text = FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc;
            this.textKey.Text = FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].KeyDesc;

            // This is cleared only after loading, so that edits from here on reach the icon.
            naoGrava = false;
        }

        #region IIconSub Members

        /// <summary>
        /// Run and Arguments are emptied, so no command from an earlier icon type is kept.
        /// </summary>
        public void SaveAll()
        {
            // Whatever type the icon had before, saving this panel makes it a plug-in icon.
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].IconType = FrmLauncher.IconTypeEnum.Plugin;
            // Desc is copied again from the box, so the saved value matches what is shown.
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc = this.textDescription.Text;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run = "";
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Arguments = "";
        }

        #endregion
    }
}
