/*
 * Runs the advanced settings page of the launcher. Me() hands out one cached instance, rebuilding
 * it only once disposed, and reloads its texts and values on every call. Each checkbox and track
 * bar handler copies its control's value into a field on FrmLauncher.Me and into
 * DBTools.configRow, and a few also call back into the launcher to apply it at once. The naoGrava
 * flag makes the handlers skip those writes while RefreshContents is loading values into the
 * controls. Reset only sets the controls and lets the handlers save the new values.
 */
using SLauncher.Classes;
using SLauncher.Languages;
using System;
using System.IO;
using System.Windows.Forms;


namespace SLauncher.UserControls
{
	public partial class Advanced : UserControl
	{
		public Advanced()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shared instance returned by Me(); a disposed one is replaced rather than reused.
		/// </summary>
		private static Advanced advanced;

		public static Advanced Me()
		{
			if (advanced == null || advanced.IsDisposed) {
				advanced = new Advanced();
			}

			advanced.RefreshContents();

			return advanced;
		}

		/// <summary>
		/// Starts true so that handlers fired before the first RefreshContents save nothing;
		/// RefreshContents sets it to false once the controls hold the launcher's values.
		/// </summary>
		private bool naoGrava = true;

		#region Checks

		private void checkOpenUnderTabs_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.openUnderTabs = checkUnderTabs.Checked;

			DBTools.configRow.OpenUnderTabs = FrmLauncher.Me.openUnderTabs;
		}

		private void checkPlayAnimations_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.playAnimations = checkPlayAnimations.Checked;

			DBTools.configRow.PlayAnimations = FrmLauncher.Me.playAnimations;
		}

		private void checkAllowCopy_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.AllowCopy = checkAllowCopy.Checked;

			DBTools.configRow.AllowCopy = FrmLauncher.Me.AllowCopy;
		}

		private void checkShowIconDesc_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.showIconDesc = checkShowIconDesc.Checked;

			DBTools.configRow.ShowIconDesc = FrmLauncher.Me.showIconDesc;
		}

		private void checkHide_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.hideCompletely = checkHide.Checked;

			DBTools.configRow.HideCompletely = FrmLauncher.Me.hideCompletely;

			FrmLauncher.Me.CheckHideCompletely();

			// The under-tabs option is enabled only while hiding completely is on, matching the
			// rule RefreshContents applies.
			checkUnderTabs.Enabled = FrmLauncher.Me.hideCompletely;
		}

		private void checkAlwaysOnTop_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.alwaysOnTop = checkAlwaysOnTop.Checked;

			DBTools.configRow.AlwaysOnTop = FrmLauncher.Me.alwaysOnTop;

			FrmLauncher.Me.AlwaysOnTop();
		}

		private void checkOnTopFullscreen_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.onTopFullscreen = checkOnTopFullscreen.Checked;

			DBTools.configRow.OnTopFullscreen = FrmLauncher.Me.onTopFullscreen;
		}

		private void checkConfigOnExe_CheckedChanged(object sender, EventArgs e)
		{
			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.configOnExe = checkConfigOnExe.Checked;

			DBTools.configRow.ConfigOnExe = FrmLauncher.Me.configOnExe;

			// Copies with overwrite, then points DBTools.mFilePath at the chosen copy so later
			// saves go to that location.
			if (FrmLauncher.Me.configOnExe) {
				File.Copy(FrmLauncher.ConfigPathFull, FrmLauncher.ConfigPathFullExe, true);
				DBTools.mFilePath = FrmLauncher.ConfigPathFullExe;
			} else {
				File.Copy(FrmLauncher.ConfigPathFullExe, FrmLauncher.ConfigPathFull, true);
				// The file moves back: one left beside the exe still says ConfigOnExe and would be
				// loaded first on the next start.
				File.Delete(FrmLauncher.ConfigPathFullExe);
				DBTools.mFilePath = FrmLauncher.ConfigPathFull;
			}
		}

		#endregion

		#region Tracks

		private void trackDragDistance_ValueChanged(object sender, EventArgs e)
		{
			// The label updates before the naoGrava check, so it also follows values set during
			// loading.
			labDragDistance.Text = trackDragDistance.Value.ToString();

			if (naoGrava) {
				return;
			}

			FrmLauncher.Me.mouseDragDistance = trackDragDistance.Value;

			DBTools.configRow.StartDragDistance = FrmLauncher.Me.mouseDragDistance;
		}

		private void trackFormY_ValueChanged(object sender, EventArgs e)
		{
			labFormY.Text = trackFormY.Value.ToString();

			if (naoGrava) {
				return;
			}

			// Only Up and Down docking move the window; for Down with a 1080 screen height,
			// formHeight 40 and value 30, Top = 1080 - 40 - 30 = 1010. Other dock values only
			// store the new offset.
			switch (FrmLauncher.Me.dock) {
				case FrmLauncher.DockEnum.Up:
					FrmLauncher.Me.Top = trackFormY.Value;
					break;
				case FrmLauncher.DockEnum.Down:
					FrmLauncher.Me.Top = Screen.GetBounds(new System.Drawing.Point(0, 0)).Height - FrmLauncher.Me.formHeight - trackFormY.Value;
					break;
			}

			FrmLauncher.Me.formYInit = trackFormY.Value;

			DBTools.configRow.FormY = trackFormY.Value;
		}

		#endregion

		#region Buttons

		/// <summary>
		/// Change handlers fire only for controls whose value actually changes, so only differing
		/// settings are saved and applied.
		/// </summary>
		private void butReset_Click(object sender, EventArgs e)
		{
			checkUnderTabs.Checked = false;
			checkPlayAnimations.Checked = true;
			checkShowIconDesc.Checked = true;
			checkAllowCopy.Checked = false;
			checkHide.Checked = false;
			checkAlwaysOnTop.Checked = true;
			checkOnTopFullscreen.Checked = false;
			checkConfigOnExe.Checked = false;
			trackDragDistance.Value = 20;

			if (FrmLauncher.Me.dock == FrmLauncher.DockEnum.Up) {
				trackFormY.Value = 0;
			} else {
				// Offset equals the part of the screen outside the working area, for example 1080
				// - 1040 = 40.
				trackFormY.Value = Screen.GetBounds(new System.Drawing.Point(0, 0)).Height - Screen.PrimaryScreen.WorkingArea.Height;
			}
		}

		#endregion

		private void RefreshContents()
		{
			checkUnderTabs.Text = ResText.OpenUnderTabs;
			checkPlayAnimations.Text = ResText.PlayAnimations;
			checkAllowCopy.Text = ResText.CopyIcons;
			checkShowIconDesc.Text = ResText.ShowIconDescription;
			// The placeholder in the resource text is filled with the application name.
			checkHide.Text = string.Format(ResText.HideCompletely, "sTabLauncher");
			checkAlwaysOnTop.Text = ResText.AlwaysOnTop;
			checkOnTopFullscreen.Text = ResText.OnTopFullscreen;
			checkConfigOnExe.Text = ResText.ConfigOnExe;
			labelDragging.Text = ResText.DistanceDragging;
			labelDistance.Text = ResText.DistanceFromEdge;
			labelMin1.Text = ResText.Min;
			labelMin2.Text = ResText.Min;
			labelMax1.Text = ResText.Max;
			labelMax2.Text = ResText.Max;
			butReset.Text = ResText.ResetDefaults;

			// Without this, the assignments below would write back to the config and rerun
			// CheckHideCompletely, AlwaysOnTop and the config file copy.
			naoGrava = true;

			checkPlayAnimations.Checked = FrmLauncher.Me.playAnimations;
			checkAllowCopy.Checked = FrmLauncher.Me.AllowCopy;
			checkShowIconDesc.Checked = FrmLauncher.Me.showIconDesc;
			checkHide.Checked = FrmLauncher.Me.hideCompletely;
			checkUnderTabs.Checked = FrmLauncher.Me.openUnderTabs;
			checkAlwaysOnTop.Checked = FrmLauncher.Me.alwaysOnTop;
			checkOnTopFullscreen.Checked = FrmLauncher.Me.onTopFullscreen;
			checkConfigOnExe.Checked = FrmLauncher.Me.configOnExe;
			// Values must fit the designer ranges, 10 to 200 for drag distance and 0 to 200 for
			// the offset, or TrackBar throws.
			trackDragDistance.Value = FrmLauncher.Me.mouseDragDistance;
			trackFormY.Value = FrmLauncher.Me.formYInit;
			// Set here because checkHide_CheckedChanged returns early while loading.
			checkUnderTabs.Enabled = FrmLauncher.Me.hideCompletely;

			naoGrava = false;
		}
	}
}
