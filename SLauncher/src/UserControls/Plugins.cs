/*
 * A settings page for the audio, tab and icon plugins held in the database, with an Add and a
 * Remove button for each list. Callers get one shared page through Me, which reloads the labels
 * from ResText and refills every list from DBTools. Each Add handler calls OpenPlugin to get a
 * file name, which is empty on cancel. Only audio plugins are checked and stored; tab and icon
 * files are refused. The Remove handlers share RemovePlugin, which asks for confirmation, unlinks
 * the plugin from tab and icon rows, then deletes its row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using InterfacesLib;
using SLauncher.Classes;
using SLauncher.DataSets;
using SLauncher.Languages;

namespace SLauncher.UserControls
{
    public class Plugins : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupAudio;
        private Button butAudioAdd;
        private Button butReset;
        private ListBox listAudio;
        private Button butAudioRemove;
        private GroupBox groupTab;
        private ListBox listTab;
        private Button butTabRemove;
        private Button butTabAdd;
        private GroupBox groupIcon;
        private ListBox listIcon;
        private Button butIconRemove;
        private Button butIconAdd;
        /// <summary>
        /// Holds the page that Me hands out; it is replaced only after it has been disposed.
        /// </summary>
        private static Plugins plugins = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupAudio = new System.Windows.Forms.GroupBox();
            this.listAudio = new System.Windows.Forms.ListBox();
            this.butAudioRemove = new System.Windows.Forms.Button();
            this.butAudioAdd = new System.Windows.Forms.Button();
            this.butReset = new System.Windows.Forms.Button();
            this.groupTab = new System.Windows.Forms.GroupBox();
            this.listTab = new System.Windows.Forms.ListBox();
            this.butTabRemove = new System.Windows.Forms.Button();
            this.butTabAdd = new System.Windows.Forms.Button();
            this.groupIcon = new System.Windows.Forms.GroupBox();
            this.listIcon = new System.Windows.Forms.ListBox();
            this.butIconRemove = new System.Windows.Forms.Button();
            this.butIconAdd = new System.Windows.Forms.Button();
            this.groupAudio.SuspendLayout();
            this.groupTab.SuspendLayout();
            this.groupIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupAudio
            // 
            this.groupAudio.Controls.Add(this.listAudio);
            this.groupAudio.Controls.Add(this.butAudioRemove);
            this.groupAudio.Controls.Add(this.butAudioAdd);
            this.groupAudio.Location = new System.Drawing.Point(3, 3);
            this.groupAudio.Name = "groupAudio";
            this.groupAudio.Size = new System.Drawing.Size(401, 141);
            this.groupAudio.TabIndex = 13;
            this.groupAudio.TabStop = false;
            this.groupAudio.Text = "Audio Plugins";
            // 
            // listAudio
            // 
            this.listAudio.FormattingEnabled = true;
            this.listAudio.Location = new System.Drawing.Point(15, 20);
            this.listAudio.Name = "listAudio";
            this.listAudio.Size = new System.Drawing.Size(279, 108);
            this.listAudio.TabIndex = 5;
            // 
            // butAudioRemove
            // 
            this.butAudioRemove.Location = new System.Drawing.Point(304, 49);
            this.butAudioRemove.Name = "butAudioRemove";
            this.butAudioRemove.Size = new System.Drawing.Size(84, 23);
            this.butAudioRemove.TabIndex = 4;
            this.butAudioRemove.Text = "Remove";
            this.butAudioRemove.UseVisualStyleBackColor = true;
            this.butAudioRemove.Click += new System.EventHandler(this.butAudioRemove_Click);
            // 
            // butAudioAdd
            // 
            this.butAudioAdd.Location = new System.Drawing.Point(304, 20);
            this.butAudioAdd.Name = "butAudioAdd";
            this.butAudioAdd.Size = new System.Drawing.Size(84, 23);
            this.butAudioAdd.TabIndex = 4;
            this.butAudioAdd.Text = "Add";
            this.butAudioAdd.UseVisualStyleBackColor = true;
            this.butAudioAdd.Click += new System.EventHandler(this.butAudioAdd_Click);
            // 
            // butReset
            // 
            this.butReset.Location = new System.Drawing.Point(153, 446);
            this.butReset.Name = "butReset";
            this.butReset.Size = new System.Drawing.Size(125, 23);
            this.butReset.TabIndex = 15;
            this.butReset.Text = "&Reset Defaults";
            this.butReset.UseVisualStyleBackColor = true;
            // 
            // groupTab
            // 
            this.groupTab.Controls.Add(this.listTab);
            this.groupTab.Controls.Add(this.butTabRemove);
            this.groupTab.Controls.Add(this.butTabAdd);
            this.groupTab.Location = new System.Drawing.Point(3, 150);
            this.groupTab.Name = "groupTab";
            this.groupTab.Size = new System.Drawing.Size(401, 141);
            this.groupTab.TabIndex = 13;
            this.groupTab.TabStop = false;
            this.groupTab.Text = "Tab Plugins";
            // 
            // listTab
            // 
            this.listTab.FormattingEnabled = true;
            this.listTab.Location = new System.Drawing.Point(15, 20);
            this.listTab.Name = "listTab";
            this.listTab.Size = new System.Drawing.Size(279, 108);
            this.listTab.TabIndex = 5;
            // 
            // butTabRemove
            // 
            this.butTabRemove.Location = new System.Drawing.Point(304, 49);
            this.butTabRemove.Name = "butTabRemove";
            this.butTabRemove.Size = new System.Drawing.Size(84, 23);
            this.butTabRemove.TabIndex = 4;
            this.butTabRemove.Text = "Remove";
            this.butTabRemove.UseVisualStyleBackColor = true;
            this.butTabRemove.Click += new System.EventHandler(this.butTabRemove_Click);
            // 
            // butTabAdd
            // 
            this.butTabAdd.Location = new System.Drawing.Point(304, 20);
            this.butTabAdd.Name = "butTabAdd";
            this.butTabAdd.Size = new System.Drawing.Size(84, 23);
            this.butTabAdd.TabIndex = 4;
            this.butTabAdd.Text = "Add";
            this.butTabAdd.UseVisualStyleBackColor = true;
            this.butTabAdd.Click += new System.EventHandler(this.butTabAdd_Click);
            // 
            // groupIcon
            // 
            this.groupIcon.Controls.Add(this.listIcon);
            this.groupIcon.Controls.Add(this.butIconRemove);
            this.groupIcon.Controls.Add(this.butIconAdd);
            this.groupIcon.Location = new System.Drawing.Point(3, 297);
            this.groupIcon.Name = "groupIcon";
            this.groupIcon.Size = new System.Drawing.Size(401, 141);
            this.groupIcon.TabIndex = 13;
            this.groupIcon.TabStop = false;
            this.groupIcon.Text = "Icon Plugins";
            // 
            // listIcon
            // 
            this.listIcon.FormattingEnabled = true;
            this.listIcon.Location = new System.Drawing.Point(15, 20);
            this.listIcon.Name = "listIcon";
            this.listIcon.Size = new System.Drawing.Size(279, 108);
            this.listIcon.TabIndex = 5;
            // 
            // butIconRemove
            // 
            this.butIconRemove.Location = new System.Drawing.Point(304, 49);
            this.butIconRemove.Name = "butIconRemove";
            this.butIconRemove.Size = new System.Drawing.Size(84, 23);
            this.butIconRemove.TabIndex = 4;
            this.butIconRemove.Text = "Remove";
            this.butIconRemove.UseVisualStyleBackColor = true;
            this.butIconRemove.Click += new System.EventHandler(this.butIconRemove_Click);
            // 
            // butIconAdd
            // 
            this.butIconAdd.Location = new System.Drawing.Point(304, 20);
            this.butIconAdd.Name = "butIconAdd";
            this.butIconAdd.Size = new System.Drawing.Size(84, 23);
            this.butIconAdd.TabIndex = 4;
            this.butIconAdd.Text = "Add";
            this.butIconAdd.UseVisualStyleBackColor = true;
            this.butIconAdd.Click += new System.EventHandler(this.butIconAdd_Click);
            // 
            // Plugins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butReset);
            this.Controls.Add(this.groupIcon);
            this.Controls.Add(this.groupTab);
            this.Controls.Add(this.groupAudio);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Plugins";
            this.Size = new System.Drawing.Size(582, 480);
            this.groupAudio.ResumeLayout(false);
            this.groupTab.ResumeLayout(false);
            this.groupIcon.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns one shared page, creating a new one only when none exists or the last was
        /// disposed. Every call reloads texts and lists from the database, so selections are lost.
        /// </summary>
        public static Plugins Me()
        {
            // A page disposed along with its parent would throw ObjectDisposedException if reused,
            // so a fresh one is built in that case.
            if (plugins == null || plugins.IsDisposed)
            {
                plugins = new Plugins();
            }
            plugins.RefreshForm();
            return plugins;
        }

        /// <summary>
        /// The constructor is public, but RefreshForm is private. A page made with new therefore
        /// shows the designer texts and empty lists until Me is called on it.
        /// </summary>
        public Plugins()
        {
            InitializeComponent();
        }

        private void butAudioAdd_Click(object sender, EventArgs e)
        {
            string pluginFilename = OpenPlugin();
            if (pluginFilename != "")
            {
                // A file already listed is only selected, not added twice. The match compares each
                // item's display text with the stored name.
                int listIndex = GetListIndex(listAudio, pluginFilename);
                if (listIndex >= 0)
                {
                    listAudio.SelectedIndex = listIndex;
                    return;
                }

                // The name passed here is the value from OpenPlugin, which is relative when the
                // file lies in the plugins folder, together with the main form's handle.
                AudioPlugin plugin = new AudioPlugin(FrmLauncher.FormHandle, pluginFilename);
                // Only a library that passes the interface check is written to the database and
                // listed.
                if (plugin != null && plugin.ImplementsInterface)
                {
                    // The new item pairs the id returned by DBTools.AddPlugin with the file name.
                    // RemovePlugin later reads them back through Id and Value.
                    listAudio.Items.Add(new ListItem(DBTools.AddPlugin(FrmLauncher.PluginType.Audio, pluginFilename), pluginFilename));
                }
                else
                {
                    // PluginInvalid is formatted with the plugin kind's name, so the message names
                    // the list the file was refused for.
                    System.Windows.Forms.MessageBox.Show(this, string.Format(ResText.PluginInvalid, ResText.AudioPlugin), ResText.PluginAdd, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void butTabAdd_Click(object sender, EventArgs e)
        {
            string pluginFilename = OpenPlugin();
            if (pluginFilename != "")
            {
                // Every chosen file is refused here, and nothing is stored.
                System.Windows.Forms.MessageBox.Show(this, string.Format(ResText.PluginInvalid, ResText.PluginTab), ResText.PluginAdd, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void butIconAdd_Click(object sender, EventArgs e)
        {
            string pluginFilename = OpenPlugin();
            if (pluginFilename != "")
            {
                // As with tab plugins, every chosen file is refused and nothing is stored.
                System.Windows.Forms.MessageBox.Show(this, string.Format(ResText.PluginInvalid, ResText.PluginIcon), ResText.PluginAdd, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void butAudioRemove_Click(object sender, EventArgs e)
        {
            // The three Remove handlers differ only in the list they pass on.
            RemovePlugin(listAudio);
        }

        private void butTabRemove_Click(object sender, EventArgs e)
        {
            RemovePlugin(listTab);
        }

        private void butIconRemove_Click(object sender, EventArgs e)
        {
            RemovePlugin(listIcon);
        }

        /// <summary>
        /// Each list is cleared before AddRange, so repeated calls through Me do not stack
        /// duplicate entries.
        /// </summary>
        private void RefreshForm()
        {
            groupAudio.Text = ResText.AudioPlugins;
            groupIcon.Text = ResText.IconPlugins;
            groupTab.Text = ResText.TabPlugins;
            butAudioAdd.Text = ResText.Add;
            butAudioRemove.Text = ResText.Remove;
            butIconAdd.Text = ResText.Add;
            butIconRemove.Text = ResText.Remove;
            butReset.Text = ResText.ResetDefaults;
            butTabAdd.Text = ResText.Add;
            butTabRemove.Text = ResText.Remove;


            groupAudio.Text = ResText.AudioPlugins;
            groupTab.Text = ResText.TabPlugins;
            groupIcon.Text = ResText.IconPlugins;

            butAudioAdd.Text = ResText.Add;
            butTabAdd.Text = ResText.Add;
            butIconAdd.Text = ResText.Add;

            butAudioRemove.Text = ResText.Remove;
            butTabRemove.Text = ResText.Remove;
            butIconRemove.Text = ResText.Remove;

            // This later assignment decides the reset button's label.
            butReset.Text = ResText.RestoreDefaults;

            listAudio.Items.Clear();
            listAudio.Items.AddRange(DBTools.GetPluginsList(FrmLauncher.PluginType.Audio));
            listTab.Items.Clear();
            listTab.Items.AddRange(DBTools.GetPluginsList(FrmLauncher.PluginType.Tab));
            listIcon.Items.Clear();
            listIcon.Items.AddRange(DBTools.GetPluginsList(FrmLauncher.PluginType.Icon));
        }

        /// <summary>
        /// Returns the index of the first item whose text equals the value, or -1 if there is none.
        /// </summary>
        private int GetListIndex(ListBox listBox, string value)
        {
            // A linear scan. The == test on strings is ordinal and case-sensitive, so "Echo.dll"
            // and "echo.dll" count as different files.
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                if (listBox.Items[i].ToString() == value) return i;
            }
            return -1;
        }

        private string OpenPlugin()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Title = ResText.SelectPluginFile;
            // The filter is pairs of description and pattern split by '|'. The DLL pair comes
            // first, so it is the one selected when the dialog opens.
            fileDialog.Filter = ResText.PluginFiles + " (*.DLL)|*.DLL|" + ResText.AllFiles + " (*.*)|*.*";
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;
            // With RestoreDirectory false, the process's current directory may be left at the
            // folder the user browsed to.
            fileDialog.RestoreDirectory = false;
            fileDialog.Multiselect = false;
            fileDialog.InitialDirectory = FrmLauncher.PluginsPath;

            // For example, with PluginsPath "X\Plugins\" and a chosen file "X\Plugins\Echo.dll",
            // the result is "Echo.dll". The Replace is case-sensitive, so "x\plugins\Echo.dll"
            // keeps its full path.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Removes the plugins folder path from the chosen path, so files inside it are
                // stored relative to it. Files elsewhere keep their full path. Replace strips
                // every occurrence of that text, not only a leading one.
                return Path.GetFullPath(fileDialog.FileName).Replace(FrmLauncher.PluginsPath, "");
            }
            else
            {
                // An empty string means the dialog was cancelled; every caller tests for it.
                return "";
            }
        }

        private void RemovePlugin(ListBox listBox)
        {
            // Does nothing when no item is selected.
            if (listBox.SelectedIndex < 0) return;
            // The cast requires the selected entry to be a ListItem; any other item type throws
            // InvalidCastException.
            ListItem item = (ListItem)listBox.SelectedItem;

            if (System.Windows.Forms.MessageBox.Show(this, string.Format(ResText.PluginRemoveConfirm, item.Value), ResText.PluginRemove, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The list entry goes first. The row's links are then cleared before it is
                // deleted, so no tab or icon is left pointing at a removed plugin id.
                listBox.Items.RemoveAt(listBox.SelectedIndex);
                // The row is looked up by the id that was stored with the list item when it was
                // added or loaded.
                ConfigDS.PluginRow plugin = DBTools.GetPluginRow(item.Id);

                ConfigDS.TabRow[] tabs;
                // A plugin can be linked to a tab in two ways, as its tab plugin or as its audio
                // plugin, so both keys are cleared.
                tabs = plugin.GetTabRowsByFK_PluginTabId();
                foreach (ConfigDS.TabRow row in tabs)
                {
                    row.SetPluginTabIdNull();
                }
                tabs = plugin.GetTabRowsByFK_PluginAudioId();
                foreach (ConfigDS.TabRow row in tabs)
                {
                    row.SetPluginAudioIdNull();
                }
                // Icon rows have a single plugin link, so one pass clears them.
                foreach (ConfigDS.IconRow row in plugin.GetIconRows())
                {
                    row.SetPluginIdNull();
                }

                // DataRow.Delete marks the row as deleted in the dataset, and a row added since
                // the last AcceptChanges is removed at once. Writing the change back to storage is
                // not done in this method.
                plugin.Delete();
            }
        }
    }
}
