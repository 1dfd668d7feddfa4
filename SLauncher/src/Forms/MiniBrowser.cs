/*
 * Shows a borderless 300 by 300 popup that browses a folder, with a tree of subfolders on the left
 * and, for the selected folder, a list of its files with small icons on the right. Selecting a
 * tree node fills the list. A left click or Enter on a file passes it to the launcher's background
 * worker, and a right click opens a menu of run entries from RegEdit followed by an entry that
 * shows the file in Explorer. ShowMe sets the launcher's stayOpen flag. Closing the popup, on
 * Escape or when it loses focus, clears that flag and asks the launcher to hide after a delay.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using SLauncher.Classes;
using SLauncher.Languages;

namespace SLauncher.Forms
{
    public partial class MiniBrowser : Form
    {
        /// <summary>
        /// The tree is built here, before ShowMe calls Show, so scanning a large folder delays the
        /// popup's appearance.
        /// </summary>
        public MiniBrowser(String path)
        {
            InitializeComponent();

            RefreshTree(path);
        }

        public static void ShowMe(String path, int x, int y)
        {
            // stayOpen is raised before the popup takes focus, and FolderBrowse_FormClosed lowers
            // it again.
            FrmLauncher.Me.stayOpen = true;
            FrmLauncher.Me.ShowForm();
            // Each call creates a new form and overwrites the static Me reference.
            Me = new MiniBrowser(path);
            Me.SetBounds(x, y, 300, 300);
            Application.DoEvents();
            Me.Show();
            Me.TopMost = true;
        }

        public static MiniBrowser Me;

        /// <summary>
        /// Where the last mouse button went down in list coordinates; ShowMenu opens the context
        /// menu at this point.
        /// </summary>
        Point mousePos = new Point(0, 0);

        protected override CreateParams CreateParams
        {
            get
            {
                // The tool-window extended style keeps the popup off the taskbar and out of the
                // Alt+Tab list.
                const Int32 WS_EX_TOOLWINDOW = 0x00000080;

                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_TOOLWINDOW;
                return cp;
            }
        }

        private void RefreshTree(String path)
        {
            treeView.BeginUpdate();

            treeView.Nodes.Clear();
            TreeNode node = new TreeNode();
            // For a drive root such as "C:\", GetFileName returns an empty string, so the line
            // after the Add falls back to the full path as the node text.
            node.Text = Path.GetFileName(path);
            node.Tag = path;
            // rootLevel true loads two levels, the children and their children, so each
            // first-level node shows an expand marker when it has subfolders.
            AddNodes(path, node.Nodes, true);
            treeView.Nodes.Add(node);
            if (treeView.Nodes[0].Text == "") treeView.Nodes[0].Text = treeView.Nodes[0].Tag.ToString();

            treeView.EndUpdate();
        }

        private void AddNodes(String path, TreeNodeCollection nodes, bool rootLevel)
        {
            // Children of path go into nodes, tagged with their full path. When rootLevel is true,
            // each child is filled one level further; deeper levels are loaded in
            // treeView_BeforeExpand. Exceptions other than access denial propagate to the caller.
            TreeNode node;
            // A folder the user may not list gets no children.
            String[] dirs;
            try { dirs = Directory.GetDirectories(path); }
            catch (UnauthorizedAccessException) { return; }
            foreach (String dir in dirs)
            {
                node = new TreeNode();
                node.Text = Path.GetFileName(dir);
                node.Tag = dir;
                if (rootLevel) AddNodes(dir, node.Nodes, false);
                nodes.Add(node);
            }
        }


        private void RefreshList(String path)
        {
            listView.BeginUpdate();
            listView.Clear();
            Icon icon;
            String ext;
            ListViewItem item;
            // A folder the user may not read lists no files.
            String[] files;
            try { files = Directory.GetFiles(path); }
            catch (UnauthorizedAccessException) { files = new String[0]; }
            foreach (String file in files)
            {
                // Any failure for one file skips only that file.
                try
                {
                    icon = null;
                    // Image keys are the upper-case extension, so "a.txt" and "b.TXT" share ".TXT"
                    // and its icon is fetched once. Executables instead use their file name as the
                    // key, because each can carry its own icon.
                    ext = Path.GetExtension(file).ToUpper();
                    if (ext == ".EXE")
                    {
                        ext = Path.GetFileName(file);
                        icon = IconTools.IconFromFile(file, IconSize.Small, 0);
                    }
                    else if (!imageList.Images.ContainsKey(ext))
                    {
                        icon = IconTools.IconFromExtension(ext, IconSize.Small);
                    }
                    // A loaded icon is stored under the key; a null icon leads to the first icon
                    // of FrmLauncher.SysIcons being stored under it instead.
                    if (icon != null)
                    {
                        imageList.Images.Add(ext, icon);
                    }
                    else
                    {
                        imageList.Images.Add(ext, IconTools.IconFromFile(FrmLauncher.SysIcons, IconSize.Small, 0));
                    }

                    item = new ListViewItem(Path.GetFileName(file));
                    item.Tag = file;
                    item.ImageKey = ext;
                    listView.Items.Add(item);
                }
                catch { }
            }
            listView.EndUpdate();
        }

        private void FolderBrowse_Deactivate(object sender, EventArgs e)
        {
            // Clicking anywhere outside the popup dismisses it.
            Close();
        }

        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            treeView.BeginUpdate();
            // Fills the grandchildren of the expanding node so its children get expand markers. A
            // child that already has nodes is skipped, so expanding twice adds no duplicates.
            foreach (TreeNode node in e.Node.Nodes) if (node.Nodes.Count == 0) AddNodes(node.Tag.ToString(), node.Nodes, false);
            treeView.EndUpdate();
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshList(e.Node.Tag.ToString());
        }

        /// <summary>
        /// Click carries no button information, so MouseDown records the button and position for
        /// listView_Click and ShowMenu.
        /// </summary>
        Boolean leftClick; //true=leftClick, false=rightClick
        private void listView_MouseDown(object sender, MouseEventArgs e)
        {
            leftClick = (e.Button == MouseButtons.Left);
            mousePos = e.Location;
        }

        private void listView_Click(object sender, EventArgs e)
        {
            // Any button other than the left one opens the context menu.
            if (leftClick) Run();
            else ShowMenu();
        }

        private void listView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) Run();
        }

        private void FolderBrowse_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form even while the tree or list has focus.
            if (e.KeyChar == (char)Keys.Escape) Close();
        }

        private void FolderBrowse_FormClosed(object sender, FormClosedEventArgs e)
        {
            FrmLauncher.Me.stayOpen = false;
            FrmLauncher.Me.HideFormWithDelay();
        }

        private void ShowMenu()
        {
            ContextMenu menu = new ContextMenu();
            // Each entry keeps its command line in Tag; MenuClick passes that string to Run.
            menu.MenuItems.Clear();

            String file = listView.SelectedItems[0].Tag.ToString();

            //Run With:
            foreach (RegEdit.sRunMenu run in RegEdit.GetRunMenus(file)) AddMenuItem(ref menu, run.Description, run.Run);
            // The separator is added only when at least one run entry came back.
            if (menu.MenuItems.Count > 0) menu.MenuItems.Add("-");

            // For "C:\Tools\a.exe" this gives "EXPLORER.EXE /N,C:\Tools,/select,C:\Tools\a.exe",
            // which opens a new Explorer window with the file selected.
            AddMenuItem(ref menu, ResText.FindTarget, "EXPLORER.EXE /N," + Path.GetDirectoryName(file) + ",/select," + file);

            menu.Show(listView, mousePos);
        }

        private void AddMenuItem(ref ContextMenu menu, String description, String run)
        {
            MenuItem mi = new MenuItem(description, MenuClick);
            mi.Tag = run;
            menu.MenuItems.Add(mi);
        }

        private void MenuClick(Object sender, EventArgs e)
        {
            Run(((MenuItem)sender).Tag.ToString());
        }

        private void Run()
        {
            if (listView.SelectedItems.Count == 0) return;
            Run(listView.SelectedItems[0].Tag.ToString());
        }
        private void Run(String run)
        {
            if (listView.SelectedItems.Count == 0) return;
            GetFile(run);
            FrmLauncher.WorkerArgument args;
            args = new FrmLauncher.WorkerArgument();
            args.Run = run;
            args.Arguments = "";
            args.StartIn = "";
            args.Desc = Path.GetFileName(listView.SelectedItems[0].Tag.ToString());
            args.UseCmd = true;
            args.TabType = FrmLauncher.TabTypeEnum.Normal;
            // RunWorkerAsync throws while the worker is busy, so this waits in 100 ms steps and
            // pumps messages meanwhile to keep the UI responsive.
            while (FrmLauncher.Me.worker.IsBusy)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            FrmLauncher.Me.worker.RunWorkerAsync(args);
        }

        private String GetFile(String run)
        {
            StringBuilder sb = new StringBuilder("");

            for (Int32 i = 0; i < run.Length; i++)
            {
                sb.Append(run[i]);
                try
                {
                    if (File.Exists(sb.ToString())) return sb.ToString();
                }
                catch { }
            }
            return "";
        }

    }
}
