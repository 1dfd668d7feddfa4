/*
 * Provides the general options page: dock position, starting with Windows, interface language,
 * import and export of the XML configuration, and resetting to defaults. One instance is kept
 * through Me(), which also reloads the controls from DBTools.configRow and the startup registry
 * entry on every call. While RefreshContents sets the controls, naoGrava is true, so the dock and
 * startup handlers return early. Once it is false, each of those handlers writes the change
 * through to FrmLauncher.Me, DBTools and the registry. Switching dock side mirrors every tab's
 * icon and description offsets. Import and reset reload the whole launcher configuration.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using SLauncher.Classes;
using SLauncher.Languages;

namespace SLauncher.UserControls
{
    public partial class General : UserControl
    {
        public General()
        {
            InitializeComponent();

            // Only captions are set here; the control values are loaded by Me() through
            // RefreshContents.
            RefreshText();
        }

        /// <summary>
        /// Starts true, so the dock and startup handlers ignore events until RefreshContents has
        /// run once.
        /// </summary>
        private Boolean naoGrava = true;

        // Static instance - 
        private static General general;

        // - Returns the unique instance 
        public static General Me()
        {
            // A disposed instance, for example one whose parent was disposed, is replaced by a new
            // one.
            if (general == null || general.IsDisposed)
            {
                general = new General();
            }
            general.RefreshContents();
            return general;
        }

        private void radioDockUp_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Top also unchecks Bottom, whose handler then returns because its radio is
            // not checked, so only one rebuild runs.
            if (naoGrava || !radioDockUp.Checked) return;
            // Disabling the page blocks further clicks while DoEvents pumps messages during the
            // rebuild; hiding the launcher first keeps the intermediate layout off screen.
            Enabled = false;
            FrmLauncher.Me.Visible = false;
            Application.DoEvents();
            FrmLauncher.Me.dock = FrmLauncher.DockEnum.Up;
            for (Int16 i = 0; i < FrmLauncher.Me.tabs.Length; i++)
            {
                FrmLauncher.Me.LoadSkins(ref FrmLauncher.Me.tabs[i]);
                // Offsets are mirrored for the new side: TabIconY 30 becomes 70 and DescY 5
                // becomes -5. Both the in-memory tab and its stored row are updated, so the values
                // are saved.
                FrmLauncher.Me.tabs[i].TabIconY = 100 - FrmLauncher.Me.tabs[i].TabIconY;
                FrmLauncher.Me.tabs[i].DescY = -FrmLauncher.Me.tabs[i].DescY;
                DBTools.GetTabRow(i).TabIconY = FrmLauncher.Me.tabs[i].TabIconY;
                DBTools.GetTabRow(i).DescY = FrmLauncher.Me.tabs[i].DescY;
            }
            // A top-docked launcher starts at Y 0.
            FrmLauncher.Me.formYInit = 0;
            DBTools.configRow.FormY = 0;

            DBTools.configRow.Dock = (Int16)FrmLauncher.DockEnum.Up;

            FrmLauncher.Me.ResetFormPosition();
            FrmLauncher.Me.SelectTab(FrmLauncher.Me.tabIndex, true);
            FrmLauncher.Me.Visible = true;
            FrmLauncher.Me.ShowForm();
            Enabled = true;
            Application.DoEvents();
        }

        private void radioDockDown_CheckedChanged(object sender, EventArgs e)
        {
            if (naoGrava || !radioDockDown.Checked) return;
            Enabled = false;
            FrmLauncher.Me.Visible = false;
            Application.DoEvents();
            FrmLauncher.Me.dock = FrmLauncher.DockEnum.Down;
            for (Int16 i = 0; i < FrmLauncher.Me.tabs.Length; i++)
            {
                FrmLauncher.Me.LoadSkins(ref FrmLauncher.Me.tabs[i]);
                FrmLauncher.Me.tabs[i].TabIconY = 100 - FrmLauncher.Me.tabs[i].TabIconY;
                FrmLauncher.Me.tabs[i].DescY = -FrmLauncher.Me.tabs[i].DescY;
                DBTools.GetTabRow(i).TabIconY = FrmLauncher.Me.tabs[i].TabIconY;
                DBTools.GetTabRow(i).DescY = FrmLauncher.Me.tabs[i].DescY;
            }
            // Difference between the full height of the screen containing point (0,0) and the
            // primary working-area height; for example, 1080 - 1040 = 40.
            FrmLauncher.Me.formYInit = Screen.GetBounds(new Point(0, 0)).Height - Screen.PrimaryScreen.WorkingArea.Height;
            DBTools.configRow.FormY = FrmLauncher.Me.formYInit;

            DBTools.configRow.Dock = (Int16)FrmLauncher.DockEnum.Down;

            FrmLauncher.Me.ResetFormPosition();
            FrmLauncher.Me.SelectTab(FrmLauncher.Me.tabIndex, true);
            FrmLauncher.Me.Visible = true;
            FrmLauncher.Me.ShowForm();
            Enabled = true;
            Application.DoEvents();
        }

        private void checkStartUp_CheckedChanged(object sender, EventArgs e)
        {
            if (naoGrava) return;
            // The startup entry uses a fixed name and the current executable path; startUpChanged
            // tells the launcher that the setting was touched.
            if (checkStartUp.Checked) RegEdit.AddToStartUp("sTabLauncher", Application.ExecutablePath);
            else RegEdit.DeleteFromStartUp("sTabLauncher");
            FrmLauncher.Me.startUpChanged = true;
        }

        private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the language, then refreshes captions on this page and on the Options form,
            // and rebuilds the launcher menus so every visible text follows.
            comboLanguage.ChangeLanguage();
            RefreshText();
            SLauncher.Forms.Options.Me.RefreshText();
            FrmLauncher.Me.MakeMenus();
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Title = ResText.SelectConfigurationImport;
            OpenDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            OpenDialog.Filter = ResText.ConfigurationFiles + " (*.XML)|*.XML|" + ResText.AllFiles + " (*.*)|*.*";
            OpenDialog.CheckFileExists = true;
            OpenDialog.CheckPathExists = true;
            OpenDialog.RestoreDirectory = true;
            OpenDialog.Multiselect = false;
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the last three characters are checked, so "config.xml" and "CONFIG.XML"
                // both pass.
                if (!OpenDialog.FileName.ToUpper().EndsWith("XML")) MessageBox.Show(ResText.InvalidConfiguration, ResText.ImportConfiguration,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                {
                    try
                    {
                        // The imported file overwrites the live configuration file; if the copy
                        // fails, nothing is reloaded.
                        File.Copy(OpenDialog.FileName, FrmLauncher.ConfigPathFull, true);
                        Application.DoEvents();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    // The Options form stays disabled while the configuration is reloaded. The
                    // hover tab is reset to 0 and the first tab is selected, because the old tab
                    // indexes may not exist in the imported configuration.
                    SLauncher.Forms.Options.Me.Enabled = false;
                    FrmLauncher.Me.LoadConfig();
                    FrmLauncher.Me.mouseMoveTabId = 0;
                    FrmLauncher.Me.SelectTab(0);
                    FrmLauncher.Me.ShowForm();
                    RefreshContents();
                    SLauncher.Forms.Options.Me.Enabled = true;
                }
            }
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog SaveDialog = new SaveFileDialog();
            SaveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            SaveDialog.Filter = ResText.ConfigurationFiles + " (*.XML)|*.xml|" + ResText.AllFiles + " (*.*)|*.*";
            SaveDialog.CheckFileExists = false;
            SaveDialog.CheckPathExists = true;
            SaveDialog.RestoreDirectory = true;
            if (SaveDialog.ShowDialog(this) == DialogResult.OK)
            {
                // "backup" becomes "backup.xml", and "backup.txt" becomes "backup.txt.xml".
                if (Path.GetExtension(SaveDialog.FileName).ToUpper() != ".XML") SaveDialog.FileName += ".xml";
                try
                {
                    File.Copy(FrmLauncher.ConfigPathFull, SaveDialog.FileName, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The success message appears only when the copy did not throw.
                MessageBox.Show(this, ResText.ConfigurationExportedSuccessfully, ResText.SavingConfiguration, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void butReset_Click(object sender, EventArgs e)
        {
            SLauncher.Forms.Options.Me.Enabled = false;
            // After ResetConfig the dataset is read back from the configuration file, and the
            // first Config row becomes configRow before RefreshContents reads it.
            FrmLauncher.Me.ResetConfig();
            DBTools.configDS = new SLauncher.DataSets.ConfigDS();
            DBTools.configDS.ReadXml(FrmLauncher.ConfigPathFull);
            DBTools.configRow = (SLauncher.DataSets.ConfigDS.ConfigRow)DBTools.configDS.Config.Rows[0];
            comboLanguage.ChangeLanguage();
            FrmLauncher.Me.LoadConfig();
            // naoGrava is false here, so checking the box runs checkStartUp_CheckedChanged and
            // adds the startup entry; if the box is already checked, no event fires and the
            // registry is left unchanged.
            checkStartUp.Checked = true;
            FrmLauncher.Me.SelectTab(0);
            FrmLauncher.Me.ShowForm();
            RefreshContents();
            SLauncher.Forms.Options.Me.Enabled = true;
        }

        private void linksTab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a URL opens it in the default browser.
            Process.Start("http://www.launcher-home.example/");
        }

        private void RefreshText()
        {
            // Re-reads every caption from ResText, so it can run again after a language change;
            // the startup and update texts are format strings filled with a name.
            groupDock.Text = ResText.DockPosition;
            radioDockUp.Text = ResText.Top;
            radioDockDown.Text = ResText.Bottom;
            checkStartUp.Text = String.Format(ResText.StartUp, "sTabLauncher");
            labelLanguage.Text = ResText.Language;
            groupImport.Text = ResText.ImportExportConfiguration;
            butImport.Text = ResText.Import;
            butExport.Text = ResText.Export;
            butReset.Text = ResText.ResetDefaults;
            linksTab.Text = String.Format(ResText.CheckForUpdates, "www.launcher-home.example");
        }

        private void RefreshContents()
        {
            naoGrava = true;
            // A Dock value other than Up or Down leaves both radio buttons as they were.
            switch ((FrmLauncher.DockEnum)DBTools.configRow.Dock)
            {
                case FrmLauncher.DockEnum.Up: radioDockUp.Checked = true; break;
                case FrmLauncher.DockEnum.Down: radioDockDown.Checked = true; break;
            }
            // The box is ticked only when a startup entry exists for this name and executable
            // path.
            checkStartUp.Checked = RegEdit.ExistsOnStartUp("sTabLauncher", Application.ExecutablePath);
            naoGrava = false;
        }

    }
}
