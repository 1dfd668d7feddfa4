/*
 * Edits the image of one launcher item, read live from Programa.Me.tabs by tab and item index. The
 * dialog shows the item's current picture and a list of candidate images gathered from files,
 * system icons or drops. Picking a candidate writes the image and path straight into the live item
 * and its dataset row, so the main window changes at once. Closing by any route but Cancel copies
 * the item's fields into the dataset and saves it. Cancel puts back the copy taken at open, or
 * removes the item if it was being added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SLauncher.Languages;
using SLauncher.UserControls;
using SLauncher.Classes;
using SLauncher.DataSets;

namespace SLauncher.Forms
{
    using Programa = FrmLauncher;

    public partial class IconConfig : Form
    {
        /// <summary>
        /// Holds each dialog opened by ShowMe until its Form_Closed removes it; ShowMe searches it
        /// so the same tab and item reuse one window.
        /// </summary>
        private static List<IconConfig> iconConfigList = new List<IconConfig>();

        /// <summary>
        /// Set only by the Cancel button; Form_Closed reads it to choose between saving and
        /// reverting.
        /// </summary>
        bool Canceled = false;
        short tabIndex;
        int iconIndex;
        bool addNew;
        /// <summary>
        /// Starts as the item's own type and changes only through SetIcon(IconTypeEnum);
        /// SetIcon(string) stores each chosen path under it in ImagePaths.
        /// </summary>
        Programa.IconTypeEnum selectedIconType;

        // guarda o icone selecionado, para só salvar as alterações se o ok for clicado.
        FrmLauncher.sIcon mem_Icon;

        SLauncher.UserControls.IconImage iconImage;

        /// <summary>
        /// When a dialog for the same tabIndex and iconIndex is open, it is raised and addNew is
        /// ignored; otherwise a new one is shown and the main launcher is told to stay open.
        /// </summary>
        public static void ShowMe(short tabIndex, int iconIndex, bool addNew) {
            foreach (IconConfig f in iconConfigList) {
                if (f.tabIndex == tabIndex && f.iconIndex == iconIndex) {
                    f.Show();
                    // Setting TopMost, pumping messages, then clearing it raises the window above
                    // others without leaving it pinned on top.
                    f.TopMost = true;
                    Application.DoEvents();
                    f.TopMost = false;
                    return;
                }
            }

            iconConfigList.Add(new IconConfig(tabIndex, iconIndex, addNew));
            iconConfigList[iconConfigList.Count - 1].Show();
            FrmLauncher.Me.frmIconConfigOn = true;
            FrmLauncher.Me.stayOpen = true;
            FrmLauncher.Me.ShowForm();
        }

        /// <summary>
        /// Keeps the last image path per item type; Initialize seeds Application, Player and Plugin
        /// with "Default" and Separator with "Separator".
        /// </summary>
        Dictionary<Programa.IconTypeEnum, string> ImagePaths =
            new Dictionary<Programa.IconTypeEnum, string>();

        /// <summary>
        /// InitializeComponent must run first, since Initialize sets texts on designer controls and
        /// adds to their panels.
        /// </summary>
        public IconConfig(short tab_Index, int icon_Index, bool add_New) {
            InitializeComponent();
            tabIndex = tab_Index;
            iconIndex = icon_Index;
            addNew = add_New;
            Initialize();
        }

        private void Initialize() {
            // carrga linguagens
            this.Text = ResText.IconProperties + " - sTabLauncher " + FrmLauncher.versionDesc;
            // The system icons button is hidden when SHELL32.dll is not found under
            // SystemRoot\System32.
            if (!System.IO.File.Exists(Environment.GetEnvironmentVariable("SystemRoot") + @"\System32\SHELL32.dll")) {
                butSysIcons.Visible = false;
            }
            
            // botoes
            this.groupCurrentImage.Text = ResText.CurrentImage;
            this.groupAvailableImages.Text = ResText.AvailableImages;
            this.butSysIcons.Text = ResText.AddSystemIcons;
            this.butBrowse.Text = ResText.BrowseImages;
            this.butRemove.Text = ResText.RemoveImages;
            this.butOK.Text = ResText.Ok;
            this.butCancel.Text = ResText.Cancel;

            // exibe o icone selecionado.
            mem_Icon = Programa.Me.tabs[tabIndex].Icons[iconIndex];
            picIcon.Image = Programa.Me.tabs[tabIndex].Icons[iconIndex].Icon;
            // picIcon.Tag keeps the path of the image on show.
            picIcon.Tag = Programa.Me.tabs[tabIndex].Icons[iconIndex].IconPath;
            picIcon.AllowDrop = true;
            // Seeds the candidate list from the item's icon path and Run target before any user
            // action.
            AddIconToList(mem_Icon);
            selectedIconType = Programa.Me.tabs[tabIndex].Icons[iconIndex].IconType;

            // Imagem
            groupBox.Text = ResText.Image;
            iconImage = new UserControls.IconImage(this, tabIndex, iconIndex);
            this.panelContainer.Controls.Add(iconImage);
            
            // Aba Adicionar ou editar
            if (addNew) {
                this.panelConfig.Controls.Add(new UserControls.IconConfigAdd(this, tabIndex, iconIndex));
            } else {
                this.panelConfig.Controls.Add(new UserControls.IconConfigEdit(this, tabIndex, iconIndex));
            }

            ImagePaths.Add(Programa.IconTypeEnum.Application, "Default");
            ImagePaths.Add(Programa.IconTypeEnum.Separator, "Separator");
            ImagePaths.Add(Programa.IconTypeEnum.Player, "Default");
            ImagePaths.Add(Programa.IconTypeEnum.Plugin, "Default");
		}

        /// <summary>
        /// When not canceled, Folder is recomputed and the item's fields are copied into its
        /// dataset row before the whole dataset is saved; a canceled new item is removed. In every
        /// case the dialog leaves the list and the launcher is allowed to hide again.
        /// </summary>
        private void Form_Closed(object sender, FormClosedEventArgs e) {
            if (!Canceled) {
                // Pega o icon que deve ser salvo.
                Programa.sIcon sicon = Programa.Me.tabs[tabIndex].Icons[iconIndex];

                // True only when Run names an existing directory, e.g. "C:\Tools"; a file path or
                // a missing path gives false.
                Programa.Me.tabs[tabIndex].Icons[iconIndex].Folder = Directory.Exists(sicon.Run);
                // Converte pra um objeto dataset e devolve no devido lugar.
                ConfigDS.IconRow ir = DBTools.GetIconRow(tabIndex, iconIndex);

                ir.Run = sicon.Run;
                ir.Description = sicon.Desc;
                ir.Arguments = sicon.Arguments;
                ir.StartIn = sicon.StartIn;
                ir.Key = sicon.Key;
                ir.KeyDesc = sicon.KeyDesc;
                ir.Icon = sicon.IconPath;
                ir.IconType = (byte)sicon.IconType;
                ir.Folder = Programa.Me.tabs[tabIndex].Icons[iconIndex].Folder;
                DBTools.SaveSeparator(ir, sicon);

                DBTools.SaveDS();
            } else if (addNew) {
                Programa.Me.RemoveIcon(tabIndex, iconIndex);
            }

            // Undoes the two flags set in ShowMe.
            iconConfigList.Remove(this);
            Programa.Me.frmIconConfigOn = false;
            Programa.Me.stayOpen = false;
            Programa.Me.HideFormWithDelay();
        }

        #region Eventos de clique

        private void listView_Click(object sender, EventArgs e) {
            SetIcon();
        }

        private void listView_DoubleClick(object sender, EventArgs e) {
            SetIcon();
        }

        /// <summary>
        /// Delete removes only the selected list item; its image stays in imageList, so the other
        /// items' ImageIndex values still match.
        /// </summary>
        private void listView_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                if (this.listView.SelectedItems.Count == 0) {
                    return;
                } else {
                    this.listView.SelectedItems[0].Remove();
                }
            }
        }

        private void butSysIcons_Click(object sender, EventArgs e) {
            AddIcons(FrmLauncher.SysIcons);
        }

        private void butBrowse_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = ResText.SelectImageAdd;
            // EXE and DLL files are offered as image sources beside picture formats; the last
            // filter shows every file.
            ofd.Filter = ResText.ImageFiles + " (*.PNG;*.BMP;*.JPG;*.GIF;*.ICO;*.EXE;*.DLL)|*.PNG;*.BMP;*.JPG;*.GIF;*.ICO;*.EXE;*.DLL|" + ResText.AllFiles + " (*.*)|*.*";
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.RestoreDirectory = true;
            ofd.Multiselect = true;

            if (ofd.ShowDialog() == DialogResult.OK) {
                AddIcons(ofd.FileNames);
            }
        }

        private void butRemove_Click(object sender, EventArgs e) {
            RemoveImages();
        }

        /// <summary>
        /// Disabling both buttons blocks a second click while closing; Canceled stays false, so
        /// Form_Closed saves.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e) {
            butOK.Enabled = false;
            butCancel.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// The copy taken at open goes back into the item array, and the row's icon path is reset;
        /// the main window is redrawn only when it shows this tab.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e) {
            butOK.Enabled = false;
            butCancel.Enabled = false;
            Canceled = true;

            Programa.Me.tabs[tabIndex].Icons[iconIndex] = mem_Icon;
            // SetIcon also wrote the chosen image path into the item's row.
            DBTools.GetIconRow(tabIndex, iconIndex).Icon = mem_Icon.IconPath;
            // para reverter alteraçoes na janela principal
            if (Programa.Me.tabIndex == tabIndex) {
                Programa.Me.RefreshRender(true);
            }
            this.Close();
        }

        /// <summary>
        /// Shared with listView; accepts file lists and plain text.
        /// </summary>
        private void picIcon_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat)) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// An internal drag carries its item in Programa.Me.dragIcon rather than in e.Data. Dropped
        /// on picIcon it becomes the current image, using Run when the item has no icon path;
        /// dropped on the list its sources are added as candidates. Any exception ends the drop
        /// silently.
        /// </summary>
        private void picIcon_DragDrop(object sender, DragEventArgs e) {
            try {
                if (Programa.Me.dragInterno) {
                    Programa.sIcon sicon = Programa.Me.dragIcon;
                    if (sender == picIcon) {
                        if (sicon.IconPath == "") {
                            SetIcon(sicon.Run);
                        } else {
                            SetIcon(sicon.IconPath);
                        }
                    } else {
                        AddIconToList(sicon);
                    }
                } else {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                        AddIcons((string[])e.Data.GetData(DataFormats.FileDrop));
                    } else if (e.Data.GetDataPresent(DataFormats.StringFormat)) {
                        AddIcons((string)e.Data.GetData(DataFormats.StringFormat));
                    }
                }
            } catch (Exception) {
            }
        }

        #endregion

        #region Gerenciamento de imagens

        public void AddIcons(string[] paths) {
            listView.Items.AddRange(IconTools.LoadIcons(paths, ref imageList));
        }

        public void AddIcons(string path) {
            listView.Items.AddRange(IconTools.LoadIcons(path, ref imageList));
        }

        /// <summary>
        /// The new image's index is the count before Add, so with 3 images present it lands at
        /// index 3; Tag keeps the path for SetIcon.
        /// </summary>
        public void AddIcon(string path) {
            int lastIndex = imageList.Images.Count;
            imageList.Images.Add(IconTools.LoadIcon(path));
            ListViewItem lvi = new ListViewItem();
            lvi.ImageIndex = lastIndex;
            lvi.Tag = path;
            this.listView.Items.Add(lvi);
        }

        private void AddIconToList(Programa.sIcon icon) {
            // Adiciona o icone setado
            if (icon.IconPath != "") {
                // A reference such as "C:\A.DLL,5" names a resource inside a file. The trailing
                // index after the last comma is dropped so the whole file is loaded as candidates.
                // Only the test is made in upper case, so the path still names the file where case
                // matters.
                string pathToAdd = icon.IconPath;
                if (pathToAdd.ToUpper().Contains(".EXE,") || pathToAdd.ToUpper().Contains(".DLL,") || pathToAdd.ToUpper().Contains(".ICO,") || pathToAdd.ToUpper().Contains(".ICL,")) {
                    string[] parts = pathToAdd.Split(',');
                    // All parts but the last are rejoined, so "C:\My,Dir\A.DLL,5" becomes
                    // "C:\My,Dir\A.DLL"; with two parts parts[0] is kept.
                    if (parts.Length > 2) {
                        pathToAdd = "";
                        for (int i = 0; i < parts.Length - 1; i++) {
                            pathToAdd += (i > 0 ? "," : "") + parts[i];
                        }
                    } else {
                        pathToAdd = parts[0];
                    }
                }

                AddIcons(pathToAdd);

                // The Run file is added as a further source when it exists and differs from the
                // icon file ignoring case.
                if (pathToAdd.ToUpper() != icon.Run.ToUpper()) {
                    if (File.Exists(icon.Run))
                        AddIcons(icon.Run);
                }
            } else {
                // Without an icon path, Run is the only source.
                AddIcons(icon.Run);
            }
        }

        /// <summary>
        /// Used by both click and double-click; takes the path from the first selected item's Tag
        /// and does nothing when none is selected.
        /// </summary>
        private void SetIcon() {
            if (listView.SelectedItems.Count == 0) {
                return;
            }

            SetIcon(listView.SelectedItems[0].Tag.ToString());
        }

        /// <summary>
        /// selectedIconType must change first so SetIcon(string) stores the path under the new
        /// type; the candidate list is then refilled from that type's path.
        /// </summary>
        public void SetIcon(Programa.IconTypeEnum iconType) {
            selectedIconType = iconType;
            SetIcon(ImagePaths[iconType]);
            RemoveImages();
            AddIcons(ImagePaths[iconType]);
        }

        /// <summary>
        /// Writes the loaded image and path into the live item and its dataset row at once, which
        /// is why Cancel must restore both.
        /// </summary>
        public void SetIcon(string path) {
            picIcon.Image = IconTools.LoadIcon(path);
            picIcon.Tag = path;

            Programa.Me.tabs[tabIndex].Icons[iconIndex].Icon = picIcon.Image;
            Programa.Me.tabs[tabIndex].Icons[iconIndex].IconOriginal = picIcon.Image;
            Programa.Me.tabs[tabIndex].Icons[iconIndex].IconPath = path;

            Programa.Me.RefreshSeparator(ref Programa.Me.tabs[tabIndex].Icons[iconIndex],
                Programa.Me.tabs[tabIndex].IconSize);

            Programa.Me.SetSelectedImage(ref Programa.Me.tabs[tabIndex].Icons[iconIndex]);

            // RefreshSeparator and SetSelectedImage take the item by ref, so picIcon shows the
            // Icon they left behind rather than the raw file.
            picIcon.Image = Programa.Me.tabs[tabIndex].Icons[iconIndex].Icon;

            Programa.Me.SelectTab(tabIndex);

            iconImage.SetImagePath(path);

            if (Programa.Me.tabIndex == tabIndex) {
                Programa.Me.RefreshRender(true);
            }


            // Switching to another type and back then shows this path again.
            ImagePaths[selectedIconType] = path;
            SLauncher.Classes.DBTools.GetIconRow(tabIndex, iconIndex).Icon = path;
        }

        /// <summary>
        /// Clearing both together keeps ImageIndex values of newly added items aligned, starting
        /// again from 0.
        /// </summary>
        public void RemoveImages() {
            listView.Items.Clear();
            imageList.Images.Clear();
        }

        /// <summary>
        /// Returns "" when the list is empty.
        /// </summary>
        public string GetFirstImagePath() {
            if (listView.Items.Count > 0) {
                return listView.Items[0].Tag.ToString();
            }
            return "";
        }

        #endregion
    }
}
