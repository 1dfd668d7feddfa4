/*
 * Provides a settings page for how icon descriptions look and where icons sit, one launcher tab at
 * a time. Me returns a shared instance, builds one page per launcher tab in display order, and
 * loads the chosen tab's values into a single panel that all pages share. Most handlers write each
 * change to two places: the in-memory entry in FrmLauncher.Me.tabs and the stored row from
 * DBTools.GetTabRow. They then ask the launcher to redraw. The naoGrava flag is raised around
 * every programmatic fill so that the change events it triggers are not saved. The two copy
 * buttons spread the current tab's settings to every other tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SLauncher.Classes;
using System.Drawing;
using SLauncher.DataSets;

namespace SLauncher.UserControls
{
    /// <summary>
    /// One instance serves every tab. The tabIndex field picks the slot that all handlers read and
    /// write, both in FrmLauncher.Me.tabs and in DBTools.GetTabRow.
    /// </summary>
    public class Icons : UserControl
    {
        /// <summary>
        /// Shared instance handed out by Me and reused until it is disposed.
        /// </summary>
        static Icons icons;
        /// <summary>
        /// // O "tabIndex" é o índice da tab.
        /// </summary>
        short tabIndex;

        private System.ComponentModel.IContainer components = null;
        private Panel panelContainer;
        public TabControl tabControl;
        private TabPage tabPage1;
        private GroupBox groupIconsSize;
        private Label labIconSize;
        private Label labelTxtMax;
        private Label labelTxtIconSize;
        private Label labelTxtMin;
        private TrackBar trackIconSize;
        private GroupBox groupIconsAlignment;
        private ComboBox comboIconAlign;
        private GroupBox groupIconsDescription;
        private GroupBox groupDescriptionsLocation;
        private RadioButton radioBelow;
        private RadioButton radioAbove;
        private Label labelTxtFont;
        private PictureBox picIconFontColor;
        private Label labelTxtOuterColor;
        private TextBox texIconFontSize;
        private Label labelTxtInnerColor;
        private Label labelTxtFontSize;
        private PictureBox picIconFontOuterColor;
        private Button butIconN;
        private ComboBox comboIconFont;
        private Button butIconB;
        private Button butIconI;
        private Button butReset;
        private GroupBox groupIconsPositioning;
        private Button butCopyPos;
        private Button butCopyDesc;

        /// <summary>
        /// Use Me rather than the constructor when showing the page. The constructor alone leaves
        /// tabIndex at 0, the tab control holding only the designer's placeholder page, and
        /// naoGrava true, so no edit would be saved.
        /// </summary>
        public static Icons Me()
        {
            // One shared instance, rebuilt only after it has been disposed. Every call reloads the
            // pages and shows the launcher's current tab.
            if (icons == null || icons.IsDisposed) { icons = new Icons(); }
            // tabIndex has to be set first, because LoadTabs selects the page for it and
            // RefreshTab reads that slot's settings.
            icons.tabIndex = FrmLauncher.Me.tabIndex;
            icons.LoadTabs();
            // LoadTabs clears naoGrava at its end, and RefreshTab raises and clears it again while
            // it fills the controls. After Me returns, user edits are saved.
            icons.RefreshTab();
            return icons;
        }

        /// <summary>
        /// Starts true so that events raised while the designer and constructor fill the controls
        /// do nothing. While it is true, the guarded handlers write nothing to the tab or the
        /// configuration. RefreshTab and LoadTabs set it around every programmatic fill.
        /// </summary>
        private bool naoGrava = true;
        /// <summary>
        /// naoGrava is still true when the constructor finishes, so nothing typed or chosen is
        /// saved until LoadTabs has run.
        /// </summary>
        public Icons()
        {
            this.InitializeComponent();
            // Kept true while the font list is filled and until LoadTabs ends, so no event raised
            // during setup writes to a tab.
            naoGrava = true;

            // popular os combos de tipo de fonte (usado para as icones)
            foreach (FontFamily family in FontFamily.Families)
            {
                // comboIconFont is a DropDownList, so only installed family names can be picked.
                // RefreshTab selects an entry by setting Text to the stored font's name.
                this.comboIconFont.Items.Add(family.Name);
            }
        }

        /// <summary>
        /// Raised both by the user clicking a page and by AddTabs/LoadTabs rebuilding the pages.
        /// Only the first case gets past the guard.
        /// </summary>
        private void TabChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the pages have been cleared and none is selected.
            if (naoGrava || this.tabControl.SelectedIndex < 0) { return; }

            // Maps the page position to the tab slot through tabOrder, since pages are listed in
            // display order.
            this.tabIndex = (byte)FrmLauncher.Me.tabOrder.Values[this.tabControl.SelectedIndex];
            // The panel is refilled for the new slot before the launcher switches to the same tab,
            // so both show one tab.
            this.RefreshTab();
            FrmLauncher.Me.SelectTab(this.tabIndex);
        }

        /// <summary>
        /// Raised when the user picks a font and also when butReset sets Text to "Tahoma" and that
        /// changes the selection. In that case naoGrava is false, so the reset font is saved here.
        /// </summary>
        private void comboIconFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (naoGrava) { return; }

            // Size and style come from the stored row, so only the font name changes.
            FrmLauncher.Me.tabs[tabIndex].IconFont = Tools.GetFont(comboIconFont.Text, DBTools.GetTabRow(tabIndex).IconFontSize, DBTools.GetTabRow(tabIndex).IconFontStyle);
            // The name is stored only after the font has been built for the in-memory tab.
            DBTools.GetTabRow(tabIndex).IconFontName = comboIconFont.Text;
            FrmLauncher.Me.RefreshRender(true);
        }

        /// <summary>
        /// Example: typing "1" then "2" gives "1", which is skipped, then "12", which builds and
        /// saves a size 12 font. butReset setting the text to "14" also passes through here and is
        /// saved.
        /// </summary>
        private void texIconFontSize_TextChanged(object sender, EventArgs e)
        {
            // Empty text and sizes 0 to 4 are skipped, so typing a two-digit size does not apply a
            // tiny font halfway through. With MaxLength 2 and digits-only input, the accepted
            // sizes are 5 to 99.
            if (naoGrava || this.texIconFontSize.Text.Trim() == "" || this.texIconFontSize.Text.Trim() == "0" || this.texIconFontSize.Text.Trim() == "00" || this.texIconFontSize.Text.Trim() == "1" || this.texIconFontSize.Text.Trim() == "2" || this.texIconFontSize.Text.Trim() == "3" || this.texIconFontSize.Text.Trim() == "4") { return; }

            try
            {
                // The font keeps the stored name and style and takes only the typed size.
                // Convert.ToSingle reads the digits-only text as a whole number.
                FrmLauncher.Me.tabs[tabIndex].IconFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).IconFontName, Convert.ToSingle(texIconFontSize.Text), DBTools.GetTabRow(tabIndex).IconFontStyle);
            }
            catch
            {
                // If the font cannot be built, the text goes back to the stored size. Setting
                // SelectionStart past the text puts the caret at the end. The next line then saves
                // whatever size the box holds.
                texIconFontSize.Text = DBTools.GetTabRow(tabIndex).IconFontSize.ToString();
                texIconFontSize.SelectionStart = 10;
            }
            // Saved after the in-memory font so the row and the tab agree. On the catch path this
            // saves the stored size back unchanged.
            DBTools.GetTabRow(tabIndex).IconFontSize = Convert.ToSingle(texIconFontSize.Text);
            FrmLauncher.Me.RefreshRender(true);
        }

        /// <summary>
        /// The three style buttons have no naoGrava guard and are only raised by clicks, or called
        /// directly by butReset. Each colours itself red and the other two black, matching the rule
        /// RefreshTab uses.
        /// </summary>
        private void butIconN_Click(object sender, EventArgs e)
        {
            butIconN.ForeColor = Color.Red;
            butIconB.ForeColor = Color.Black;
            butIconI.ForeColor = Color.Black;

            FrmLauncher.Me.tabs[tabIndex].IconFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).IconFontName, DBTools.GetTabRow(tabIndex).IconFontSize, "Normal");
            DBTools.GetTabRow(tabIndex).IconFontStyle = "Nomal";
        }

        private void butIconB_Click(object sender, EventArgs e)
        {
            butIconN.ForeColor = Color.Black;
            butIconB.ForeColor = Color.Red;
            butIconI.ForeColor = Color.Black;

            FrmLauncher.Me.tabs[tabIndex].IconFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).IconFontName, DBTools.GetTabRow(tabIndex).IconFontSize, "Bold");
            // The style is kept as a name in the row. butCopyDesc_Click writes the same names from
            // the font's Bold and Italic flags.
            DBTools.GetTabRow(tabIndex).IconFontStyle = "Bold";
        }

        private void butIconI_Click(object sender, EventArgs e)
        {
            butIconN.ForeColor = Color.Black;
            butIconB.ForeColor = Color.Black;
            butIconI.ForeColor = Color.Red;

            FrmLauncher.Me.tabs[tabIndex].IconFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).IconFontName, DBTools.GetTabRow(tabIndex).IconFontSize, "Italic");
            DBTools.GetTabRow(tabIndex).IconFontStyle = "Italic";
        }

        /// <summary>
        /// Raised by the user, by RefreshTab under naoGrava, and by butReset when it checks
        /// radioBelow while radioAbove was checked.
        /// </summary>
        private void radioAbove_CheckedChanged(object sender, EventArgs e)
        {
            if (naoGrava) { return; }
            // Only radioAbove has a handler. Checking radioBelow unchecks radioAbove, which raises
            // this event and stores Down.
            if (radioAbove.Checked)
            {
                FrmLauncher.Me.tabs[tabIndex].IconFontPosition = FrmLauncher.IconFontPosition.Up;
            }
            else
            {
                FrmLauncher.Me.tabs[tabIndex].IconFontPosition = FrmLauncher.IconFontPosition.Down;
            }
            // The enum value is stored as a byte in the row, and RefreshTab compares it with Up
            // when it reads it back.
            DBTools.GetTabRow(tabIndex).IconFontPosition = (byte)FrmLauncher.Me.tabs[tabIndex].IconFontPosition;
        }
        
        /// <summary>
        /// Copies font, colours and description position to every slot in FrmLauncher.Me.tabs.
        /// Alignment and size are left alone; butCopyPos_Click handles those.
        /// </summary>
        private void butCopyDesc_Click(object sender, EventArgs e)
        {
            FrmLauncher.sTab tab_aux = FrmLauncher.Me.tabs[tabIndex];
            ConfigDS.TabRow tabRow;
            // The current tab is skipped, since it is the source of the copy.
            for (short x = 0; x < FrmLauncher.Me.tabs.Length; x++)
            {
                if (x != tabIndex)
                {
                    FrmLauncher.Me.tabs[x].IconFont = tab_aux.IconFont;
                    FrmLauncher.Me.tabs[x].IconFontColor = tab_aux.IconFontColor;
                    FrmLauncher.Me.tabs[x].IconFontOuterColor = tab_aux.IconFontOuterColor;
                    FrmLauncher.Me.tabs[x].IconFontPosition = tab_aux.IconFontPosition;

                    // The row is fetched per target slot x, not for the current tabIndex.
                    tabRow = DBTools.GetTabRow(x);
                    // The stored name, size and colours come from the controls, while the
                    // in-memory values come from the current tab.
                    tabRow.IconFontName = comboIconFont.Text;
                    tabRow.IconFontSize = Convert.ToSingle(texIconFontSize.Text);
                    // The style name is taken from the font flags. When both are set, Bold wins
                    // over Italic.
                    if (tab_aux.IconFont.Bold)
                    {
                        tabRow.IconFontStyle = "Bold";
                    }
                    else if (tab_aux.IconFont.Italic)
                    {
                        tabRow.IconFontStyle = "Italic";
                    }
                    else
                    {
                        tabRow.IconFontStyle = "Nomal";
                    }
                    // Colours are stored as ARGB integers and read back as Color by the launcher.
                    tabRow.IconFontColor = picIconFontColor.BackColor.ToArgb();
                    tabRow.IconFontOuterColor = picIconFontOuterColor.BackColor.ToArgb();
                    tabRow.IconFontPosition = (byte)tab_aux.IconFontPosition;

                    // Each target tab is refreshed on its own inside the loop.
                    FrmLauncher.Me.RefreshTabFontColor(ref FrmLauncher.Me.tabs[x]);
                }
            }
        }

        /// <summary>
        /// Copies alignment and icon size to every other slot. Font and colours are left alone. In
        /// memory it copies from the current tab; in the rows the alignment comes from the combo
        /// and the size from the current tab.
        /// </summary>
        private void butCopyPos_Click(object sender, EventArgs e)
        {
            FrmLauncher.sTab tab_aux = FrmLauncher.Me.tabs[tabIndex];
            ConfigDS.TabRow tabRow;
            for (short x = 0; x < FrmLauncher.Me.tabs.Length; x++)
            {
                if (x != tabIndex)
                {
                    FrmLauncher.Me.tabs[x].IconAlign = tab_aux.IconAlign;
                    FrmLauncher.Me.tabs[x].IconSize = tab_aux.IconSize;

                    tabRow = DBTools.GetTabRow(x);
                    // The combo index is stored as a byte. With its five items that value is 0 to
                    // 4.
                    tabRow.IconAlign = (byte)comboIconAlign.SelectedIndex;
                    tabRow.IconSize = FrmLauncher.Me.tabs[tabIndex].IconSize;
                }
            }

            // Tabs are reformatted once after all sizes change, then the current tab is selected
            // again.
            FrmLauncher.Me.FormatTabs();
            FrmLauncher.Me.SelectTab(this.tabIndex);
        }

        private void butReset_Click(object sender, EventArgs e)
        {
            ConfigDS.TabRow row = DBTools.GetTabRow(tabIndex);

            // ICON DESCRIPTIONS
            comboIconFont.Text = "Tahoma";
            texIconFontSize.Text = "14";
            // Called with this handler's sender and args, so Bold is the default style and is
            // written to the tab and the row.
            butIconB_Click(sender, e);
            // Checking radioBelow unchecks radioAbove, whose handler then stores Down.
            radioBelow.Checked = true;

            // ICON POSITIONING
            comboIconAlign.SelectedIndex = (int)FrmLauncher.IconAlign.NearTab;
            // Reset uses size 32 when the slider allows it, otherwise the slider's maximum. For
            // example, with tabBaseY 28 the size becomes 28.
            if (trackIconSize.Maximum < 32)
            {
                // Example: with tabBaseY 24 the slider maximum is 24, so the reset size is 24
                // rather than 32.
                trackIconSize.Value = trackIconSize.Maximum;
            }
            else
            {
                trackIconSize.Value = 32;
            }
            // Setting Value in code does not raise Scroll, so the size is pushed to the tab and
            // the row here.
            FrmLauncher.Me.tabs[tabIndex].IconSize = trackIconSize.Value;
            row.IconSize = FrmLauncher.Me.tabs[tabIndex].IconSize;

            //// colors
            picIconFontColor.BackColor = Color.White;
            picIconFontOuterColor.BackColor = Color.Black;
            FrmLauncher.Me.tabs[tabIndex].IconFontColor = picIconFontColor.BackColor;
            FrmLauncher.Me.tabs[tabIndex].IconFontOuterColor = picIconFontOuterColor.BackColor;
            row.IconFontColor = picIconFontColor.BackColor.ToArgb();
            row.IconFontOuterColor = picIconFontOuterColor.BackColor.ToArgb();

            // The separator refresh is limited to this tab only while the tabs are reformatted,
            // then switched off with -1. trackIconSize_Scroll uses the same pairing.
            FrmLauncher.Me.RefreshSeparatorForTab = tabIndex;
            FrmLauncher.Me.RefreshTabFontColor(ref FrmLauncher.Me.tabs[tabIndex]);
            FrmLauncher.Me.FormatTabs();
            FrmLauncher.Me.SelectTab(this.tabIndex);
            FrmLauncher.Me.RefreshSeparatorForTab = -1;
        }

        /// <summary>
        /// The inner and outer colour pickers work the same way. Each updates the swatch, the
        /// in-memory tab, the launcher's rendering and the stored ARGB value, in that order.
        /// </summary>
        private void picIconFontColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDlg = new ColorDialog();
            // The dialog opens on the current colour. Nothing changes unless OK is pressed.
            colorDlg.Color = picIconFontColor.BackColor;
            colorDlg.AnyColor = true;
            colorDlg.FullOpen = true;
            if (colorDlg.ShowDialog() == DialogResult.OK)
            {
                picIconFontColor.BackColor = colorDlg.Color;
                FrmLauncher.Me.tabs[tabIndex].IconFontColor = colorDlg.Color;
                // The slot's array element is passed by ref, so the launcher works on the stored
                // entry itself.
                FrmLauncher.Me.RefreshTabFontColor(ref FrmLauncher.Me.tabs[tabIndex]);
                DBTools.GetTabRow(tabIndex).IconFontColor = colorDlg.Color.ToArgb();
            }
        }

        private void picIconFontOuterColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDlg = new ColorDialog();
            colorDlg.Color = picIconFontOuterColor.BackColor;
            colorDlg.AnyColor = true;
            colorDlg.FullOpen = true;
            if (colorDlg.ShowDialog() == DialogResult.OK)
            {
                picIconFontOuterColor.BackColor = colorDlg.Color;
                FrmLauncher.Me.tabs[tabIndex].IconFontOuterColor = colorDlg.Color;
                FrmLauncher.Me.RefreshTabFontColor(ref FrmLauncher.Me.tabs[tabIndex]);
                DBTools.GetTabRow(tabIndex).IconFontOuterColor = colorDlg.Color.ToArgb();
            }
        }

        /// <summary>
        /// Unlike the copy buttons, this recalculates icon positions and renders only the current
        /// tab.
        /// </summary>
        private void comboIconAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (naoGrava) { return; }

            // The combo index is cast straight to FrmLauncher.IconAlign, so the item order must
            // match that enum.
            FrmLauncher.Me.tabs[tabIndex].IconAlign = (FrmLauncher.IconAlign)this.comboIconAlign.SelectedIndex;
            FrmLauncher.Me.ResetIconX(tabIndex);
            FrmLauncher.Me.RenderTabs(tabIndex);
            FrmLauncher.Me.SelectTab(this.tabIndex);

            // Stored after the launcher has been updated, as the same index the combo shows.
            DBTools.GetTabRow(tabIndex).IconAlign = (byte)this.comboIconAlign.SelectedIndex;
        }
        
        /// <summary>
        /// ValueChanged fires for code as well as user changes, so the label also follows
        /// RefreshTab and butReset.
        /// </summary>
        private void trackIconSize_ValueChanged(object sender, EventArgs e)
        {
            labIconSize.Text = this.trackIconSize.Value.ToString();
        }

        /// <summary>
        /// Scroll fires only for user moves, so it needs no naoGrava guard. Each step reformats
        /// every tab.
        /// </summary>
        private void trackIconSize_Scroll(object sender, EventArgs e)
        {
            // Same separator pairing as in butReset_Click.
            FrmLauncher.Me.RefreshSeparatorForTab = tabIndex;
            FrmLauncher.Me.tabs[tabIndex].IconSize = trackIconSize.Value;
            FrmLauncher.Me.FormatTabs();
            FrmLauncher.Me.SelectTab(this.tabIndex);

            DBTools.GetTabRow(tabIndex).IconSize = FrmLauncher.Me.tabs[tabIndex].IconSize;
            
            FrmLauncher.Me.RefreshSeparatorForTab = -1;
        }

        /// <summary>
        /// Any key that is not a digit or backspace is marked handled and dropped. Delete never
        /// raises KeyPress, so it is not blocked here. Together with MaxLength 2, typed sizes are
        /// at most two digits.
        /// </summary>
        private void texNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // números, del e backspace
            e.Handled = ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back);
        }

        #region MÉTODOS

        /// <summary>
        /// Criar um tab para cada tab da coleção "Tab"
        /// </summary>
        private void LoadTabs()
        {
            // Coloca as traduções de tela
            groupDescriptionsLocation.Text = Languages.ResText.DescriptionsLocation;
            groupIconsAlignment.Text = Languages.ResText.IconsAlignment;
            groupIconsDescription.Text = Languages.ResText.IconsDescription;
            groupIconsPositioning.Text = Languages.ResText.IconsPositioning;
            groupIconsSize.Text = Languages.ResText.IconsSize;
            labelTxtFont.Text = Languages.ResText.Font;
            labelTxtInnerColor.Text = Languages.ResText.InnerColor;
            labelTxtMax.Text = Languages.ResText.Max;
            labelTxtMin.Text = Languages.ResText.Min;
            labelTxtOuterColor.Text = Languages.ResText.OuterColor;
            labelTxtFontSize.Text = Languages.ResText.Size;
            labelTxtIconSize.Text = Languages.ResText.Size;
            radioAbove.Text = Languages.ResText.ShowAboveIcons;
            radioBelow.Text = Languages.ResText.ShowBelowIcons;
            butCopyDesc.Text = Languages.ResText.CopyToAllTabs;
            butCopyPos.Text = Languages.ResText.CopyToAllTabs;
            butIconB.Text = Languages.ResText.Bold;
            butIconI.Text = Languages.ResText.Italic;
            butIconN.Text = Languages.ResText.Normal;
            butReset.Text = Languages.ResText.ResetDefaults;

            this.naoGrava = true;
            // Layout is suspended while every page is removed and added again, then resumed once.
            this.SuspendLayout();

            this.AddTabs();

            // Shows the page of the tab Me set, mapped through tabOrder as pages are in display
            // order. naoGrava keeps TabChanged out; Me then loads that tab's settings.
            this.tabControl.SelectedIndex = FrmLauncher.Me.tabOrder.IndexOfValue(this.tabIndex);

            this.ResumeLayout();

            // Me calls RefreshTab right after this, and RefreshTab raises the flag again while it
            // fills the controls.
            this.naoGrava = false;
        }
        
        /// <summary>
        /// Adicioar os TABs
        /// </summary>
        private void AddTabs()
        {
            int x, t;
            lock (this.tabControl)
            {
                // This also removes the designer's placeholder tabPage1.
                this.tabControl.TabPages.Clear();

                for (x = 0; x < FrmLauncher.Me.tabCount; x++)
                {
                    t = FrmLauncher.Me.tabOrder.Values[x];
                    int id = FrmLauncher.Me.tabs[t].Id;
                    // Each page is keyed by the tab's Id as text and titled with its description.
                    this.tabControl.TabPages.Add(id.ToString(), FrmLauncher.Me.tabs[t].Desc);
                    this.tabControl.TabPages[id.ToString()].BackColor = SystemColors.ControlLightLight;
                }
            }
        }

        /// <summary>
        /// Public, so the launcher can refill the panel for the current slot. Every assignment
        /// below runs with naoGrava true, so only the controls change.
        /// </summary>
        public void RefreshTab()
        {
            naoGrava = true;

            FrmLauncher.sTab tab = FrmLauncher.Me.tabs[tabIndex];
            // The panel belongs to the user control, not to a tab page, so one set of controls
            // serves every tab. It has to stay in front of the tab control.
            panelContainer.BringToFront();

            Font font = tab.IconFont;
            comboIconFont.Text = font.Name;
            // Size and style are shown from the live Font object, not from the stored row.
            texIconFontSize.Text = font.Size.ToString();
            // Red marks the active style button. Normal is shown when the font is neither bold nor
            // italic.
            butIconN.ForeColor = ((!font.Bold && !font.Italic) ? Color.Red : Color.Black);
            butIconB.ForeColor = ((font.Bold) ? Color.Red : Color.Black);
            butIconI.ForeColor = ((font.Italic) ? Color.Red : Color.Black);
            radioAbove.Checked = tab.IconFontPosition == FrmLauncher.IconFontPosition.Up;
            // Set explicitly because radioBelow has no handler of its own.
            radioBelow.Checked = !radioAbove.Checked;

            // This assignment and the later ones raise change events. naoGrava is true here, so
            // none of them is saved back. The trackbar's Scroll event only fires for user moves,
            // so setting Value never saves a size.
            comboIconAlign.SelectedIndex = (int)tab.IconAlign;
            // The icon size limit follows the launcher's tabBaseY. The stored size is clamped
            // because a TrackBar throws when Value is above Maximum.
            trackIconSize.Maximum = FrmLauncher.Me.tabBaseY;
            
            // Clamping keeps Value within Maximum. Example: a stored size 40 with tabBaseY 30
            // shows 30. Only the control is clamped; the tab keeps 40 until the user moves the
            // slider.
            if (tab.IconSize > trackIconSize.Maximum) { trackIconSize.Value = trackIconSize.Maximum; }
            else { trackIconSize.Value = tab.IconSize; }
            
            picIconFontColor.BackColor = tab.IconFontColor;
            picIconFontOuterColor.BackColor = tab.IconFontOuterColor;

            naoGrava = false;
        }
        #endregion

        /// <summary>
        /// components is disposed only when disposing is true and it has been created. Child
        /// controls go with base.Dispose. Me creates a new instance after disposal.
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
        /// Builds the controls and wires every handler. panelContainer is added to the user
        /// control, not to a page, and placed inside the tab control's area so it appears as each
        /// page's content. The slider's 10 to 60 range and the swatch colours are defaults that
        /// RefreshTab replaces. The alignment items' order must stay in step with
        /// FrmLauncher.IconAlign, because handlers cast the index directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContainer = new Panel();
            this.butReset = new Button();
            this.groupIconsPositioning = new GroupBox();
            this.butCopyPos = new Button();
            this.groupIconsSize = new GroupBox();
            this.labelTxtMin = new Label();
            this.labIconSize = new Label();
            this.labelTxtMax = new Label();
            this.trackIconSize = new TrackBar();
            this.labelTxtIconSize = new Label();
            this.groupIconsAlignment = new GroupBox();
            this.comboIconAlign = new ComboBox();
            this.groupIconsDescription = new GroupBox();
            this.butCopyDesc = new Button();
            this.groupDescriptionsLocation = new GroupBox();
            this.radioBelow = new RadioButton();
            this.radioAbove = new RadioButton();
            this.picIconFontColor = new PictureBox();
            this.texIconFontSize = new TextBox();
            this.picIconFontOuterColor = new PictureBox();
            this.butIconN = new Button();
            this.comboIconFont = new ComboBox();
            this.butIconB = new Button();
            this.butIconI = new Button();
            this.labelTxtFont = new Label();
            this.labelTxtOuterColor = new Label();
            this.labelTxtInnerColor = new Label();
            this.labelTxtFontSize = new Label();
            this.tabControl = new TabControl();
            this.tabPage1 = new TabPage();
            this.panelContainer.SuspendLayout();
            this.groupIconsPositioning.SuspendLayout();
            this.groupIconsSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackIconSize)).BeginInit();
            this.groupIconsAlignment.SuspendLayout();
            this.groupIconsDescription.SuspendLayout();
            this.groupDescriptionsLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIconFontColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIconFontOuterColor)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = SystemColors.ControlLightLight;
            this.panelContainer.Controls.Add(this.butReset);
            this.panelContainer.Controls.Add(this.groupIconsPositioning);
            this.panelContainer.Controls.Add(this.groupIconsDescription);
            this.panelContainer.Location = new Point(10, 27);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new Size(564, 308);
            this.panelContainer.TabIndex = 10;
            // 
            // butReset
            // 
            this.butReset.Location = new Point(228, 263);
            this.butReset.Name = "butReset";
            this.butReset.Size = new Size(125, 23);
            this.butReset.TabIndex = 14;
            this.butReset.Text = "&Reset Defaults";
            this.butReset.UseVisualStyleBackColor = true;
            this.butReset.Click += new EventHandler(this.butReset_Click);
            // 
            // groupIconsPositioning
            // 
            this.groupIconsPositioning.Controls.Add(this.butCopyPos);
            this.groupIconsPositioning.Controls.Add(this.groupIconsSize);
            this.groupIconsPositioning.Controls.Add(this.groupIconsAlignment);
            this.groupIconsPositioning.Location = new Point(3, 142);
            this.groupIconsPositioning.Name = "groupIconsPositioning";
            this.groupIconsPositioning.Size = new Size(556, 103);
            this.groupIconsPositioning.TabIndex = 10;
            this.groupIconsPositioning.TabStop = false;
            this.groupIconsPositioning.Text = "Icons Positioning";
            // 
            // butCopyPos
            // 
            this.butCopyPos.Location = new Point(420, 24);
            this.butCopyPos.Name = "butCopyPos";
            this.butCopyPos.Size = new Size(125, 23);
            this.butCopyPos.TabIndex = 14;
            this.butCopyPos.Text = "&Copy to all tabs";
            this.butCopyPos.UseVisualStyleBackColor = true;
            this.butCopyPos.Click += new EventHandler(this.butCopyPos_Click);
            // 
            // groupIconsSize
            // 
            this.groupIconsSize.Controls.Add(this.labelTxtMin);
            this.groupIconsSize.Controls.Add(this.labIconSize);
            this.groupIconsSize.Controls.Add(this.labelTxtMax);
            this.groupIconsSize.Controls.Add(this.trackIconSize);
            this.groupIconsSize.Controls.Add(this.labelTxtIconSize);
            this.groupIconsSize.Location = new Point(156, 19);
            this.groupIconsSize.Name = "groupIconsSize";
            this.groupIconsSize.Size = new Size(249, 74);
            this.groupIconsSize.TabIndex = 11;
            this.groupIconsSize.TabStop = false;
            this.groupIconsSize.Text = "Icons Size";
            // 
            // labelTxtMin
            // 
            this.labelTxtMin.ForeColor = SystemColors.GrayText;
            this.labelTxtMin.Location = new Point(48, 46);
            this.labelTxtMin.Name = "labelTxtMin";
            this.labelTxtMin.Size = new Size(41, 13);
            this.labelTxtMin.TabIndex = 5;
            this.labelTxtMin.Text = "min";
            this.labelTxtMin.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labIconSize
            // 
            this.labIconSize.AutoSize = true;
            this.labIconSize.ForeColor = SystemColors.GrayText;
            this.labIconSize.Location = new Point(209, 32);
            this.labIconSize.Name = "labIconSize";
            this.labIconSize.Size = new Size(19, 13);
            this.labIconSize.TabIndex = 6;
            this.labIconSize.Text = "10";
            // 
            // labelTxtMax
            // 
            this.labelTxtMax.AutoSize = true;
            this.labelTxtMax.ForeColor = SystemColors.GrayText;
            this.labelTxtMax.Location = new Point(206, 46);
            this.labelTxtMax.Name = "labelTxtMax";
            this.labelTxtMax.Size = new Size(27, 13);
            this.labelTxtMax.TabIndex = 7;
            this.labelTxtMax.Text = "max";
            // 
            // trackIconSize
            // 
            this.trackIconSize.Location = new Point(80, 28);
            this.trackIconSize.Maximum = 60;
            this.trackIconSize.Minimum = 10;
            this.trackIconSize.Name = "trackIconSize";
            this.trackIconSize.Size = new Size(135, 45);
            this.trackIconSize.TabIndex = 8;
            this.trackIconSize.TickFrequency = 5;
            this.trackIconSize.Value = 10;
            this.trackIconSize.ValueChanged += new EventHandler(this.trackIconSize_ValueChanged);
            this.trackIconSize.Scroll += new EventHandler(this.trackIconSize_Scroll);
            // 
            // labelTxtIconSize
            // 
            this.labelTxtIconSize.AutoSize = true;
            this.labelTxtIconSize.Location = new Point(16, 33);
            this.labelTxtIconSize.Name = "labelTxtIconSize";
            this.labelTxtIconSize.Size = new Size(26, 13);
            this.labelTxtIconSize.TabIndex = 4;
            this.labelTxtIconSize.Text = "Size";
            // 
            // groupIconsAlignment
            // 
            this.groupIconsAlignment.Controls.Add(this.comboIconAlign);
            this.groupIconsAlignment.Location = new Point(9, 19);
            this.groupIconsAlignment.Name = "groupIconsAlignment";
            this.groupIconsAlignment.Size = new Size(141, 74);
            this.groupIconsAlignment.TabIndex = 12;
            this.groupIconsAlignment.TabStop = false;
            this.groupIconsAlignment.Text = "Icons Alignment";
            // 
            // comboIconAlign
            // 
            this.comboIconAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboIconAlign.FormattingEnabled = true;
            this.comboIconAlign.Items.AddRange(new object[] {
            "Left",
            "Center",
            "Right",
            "Near Tab",
            "Spread"});
            this.comboIconAlign.Location = new Point(9, 30);
            this.comboIconAlign.Name = "comboIconAlign";
            this.comboIconAlign.Size = new Size(122, 21);
            this.comboIconAlign.TabIndex = 2;
            this.comboIconAlign.SelectedIndexChanged += new EventHandler(this.comboIconAlign_SelectedIndexChanged);
            // 
            // groupIconsDescription
            // 
            this.groupIconsDescription.Controls.Add(this.butCopyDesc);
            this.groupIconsDescription.Controls.Add(this.groupDescriptionsLocation);
            this.groupIconsDescription.Controls.Add(this.picIconFontColor);
            this.groupIconsDescription.Controls.Add(this.texIconFontSize);
            this.groupIconsDescription.Controls.Add(this.picIconFontOuterColor);
            this.groupIconsDescription.Controls.Add(this.butIconN);
            this.groupIconsDescription.Controls.Add(this.comboIconFont);
            this.groupIconsDescription.Controls.Add(this.butIconB);
            this.groupIconsDescription.Controls.Add(this.butIconI);
            this.groupIconsDescription.Controls.Add(this.labelTxtFont);
            this.groupIconsDescription.Controls.Add(this.labelTxtOuterColor);
            this.groupIconsDescription.Controls.Add(this.labelTxtInnerColor);
            this.groupIconsDescription.Controls.Add(this.labelTxtFontSize);
            this.groupIconsDescription.Location = new Point(3, 3);
            this.groupIconsDescription.Name = "groupIconsDescription";
            this.groupIconsDescription.Size = new Size(556, 133);
            this.groupIconsDescription.TabIndex = 10;
            this.groupIconsDescription.TabStop = false;
            this.groupIconsDescription.Text = "Icons Description";
            // 
            // butCopyDesc
            // 
            this.butCopyDesc.Location = new Point(420, 25);
            this.butCopyDesc.Name = "butCopyDesc";
            this.butCopyDesc.Size = new Size(125, 23);
            this.butCopyDesc.TabIndex = 14;
            this.butCopyDesc.Text = "&Copy to all tabs";
            this.butCopyDesc.UseVisualStyleBackColor = true;
            this.butCopyDesc.Click += new EventHandler(this.butCopyDesc_Click);
            // 
            // groupDescriptionsLocation
            // 
            this.groupDescriptionsLocation.Controls.Add(this.radioBelow);
            this.groupDescriptionsLocation.Controls.Add(this.radioAbove);
            this.groupDescriptionsLocation.Location = new Point(236, 20);
            this.groupDescriptionsLocation.Name = "groupDescriptionsLocation";
            this.groupDescriptionsLocation.Size = new Size(169, 71);
            this.groupDescriptionsLocation.TabIndex = 9;
            this.groupDescriptionsLocation.TabStop = false;
            this.groupDescriptionsLocation.Text = "Descriptions Location";
            // 
            // radioBelow
            // 
            this.radioBelow.Location = new Point(9, 45);
            this.radioBelow.Name = "radioBelow";
            this.radioBelow.Size = new Size(157, 17);
            this.radioBelow.TabIndex = 3;
            this.radioBelow.TabStop = true;
            this.radioBelow.Text = "Show Below Icons";
            this.radioBelow.UseVisualStyleBackColor = true;
            // 
            // radioAbove
            // 
            this.radioAbove.Location = new Point(9, 20);
            this.radioAbove.Name = "radioAbove";
            this.radioAbove.Size = new Size(157, 17);
            this.radioAbove.TabIndex = 3;
            this.radioAbove.TabStop = true;
            this.radioAbove.Text = "Show Above Icons";
            this.radioAbove.UseVisualStyleBackColor = true;
            this.radioAbove.CheckedChanged += new EventHandler(this.radioAbove_CheckedChanged);
            // 
            // picIconFontColor
            // 
            this.picIconFontColor.BackColor = Color.White;
            this.picIconFontColor.BorderStyle = BorderStyle.Fixed3D;
            this.picIconFontColor.ErrorImage = null;
            this.picIconFontColor.InitialImage = null;
            this.picIconFontColor.Location = new Point(78, 102);
            this.picIconFontColor.Name = "picIconFontColor";
            this.picIconFontColor.Size = new Size(40, 21);
            this.picIconFontColor.TabIndex = 0;
            this.picIconFontColor.TabStop = false;
            this.picIconFontColor.Click += new EventHandler(this.picIconFontColor_Click);
            // 
            // texIconFontSize
            // 
            this.texIconFontSize.Location = new Point(78, 63);
            this.texIconFontSize.MaxLength = 2;
            this.texIconFontSize.Name = "texIconFontSize";
            this.texIconFontSize.Size = new Size(40, 21);
            this.texIconFontSize.TabIndex = 1;
            this.texIconFontSize.KeyPress += new KeyPressEventHandler(this.texNum_KeyPress);
            this.texIconFontSize.TextChanged += new EventHandler(this.texIconFontSize_TextChanged);
            // 
            // picIconFontOuterColor
            // 
            this.picIconFontOuterColor.BackColor = Color.Black;
            this.picIconFontOuterColor.BorderStyle = BorderStyle.Fixed3D;
            this.picIconFontOuterColor.ErrorImage = null;
            this.picIconFontOuterColor.InitialImage = null;
            this.picIconFontOuterColor.Location = new Point(236, 102);
            this.picIconFontOuterColor.Name = "picIconFontOuterColor";
            this.picIconFontOuterColor.Size = new Size(40, 21);
            this.picIconFontOuterColor.TabIndex = 0;
            this.picIconFontOuterColor.TabStop = false;
            this.picIconFontOuterColor.Click += new EventHandler(this.picIconFontOuterColor_Click);
            // 
            // butIconN
            // 
            this.butIconN.BackColor = SystemColors.ControlLightLight;
            this.butIconN.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.butIconN.ForeColor = Color.Red;
            this.butIconN.Location = new Point(125, 63);
            this.butIconN.Name = "butIconN";
            this.butIconN.Size = new Size(30, 21);
            this.butIconN.TabIndex = 7;
            this.butIconN.Text = "N";
            this.butIconN.UseVisualStyleBackColor = true;
            this.butIconN.Click += new EventHandler(this.butIconN_Click);
            // 
            // comboIconFont
            // 
            this.comboIconFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboIconFont.FormattingEnabled = true;
            this.comboIconFont.Location = new Point(78, 25);
            this.comboIconFont.Name = "comboIconFont";
            this.comboIconFont.Size = new Size(140, 21);
            this.comboIconFont.TabIndex = 2;
            this.comboIconFont.SelectedIndexChanged += new EventHandler(this.comboIconFont_SelectedIndexChanged);
            // 
            // butIconB
            // 
            this.butIconB.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.butIconB.Location = new Point(157, 63);
            this.butIconB.Name = "butIconB";
            this.butIconB.Size = new Size(30, 21);
            this.butIconB.TabIndex = 7;
            this.butIconB.Text = "B";
            this.butIconB.UseVisualStyleBackColor = true;
            this.butIconB.Click += new EventHandler(this.butIconB_Click);
            // 
            // butIconI
            // 
            this.butIconI.Font = new Font("Tahoma", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.butIconI.Location = new Point(189, 63);
            this.butIconI.Name = "butIconI";
            this.butIconI.Size = new Size(30, 21);
            this.butIconI.TabIndex = 7;
            this.butIconI.Text = "I";
            this.butIconI.UseVisualStyleBackColor = true;
            this.butIconI.Click += new EventHandler(this.butIconI_Click);
            // 
            // labelTxtFont
            // 
            this.labelTxtFont.AutoSize = true;
            this.labelTxtFont.Location = new Point(6, 28);
            this.labelTxtFont.Name = "labelTxtFont";
            this.labelTxtFont.Size = new Size(29, 13);
            this.labelTxtFont.TabIndex = 0;
            this.labelTxtFont.Text = "Font";
            // 
            // labelTxtOuterColor
            // 
            this.labelTxtOuterColor.ForeColor = SystemColors.ControlText;
            this.labelTxtOuterColor.Location = new Point(156, 95);
            this.labelTxtOuterColor.Name = "labelTxtOuterColor";
            this.labelTxtOuterColor.Size = new Size(75, 32);
            this.labelTxtOuterColor.TabIndex = 1;
            this.labelTxtOuterColor.Text = "Outer Color";
            this.labelTxtOuterColor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelTxtInnerColor
            // 
            this.labelTxtInnerColor.ForeColor = SystemColors.ControlText;
            this.labelTxtInnerColor.Location = new Point(6, 95);
            this.labelTxtInnerColor.Name = "labelTxtInnerColor";
            this.labelTxtInnerColor.Size = new Size(67, 32);
            this.labelTxtInnerColor.TabIndex = 1;
            this.labelTxtInnerColor.Text = "Inner Color";
            this.labelTxtInnerColor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelTxtFontSize
            // 
            this.labelTxtFontSize.AutoSize = true;
            this.labelTxtFontSize.Location = new Point(6, 67);
            this.labelTxtFontSize.Name = "labelTxtFontSize";
            this.labelTxtFontSize.Size = new Size(26, 13);
            this.labelTxtFontSize.TabIndex = 0;
            this.labelTxtFontSize.Text = "Size";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Location = new Point(4, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(577, 338);
            this.tabControl.TabIndex = 9;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.TabChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.ControlLightLight;
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(569, 312);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // Icons
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.tabControl);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Icons";
            this.Size = new Size(582, 480);
            this.panelContainer.ResumeLayout(false);
            this.groupIconsPositioning.ResumeLayout(false);
            this.groupIconsSize.ResumeLayout(false);
            this.groupIconsSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackIconSize)).EndInit();
            this.groupIconsAlignment.ResumeLayout(false);
            this.groupIconsDescription.ResumeLayout(false);
            this.groupIconsDescription.PerformLayout();
            this.groupDescriptionsLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIconFontColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIconFontOuterColor)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
