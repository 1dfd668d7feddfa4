/*
 * Edits the caption of a separator icon: its text, font name, size, style, inner and outer
 * colours, orientation and X/Y offset. The constructor stores the tab and icon indices and calls
 * RefreshContents. RefreshContents fills the controls from the Separator property while naoGrava
 * blocks the change handlers, then clears it. After that, each edit is written straight into
 * FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator and passed to RefreshSeparator.
 * RefreshSeparator redraws the icon and copies it into the IconConfig preview. The separatorRow
 * data-set row is read only as a fallback size when a typed size cannot be turned into a font.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SLauncher.Forms;
using SLauncher.Classes;
using SLauncher.Languages;

namespace SLauncher.UserControls
{
	/// <summary>
	/// Summary description for IconImage.
	/// </summary>
	public class IconImage : System.Windows.Forms.UserControl, SLauncher.Interfaces.IIconSub
	{
		/// <summary>
		/// Read-only box that shows the icon's path. RefreshContents and SetImagePath set it, and
		/// nothing in this class writes it back to the icon.
		/// </summary>
		private System.Windows.Forms.TextBox textImage;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelImage;
		private System.Windows.Forms.TextBox textDescription;
		/// <summary>
		/// Size box, limited to two characters and, by the KeyPress filter, to digits.
		/// </summary>
		private System.Windows.Forms.TextBox texFontSize;
		private System.Windows.Forms.Button butN;
		private System.Windows.Forms.Button butB;
		private System.Windows.Forms.Button butI;
		private System.Windows.Forms.ComboBox comboFont;
		private System.Windows.Forms.Label labelFont;
		private System.Windows.Forms.Label labelSize;
		private System.Windows.Forms.GroupBox groupDescriptionPosition;
		private System.Windows.Forms.Button butTrackDescX;
		private System.Windows.Forms.Button butTrackDescY;
		/// <summary>
		/// Vertical and horizontal caption offsets, each from -50 to 50 with a step of 1. The two
		/// small buttons next to them reset each one to 0.
		/// </summary>
		private System.Windows.Forms.TrackBar trackDescY;
		private System.Windows.Forms.TrackBar trackDescX;
		private System.Windows.Forms.Label labelOrientation;
		private System.Windows.Forms.ComboBox comboOrientation;
		private System.Windows.Forms.Label labelInnerColor;
		private System.Windows.Forms.Label labelOuterColor;
		/// <summary>
		/// Colour swatches for the inner and outer caption colours. Clicking one opens a
		/// ColorDialog.
		/// </summary>
		private System.Windows.Forms.PictureBox picFontColor;
		private System.Windows.Forms.PictureBox picFontOuterColor;
		
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Together these pick the icon being edited; every handler indexes FrmLauncher.Me.tabs
		/// with this pair.
		/// </summary>
		private short tabIndex;
		private int iconIndex;
		
		/// <summary>
		/// Starts true so the change handlers ignore the values that RefreshContents loads into the
		/// controls. RefreshContents clears it as its last step.
		/// </summary>
		private bool naoGrava = true;
	
		private SLauncher.Forms.IconConfig iconConfig;

		/// <summary>
		/// The indices are stored before RefreshContents runs, because the Separator property it
		/// reads uses them. InitializeComponent must come first so the controls exist when they are
		/// filled.
		/// </summary>
		public IconImage(SLauncher.Forms.IconConfig icon_Config, short tab_Index, int icon_Index)
		{
			InitializeComponent();
			
			tabIndex = tab_Index;
			iconIndex = icon_Index;
			iconConfig = icon_Config;
			RefreshContents();
		}
		
		/// <summary>
		/// Lays out the controls and hooks each editing control to its handler in the Events
		/// region.
		/// </summary>
		private void InitializeComponent()
		{
			textImage = new System.Windows.Forms.TextBox();
			labelDescription = new System.Windows.Forms.Label();
			labelImage = new System.Windows.Forms.Label();
			textDescription = new System.Windows.Forms.TextBox();
			texFontSize = new System.Windows.Forms.TextBox();
			butN = new System.Windows.Forms.Button();
			butB = new System.Windows.Forms.Button();
			butI = new System.Windows.Forms.Button();
			comboFont = new System.Windows.Forms.ComboBox();
			labelFont = new System.Windows.Forms.Label();
			labelSize = new System.Windows.Forms.Label();
			groupDescriptionPosition = new System.Windows.Forms.GroupBox();
			butTrackDescX = new System.Windows.Forms.Button();
			butTrackDescY = new System.Windows.Forms.Button();
			trackDescY = new System.Windows.Forms.TrackBar();
			trackDescX = new System.Windows.Forms.TrackBar();
			labelOrientation = new System.Windows.Forms.Label();
			comboOrientation = new System.Windows.Forms.ComboBox();
			labelInnerColor = new System.Windows.Forms.Label();
			labelOuterColor = new System.Windows.Forms.Label();
			picFontColor = new System.Windows.Forms.PictureBox();
			picFontOuterColor = new System.Windows.Forms.PictureBox();
			groupDescriptionPosition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(trackDescY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(trackDescX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picFontColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picFontOuterColor)).BeginInit();
			this.SuspendLayout();
			// 
			// textImage
			// 
			textImage.Location = new System.Drawing.Point(76, 136);
			textImage.MaxLength = 0;
			textImage.Name = "textImage";
			textImage.ReadOnly = true;
			textImage.Size = new System.Drawing.Size(266, 21);
			textImage.TabIndex = 23;
			// 
			// labelDescription
			// 
			labelDescription.AutoSize = true;
			labelDescription.Location = new System.Drawing.Point(4, 9);
			labelDescription.Name = "labelDescription";
			labelDescription.Size = new System.Drawing.Size(60, 13);
			labelDescription.TabIndex = 21;
			labelDescription.Text = "Description";
			// 
			// labelImage
			// 
			labelImage.AutoSize = true;
			labelImage.Location = new System.Drawing.Point(4, 139);
			labelImage.Name = "labelImage";
			labelImage.Size = new System.Drawing.Size(37, 13);
			labelImage.TabIndex = 22;
			labelImage.Text = "Image";
			// 
			// textDescription
			// 
			textDescription.Location = new System.Drawing.Point(76, 6);
			textDescription.MaxLength = 0;
			textDescription.Name = "textDescription";
			textDescription.Size = new System.Drawing.Size(266, 21);
			textDescription.TabIndex = 16;
			textDescription.TextChanged += new System.EventHandler(this.textDescription_TextChanged);
			// 
			// texFontSize
			// 
			texFontSize.Location = new System.Drawing.Point(76, 58);
			texFontSize.MaxLength = 2;
			texFontSize.Name = "texFontSize";
			texFontSize.Size = new System.Drawing.Size(30, 21);
			texFontSize.TabIndex = 26;
			texFontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.texFontSize_KeyPress);
			texFontSize.TextChanged += new System.EventHandler(this.texFontSize_TextChanged);
			// 
			// butN
			// 
			butN.BackColor = SystemColors.ControlLightLight;
			butN.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			butN.ForeColor = SystemColors.ControlText;
			butN.Location = new System.Drawing.Point(114, 58);
			butN.Name = "butN";
			butN.Size = new System.Drawing.Size(30, 21);
			butN.TabIndex = 29;
			butN.Text = "N";
			butN.UseVisualStyleBackColor = true;
			butN.Click += new System.EventHandler(this.butN_Click);
			// 
			// butB
			// 
			butB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			butB.ForeColor = SystemColors.ControlText;
			butB.Location = new System.Drawing.Point(147, 58);
			butB.Name = "butB";
			butB.Size = new System.Drawing.Size(30, 21);
			butB.TabIndex = 28;
			butB.Text = "B";
			butB.UseVisualStyleBackColor = true;
			butB.Click += new System.EventHandler(this.butB_Click);
			// 
			// butI
			// 
			butI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			butI.Location = new System.Drawing.Point(180, 58);
			butI.Name = "butI";
			butI.Size = new System.Drawing.Size(30, 21);
			butI.TabIndex = 30;
			butI.Text = "I";
			butI.UseVisualStyleBackColor = true;
			butI.Click += new System.EventHandler(this.butI_Click);
			// 
			// comboFont
			// 
			comboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboFont.FormattingEnabled = true;
			comboFont.Location = new System.Drawing.Point(76, 32);
			comboFont.Name = "comboFont";
			comboFont.Size = new System.Drawing.Size(132, 21);
			comboFont.TabIndex = 27;
			comboFont.SelectedIndexChanged += new System.EventHandler(this.comboFont_SelectedIndexChanged);
			// 
			// labelFont
			// 
			labelFont.AutoSize = true;
			labelFont.Location = new System.Drawing.Point(4, 35);
			labelFont.Name = "labelFont";
			labelFont.Size = new System.Drawing.Size(29, 13);
			labelFont.TabIndex = 24;
			labelFont.Text = "Font";
			// 
			// labelSize
			// 
			labelSize.AutoSize = true;
			labelSize.Location = new System.Drawing.Point(4, 62);
			labelSize.Name = "labelSize";
			labelSize.Size = new System.Drawing.Size(26, 13);
			labelSize.TabIndex = 25;
			labelSize.Text = "Size";
			// 
			// groupDescriptionPosition
			// 
			groupDescriptionPosition.BackColor = SystemColors.Control;
			groupDescriptionPosition.Controls.Add(butTrackDescX);
			groupDescriptionPosition.Controls.Add(butTrackDescY);
			groupDescriptionPosition.Controls.Add(trackDescY);
			groupDescriptionPosition.Controls.Add(trackDescX);
			groupDescriptionPosition.Location = new System.Drawing.Point(213, 33);
			groupDescriptionPosition.Name = "groupDescriptionPosition";
			groupDescriptionPosition.Size = new System.Drawing.Size(129, 96);
			groupDescriptionPosition.TabIndex = 31;
			groupDescriptionPosition.TabStop = false;
			groupDescriptionPosition.Text = "Description Position";
			// 
			// butTrackDescX
			// 
			butTrackDescX.Location = new System.Drawing.Point(83, 25);
			butTrackDescX.Name = "butTrackDescX";
			butTrackDescX.Size = new System.Drawing.Size(15, 13);
			butTrackDescX.TabIndex = 7;
			butTrackDescX.TabStop = false;
			butTrackDescX.UseVisualStyleBackColor = true;
			butTrackDescX.Click += new System.EventHandler(this.butTrackDescX_Click);
			// 
			// butTrackDescY
			// 
			butTrackDescY.Location = new System.Drawing.Point(4, 46);
			butTrackDescY.Name = "butTrackDescY";
			butTrackDescY.Size = new System.Drawing.Size(15, 13);
			butTrackDescY.TabIndex = 7;
			butTrackDescY.TabStop = false;
			butTrackDescY.UseVisualStyleBackColor = true;
			butTrackDescY.Click += new System.EventHandler(this.butTrackDescY_Click);
			// 
			// trackDescY
			// 
			trackDescY.BackColor = SystemColors.Control;
			trackDescY.LargeChange = 1;
			trackDescY.Location = new System.Drawing.Point(18, 19);
			trackDescY.Maximum = 50;
			trackDescY.Minimum = -50;
			trackDescY.Name = "trackDescY";
			trackDescY.Orientation = System.Windows.Forms.Orientation.Vertical;
			trackDescY.Size = new System.Drawing.Size(40, 66);
			trackDescY.TabIndex = 6;
			trackDescY.TickFrequency = 10;
			trackDescY.Scroll += new System.EventHandler(this.trackDescY_Scroll);
			// 
			// trackDescX
			// 
			trackDescX.BackColor = SystemColors.Control;
			trackDescX.LargeChange = 1;
			trackDescX.Location = new System.Drawing.Point(57, 38);
			trackDescX.Maximum = 50;
			trackDescX.Minimum = -50;
			trackDescX.Name = "trackDescX";
			trackDescX.Size = new System.Drawing.Size(68, 40);
			trackDescX.TabIndex = 6;
			trackDescX.TickFrequency = 10;
			trackDescX.Scroll += new System.EventHandler(this.trackDescX_Scroll);
			// 
			// labelOrientation
			// 
			labelOrientation.AutoSize = true;
			labelOrientation.Location = new System.Drawing.Point(4, 113);
			labelOrientation.Name = "labelOrientation";
			labelOrientation.Size = new System.Drawing.Size(61, 13);
			labelOrientation.TabIndex = 24;
			labelOrientation.Text = "Orientation";
			// 
			// comboOrientation
			// 
			comboOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboOrientation.FormattingEnabled = true;
			comboOrientation.Location = new System.Drawing.Point(76, 110);
			comboOrientation.Name = "comboOrientation";
			comboOrientation.Size = new System.Drawing.Size(132, 21);
			comboOrientation.TabIndex = 27;
			comboOrientation.SelectedIndexChanged += new System.EventHandler(this.comboOrientation_SelectedIndexChanged);
			// 
			// labelInnerColor
			// 
			labelInnerColor.AutoSize = true;
			labelInnerColor.Location = new System.Drawing.Point(4, 88);
			labelInnerColor.Name = "labelInnerColor";
			labelInnerColor.Size = new System.Drawing.Size(61, 13);
			labelInnerColor.TabIndex = 25;
			labelInnerColor.Text = "Inner Color";
			// 
			// labelOuterColor
			// 
			labelOuterColor.AutoSize = true;
			labelOuterColor.Location = new System.Drawing.Point(113, 88);
			labelOuterColor.Name = "labelOuterColor";
			labelOuterColor.Size = new System.Drawing.Size(63, 13);
			labelOuterColor.TabIndex = 25;
			labelOuterColor.Text = "Outer Color";
			// 
			// picFontColor
			// 
			picFontColor.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
			picFontColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			picFontColor.ErrorImage = null;
			picFontColor.InitialImage = null;
			picFontColor.Location = new System.Drawing.Point(76, 84);
			picFontColor.Name = "picFontColor";
			picFontColor.Size = new System.Drawing.Size(30, 21);
			picFontColor.TabIndex = 32;
			picFontColor.TabStop = false;
			picFontColor.Click += new System.EventHandler(this.picFontColor_Click);
			// 
			// picFontOuterColor
			// 
			picFontOuterColor.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
			picFontOuterColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			picFontOuterColor.ErrorImage = null;
			picFontOuterColor.InitialImage = null;
			picFontOuterColor.Location = new System.Drawing.Point(177, 84);
			picFontOuterColor.Name = "picFontOuterColor";
			picFontOuterColor.Size = new System.Drawing.Size(30, 21);
			picFontOuterColor.TabIndex = 32;
			picFontOuterColor.TabStop = false;
			picFontOuterColor.Click += new System.EventHandler(this.picFontOuterColor_Click);
			// 
			// IconImage
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(picFontOuterColor);
			Controls.Add(picFontColor);
			Controls.Add(texFontSize);
			Controls.Add(butN);
			Controls.Add(butB);
			Controls.Add(butI);
			Controls.Add(comboOrientation);
			Controls.Add(labelOrientation);
			Controls.Add(comboFont);
			Controls.Add(labelFont);
			Controls.Add(labelOuterColor);
			Controls.Add(labelInnerColor);
			Controls.Add(labelSize);
			Controls.Add(textImage);
			Controls.Add(labelDescription);
			Controls.Add(labelImage);
			Controls.Add(textDescription);
			Controls.Add(groupDescriptionPosition);
			Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			Name = "IconImage";
			Size = new System.Drawing.Size(350, 160);
			Load += new System.EventHandler(this.IconImage_Load);
			groupDescriptionPosition.ResumeLayout(false);
			groupDescriptionPosition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(trackDescY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(trackDescX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picFontColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picFontOuterColor)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}

		/// <summary>
		/// Releases the components container when disposing, then lets the base class dispose the
		/// child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// Separator Inferface
		#region Properties
		// Properties
		private SLauncher.DataSets.ConfigDS.SeparatorRow _separatorRow;
		/// <summary>
		/// Fetched lazily from the data set. If the icon has no Separator row, a new row is built
		/// from the tab's font settings with size 9 and the current text and slider values, added
		/// to the data set and linked to the icon. Here it is read only to restore the size text
		/// after a failed font change.
		/// </summary>
		public SLauncher.DataSets.ConfigDS.SeparatorRow separatorRow
		{
			get
			{
				if(_separatorRow == null)
				{
					// The data set is looked up with the same tabIndex and iconIndex pair that
					// FrmLauncher.Me.tabs uses.
					SLauncher.DataSets.ConfigDS.IconRow  iconRow  = DBTools.GetIconRow(tabIndex, iconIndex);
					_separatorRow = iconRow.SeparatorRow;
					// Se não existe, criar
					if(_separatorRow == null)
					{
						SLauncher.DataSets.ConfigDS.TabRow tabRow = DBTools.GetTabRow(tabIndex);
						_separatorRow = DBTools.configDS.Separator.NewSeparatorRow();
						_separatorRow.Desc                        = textDescription.Text;
						_separatorRow.DescOrientation             = (int) FrmLauncher.OrientationEnum.VerticalLeft;
						_separatorRow.DescX                       = trackDescX.Value;
						_separatorRow.DescY                       = trackDescY.Value;
						_separatorRow.FontName                    = tabRow.TabFontName ;
						_separatorRow.FontColor                   = tabRow.TabFontColor ;
						_separatorRow.FontOuterColor              = tabRow.TabFontOuterColor ;
						_separatorRow.FontSize                    = 9 ;
						_separatorRow.FontStyle                   = tabRow.TabFontStyle ;
						
						// The row is cached in _separatorRow, so later reads return it without
						// another lookup.
						DBTools.configDS.Separator.AddSeparatorRow(_separatorRow);
						iconRow.SeparatorRow = _separatorRow;
					}
				}
				
				return _separatorRow;
			}
		}

		/// <summary>
		/// Cached copy of the icon's caption, read only by RefreshContents. The handlers write to
		/// the icon's Separator directly, so later edits do not update this cache.
		/// </summary>
		private FrmLauncher.sSeparator _Separator;
		/// <summary>
		/// A null SeparatorFont marks a caption that has not been set up. The caption then gets
		/// empty text, VerticalLeft, zero offset, the tab's colours and the tab's font at size 9,
		/// and is written back to the icon.
		/// </summary>
		public FrmLauncher.sSeparator Separator
		{
			get
			{
				if(_Separator.SeparatorFont == null)
				{
					// Copies the icon's current caption. A caption that already has a font is used
					// as it stands.
					_Separator = FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator;
					
					FrmLauncher.sTab tab = FrmLauncher.Me.tabs[tabIndex];
					// Se não existe, criar

					if (_Separator.SeparatorFont == null)
					{
						_Separator.Desc              = "";
						_Separator.DescOrientation   = FrmLauncher.OrientationEnum.VerticalLeft;
						_Separator.DescX             = 0;
						_Separator.DescY             = 0;
						_Separator.FontColor         = tab.TabFontColor;
						_Separator.FontOuterColor    = tab.TabFontOuterColor ;
						// Takes the tab font's name and style, with the size fixed at 9.
						_Separator.SeparatorFont     = Tools.GetFont(tab.TabFont.Name , 9, Tools.GetFontStyle(tab.TabFont));

						// The default is written back to the icon because FontSize and the font
						// handlers read SeparatorFont straight from the icon and need a non-null
						// font there.
						FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator = _Separator;
					}
				}

				return _Separator;
			}
		}

		/// <summary>
		/// The size in the size box; while the box is blank, the size the separator has now.
		/// </summary>
		private float FontSize
		{
			get
			{
				// Example: a blank box gives the separator's current size, such as 9; the text
				// "14" gives 14.
				if (texFontSize.Text.Trim() == "")
					return FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont.Size;
				return Convert.ToSingle(texFontSize.Text);
			}
		}
		#endregion
		#region Events
		// Events
		private void textDescription_TextChanged(object sender, System.EventArgs e)
		{
			if (naoGrava)
				return;

			// Stored and redrawn on every keystroke once loading is done.
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.Desc = textDescription.Text;
			RefreshSeparator();
		}

		/// <summary>
		/// Lets through only digits and backspace (char 8). With MaxLength 2 the size stays a whole
		/// number from 0 to 99.
		/// </summary>
		private void texFontSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Descobrindo a tecla apertada
			e.Handled = ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back);   
		}
		
		private void texFontSize_TextChanged(object sender, System.EventArgs e)
		{
			// Blank text and the values 0 to 4 are ignored, so typing "12" does not first apply
			// size 1. Sizes from 5 up are applied.
			if (naoGrava || texFontSize.Text.Trim() == "" || texFontSize.Text.Trim() == "0" || texFontSize.Text.Trim() == "00" || texFontSize.Text.Trim() == "1" || texFontSize.Text.Trim() == "2" || texFontSize.Text.Trim() == "3" || texFontSize.Text.Trim() == "4")
				return;
			
			try
			{
				// Builds the font from the name shown in comboFont, the typed size and the style
				// the separator has now. Example: "Arial" and "12" on a bold font give Arial 12
				// bold.
				FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont = Tools.GetFont(comboFont.Text, Convert.ToSingle(texFontSize.Text), Tools.GetFontStyle(FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont));
			}
			catch
			{
				// If the font cannot be built, the text falls back to the stored size.
				// SelectionStart 10 is past any two-digit text, so the caret goes to the end.
				texFontSize.Text = separatorRow.FontSize.ToString();
				// Assigning Text above raises TextChanged again, so this handler runs once more
				// with the stored size.
				texFontSize.SelectionStart = 10;
			}

			// Runs after a successful change and after the fallback alike.
			RefreshSeparator();
		}
		
		private void comboFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (naoGrava)
				return;
			
			// Only the font name changes here; the size comes from FontSize and the style from the
			// current font.
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont = Tools.GetFont(comboFont.Text, FontSize, Tools.GetFontStyle(FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont));
			RefreshSeparator();
		}

		private void comboOrientation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Unlike the other handlers, this one does not check naoGrava. Setting SelectedIndex
			// in RefreshContents therefore also writes the orientation and redraws. The item index
			// is cast straight to OrientationEnum.
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.DescOrientation = (FrmLauncher.OrientationEnum) comboOrientation.SelectedIndex;
			RefreshSeparator();
		}
		
		private void butN_Click(object sender, System.EventArgs e)
		{
			// The chosen style button shows red and the others black. Only one style (Normal, Bold
			// or Italic) is applied at a time.
			butN.ForeColor = System.Drawing.Color.Red;
			butB.ForeColor = System.Drawing.Color.Black;
			butI.ForeColor = System.Drawing.Color.Black;

			// Passing a style name replaces the current style outright, so choosing Normal also
			// drops bold or italic.
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont = Tools.GetFont(comboFont.Text, FontSize, "Normal");
			RefreshSeparator();
		}
		
		private void butB_Click(object sender, System.EventArgs e)
		{
			butN.ForeColor = System.Drawing.Color.Black;
			butB.ForeColor = System.Drawing.Color.Red;
			butI.ForeColor = System.Drawing.Color.Black;

			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont = Tools.GetFont(comboFont.Text, FontSize, "Bold");
			RefreshSeparator();
		}
		
		private void butI_Click(object sender, System.EventArgs e)
		{
			butN.ForeColor = System.Drawing.Color.Black;
			butB.ForeColor = System.Drawing.Color.Black;
			butI.ForeColor = System.Drawing.Color.Red;

			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.SeparatorFont = Tools.GetFont(comboFont.Text, FontSize, "Italic");
			RefreshSeparator();
		}

		private void picFontColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog Dialog = new ColorDialog();
			// The dialog opens on the colour the swatch shows now.
			Dialog.Color = picFontColor.BackColor;
			Dialog.AnyColor = true;
			Dialog.FullOpen = true;
			// The colour is stored only when the dialog is confirmed. Cancelling leaves the swatch
			// and the icon unchanged.
			if (Dialog.ShowDialog() == DialogResult.OK)
			{
				FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.FontColor = Dialog.Color;
				picFontColor.BackColor = Dialog.Color;
				RefreshSeparator();
			}
		}
		
		private void picFontOuterColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog Dialog = new ColorDialog();
			// Same steps as picFontColor_Click, applied to the outer colour.
			Dialog.Color = picFontOuterColor.BackColor;
			Dialog.AnyColor = true;
			Dialog.FullOpen = true;
			if (Dialog.ShowDialog() == DialogResult.OK)
			{
				FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.FontOuterColor = Dialog.Color;
				picFontOuterColor.BackColor = Dialog.Color;
				RefreshSeparator();
			}
		}

		private void butTrackDescY_Click(object sender, System.EventArgs e)
		{
			// Setting Value from code does not raise Scroll, so the handler is called directly to
			// store and redraw the reset offset.
			trackDescY.Value = 0;
			// The handler reads only trackDescY.Value, so passing the button's sender and
			// arguments does no harm.
			trackDescY_Scroll(sender, e);
		}
		
		private void butTrackDescX_Click(object sender, System.EventArgs e)
		{
			trackDescX.Value = 0;
			trackDescX_Scroll(sender, e);
		}

		private void trackDescX_Scroll(object sender, System.EventArgs e)
		{
			// DescX is stored as the slider value, without the sign change applied to DescY.
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.DescX = trackDescX.Value;
			RefreshSeparator();
		}

		private void trackDescY_Scroll(object sender, System.EventArgs e)
		{
			// On a vertical TrackBar the maximum is at the top. DescY stores the negated slider
			// value, so slider 20 stores -20, and RefreshContents negates it back.
			FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Separator.DescY = -trackDescY.Value;
			RefreshSeparator();
		}
		#endregion
		
		// Methods
		private void RefreshContents()
		{
			naoGrava = true;
			
			// Every caption is replaced with text from ResText, so the designer texts show only
			// until this runs.
			labelDescription.Text      = ResText.Description ;
			labelFont.Text             = ResText.Font ;
			labelImage.Text            = ResText.Image ;
			labelInnerColor.Text       = ResText.InnerColor ;
			labelOrientation.Text      = ResText.Orientation ;
			labelOuterColor.Text       = ResText.OuterColor ;
			labelSize.Text             = ResText.Size ;

			groupDescriptionPosition.Text = ResText.DescriptionPosition ;
			
			butB.Text                  = ResText.Bold ;
			butI.Text                  = ResText.Italic ;
			butN.Text                  = ResText.Normal ;

			// Items must be added in OrientationEnum order, because the item index and the enum
			// value are cast into each other.
			comboOrientation.Items.Add(ResText.Horizontal);
			comboOrientation.Items.Add(ResText.VerticalLeft);
			comboOrientation.Items.Add(ResText.VerticalRight);
			comboOrientation.Items.Add(ResText.DiagonalUp);
			comboOrientation.Items.Add(ResText.DiagonalDown);
			
			// comboFont is a DropDownList, so the Text assignment below selects the matching
			// family name from these items.
			foreach (FontFamily font in FontFamily.Families)
			{
				comboFont.Items.Add(font.Name);
			}

			// The first read of Separator may create the default caption and write it to the icon.
			// Because naoGrava is true, the TextChanged events raised by these assignments store
			// nothing.
			textDescription.Text       = Separator.Desc;
			comboFont.Text             = Separator.SeparatorFont.Name;
			texFontSize.Text           = Separator.SeparatorFont.Size.ToString();
			// Must come after the items are added, since SelectedIndex needs the entry to exist.
			comboOrientation.SelectedIndex = (int) Separator.DescOrientation;
			
			// Bold takes precedence when the font is both bold and italic.
			if (Separator.SeparatorFont.Bold)
			{
				// Only the button for the current style is set red here. The others keep the
				// ForeColor they were given in InitializeComponent.
				butB.ForeColor = System.Drawing.Color.Red;
			}
			else if (Separator.SeparatorFont.Italic)
			{
				butI.ForeColor = System.Drawing.Color.Red;
			}
			else
			{
				butN.ForeColor = System.Drawing.Color.Red;
			}
			
			picFontColor.BackColor		 = Separator.FontColor;
			picFontOuterColor.BackColor	= Separator.FontOuterColor;
			// DescX and -DescY must lie within the sliders' -50..50 range, or setting Value
			// throws.
			trackDescX.Value           	= Separator.DescX;
			trackDescY.Value        	= -Separator.DescY;
			{
				// naoGrava is cleared only after every control holds its loaded value, so only
				// user edits from here on are stored.
				textImage.Text				= FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].IconPath;

				naoGrava = false;
			}
		}

		#region IIconSub members
		
		/// <summary>
		/// Only changes the text shown in the box; the path is not stored anywhere by this class.
		/// </summary>
		public void SetImagePath(string path)
		{
			textImage.Text = path;
		}
		
		/// <summary>
		/// Left empty, since each edit is written to the icon as soon as it is made.
		/// </summary>
		public void SaveAll()
		{
		}
		
		#endregion

		/// <summary>
		/// Every editing handler ends by calling this, so the icon on the tab and the preview
		/// follow each change.
		/// </summary>
		private void RefreshSeparator()
		{
			// Redraws the icon first. The preview image is copied from the icon only afterwards,
			// so it shows the change.
			FrmLauncher.Me.RefreshSeparator(ref FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex], FrmLauncher.Me.tabs[tabIndex].IconSize);
			FrmLauncher.Me.SetSelectedImage(ref FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex]);
			FrmLauncher.Me.SelectTab(tabIndex);
			// picIcon belongs to the IconConfig passed to the constructor and shows the freshly
			// drawn icon.
			iconConfig.picIcon.Image = FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Icon;
		}

		/// <summary>
		/// Runs when the control is first loaded, after RefreshContents, so it uses the BackColor
		/// the host has set.
		/// </summary>
		private void IconImage_Load(object sender, EventArgs e)
		{
			// With a transparent background, the position group and its sliders get a solid light
			// colour instead.
			if(BackColor == Color.Transparent)
			{
				groupDescriptionPosition.BackColor  = System.Drawing.SystemColors.ControlLightLight;
				trackDescX.BackColor  = System.Drawing.SystemColors.ControlLightLight;
				trackDescY.BackColor  = System.Drawing.SystemColors.ControlLightLight;
			}
		}
	}
}
