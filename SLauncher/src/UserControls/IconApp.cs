/*
 * An editor panel for one application-type launcher icon. The constructor fills the text boxes
 * from the icon entry at FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex], and each change handler
 * writes its edit straight back to that entry. The naoGrava flag stays true while values are
 * loaded, so the loads are not echoed back as edits. Typing in the application box can rebuild the
 * image choices held by the shared IconConfig, and the "..." buttons fill paths through file and
 * folder dialogs. SaveAll writes every field back at once and marks the entry as an application.
 */
namespace SLauncher.UserControls
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using SLauncher.Interfaces;
    using Languages;
    using SLauncher.Classes;
    using SLauncher.Forms;

    public partial class IconApp : UserControl, IIconSub
    {

        /// <summary>
        /// Together with iconIndex, this locates the edited entry inside FrmLauncher.Me.tabs; every
        /// read and write below goes through this pair.
        /// </summary>
        private short tabIndex;
        private int iconIndex;
        /// <summary>
        /// The shared image picker whose image list is cleared and refilled when the application
        /// path changes.
        /// </summary>
        private IconConfig iconConfig;
        /// <summary>
        /// While true, the TextChanged and KeyUp handlers return without touching the entry. It
        /// starts true and only RefreshContents sets it false, after all boxes are filled.
        /// </summary>
        private bool naoGrava = true;
        /// <summary>
        /// Application text last used to rebuild images, so a key that leaves the text unchanged,
        /// such as an arrow key, does not reload them.
        /// </summary>
        private string lastRun = "";


        #region PUBLIC METHODS

        public IconApp(IconConfig icon_Config, short tab_Index, int icon_Index)
        {
            // InitializeComponent must come first, since RefreshContents writes into the controls
            // it creates.
            InitializeComponent();
            tabIndex = tab_Index;
            iconIndex = icon_Index;
            iconConfig = icon_Config;
            RefreshContents();
        }

        #endregion


        #region PRIVATE EVENTS METHODS

        private void textDescription_TextChanged(object sender, EventArgs e)
        {
            if (naoGrava == true)
                return;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc = textDescription.Text;
            // The description is the only field here that also asks the launcher to redraw.
            FrmLauncher.Me.RefreshRender(true);
        }

        private void textRun_TextChanged(object sender, EventArgs e)
        {
            if (naoGrava == true)
            {
                return;
            }
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run = textRun.Text;
        }

        // Adicionamos esse método para que o ícone possa ser analisado de múltiplas formas,
        // buscando ícones a partir do executavel, diretório, ou URL
        private void textRun_KeyUp(object sender, KeyEventArgs e)
        {
            // This handler is also wired to the Start in box, but it always reads the application
            // box.
            if (naoGrava == true)
            {
                return;
            }

            try
            {
                // Images are rebuilt only while the picture's Tag holds an empty string and the
                // text differs from lastRun. While typing "C:\a.exe" key by key, each partial path
                // clears the images, and images are only added again once the text names an
                // existing file.
                if ((string)iconConfig.picIcon.Tag == string.Empty && textRun.Text != lastRun)
                {
                    lastRun = textRun.Text;
                    iconConfig.RemoveImages();
                    // On a Player tab, any text containing "://" gets the fixed PLAYER image set
                    // instead of images from the URL itself.
                    if (FrmLauncher.Me.tabs[tabIndex].TabType == FrmLauncher.TabTypeEnum.Player && textRun.Text.Contains("://"))
                    {
                        iconConfig.SetIcon("PLAYER,138");
                        iconConfig.AddIcons("PLAYER");
                    }
                    else if (textRun.Text.Contains("://") || File.Exists(textRun.Text) || Directory.Exists(textRun.Text))
                        iconConfig.AddIcons(textRun.Text);
                }

            }

            catch
            {
            }
        }

        private void textArguments_TextChanged(object sender, EventArgs e)
        {
            if (naoGrava == true)
            {
                return;
            }
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Arguments = textArguments.Text;
        }

        private void textStartIn_TextChanged(object sender, EventArgs e)
        {
            if (naoGrava == true)
            {
                return;
            }
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].StartIn = textStartIn.Text;
        }

        private void textKey_KeyDown(object sender, KeyEventArgs e)
        {
            // SetIconKey stores the pressed key combination on the entry and returns the text
            // shown in the box.
            textKey.Text = Classes.IconTools.SetIconKey(tabIndex, iconIndex, e.KeyData);
        }

        private void textKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows typed characters so the box shows only the description from SetIconKey.
            e.Handled = true;
        }

        private void butApp_Click(object sender, EventArgs e)
        {
            OpenFileDialog filedialog = new OpenFileDialog();
            filedialog.Title = ResText.SelectApplication;
            // The dialog opens in the folder of an existing application file, then in an existing
            // Start in folder, otherwise in Program Files.
            if (textRun.Text != string.Empty && File.Exists(textRun.Text) == true)
            {
                filedialog.InitialDirectory = Path.GetDirectoryName(textRun.Text);
            }
            else if (textStartIn.Text != string.Empty && Directory.Exists(textStartIn.Text) == true)
            {
                filedialog.InitialDirectory = textStartIn.Text;
            }

            else
            {
                filedialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            }
            filedialog.Filter = ResText.AllFiles + " (*.*)|*.*|" + ResText.ApplicationFiles + " (*.EXE;*.BAT)|*.EXE;*.BAT";
            filedialog.CheckFileExists = true;
            filedialog.CheckPathExists = true;
            filedialog.RestoreDirectory = true;
            filedialog.Multiselect = false;
            if (filedialog.ShowDialog() == DialogResult.OK)
            {
                // Setting these boxes raises their TextChanged handlers, so Run and Desc are also
                // written to the entry. For "C:\Tools\notepad.exe" the description becomes
                // "notepad".
                textRun.Text = filedialog.FileName;
                iconConfig.RemoveImages();
                iconConfig.AddIcons(textRun.Text);
                textDescription.Text = Path.GetFileNameWithoutExtension(textRun.Text);
                // After the image list is rebuilt from the chosen file, its first image becomes
                // the icon.
                iconConfig.SetIcon(iconConfig.GetFirstImagePath());
            }
        }

        private void butStartIn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = ResText.StartIn;
            // The order is the reverse of butApp_Click: an existing Start in folder wins over the
            // application's folder.
            if (textStartIn.Text != string.Empty && Directory.Exists(textStartIn.Text) == true)
            {
                folderDialog.SelectedPath = textStartIn.Text;
            }
            else if (textRun.Text != string.Empty && File.Exists(textRun.Text) == true)
            {
                folderDialog.SelectedPath = Path.GetDirectoryName(textRun.Text);
            }
            else
            {
                folderDialog.SelectedPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            }

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                textStartIn.Text = folderDialog.SelectedPath;
            }
        }

        private void butFindTarget_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only Run does nothing.
            if (FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run.Trim() == "")
            {
                return;
            }
            Classes.Tools.FindTarget(FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run);
        }

        #endregion


        #region PRIVATE METHODS

        private void RefreshContents()
        {
            labelApplication.Text = ResText.Application;
            labelArguments.Text = ResText.Arguments;
            labelDescription.Text = ResText.Description;
            labelStartIn.Text = ResText.StartIn;
            labelKey.Text = ResText.Key;
            butFindTarget.Text = ResText.FindTarget;
            naoGrava = true;

            var refItem = FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex];

            textDescription.Text = refItem.Desc;
            textRun.Text = refItem.Run;
            textArguments.Text = refItem.Arguments;
            textStartIn.Text = refItem.StartIn;
            textKey.Text = refItem.KeyDesc;
            // Synced with the loaded text, so the first KeyUp only rebuilds images after a real
            // change.
            lastRun = textRun.Text;

            naoGrava = false;
        }

        #endregion


        #region IIconSub Members

        public void SaveAll()
        {
            // Besides copying every box, SaveAll marks the entry as an application icon.
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].IconType = FrmLauncher.IconTypeEnum.Application;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Desc = textDescription.Text;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Run = textRun.Text;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Arguments = textArguments.Text;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].StartIn = textStartIn.Text;
        }

        #endregion

    }
}
