#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SLauncher.Classes;
using SLauncher.DataSets;
using SLauncher.Properties;
#endregion

namespace SLauncher.UserControls
{
  public partial class Tabs : UserControl
  {
    private static Tabs tabs;
    /// <summary>
    /// Fornece bootstrap de um novo controle ou o configurado para carregar o tabIdex atual
    /// </summary>
    public static Tabs Me()
    {
      if (tabs == null || tabs.IsDisposed)
      {
        tabs = new Tabs();
      }
      tabs.naoGrava = true;
      tabs.SuspendLayout();
      tabs.tabIndex = FrmLauncher.Me.tabIndex;
      tabs.LoadTabs();
      tabs.tabControl.SelectedIndex = FrmLauncher.Me.tabOrder.IndexOfValue(FrmLauncher.Me.tabIndex);
      tabs.RefreshTab();
      tabs.ResumeLayout();
      return tabs;
    }

    private bool naoGrava = true;
    public short tabIndex;

    #region Indexadores de imagens
    private int _skin0Index = -1;
    public int skin0Index
    {
      get
      {
        if (_skin0Index == -1)
        {
          string skinFilePath = Path.Combine(Application.StartupPath, "SKINS", string.Format("{0}{1}.PNG", FrmLauncher.Me.tabs[tabIndex].SkinPaths[0], 0));
          skinFilePath = skinFilePath.ToUpper();
          if (skinFiles(0).Contains(FrmLauncher.Me.tabs[tabIndex].SkinPaths[0]))
          {
            _skin0Index = skinFiles(0).IndexOf(FrmLauncher.Me.tabs[tabIndex].SkinPaths[0]);
          }
          else if (skinFiles(0).Contains(skinFilePath))
          {
            _skin0Index = skinFiles(0).IndexOf(skinFilePath);
          }
          else
          {
            _skin0Index = 0;
          }
        }
        return _skin0Index;
      }
      set
      {
        _skin0Index = value;
      }
    }

    private int _skin1Index = -1;
    public int skin1Index
    {
      get
      {
        if (_skin1Index == -1)
        {
          string skinFilePath = Path.Combine(Application.StartupPath, "SKINS", string.Format("{0}{1}.PNG", FrmLauncher.Me.tabs[tabIndex].SkinPaths[1], 1));
          skinFilePath = skinFilePath.ToUpper();
          if (skinFiles(1).Contains(FrmLauncher.Me.tabs[tabIndex].SkinPaths[1]))
          {
            _skin1Index = skinFiles(1).IndexOf(FrmLauncher.Me.tabs[tabIndex].SkinPaths[1]);
          }
          else if (skinFiles(1).Contains(skinFilePath))
          {
            _skin1Index = skinFiles(1).IndexOf(skinFilePath);
          }
          else
          {
            _skin1Index = 0;
          }
        }
        return _skin1Index;
      }
      set
      {
        _skin1Index = value;
      }
    }

    private int _skin2Index = -1;
    public int skin2Index
    {
      get
      {
        if (_skin2Index == -1)
        {
          string skinFilePath = Path.Combine(Application.StartupPath, "SKINS", string.Format("{0}{1}.PNG", FrmLauncher.Me.tabs[tabIndex].SkinPaths[2], 2));
          skinFilePath = skinFilePath.ToUpper();
          if (skinFiles(2).Contains(FrmLauncher.Me.tabs[tabIndex].SkinPaths[2]))
          {
            _skin2Index = skinFiles(2).IndexOf(FrmLauncher.Me.tabs[tabIndex].SkinPaths[2]);
          }
          else if (skinFiles(2).Contains(skinFilePath))
          {
            _skin2Index = skinFiles(2).IndexOf(skinFilePath);
          }
          else
          {
            _skin2Index = 0;
          }
        }
        return _skin2Index;
      }
      set
      {
        _skin2Index = value;
      }
    }

    private int _skin3Index = -1;
    public int skin3Index
    {
      get
      {
        if (_skin3Index == -1)
        {
          string skinFilePath = Path.Combine(Application.StartupPath, "SKINS", string.Format("{0}{1}.PNG", FrmLauncher.Me.tabs[tabIndex].SkinPaths[3], 3));
          skinFilePath = skinFilePath.ToUpper();
          if (skinFiles(3).Contains(FrmLauncher.Me.tabs[tabIndex].SkinPaths[3]))
          {
            _skin3Index = skinFiles(3).IndexOf(FrmLauncher.Me.tabs[tabIndex].SkinPaths[3]);
          }
          else if (skinFiles(3).Contains(skinFilePath))
          {
            _skin3Index = skinFiles(3).IndexOf(skinFilePath);
          }
          else
          {
            _skin3Index = 0;
          }
        }
        return _skin3Index;
      }
      set
      {
        _skin3Index = value;
      }
    }
    #endregion

    private Dictionary<int, List<string>> _skinFiles = new Dictionary<int, List<string>>();
    public List<string> skinFiles(int key)
    {
      if (!_skinFiles.ContainsKey(key))
      {
        var skinList = new List<string>();
        switch (key)
        {
          case 0:
            skinList.Add("0");
            break;
          case 1:
            skinList.Add("0");
            break;
          case 2:
            skinList.AddRange(new string[] { "0", "1", "2", "3", "4" });
            break;
          case 3:
            skinList.Add("0");
            break;
        }
        skinList.AddRange(Directory.GetFiles(Path.Combine(Application.StartupPath, "Skins"), "*" + key.ToString() + ".png", SearchOption.AllDirectories));
        List<string> upperSkinList = new List<string>();
        foreach (string i in skinList)
        {
          upperSkinList.Add(i.ToUpper());
        }
        _skinFiles.Add(key, upperSkinList);
      }
      return _skinFiles[key];
    }

    public Tabs()
    {
      InitializeComponent();
      picTabIcon.AllowDrop = true;
      picTabIcon.DragEnter += new DragEventHandler(picTabIcon_DragEnter);
      picTabIcon.DragDrop += new DragEventHandler(picTabIcon_DragDrop);
      naoGrava = true;
      foreach (System.Drawing.FontFamily oneFontFamily in System.Drawing.FontFamily.Families)
      {
        comboTabFont.Items.Add(oneFontFamily.Name);
      }
    }

    #region Eventos
    #region Tabs

    private void butAddTab_Click(object sender, EventArgs e)
    {
      int rowsCountWithDeleted = FrmLauncher.Me.tabCount;

      List<FrmLauncher.sTab> currentTabs = new List<FrmLauncher.sTab>(FrmLauncher.Me.tabs.Clone() as FrmLauncher.sTab[]);
      FrmLauncher.sTab newTab = FrmLauncher.Me.tabs[tabIndex];
      newTab.Desc = "";
      newTab.X = FrmLauncher.Me.tabs[FrmLauncher.Me.tabOrder.Values[rowsCountWithDeleted - 1]].X +
        FrmLauncher.Me.tabs[FrmLauncher.Me.tabOrder.Values[rowsCountWithDeleted - 1]].TabSize;
      newTab.Icons = new FrmLauncher.sIcon[0];
      newTab.IconCount = 0;
      newTab.TabType = FrmLauncher.TabTypeEnum.Normal;

      newTab.Skins = (Image[])FrmLauncher.Me.tabs[tabIndex].Skins.Clone();
      newTab.SkinPaths = (string[])FrmLauncher.Me.tabs[tabIndex].SkinPaths.Clone();
      currentTabs.Add(newTab);

      ConfigDS.TabRow newTabRow = DBTools.configDS.Tab.NewTabRow();
      newTabRow.ItemArray = DBTools.GetTabRow(tabIndex).ItemArray;
      newTabRow.Id = rowsCountWithDeleted;
      newTabRow.TabX = newTab.X;
      newTabRow.Description = "";
      newTabRow.TabType = (byte)FrmLauncher.TabTypeEnum.Normal;

      DBTools.configDS.Tab.AddTabRow(newTabRow);

      FrmLauncher.Me.tabOrder.Add(newTab.X, rowsCountWithDeleted);
      FrmLauncher.Me.tabs = currentTabs.ToArray();
      FrmLauncher.Me.tabCount = rowsCountWithDeleted + 1;

      FrmLauncher.Me.FormatTabs();

      FrmLauncher.Me.SelectTab((short)rowsCountWithDeleted);

      tabControl.TabPages.Add(rowsCountWithDeleted.ToString(), "");
      tabControl.TabPages[rowsCountWithDeleted].BackColor = SystemColors.ControlLightLight;
      tabControl.SelectedIndex = rowsCountWithDeleted;

      textTabDesc.Focus();
    }

    private void butLeftTab_Click(object sender, EventArgs e)
    {
      int tabIndexTroca = FrmLauncher.Me.tabOrder.Values[FrmLauncher.Me.tabOrder.IndexOfValue(tabIndex) - 1];
      int nextSelectedIndex = tabControl.SelectedIndex - 1;

      MoveTab(tabIndexTroca, nextSelectedIndex);
    }

    private void butRightTab_Click(object sender, EventArgs e)
    {
      int tabIndexTroca = FrmLauncher.Me.tabOrder.Values[FrmLauncher.Me.tabOrder.IndexOfValue(tabIndex) + 1];
      int nextSelectedIndex = tabControl.SelectedIndex + 1;

      MoveTab(tabIndexTroca, nextSelectedIndex);
    }

    private void butRemoveTab_Click(object sender, EventArgs e)
    {
      FrmLauncher.Me.RemoveTabAsk(tabIndex);
      AddTabs();
      tabControl.SelectedIndex = 0;
      tabIndex = (short)FrmLauncher.Me.tabOrder.Values[0];
      RefreshButtons();
    }

    private void TabChanged(object sender, EventArgs e)
    {
      if (naoGrava || tabControl.SelectedIndex < 0)
      {
        return;
      }
      tabIndex = (byte)FrmLauncher.Me.tabOrder.Values[tabControl.SelectedIndex];
      RefreshTab();
      FrmLauncher.Me.SelectTab(tabIndex);
    }

    private void butAddMusic_Click(object sender, EventArgs e)
    {
      dontAsk = true;
      butAddTab_Click(sender, new EventArgs());
      textTabDesc.Text = "Music";
      comboTabType.SelectedIndex = (int)FrmLauncher.TabTypeEnum.Player;
      dontAsk = false;
      string path = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
      if (Directory.Exists(path))
      {
        FrmLauncher.Me.AddIconSpecial(path, Path.GetFileName(path), FrmLauncher.IconTypeEnum.Application, false);
      }
      FrmLauncher.Me.AddIconSpecial("http://scfire-ntc-aa01.stream.aol.com:80/stream/1065", "Digitally Imported - Vocal Trance", "PLAYER,168", FrmLauncher.IconTypeEnum.Application, false);
      FrmLauncher.Me.AddIconSpecial("http://scfire-dtc-aa02.stream.aol.com:80/stream/1074", ".977 The Hitz Channel - 977MUSIC.COM", "PLAYER,138", FrmLauncher.IconTypeEnum.Application, false);
      FrmLauncher.Me.AddIconSpecial("http://scfire-mtc-aa03.stream.aol.com:80/stream/1071", "HOT 108 JAMZ - HIP HOP", "PLAYER,138", FrmLauncher.IconTypeEnum.Application, false);
      FrmLauncher.Me.AddIconSpecial("http://scfire-ntc-aa06.stream.aol.com:80/stream/1018", "Groove Salad - SomaFM", "PLAYER,138", FrmLauncher.IconTypeEnum.Application, false);
      FrmLauncher.Me.AddIconSpecial("http://scfire-dtc-aa01.stream.aol.com:80/stream/1006", "Mostly Classical - SKY.FM", "PLAYER,138", FrmLauncher.IconTypeEnum.Application, false);
      FrmLauncher.Me.AddIconSpecial("http://scfire-ntc-aa04.stream.aol.com:80/stream/1010", "Absolutely Smooth Jazz - SKY.FM", "PLAYER,138", FrmLauncher.IconTypeEnum.Application, true);

    }
    #endregion

    #region skins
    private void butSkin0Back_Click(object sender, EventArgs e)
    {
      if (skin0Index > 0)
      {
        skin0Index--;
        ChangeSkin(skin0Index, 0);
      }
    }

    private void butSkin0Next_Click(object sender, EventArgs e)
    {
      if (skin0Index < skinFiles(0).Count - 1)
      {
        skin0Index++;
        ChangeSkin(skin0Index, 0);
      }
    }

    private void butSkin1Back_Click(object sender, EventArgs e)
    {
      if (skin1Index > 0)
      {
        skin1Index--;
        ChangeSkin(skin1Index, 1);
      }
    }

    private void butSkin1Next_Click(object sender, EventArgs e)
    {
      if (skin1Index < skinFiles(1).Count - 1)
      {
        skin1Index++;
        ChangeSkin(skin1Index, 1);
      }
    }

    private void butSkin2Back_Click(object sender, EventArgs e)
    {
      if (skin2Index > 0)
      {
        skin2Index--;
        ChangeSkin(skin2Index, 2);
      }
    }

    private void butSkin2Next_Click(object sender, EventArgs e)
    {
      if (skin2Index < skinFiles(2).Count - 1)
      {
        skin2Index++;
        ChangeSkin(skin2Index, 2);
      }
    }

    private void butSkin3Back_Click(object sender, EventArgs e)
    {
      if (skin3Index > 0)
      {
        skin3Index--;
        ChangeSkin(skin3Index, 3);
      }
    }

    private void butSkin3Next_Click(object sender, EventArgs e)
    {
      if (skin3Index < skinFiles(3).Count - 1)
      {
        skin3Index++;
        ChangeSkin(skin3Index, 3);
      }
    }

    private void butAddSkin_Click(object sender, EventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Title = Languages.ResText.SelectSkinAdd;
      dlg.Filter = Languages.ResText.SkinFiles + " (*.PNG)|*.PNG|" + Languages.ResText.AllFiles + " (*.*)|*.*";
      dlg.CheckFileExists = true;
      dlg.CheckPathExists = true;
      dlg.RestoreDirectory = false;
      dlg.Multiselect = true;
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        foreach (string f in dlg.FileNames)
        {
          string fileUpper = f.ToUpper();
          if (fileUpper.EndsWith("PNG"))
          {
            if (fileUpper == Application.StartupPath.ToUpper() + @"\SKINS\" + Path.GetFileName(fileUpper).ToUpper())
            {
              continue;
            }
            try
            {
              File.Copy(f, Path.Combine(Application.StartupPath, "Skins", Path.GetFileName(f)), true);
            }
            catch (Exception)
            { }
          }
        }
        _skinFiles = new Dictionary<int, List<string>>();
        ResetSkinIndexes();
      }
    }
    #endregion

    #region Tab
    private void textTabDesc_TextChanged(object sender, EventArgs e)
    {
      if (naoGrava)
      {
        return;
      }
      tabControl.TabPages[tabIndex.ToString()].Text = textTabDesc.Text;
      FrmLauncher.Me.tabs[tabIndex].Desc = textTabDesc.Text;
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).Description = textTabDesc.Text;
    }

    private void picTabColor_Click(object sender, EventArgs e)
    {
      ColorDialog colorDlg = new ColorDialog();
      colorDlg.Color = picTabColor.BackColor;
      colorDlg.AnyColor = true;
      colorDlg.FullOpen = true;
      if (colorDlg.ShowDialog() == DialogResult.OK)
      {
        picTabColor.BackColor = colorDlg.Color;
        FrmLauncher.Me.tabs[tabIndex].TabColor = colorDlg.Color;
        FrmLauncher.Me.LoadSkins(ref FrmLauncher.Me.tabs[tabIndex]);
        FrmLauncher.Me.FormatTabs();
        FrmLauncher.Me.SelectTab(tabIndex);
        RefreshStyle();
        DBTools.GetTabRow(tabIndex).TabColor = colorDlg.Color.ToArgb();
      }
    }

    private void picFontColor_Click(object sender, EventArgs e)
    {
      ColorDialog colorDlg = new ColorDialog();
      colorDlg.Color = picFontColor.BackColor;
      colorDlg.AnyColor = true;
      colorDlg.FullOpen = true;
      if (colorDlg.ShowDialog() == DialogResult.OK)
      {
        picFontColor.BackColor = colorDlg.Color;
        FrmLauncher.Me.tabs[tabIndex].TabFontColor = colorDlg.Color;
        FrmLauncher.Me.RefreshTabFontColor(ref FrmLauncher.Me.tabs[tabIndex]);
        FrmLauncher.Me.FormatTabs();
        FrmLauncher.Me.SelectTab(tabIndex);
        DBTools.GetTabRow(tabIndex).TabFontColor = colorDlg.Color.ToArgb();
      }
    }

    private void picFontOuterColor_Click(object sender, EventArgs e)
    {
      ColorDialog colorDlg = new ColorDialog();
      colorDlg.Color = picFontOuterColor.BackColor;
      colorDlg.AnyColor = true;
      colorDlg.FullOpen = true;
      if (colorDlg.ShowDialog() == DialogResult.OK)
      {
        picFontOuterColor.BackColor = colorDlg.Color;
        FrmLauncher.Me.tabs[tabIndex].TabFontOuterColor = colorDlg.Color;
        FrmLauncher.Me.RefreshTabFontColor(ref FrmLauncher.Me.tabs[tabIndex]);
        FrmLauncher.Me.FormatTabs();
        FrmLauncher.Me.SelectTab(tabIndex);
        DBTools.GetTabRow(tabIndex).TabFontOuterColor = colorDlg.Color.ToArgb();
      }
    }

    private void comboTabFont_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (naoGrava)
      {
        return;
      }
      FrmLauncher.Me.tabs[tabIndex].TabFont = Tools.GetFont(comboTabFont.Text, DBTools.GetTabRow(tabIndex).TabFontSize, DBTools.GetTabRow(tabIndex).TabFontStyle);
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabFontName = comboTabFont.Text;
    }

    private void texTabFontSize_TextChanged(object sender, EventArgs e)
    {
      if (naoGrava || texTabFontSize.Text.Trim() == "" || texTabFontSize.Text.Trim() == "0" ||
        texTabFontSize.Text.Trim() == "00" || texTabFontSize.Text.Trim() == "1" || texTabFontSize.Text.Trim() == "2" ||
        texTabFontSize.Text.Trim() == "3" || texTabFontSize.Text.Trim() == "4")
      {
        return;
      }
      try
      {
        FrmLauncher.Me.tabs[tabIndex].TabFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).TabFontName, Convert.ToSingle(texTabFontSize.Text), DBTools.GetTabRow(tabIndex).TabFontStyle);
      }
      catch
      {
        texTabFontSize.Text = DBTools.GetTabRow(tabIndex).TabFontSize.ToString();
        texTabFontSize.SelectionStart = 10;
      }
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabFontSize = Convert.ToSingle(texTabFontSize.Text);
    }

    private void butTabN_Click(object sender, EventArgs e)
    {
      butTabN.ForeColor = Color.Red;
      butTabB.ForeColor = Color.Black;
      butTabI.ForeColor = Color.Black;
      FrmLauncher.Me.tabs[tabIndex].TabFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).TabFontName, DBTools.GetTabRow(tabIndex).TabFontSize, "Normal");
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabFontStyle = "Normal";
    }

    private void butTabB_Click(object sender, EventArgs e)
    {
      butTabN.ForeColor = Color.Black;
      butTabB.ForeColor = Color.Red;
      butTabI.ForeColor = Color.Black;
      FrmLauncher.Me.tabs[tabIndex].TabFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).TabFontName, DBTools.GetTabRow(tabIndex).TabFontSize, "Bold");
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabFontStyle = "Bold";
    }

    private void butTabI_Click(object sender, EventArgs e)
    {
      butTabN.ForeColor = Color.Black;
      butTabB.ForeColor = Color.Black;
      butTabI.ForeColor = Color.Red;
      FrmLauncher.Me.tabs[tabIndex].TabFont = Tools.GetFont(DBTools.GetTabRow(tabIndex).TabFontName, DBTools.GetTabRow(tabIndex).TabFontSize, "Italic");
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabFontStyle = "Italic";
    }

    private void trackDescX_Scroll(object sender, EventArgs e)
    {
      FrmLauncher.Me.tabs[tabIndex].DescX = trackDescX.Value;
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).DescX = FrmLauncher.Me.tabs[tabIndex].DescX;
    }

    private void trackDescY_Scroll(object sender, EventArgs e)
    {
      FrmLauncher.Me.tabs[tabIndex].DescY = -trackDescY.Value;
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).DescY = FrmLauncher.Me.tabs[tabIndex].DescY;
    }

    private void trackIconX_Scroll(object sender, EventArgs e)
    {
      FrmLauncher.Me.tabs[tabIndex].TabIconX = trackIconX.Value;
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabIconX = FrmLauncher.Me.tabs[tabIndex].TabIconX;
    }

    private void trackIconY_Scroll(object sender, EventArgs e)
    {
      FrmLauncher.Me.tabs[tabIndex].TabIconY = trackIconY.Value;
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabIconY = FrmLauncher.Me.tabs[tabIndex].TabIconY;
    }

    private void butTrackDescX_Click(object sender, EventArgs e)
    {
      trackDescX.Value = 0;
      trackDescX_Scroll(sender, e);
    }

    private void butTrackDescY_Click(object sender, EventArgs e)
    {
      trackDescY.Value = 0;
      trackDescY_Scroll(sender, e);
    }

    private void butTrackIconX_Click(object sender, EventArgs e)
    {
      trackIconX.Value = 0;
      trackIconX_Scroll(sender, e);
    }

    private void butTrackIconY_Click(object sender, EventArgs e)
    {
      if (FrmLauncher.Me.dock == FrmLauncher.DockEnum.Down)
      {
        trackIconY.Value = 100;
      }
      else
      {
        trackIconY.Value = 0;
      }
      trackIconY_Scroll(sender, e);
    }

    private void butIconRemove_Click(object sender, EventArgs e)
    {
      FrmLauncher.Me.tabs[tabIndex].TabIcon = null;
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      picTabIcon.Image = null;
      groupIconPosition.Enabled = false;
      DBTools.GetTabRow(tabIndex).TabIconPath = "";
    }

    private void butIconBrowse_Click(object sender, EventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Title = Languages.ResText.SelectTabIconAdd;
      dlg.InitialDirectory = Application.StartupPath + @"\Icons";
      dlg.Filter = Languages.ResText.ImageFiles + " (*.PNG;*.BMP;*.JPG;*.GIF;*.ICO;*.EXE;*.DLL)|*.PNG;*.BMP;*.JPG;*.GIF;*.ICO;*.EXE;*.DLL|" + Languages.ResText.AllFiles + " (*.*)|*.*";
      dlg.CheckFileExists = true;
      dlg.CheckPathExists = true;
      dlg.RestoreDirectory = true;
      dlg.Multiselect = false;
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        string fileUpper = dlg.FileName.ToUpper();
        if (!fileUpper.EndsWith("PNG") && !fileUpper.EndsWith("BMP") && !fileUpper.EndsWith("JPG") && !fileUpper.EndsWith("GIF") && !fileUpper.EndsWith("ICO") && !fileUpper.EndsWith("EXE") && !fileUpper.EndsWith("DLL"))
        {
          MessageBox.Show(Languages.ResText.InvalidImageFormat, Languages.ResText.AddTabIcon, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        AddTabIcon(dlg.FileName);
      }
    }

    private bool dontAsk;

    private void comboTabType_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (naoGrava)
      {
        return;
      }
      if (!dontAsk && MessageBox.Show(this, string.Format(Languages.ResText.AssignThisTab, comboTabType.Text), Languages.ResText.TabType, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        naoGrava = true;
        comboTabType.SelectedIndex = (int)FrmLauncher.Me.tabs[tabIndex].TabType;
        naoGrava = false;
        return;
      }
      RefreshPlugins();
      FrmLauncher.Me.SelectTab(tabIndex);
      FrmLauncher.Me.tabs[tabIndex].TabType = (FrmLauncher.TabTypeEnum)comboTabType.SelectedIndex;
      FrmLauncher.Me.tabs[tabIndex].LinkFolder = "";
      FrmLauncher.Me.tabs[tabIndex].LinkFolderAllUsers = "";
      switch ((FrmLauncher.TabTypeEnum)comboTabType.SelectedIndex)
      {
        case FrmLauncher.TabTypeEnum.Player:
          if (comboPluginAudio.Items.Count == 0)
          {
            if (File.Exists(FrmLauncher.PluginsPath + "sTabPlay.dll"))
            {
              DBTools.AddPlugin(FrmLauncher.PluginType.Audio, "sTabPlay.dll");
              RefreshPlugins();
            }
          }
          if (comboPluginAudio.Items.Count > 0)
          {
            comboPluginAudio.SelectedIndex = 0;
          }
          FrmLauncher.Me.AddIconSpecial("Remove", "Remove from Playlist", FrmLauncher.IconTypeEnum.Player, false);
          FrmLauncher.Me.AddIconSpecial("Stop", "Stop", FrmLauncher.IconTypeEnum.Player, false);
          FrmLauncher.Me.AddIconSpecial("Pause", "Pause", FrmLauncher.IconTypeEnum.Player, false);
          FrmLauncher.Me.AddIconSpecial("Previous", "Previous", FrmLauncher.IconTypeEnum.Player, false);
          FrmLauncher.Me.AddIconSpecial("Next", "Next", FrmLauncher.IconTypeEnum.Player, true);
          break;
        case FrmLauncher.TabTypeEnum.QuickLaunch:
          FrmLauncher.Me.tabs[tabIndex].LinkFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Internet Explorer\Quick Launch\";
          break;
        case FrmLauncher.TabTypeEnum.StartMenu:
          string linkFolder = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + @"\";
          if (Directory.Exists(linkFolder))
          {
            FrmLauncher.Me.tabs[tabIndex].LinkFolder = linkFolder;
          }
          string linkFolderAllUsers = FrmLauncher.AllUsersPath + Directory.GetParent(linkFolder).Name + @"\";
          if (Directory.Exists(linkFolderAllUsers))
          {
            FrmLauncher.Me.tabs[tabIndex].LinkFolderAllUsers = linkFolderAllUsers;
          }
          break;
        case FrmLauncher.TabTypeEnum.Startup:
          linkFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + @"\";
          if (Directory.Exists(linkFolder))
          {
            FrmLauncher.Me.tabs[tabIndex].LinkFolder = linkFolder;
          }

          linkFolderAllUsers = FrmLauncher.AllUsersPath + Directory.GetParent(linkFolder).Parent.Parent.Name + @"\" + Directory.GetParent(linkFolder).Parent.Name + @"\" + Directory.GetParent(linkFolder).Name + @"\";
          if (Directory.Exists(linkFolderAllUsers))
          {
            FrmLauncher.Me.tabs[tabIndex].LinkFolderAllUsers = linkFolderAllUsers;
          }
          break;
      }
      if (FrmLauncher.Me.tabs[tabIndex].LinkFolder != "")
      {
        DBTools.GetTabRow(tabIndex).LinkFolder = FrmLauncher.Me.tabs[tabIndex].LinkFolder;
      }
      else
      {
        DBTools.GetTabRow(tabIndex).LinkFolder = "";
      }
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      if (FrmLauncher.Me.tabs[tabIndex].IconCount > 0)
      {
        comboTabType.Enabled = false;
      }
      DBTools.GetTabRow(tabIndex).TabType = (byte)comboTabType.SelectedIndex;
    }

    private void comboPluginAudio_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (naoGrava)
      {
        return;
      }
      FrmLauncher.Me.tabs[tabIndex].PluginAudioId = (comboPluginAudio.SelectedItem as ListItem).Id;
      DBTools.GetTabRow(tabIndex).PluginAudioId = FrmLauncher.Me.tabs[tabIndex].PluginAudioId;
    }

    private void comboPluginTab_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (naoGrava)
      {
        return;
      }
      FrmLauncher.Me.tabs[tabIndex].PluginTabId = (comboPluginTab.SelectedItem as ListItem).Id;
      DBTools.GetTabRow(tabIndex).PluginTabId = FrmLauncher.Me.tabs[tabIndex].PluginTabId;
    }


    private void picTabIcon_DragEnter(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat))
        e.Effect = DragDropEffects.Copy;
    }

    private void picTabIcon_DragDrop(object sender, DragEventArgs e)
    {
      try
      {
        string file = "";
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
          if (FrmLauncher.Me.dragInterno)
          {
            FrmLauncher.sIcon draggedIcon = FrmLauncher.Me.dragIcon;
            file = draggedIcon.IconPath;
            if (file == "")
            {
              file = draggedIcon.Run;
            }
          }
          else
          {
            file = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
          }
        }
        else if (e.Data.GetDataPresent(DataFormats.StringFormat))
        {
          file = (string)e.Data.GetData(DataFormats.StringFormat);
        }

        if (file != "")
        {
          AddTabIcon(file);
        }
      }
      catch (Exception)
      {

      }
    }

    #endregion
    #endregion

    private void texNum_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = !(e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)Keys.Back);
    }

    #region Métodos
    private void LoadTabs()
    {
      labelAudioPlugin.Text = Languages.ResText.AudioPlugin;
      labelTabColor.Text = Languages.ResText.TabColor;
      labelDescription.Text = Languages.ResText.Description;
      labelFont.Text = Languages.ResText.Font;
      labelInnerColor.Text = Languages.ResText.InnerColor;
      labelOuterColor.Text = Languages.ResText.OuterColor;
      labelSize.Text = Languages.ResText.Size;
      labelTabPlugin.Text = Languages.ResText.TabPlugin;
      labelTabType.Text = Languages.ResText.TabType;
      groupDescriptionPosition.Text = Languages.ResText.DescriptionPosition;
      groupIconPosition.Text = Languages.ResText.IconPosition;
      groupTabDescription.Text = Languages.ResText.TabDescription;
      groupTabIcon.Text = Languages.ResText.TabIcon;
      groupTabManagement.Text = Languages.ResText.TabManagement;
      groupTabOptions.Text = Languages.ResText.TabOptions;
      groupTabStyle.Text = Languages.ResText.TabStyle;
      groupQuickSetup.Text = Languages.ResText.QuickSetup;
      butAddMusic.Text = Languages.ResText.AddMusicTab;
      butAddSkin.Text = Languages.ResText.AddSkins;
      butAddTab.Text = Languages.ResText.Add;
      butIconBrowse.Text = Languages.ResText.Browse;
      butIconRemove.Text = Languages.ResText.Remove;
      butRemoveTab.Text = Languages.ResText.Remove;
      butTabB.Text = Languages.ResText.Bold;
      butTabI.Text = Languages.ResText.Italic;
      butTabN.Text = Languages.ResText.Normal;
      AddTabs();
    }

    private void AddTabs()
    {
      lock (tabControl)
      {
        tabControl.TabPages.Clear();
        for (int k = 0; k < FrmLauncher.Me.tabCount; k++)
        {
          int index = FrmLauncher.Me.tabOrder.Values[k];
          int Id = FrmLauncher.Me.tabs[index].Id;
          tabControl.TabPages.Add(Id.ToString(), FrmLauncher.Me.tabs[index].Desc);
          tabControl.TabPages[Id.ToString()].BackColor = SystemColors.ControlLightLight;
        }
      }
    }

    private void MoveTab(int tabIndexTroca, int nextSelectedIndex)
    {
      naoGrava = true;
      int bkpX = FrmLauncher.Me.tabs[tabIndex].X;
      FrmLauncher.Me.tabs[tabIndex].X = FrmLauncher.Me.tabs[tabIndexTroca].X;
      FrmLauncher.Me.tabs[tabIndexTroca].X = bkpX;
      FrmLauncher.Me.tabOrder.RemoveAt(FrmLauncher.Me.tabOrder.IndexOfValue(tabIndex));
      FrmLauncher.Me.tabOrder.RemoveAt(FrmLauncher.Me.tabOrder.IndexOfValue(tabIndexTroca));
      FrmLauncher.Me.tabOrder.Add(FrmLauncher.Me.tabs[tabIndex].X, tabIndex);
      FrmLauncher.Me.tabOrder.Add(FrmLauncher.Me.tabs[tabIndexTroca].X, tabIndexTroca);
      FrmLauncher.Me.FormatTabs();

      DBTools.GetTabRow(tabIndex).TabX = FrmLauncher.Me.tabs[tabIndex].X;
      DBTools.GetTabRow(tabIndexTroca).TabX = FrmLauncher.Me.tabs[tabIndexTroca].X;

      AddTabs();

      tabControl.SelectedIndex = nextSelectedIndex;
      FrmLauncher.Me.SelectTab(tabIndex);

      RefreshButtons();
      naoGrava = false;
    }

    private void RefreshButtons()
    {
      butLeftTab.Enabled = (tabControl.SelectedIndex != 0);
      butRightTab.Enabled = (tabControl.SelectedIndex != tabControl.TabPages.Count - 1);
    }

    public void RefreshTab()
    {
      RefreshButtons();
      naoGrava = true;
      textTabDesc.Text = tabControl.SelectedTab.Text;
      FrmLauncher.sTab tab = FrmLauncher.Me.tabs[tabIndex];
      panelContainer.BringToFront();
      Font tabFont = tab.TabFont;
      comboTabFont.Text = tabFont.Name;
      texTabFontSize.Text = tabFont.Size.ToString();
      butTabN.ForeColor = (!tabFont.Bold && !tabFont.Italic ? Color.Red : Color.Black);
      butTabB.ForeColor = (tabFont.Bold ? Color.Red : Color.Black);
      butTabI.ForeColor = (tabFont.Italic ? Color.Red : Color.Black);
      picTabColor.BackColor = tab.TabColor;
      picFontColor.BackColor = tab.TabFontColor;
      picFontOuterColor.BackColor = tab.TabFontOuterColor;
      trackDescX.Value = tab.DescX;
      trackDescY.Value = -tab.DescY;
      trackIconX.Value = tab.TabIconX;
      trackIconY.Value = tab.TabIconY;
      picTabIcon.Image = tab.TabIcon;
      groupIconPosition.Enabled = !(picTabIcon.Image == null);
      comboTabType.SelectedIndex = (int)tab.TabType;
      comboTabType.Enabled = tab.IconCount == 0;
      RefreshPlugins();
      if (FrmLauncher.Me.dock == FrmLauncher.DockEnum.Up)
      {
        butTrackIconY.Top = trackIconY.Top + trackIconY.Height - butTrackIconY.Height - 5;
      }
      else
      {
        butTrackIconY.Top = trackIconY.Top + 5;
      }
      ResetSkinIndexes();
      RefreshStyle();
      naoGrava = false;
    }

    private void RefreshPlugins()
    {
      labelAudioPlugin.Visible = (comboTabType.SelectedIndex == (int)FrmLauncher.TabTypeEnum.Player);
      comboPluginAudio.Visible = labelAudioPlugin.Visible;
      if (comboPluginAudio.Visible)
      {
        comboPluginAudio.Items.Clear();
        comboPluginAudio.Items.AddRange(DBTools.GetPluginsList(FrmLauncher.PluginType.Audio));
        comboPluginAudio.SelectedIndex = GetComboIndex(comboPluginAudio, FrmLauncher.Me.tabs[tabIndex].PluginAudioId);
      }
    }

    private void RefreshStyle()
    {
      picSkin0.Image = FrmLauncher.Me.tabs[tabIndex].Skins[0];
      picSkin1.Image = FrmLauncher.Me.tabs[tabIndex].Skins[1];
      picSkin2.Image = FrmLauncher.Me.tabs[tabIndex].Skins[2];
      picSkin3.Image = FrmLauncher.Me.tabs[tabIndex].Skins[3];
    }

    private void ChangeSkin(int index, int type)
    {
      try
      {
        string skinFile = skinFiles(type)[index].ToUpper();
        if (skinFile.Length > 1)
        {
          skinFile = skinFile.Replace(Path.Combine(Application.StartupPath.ToUpper(), "SKINS") + Path.DirectorySeparatorChar, "");
          skinFile = skinFile.Remove(skinFile.Length - 5);
        }

        FrmLauncher.Me.tabs[tabIndex].SkinPaths[type] = skinFile;

        FrmLauncher.Me.LoadSkin(ref FrmLauncher.Me.tabs[tabIndex], type);
        FrmLauncher.Me.FormatTabs();
        FrmLauncher.Me.SelectTab(tabIndex);
        switch (type)
        {
          case 0:
            picSkin0.Image = FrmLauncher.Me.tabs[tabIndex].Skins[type];
            DBTools.GetTabRow(tabIndex).Skin0Path = skinFile;
            break;
          case 1:
            picSkin1.Image = FrmLauncher.Me.tabs[tabIndex].Skins[type];
            DBTools.GetTabRow(tabIndex).Skin1Path = skinFile;
            break;
          case 2:
            picSkin2.Image = FrmLauncher.Me.tabs[tabIndex].Skins[type];
            DBTools.GetTabRow(tabIndex).Skin2Path = skinFile;
            break;
          case 3:
            picSkin3.Image = FrmLauncher.Me.tabs[tabIndex].Skins[type];
            DBTools.GetTabRow(tabIndex).Skin3Path = skinFile;
            break;
        }
      }
      catch (Exception)
      { }
    }

    private void ResetSkinIndexes()
    {
      _skin0Index = -1;
      _skin1Index = -1;
      _skin2Index = -1;
      _skin3Index = -1;
    }

    private int GetComboIndex(ComboBox comboBox, int id)
    {
      for (int i = 0; i < comboBox.Items.Count; i++)
      {
        if ((comboBox.Items[i] as ListItem).Id == id)
        {
          return i;
        }
      }
      return -1;
    }

    private enum ChangingColor : int
    {
      None = 0,
      TabColor = 1,
      FontColor = 2,
      FontOuterColor = 3
    }


    private void AddTabIcon(string fileName)
    {
      FrmLauncher.Me.tabs[tabIndex].TabIconPath = fileName;
      FrmLauncher.Me.tabs[tabIndex].TabIcon = IconTools.LoadIcon(fileName);
      picTabIcon.Image = FrmLauncher.Me.tabs[tabIndex].TabIcon;
      groupIconPosition.Enabled = true;
      FrmLauncher.Me.tabs[tabIndex].TabIconX = trackIconX.Value;
      if (FrmLauncher.Me.dock == FrmLauncher.DockEnum.Up)
      {
        FrmLauncher.Me.tabs[tabIndex].TabIconY = 0;
      }
      else
      {
        FrmLauncher.Me.tabs[tabIndex].TabIconY = 100;
      }
      trackIconY.Value = FrmLauncher.Me.tabs[tabIndex].TabIconY;
      FrmLauncher.Me.FormatTabs();
      FrmLauncher.Me.SelectTab(tabIndex);
      DBTools.GetTabRow(tabIndex).TabIconX = FrmLauncher.Me.tabs[tabIndex].TabIconX;
      DBTools.GetTabRow(tabIndex).TabIconY = FrmLauncher.Me.tabs[tabIndex].TabIconY;
      DBTools.GetTabRow(tabIndex).TabIconPath = FrmLauncher.Me.tabs[tabIndex].TabIconPath;
    }

    #endregion
  }
}
