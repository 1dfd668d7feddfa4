/*
 * Runs a borderless, layered tool window as wide as all screens together and draws in it a tabbed
 * launcher bar that slides and fades between a closed and an open position. LoadConfig turns the
 * ConfigDS rows into the tabs array of sTab and sIcon values. FormatTabs lays them out and
 * prerenders each tab's background with RenderTabs, RefreshRender paints the shown tab and its
 * items into bitmapRender, and RefreshForm shifts that by animY into bitmapForm and hands it to
 * UpdateLayeredWindow through SetBitmap. TimerAnime steps the slide, fade and item bounces through
 * swappable delegates and counts down the auto open, hide and tab-change delays, while
 * timerSchedule refits the window to the screens every second. Mouse, keyboard and drag handlers
 * edit tabs in place and save through SaveTabIcons and DBTools.SaveDS; menu handlers act on
 * clickTabId and clickIconId, set by the last mouse down or key press, and programs start one at a
 * time on the BackgroundWorker.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using SLauncher.DataSets;
using SLauncher.Classes;
using System.Resources;
using SLauncher.Languages;

namespace SLauncher
{
    public class FrmLauncher : Form
    {
        /// <summary>
        /// Set to 25 ms by InitializeComponent and then to 1000 / RefreshRate by LoadConfig, which
        /// is 30 ms for the default rate of 33. Handlers enable it whenever an animation or a
        /// countdown starts, and its tick disables it again once nothing is moving or counting.
        /// </summary>
        public System.Windows.Forms.Timer TimerAnime;

        #region Variables

        /// <summary>
        /// Paths are built by plain concatenation, so each folder value ends in a backslash and
        /// callers append file names directly. ConfigPath holds Config.xml and the Config.bak
        /// snapshot, and ConfigPathFullExe is the alternative beside the executable. AllUsersPath
        /// is the parent of the common application data folder; LoadConfig and CheckStartup append
        /// the names of per-user link folders to it to find their all-users counterparts.
        /// </summary>
        public static String 
            versionDesc = "V" + Application.ProductVersion,
            SysIcons = 
                Environment.GetEnvironmentVariable("SystemRoot") +
                "\\SYSTEM32\\SHELL32.DLL",
            ConfigPath =
                Environment.GetFolderPath(
                    Environment.SpecialFolder.LocalApplicationData)
                + "\\sTabLauncher\\",
            ConfigPathFull =
                ConfigPath + "Config.xml",
            ConfigPathFullExe =
                Application.StartupPath + "\\Config.xml",
            PluginsPath =
                Application.StartupPath + "\\Plugins\\",
            AllUsersPath =
                Directory.GetParent(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)).FullName + "\\";

        /// <summary>
        /// Window handle captured in the constructor.
        /// </summary>
        public static IntPtr
            FormHandle;

        /// <summary>
        /// The running launcher, set in the constructor; ReloadAll moves the window through it.
        /// </summary>
        public static FrmLauncher
            Me;

		public System.Windows.Forms.Timer
            timerSchedule;

        #region Configuration public vars

        /// <summary>
        /// Constant opacity range, 0 to 255, given to UpdateLayeredWindow as SourceConstantAlpha.
        /// The closed bar rests at MinAlpha and the open one at MaxAlpha, and the alpha animations
        /// move opacity between the two.
        /// </summary>
        public int
            MinAlpha = 80,
            MaxAlpha = 255;
        /// <summary>
        /// showIconDesc also switches hover tracking and description drawing on or off.
        /// hideCompletely makes CheckHideCompletely slide the bar out by the whole tab height,
        /// which leaves only the thin line drawn by RefreshHideCompletely. configOnExe picks the
        /// config file beside the executable in ReloadAll. onTopFullscreen keeps the bar top-most
        /// over a full-screen application in TimerSchedule_Tick.
        /// </summary>
        public bool
            showIconDesc = true,
            hideCompletely,
            configOnExe,
            alwaysOnTop = true,
            onTopFullscreen = true;
        /// <summary>
        /// hideSize is how far, in pixels, the closed bar is pushed past its docked edge: animY
        /// rests at -hideSize docked Up and at +hideSize docked Down. showSize is animY when open,
        /// and ResetFormPosition makes it negative for Up and positive for Down. mouseDragDistance
        /// is how far the pointer must travel with the left button held before FrmMouseMove starts
        /// a drag.
        /// </summary>
        public int
            hideSize = 65,
            showSize,
            mouseDragDistance = 20;
        /// <summary>
        /// AllowCopy makes item drags carry a shortcut file, so items can be dropped outside the
        /// bar. openUnderTabs narrows the closed-bar line to the bar's own width. When
        /// playAnimations is false, ShowForm and HideForm jump straight to the end state.
        /// </summary>
        public bool
            AllowCopy,
            openUnderTabs,
            playAnimations = true;

        public DockEnum
            dock = DockEnum.Up;

        #region Auto settings

        /// <summary>
        /// autoOpen opens on mouse enter, autoHide closes on leave or deactivation, autoTabChange
        /// switches tabs on hover, and autoTabChangeOpen opens on the tab under the pointer.
        /// </summary>
        public bool
            autoOpen,
            autoHide,
            autoTabChange,
            autoTabChangeOpen;
        /// <summary>
        /// Delays in TimerAnime ticks, where 0 means act at once. The default AutoOpenDelay of 6 at
        /// a 30 ms interval waits about 180 ms.
        /// </summary>
        public short
            autoOpenDelay = 0,
            autoHideDelay = 0,
            autoTabChangeDelay = 0;
        /// <summary>
        /// Running countdowns, each decremented once per tick in TimerAnime_Tick. The action fires
        /// when a countdown reaches 0, and a value of 0 means idle. autoTabChangeTo is the tab that
        /// the pending change will select.
        /// </summary>
        private short
            autoOpenDelayIndex = 0,
            autoHideDelayIndex = 0,
            autoTabChangeDelayIndex = 0,
            autoTabChangeTo = 0;

        #endregion

        #region Animation settings

        /// <summary>
        /// Read from the config; AnimFormPrepare and AnimeFormStart choose the formula delegates
        /// from it.
        /// </summary>
        public AnimFormStyleEnum
            animFormStyle;
        public AnimIconStyleEnum
            animIconStyle;

        /// <summary>
        /// Step counters fed to the formula delegates. Each opening tick adds 1 and each closing
        /// tick subtracts 1, so a reversal mid-way retraces the same curve from where it stopped.
        /// </summary>
        public float
            animFormPos,
            animAlphaPos,
            animIconPos;
        /// <summary>
        /// Signed distances set by AnimFormPrepare from hideSize and from the alpha range. The sign
        /// follows the dock, so the same formulas move the bar up or down.
        /// </summary>
        private double
            animAlphaAmplitude,
            animFormAmplitude;
        /// <summary>
        /// Each formula multiplies the step counter by its speed, so doubling a speed halves the
        /// number of ticks the animation takes.
        /// </summary>
        public double
            animFormSpeed = 0.1,
            animAlphaSpeed = 0.2,
            animIconSpeed = 0.2;

        #endregion

        #endregion

        #region Menus

        /// <summary>
        /// Kept as fields so their Checked state lasts between menu shows. FrmMouseMove reads the
        /// three lock items to decide whether a drag may start, and ShowIconMenu sets the playlist
        /// and folder items from the clicked item before adding them.
        /// </summary>
        public MenuItem
            menuIconFolderBrowse,
            menuIconRandom,
            menuIconRepeat,
            menuIconCrossfade,
            menuLockIcons,
            menuLockIconsTab,
            menuLockIconsSpecial,
            menuLockForm,
            menuLockTabs;

        /// <summary>
        /// MakeMenus fills menuTab and menuLauncher; ShowIconMenu rebuilds menuIcon for each item.
        /// </summary>
        private ContextMenu
            menuTab = new ContextMenu(),
            menuIcon = new ContextMenu(),
            menuLauncher = new ContextMenu();
        #endregion

        /// <summary>
        /// Indexed by tab Id, which LoadConfig and FormatTabs keep equal to the array index. The
        /// left-to-right order on screen comes from tabOrder instead.
        /// </summary>
        public sTab[]
            tabs;
        /// <summary>
        /// tabIndex is the tab shown. mouseMoveTabId is the tab last found under the pointer, and
        /// ShowForm opens on it when autoTabChangeOpen is set. clickTabId is the tab of the last
        /// mouse down, and the menu handlers act on it.
        /// </summary>
        public short
            tabIndex = 0,
            mouseMoveTabId = 0,
            clickTabId = 0;
        /// <summary>
        /// Item index within clickTabId, set by a mouse down or by the keyboard; ExecuteApp and the
        /// item menu handlers read it.
        /// </summary>
        public int
            clickIconId = 0;

        /// <summary>
        /// Alignment presets set in FrmLauncher_Load. Up, Down and Center all centre text
        /// horizontally and place it at the top, bottom or middle of the box; the Left ones align
        /// it to the left edge instead.
        /// </summary>
        private StringFormat
            formaUp = new StringFormat(),
            formaDown = new StringFormat(),
            formaCenter = new StringFormat(),
            formaUpLeft = new StringFormat(),
            formaDownLeft = new StringFormat();

        #region X and Y

        /// <summary>
        /// formYInit is the configured offset from the docked edge. formYInitGlobal is the window
        /// Top derived from it, which docked Down is measured up from the bottom of the screen at
        /// (0, 0).
        /// </summary>
        public int
            formYInit = 0,
            formYInitGlobal = 0;
        /// <summary>
        /// animX is where the bar starts inside the screen-wide window, so bar coordinates are
        /// window x minus animX; dragging the bar changes it, and it is saved as FormX. animY is
        /// the vertical slide offset applied when bitmapRender is copied to bitmapForm. formYDown
        /// is the bar height used to mirror positions when docked Down. iconsY is the top of the
        /// item row in bar coordinates.
        /// </summary>
        private float
            animX = 20,
            animY = 65,
            formYDown = 65,
            iconsY;
        public bool
            doResetFormPosition;

        #endregion

        /// <summary>
        /// startUpChanged tells ReloadAll to reapply the saved start-with-Windows choice. stayOpen
        /// suppresses every automatic hide while a menu action shows a dialog.
        /// </summary>
        public bool
            startUpChanged,
            stayOpen;
        /// <summary>
        /// When false, deactivation, mouse leave and drag leave do not hide the bar. It is set from
        /// autoHide whenever the bar opens, so with autoHide off the bar stays open until it is
        /// clicked shut.
        /// </summary>
        private bool
            readyToHide = true;

        /// <summary>
        /// Current constant alpha, cast to byte in RefreshForm. It starts at MinAlpha and the alpha
        /// formulas move it.
        /// </summary>
        private short
            opacity = 100;

        /// <summary>
        /// Runs Process.Start off the UI thread. Callers spin with DoEvents until it is free, so
        /// launches happen one after another.
        /// </summary>
        public BackgroundWorker
            worker = new BackgroundWorker();

        #region Bitmaps

        /// <summary>
        /// formHeight is the tallest selected-tab skin height found by LoadConfig, and it sizes
        /// both window bitmaps. bitmapRender holds the current frame of the bar at animY 0;
        /// bitmapForm is what is sent to the window, that frame shifted by animY.
        /// </summary>
        public int
            formHeight = 100;
        public Bitmap
            bitmapRender;
        private Graphics
            graphRender;
        private Bitmap
            bitmapForm;
        private Graphics
            graphForm;
        /// <summary>
        /// Reused for every outlined string; each drawing step assigns a new path to it.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath
            textPath;
        /// <summary>
        /// formX is the left edge of the leftmost screen, 0 or negative, and becomes the window
        /// Left; totalWidth is the sum of all screen widths. Example: a 1920-wide screen to the
        /// left of a 1920-wide primary gives formX -1920 and totalWidth 3840.
        /// </summary>
        private int
            formX,
            totalWidth;

        #endregion
        #region Mouse/Tab/Icon
        /// <summary>
        /// Set while the item properties form is open. Removals are refused, drops onto the bar are
        /// ignored, and dragged items are put back unchanged.
        /// </summary>
        public Boolean 
            frmIconConfigOn = false;
        private Boolean
            mouseOnForm;

        /// <summary>
        /// Pointer positions in bar coordinates: x has animX removed, and y is the window y.
        /// IdIconMouseOver is the hovered or keyboard-selected item of the shown tab, or -1 for
        /// none.
        /// </summary>
        private int
            mouseDownX,
            mouseDownY,
            mouseMoveX,
            mouseMoveY,
            IdIconMouseOver = -1;
        
        /// <summary>
        /// Button of the last mouse down. It is cleared to None when a mouse down only opened the
        /// bar or when a drag has finished, so the matching mouse up does nothing.
        /// </summary>
        private MouseButtons 
            mouseButton;

        #region Components
        public enum ComponentEnum
        {
            Nothing,
            Form,
            Tab,
            Icon
        }
        /// <summary>
        /// What the last mouse down hit, where Form means the bar background; FrmMouseUp and
        /// StartDrag branch on it.
        /// </summary>
        private ComponentEnum
            clickComponent;
        #endregion

        #endregion

        #region Animations
        /// <summary>
        /// haltSelectionAnimation stops hover tracking while the bar opens, and SetAnimForm_Open
        /// clears it. openWith is true while a drag is over the middle of an item; dropping there
        /// runs that item with the dragged file as its argument. AnimIconPlaying records whether
        /// any item bounce ran on the current tick.
        /// </summary>
        private Boolean
            haltSelectionAnimation = true,
            openWith,
            AnimIconPlaying = false;
        /// <summary>
        /// Each animation has a Calc delegate, which turns the step counter into animY or opacity,
        /// and an Exec delegate, which steps the counter and detects the end. An Exec set to
        /// AnimDummy means at rest; the code tests that with ==, which compares a delegate's target
        /// and method.
        /// </summary>
        private delegate void AnimFormulaDelegate();
        private AnimFormulaDelegate 
            AnimFormCalc,
            AnimAlphaCalc,
            AnimFormExec,
            AnimAlphaExec;
        public enum AnimGlobalEnum
        {
            StopedHide,
            StopedShow,
            Open,
            Close
        }
        /// <summary>
        /// StopedHide and StopedShow are the resting states; Open and Close mean the slide is in
        /// progress.
        /// </summary>
        public enum AnimFormEnum
        {
            StopedHide,
            StopedShow,
            Open,
            Close
        }
        public enum AnimAlphaEnum
        {
            StopedHide,
            StopedShow,
            Appear,
            Disappear
        }

        /// <summary>
        /// Items whose bounce is running, as pairs of tab and item index. StartIconAnim adds a pair
        /// only if it is not already present, a check that compares both ints.
        /// </summary>
        private List<sIconAnim> 
            AnimIconsPlaying = new List<sIconAnim>();
        public AnimGlobalEnum
            AnimGlobal;
        public AnimFormEnum
            AnimForm;
        public AnimAlphaEnum
            AnimAlpha;

        #region FormAnims
        public enum AnimFormStyleEnum
        {
            Sinusoidal,
            Slowdown,
            Drawer
        }
        #endregion
        #region IconAnims
        public enum AnimIconStyleEnum
        {
            Bounce,
            UpnDown
        }
        /// <summary>
        /// Takes the item by reference, so the step function can advance the item's counters and
        /// replace its own AnimYExec inside the tabs array.
        /// </summary>
        public delegate float AnimIconYDelegate(ref sIcon icon);
        #endregion
        #endregion

        #region Tabs
        /// <summary>
        /// How ResetIconX places a tab's items across the bar body. NearTab centres the row under
        /// the tab, and Spread distributes the items over the whole body.
        /// </summary>
        public enum IconAlign
        {
            Left,
            Center,
            Right,
            NearTab,
            Spread
        }
        /// <summary>
        /// Cast directly from the stored integer, so stored values are 1 or 2.
        /// </summary>
        public enum IconFontPosition
        {
            Up = 1,
            Down = 2
        }
        public enum DockEnum
        {
            Up = 1,
            Down = 2
        }
        /// <summary>
        /// tabCount matches tabs.Length after LoadConfig and after RemoveTab. tabBaseY is the y at
        /// which the tab strip begins, the selected-tab skin height minus the unselected-tab skin
        /// height; GetTabID compares the pointer against it.
        /// </summary>
        public int
            tabCount = 1,
            tabBaseY = 20;
        /// <summary>
        /// tabCorpoTotal is the width of the bar body between the left and right end pieces, wide
        /// enough for the longest item row and for the rightmost tab. tabCorpoRight is the body
        /// width to the right of the tab being rendered.
        /// </summary>
        private int
            tabCorpoTotal,
            tabCorpoRight;
        #endregion
        #region Player
        public enum PlayerEnum
        {
            Previous,
            Next,
            Pause,
            Stop,
            Remove,
            NowPlaying,
            Volume,
            VolumeSong,
            Position
        }
        /// <summary>
        /// QuickLaunch, StartMenu and Startup tabs mirror a folder of shortcuts, which
        /// RefreshLinkTab resyncs each time the tab is selected. Player tabs send their items to an
        /// audio plugin.
        /// </summary>
        public enum TabTypeEnum
        {
            Normal,
            Player,
            QuickLaunch,
            StartMenu,
            Startup
        }
        /// <summary>
        /// Set while the pointer is over the shown Player tab that last played an item;
        /// RefreshRender then draws the plugin's NowPlaying text.
        /// </summary>
        private Boolean
            isShowingNowPlaying;
        #endregion

        #region Drag and Drop
        /// <summary>
        /// emMenu is set when a context menu pops up, and the next mouse or drag leave only clears
        /// it, so the menu taking the pointer does not close the bar. emDrag is set while anything
        /// is dragged over the form. emDragForm and emDragTab mark a bar or tab move in progress,
        /// which FrmMouseUp ends.
        /// </summary>
        private Boolean
            emMenu,
            emDrag,
            emDragForm,
            emDragTab;
        /// <summary>
        /// dragTabId is the tab being moved, and dragTabX is the pointer's distance from its left
        /// edge, kept constant while dragging.
        /// </summary>
        private short
            dragTabId;
        private int
            dragTabX;
        private short
            dragStartTab;

        #region Internal    
        /// <summary>
        /// dragInterno marks a drag that started on one of this bar's items, and FrmDragDrop sets
        /// dropInterno when that drag lands back on the bar. dragIcon is a copy of the dragged item
        /// taken before it is dimmed; writing it back restores the item.
        /// </summary>
        public Boolean
            dragInterno;
        private Boolean
            dropInterno;
        public sIcon
            dragIcon = new sIcon();
        #endregion
        #endregion

        #region  Config

        /// <summary>
        /// Maps a tab's X to its index. SortedList keeps its keys sorted, so Values lists the tabs
        /// from left to right. Keys must be distinct because Add throws on a duplicate, which is
        /// why tab drags refuse positions within 10 pixels of another tab.
        /// </summary>
        public SortedList<int, int>
            tabOrder = new SortedList<int,int>();
        /// <summary>
        /// When ResetIconX lays out this tab, it also redraws the text of each separator; -1 means
        /// no tab.
        /// </summary>
        public short
            RefreshSeparatorForTab = -1;
        
        #endregion
        #endregion

        #region Icons
        /// <summary>
        /// Stored as a byte in the icon rows.
        /// </summary>
        public enum IconTypeEnum : int
        {
            Application,
            Separator,
            Player,
            Plugin
        }
        #endregion

        #region Plugins

        public enum PluginType
        {
            Audio,
            Tab,
            Icon
        }

        #endregion

        #region Save
        
        /// <summary>
        /// Tab and item last started on a Player tab, -1 before any. The playlist option menus
        /// change the live plugin settings only for that item.
        /// </summary>
        private int
            clickTabIdPlayer = -1,
            clickIconIdPlayer = -1,
            mem_TimerAnime;
        /// <summary>
        /// The mem_ fields hold the snapshot that SaveMem takes and ReloadAll restores.
        /// </summary>
        private Boolean
            mem_StartUp;
        private int
            mem_FormY,
            mem_MinAlpha,
            mem_MaxAlpha;
        private Boolean
            mem_showIconDesc,
            mem_hideCompletely,
            mem_playAnimations,
            mem_AllowCopy,
            mem_openUnderTabs,
            mem_alwaysOnTop,
            mem_ontopFullscreen,
            mem_configOnExe;
        private int
            mem_hideSize,
            mem_showSize;
        private DockEnum
            mem_dock;
        private int
            mem_mouseDragDistance;
        private bool
            mem_autoOpen,
            mem_autoHide,
            mem_autoTabChange,
            mem_autoTabChangeOpen;
        private AnimFormStyleEnum
            mem_animFormStyle;
        private AnimIconStyleEnum
            mem_animIconStyle;

        private double
            mem_animFormSpeed,
            mem_animAlphaSpeed,
            mem_animIconSpeed;
        private int
            mem_tabCount;
        private sTab[]
            mem_tabs;
        #endregion

        /// <summary>
        /// Copied to the worker. Run and Arguments go to Process.Start, StartIn picks the working
        /// folder, Desc names the item in error messages, and UseCmd retries through cmd.exe when
        /// Process.Start fails.
        /// </summary>
        public struct WorkerArgument
        {
            public String Run; 
            public String Arguments;
            public String StartIn; 
            public String Desc;
            public bool UseCmd;
            public TabTypeEnum TabType;
        }

        /// <summary>
        /// A value type: reading tabs[t].Icons[i] gives a copy, so changes must be written back
        /// into the array. Image, Font and delegate fields are references and stay shared between
        /// copies. Icon is what is drawn: dimmed during a drag, and carrying the text for
        /// separators. IconSelected is the hover image, and IconOriginal is the untouched image
        /// that separator text is redrawn on. X is in bar coordinates. AnimWidth is the width
        /// passed to DrawImage.
        /// </summary>
        public struct sIcon
        {
            /// <summary>
            /// Stored as a byte. Separators are skipped when running items, in keyboard navigation
            /// and by hover drawing.
            /// </summary>
            public IconTypeEnum
                IconType;
            /// <summary>
            /// Run is the target path or URL that the worker starts. Arguments and StartIn go to
            /// the worker with it, and an empty StartIn means the folder of Run.
            /// </summary>
            public String
                Desc,
                Run,
                Arguments,
                StartIn;          
            public Image
                Icon,
                IconSelected,
                IconOriginal;
            /// <summary>
            /// IconPath is where the image was loaded from, saved so that LoadConfig can load it
            /// again. LinkPath is the shortcut file backing the item on a linked tab;
            /// RefreshLinkTab keeps the item only while that file is listed in the tab's folders.
            /// </summary>
            public String
                IconPath,
                LinkPath;
            /// <summary>
            /// KeyData value that runs the item from FrmLauncher_KeyDown on any tab, or -1 for
            /// none.
            /// </summary>
            public int
                Key;
            public String
                KeyDesc;
            /// <summary>
            /// Folder marks a Run that is a directory. FolderBrowse makes ExecuteApp open the mini
            /// browser on that directory instead of starting it. Random, Repeat and Crossfade are
            /// playlist options handed to the audio plugin.
            /// </summary>
            public bool
                Folder,
                FolderBrowse,
                Random,
                Repeat,
                Crossfade;
            public int
                PluginId;

            /// <summary>
            /// DescX is the centre of the description text, X plus half the icon size. AnimYAdd is
            /// the bounce offset added to iconsY while drawing.
            /// </summary>
            public float
                X,
                DescX,
                AnimYAdd,
                AnimWidth;
            /// <summary>
            /// Step function of the running bounce. It becomes AnimIconY_Stoped once the bounce
            /// finishes, which TimerAnime_Tick tests to drop the item from the running list.
            /// </summary>
            public AnimIconYDelegate
                AnimYExec;
            /// <summary>
            /// AnimYPos counts bounce steps from 0.
            /// </summary>
            public float
                AnimYPos,
                AnimYCount;

            /// <summary>
            /// Text that RefreshSeparator paints onto the separator image; ignored when its Desc is
            /// empty.
            /// </summary>
            public sSeparator
                Separator;
        }
        /// <summary>
        /// LoadConfig fills these fields only when the separator row has non-blank text.
        /// DescOrientation picks the rotation of the text.
        /// </summary>
        public struct sSeparator
        {
            public String
                Desc;
            /// <summary>
            /// Percent of the icon size: with a 32-pixel icon, 25 moves the text 8 pixels.
            /// </summary>
            public int
                DescX;
            public int
                DescY;
            public OrientationEnum
                DescOrientation;
            public Font
                SeparatorFont;
            /// <summary>
            /// Fill and outline colours of the text.
            /// </summary>
            public Color
                FontColor,
                FontOuterColor;
        }
        public enum OrientationEnum
        {
            Horizontal,
            VerticalLeft,
            VerticalRight,
            DiagonalUp,
            DiagonalDown
        }
        /// <summary>
        /// A value pair, so List.Contains compares both fields.
        /// </summary>
        public struct sIconAnim
        {
            public int
                TabId,
                IconId;
        }
        /// <summary>
        /// One tab with its look and its items. LoadConfig builds it, FormatTabs and ResetIconX
        /// fill the derived positions, and RenderTabs fills its bitmap. Like sIcon it is a value
        /// type, so changes must be written back into tabs.
        /// </summary>
        public struct sTab
        {
            /// <summary>
            /// DescX and DescY are percent offsets within the unselected-tab skin; the Global
            /// fields are the pixel positions that FormatTabs derives from them and from the tab's
            /// X.
            /// </summary>
            public int 
                Id,
                DescX,
                DescY,
                DescXGlobal,
                DescYGlobal;
            public String
                Desc;
            public TabTypeEnum
                TabType;
            /// <summary>
            /// -1 when no plugin is set.
            /// </summary>
            public int
                PluginTabId,
                PluginAudioId;
            /// <summary>
            /// LinkFolder is the mirrored folder, or empty. LinkFolderAllUsers is its all-users
            /// counterpart when that folder exists, otherwise empty.
            /// </summary>
            public String
                LinkFolder,
                LinkFolderAllUsers;

            /// <summary>
            /// Width of the selected-tab skin once FormatTabs has run; LoadConfig starts it at 110.
            /// </summary>
            public int
                TabSize;
            public Color
                TabColor,
                TabFontColor,
                TabFontOuterColor;
            public Font
                TabFont;
            /// <summary>
            /// Made by RefreshTabFontColor from the font colours; the brushes fill tab and item
            /// text, and the pens outline it.
            /// </summary>
            public Brush
                TabBrush;
            public Pen
                TabPen;
            public Image
                TabIcon;
            public String
                TabIconPath;
            /// <summary>
            /// TabIconX and TabIconY are percent offsets; the Global fields are pixel positions
            /// from FormatTabContent and FormatTabs.
            /// </summary>
            public int
                TabIconX,
                TabIconY,
                TabIconXGlobal,
                TabIconYGlobal;

            /// <summary>
            /// IconCount is kept equal to Icons.Length. IconTop is the gap above the item row, and
            /// IconSpace is the gap between items.
            /// </summary>
            public int
                IconCount,
                IconSize,
                IconTop,
                IconSpace;
            public Font
                IconFont;
            public IconAlign
                IconAlign;
            public IconFontPosition
                IconFontPosition;
            public Color
                IconFontColor,
                IconFontOuterColor;
            public Brush
                IconBrush;
            public Pen
                IconPen;
            /// <summary>
            /// Left edge of the tab in bar coordinates; it is also the tab's key in tabOrder.
            /// </summary>
            public int
                X;
            /// <summary>
            /// This tab's prerendered background from RenderTabs: the whole bar as it looks with
            /// this tab selected.
            /// </summary>
            public Bitmap
                bitmapRender;
            public Graphics
                graphRender;
            /// <summary>
            /// Five pieces: 0 is the left end, 1 the body texture, 2 the selected tab, 3 the right
            /// end and 4 an unselected tab. Piece 4 is loaded from piece 2's path.
            /// </summary>
            public Image[]
                Skins;
            /// <summary>
            /// Four prefixes, one for each of pieces 0 to 3. A single character names a built-in
            /// style; anything longer is a file prefix under Skins.
            /// </summary>
            public String[]
                SkinPaths;
            /// <summary>
            /// Read and replace elements through tabs[t], because reading into a local gives a
            /// copy.
            /// </summary>
            public sIcon[]
                Icons;
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Reading Handle creates the window, so CreateParams applies the layered style before
        /// anything is drawn. The handle is then registered with PreviousInstance.
        /// </summary>
        public FrmLauncher()
		{
            InitializeComponent();
            // Both events are hooked once here and reused for every launch.
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            Me = this;
            FormHandle = Handle;

            PreviousInstance.SetMainWindowHandle(Handle);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// UpdateLayeredWindow in SetBitmap gives the window the size of the bitmap it sends, so
        /// the designer size is not what shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLauncher));
            this.TimerAnime = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // TimerAnime
            // 
            this.TimerAnime.Interval = 25;
            this.TimerAnime.Tick += new System.EventHandler(this.TimerAnime_Tick);
            // 
            // FrmLauncher
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(116, 10);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLauncher";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "sTabLauncher";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FrmLauncher_Deactivate);
            this.Load += new System.EventHandler(this.FrmLauncher_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmMouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmLauncher_Paint);
            this.DragLeave += new System.EventHandler(this.FrmDragLeave);
            this.MouseEnter += new System.EventHandler(this.FrmMouseEnter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmDragDrop);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmLauncher_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMouseDown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmDragEnter);
            this.MouseLeave += new System.EventHandler(this.FrmMouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmMouseMove);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLauncher_KeyDown);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FrmDragOver);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clears the handle registered in the constructor.
        /// </summary>
        private void FrmLauncher_FormClosed(object sender, FormClosedEventArgs e)
        {
            PreviousInstance.SetMainWindowHandle(IntPtr.Zero);
        }

        /// <summary>
        /// Sends a 32-bit ARGB bitmap to the layered window at the window's current Left and Top.
        /// Per-pixel alpha comes from the bitmap, and opacity scales every pixel, with 255 leaving
        /// them unchanged. Any other pixel format throws an ApplicationException, which
        /// FrmLauncher_Load reports as a bitmap error.
        /// </summary>
        private void SetBitmap(Bitmap bitmap, byte opacity)
        {
            // http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/windowing/layeredwindows.asp

            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");

            // The ideia of this is very simple,
            // 1. Create a compatible DC with screen;
            // 2. Select the bitmap with 32bpp with alpha-channel in the compatible DC;
            // 3. Call the UpdateLayeredWindow.

            IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
            // Memory DC that the bitmap is selected into as the source of the update.
            IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;

            try
            {
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));  // grab a GDI handle from this GDI+ bitmap
                // The previous object is kept so it can be selected back before the bitmap is
                // deleted.
                hOldBitmap = Win32.SelectObject(memDc, hBitmap);

                Win32.Size size = new Win32.Size(bitmap.Width, bitmap.Height);
                Win32.Point pointSource = new Win32.Point(0, 0);
                Win32.Point topPos = new Win32.Point(Left,Top);
                // AC_SRC_ALPHA makes the update use the bitmap's per-pixel alpha, and
                // SourceConstantAlpha scales that by opacity.
                Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
                blend.BlendOp = Win32.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity;
                blend.AlphaFormat = Win32.AC_SRC_ALPHA;

                // Moves, resizes and repaints in one call: the window takes the bitmap's size, at
                // topPos.
                Win32.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, Win32.ULW_ALPHA);
            }
            finally
            {
                // Cleanup runs even when the update fails. A GDI bitmap must be deselected from
                // its DC before DeleteObject can free it.
                Win32.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero)
                {
                    Win32.SelectObject(memDc, hOldBitmap);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.DeleteDC(memDc);
            }
        }
        /// <summary>
        /// WS_EX_LAYERED is what UpdateLayeredWindow needs, and WS_EX_TOOLWINDOW keeps the window
        /// off the taskbar and out of the Alt+Tab list.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_LAYERED = 0x00080000;
                const int WS_EX_TOOLWINDOW = 0x00000080;
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_LAYERED | WS_EX_TOOLWINDOW;
                return cp;
            }
        }

        /// <summary>
        /// Config row of the shown tab. Select returns an empty array when no row has that Id, and
        /// indexing it then throws.
        /// </summary>
        public ConfigDS.TabRow curTabRow 
        {
            get { return (ConfigDS.TabRow)DBTools.configDS.Tab.Select("Id = " + tabIndex)[0];}
        }
        /// <summary>
        /// Config row of the clicked item, found by tab and item Id.
        /// </summary>
        public ConfigDS.IconRow clickIconRow
        {
            get { return (ConfigDS.IconRow)DBTools.configDS.Icon.Select("TabID = " + clickTabId + " AND Id = " + clickIconId)[0]; }
        }

        /// <summary>
        /// Starts one item off the UI thread. Failures to set the working folder are ignored. A
        /// failed Process.Start is reported through e.Result, except for targets starting with
        /// HTTP, which fail silently.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            String errorResult = "";
            WorkerArgument args = (WorkerArgument)e.Argument;
            
            try
            {
                // Changes the current directory of the whole process, falling back to the folder
                // of Run. A Run with no folder part makes the fallback throw, and the empty catch
                // absorbs it.
                if (args.StartIn != "" && Directory.Exists(args.StartIn))
                    Directory.SetCurrentDirectory(args.StartIn);
                else
                    Directory.SetCurrentDirectory(Path.GetDirectoryName(args.Run));
            }
            catch { }
            try
            {
                Process.Start(args.Run, args.Arguments);
            }
            catch (Exception ex)
            {
                if (!args.Run.ToUpper().StartsWith("HTTP"))
                {
                    errorResult = "Can't execute " + args.Desc + ".\n\n" + ex.Message;
                    // With UseCmd the same command line is retried through cmd.exe /C, and the
                    // error is reported only if cmd.exe itself cannot be started.
                    if (args.UseCmd)
                    {
                        try
                        {
                            Process prog = new Process();
                            prog.StartInfo.CreateNoWindow = false;
                            prog.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            prog.StartInfo.UseShellExecute = true;
                            prog.StartInfo.FileName = "cmd.exe";
                            prog.StartInfo.Arguments = "/C " + args.Run + " " + args.Arguments;
                            prog.Start();
                        }
                        catch (Exception)
                        {
                            e.Result = errorResult;
                        }            
                    }
                    else
                        e.Result = errorResult;
                }
            }
        }

        /// <summary>
        /// Runs back on the UI thread; a non-null Result is the error text from worker_DoWork.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
                MessageBox.Show(this, e.Result.ToString(),
                    ResText.ExecutingApplication, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Sends run to the audio plugin of each Player tab. Any failure stops the loop and is
        /// ignored.
        /// </summary>
        private void ExecutePlayer(String run)
        {
            try
            {
                foreach (sTab tab in tabs)
                {
                    if (tab.TabType == TabTypeEnum.Player)
                    {
                        AudioPlugin.Me(tab.PluginAudioId).Execute(run);
                    }
                }
            }
            catch { }
        }

        #region FormStart

        /// <summary>
        /// Starts the bar. It raises the process and thread priority, and sets every animation
        /// delegate to AnimDummy before anything can call or compare them. It then builds the
        /// window bitmaps and the text formats, sends an initial frame, loads the configuration and
        /// selects the first tab.
        /// </summary>
        private void FrmLauncher_Load(object sender, EventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;
                System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;

                AnimFormCalc = new AnimFormulaDelegate(AnimDummy);
                AnimAlphaCalc = new AnimFormulaDelegate(AnimDummy);
                AnimFormExec = new AnimFormulaDelegate(AnimDummy);
                AnimAlphaExec = new AnimFormulaDelegate(AnimDummy);

                this.TopLevel = true;
                // Creates bitmapRender at the initial formHeight of 100, so that SetBitmap below
                // has a 32-bit bitmap to send; LoadConfig recreates both bitmaps at the real
                // height.
                ResetFormSize();
                formaUp.Alignment = StringAlignment.Center;
                formaUp.LineAlignment = StringAlignment.Near;
                formaDown.Alignment = StringAlignment.Center;
                formaDown.LineAlignment = StringAlignment.Far;
                formaCenter.Alignment = StringAlignment.Center;
                formaCenter.LineAlignment = StringAlignment.Center;
                formaUpLeft.Alignment = StringAlignment.Near;
                formaUpLeft.LineAlignment = StringAlignment.Near;
                formaDownLeft.Alignment = StringAlignment.Near;
                formaDownLeft.LineAlignment = StringAlignment.Far;

                // An ApplicationException from here means the bitmap format is wrong, and the
                // first catch ends the application.
                SetBitmap(bitmapRender, 255);

                LoadConfig();
                // A No to LoadConfig's recovery prompts exits, which disposes this form.
                if (IsDisposed) return;
                SelectTab(0);

                AlwaysOnTop();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(this, ex.Message, "Error with bitmap.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, ResText.CouldNotOpenImage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            Mem.FlushMemory();
        }

        /// <summary>
        /// Builds tabs from the configuration. It writes a default configuration on first run,
        /// migrates a few settings, applies the language and every option, using defaults for null
        /// fields, and then reads each tab with its skins and items in Id order. Any exception
        /// offers Config.bak or a reset to defaults, each followed by a fresh LoadConfig, or else
        /// exits.
        /// </summary>
        public void LoadConfig()
        {
            String msg;
            try
            {
                // Cleared so that no rows or tab selection from a previous load carry over.
                DBTools.configDS = null;
                DBTools.configRow = null;
                tabIndex = 0;
                formHeight = 0;

                Boolean first = false;
                sTab tab;
                sIcon icon;
                List<sIcon> icons = new List<sIcon>();
                int i;
                ConfigDS.TabRow tabRow;
                String linkFolder, linkFolderAllUsers;
                int j;
                String path;
                ConfigDS.IconRow iconRow;
                ConfigDS.SeparatorRow sepRow;

                // First run: neither file exists, so a default configuration is written. first
                // then lets the default tab names be set again after a language is chosen.
                if (!File.Exists(ConfigPathFull) && !File.Exists(ConfigPathFullExe))
                {
                    if (!Directory.Exists(ConfigPath))
                        Directory.CreateDirectory(ConfigPath);
                    ResetConfig();

                    first = true;
                }

                // A configuration with PingTime set and no StartUp value gets its startup shortcut
                // moved into the registry once, after which CheckStartup stores StartUp as true.
                if (!DBTools.configRow.IsPingTimeNull() && DBTools.configRow.IsStartUpNull())
                    CheckStartup();

                // A non-empty PluginAudioPath is turned into a registered audio plugin that every
                // Player tab points to, and is then cleared, so this runs once.
                if (!DBTools.configRow.IsPluginAudioPathNull() && DBTools.configRow.PluginAudioPath != "" && File.Exists(PluginsPath + "sTabPlay.dll"))
                {
                    int audioId = DBTools.AddPlugin(PluginType.Audio, "sTabPlay.dll");
                    foreach(ConfigDS.TabRow row in DBTools.configDS.Tab.Select("TabType = " + (int)TabTypeEnum.Player))
                    {
                        row.PluginAudioId = audioId;
                    }
                    DBTools.configRow.SetPluginAudioPathNull();
                    DBTools.SaveDS();
                }

                // With no language stored, the chooser dialog runs, and on first run the two
                // default tab names are reset in the chosen language, ignoring failures. ZH and
                // ZHT map to the zh-CHS and zh-CHT culture names; any other code is lowercased and
                // used as the culture name.
                if (DBTools.configRow.IsLanguageNull())
                {
                    (new Forms.Language()).ShowDialog();
                    if (first)
                    {
                        try
                        {
                            DBTools.GetTabRow(0).Description = ResText.Internet;
                            DBTools.GetTabRow(1).Description = ResText.App;
                        }
                        catch { }
                    }
                }
                else if (DBTools.configRow.Language == "ZH")   
                {  
                    Languages.ResText.Culture = new System.Globalization.CultureInfo("zh-CHS");          
                }
                else if (DBTools.configRow.Language == "ZHT")  
                {  
                    Languages.ResText.Culture = new System.Globalization.CultureInfo("zh-CHT");  
                }
                else
                    Languages.ResText.Culture = new System.Globalization.CultureInfo(DBTools.configRow.Language.ToLowerInvariant());
                

                // Built after the culture is set, so the menu captions come out in that language.
                MakeMenus();

                if (DBTools.configRow.IsHideSizeNull())
                {
                    DBTools.configRow.HideSize = 65;
                    DBTools.SaveDS();
                }

                // Converts ticks per second to an interval: the default 33 gives 1000 / 33 = 30
                // ms. A stored 0 throws DivideByZeroException, which lands in the recovery prompt
                // below.
                TimerAnime.Interval = 1000 / (DBTools.configRow.IsRefreshRateNull() ? 33 : DBTools.configRow.RefreshRate);

                dock = (DockEnum)DBTools.configRow.Dock;
                formYInit = DBTools.configRow.FormY;

                // Null fields take defaults; auto open, auto hide and open-on-tab default to on.
                autoOpen = DBTools.configRow.IsAutoOpenNull() ? true : DBTools.configRow.AutoOpen;
                autoHide = DBTools.configRow.IsAutoHideNull() ? true : DBTools.configRow.AutoHide;
                autoTabChange = DBTools.configRow.AutoTabChange;
                autoTabChangeOpen = DBTools.configRow.IsAutoTabChangeOpenNull() ? true : DBTools.configRow.AutoTabChangeOpen;

                autoOpenDelay = DBTools.configRow.IsAutoOpenDelayNull() ? (short)0 : DBTools.configRow.AutoOpenDelay;
                autoHideDelay = DBTools.configRow.IsAutoHideDelayNull() ? (short)0 : DBTools.configRow.AutoHideDelay;
                autoTabChangeDelay = DBTools.configRow.IsAutoTabChangeDelayNull() ? (short)0 : DBTools.configRow.AutoTabChangeDelay;

                mouseDragDistance = DBTools.configRow.StartDragDistance;

                showIconDesc = DBTools.configRow.IsShowIconDescNull() ? true : DBTools.configRow.ShowIconDesc;
                AllowCopy = DBTools.configRow.IsAllowCopyNull() ? false : DBTools.configRow.AllowCopy;
                openUnderTabs = DBTools.configRow.IsOpenUnderTabsNull() ? false : DBTools.configRow.OpenUnderTabs;
                playAnimations = DBTools.configRow.IsPlayAnimationsNull() ? true : DBTools.configRow.PlayAnimations;

                alwaysOnTop = DBTools.configRow.IsAlwaysOnTopNull() ? true : DBTools.configRow.AlwaysOnTop;
                onTopFullscreen = DBTools.configRow.IsOnTopFullscreenNull() ? false : DBTools.configRow.OnTopFullscreen;
                configOnExe = DBTools.configRow.IsConfigOnExeNull() ? false : DBTools.configRow.ConfigOnExe;

                MinAlpha = DBTools.configRow.IsMinAlphaNull() ? 80 : DBTools.configRow.MinAlpha;
                MaxAlpha = DBTools.configRow.IsMaxAlphaNull() ? 255 : DBTools.configRow.MaxAlpha;
                animAlphaSpeed = DBTools.configRow.IsAnimAlphaSpeedNull() ? 0.2 : DBTools.configRow.AnimAlphaSpeed;
                // The bar starts closed, so opacity starts at the closed value.
                opacity = (short)MinAlpha;

                hideCompletely = DBTools.configRow.IsHideCompletelyNull() ? false : DBTools.configRow.HideCompletely;
                hideSize = DBTools.configRow.IsHideSizeNull() ? 0 : DBTools.configRow.HideSize;
                showSize = DBTools.configRow.IsShowSizeNull() ? 0 : DBTools.configRow.ShowSize;

                animFormSpeed = DBTools.configRow.IsAnimFormSpeedNull() ? 0.2 : DBTools.configRow.AnimFormSpeed;
                animFormStyle = DBTools.configRow.IsAnimFormStyleNull() ? AnimFormStyleEnum.Drawer : (AnimFormStyleEnum)DBTools.configRow.AnimFormStyle;
                animIconSpeed = DBTools.configRow.IsAnimIconSpeedNull() ? 0.2 : DBTools.configRow.AnimIconSpeed;
                animIconStyle = DBTools.configRow.IsAnimIconStyleNull() ? AnimIconStyleEnum.Bounce : (AnimIconStyleEnum)DBTools.configRow.AnimIconStyle;

                // tabs is sized to the row count before the loop fills each slot by index.
                tabCount = DBTools.configDS.Tab.Rows.Count;
                tabs = new sTab[tabCount];
                tabOrder.Clear();

                #region Read Tabs
                i = 0;
                // Rows come sorted by Id and are renumbered from 0, so each Id equals its array
                // index; the item query below uses the renumbered Id.
                foreach (DataRow row in DBTools.configDS.Tab.Select("","Id"))
                {
                    tabRow = (ConfigDS.TabRow)row;
                    tabRow.Id = i; 
                    tab = new sTab();
                    tab.Desc = tabRow.Description;
                    tab.Id = i;
                    // Provisional values; FormatTabs replaces both from the skin sizes.
                    tab.TabSize = 110;
                    tab.IconTop = 30;

                    tab.TabType = tabRow.IsTabTypeNull() ? TabTypeEnum.Normal : (TabTypeEnum)tabRow.TabType;
                    tab.PluginTabId = tabRow.IsPluginTabIdNull() ? -1 : tabRow.PluginTabId;
                    tab.PluginAudioId = tabRow.IsPluginAudioIdNull() ? -1 : tabRow.PluginAudioId;
                    tab.LinkFolder = tabRow.IsLinkFolderNull() ? "" : tabRow.LinkFolder;
                    tab.LinkFolderAllUsers = "";

                    switch (tab.TabType)
                    {
                        // With LinkFolder ending in a backslash, Directory.GetParent returns the
                        // folder itself, so this appends the folder's own name to AllUsersPath.
                        // The all-users folder is used only if it exists.
                        case TabTypeEnum.StartMenu:
                            linkFolder = tab.LinkFolder;
                            linkFolderAllUsers = AllUsersPath + Directory.GetParent(linkFolder).Name + "\\";
                            if (Directory.Exists(linkFolderAllUsers))
                                tab.LinkFolderAllUsers = linkFolderAllUsers;
                            break;
                        // Takes the last three folder names: a LinkFolder ending in Start
                        // Menu\Programs\Startup\ maps to AllUsersPath plus Start
                        // Menu\Programs\Startup\.
                        case TabTypeEnum.Startup:
                            linkFolder = tab.LinkFolder;
                            linkFolderAllUsers = AllUsersPath + Directory.GetParent(linkFolder).Parent.Parent.Name + "\\" + Directory.GetParent(linkFolder).Parent.Name + "\\" + Directory.GetParent(linkFolder).Name + "\\";
                            if (Directory.Exists(linkFolderAllUsers))
                                tab.LinkFolderAllUsers = linkFolderAllUsers;
                            break;
                    }
                    
                    // An empty skin path falls back to TabStyle. A null style gives built-in style
                    // 0, styles 0 to 4 give a one-character built-in name, and 5 or more give a
                    // file prefix. Example: TabStyle 7 gives Tab7_, so piece 0 is looked up as
                    // Skins\Tab7_0.png; TabStyle 3 gives 3, read from the resource Tab3_0.png.
                    tab.SkinPaths = new String[4];
                    for (int piece = 0; piece < 4; piece++)
                    {
                        path = tabRow["Skin" + piece + "Path"].ToString();
                        if (path == "")
                        {
                            if (tabRow.IsTabStyleNull()) path = "0";
                            else if (tabRow.TabStyle >= 5)
                                path = "Tab" + tabRow.TabStyle + "_";
                            else
                                path = tabRow.TabStyle.ToString();
                        }
                        tab.SkinPaths[piece] = path;
                    }
                    
                    // Colours are stored as ARGB integers.
                    tab.TabColor = Color.FromArgb(tabRow.TabColor);
                    tab.TabFontColor = Color.FromArgb(tabRow.TabFontColor);
                    tab.TabFontOuterColor = Color.FromArgb(tabRow.TabFontOuterColor);
                    tab.IconFontColor = Color.FromArgb(tabRow.IconFontColor);
                    tab.IconFontOuterColor = Color.FromArgb(tabRow.IconFontOuterColor);
                    tab.IconSize = tabRow.IconSize;
                    // Zero means unset, which gives 32-pixel items with 5 pixels between them.
                    if (tab.IconSize == 0) tab.IconSize = 32;
                    tab.IconSpace = tabRow.IconSpace;
                    if (tab.IconSpace == 0) tab.IconSpace = 5;
                    tab.DescX = tabRow.IsDescXNull() ? 0 : tabRow.DescX;
                    tab.DescY = tabRow.IsDescYNull() ? 0 : tabRow.DescY;
                    tab.TabIconX = tabRow.IsTabIconXNull() ? 0 : tabRow.TabIconX;
                    tab.TabIconY = tabRow.IsTabIconYNull() ? 0 : tabRow.TabIconY;
                    if (!tabRow.IsTabIconPathNull() && tabRow.TabIconPath != "")
                    {
                        tab.TabIconPath = tabRow.TabIconPath;
                        tab.TabIcon = IconTools.LoadIcon(tab.TabIconPath);
                    }
                    tab.TabFont = Tools.GetFont(tabRow.TabFontName, tabRow.TabFontSize, tabRow.TabFontStyle);
                    tab.IconFont = Tools.GetFont(tabRow.IconFontName, tabRow.IconFontSize, tabRow.IconFontStyle);
                    tab.IconFontPosition = (IconFontPosition)tabRow.IconFontPosition;
                    tab.IconAlign = tabRow.IsIconAlignNull() ? IconAlign.Left : (IconAlign)tabRow.IconAlign;

                    // Brushes and pens come before any text is drawn, and skins before any item
                    // position, since positions use the width of the left piece.
                    RefreshTabFontColor(ref tab);
                    LoadSkins(ref tab);

                    icons = new List<sIcon>();
                    j = 0;
                    // Items are read in Id order, so their stored order becomes their position in
                    // the row.
                    foreach (DataRow iconDataRow in DBTools.configDS.Icon.Select("TabID = " + tabRow.Id , "Id"))
                    {
                        iconRow = (ConfigDS.IconRow)iconDataRow;
                        icon = new sIcon();
                        icon.IconType = iconRow.IsIconTypeNull() ? IconTypeEnum.Application : (IconTypeEnum)iconRow.IconType;
                        icon.Desc = iconRow.Description;
                        // %SystemRoot% in stored paths is expanded here, and SaveTabIcons later
                        // stores the expanded path.
                        icon.Run = iconRow.Run.Replace("%SystemRoot%", Environment.GetEnvironmentVariable("SystemRoot"));
                        icon.Arguments = iconRow.IsArgumentsNull() ? "" : iconRow.Arguments;
                        icon.StartIn = iconRow.IsStartInNull() ? "" : iconRow.StartIn;
                        icon.IconPath = iconRow.IsIconNull() ? "" : iconRow.Icon;
                        icon.LinkPath = iconRow.IsLinkPathNull() ? "" : iconRow.LinkPath;
                        icon.Key = iconRow.IsKeyNull() ? -1 : iconRow.Key;
                        icon.KeyDesc = iconRow.IsKeyDescNull() ? "" : iconRow.KeyDesc;
                        // When unset, Folder is derived from whether Run is an existing directory.
                        icon.Folder = iconRow.IsFolderNull()? Directory.Exists(icon.Run) : iconRow.Folder;
                        icon.FolderBrowse = iconRow.IsFolderBrowseNull() ? false : iconRow.FolderBrowse;
                        icon.Random = iconRow.IsRandomNull() ? false : iconRow.Random;
                        icon.Repeat = iconRow.IsRepeatNull() ? false : iconRow.Repeat;
                        icon.Crossfade = iconRow.IsCrossfadeNull() ? false : iconRow.Crossfade;
                        // Provisional left-aligned position that ResetIconX recomputes later. With
                        // a 20-pixel left piece, 32-pixel icons and 5-pixel spacing, the third
                        // item (j = 2) gets X = 20 + 2 * 37 = 94.
                        icon.X = tab.Skins[0].Width + j * (tab.IconSize + tab.IconSpace);
                        icon.DescX = icon.X + tab.IconSize / 2;

                        // A stored icon path wins; otherwise the image is taken from the target
                        // itself.
                        if (!iconRow.IsIconNull() && iconRow.Icon!="")
                            icon.Icon = IconTools.LoadIcon(iconRow.Icon);
                        else
                            icon.Icon = IconTools.LoadIcon(icon.Run);

                        // Kept unaltered so that RefreshSeparator can redraw separator text on a
                        // clean image.
                        icon.IconOriginal = (Image)icon.Icon.Clone();

                        sepRow = iconRow.SeparatorRow;
                        // Separator settings are read only when the linked row has non-blank text.
                        if (sepRow != null && !sepRow.IsDescNull() && sepRow.Desc.Trim() != "")
                        {
                            icon.Separator.Desc = sepRow.Desc;
                            icon.Separator.DescOrientation = (OrientationEnum)sepRow.DescOrientation;
                            icon.Separator.DescX = sepRow.DescX;
                            icon.Separator.DescY = sepRow.DescY;
                            icon.Separator.FontColor = Color.FromArgb(sepRow.FontColor);
                            icon.Separator.FontOuterColor = Color.FromArgb(sepRow.FontOuterColor);
                            icon.Separator.SeparatorFont = Tools.GetFont(sepRow.FontName, sepRow.FontSize, sepRow.FontStyle);
                            RefreshSeparator(ref icon, tab.IconSize);
                        }
                        

                        // Runs after RefreshSeparator, so the hover copy already carries the text.
                        SetSelectedImage(ref icon);

                        icon.AnimYAdd = 0;
                        icon.AnimWidth = tab.IconSize;

                        icons.Add(icon);

                        j++;
                    }
                    // IconCount is set to match the array length.
                    tab.Icons = icons.ToArray();
                    tab.IconCount = j;

                    // The window bitmaps take the tallest selected-tab skin among all tabs.
                    if (tab.Skins[2].Height > formHeight)
                        formHeight = tab.Skins[2].Height;

                    // With no stored X, each tab is placed right after the previous one and the
                    // value is written back to the row. With a 20-pixel left piece, tab 0 sits at
                    // 20 and tab 1 at 20 + 110 = 130, 110 being the provisional TabSize.
                    if (tabRow.IsTabXNull())
                    {
                        if (i == 0)
                            tab.X = tab.Skins[0].Width;
                        else
                            tab.X = tabs[i - 1].X + tabs[i - 1].TabSize;
                        tabRow.TabX = tab.X;
                    }
                    else
                        tab.X = tabRow.TabX;

                    // A duplicate X throws here and leads to the recovery prompt.
                    tabOrder.Add(tab.X, i);

                    tabs.SetValue(tab,i);
                    i++;
                }
                #endregion

                // Recreated now that formHeight is known; ResetFormPosition then places the window
                // and runs FormatTabs.
                ResetFormSize();
                ResetFormPosition();
                StartTimer();
            }
            catch (Exception ex)
            {
                // Config.bak is the copy that SaveMem takes. Accepting it copies it over the main
                // file, loads it, and makes a new backup from the loaded file.
                msg = ResText.InvalidConfiguration + Environment.NewLine + ResText.ResetDefaultConfiguration;
                if (File.Exists(ConfigPath + "Config.bak"))
                {
                    if (MessageBox.Show(this, ResText.InvalidConfiguration + Environment.NewLine + ResText.UseLatest,
                        ResText.CouldNotOpenConfiguration, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        File.Copy(ConfigPath + "Config.bak", ConfigPathFull, true);
                        File.Delete(ConfigPath + "Config.bak");
                        LoadConfig();
                        File.Copy(ConfigPathFull, ConfigPath + "Config.bak", true);
                        return;
                    }
                    else
                        msg = ResText.ResetDefaultConfiguration;
                }

                // The default button is No, which exits. Yes writes a default configuration and
                // loads it.
                if (MessageBox.Show(this, msg,
                    ResText.CouldNotOpenConfiguration, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ResetConfig();
                    LoadConfig();
                    return;
                }
                else
                    Application.Exit();
            }
            Mem.FlushMemory();
        }

        /// <summary>
        /// Writes a new configuration to ConfigPathFull, replacing any file there. It holds one
        /// settings row with default behaviour and two tabs filled with entries for common
        /// programs, most of them added only when found under Program Files. The current dataset is
        /// not touched, so callers load the file afterwards.
        /// </summary>
        public void ResetConfig()
        {
            ConfigDS defConfig = new ConfigDS();
            String  
                appPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\";
            int id = 0;

            ConfigDS.ConfigRow defConfigRow = defConfig.Config.NewConfigRow();
            defConfigRow.FormX = 400;
            defConfigRow.FormY = 0;
            defConfigRow.HideSize = 65;
            defConfigRow.ShowSize = 0;
            defConfigRow.Dock = (byte)DockEnum.Up;
            defConfigRow.LockForm = false;
            defConfigRow.LockIcons = false;
            defConfigRow.AutoOpen = true;
            defConfigRow.AutoOpenDelay = 6;
            defConfigRow.AutoHide = true;
            defConfigRow.AutoHideDelay = 20;
            defConfigRow.AutoTabChange = true;
            defConfigRow.AutoTabChangeDelay = 6;
            defConfigRow.AutoTabChangeOpen = true;
            defConfigRow.StartDragDistance = 20;
            defConfigRow.UseShortcuts = false;
            defConfigRow.AllowCopy = false;
            defConfig.Config.AddConfigRow(defConfigRow);

            ConfigDS.TabRow defTabRow = defConfig.Tab.NewTabRow();
            defTabRow.Id = 0;
            defTabRow.Description = ResText.Internet;
            defTabRow.TabStyle = 0;
            // Colours are ARGB integers, read back with Color.FromArgb.
            defTabRow.TabColor = -4128768;
            defTabRow.TabFontName = "Tahoma";
            defTabRow.TabFontSize = 14;
            defTabRow.TabFontStyle = "Bold";
            defTabRow.TabFontColor = -2828;
            defTabRow.TabFontOuterColor = -10354688;
            defTabRow.IconSize = 32;
            defTabRow.IconSpace = 5;
            defTabRow.IconFontName = "Tahoma";
            defTabRow.IconFontSize = 16;
            defTabRow.IconFontStyle = "Bold";
            defTabRow.IconFontPosition = (Int32)IconFontPosition.Down;
            defTabRow.IconFontColor = -1;
            defTabRow.IconFontOuterColor = -12582912;
            defConfig.Tab.AddTabRow(defTabRow);

            #region Internet
            // Ids restart for each tab. AddApp raises id only for rows it adds, so skipped
            // programs leave no gaps.
            id = 0;
            
            // TestPath false adds the entry without checking that the file exists.
            AddApp(defConfig,defTabRow,ref id,"explorer.exe", "Windows Explorer","",false);
            AddApp(defConfig,defTabRow,ref id,appPath + "Mozilla Firefox\\firefox.exe", "Mozilla Firefox");
            AddApp(defConfig,defTabRow,ref id,"iexplore.exe", "Internet Explorer", appPath + "Internet Explorer\\iexplore.exe,0", false);
            AddApp(defConfig,defTabRow,ref id,appPath + "Outlook Express\\msimn.exe", "Outlook Express");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE11\\OUTLOOK.EXE", "Microsoft Office Outlook 2003");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE10\\OUTLOOK.EXE", "Microsoft Office Outlook");
            AddApp(defConfig,defTabRow,ref id,appPath + "MSN Messenger\\msnmsgr.exe", "Windows Messenger");
            AddApp(defConfig, defTabRow, ref id, appPath + "Google\\Google Earth\\googleearth.exe", "Google Earth", appPath + "GOOGLE\\GOOGLE EARTH\\GOOGLE_EARTH.ICO,0", true);
            AddApp(defConfig,defTabRow,ref id,appPath + "eMule\\emule.exe", "eMule");
            #endregion
            #region App
            defTabRow = defConfig.Tab.NewTabRow();
            defTabRow.Id = 1;
            defTabRow.Description = ResText.App;
            defTabRow.TabStyle = 0;
            defTabRow.TabColor = -16777012;
            defTabRow.TabFontName = "Tahoma";
            defTabRow.TabFontSize = 14;
            defTabRow.TabFontStyle = "Bold";
            defTabRow.TabFontColor = -986881;
            defTabRow.TabFontOuterColor = -16777152;
            defTabRow.IconSize = 32;
            defTabRow.IconSpace = 5;
            defTabRow.IconFontName = "Tahoma";
            defTabRow.IconFontSize = 16;
            defTabRow.IconFontStyle = "Bold";
            defTabRow.IconFontPosition = (Int32)IconFontPosition.Down;
            defTabRow.IconFontColor = -1;
            defTabRow.IconFontOuterColor = -16777216;
            defConfig.Tab.AddTabRow(defTabRow);

            id = 0;

            AddApp(defConfig, defTabRow, ref id, "calc.exe", "Calc", "", false);
            AddApp(defConfig, defTabRow, ref id, "notepad.exe", "Notepad", "", false);
            AddApp(defConfig,defTabRow,ref id,appPath + "iTunes\\iTunes.exe", "iTunes");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE11\\WINWORD.EXE", "Microsoft Office Word 2003");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE11\\EXCEL.EXE", "Microsoft Office Excel 2003");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE11\\POWERPNT.EXE", "Microsoft Office PowerPoint 2003");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE11\\MSACCESS.EXE", "Microsoft Office Access 2003");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE10\\WINWORD.EXE", "Microsoft Office Word");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE10\\EXCEL.EXE", "Microsoft Office Excel");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE10\\POWERPNT.EXE", "Microsoft Office PowerPoint");
            AddApp(defConfig,defTabRow,ref id,appPath + "Microsoft Office\\OFFICE10\\MSACCESS.EXE", "Microsoft Office Access");
            AddApp(defConfig,defTabRow,ref id,appPath + "Ahead\\Nero StartSmart\\NeroStartSmart.exe", "Nero StartSmart");
            #endregion

            defConfig.WriteXml(ConfigPathFull);
        }

        /// <summary>
        /// Adds the entry only if the file exists.
        /// </summary>
        private static void AddApp(ConfigDS config, ConfigDS.TabRow tabRow, ref int id, String appPath, String appName)
        {
            AddApp(config, tabRow, ref id, appPath, appName, "", true);
        }

        /// <summary>
        /// Adds one item row linked to tabRow with the next id. iconPath may be empty, and
        /// LoadConfig then loads the image from the target.
        /// </summary>
        private static void AddApp(ConfigDS config, ConfigDS.TabRow tabRow, ref int id, String appPath, String appName, String iconPath, Boolean TestPath)
        {
            if (!TestPath || File.Exists(appPath))
            {
                ConfigDS.IconRow iconRow = config.Icon.NewIconRow();
                iconRow.TabRow = tabRow;
                iconRow.Id = id;
                iconRow.Description = appName;
                iconRow.Run = appPath;
                iconRow.Icon = iconPath;
                config.Icon.AddIconRow(iconRow);
                id++;
            }
        }

        /// <summary>
        /// Looks in the user's and in all users' Startup folders for files whose path contains
        /// STABLAUNCHER in any case. It registers the executable for startup in the registry if it
        /// is not already there, and deletes each such file. StartUp is then stored as true, so
        /// LoadConfig does not run this again.
        /// </summary>
        private void CheckStartup()
        {
            String 
                folderStartup = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\",
                folderStartupAll = AllUsersPath + Directory.GetParent(folderStartup).Parent.Parent.Name + "\\" + Directory.GetParent(folderStartup).Parent.Name + "\\" + Directory.GetParent(folderStartup).Name + "\\";
            String[] folders = new String[] {
                folderStartup,
                folderStartupAll
            };
            int i;

            // Two passes, one per folder; a missing folder is skipped.
            for (i = 0; i < 2; i++)
            {
                if (Directory.Exists(folders[i]))
                {
                    foreach (String file in Directory.GetFiles(folders[i]))
                    {
                        if (file.ToUpper().Contains("STABLAUNCHER"))
                        {
                            if (!RegEdit.ExistsOnStartUp("sTabLauncher", Application.ExecutablePath))
                                RegEdit.AddToStartUp("sTabLauncher", Application.ExecutablePath);

                            File.Delete(file);
                        }
                    }
                }
            }

            DBTools.configRow.StartUp = true;
            DBTools.SaveDS();
        }

        /// <summary>
        /// Snapshots the current settings, the tabs and the startup registration so that ReloadAll
        /// can put them back, and copies the live config file to Config.bak. Any exception stops
        /// the snapshot where it is, without a message.
        /// </summary>
        public void SaveMem()
        {
            try
            {
                mem_FormY = this.Top;
                mem_TimerAnime = TimerAnime.Interval;
                mem_MinAlpha = MinAlpha;
                mem_MaxAlpha = MaxAlpha;
                mem_showIconDesc = showIconDesc;
                mem_hideCompletely = hideCompletely;
                mem_playAnimations = playAnimations;
                mem_hideSize = hideSize;
                mem_showSize = showSize;
                mem_mouseDragDistance = mouseDragDistance;
                mem_AllowCopy = AllowCopy;
                mem_openUnderTabs = openUnderTabs;
                mem_alwaysOnTop = alwaysOnTop;
                mem_ontopFullscreen = onTopFullscreen;
                mem_configOnExe = configOnExe;
                mem_dock = dock;

                mem_autoOpen = autoOpen;
                mem_autoHide = autoHide;
                mem_autoTabChange = autoTabChange;
                mem_autoTabChangeOpen = autoTabChangeOpen;

                mem_animFormStyle = animFormStyle;
                mem_animIconStyle = animIconStyle;
                mem_animFormSpeed = animFormSpeed;
                mem_animAlphaSpeed = animAlphaSpeed;
                mem_animIconSpeed = animIconSpeed;

                mem_StartUp = RegEdit.ExistsOnStartUp("sTabLauncher", Application.ExecutablePath);
                startUpChanged = false;

                // Array.Clone copies the structs, but their Skins and Icons fields would still
                // point at the live arrays. Cloning those arrays too means later element
                // replacements leave the snapshot alone; the images themselves stay shared.
                mem_tabs = (sTab[])tabs.Clone();
                for (int i = 0; i < tabs.Length; i++)
                {
                    mem_tabs[i].Skins = (Image[])tabs[i].Skins.Clone();
                }
                for (int i = 0; i < tabs.Length; i++)
                {
                    mem_tabs[i].Icons = (sIcon[])tabs[i].Icons.Clone();
                }
                
                mem_tabCount = tabCount;

                // Config.bak is what ReloadAll restores and what LoadConfig offers after a failed
                // load.
                File.Copy(DBTools.mFilePath, ConfigPath + "Config.bak", true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Undoes changes made since SaveMem. It copies Config.bak over the main file, reloads the
        /// dataset, resets every saved field and the tab arrays, then redraws; a dock change is
        /// repositioned with the window hidden. Failures are swallowed.
        /// </summary>
        public void ReloadAll()
        {
            try
            {
                File.Copy(ConfigPath + "Config.bak", ConfigPathFull, true);
                DBTools.configDS = new ConfigDS();
                DBTools.configDS.ReadXml(ConfigPathFull);
                DBTools.configRow = null;

                Boolean dockChanged = dock != mem_dock;
                dock = mem_dock;
                TimerAnime.Interval = mem_TimerAnime;
                MinAlpha = mem_MinAlpha;
                MaxAlpha = mem_MaxAlpha;
                showIconDesc = mem_showIconDesc;
                hideCompletely = mem_hideCompletely;
                playAnimations = mem_playAnimations;
                hideSize = mem_hideSize;
                showSize = mem_showSize;
                mouseDragDistance = mem_mouseDragDistance;
                AllowCopy = mem_AllowCopy;
                openUnderTabs = mem_openUnderTabs;
                alwaysOnTop = mem_alwaysOnTop;
                onTopFullscreen = mem_ontopFullscreen;
                autoOpen = mem_autoOpen;
                autoHide = mem_autoHide;
                autoTabChange = mem_autoTabChange;
                autoTabChangeOpen = mem_autoTabChangeOpen;

                animFormStyle = mem_animFormStyle;
                animIconStyle = mem_animIconStyle;
                animFormSpeed = mem_animFormSpeed;
                animAlphaSpeed = mem_animAlphaSpeed;
                animIconSpeed = mem_animIconSpeed;

                tabCount = mem_tabCount;

                // Switching the config location copies the backup beside the executable, or points
                // DBTools back at the profile file.
                if (configOnExe != mem_configOnExe)
                {
                    configOnExe = mem_configOnExe;
                    if (configOnExe)
                    {
                        File.Copy(ConfigPath + "Config.bak", ConfigPathFullExe, true);
                        DBTools.mFilePath = ConfigPathFullExe;
                    }
                    else
                        DBTools.mFilePath = ConfigPathFull;
                }

                AlwaysOnTop();

                // Cloned again from the snapshot, so the snapshot stays intact for a later cancel.
                tabs = (sTab[])mem_tabs.Clone();
                for (int i = 0; i < mem_tabs.Length && i < tabs.Length; i++)
                {
                    tabs[i].Skins = (Image[])mem_tabs[i].Skins.Clone();
                    tabs[i].Icons = (sIcon[])mem_tabs[i].Icons.Clone();
                }
                // Rebuilt because the restored tabs may have different X values.
                tabOrder.Clear();
                for (int i = 0; i < tabs.Length; i++)
                    tabOrder.Add(tabs[i].X, i);

                CheckHideCompletely();

                // The restored tab count may be smaller than the selected index.
                if (tabIndex > tabCount-1)
                    tabIndex = 0;

                // A dock change needs ResetFormPosition, which recomputes Top, animY and iconsY
                // for the restored dock and runs FormatTabs; the window is hidden while that
                // happens.
                if (dockChanged)
                {
                    Visible = false;
                    ResetFormPosition();
                    SelectTab(tabIndex);
                    Visible = true;
                }
                else
                {
                    Me.Top = mem_FormY;
                    FormatTabs();
                    SelectTab(tabIndex);
                }

                // The registry follows the snapshot only when startUpChanged says that something
                // changed it.
                if (startUpChanged)
                {
                    if (mem_StartUp)
                        RegEdit.AddToStartUp("sTabLauncher", Application.ExecutablePath);
                    else
                        RegEdit.DeleteFromStartUp("sTabLauncher");
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// With hideCompletely, the closed bar slides out by the full height of the first tab's
        /// selected-tab skin; otherwise by the stored HideSize.
        /// </summary>
        public void CheckHideCompletely()
        {
            if (hideCompletely)
                hideSize = tabs[0].Skins[2].Height;
            else
                hideSize = DBTools.configRow.HideSize;
        }

        /// <summary>
        /// Allocates five skin slots and loads pieces 0 to 3, where piece 2 also loads piece 4. A
        /// failure asks whether to reset to defaults, which reloads everything, and otherwise
        /// exits.
        /// </summary>
        public void LoadSkins(ref sTab tab)
        {
            try
            {
                tab.Skins = new Image[5];
                for (int i = 0; i < 4; i++)
                {
                    LoadSkin(ref tab, i);
                }
            }
            catch (Exception) { 
                if (MessageBox.Show(this, ResText.ErrorLoadingSkins + Environment.NewLine + ResText.ResetDefaultConfiguration,
                    "Could not open skin file.", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ResetConfig();
                    LoadConfig();
                }
                else
                    Application.Exit();
            }
        }

        /// <summary>
        /// Loads one piece, type 4 using piece 2's path. A one-character path names a built-in
        /// resource, and anything else a file. Docked Up, the image is turned 180 degrees and
        /// mirrored horizontally, which flips it top to bottom. It is then tinted with half of each
        /// TabColor component: TabColor (200, 100, 0) passes 100, 50, 0.
        /// </summary>
        public void LoadSkin(ref sTab tab, int type)
        {
            Image skin;
            String path;
            if (type == 4)
                path = tab.SkinPaths[2];
            else
                path = tab.SkinPaths[type];
            if (path.Length == 1)
                skin = LoadSkinResource(path, type);
            else
                skin = LoadSkinFile(path, type);
            if (dock == DockEnum.Up)
                skin.RotateFlip(RotateFlipType.Rotate180FlipX);
            BitmapFilter.Color(ref skin, tab.TabColor.R / 2, tab.TabColor.G / 2, tab.TabColor.B / 2);
            tab.Skins[type] = skin;
            if (type == 2)
                LoadSkin(ref tab, 4);
        }

        /// <summary>
        /// Reads the embedded resource Tab{skin}_{type}.png; for example, skin 3 and type 1 give
        /// SLauncher.Resources.Tab3_1.png. Any failure loads style 0 of the same piece.
        /// </summary>
        private Image LoadSkinResource(String skin, int type)
        {
            try
            {
                return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("SLauncher.Resources.Tab{0}_{1}.png", skin, type)));
            }
            catch
            {
                return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("SLauncher.Resources.Tab0_{1}.png", skin, type)));
            }
        }

        /// <summary>
        /// Looks for Skins\{prefix}{piece}.png under the program folder, whatever the case of its
        /// name, as Windows finds it: the Tabs page saves prefixes in upper case. Missing or
        /// unreadable files fall back to the built-in style 0 piece. Image.FromFile keeps the file
        /// locked while the image exists.
        /// </summary>
        private Image LoadSkinFile(String path, int type)
        {
            Image img;
            String skins = Path.Combine(Application.StartupPath, "Skins"), name = Path.Combine(skins, String.Format("{0}{1}.png", path, type));
            // AllDirectories lets a prefix that names a subfolder match a file below Skins. When
            // nothing matches, the exact name is tried.
            String file = Directory.Exists(skins) ? Array.Find(Directory.GetFiles(skins, "*", SearchOption.AllDirectories), f => String.Equals(f, name, StringComparison.OrdinalIgnoreCase)) ?? name : name;
            if (File.Exists(file))
            {
                try
                {
                    img = Image.FromFile(file);
                }
                catch
                {
                    img = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("SLauncher.Resources.Tab0_{1}.png", path, type)));
                }
            }
            else
            {
                return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("SLauncher.Resources.Tab0_{1}.png", path, type)));
            }
            return img;
        }

        /// <summary>
        /// The hover image is a brightened copy; separators get an unchanged copy.
        /// </summary>
        public void SetSelectedImage(ref sIcon icon)
        {
            icon.IconSelected = (Image)icon.Icon.Clone();
            if (icon.IconType != IconTypeEnum.Separator)
                BitmapFilter.Brightness(ref icon.IconSelected, 25);
        }

        #endregion

        #region Selected Tab and Icon

        public void SelectTab(short tabId)
        {
            SelectTab(tabId, false);
        }
        public void SelectTab(short tabId, Boolean renderTab)
        {
            SelectTab(tabId, renderTab, false);
        }
        /// <summary>
        /// Makes tabId current. It sets iconsY for the dock, resyncs linked tabs from disk,
        /// optionally rerenders the tab's background, and redraws. An index past the end is
        /// ignored.
        /// </summary>
        public void SelectTab(short tabId, Boolean renderTab, Boolean forceRefresh)
        {
            if (tabId >= tabs.Length) return;

            tabIndex = tabId;
            sTab lTab = tabs[tabIndex];
            
            switch (dock)
            {
                case DockEnum.Up:
                    iconsY = lTab.IconTop;
                    break;
                case DockEnum.Down:
                    // Docked Down, the row is measured up from the bottom: formYDown 100, IconTop
                    // 19 and size 32 give iconsY 49.
                    iconsY = formYDown - lTab.IconTop - lTab.IconSize;
                    break;
            }

            // Linked tabs are compared with their folders each time they are shown.
            switch (lTab.TabType)
            {
                case TabTypeEnum.QuickLaunch:
                case TabTypeEnum.StartMenu:
                case TabTypeEnum.Startup:
                    RefreshLinkTab(tabIndex);
                    break;
                case TabTypeEnum.Player:
                    break;
                default:
                    break;
            }

            if (renderTab)
                RenderTabs(tabId);
            // While a slide runs, the timer sends the frames, so forceRefresh decides; at rest the
            // frame is always sent.
            RefreshRender((AnimFormExec == new AnimFormulaDelegate(AnimDummy)) ? true : forceRefresh);
            Mem.FlushMemory();
        }

        /// <summary>
        /// Brings a linked tab in line with its folders. Separators are kept, as are items whose
        /// LinkPath is still listed; all other items are dropped. Listed .lnk files left unmatched
        /// are added through AddIcon, which inserts into the shown tab, so tabId must be tabIndex.
        /// </summary>
        public void RefreshLinkTab(short tabId)
        {
            sTab tab = tabs[tabId];
            List<sIcon> icons = new List<sIcon>();
            List<string> links = new List<string>();
            Boolean needSerialize = false;

            // Formed as AddIcon forms item paths, folder + file name; under Mono the listing
            // itself gives "...\/name" for a folder ending in a backslash.
            if (Directory.Exists(tab.LinkFolder))
                links = new List<string>(Array.ConvertAll(Directory.GetFiles(tab.LinkFolder), f => tab.LinkFolder + Path.GetFileName(f)));
            // All-users files are listed by their full path.
            if (tab.LinkFolderAllUsers != "")
                links.AddRange(Directory.GetFiles(tab.LinkFolderAllUsers));

            foreach (sIcon icon in tab.Icons)
            {
                if (icon.IconType == IconTypeEnum.Separator)
                    icons.Add(icon);
                else if (links.Contains(icon.LinkPath))
                {
                    icons.Add(icon);
                    // Removing the matched path means a second item with the same LinkPath is not
                    // kept, and it leaves only the new files in links.
                    links.Remove(icon.LinkPath);
                }
            }

            tabs[tabId].Icons = icons.ToArray();
            // An array shorter than IconCount means items were dropped, and that must be saved.
            if (tabs[tabId].Icons.Length != tabs[tabId].IconCount)
            {
                tabs[tabId].IconCount = tabs[tabId].Icons.Length;
                needSerialize = true;
            }

            foreach (String path in links)
            {
                if (path.ToUpper().EndsWith(".LNK"))
                {
                    // Added without reselecting, because SelectTab called this method; AddIcon
                    // raises IconCount and saves on its own.
                    AddIcon(path, true, true);
                }
            }

            if (tabs[tabId].Icons.Length != tabs[tabId].IconCount)
            {
                tabs[tabId].IconCount = tabs[tabId].Icons.Length;
                needSerialize = true;
            }
             
            // Positions and rows are rewritten only when the count changed.
            if (needSerialize)
            {
                ResetIconX(tabId);
                SaveTabIcons(tabId);
            }
        }

        #endregion

        #region Manage Tab

        /// <summary>
        /// Lays out all tabs. IconTop centres the row in the body, TabSize takes the selected-tab
        /// skin width, and text and tab icon positions become pixel values for the dock.
        /// tabCorpoTotal grows to fit the longest row and the rightmost tab. Items are then placed,
        /// and every tab's background is rerendered.
        /// </summary>
        public void FormatTabs()
        {
            tabCorpoTotal = 0;
            // Taken from the shown tab's skins; RenderTabs resets it for each tab.
            tabBaseY = tabs[tabIndex].Skins[2].Height - tabs[tabIndex].Skins[4].Height;
            int maxRight = 0;
            int pitch;

            for (int i = 0; i < tabs.Length; i++)
            {
                sTab lTab = tabs[i];
                // Row width is IconCount * pitch - IconSpace: five 32-pixel items with 5-pixel
                // gaps make 5 * 37 - 5 = 180.
                pitch = (lTab.IconSize + lTab.IconSpace);

                lTab.Id = i;

                if (lTab.IconCount * pitch - lTab.IconSpace > tabCorpoTotal)
                    tabCorpoTotal = lTab.IconCount * pitch - lTab.IconSpace;
                // Centres the items in the body below the tab strip: skin heights of 100 and 30
                // with 32-pixel items give (100 - 30 - 32) / 2 = 19.
                lTab.IconTop = (lTab.Skins[2].Height - lTab.Skins[4].Height - lTab.IconSize) / 2;
                lTab.TabSize = lTab.Skins[2].Width;

                FormatTabContent(ref lTab);

                switch (dock)
                {
                    case DockEnum.Up:
                        // DescY is a percentage of the unselected-tab skin height, measured below
                        // tabBaseY: tabBaseY 70, DescY 10 and a 30-pixel skin give 70 + 2 + 3 =
                        // 75.
                        lTab.DescYGlobal = tabBaseY + 2 + (int)(lTab.DescY / 100.0 * lTab.Skins[4].Height);
                        if (lTab.TabIcon != null)
                            lTab.TabIconYGlobal = lTab.Skins[2].Height - lTab.TabIcon.Height - (int)(lTab.TabIconY / 100.0 * lTab.Skins[4].Height);
                        break;
                    case DockEnum.Down:
                        // Docked Down, the same percentages are measured from the other side,
                        // because RenderTabs draws upwards from formYDown.
                        lTab.DescYGlobal = lTab.Skins[4].Height + tabBaseY + 2 - (int)(lTab.DescY / 100.0 * lTab.Skins[4].Height);
                        lTab.TabIconYGlobal = (lTab.Skins[2].Height) - (int)((100 - lTab.TabIconY) / 100.0 * lTab.Skins[4].Height);
                        break;
                }

                // lTab is a copy, so it must be stored back.
                tabs[i] = lTab;

                if (tabs[i].X + tabs[i].TabSize > maxRight)
                    maxRight = tabs[i].X + tabs[i].TabSize;
            }

            // The body must reach the right edge of the rightmost tab.
            if (maxRight - tabs[0].Skins[0].Width > tabCorpoTotal)
                tabCorpoTotal = maxRight - tabs[0].Skins[0].Width;

            ResetIconX();
            RenderTabs();
        }

        /// <summary>
        /// Horizontal text and tab icon positions come from percentages of the unselected-tab skin
        /// width. A tab at X 130 with a 100-pixel skin and a 16-pixel icon at TabIconX 10 puts the
        /// icon at 130 + 50 - 8 + 10 = 182.
        /// </summary>
        private void FormatTabContent(ref sTab tab)
        {
            tab.DescXGlobal = tab.X + (int)(tab.DescX / 100.0 * tab.Skins[4].Width);
            if (tab.TabIcon != null)
                tab.TabIconXGlobal = tab.X + tab.Skins[4].Width / 2 - tab.TabIcon.Width / 2 + (int)(tab.TabIconX / 100.0 * tab.Skins[4].Width);
        }

        /// <summary>
        /// The last remaining tab cannot be removed; otherwise the user confirms, with No as the
        /// default.
        /// </summary>
        public void RemoveTabAsk(int tabID)
        {
            if (tabCount == 1)
            {
                MessageBox.Show(ResText.YouCantRemoveAllTabs, ResText.RemoveTab,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(String.Format(ResText.DoRemoveTab, tabs[tabID].Desc), ResText.RemoveTab,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                RemoveTab(tabID);
            }
        }

        /// <summary>
        /// Removes a tab and closes the gap. Tabs to its right move left by the distance to the
        /// next tab in screen order, Ids above it move down by one in the array and in the rows,
        /// and the leftmost tab becomes selected. Tabs at X 20, 130 and 240 with the middle one
        /// removed leave 20 and 130. Errors are swallowed.
        /// </summary>
        public void RemoveTab(int tabID)
        {
            try
            {
                int largura = 0;
                int removedX = tabs[tabID].X;
                // The gap stays 0 when the removed tab is the rightmost.
                if (tabOrder.IndexOfValue(tabID) < tabCount - 1)
                    largura = tabs[tabOrder.Values[tabOrder.IndexOfValue(tabID)+1]].X - tabs[tabID].X;
                DBTools.GetTabRow(tabID).Delete();
                tabOrder.Clear();
                for (int i = 0; i < tabCount; i++)
                {
                    if (tabs[i].X > removedX)
                    {
                        tabs[i].X -= largura;
                        DBTools.GetTabRow(i).TabX = tabs[i].X;
                    }
                    if (i > tabID)
                    {
                        tabs[i].Id = i - 1;
                        DBTools.GetTabRow(i).Id = i - 1;
                    }
                    // tabOrder is rebuilt with the new Ids, which match the array once the element
                    // is removed below.
                    if (i != tabID)
                        tabOrder.Add(tabs[i].X, tabs[i].Id);
                }
                List<sTab> lTabs = new List<sTab>(tabs);
                lTabs.RemoveAt(tabID);
                tabs = lTabs.ToArray();
                DBTools.SaveDS();
                tabCount--;
                tabIndex = (short)tabOrder.Values[0];
                FormatTabs();
                SelectTab(tabIndex);
            }
            catch (Exception) { }
        }

        #endregion

        #region Manage Icon

        public void ResetIconX()
        {
            foreach(sTab tab in tabs)
            {
                ResetIconX(tab.Id);
            }
        }
        /// <summary>
        /// Places a tab's items according to its IconAlign, then fills DescX, clears the bounce
        /// offset and resets the drawn width. X values include the width of the left end piece.
        /// </summary>
        public void ResetIconX(int tabId)
        {
            sTab tab = tabs[tabId];
            int pitch = tab.IconSize + tab.IconSpace;
            int x;
            for (int i = 0; i < tab.Icons.Length; i++)
            {
                sIcon icon = tab.Icons[i];
                switch (tab.IconAlign)
                {
                    case IconAlign.Left:
                        icon.X = tab.Skins[0].Width + i * pitch;
                        break;
                    case IconAlign.Center:
                        // Row centred in the body: a body of 300 and four items of pitch 37 give
                        // 150 - 74 = 76 past the left piece.
                        x = tabCorpoTotal / 2 - tab.IconCount * pitch / 2;
                        icon.X = tab.Skins[0].Width + x + i * pitch;
                        break;
                    case IconAlign.Right:
                        // The last item's right edge lands on the body's right edge. With a body
                        // of 300 and pitch 37, the last item starts at 300 + 5 - 37 = 268 and ends
                        // at 300 for a 32-pixel icon.
                        icon.X = tab.Skins[0].Width + tabCorpoTotal + tab.IconSpace - (tab.IconCount - i) * pitch;
                        break;
                    case IconAlign.NearTab:
                        // Centres the row under the tab. If the row would run past the left end,
                        // or fills the body exactly, it falls back to Left; if it would run past
                        // the right end, it falls back to Right.
                        int halfRowWidth = tab.IconCount * pitch / 2;
                        int center = tab.X + tab.TabSize / 2;
                        if (tab.IconCount * pitch == tabCorpoTotal || center - halfRowWidth < tab.Skins[0].Width)
                            icon.X = tab.Skins[0].Width + i * pitch;
                        else if (center + halfRowWidth > (tabCorpoTotal + tab.Skins[0].Width))
                            icon.X = tab.Skins[0].Width + tabCorpoTotal + tab.IconSpace - (tab.IconCount - i) * pitch;
                        else
                            icon.X = center - halfRowWidth + i * pitch;
                        break;
                    case IconAlign.Spread:
                        // A single item is centred. Otherwise the spacing spreads the items edge
                        // to edge, and when that gap is at least an icon wide it is recomputed
                        // with margins equal to the gaps. A body of 300 and three 32-pixel items
                        // give (300 - 96) / 2 = 102, so (300 - 96) / 4 = 51 and the items start
                        // 51, 134 and 217 past the left piece.
                        if (tab.IconCount == 1)
                        {
                            x = tabCorpoTotal / 2 - tab.IconSize / 2;
                            icon.X = tab.Skins[0].Width + x;
                        }
                        else
                        {
                            int space = (tabCorpoTotal - tab.IconCount * tab.IconSize) / (tab.IconCount - 1);
                            if (space < tab.IconSize)
                            {
                                icon.X = tab.Skins[0].Width + i * (tab.IconSize + space);
                            }
                            else
                            {
                                space = (tabCorpoTotal - tab.IconCount * tab.IconSize) / (tab.IconCount + 1);
                                icon.X = tab.Skins[0].Width + space + i * (tab.IconSize + space);
                            }
                        }
                        break;
                }
                icon.DescX = icon.X + tab.IconSize / 2;
                icon.AnimYAdd = 0;
                icon.AnimWidth = tab.IconSize;

                // Written into the array, because icon is a copy.
                tabs[tabId].Icons[i] = icon;

                // Passes the array element by reference, so the new separator image stays in the
                // tab.
                if (tabId == RefreshSeparatorForTab)
                    RefreshSeparator(ref tabs[tabId].Icons[i], tab.IconSize);
            }
        }

        /// <summary>
        /// Passes a y three pixels into the item row; the three-argument overload subtracts animY
        /// from it first.
        /// </summary>
        private int GetIconID(int x)
        {
            return GetIconID(x, (int)iconsY + 3, tabIndex);
        }
        private int GetIconID(int x, int y)
        {
            // Resets an out-of-range selection to the first tab before the hit test.
            if (tabIndex >= tabs.Length)
                tabIndex = 0;
            return GetIconID(x, y, tabIndex);
        }
        /// <summary>
        /// Returns the item under a point, or -1. y is turned into bar coordinates by removing
        /// animY, and x must already exclude animX. Both edges count, so with IconSpace 0 a shared
        /// edge belongs to the left item.
        /// </summary>
        private int GetIconID(int x, int y, int tabId)
        {
            y -= (int)animY;
            if (y < iconsY || y > iconsY + tabs[tabId].IconSize)
                return -1;
            int i = 0;
            foreach (sIcon icon in tabs[tabId].Icons)
            {
                if (x >= icon.X && x <= icon.X + tabs[tabId].IconSize)
                    return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Hit-tests the tab strip by y, then calls GetTabIDX for x. Docked Up, the strip lies
        /// below tabBaseY; docked Down, it is the top rows, as tall as the first tab's
        /// unselected-tab skin.
        /// </summary>
        private short GetTabID()
        {
            switch (dock)
            {
                case DockEnum.Up:
                    if (mouseMoveY - animY > tabBaseY)
                        return GetTabIDX();
                    else
                        return -1;
                case DockEnum.Down:
                    if (mouseMoveY - animY < tabs[0].Skins[4].Height)
                        return GetTabIDX();
                    else
                        return -1;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Scans from the rightmost tab to the leftmost, so where two tabs overlap the right one
        /// wins.
        /// </summary>
        private short GetTabIDX()
        {
            for (int i = tabCount - 1; i >= 0; i--)
            {
                int j = tabOrder.Values[i];
                sTab lTab = tabs[j];
                if (mouseMoveX >= lTab.X && mouseMoveX <= lTab.X + lTab.TabSize)
                {
                    return (short)j;
                }
            }
            return -1;
        }

        /// <summary>
        /// Insertion index for a drop at x: the first item whose centre lies right of x. Items at
        /// 20, 57 and 94 with size 32 give index 1 for x 70, since 70 &lt; 57 + 16. Past the last
        /// centre it returns IconCount, which means append.
        /// </summary>
        private int GetIconNewID(int x)
        {
            for (int i = 0; i < tabs[tabIndex].IconCount; i++)
            {
                if (x < tabs[tabIndex].Icons[i].X + tabs[tabIndex].IconSize / 2)
                    return i;
            }
            return tabs[tabIndex].IconCount;
        }

        private void AddIcon(String run) { AddIcon(run, false, false); }
        private void AddIcon(String run, bool refreshLinkFolder) { AddIcon(run, refreshLinkFolder, false); }
        /// <summary>
        /// Adds an item at the pointer position in the shown tab: either the dragged item, when
        /// dragInterno is set, or a new item built from run, which is a path or an HTTP text.
        /// refreshLinkFolder says run is already a file in the tab's folder. dontRefresh skips
        /// SelectTab, which RefreshLinkTab needs because SelectTab called it. Failures are
        /// swallowed and nothing is added.
        /// </summary>
        private void AddIcon(String run, bool refreshLinkFolder, bool dontRefresh)
        {
            try
            {
                sIcon icon = new sIcon();
                String iconPath = "";
                // A linked tab needs a shortcut in its folder for each new item, unless the item
                // comes from that folder.
                Boolean useShortcut = (!refreshLinkFolder) && tabs[tabIndex].LinkFolder != "";
                // Read before anything else, so the drop position is the current pointer.
                int iconId = GetIconNewID(mouseMoveX);

                // Internal drag: the copy taken by StartDrag is inserted as it is, and dragInterno
                // is cleared so that later adds build new items.
                if (dragInterno)
                {
                    dragInterno = false;
                    icon = dragIcon;
                    icon.AnimYAdd = 0;

                    if (useShortcut && icon.IconType != IconTypeEnum.Separator)
                    {
                        // An item with no target borrows its description, or _, to name the
                        // shortcut: a Desc of Notes gives Notes.lnk.
                        if (icon.Run == "")
                        {
                            icon.Run = icon.Desc;
                            if (icon.Run == "")
                                icon.Run = "_";
                        }
                        if (icon.Run.ToLower().EndsWith(".lnk"))
                        {
                            String linkPath = tabs[tabIndex].LinkFolder + Path.GetFileName(icon.Run);
                            File.Copy(icon.Run, linkPath, true);
                            icon.LinkPath = linkPath;
                        }
                        else
                        {
                            String linkPath = tabs[tabIndex].LinkFolder + Path.GetFileNameWithoutExtension(icon.Run) + ".lnk";
                            Shortcuts.CreateShortcut(linkPath, icon.Run);
                            icon.LinkPath = linkPath;
                        }
                    }
                }
                else
                {
                    if (File.Exists(run) || Directory.Exists(run))
                    {
                        icon.Desc = Path.GetFileNameWithoutExtension(run);
                        // A .pls with one entry (no File2) becomes an item for File1, with Title1
                        // as its description when present and an icon from SysIcons. Other
                        // playlists keep the file itself as the target.
                        switch (Path.GetExtension(run).ToUpper())
                        {
                            case ".M3U":
                            case ".M3U8":
                                break;
                            case ".PLS":
                                IniFile ini = new IniFile(run);
                                if (ini.GetString("playlist", "File2") == "")
                                {
                                    String file = ini.GetString("playlist", "File1");
                                    if (file != "")
                                    {
                                        String title = ini.GetString("playlist", "Title1");
                                        if (title != "")
                                            icon.Desc = title;
                                        else
                                            icon.Desc = Path.GetFileNameWithoutExtension(run);
                                        iconPath = SysIcons + ",168";
                                        run = file;
                                    }
                                }
                                break;
                        }               
                    }
                    else if (run.ToUpper().StartsWith("HTTP"))
                    {
                        // Text dropped from a browser may hold the URL and the title on separate
                        // lines; the first line becomes the target and the last the description.
                        String[] splits = run.Split('\n');
                        if (splits.Length > 0)
                        {
                            icon.Desc = run.Split('\n')[splits.Length - 1];
                            run = splits[0];
                        }
                        else
                            icon.Desc = run;
                    }
                    else
                        return;
                    icon.Arguments = "";
                    icon.StartIn = "";
                    icon.Key = -1;
                    icon.AnimYAdd = 0;
                    icon.AnimWidth = tabs[tabIndex].IconSize;
                    // The file in the tab's folder is itself the backing shortcut.
                    if (refreshLinkFolder)
                        icon.LinkPath = run;

                    // For a dropped shortcut, the arguments, working folder and icon are read from
                    // it, and its target becomes the item's Run. A folder target is also used as
                    // the icon source.
                    if (run.ToLower().EndsWith(".lnk"))
                    {
                        icon.Arguments = Shortcuts.GetArguments(run);
                        icon.StartIn = Shortcuts.GetStartIn(run);
                        iconPath = Shortcuts.GetIconPath(run);
                        String app = Shortcuts.GetApp(run);
                        if (Directory.Exists(app))
                            iconPath = app;

                        if (!refreshLinkFolder)
                        {
                            // On a linked tab the shortcut is copied into the folder, replacing
                            // one of the same name. An empty target, or one containing {, makes
                            // the copy itself the target.
                            if (useShortcut)
                            {
                                String linkPath = tabs[tabIndex].LinkFolder + Path.GetFileName(run);
                                if (File.Exists(linkPath))
                                    File.Delete(linkPath);
                                File.Copy(run, linkPath, true);
                                icon.LinkPath = linkPath;
                                if (app == "" || app.Contains("{"))
                                    app = linkPath;
                            }
                            else if (app == "" || app.Contains("{"))
                            {
                                // On an unlinked tab with an unusable target, the shortcut is
                                // copied into the tab's own folder under ConfigPath\Tabs and run
                                // from there, so the item does not depend on the dropped file.
                                String path = ConfigPath + "Tabs\\Tab" + tabIndex + "\\";
                                if (!Directory.Exists(path))
                                    Directory.CreateDirectory(path);

                                app = path + Path.GetFileName(run);
                                if (File.Exists(app))
                                    File.Delete(app);
                                File.Copy(run, app, true);
                            }
                        }
                        else
                        {
                            // For a shortcut from the tab's own folder, an unusable target makes
                            // the shortcut itself the target.
                            if (app == "" || app.Contains("{"))
                                app = run;
                        }
                            
                        run = app;
                    }
                    else if (useShortcut)
                    {
                        // Any other file on a linked tab gets a new shortcut in the folder, named
                        // after the file.
                        String linkPath = tabs[tabIndex].LinkFolder + Path.GetFileNameWithoutExtension(run) + ".lnk";
                        Shortcuts.CreateShortcut(linkPath, run);
                        icon.LinkPath = linkPath;
                    }

                    icon.Run = run;

                    if (iconPath != "")
                    {
                        icon.Icon = IconTools.LoadIcon(iconPath);
                        icon.IconPath = iconPath;
                    }
                    else
                    {
                        icon.Icon = IconTools.LoadIcon(run);
                        // IconTools.newIconPath is read as the LoadIcon call above left it.
                        icon.IconPath = IconTools.newIconPath;
                    }
                    icon.IconOriginal = (Image)icon.Icon.Clone();

                    SetSelectedImage(ref icon);
                }
                    
                // Set from the final Run, for both internal and new items.
                icon.Folder = Directory.Exists(icon.Run);

                List<sIcon> icons = new List<sIcon>(tabs[tabIndex].Icons);
                // GetIconNewID returns IconCount to mean append.
                if (iconId >= tabs[tabIndex].IconCount)
                    icons.Add(icon);
                else
                    icons.Insert(iconId, icon);

                tabs[tabIndex].Icons = icons.ToArray();
                tabs[tabIndex].IconCount++;

                // The row width may change, so the layout and backgrounds are rebuilt before the
                // rows are rewritten.
                FormatTabs();
                if (!dontRefresh)
                    SelectTab(tabIndex);
                SaveTabIcons(tabIndex);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Inserts an empty item or separator at the pointer position in the shown tab, saves the
        /// tab and opens the properties form on the new item. Failures are swallowed.
        /// </summary>
        private void AddIconNew(bool isSeparator)
        {
            try
            {
                sIcon icon = new sIcon();
                Boolean useShortcut = tabs[tabIndex].LinkFolder != "";
                int iconId = GetIconNewID(mouseMoveX);

                icon.Desc = "";
                icon.Run = "";
                icon.Arguments = "";
                icon.StartIn = "";
                icon.Key = -1;
                icon.AnimYAdd = 0;
                icon.AnimWidth = tabs[tabIndex].IconSize;
                icon.LinkPath = "";
                
                if (isSeparator)
                {
                    icon.IconType = IconTypeEnum.Separator;
                    // Separators need no shortcut; the IconPath Separator stands for the default
                    // separator image.
                    icon.Icon = IconTools.ImageDefaultSeparator();
                    icon.IconPath = "Separator";
                }
                else
                {
                    icon.IconType = IconTypeEnum.Application;
                    icon.Icon = IconTools.ImageDefault();
                    icon.IconPath = "";
                    // On a linked tab the item needs a shortcut in the folder, or RefreshLinkTab
                    // drops it. Its Run is empty, so the shortcut is named "_", numbered when taken.
                    if (useShortcut)
                    {
                        icon.LinkPath = tabs[tabIndex].LinkFolder + "_.lnk";
                        for (int n = 2; File.Exists(icon.LinkPath); n++)
                            icon.LinkPath = tabs[tabIndex].LinkFolder + "_" + n + ".lnk";
                        Shortcuts.CreateShortcut(icon.LinkPath, icon.Run);
                    }
                }
                icon.IconOriginal = (Image)icon.Icon.Clone();

                SetSelectedImage(ref icon);

                List<sIcon> icons = new List<sIcon>(tabs[tabIndex].Icons);
                if (iconId >= tabs[tabIndex].IconCount)
                    icons.Add(icon);
                else
                    icons.Insert(iconId, icon);
                tabs[tabIndex].Icons = icons.ToArray();
                tabs[tabIndex].IconCount++;

                FormatTabs();
                SelectTab(tabIndex);
                SaveTabIcons(tabIndex);

                Forms.IconConfig.ShowMe(tabIndex, iconId, true);
            }
            catch (Exception) { }
        }

        public void AddIconSpecial(String run, String desc, IconTypeEnum iconType)
        {
            AddIconSpecial(run, desc, run, iconType, true);
        }
        public void AddIconSpecial(String run, String desc, IconTypeEnum iconType, Boolean refresh)
        {
            AddIconSpecial(run, desc, run, iconType, refresh);
        }
        /// <summary>
        /// Appends an item of the given type to the end of the shown tab, taking its image from
        /// IconPath, which the shorter overloads set to run. Exceptions reach the caller, and
        /// refresh false leaves the redraw to it.
        /// </summary>
        public void AddIconSpecial(String run, String desc, String IconPath, IconTypeEnum iconType, Boolean refresh)
        {
            sIcon icon = new sIcon();

            icon.IconType = iconType;
            icon.Run = run;
            icon.Desc = desc;
            icon.Arguments = "";
            icon.StartIn = "";
            icon.Key = -1;
            icon.IconPath = IconPath;
            icon.Icon = IconTools.LoadIcon(IconPath);
            icon.IconOriginal = (Image)icon.Icon.Clone();

            SetSelectedImage(ref icon);

            List<sIcon> icons = new List<sIcon>(tabs[tabIndex].Icons);
            icons.Add(icon);
            tabs[tabIndex].Icons = icons.ToArray();
            tabs[tabIndex].IconCount++;

            FormatTabs();
            if (refresh)
                SelectTab(tabIndex);

            SaveTabIcons(tabIndex);
        }

        private void RemoveIcon()
        {
            RemoveIcon(clickTabId, clickIconId, false);
        }
        private void RemoveIcon(bool keepLink)
        {
            RemoveIcon(clickTabId, clickIconId, keepLink);
        }
        public void RemoveIcon(short tabId, int iconId)
        {
            RemoveIcon(tabId, iconId, false);
        }
        /// <summary>
        /// Removes an item and deletes its backing shortcut on a linked tab, unless keepLink is set
        /// or the item is a separator; a failed delete is ignored. The rows are saved before the
        /// layout is rebuilt and the shown tab redrawn.
        /// </summary>
        public void RemoveIcon(short tabId, int iconId, bool keepLink)
        {
            try
            {
                List<sIcon> icons = new List<sIcon>(tabs[tabId].Icons);

                if (!keepLink && tabs[tabId].Icons[iconId].IconType != IconTypeEnum.Separator && tabs[tabId].LinkFolder != "")
                {
                    try
                    {
                        File.Delete(icons[iconId].LinkPath);
                    }
                    catch { }
                }

                icons.RemoveAt(iconId);

                tabs[tabId].Icons = icons.ToArray();
                tabs[tabId].IconCount--;

                SaveTabIcons(tabId);
                FormatTabs();
                SelectTab(tabIndex);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Rewrites a tab's item rows from its Icons array. Existing rows for the tab are removed,
        /// separator rows by removing their linked separator row. Then one row is added per item,
        /// with Ids from 0 in array order, each passed to DBTools.SaveSeparator, and the dataset is
        /// saved. Array order is what persists.
        /// </summary>
        private void SaveTabIcons(int tabId)
        {
            ConfigDS.IconRow iconRow;
            int id;
            ConfigDS.IconRow newRow;

            foreach (DataRow row in DBTools.configDS.Icon.Select("TabID = " + tabId, "ID"))
            {
                iconRow = (ConfigDS.IconRow)row;
                if (!iconRow.IsIconTypeNull() && iconRow.IconType == (int)IconTypeEnum.Separator && !iconRow.IsSeparatorIdNull())
                    DBTools.configDS.Separator.RemoveSeparatorRow(iconRow.SeparatorRow);
                else
                    DBTools.configDS.Icon.RemoveIconRow(iconRow);
            }

            id = 0;
            foreach (sIcon icon in tabs[tabId].Icons)
            {
                newRow = DBTools.configDS.Icon.NewIconRow();
                newRow.Id = id;
                newRow.TabID = tabId;
                newRow.IconType = (byte)icon.IconType;
                newRow.Description = icon.Desc;
                newRow.Run = icon.Run;
                newRow.Arguments = icon.Arguments;
                newRow.StartIn = icon.StartIn;
                newRow.Icon = icon.IconPath;
                newRow.Key = icon.Key;
                newRow.KeyDesc = icon.KeyDesc;
                newRow.LinkPath = icon.LinkPath;
                newRow.Folder = icon.Folder;
                newRow.FolderBrowse = icon.FolderBrowse;
                newRow.Random = icon.Random;
                newRow.Repeat = icon.Repeat;
                newRow.Crossfade = icon.Crossfade;
                DBTools.SaveSeparator(newRow, icon);
                DBTools.configDS.Icon.AddIconRow(newRow);
                id++;
            }
            DBTools.SaveDS();
        }
        #endregion

        #region TopMostStuff

        /// <summary>
        /// Applies alwaysOnTop and raises the window; ShowForm calls it on each open.
        /// </summary>
        public void AlwaysOnTop()
        {
            TopMost = alwaysOnTop;
            BringToFront();
        }
        #endregion

        /// <summary>
        /// Closes the bar when another window takes focus, unless it is already closed, is held
        /// open, or has the pointer.
        /// </summary>
        private void FrmLauncher_Deactivate(object sender, EventArgs e)
        {
            if (!readyToHide || stayOpen || mouseOnForm || AnimForm == AnimFormEnum.StopedHide) return;
            HideForm();
        }

        #region Menus

        /// <summary>
        /// Creates the menu items with captions in the current language and fills menuTab and
        /// menuLauncher. menuLockIcons and menuLockIconsTab share MenuLockIcons and are kept
        /// checked alike. Every popup of the three menus sets emMenu.
        /// </summary>
        public void MakeMenus()
        {
            menuLockIcons = new MenuItem("&" + ResText.LockIcons, new EventHandler(MenuLockIcons));
            menuLockIconsTab = new MenuItem("&" + ResText.LockIcons, new EventHandler(MenuLockIcons));
            menuLockIconsSpecial = new MenuItem("&" + ResText.LockIcons, new EventHandler(MenuLockIcons));
            menuLockForm = new MenuItem("&" + ResText.LockForm, new EventHandler(MenuLockForm));
            menuLockTabs = new MenuItem("&" + ResText.LockTabs, new EventHandler(MenuLockTabs));
            menuIconFolderBrowse = new MenuItem("&" + ResText.BrowseFolder, new EventHandler(MenuIconFolderBrowse));
            menuIconRandom = new MenuItem("&" + ResText.Random, new EventHandler(MenuIconRandom));
            menuIconRepeat = new MenuItem("&" + ResText.Repeat, new EventHandler(MenuIconRepeat));
            menuIconCrossfade = new MenuItem("&" + ResText.Crossfade, new EventHandler(MenuIconCrossfade));

            menuLockForm.Checked = DBTools.configRow.LockForm;
            menuLockTabs.Checked = (DBTools.configRow.IsLockTabsNull()) ? false : DBTools.configRow.LockTabs;
            menuLockIcons.Checked = DBTools.configRow.LockIcons;
            menuLockIconsTab.Checked = menuLockIcons.Checked;

            menuTab.MenuItems.Clear();
            menuTab.MenuItems.Add(new MenuItem("&" + ResText.Properties, new EventHandler(MenuOptionsTab)));
            menuTab.MenuItems.Add("-");
            menuTab.MenuItems.Add(new MenuItem("&" + ResText.RenameTab, new EventHandler(MenuTabRename)));
            menuTab.MenuItems.Add(new MenuItem("&" + ResText.RemoveTab, new EventHandler(MenuTabRemove)));
            menuTab.Popup += new EventHandler(MenuPopup);
            menuIcon.Popup += new EventHandler(MenuPopup);

            menuLauncher.MenuItems.Clear();
            menuLauncher.MenuItems.Add(new MenuItem("&" + ResText.Options, new EventHandler(MenuOptions)));
            menuLauncher.MenuItems.Add("-");
            menuLauncher.MenuItems.Add(new MenuItem("&" + ResText.AddNewItem, new EventHandler(MenuIconAdd)));
            menuLauncher.MenuItems.Add(new MenuItem("&" + ResText.AddSeparator, new EventHandler(MenuIconAddSeparator)));
            menuLauncher.MenuItems.Add("-");
            menuLauncher.MenuItems.Add(menuLockIconsTab);
            menuLauncher.MenuItems.Add(menuLockTabs);
            menuLauncher.MenuItems.Add(menuLockForm);
            menuLauncher.MenuItems.Add("-");
            menuLauncher.MenuItems.Add(new MenuItem("&" + ResText.About, new EventHandler(MenuAbout)));
            menuLauncher.MenuItems.Add("-");
            menuLauncher.MenuItems.Add(new MenuItem("&" + ResText.Exit, new EventHandler(MenuExit)));
            menuLauncher.Popup += new EventHandler(MenuPopup);
        }
        /// <summary>
        /// Rebuilds menuIcon for the clicked item. Its commands depend on the item type, with
        /// playlist options on Player tabs and folder browsing for folder items, followed by the
        /// add and lock entries. It opens at the mouse-down point, with animX added back to get
        /// window coordinates.
        /// </summary>
        private void ShowIconMenu()
        {
            sIcon icon = tabs[tabIndex].Icons[clickIconId];
            menuIcon.MenuItems.Clear();
            menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Properties, new EventHandler(MenuIconProperties)));
            menuIcon.MenuItems.Add("-");

            #region Item types
            switch (icon.IconType)
            {
                case IconTypeEnum.Application:
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Rename, new EventHandler(MenuIconRename)));
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Remove, new EventHandler(MenuIconRemove)));
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.FindTarget, new EventHandler(MenuIconFindTarget)));
                    if (tabs[clickTabId].TabType == TabTypeEnum.Player)
                    {
                        if (IconTools.IsPlayList(icon.Run))
                        {
                            menuIconRandom.Checked = icon.Random;
                            menuIconRepeat.Checked = icon.Repeat;
                            menuIconCrossfade.Checked = icon.Crossfade;
                            menuIcon.MenuItems.Add("-");
                            menuIcon.MenuItems.Add(menuIconRandom);
                            menuIcon.MenuItems.Add(menuIconRepeat);
                            menuIcon.MenuItems.Add(new MenuItem("&" + ResText.RefreshPlayList, new EventHandler(MenuIconRefreshList)));
                        }
                    }
                    else if (icon.Folder)
                    {
                        menuIconFolderBrowse.Checked = icon.FolderBrowse;
                        menuIcon.MenuItems.Add("-");
                        menuIcon.MenuItems.Add(menuIconFolderBrowse);
                    }
                    break;
                case IconTypeEnum.Separator:
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Remove, new EventHandler(MenuIconRemove)));
                    break;
                case IconTypeEnum.Player:
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Rename, new EventHandler(MenuIconRename)));
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Remove, new EventHandler(MenuIconRemove)));
                    break;
                case IconTypeEnum.Plugin:
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Rename, new EventHandler(MenuIconRename)));
                    menuIcon.MenuItems.Add(new MenuItem("&" + ResText.Remove, new EventHandler(MenuIconRemove)));
                    break;
                default:
                    break;
            }
            #endregion
            menuIcon.MenuItems.Add("-");
            menuIcon.MenuItems.Add(new MenuItem("&" + ResText.AddNewItem, new EventHandler(MenuIconAdd)));
            menuIcon.MenuItems.Add(new MenuItem("&" + ResText.AddSeparator, new EventHandler(MenuIconAddSeparator)));
            menuIcon.MenuItems.Add("-");
            menuIcon.MenuItems.Add(menuLockIcons);
            menuIcon.Show(this, new Point(mouseDownX + (int)animX, mouseDownY));
        }

        private void MenuPopup(object sender, EventArgs e)
        {
            emMenu = true;
        }
        private void MenuCollapse(object sender, EventArgs e)
        {
            stayOpen = false;
        }
        /// <summary>
        /// stayOpen and ShowForm keep the bar open during the input dialog. The name is stored in
        /// the array and in the row, and the bar then closes after the usual delay.
        /// </summary>
        private void MenuTabRename(object sender, EventArgs e)
        {
            stayOpen = true;
            ShowForm();
            tabs[clickTabId].Desc = Forms.InputText.InputBox(String.Format(ResText.RenameTabDesc, tabs[clickTabId].Desc), tabs[clickTabId].Desc);
            FormatTabs();
            SelectTab(clickTabId);
            DBTools.GetTabRow(clickTabId).Description = tabs[clickTabId].Desc;
            DBTools.SaveDS();
            stayOpen = false;
            HideFormWithDelay();
        }
        private void MenuTabRemove(object sender, EventArgs e)
        {
            stayOpen = true;
            ShowForm();
            RemoveTabAsk(clickTabId);
            stayOpen = false;
            HideFormWithDelay();
        }
        private void MenuOptions(object sender, EventArgs e)
        {
            Forms.Options.ShowMe(Forms.Options.OptionMenus.General);
        }
		private void MenuOptionsTab(object sender, EventArgs e)
		{
			Forms.Options.ShowMe(Forms.Options.OptionMenus.Tabs);
		}
        /// <summary>
        /// Lock settings are saved as soon as they change. FrmMouseMove reads these items to decide
        /// whether bar, tab or item drags may start.
        /// </summary>
        private void MenuLockForm(object sender, EventArgs e)
        {
            menuLockForm.Checked = !menuLockForm.Checked;
            DBTools.configRow.LockForm = menuLockForm.Checked;
            DBTools.SaveDS();
        }
        private void MenuLockTabs(object sender, EventArgs e)
        {
            menuLockTabs.Checked = !menuLockTabs.Checked;
            DBTools.configRow.LockTabs = menuLockTabs.Checked;
            DBTools.SaveDS();
        }
        private void MenuLockIcons(object sender, EventArgs e)
        {
            menuLockIcons.Checked = !menuLockIcons.Checked;
            menuLockIconsTab.Checked = menuLockIcons.Checked;
            DBTools.configRow.LockIcons = menuLockIcons.Checked;
            DBTools.SaveDS();
        }
        /// <summary>
        /// The row is picked by its position, clickIconId, among the tab's item rows.
        /// </summary>
        private void MenuIconRename(object sender, EventArgs e)
        {
            stayOpen = true;
            ShowForm();
            tabs[clickTabId].Icons[clickIconId].Desc = Forms.InputText.InputBox(String.Format(ResText.RenameDesc, tabs[clickTabId].Icons[clickIconId].Desc), tabs[clickTabId].Icons[clickIconId].Desc);
            SelectTab(clickTabId);
            DBTools.GetTabRow(clickTabId).GetIconRows()[clickIconId].Description = tabs[clickTabId].Icons[clickIconId].Desc;
            DBTools.SaveDS();
            stayOpen = false;
            HideFormWithDelay();
        }
        private void MenuIconRemove(object sender, EventArgs e)
        {
            stayOpen = true;
            ShowForm();
            sIcon icon = tabs[tabIndex].Icons[clickIconId];

            if (frmIconConfigOn)
            {
                MessageBox.Show(String.Format(ResText.YouCantRemoveItem, Environment.NewLine), 
                    ResText.RemoveItem, MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Each case asks a different question: a separator gets a plain yes or no, an item on
            // a linked tab gets a warning about the folder that is answered with OK, and any other
            // item gets yes or no.
            Boolean process = false;
            if (icon.IconType == IconTypeEnum.Separator)
                process = (MessageBox.Show(ResText.DoRemoveSeparator, ResText.RemoveItem,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
            else if (tabs[tabIndex].LinkFolder != "")
                process = (MessageBox.Show(String.Format(ResText.RemovingFromLinkedTab, Path.GetDirectoryName(tabs[tabIndex].LinkFolder), 
                    icon.Desc, Path.GetDirectoryName(tabs[tabIndex].LinkFolder)) + "\n" + ResText.DoContinue, ResText.RemoveItem,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK);
            else
                process = (MessageBox.Show(String.Format(ResText.DoRemoveItem,icon.Desc), ResText.RemoveItem,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);

            if (process)
                RemoveIcon();

            stayOpen = false;
            HideFormWithDelay();
        }
        private void MenuIconAdd(object sender, EventArgs e)
        {
            AddIconNew(false);
        }
        private void MenuIconAddSeparator(object sender, EventArgs e)
        {
            AddIconNew(true);
        }
        private void MenuIconProperties(object sender, EventArgs e)
        {
            Forms.IconConfig.ShowMe(clickTabId, clickIconId, false);
        }
        private void MenuIconFindTarget(object sender, EventArgs e)
        {
            Classes.Tools.FindTarget(tabs[clickTabId].Icons[clickIconId].Run);
        }

        private void MenuAbout(object sender, EventArgs e)
        {
            new Forms.About().ShowDialog();
        }
        private void MenuExit(object sender, EventArgs e)
        {
            Application.Exit();
        }
        private void MenuIconRefreshList(object sender, EventArgs e)
        {
            AudioPlugin.Me(tabs[clickTabId].PluginAudioId).RefreshList(tabs[tabIndex].Icons[clickIconId].Run);
        }

        private void MenuIconFolderBrowse(object sender, EventArgs e)
        {
            try
            {
                menuIconFolderBrowse.Checked = !menuIconFolderBrowse.Checked;
                tabs[clickTabId].Icons[clickIconId].FolderBrowse = menuIconFolderBrowse.Checked;
                DBTools.GetIconRow(clickTabId, clickIconId).FolderBrowse = menuIconFolderBrowse.Checked;
                DBTools.SaveDS();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// If this is the item the player last started on this tab, the plugin gets the new value
        /// at once; the value is computed before the check mark flips.
        /// </summary>
        private void MenuIconRandom(object sender, EventArgs e)
        {
            try
            {
                if (clickIconIdPlayer == clickIconId && clickTabIdPlayer == tabIndex) AudioPlugin.Me(tabs[clickTabId].PluginAudioId).Random = !menuIconRandom.Checked;
                menuIconRandom.Checked = !menuIconRandom.Checked;
                tabs[clickTabId].Icons[clickIconId].Random = menuIconRandom.Checked;
                DBTools.GetIconRow(clickTabId, clickIconId).Random = menuIconRandom.Checked;
                DBTools.SaveDS();
            }
            catch (Exception) { }
        }

        private void MenuIconRepeat(object sender, EventArgs e)
        {
            try
            {
                if (clickIconIdPlayer == clickIconId && clickTabIdPlayer == tabIndex) AudioPlugin.Me(tabs[clickTabId].PluginAudioId).Repeat = !menuIconRepeat.Checked;
                menuIconRepeat.Checked = !menuIconRepeat.Checked;
                tabs[clickTabId].Icons[clickIconId].Repeat = menuIconRepeat.Checked;
                DBTools.GetIconRow(clickTabId, clickIconId).Repeat = menuIconRepeat.Checked;
                DBTools.SaveDS();
            }
            catch (Exception) { }
        }

        private void MenuIconCrossfade(object sender, EventArgs e)
        {
            try
            {
                if (clickIconIdPlayer == clickIconId && clickTabIdPlayer == tabIndex) AudioPlugin.Me(tabs[clickTabId].PluginAudioId).Crossfade = !menuIconCrossfade.Checked;
                menuIconCrossfade.Checked = !menuIconCrossfade.Checked;
                tabs[clickTabId].Icons[clickIconId].Crossfade = menuIconCrossfade.Checked;
                DBTools.GetIconRow(clickTabId, clickIconId).Crossfade = menuIconCrossfade.Checked;
                DBTools.SaveDS();
            }
            catch (Exception) { }
        }

        #endregion

        #region Mouse
        /// <summary>
        /// Entering cancels a pending hide. Unless a drag runs, auto open is off or the bar is
        /// already open, the tab under the pointer is noted and the bar opens now or after
        /// autoOpenDelay ticks.
        /// </summary>
        private void FrmMouseEnter(object sender, EventArgs e)
        {
            mouseOnForm = true;
            autoHideDelayIndex = 0;
            if (emDrag || !autoOpen || AnimForm == AnimFormEnum.StopedShow) return;

            SetMouseMoveTabId();
            if (autoOpenDelay == 0)
                ShowForm();
            else
            {
                autoOpenDelayIndex = autoOpenDelay;
                TimerAnime.Enabled = true;
            }
        }

        /// <summary>
        /// Leaving cancels pending opens and tab changes, and the first leave after a menu pops up
        /// is swallowed. Otherwise the hover highlight and the now-playing text are cleared and,
        /// when allowed, the bar closes after the delay.
        /// </summary>
        private void FrmMouseLeave(object sender, EventArgs e)
        {
            mouseOnForm = false;
            autoOpenDelayIndex = 0;
            autoTabChangeDelayIndex = 0;
            autoTabChangeTo = tabIndex;
            if (emMenu)
            {
                emMenu = false;
                return;
            }
            TestShowingNowPlaying();
            if (IdIconMouseOver != -1)
            {
                IdIconMouseOver = -1;
                RefreshRender(true);
            }
            if (emDrag || !readyToHide || stayOpen || AnimForm == AnimFormEnum.StopedHide) return;
            HideFormWithDelay();
        }

        /// <summary>
        /// Records the press in bar coordinates and what it hit: an item first, then a tab, else
        /// the bar background. Pressing on a tab while closed, or anywhere on the line of a
        /// completely hidden bar, which counts as tab 0, opens the bar and clears mouseButton so
        /// that the release does nothing.
        /// </summary>
        private void FrmMouseDown(object sender, MouseEventArgs e)
        {
            if (emDrag) return;

            mouseDownX = e.X - (int)animX;
            mouseDownY = e.Y;
            mouseMoveX = mouseDownX;
            mouseMoveY = mouseDownY;
            clickComponent = ComponentEnum.Form;
            mouseButton = e.Button;

            try
            {
                int iconId = GetIconID(mouseDownX, mouseDownY);
                if (iconId >= 0)
                {
                    clickIconId = iconId;
                    clickTabId = tabIndex;
                    clickComponent = ComponentEnum.Icon;
                    return;
                }
                else
                {
                    short tabId = GetTabID();
                    if (tabId == -1 && hideCompletely && AnimForm == AnimFormEnum.StopedHide)
                    {
                        tabId = 0;
                    }
                    if (tabId >= 0)
                    {
                        clickTabId = tabId;
                        mouseMoveTabId = tabId;
                        clickComponent = ComponentEnum.Tab;
                        if (AnimForm == AnimFormEnum.StopedHide)
                        {
                            mouseButton = MouseButtons.None;
                            readyToHide = autoHide;
                            ShowForm();
                        }
                        return;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Ends a bar move by saving animX as FormX, or a tab move by rekeying the tab in tabOrder
        /// under its new X and saving TabX. Otherwise it acts on the press recorded by
        /// FrmMouseDown. Left on a tab selects it, left on an item runs it if released over the
        /// same item, and left on the background closes the bar when autoHide is off. Right opens
        /// the tab, item or bar menu.
        /// </summary>
        private void FrmMouseUp(object sender, MouseEventArgs e)
        {
            if (emDragForm)
            {
                emDragForm = false;
                if (dock == DockEnum.Up || dock == DockEnum.Down)
                    DBTools.configRow.FormX = (int)animX;
                else
                    DBTools.configRow.FormY = (int)animY;
                DBTools.SaveDS();
                return;
            }
            if (emDragTab)
            {
                emDragTab = false;
                tabOrder.RemoveAt(tabOrder.IndexOfValue(dragTabId));
                tabOrder.Add(tabs[dragTabId].X, dragTabId);
                FormatTabs();

                RefreshRender(true);
                DBTools.GetTabRow(dragTabId).TabX = tabs[dragTabId].X;
                DBTools.SaveDS();
                return;
            }
            
            if (emDrag) return;

            try
            {
                switch (clickComponent)
                {
                    case ComponentEnum.Tab:
                        switch (mouseButton)
                        {
                            case MouseButtons.Left:
                                // With no auto features, clicking the tab already shown closes the
                                // bar. With autoTabChange on and autoHide off, a click selects the
                                // tab and then closes the bar.
                                if (!autoTabChange && !autoHide && tabIndex == clickTabId)
                                {
                                    HideForm();
                                }
                                else
                                {
                                    SelectTab(clickTabId);
                                }
                                if (autoTabChange && !autoHide)
                                {
                                    HideForm();
                                }
                                break;
                            case MouseButtons.Right:
                                menuTab.Show(this, new Point(mouseDownX + (int)animX, mouseDownY));
                                break;
                        }
                        break;
                    case ComponentEnum.Icon:
                        switch (mouseButton)
                        {
                            case MouseButtons.Left:
                                readyToHide = true;
                                try
                                {
                                    if (clickIconId == GetIconID(e.X - (int)animX, e.Y))
                                        ExecuteApp();
                                }
                                catch(Exception) {}
                                break;
                            case MouseButtons.Right:
                                ShowIconMenu();
                                break;
                        }
                        break;
                    default:
                        switch (mouseButton)
                        {
                            case MouseButtons.Left:
                                if (!autoHide)
                                    HideForm();
                                break;
                            case MouseButtons.Right:
                                menuLauncher.Show(this, new Point(mouseDownX + (int)animX, mouseDownY));
                                break;
                        }
                        break;
                }
            }
            catch
            {
                switch (mouseButton)
                {
                    case MouseButtons.Left:
                        break;
                    case MouseButtons.Right:
                        menuLauncher.Show(this, new Point(mouseDownX + (int)animX, mouseDownY));
                        break;
                }
            }

            mouseButton = MouseButtons.None;
        }

        /// <summary>
        /// Ignored while the bar is closed and auto open is off. During a bar move, animX follows
        /// the pointer; during a tab move, the tab follows it. Otherwise the pointer is tracked,
        /// and with the left button held past mouseDragDistance on an unlocked component, a drag
        /// starts.
        /// </summary>
        private void FrmMouseMove(object sender, MouseEventArgs e)
        {
            if (!autoOpen && AnimForm == AnimFormEnum.StopedHide) return;
            if (emDragForm)
            {
                // mouseMoveX still holds the grab point in bar coordinates, so the bar keeps its
                // offset under the pointer.
                animX = e.X - mouseMoveX;
                RefreshRender(true);
                return;
            }
            else if (emDragTab)
            {
                sTab lTab = tabs[dragTabId];
                int x = e.X - dragTabX;
                // Clamped to the left end piece. Positions within 10 pixels of another tab are
                // refused, which keeps the tabOrder keys distinct.
                if (x < lTab.Skins[0].Width) x = lTab.Skins[0].Width;
                for (int i = 0; i < tabCount; i++)
                    if (i != dragTabId && x >= tabs[i].X - 10 && x <= tabs[i].X + 10)
                        return;
                tabs[dragTabId].X = x;
                FormatTabContent(ref tabs[dragTabId]);

                if (tabs[dragTabId].IconAlign == IconAlign.NearTab)
                    ResetIconX(dragTabId);
                FormatTabs();
                RefreshRender(true);
                return;
            }
            // Under Mono the form still gets mouse moves while an item drag runs.
            else if (emDrag || dragInterno) return;

            mouseMoveX = e.X - (int)animX;
            mouseMoveY = e.Y;

            if (mouseButton == MouseButtons.Left && ((clickComponent == ComponentEnum.Form && !menuLockForm.Checked)
                || (clickComponent == ComponentEnum.Tab && !menuLockTabs.Checked)
                || (clickComponent == ComponentEnum.Icon && !menuLockIcons.Checked)))
            {
                // With a distance of 20 and a press at (100, 50), the drag starts once x leaves 80
                // to 120 or y leaves 30 to 70.
                if (mouseMoveX > mouseDownX + mouseDragDistance
                    || mouseMoveX < mouseDownX - mouseDragDistance
                    || mouseMoveY > mouseDownY + mouseDragDistance
                    || mouseMoveY < mouseDownY - mouseDragDistance)
                {
                    StartDrag();
                    return;
                }
            }
            MouseMoveManage(autoTabChange);
        }

        /// <summary>
        /// Hover logic shared by mouse and drag moves. With descriptions on and the bar open, a
        /// change of hovered item or of openWith redraws, and resting on an item cancels a pending
        /// tab change. Otherwise the tab under the pointer may be selected now or after
        /// autoTabChangeDelay ticks, and the player tab's now-playing text is shown or hidden.
        /// </summary>
        private void MouseMoveManage(Boolean CheckChangeTab)
        {
            int iconId;
            if (showIconDesc && !haltSelectionAnimation)
            {
                iconId = GetIconID(mouseMoveX, mouseMoveY);
                Boolean oldOpenWith = openWith;
                int offset = tabs[tabIndex].IconSize / 4;
                // openWith needs the pointer in the middle half of an item: a 32-pixel icon at X
                // 100 gives 108 to 124. An internal drag qualifies only over another item, and not
                // when the dragged item's Run ends with EXE.
                openWith = emDrag && iconId >= 0
                        && mouseMoveX >= tabs[tabIndex].Icons[iconId].X + offset
                        && mouseMoveX <= tabs[tabIndex].Icons[iconId].X + tabs[tabIndex].IconSize - offset
                        && (!dragInterno || (iconId != clickIconId && !dragIcon.Run.ToUpper().EndsWith("EXE")));

                if (iconId != IdIconMouseOver || openWith != oldOpenWith)
                {
                    if (openWith)
                        openWith = true;
                    IdIconMouseOver = iconId;

                    // Sent to the window only at rest; during a slide the timer sends the frames.
                    RefreshRender(AnimFormExec == new AnimFormulaDelegate(AnimDummy));
                    return;
                }
                else if (iconId >= 0)
                {
                    autoTabChangeDelayIndex = 0;
                    TestShowingNowPlaying();
                    return; 
                }
            }
            short tabId = GetTabID();
            if (tabId >= 0)
            {
                mouseMoveTabId = tabId;
                if (AnimForm == AnimFormEnum.StopedHide) return; 
                // Acts when no change is pending or the pointer is on a tab other than the pending
                // target. Back on the shown tab during a countdown, the target becomes that tab,
                // so the countdown ends by selecting what is already shown.
                if (CheckChangeTab && (autoTabChangeDelayIndex <= 0 || tabId != autoTabChangeTo))
                {
                    
                    if (autoTabChangeDelayIndex > 0 && tabId == tabIndex)
                        autoTabChangeTo = tabIndex;
                    else if (tabId != tabIndex)
                    {
                        if (autoTabChangeDelay == 0)
                        {
                            SelectTab(tabId, false, true);
                            TestShowingNowPlaying();
                            return; 
                        }
                        else
                        {
                            autoTabChangeDelayIndex = autoTabChangeDelay;
                            autoTabChangeTo = tabId;
                            TimerAnime.Enabled = true;
                            TestShowingNowPlaying();
                            return;
                        }
                    }
                }

                // The now-playing text appears over the shown Player tab only if that tab started
                // the last played item.
                if (!isShowingNowPlaying
                    && tabId == tabIndex
                    && tabs[tabIndex].TabType == TabTypeEnum.Player
                    && clickTabIdPlayer == tabIndex)
                {
                        isShowingNowPlaying = true;
                        RefreshRender(true);
                }

            }
            else
            {
                autoTabChangeDelayIndex = 0;
                TestShowingNowPlaying();
            }
        }
        private void TestShowingNowPlaying()
        {
            if (isShowingNowPlaying)
            {
                isShowingNowPlaying = false;
                RefreshRender(true);
            }
        }
        /// <summary>
        /// Converts the screen pointer to bar coordinates. The window's Left is formX, 0 or
        /// negative, so window x is screen x - formX: a leftmost screen at -1280 and screen x 100
        /// give window x 1380, from which animX is then subtracted.
        /// </summary>
        private void SetMouseMoveTabId()
        {
            Point mousePosition = Control.MousePosition;
            mouseMoveY = mousePosition.Y - this.Top;
            mouseMoveX = mousePosition.X - (int)animX + Math.Abs(formX);
            mouseMoveTabId = GetTabID();
        }

        #endregion

        #region Drag/Drop
        /// <summary>
        /// Begins the drag chosen by the press. A tab or bar move is only flagged here, for
        /// FrmMouseMove and FrmMouseUp to carry out. An item drag runs a full DoDragDrop here and
        /// then applies the result.
        /// </summary>
        private void StartDrag()
        {
            switch (clickComponent)
            {
                case ComponentEnum.Tab:
                    dragTabId = clickTabId;
                    // The pointer's offset from the tab's left edge in window coordinates, kept
                    // constant while the tab follows the pointer.
                    dragTabX = mouseDownX - tabs[dragTabId].X + (int)animX;
                    emDragTab = true;
                    break;
                case ComponentEnum.Form:
                    emDragForm = true;
                    break;
                case ComponentEnum.Icon:
                    try
                    {
                        dragInterno = true;
                        dropInterno = false;
                        dragIcon = tabs[clickTabId].Icons[clickIconId];
                        dragStartTab = tabIndex;
                        // The item in the tab is dimmed, while dragIcon keeps the copy taken
                        // before, which later calls write back.
                        BitmapFilter.Alpha(ref tabs[tabIndex].Icons[clickIconId].Icon, -150);
                        RefreshRender(true);

                        DragDropEffects eff;

                        // With AllowCopy the drag carries a shortcut file, either the item's own
                        // .lnk or one made in the temp folder and named after Desc, so other
                        // programs can accept it. Otherwise, or if that fails, it carries only a
                        // marker string.
                        if (AllowCopy)
                        {
                            try
                            {
                                String[] toDrag = new String[1];
                                if (dragIcon.Run.ToLower().EndsWith(".lnk"))
                                    toDrag[0] = dragIcon.Run;
                                else
                                {
                                    String linkPath = Path.GetTempPath() + dragIcon.Desc + ".lnk";
                                    Shortcuts.CreateShortcut(linkPath, dragIcon.Run);
                                    toDrag[0] = linkPath;
                                }
                                // DoDragDrop returns when the drop ends; by then FrmDragDrop has
                                // set dropInterno if the drop landed on the bar.
                                eff = DoDragDrop(new DataObject(DataFormats.FileDrop, toDrag), DragDropEffects.Copy | DragDropEffects.Move);
                            }
                            catch (Exception)
                            {
                                eff = DoDragDrop(new DataObject(DataFormats.StringFormat, "sTabLauncher"), DragDropEffects.Copy | DragDropEffects.Move);
                            }
                        }
                        else
                        {
                            eff = DoDragDrop(new DataObject(DataFormats.StringFormat, "sTabLauncher"), DragDropEffects.Copy | DragDropEffects.Move);
                        }
                        
                        // Under Mono the drop on the bar can arrive after DoDragDrop returns.
                        for (int wait = 0; wait < 10 && !dropInterno; wait++)
                        {
                            Thread.Sleep(20);
                            Application.DoEvents();
                        }
                        // With the properties form open, the item is only restored.
                        if (frmIconConfigOn)
                        {
                            tabs[clickTabId].Icons[clickIconId] = dragIcon;
                        }
                        else
                        {
                            switch (eff)
                            {
                                // Copy: the item is restored and, if it was dropped on the bar, a
                                // copy is inserted at the drop point.
                                case DragDropEffects.Copy:
                                    tabs[clickTabId].Icons[clickIconId] = dragIcon;
                                    if (dropInterno)
                                        AddIcon("INTERNO");
                                    break;
                                // A move onto the middle of an item runs that item with the
                                // dragged target as a quoted argument. Elsewhere on the bar it
                                // repositions the item, and dropped outside the bar the item is
                                // removed.
                                case DragDropEffects.Move:
                                    if (dropInterno)
                                    {
                                        if (openWith)
                                        {
                                            tabs[clickTabId].Icons[clickIconId] = dragIcon;
                                            int id = GetIconID(mouseMoveX);
                                            sIcon icon = tabs[tabIndex].Icons[id];
                                            if (icon.Run != "")
                                            {
                                                WorkerArgument args = new WorkerArgument();
                                                args.Run = icon.Run;
                                                args.Arguments = "\"" + dragIcon.Run + "\"";
                                                args.StartIn = icon.StartIn;
                                                args.Desc = icon.Desc;
                                                args.UseCmd = false;
                                                args.TabType = tabs[tabIndex].TabType;
                                                while (worker.IsBusy)
                                                {
                                                    Thread.Sleep(100);
                                                    Application.DoEvents();
                                                }
                                                worker.RunWorkerAsync(args);

                                                StartIconAnim(id);
                                            }

                                            break;
                                        }
                                        else
                                        {
                                            int newId = GetIconNewID(mouseMoveX);
                                            // Within one linked tab the shortcut is kept and
                                            // reused: AddIcon with refreshLinkFolder set makes no
                                            // new shortcut, and RemoveIcon with keepLink leaves
                                            // the file that the moved item still points to.
                                            Boolean useShortcut = (tabs[tabIndex].LinkFolder != "" && tabIndex == clickTabId);
                                            if (clickIconId == newId && tabIndex == clickTabId)
                                            {
                                                tabs[clickTabId].Icons[clickIconId] = dragIcon;
                                            }
                                            else
                                            {
                                                AddIcon("INTERNO", useShortcut, true);
                                                if (tabIndex == clickTabId)
                                                {
                                                    // Inserting before the original on the same tab
                                                    // shifts it right by one, so the index that
                                                    // RemoveIcon uses is raised.
                                                    if (newId < clickIconId)
                                                        clickIconId++;
                                                }
                                                RemoveIcon(useShortcut);
                                            }
                                        }
                                    }
                                    else
                                        RemoveIcon();
                                    break;
                                default:
                                    tabs[clickTabId].Icons[clickIconId] = dragIcon;
                                    break;
                            }
                        }
                        RefreshRender(true);
                        dragInterno = false;
                    }
                    catch (Exception)
                    {
                        // On any failure the item is put back as it was.
                        tabs[clickTabId].Icons[clickIconId] = dragIcon;
                        dragInterno = false;
                    }
                    break;
            }
            mouseButton = MouseButtons.None;
        }

        /// <summary>
        /// Drags of this bar's own items show as moves, and outside files and text as copies. The
        /// bar opens now or after autoOpenDelay ticks.
        /// </summary>
        private void FrmDragEnter(object sender, DragEventArgs e)
        {
            emDrag = true;
            autoHideDelayIndex = 0;

            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                if (dragInterno)
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.Copy;
            }

            SetMouseMoveTabId();
            if (autoOpenDelay == 0)
                ShowForm();
            else
            {
                autoOpenDelayIndex = autoOpenDelay;
                TimerAnime.Enabled = true;
            }
        }

        private void FrmDragOver(object sender, DragEventArgs e)
        {
            // Drag coordinates are screen-based and are converted as in SetMouseMoveTabId.
            mouseMoveX = e.X - (int)animX + Math.Abs(formX);
            mouseMoveY = e.Y - Top;
            // Passing true means that during drags, hovering a tab may switch to it even with
            // autoTabChange off.
            MouseMoveManage(true);
        }

        /// <summary>
        /// Mirrors FrmMouseLeave for drags and also ends emDrag.
        /// </summary>
        private void FrmDragLeave(object sender, EventArgs e)
        {
            emDrag = false;
            autoOpenDelayIndex = 0;
            autoTabChangeDelayIndex = 0;
            autoTabChangeTo = tabIndex;
            if (emMenu)
            {
                emMenu = false;
                return;
            }
            if (IdIconMouseOver != -1)
            {
                IdIconMouseOver = -1;
                RefreshRender(true);
            }
            if (AnimForm != AnimFormEnum.StopedHide && readyToHide && !stayOpen) 
                HideFormWithDelay();
        }

        /// <summary>
        /// An internal drop only sets dropInterno; StartDrag applies it once DoDragDrop returns.
        /// External files dropped on the middle of an item run that item with all the files as
        /// quoted, space-separated arguments, for example "a.txt" "b.txt"; dropped elsewhere, each
        /// file becomes a new item. Dropped text is passed to AddIcon. Errors are swallowed.
        /// </summary>
        private void FrmDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                emDrag = false;
                if (dragInterno)
                {
                    dropInterno = true;
                    return;
                }
                if (frmIconConfigOn) return;

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    String[] arquivos = e.Data.GetData(DataFormats.FileDrop) as String[];
                    if (arquivos != null)
                    {
                        if (openWith)
                        {
                            String quotedPaths = "";
                            for (int i = 0; i < arquivos.Length; i++)
                                quotedPaths += "\"" + arquivos[i] + "\" ";
                            int id = GetIconID(mouseMoveX);
                            sIcon icon = tabs[tabIndex].Icons[id];
                            if (icon.Run != "")
                            {
                                WorkerArgument args = new WorkerArgument();
                                args.Run = icon.Run;
                                args.Arguments = quotedPaths.Trim();
                                args.StartIn = icon.StartIn;
                                args.Desc = icon.Desc;
                                args.UseCmd = false;
                                args.TabType = tabs[tabIndex].TabType;
                                while (worker.IsBusy)
                                {
                                    Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                                worker.RunWorkerAsync(args);

                                StartIconAnim(id);
                            }
                            
                        }
                        else
                        {
                            for (int i = 0; i < arquivos.Length; i++)
                                AddIcon(arquivos[i]);
                        }
                    }    
                }
                else if (e.Data.GetDataPresent(DataFormats.StringFormat))
                {
                    AddIcon(e.Data.GetData(DataFormats.StringFormat) as String);
                }
            }
            catch (Exception)
            {
            
            }
        }
        #endregion

        #region Keyboard
        /// <summary>
        /// Item hotkeys come first: every item on any tab whose Key equals the pressed KeyData
        /// runs, and nothing else happens. Otherwise menu keys open the menu of the selected item,
        /// arrows and Tab change tab or item with wrap-around, Escape closes, function keys pick an
        /// item by index, and Enter picks the selected item. Every key that reaches the end of the
        /// switch opens a closed bar.
        /// </summary>
        private void FrmLauncher_KeyDown(object sender, KeyEventArgs e)
        {
            short iconId = -1;
            Boolean executed = false;

            for (short i = 0; i < tabs.Length; i++)
            {
                for (int j = 0; j < tabs[i].IconCount; j++)
                {
                    if (tabs[i].Icons[j].Key == (int)e.KeyData)
                    {
                        executed = true;
                        ExecuteApp(i, j);
                    } 
                }
            }

            if (executed) return;

            switch (e.KeyData)
            {
                case Keys.Apps:
                case Keys.LMenu:
                case Keys.RMenu:
                case Keys.Menu | Keys.Alt:
                    if (IdIconMouseOver >= 0 && IdIconMouseOver < tabs[tabIndex].IconCount)
                    {
                        clickTabId = tabIndex;
                        clickIconId = IdIconMouseOver;
                        ShowIconMenu();
                    }
                    break;

                case Keys.Up:
                case Keys.Down:
                case Keys.Tab:
                case Keys.Tab | Keys.Shift:
                    IdIconMouseOver = 0;
                    // Up and Shift+Tab go to the previous tab, and Down and Tab to the next,
                    // wrapping at both ends.
                    if (e.KeyCode != Keys.Down && (e.Shift || e.KeyCode == Keys.Up))
                    {
                        int index = tabIndex - 1;
                        if (index < 0) index = tabs.Length - 1;
                        SelectTab((short)index);
                    }
                    else
                    {
                        int index = tabIndex + 1;
                        if (index >= tabs.Length) index = 0;
                        SelectTab((short)index);
                    }
                    break;

                case Keys.Home:
                    // Setting -1 before stepping forward selects the first non-separator;
                    // IconCount before stepping back selects the last.
                    IdIconMouseOver = -1;
                    SelectNextIcon();
                    break;
                case Keys.End:
                    IdIconMouseOver = tabs[tabIndex].IconCount;
                    SelectPreviousIcon();
                    break;
                case Keys.Left:
                    SelectPreviousIcon();
                    break;
                case Keys.Right:
                    SelectNextIcon();
                    break;

                case Keys.Escape:
                    HideForm();
                    return;

                // From here on, iconId holds an item index of the selected tab: F1 runs
                // item 0, F2 item 1, and so on up to F20.
                case Keys.F1:
                    iconId = 0;
                    break;
                case Keys.F2:
                    iconId = 1;
                    break;
                case Keys.F3:
                    iconId = 2;
                    break;
                case Keys.F4:
                    iconId = 3;
                    break;
                case Keys.F5:
                    iconId = 4;
                    break;
                case Keys.F6:
                    iconId = 5;
                    break;
                case Keys.F7:
                    iconId = 6;
                    break;
                case Keys.F8:
                    iconId = 7;
                    break;
                case Keys.F9:
                    iconId = 8;
                    break;
                case Keys.F10:
                    iconId = 9;
                    break;
                case Keys.F11:
                    iconId = 10;
                    break;
                case Keys.F12:
                    iconId = 11;
                    break;
                case Keys.F13:
                    iconId = 12;
                    break;
                case Keys.F14:
                    iconId = 13;
                    break;
                case Keys.F15:
                    iconId = 14;
                    break;
                case Keys.F16:
                    iconId = 15;
                    break;
                case Keys.F17:
                    iconId = 16;
                    break;
                case Keys.F18:
                    iconId = 17;
                    break;
                case Keys.F19:
                    iconId = 18;
                    break;
                case Keys.F20:
                    iconId = 19;
                    break;

                case Keys.IMEConvert:
                case Keys.IMENonconvert:
                case Keys.IMEAccept:
                case Keys.IMEModeChange:
                case Keys.PageUp:
                case Keys.PageDown:
                case (Keys)0x5E:
                case Keys.Sleep:
                case Keys.NumPad0:
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                case Keys.Multiply:
                case Keys.Add:
                case Keys.Separator:
                case Keys.Subtract:
                case Keys.Decimal:
                case Keys.Divide:
                    return;
                case Keys.Enter:
                    if (IdIconMouseOver >= 0)
                        iconId = (short)IdIconMouseOver;
                    break;
                case Keys.Space:
                    break;
                default:
                    return;
            }
            
            // Items run only while the bar is open; with the bar closed, the key just opens it.
            if (AnimForm != AnimFormEnum.StopedHide && iconId >= 0 && iconId < tabs[tabIndex].IconCount)
            {
                clickIconId = iconId;
                ExecuteApp();
            }

            if (AnimForm == AnimFormEnum.StopedHide)
                ShowForm();
        }

        /// <summary>
        /// Moves the selection right, wrapping to 0 and skipping separators. If every item is a
        /// separator, the loop stops where it began, on a separator. With items 0 and 1 where item
        /// 1 is a separator, moving from 0 lands on 0 again.
        /// </summary>
        private void SelectNextIcon()
        {
            if (tabs[tabIndex].IconCount == 0) return;
            IdIconMouseOver++;
            if (IdIconMouseOver >= tabs[tabIndex].IconCount)
                IdIconMouseOver = 0;
            int start = IdIconMouseOver;
            do
            {
                if (tabs[tabIndex].Icons[IdIconMouseOver].IconType != IconTypeEnum.Separator) break;
                IdIconMouseOver++;
                if (IdIconMouseOver >= tabs[tabIndex].IconCount) IdIconMouseOver = 0;
            } while (start != IdIconMouseOver);
            RefreshRender(true);
        }

        /// <summary>
        /// Mirror of SelectNextIcon that moves left and wraps to the last item.
        /// </summary>
        private void SelectPreviousIcon()
        {
            if (tabs[tabIndex].IconCount == 0) return;
            IdIconMouseOver--;
            if (IdIconMouseOver < 0)
                IdIconMouseOver = tabs[tabIndex].IconCount - 1;
            int start = IdIconMouseOver;
            do
            {
                if (tabs[tabIndex].Icons[IdIconMouseOver].IconType != IconTypeEnum.Separator) break;
                IdIconMouseOver--;
                if (IdIconMouseOver < 0) IdIconMouseOver = tabs[tabIndex].IconCount - 1;
            } while (start != IdIconMouseOver);
            RefreshRender(true);
        }

        #endregion

        #region Timers

        /// <summary>
        /// Starts the one-second timer that refits the window to the screens and keeps it on top.
        /// </summary>
        public void StartTimer()
        {
            timerSchedule = new System.Windows.Forms.Timer(this.components);
            timerSchedule.Tick += new EventHandler(TimerSchedule_Tick);
            timerSchedule.Interval = 1000;
            timerSchedule.Start();
        }

        /// <summary>
        /// Recomputes the width and left edge over all screens, moves the window for the dock, and
        /// handles full-screen applications.
        /// </summary>
        private void TimerSchedule_Tick(object sender, EventArgs e)
        {
            try
            {
                totalWidth = 0;
                formX = 0;
                foreach (Screen screen in Screen.AllScreens)
                {
                    totalWidth += screen.Bounds.Width;
                    if (formX > screen.Bounds.Left)
                        formX = screen.Bounds.Left;
                }
                this.Width = totalWidth;

                switch (dock)
                {
                    case DockEnum.Up:
                        formYInitGlobal = formYInit;
                        this.Top = formYInitGlobal;
                        this.Left = formX;
                        break;
                    case DockEnum.Down:
                        // Docked Down, Top is measured from the bottom of the screen at (0, 0): a
                        // height of 1080, a 100-pixel skin and formYInit 0 give 980.
                        formYInitGlobal = Screen.GetBounds(new Point(0, 0)).Height - tabs[0].Skins[2].Height - formYInit;
                        this.Top = formYInitGlobal;
                        this.Left = formX;
                        break;
                }
                // When FullScreen reports a full-screen application and onTopFullscreen is off, the
                // bar goes behind it. Top-most is reasserted only while the bar is closed.
                if (!onTopFullscreen && FullScreen.HasFullScreenApp())
                {
                    TopMost = false;
                    SendToBack();
                }
                else
                {
                    if (alwaysOnTop && AnimForm == AnimFormEnum.StopedHide)
                    {
                        TopMost = true;
                        BringToFront();
                        BringToFront();
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region Render
        /// <summary>
        /// A closed, completely hidden bar shows only its line; otherwise the current frame is
        /// sent.
        /// </summary>
        public void RefreshFormOrHideCompletely()
        {
            if (hideCompletely && AnimForm == AnimFormEnum.StopedHide)
                RefreshHideCompletely();
            else
                RefreshForm();
        }

        /// <summary>
        /// Sends the current frame. It clears bitmapForm and draws a faint 2-pixel line at the
        /// docked edge when hideCompletely is set. It then copies bitmapRender shifted down by
        /// animY, which is negative when docked Up, and updates the window with the current
        /// opacity.
        /// </summary>
        public void RefreshForm() 
        {
            graphForm.Clear(Color.Transparent);
            if (hideCompletely)
            {
                using (SolidBrush line = new SolidBrush(Color.FromArgb(20, Color.LightGray)))
                {
                    switch (dock)
                    {
                        case DockEnum.Up:
                            graphForm.FillRectangle(line, new RectangleF(0, 0, totalWidth, 2));
                            break;
                        case DockEnum.Down:
                            graphForm.FillRectangle(line, new RectangleF(0, formHeight - 2, totalWidth, 2));
                            break;
                    }
                }
            }
            graphForm.DrawImage(bitmapRender, 0, animY, bitmapRender.Width, bitmapRender.Height);
            SetBitmap(bitmapForm, (byte)opacity);
        }

        /// <summary>
        /// Does nothing unless hideCompletely is set. Otherwise it resets the fade to its closed
        /// state and draws the 2-pixel line that stands for the hidden bar, across all screens or,
        /// with openUnderTabs, only as wide as the bar from animX. It sends that at a constant
        /// alpha of 10.
        /// </summary>
        private void RefreshHideCompletely()
        {
            if (!hideCompletely) return;
            SetAnimAlpha_Hide();

            graphForm.Clear(Color.Transparent);

            switch (dock)
            {
                case DockEnum.Up:
                    if (openUnderTabs)
                    {
                        sTab lTab = tabs[0];
                        graphForm.FillRectangle(new SolidBrush(Color.LightGray), new RectangleF(animX, 0, tabCorpoTotal + lTab.Skins[0].Width + lTab.Skins[3].Width, 2));
                    }
                    else
                        graphForm.FillRectangle(new SolidBrush(Color.LightGray), new RectangleF(0, 0, totalWidth, 2));
                    break;
                case DockEnum.Down:
                    if (openUnderTabs)
                    {
                        sTab lTab = tabs[0];
                        graphForm.FillRectangle(new SolidBrush(Color.LightGray), new RectangleF(animX, formHeight - 2, tabCorpoTotal + lTab.Skins[0].Width + lTab.Skins[3].Width, 2));
                    }
                    else
                        graphForm.FillRectangle(new SolidBrush(Color.LightGray), new RectangleF(0, formHeight - 2, totalWidth, 2));
                    break;
            }

            SetBitmap(bitmapForm, (byte)10);
        }

        /// <summary>
        /// Draws the shown tab into bitmapRender: its prerendered background at animX, then each
        /// item at its X plus its bounce offset. The hovered item, when it is not a separator and
        /// descriptions are on, uses its hover image, gets corner arrows when openWith is set, and
        /// has its description drawn as outlined text. The player's now-playing text follows.
        /// refreshForm also sends the frame, and errors skip the frame.
        /// </summary>
        public void RefreshRender(bool refreshForm)
        {
            try
            {
                sTab lTab = tabs[tabIndex];
                graphRender.Clear(Color.Transparent);
                graphRender.DrawImage(lTab.bitmapRender, animX, 0, lTab.bitmapRender.Width, lTab.bitmapRender.Height);

                int i = 0;
                int bordaIcone, lado, size;
                foreach (sIcon icon in lTab.Icons)
                {
                    if (showIconDesc && i == IdIconMouseOver && icon.IconType != IconTypeEnum.Separator)
                    {
                        graphRender.DrawImage(icon.IconSelected, icon.X + animX, iconsY + icon.AnimYAdd, icon.AnimWidth, lTab.IconSize);
                        if (openWith)
                        {
                            // With a 16-pixel arrow, a 32-pixel icon and 5-pixel spacing, the left
                            // arrows start at X - 10 and the right ones at X + 27, and the top
                            // arrows sit 10 pixels above the row.
                            bordaIcone = lTab.IconSize - lTab.IconSpace;
                            lado = SLauncher.Properties.Resources.ArrowD1.Width - 6;
                            size = SLauncher.Properties.Resources.ArrowD1.Width; 
                            graphRender.DrawImage(SLauncher.Properties.Resources.ArrowD1, icon.X - lado + animX, iconsY - lado, size, size);
                            graphRender.DrawImage(SLauncher.Properties.Resources.ArrowD2, icon.X + bordaIcone + animX, iconsY - lado, size, size);
                            graphRender.DrawImage(SLauncher.Properties.Resources.ArrowD3, icon.X + bordaIcone + animX, iconsY + bordaIcone, size, size);
                            graphRender.DrawImage(SLauncher.Properties.Resources.ArrowD4, icon.X - lado + animX, iconsY + bordaIcone, size, size);
                        }

                        graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        textPath = new GraphicsPath(FillMode.Alternate);
                        // A 1000-pixel box centred on DescX, with centred alignment, puts the text
                        // centred above or below the icon inside a 100-pixel-tall box that touches
                        // the row.
                        if (lTab.IconFontPosition == IconFontPosition.Up)
                            textPath.AddString(icon.Desc, lTab.IconFont.FontFamily, (int)lTab.IconFont.Style, lTab.IconFont.Size, new RectangleF(icon.DescX - 500 + animX, iconsY - 100, 1000, 100), formaDown);
                        else
                            textPath.AddString(icon.Desc, lTab.IconFont.FontFamily, (int)lTab.IconFont.Style, lTab.IconFont.Size, new RectangleF(icon.DescX - 500 + animX, iconsY + lTab.IconSize, 1000, 100), formaUp);
                        graphRender.DrawPath(lTab.IconPen, textPath);
                        graphRender.FillPath(lTab.IconBrush, textPath);
                        graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    }
                    else
                        graphRender.DrawImage(icon.Icon, icon.X + animX, iconsY + icon.AnimYAdd, icon.AnimWidth, lTab.IconSize);
                    i++;
                }

                if (isShowingNowPlaying)
                {
                    graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    textPath = new GraphicsPath(FillMode.Alternate);
                    // Centred on the tab: docked Up the text goes below the item row, docked Down
                    // above it.
                    if (dock == DockEnum.Up)
                        textPath.AddString(AudioPlugin.Me(tabs[tabIndex].PluginAudioId).NowPlaying, lTab.IconFont.FontFamily, (int)lTab.IconFont.Style, lTab.IconFont.Size, new RectangleF(lTab.X + lTab.TabSize / 2 - 500 + animX, iconsY + lTab.IconSize, 1000, 100), formaUp);
                    else
                        textPath.AddString(AudioPlugin.Me(tabs[tabIndex].PluginAudioId).NowPlaying, lTab.IconFont.FontFamily, (int)lTab.IconFont.Style, lTab.IconFont.Size, new RectangleF(lTab.X + lTab.TabSize / 2 - 500 + animX, iconsY - 100, 1000, 100), formaDown);
                    graphRender.DrawPath(lTab.IconPen, textPath);
                    graphRender.FillPath(lTab.IconBrush, textPath);
                    graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                }

                if (refreshForm)
                    RefreshFormOrHideCompletely();

            }
            catch (Exception) { }
        }

        public void RenderTabs()
        {
            for (short i = 0; i < tabs.Length; i++)
                RenderTabs(i);
        }

        /// <summary>
        /// Prerenders the bar as it looks with TabId selected, into that tab's own bitmap, 100
        /// pixels tall and as wide as both end pieces plus the body. The other tabs are drawn
        /// first, from the rightmost in tabOrder to the leftmost, each with the unselected-tab
        /// piece, its icon and its name. Then come the left end, the body texture up to the tab,
        /// the selected-tab piece, the body to the right end and the right end, and finally this
        /// tab's icon and name on top.
        /// </summary>
        public void RenderTabs(short TabId)
        {
            try
            {
                sTab lTab;

                sTab tab = tabs[TabId];

                tab.bitmapRender = new Bitmap(tabCorpoTotal + tab.Skins[0].Width + tab.Skins[3].Width, 100, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                tab.graphRender = Graphics.FromImage(tab.bitmapRender);
                tab.graphRender.PageUnit = GraphicsUnit.Pixel;
                tab.graphRender.Clear(Color.Transparent);
                // tabBaseY and tabCorpoRight are shared fields, reset here from the tab being
                // rendered.
                tabBaseY = tab.Skins[2].Height - tab.Skins[4].Height;
                // Body width right of the tab: a 20-pixel left piece, a body of 300 and a
                // 100-pixel tab at X 130 leave 20 + 300 - 130 - 100 = 90.
                tabCorpoRight = tab.Skins[0].Width + tabCorpoTotal - tab.X - tab.TabSize;

                TextureBrush bodyBrush = new TextureBrush(tab.Skins[1]);

                switch (dock)
                {
                    case DockEnum.Up:
                        for (int i = tabCount - 1; i >= 0; i--)
                        {
                            int j = tabOrder.Values[i];
                            if (j != TabId)
                            {
                                lTab = tabs[j];
                                tab.graphRender.DrawImage(lTab.Skins[4], lTab.X, tabBaseY, lTab.Skins[4].Width, lTab.Skins[4].Height);
                                // The source rectangle skips the part of the icon above tabBaseY,
                                // so another tab's icon shows only below the bar's edge.
                                if (lTab.TabIcon != null)
                                    tab.graphRender.DrawImage(lTab.TabIcon, lTab.TabIconXGlobal, tabBaseY, 
                                        new RectangleF(0, tabBaseY - lTab.TabIconYGlobal, lTab.TabIcon.Width, lTab.TabIcon.Height), GraphicsUnit.Pixel);
                                tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                                textPath = new GraphicsPath(FillMode.Alternate);
                                textPath.AddString(lTab.Desc, lTab.TabFont.FontFamily, (int)lTab.TabFont.Style, lTab.TabFont.Size,
                                    new RectangleF(lTab.DescXGlobal, lTab.DescYGlobal, lTab.Skins[4].Width, lTab.Skins[4].Height), formaUp);
                                tab.graphRender.DrawPath(lTab.TabPen, textPath);
                                tab.graphRender.FillPath(lTab.TabBrush, textPath);
                                tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                            }
                        }
                        tab.graphRender.DrawImage(tab.Skins[0], 0, 0, tab.Skins[0].Width, tab.Skins[0].Height);
                        if (tab.X > tab.Skins[0].Width)
                            tab.graphRender.FillRectangle(bodyBrush, new RectangleF(tab.Skins[0].Width, 0, tab.X - tab.Skins[0].Width, tab.Skins[1].Height - 1));
                        tab.graphRender.DrawImage(tab.Skins[2], tab.X, 0, tab.Skins[2].Width, tab.Skins[2].Height);
                        tab.graphRender.FillRectangle(bodyBrush, new RectangleF(tab.X + tab.TabSize, 0, tabCorpoRight, tab.Skins[1].Height - 1));
                        tab.graphRender.DrawImage(tab.Skins[3], tab.X + tab.TabSize + tabCorpoRight, 0, tab.Skins[3].Width, tab.Skins[3].Height);
                        if (tab.TabIcon != null)
                            tab.graphRender.DrawImage(tab.TabIcon, tab.TabIconXGlobal, tab.TabIconYGlobal + 2, tab.TabIcon.Width, tab.TabIcon.Height);
                        tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        textPath = new GraphicsPath(FillMode.Alternate);
                        textPath.AddString(tab.Desc, tab.TabFont.FontFamily, (int)tab.TabFont.Style, tab.TabFont.Size,
                            new RectangleF(tab.DescXGlobal, tab.DescYGlobal + 2, tab.Skins[4].Width, tab.Skins[4].Height), formaUp);
                        tab.graphRender.DrawPath(tab.TabPen, textPath);
                        tab.graphRender.FillPath(tab.TabBrush, textPath);
                        tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        break;
                    case DockEnum.Down:
                        for (int i = tabCount - 1; i >= 0; i--)
                        {
                            int j = tabOrder.Values[i];
                            if (j != TabId)
                            {
                                lTab = tabs[j];

                                tab.graphRender.DrawImage(lTab.Skins[4], lTab.X, formYDown - lTab.Skins[4].Height - tabBaseY, lTab.Skins[4].Width, lTab.Skins[4].Height);
                                if (lTab.TabIcon != null)
                                    tab.graphRender.DrawImage(lTab.TabIcon, lTab.TabIconXGlobal, formYDown - lTab.TabIconYGlobal, 
                                        new RectangleF(0, 0, lTab.TabIcon.Width, lTab.Skins[4].Height - (lTab.Skins[2].Height - lTab.TabIconYGlobal)), GraphicsUnit.Pixel);
                                tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                                textPath = new GraphicsPath(FillMode.Alternate);
                                textPath.AddString(lTab.Desc, lTab.TabFont.FontFamily, (int)lTab.TabFont.Style, lTab.TabFont.Size,
                                    new RectangleF(lTab.DescXGlobal, formYDown - lTab.DescYGlobal, lTab.Skins[4].Width, lTab.Skins[4].Height), formaDown);
                                tab.graphRender.DrawPath(lTab.TabPen, textPath);
                                tab.graphRender.FillPath(lTab.TabBrush, textPath);
                                tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                            }
                        }

                        // Shifts the texture so its rows line up with the body drawn at the
                        // bottom.
                        bodyBrush.TranslateTransform(0, formYDown - tabs[TabId].Skins[1].Height);

                        tab.graphRender.DrawImage(tab.Skins[0], 0, formYDown - tab.Skins[0].Height, tab.Skins[0].Width, tab.Skins[0].Height);
                        if (tab.X > tab.Skins[0].Width)
                            tab.graphRender.FillRectangle(bodyBrush, new RectangleF(tab.Skins[0].Width, formYDown - tab.Skins[1].Height, tab.X - tab.Skins[0].Width, tab.Skins[1].Height));
                        tab.graphRender.DrawImage(tab.Skins[2], tab.X, formYDown - tab.Skins[2].Height, tab.Skins[2].Width, tab.Skins[2].Height);
                        tab.graphRender.FillRectangle(bodyBrush, new RectangleF(tab.X + tab.TabSize, formYDown - tab.Skins[1].Height, tabCorpoRight, tab.Skins[1].Height));
                        tab.graphRender.DrawImage(tab.Skins[3], tab.X + tab.TabSize + tabCorpoRight, formYDown - tab.Skins[3].Height, tab.Skins[3].Width, tab.Skins[3].Height);
                        if (tab.TabIcon != null)
                            tab.graphRender.DrawImage(tab.TabIcon, tab.TabIconXGlobal, formYDown - tab.TabIconYGlobal - 2, tab.TabIcon.Width, tab.TabIcon.Height);

                        tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        textPath = new GraphicsPath(FillMode.Alternate);
                        textPath.AddString(tab.Desc, tab.TabFont.FontFamily, (int)tab.TabFont.Style, tab.TabFont.Size,
                            new RectangleF(tab.DescXGlobal, formYDown - tab.DescYGlobal - 2, tab.Skins[4].Width, tab.Skins[4].Height), formaDown);
                        tab.graphRender.DrawPath(tab.TabPen, textPath);
                        tab.graphRender.FillPath(tab.TabBrush, textPath);
                        tab.graphRender.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        break;
                }

                tabs[TabId] = tab;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Makes new brushes and pens from the tab's colour fields; it must run again after those
        /// colours change.
        /// </summary>
        public void RefreshTabFontColor(ref sTab lTab)
        {
            lTab.TabBrush = new SolidBrush(lTab.TabFontColor);
            lTab.IconBrush = new SolidBrush(lTab.IconFontColor);
            lTab.TabPen = new Pen(lTab.TabFontOuterColor, 1);
            lTab.IconPen = new Pen(lTab.IconFontOuterColor, 1);
        }

        /// <summary>
        /// Places the window for the dock, restores the bar's horizontal position from FormX, sets
        /// the closed slide position and the fade, prepares the formulas and lays out the tabs.
        /// showSize is given the sign the dock needs: 10 becomes -10 docked Up and stays 10 docked
        /// Down.
        /// </summary>
        public void ResetFormPosition()
        {
            this.Width = totalWidth;
            switch (dock)
            {
                case DockEnum.Up:
                    formYInitGlobal = formYInit;
                    this.Top = formYInitGlobal;
                    this.Left = formX;
                    animX = DBTools.configRow.FormX;
                    iconsY = tabs[0].IconTop;
                    if (showSize > 0) showSize *= -1;
                    SetAnimForm_Up_Close();
                    break;
                case DockEnum.Down:
                    formYInitGlobal = Screen.GetBounds(new Point(0, 0)).Height - tabs[0].Skins[2].Height - formYInit;
                    this.Top = formYInitGlobal;
                    this.Left = formX;
                    animX = DBTools.configRow.FormX;
                    // Docked Down, every mirrored position is measured from the height of the
                    // first tab's selected-tab skin.
                    formYDown = tabs[0].Skins[2].Height;
                    iconsY = formYDown - tabs[0].IconTop - tabs[tabIndex].IconSize;
                    if (showSize < 0) showSize *= -1;
                    SetAnimForm_Down_Close();
                    break;
            }

            // hideSize must be final before AnimFormPrepare derives the amplitudes from it.
            CheckHideCompletely();

            SetAnimAlpha_Hide();
            AnimFormPrepare();
            FormatTabs();
        }

        /// <summary>
        /// Sizes both window bitmaps to the combined width of all screens and to formHeight, with
        /// formX as the leftmost screen edge.
        /// </summary>
        private void ResetFormSize()
        {
            totalWidth = 0;
            formX = 0;
            foreach (Screen screen in Screen.AllScreens)
            {
                totalWidth += screen.Bounds.Width;
                if (formX > screen.Bounds.Left)
                    formX = screen.Bounds.Left;
            }

            bitmapRender = new Bitmap(totalWidth, formHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            graphRender = Graphics.FromImage(bitmapRender);
            graphRender.PageUnit = GraphicsUnit.Pixel;

            bitmapForm = new Bitmap(totalWidth, formHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            graphForm = Graphics.FromImage(bitmapForm);
            graphForm.PageUnit = GraphicsUnit.Pixel;
        }

        #region Animations

        /// <summary>
        /// Chooses the Calc delegates and amplitudes for the style and the dock. Sinusoidal uses
        /// half amplitudes because its cosine swings both ways around the centre. Slowdown starts
        /// from the Drawer formulas, and AnimeFormStart swaps in its own for each direction. Drawer
        /// docked Up with hideSize 65 and speed 0.2 gives animY = 0.5^(0.2 * pos) * -65 + 1, which
        /// is -64 at step 0 and passes showSize 0 at step 31.
        /// </summary>
        public void AnimFormPrepare()
        {
            switch (animFormStyle)
            {
                case AnimFormStyleEnum.Sinusoidal:
                    animAlphaAmplitude = ((MaxAlpha - MinAlpha) / 2);
                    AnimAlphaCalc = new AnimFormulaDelegate(AnimAlphaCalc_Sinusoidal);
                    AnimFormCalc = new AnimFormulaDelegate(AnimFormCalc_Sinusoidal);
                    switch (dock)
                    {
                        case DockEnum.Up:
                            animFormAmplitude = -hideSize / 2;
                            break;
                        case DockEnum.Down:
                            animFormAmplitude = hideSize / 2;
                            break;
                    }
                    break;
                case AnimFormStyleEnum.Slowdown:
                case AnimFormStyleEnum.Drawer:
                    animAlphaAmplitude = (MaxAlpha - MinAlpha);
                    AnimAlphaCalc = new AnimFormulaDelegate(AnimAlphaCalc_Drawer);
                    switch (dock)
                    {
                        case DockEnum.Up:
                            animFormAmplitude = -hideSize;
                            AnimFormCalc = new AnimFormulaDelegate(AnimFormCalc_Drawer_P);
                            break;
                        case DockEnum.Down:
                            animFormAmplitude = hideSize;
                            AnimFormCalc = new AnimFormulaDelegate(AnimFormCalc_Drawer_M);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Closes now, or starts the autoHideDelay countdown in TimerAnime.
        /// </summary>
        public void HideFormWithDelay()
        {
            if (autoHideDelay == 0)
                HideForm();
            else
            {
                autoHideDelayIndex = autoHideDelay;
                TimerAnime.Enabled = true;
            }
        }

        /// <summary>
        /// Starts the closing slide unless the bar is already closed. Without animations it snaps
        /// straight to closed and sends the frame.
        /// </summary>
        public void HideForm()
        {
            if (playAnimations)
            {
                if (AnimForm != AnimFormEnum.StopedHide)
                {
                    AnimeFormStart(AnimFormEnum.Close);
                }
            }
            else
            {
                switch (dock)
                {
                    case DockEnum.Up:
                        SetAnimForm_Up_Close();
                        break;
                    case DockEnum.Down:
                        SetAnimForm_Down_Close();
                        break;
                }
                SetAnimAlpha_Hide();
                RefreshFormOrHideCompletely();
            }
        }

        /// <summary>
        /// Raises the window, then opens it. From closed, it first switches to the tab under the
        /// pointer when autoTabChangeOpen allows, and blocks hover tracking until the bar is fully
        /// open. An opening already in progress continues.
        /// </summary>
        public void ShowForm()
        {
            AlwaysOnTop();
            if (playAnimations)
            {
                if (AnimForm == AnimFormEnum.StopedHide)
                {
                    haltSelectionAnimation = true;

                    if (autoTabChangeOpen && mouseMoveTabId != tabIndex && mouseMoveTabId >= 0)
                        SelectTab(mouseMoveTabId);
                    else
                        RefreshRender(false);
                }
                if (AnimForm != AnimFormEnum.StopedShow)
                {
                    AnimeFormStart(AnimFormEnum.Open);
                }
            }
            else
            {
                if (autoTabChangeOpen && mouseMoveTabId != tabIndex && mouseMoveTabId >= 0)
                    SelectTab(mouseMoveTabId);
                SetAnimForm_Open();
                SetAnimAlpha_Show();
                RefreshForm();
            }
        }

        /// <summary>
        /// Starts or reverses a slide and its fade. From rest, the step counters restart at 0;
        /// mid-animation they carry on, so a reversal retraces the curve from the current point.
        /// Slowdown switches to its on or off formula only when starting from rest.
        /// </summary>
        private void AnimeFormStart(AnimFormEnum anim)
        {
            switch (anim)
            {
                case AnimFormEnum.Open:
                    #region Alpha
                    if (AnimAlpha == AnimAlphaEnum.StopedHide)
                    {
                        animAlphaPos = 0;
                        if (animFormStyle == AnimFormStyleEnum.Slowdown)
                            AnimAlphaCalc = new AnimFormulaDelegate(AnimAlphaCalc_Slowdown_On);
                    }
                    AnimAlpha = AnimAlphaEnum.Appear;
                    AnimAlphaExec = new AnimFormulaDelegate(AnimAlphaExec_Appear);
                    #endregion
                    #region Form
                    switch (dock)
                    {
                        case DockEnum.Up:
                            if (AnimForm == AnimFormEnum.StopedHide)
                            {
                                animFormPos = 0;
                                if (animFormStyle == AnimFormStyleEnum.Slowdown)
                                    AnimFormCalc = new AnimFormulaDelegate(AnimFormCalc_Slowdown_On_P);
                            }
                            AnimFormExec = new AnimFormulaDelegate(AnimFormExec_Up_Open);
                            break;
                        case DockEnum.Down:
                            if (AnimForm == AnimFormEnum.StopedHide)
                            {
                                animFormPos = 0;
                                if (animFormStyle == AnimFormStyleEnum.Slowdown)
                                    AnimFormCalc = new AnimFormulaDelegate(AnimFormCalc_Slowdown_On_M);
                            }
                            AnimFormExec = new AnimFormulaDelegate(AnimFormExec_Down_Open);
                            break;
                    }
                    #endregion
                    break;
                case AnimFormEnum.Close:
                    #region Alpha
                    if (AnimAlpha == AnimAlphaEnum.StopedShow && animFormStyle == AnimFormStyleEnum.Slowdown)
                    {
                        animAlphaPos = 0;
                        AnimAlphaCalc = new AnimFormulaDelegate(AnimAlphaCalc_Slowdown_Off);
                    }
                    AnimAlpha = AnimAlphaEnum.Disappear;
                    AnimAlphaExec = new AnimFormulaDelegate(AnimAlphaExec_Disappear);
                    #endregion
                    #region Form
                    switch (dock)
                    {
                        case DockEnum.Up:
                            if (AnimForm == AnimFormEnum.StopedShow && animFormStyle == AnimFormStyleEnum.Slowdown)
                            {
                                animFormPos = 0;
                                AnimFormCalc = new AnimFormulaDelegate(AnimFormCalc_Slowdown_Off_M);
                            }
                            AnimFormExec = new AnimFormulaDelegate(AnimFormExec_Up_Close);
                            break;
                        case DockEnum.Down:
                            if (AnimForm == AnimFormEnum.StopedShow && animFormStyle == AnimFormStyleEnum.Slowdown)
                            {
                                animFormPos = 0;
                                AnimFormCalc = new AnimFormulaDelegate(AnimFormCalc_Slowdown_Off_P);
                            }
                            AnimFormExec = new AnimFormulaDelegate(AnimFormExec_Down_Close);
                            break;
                    }
                    #endregion
                    break;
            }
            AnimForm = anim;
            TimerAnime.Enabled = true;
        }
        #region Form and Icon animations
        void AnimDummy() { return; }

        /// <summary>
        /// One opening step. Past showSize the step is undone and the bar snaps open, so the
        /// counter keeps its last in-range value for a later reversal. iconsY follows the shown
        /// tab, which may change during the slide.
        /// </summary>
        void AnimFormExec_Up_Open()
        {
            animFormPos += 1;
            AnimFormCalc();
            if (animY >= showSize)
            {
                animFormPos -= 1;
                SetAnimForm_Open();
            }

            iconsY = tabs[tabIndex].IconTop;
        }
        void AnimFormExec_Down_Open()
        {
            animFormPos += 1;
            AnimFormCalc();
            if (animY <= showSize)
            {
                animFormPos -= 1;
                SetAnimForm_Open();
            }
            formYDown = tabs[tabIndex].Skins[2].Height;
            iconsY = formYDown - tabs[tabIndex].IconTop - tabs[tabIndex].IconSize;
        }

        /// <summary>
        /// One closing step, ending at -hideSize.
        /// </summary>
        void AnimFormExec_Up_Close()
        {
            animFormPos -= 1;
            AnimFormCalc();
            if (animY <= -hideSize)
            {
                animFormPos += 1;
                SetAnimForm_Up_Close();
            }
            iconsY = tabs[tabIndex].IconTop;
        }
        void AnimFormExec_Down_Close()
        {
            animFormPos -= 1;
            AnimFormCalc();
            if (animY >= hideSize)
            {
                animFormPos += 1;
                SetAnimForm_Down_Close();
            }
            formYDown = tabs[tabIndex].Skins[2].Height;
            iconsY = formYDown - tabs[tabIndex].IconTop - tabs[tabIndex].IconSize;
        }

        /// <summary>
        /// Open resting state: hover tracking resumes and, if the pointer is on the bar, is
        /// evaluated again at once.
        /// </summary>
        void SetAnimForm_Open()
        {
            animY = showSize;
            AnimFormExec = new AnimFormulaDelegate(AnimDummy);
            AnimForm = AnimFormEnum.StopedShow;
            readyToHide = autoHide;
            haltSelectionAnimation = false;
            if (mouseOnForm) MouseMoveManage(autoTabChange);
        }
        /// <summary>
        /// Closed resting state. RefreshHideCompletely draws the line when the bar is hidden
        /// completely and resets the fade.
        /// </summary>
        void SetAnimForm_Up_Close()
        {
            RefreshHideCompletely();
            animY = -hideSize;
            AnimFormExec = new AnimFormulaDelegate(AnimDummy);
            AnimForm = AnimFormEnum.StopedHide;
        }
        void SetAnimForm_Down_Close()
        {
            RefreshHideCompletely();
            animY = hideSize;
            AnimFormExec = new AnimFormulaDelegate(AnimDummy);
            AnimForm = AnimFormEnum.StopedHide;
        }

        /// <summary>
        /// With animFormAmplitude -32 (Up, hideSize 65), step 0 gives animY = 1.1 * -32 - 32 = -67.2,
        /// past the closed limit. It reaches showSize 0 once cos falls below about -0.909, at step
        /// 14 with speed 0.2.
        /// </summary>
        void AnimFormCalc_Sinusoidal()
        {
            animY = (float)(Math.Cos(animFormPos * animFormSpeed) * 1.1 * animFormAmplitude + animFormAmplitude);
        }
        /// <summary>
        /// 0.5^x * amplitude only approaches 0; the +1 lets animY cross showSize 0 when docked Up,
        /// and the -1 in the next formula does the same when docked Down.
        /// </summary>
        void AnimFormCalc_Drawer_P()
        {
            animY = (float)(Math.Pow(0.5, animFormPos * animFormSpeed) * animFormAmplitude + 1);
        }
        void AnimFormCalc_Drawer_M()
        {
            animY = (float)(Math.Pow(0.5, animFormPos * animFormSpeed) * animFormAmplitude - 1);
        }
        void AnimFormCalc_Slowdown_On_P()
        {
            animY = (float)(Math.Pow(0.5, animFormPos * animFormSpeed) * animFormAmplitude + 1);
        }
        void AnimFormCalc_Slowdown_On_M()
        {
            animY = (float)(Math.Pow(0.5, animFormPos * animFormSpeed) * animFormAmplitude - 1);
        }
        /// <summary>
        /// Closing curve docked Down: with amplitude 65 and a counter of -k, animY = 0.5^(k *
        /// speed) * -65 + 66, which goes from 1 toward 66 and ends at hideSize 65.
        /// </summary>
        void AnimFormCalc_Slowdown_Off_P()
        {
            animY = (float)(Math.Pow(0.5, animFormPos * -animFormSpeed) * -animFormAmplitude + animFormAmplitude + 1);
        }
        /// <summary>
        /// Docked Up with hideSize 65 and speed 0.2, a counter of -1 gives 0.5^0.2 * 65 - 66, about
        /// -9.4.
        /// </summary>
        void AnimFormCalc_Slowdown_Off_M()
        {
            animY = (float)(Math.Pow(0.5, animFormPos * -animFormSpeed) * -animFormAmplitude + animFormAmplitude - 1);
        }

        /// <summary>
        /// Stops within 2 of MaxAlpha and snaps to it, because the curves approach that value
        /// without reaching it.
        /// </summary>
        void AnimAlphaExec_Appear()
        {
            animAlphaPos += 1;
            AnimAlphaCalc();
            if (opacity >= MaxAlpha - 2)
            {
                animAlphaPos -= 1;
                SetAnimAlpha_Show();
            }
        }
        /// <summary>
        /// Stops within 2 of MinAlpha and snaps to it.
        /// </summary>
        void AnimAlphaExec_Disappear()
        {
            animAlphaPos -= 1;
            AnimAlphaCalc();
            if (opacity <= MinAlpha + 2)
            {
                animAlphaPos += 1;
                SetAnimAlpha_Hide();
            }
        }

        void SetAnimAlpha_Show()
        {
            opacity = (short)MaxAlpha;
            AnimAlphaExec = new AnimFormulaDelegate(AnimDummy);
            AnimAlpha = AnimAlphaEnum.StopedShow;
        }
        void SetAnimAlpha_Hide()
        {
            opacity = (short)MinAlpha;
            AnimAlphaExec = new AnimFormulaDelegate(AnimDummy);
            AnimAlpha = AnimAlphaEnum.StopedHide;
        }

        /// <summary>
        /// Cosine between about MinAlpha and MaxAlpha. animAlphaAmplitude is half the range by
        /// integer division: (255 - 80) / 2 = 87.
        /// </summary>
        void AnimAlphaCalc_Sinusoidal()
        {
            opacity = (short)(MinAlpha + Math.Cos(animAlphaPos * animAlphaSpeed) * -1.1 * animAlphaAmplitude + animAlphaAmplitude);
        }
        /// <summary>
        /// Rises from MinAlpha + 2 toward MaxAlpha + 2. With a range of 80 to 255 and speed 0.2, it
        /// passes MaxAlpha - 2 after 28 steps. Fading out runs the counter back down the same
        /// curve.
        /// </summary>
        void AnimAlphaCalc_Drawer()
        {
            opacity = (short)(MinAlpha + Math.Pow(0.5, animAlphaPos * animAlphaSpeed) * -animAlphaAmplitude + animAlphaAmplitude + 2);
        }
        void AnimAlphaCalc_Slowdown_On()
        {
            opacity = (short)(MinAlpha + Math.Pow(0.5, animAlphaPos * animAlphaSpeed) * -animAlphaAmplitude + animAlphaAmplitude + 2);
        }
        /// <summary>
        /// Fades from MaxAlpha - 2 toward MinAlpha - 2 as the counter goes negative, and stops near
        /// MinAlpha.
        /// </summary>
        void AnimAlphaCalc_Slowdown_Off()
        {
            opacity = (short)(MinAlpha + Math.Pow(0.5, animAlphaPos * -animAlphaSpeed) * animAlphaAmplitude - 2);
        }

        void StartIconAnim()
        {
            StartIconAnim(tabIndex, clickIconId);
        }
        void StartIconAnim(int iconId)
        {
            StartIconAnim(tabIndex, iconId);
        }
        /// <summary>
        /// Restarts an item's bounce with the configured style and queues it once; the timer then
        /// moves it.
        /// </summary>
        void StartIconAnim(short tabId, int iconId)
        {
            tabs[tabId].Icons[iconId].AnimYPos = 0;
            tabs[tabId].Icons[iconId].AnimYCount = 0;
            switch (animIconStyle)
            {
                case AnimIconStyleEnum.Bounce:
                    tabs[tabId].Icons[iconId].AnimYExec = new AnimIconYDelegate(AnimIconY_Bounce);
                    break;
                case AnimIconStyleEnum.UpnDown:
                    tabs[tabId].Icons[iconId].AnimYExec = new AnimIconYDelegate(AnimIconY_UpnDown);
                    break;
            }
            sIconAnim iconAnim = new sIconAnim();
            iconAnim.TabId = tabId;
            iconAnim.IconId = iconId;
            if (!AnimIconsPlaying.Contains(iconAnim))
                AnimIconsPlaying.Add(iconAnim);
            TimerAnime.Enabled = true;
        }
        /// <summary>
        /// One animation frame. It steps the fade and the slide, and advances every running bounce,
        /// dropping finished ones and any whose tab or item no longer exists. It counts down the
        /// auto open, hide and tab-change delays, and the timer stops when nothing remains. A
        /// running bounce needs a full redraw, while a fade or slide alone resends the existing
        /// frame.
        /// </summary>
        void TimerAnime_Tick(object sender, EventArgs e)
        {
            try
            {
                AnimAlphaExec();
                AnimFormExec();
                AnimIconPlaying = false;
                List<sIconAnim> lAnimIconAux = new List<sIconAnim>();
                foreach (sIconAnim anim in AnimIconsPlaying)
                {
                    try
                    {
                        // Passed by reference, so the step function updates the counters of the
                        // array element.
                        tabs[anim.TabId].Icons[anim.IconId].AnimYAdd = tabs[anim.TabId].Icons[anim.IconId].AnimYExec(ref tabs[anim.TabId].Icons[anim.IconId]);
                        if (tabs[anim.TabId].Icons[anim.IconId].AnimYExec != new AnimIconYDelegate(AnimIconY_Stoped))
                        {
                            lAnimIconAux.Add(anim);
                            AnimIconPlaying = true;
                        }
                    }
                    catch(Exception) { }
                }
                AnimIconsPlaying = lAnimIconAux;

                if (autoOpenDelayIndex > 0)
                {
                    autoOpenDelayIndex--;
                    if (autoOpenDelayIndex == 0)
                    {
                        ShowForm();
                    }
                }
                if (autoHideDelayIndex > 0)
                {
                    autoHideDelayIndex--;
                    // A hide countdown that ends while stayOpen is set does nothing.
                    if (autoHideDelayIndex == 0 && !stayOpen)
                    {
                        HideForm();
                    }
                }
                if (autoTabChangeDelayIndex > 0)
                {
                    autoTabChangeDelayIndex--;
                    if (autoTabChangeDelayIndex == 0)
                    {
                        SelectTab(autoTabChangeTo);
                    }
                }

                if (AnimAlphaExec == new AnimFormulaDelegate(AnimDummy)
                    && AnimFormExec == new AnimFormulaDelegate(AnimDummy)
                    && !AnimIconPlaying
                    && autoOpenDelayIndex == 0 && autoHideDelayIndex == 0 && autoTabChangeDelayIndex == 0) 
                {
                    TimerAnime.Enabled = false;
                    Mem.FlushMemory();
                }

            }
            catch (Exception) {}

            if (AnimIconPlaying)
                RefreshRender(true);
            else if (AnimAlphaExec != new AnimFormulaDelegate(AnimDummy) || AnimFormExec != new AnimFormulaDelegate(AnimDummy))
                RefreshForm();
        }

        float AnimIconY_Stoped(ref sIcon icon)
        {
            return 0;
        }
        /// <summary>
        /// Bounces upward with a shrinking height: the result is |sin(step * speed)| times (IconTop
        /// - step * speed), negated. With IconTop 19 and speed 0.2, step 1 gives about -3.7, and
        /// the bounce ends after 95 steps. IconTop is taken from the shown tab.
        /// </summary>
        float AnimIconY_Bounce(ref sIcon icon)
        {
            icon.AnimYPos++;
            float result = (float)(-Math.Abs(Math.Sin(icon.AnimYPos * animIconSpeed) * (tabs[tabIndex].IconTop - icon.AnimYPos * animIconSpeed)));
            if (icon.AnimYPos * animIconSpeed >= tabs[tabIndex].IconTop)
                icon.AnimYExec = new AnimIconYDelegate(AnimIconY_Stoped);
            return result;
        }
        /// <summary>
        /// Swings down and up by IconTop around the row for 100 steps, then returns 0. Step 1 with
        /// IconTop 19 and speed 0.2 gives cos 0.2 * 19, about 18.6.
        /// </summary>
        float AnimIconY_UpnDown(ref sIcon icon)
        {
            icon.AnimYPos++;
            float result = (float)(Math.Cos(icon.AnimYPos * animIconSpeed) * tabs[tabIndex].IconTop);
            if (icon.AnimYPos > 100)
            {
                icon.AnimYExec = new AnimIconYDelegate(AnimIconY_Stoped);
                result = 0;
            }
            return result;
        }

        #endregion
        #endregion

        #endregion

        #region Execute
        /// <summary>
        /// Runs an item of any tab by making that tab current for the call and restoring the
        /// selection afterwards.
        /// </summary>
        private void ExecuteApp(short tabId, int iconId)
        {
            if (tabId >= 0 && tabId < tabCount && iconId >= 0 && tabs[tabId].IconCount >= iconId)
            {
                short backTab = tabIndex;
                tabIndex = tabId;
                clickIconId = iconId;
                ExecuteApp();
                tabIndex = backTab;
            }
        }
        /// <summary>
        /// Runs the clicked item of the shown tab, and separators do nothing. On Player tabs the
        /// item goes to the audio plugin, with the playlist options for playlists, and is
        /// remembered as last played. Folder items with FolderBrowse open the mini browser at the
        /// click point. Other items wait for the worker and run on it. A bounce follows when
        /// animations are on.
        /// </summary>
        private void ExecuteApp()
        {
            sTab lTab = tabs[tabIndex];
            sIcon icon = lTab.Icons[clickIconId];
            try
            {
                if (icon.IconType == IconTypeEnum.Separator) return;
                if (lTab.TabType == TabTypeEnum.Player)
                {
                    try
                    {
                        if (IconTools.IsPlayList(icon.Run))
                        {
                            AudioPlugin.Me(lTab.PluginAudioId).Random = icon.Random;
                            AudioPlugin.Me(lTab.PluginAudioId).Repeat = icon.Repeat;
                            AudioPlugin.Me(lTab.PluginAudioId).Crossfade = icon.Crossfade;
                        }
                        AudioPlugin.Me(lTab.PluginAudioId).Execute(icon.Run);
                    }
                    catch { }
                    if (icon.IconType == IconTypeEnum.Application)
                    {
                        clickIconIdPlayer = clickIconId;
                        clickTabIdPlayer = tabIndex;
                    }
                }
                else
                {
                    if (icon.FolderBrowse)
                    {
                        switch (dock)
                        {
                            case DockEnum.Up:
                                // Screen coordinates: bar x plus animX gives window x, and adding
                                // formX gives screen x. Docked Down, the browser opens 300 pixels
                                // above the click.
                                SLauncher.Forms.MiniBrowser.ShowMe(icon.Run, mouseDownX + (int)animX + formX, mouseDownY);
                                break;
                            case DockEnum.Down:
                                SLauncher.Forms.MiniBrowser.ShowMe(icon.Run, mouseDownX + (int)animX + formX, mouseDownY + Top - 300);
                                break;
                        }
                        return;
                    }
                    WorkerArgument args = new WorkerArgument();
                    args.Run = icon.Run; 
                    args.Arguments = icon.Arguments;
                    args.StartIn = icon.StartIn; 
                    args.Desc = icon.Desc;
                    args.UseCmd = false;
                    args.TabType = lTab.TabType;
                    // Waits for a previous launch while pumping messages, so the bar keeps
                    // responding.
                    while (worker.IsBusy)
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    worker.RunWorkerAsync(args);
                }
                if (playAnimations) StartIconAnim();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, String.Format(ResText.CantExecuteApp, icon.Desc) + ".\n\n" + ex.Message, 
                    ResText.ExecutingApplication, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// Any repaint resends the layered frame; before Load has built the bitmaps there is
        /// nothing to send.
        /// </summary>
        private void FrmLauncher_Paint(object sender, PaintEventArgs e)
        {
            if (graphForm == null) return;

            RefreshFormOrHideCompletely();
        }

        /// <summary>
        /// Draws a separator's text onto a fresh copy of IconOriginal at iconSize and stores the
        /// result as the item's image, so calling again does not stack text. Diagonal text gets a
        /// box half again as wide, shifted left by a quarter to stay centred: a 32-pixel size gives
        /// left -8 and width 48. DescX and DescY then move the text by a percentage of the size,
        /// and it is turned about the centre.
        /// </summary>
        public void RefreshSeparator(ref sIcon icon, int iconSize)
        {
            sSeparator Separator = icon.Separator;
            if (Separator.Desc == null || Separator.Desc == "") return;

            Bitmap bitmap = new Bitmap(iconSize, iconSize, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics graph = Graphics.FromImage(bitmap);
            graph.Clear(Color.Transparent);
            if (icon.Icon != null)
                graph.DrawImage(icon.IconOriginal, 0, 0, iconSize, iconSize);

            if (Separator.Desc != null && Separator.Desc != "")
            {
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                textPath = new GraphicsPath(FillMode.Alternate);
                int boxWidth, left;
                if (Separator.DescOrientation == OrientationEnum.DiagonalDown || Separator.DescOrientation == OrientationEnum.DiagonalUp)
                {
                    left = (int)(-iconSize / 4.0);
                    boxWidth = (int)(iconSize + iconSize / 2.0);
                }
                else
                {
                    left = 0;
                    boxWidth = iconSize;
                }

                textPath.AddString(Separator.Desc, Separator.SeparatorFont.FontFamily, (int)Separator.SeparatorFont.Style, Separator.SeparatorFont.Size,
                    new RectangleF(left, 0, boxWidth, iconSize), formaCenter);

                Matrix matrix = new Matrix();
                // Integer percentages: size 32 and DescX 33 give 32 * 33 / 100 = 10 pixels.
                matrix.Translate(iconSize * Separator.DescX / 100, iconSize * Separator.DescY / 100);
                matrix.RotateAt(Classes.Tools.GetOrientationDegrees(Separator.DescOrientation), new PointF(iconSize / 2, iconSize / 2));
                textPath.Transform(matrix);

                Pen outlinePen = new Pen(Separator.FontOuterColor, 1);
                Brush fillBrush = new SolidBrush(Separator.FontColor);

                graph.DrawPath(outlinePen, textPath);
                graph.FillPath(fillBrush, textPath);
            }

            icon.Icon = (Image)bitmap.Clone();
        }
    }
}
