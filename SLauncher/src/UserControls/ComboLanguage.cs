/*
 * A drop-down list of interface languages, each item pairing a LanguagesEnum value as its Id with
 * the language's own name. The constructor fills the list only once FrmLauncher.Me is set, selects
 * English, then switches to the language stored in DBTools.configRow if that value parses.
 * ChangeLanguage writes the selected code back to that row, sets the resource culture and saves.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using SLauncher.Classes;

namespace SLauncher.UserControls
{
	public class ComboLanguage : System.Windows.Forms.ComboBox
	{
		private System.ComponentModel.IContainer components;

		public ComboLanguage()
		{
			InitializeComponent();
			DropDownStyle = ComboBoxStyle.DropDownList;
			// With no FrmLauncher.Me the list stays empty and nothing is selected.
			if(FrmLauncher.Me == null)
				return;

            // Sorted reorders items by display text, so list position never follows enum order;
            // look items up by Id through SelectId or GetListIndex, not by index.
            Sorted = true;
			Items.Clear();
			Items.Add(new ListItem((int)LanguagesEnum.EN,"English"));
			Items.Add(new ListItem((int)LanguagesEnum.ES,"Español"));
            Items.Add(new ListItem((int)LanguagesEnum.FR,"Français"));
            Items.Add(new ListItem((int)LanguagesEnum.PT,"Português"));
            Items.Add(new ListItem((int)LanguagesEnum.RU,"Русский"));
            Items.Add(new ListItem((int)LanguagesEnum.TR,"Türkçe"));      
            Items.Add(new ListItem((int)LanguagesEnum.DE,"Deutsch"));  
            Items.Add(new ListItem((int)LanguagesEnum.IT,"Italiano"));   
            Items.Add(new ListItem((int)LanguagesEnum.JA,"日本語"));
            Items.Add(new ListItem((int)LanguagesEnum.KO, "한국어"));
            Items.Add(new ListItem((int)LanguagesEnum.NL, "Nederlands"));
            Items.Add(new ListItem((int)LanguagesEnum.LT, "Lietuvių"));
            Items.Add(new ListItem((int)LanguagesEnum.ZH, "中文(简体)"));
            Items.Add(new ListItem((int)LanguagesEnum.ZHT, "正體中文"));
            
            
			// English stays selected if the stored language is null or fails to parse.
			SelectId((int)LanguagesEnum.EN);
			

			try
			{
				if(!DBTools.configRow.IsLanguageNull())
				{
					// The stored code is upper-cased first, so "fr" parses to FR; an unknown name
					// throws and the empty catch keeps English.
					SelectId((int)(LanguagesEnum)Enum.Parse(typeof(LanguagesEnum), DBTools.configRow.Language.ToUpper()));
				}
			}
			catch
			{}
		}
		/// <summary>
		/// Member order fixes each item's Id (EN is 0, ZHT is 13), and the names are what
		/// ChangeLanguage stores in the config row.
		/// </summary>
		public enum LanguagesEnum
		{
			EN,
			ES,
			FR,
			PT,
			RU,
			TR,
			DE,
			IT,
			JA,
			KO, 
			NL,
			LT,
            ZH,
            ZHT,
		}

		public void ChangeLanguage()
		{
			DBTools.configRow.Language = ((LanguagesEnum)((ListItem)SelectedItem).Id).ToString();

			// The two Chinese codes get explicit culture names; any other code is lower-cased, so
			// "FR" gives culture "fr".
			if (DBTools.configRow.Language == "ZH")
			{
				Languages.ResText.Culture = new System.Globalization.CultureInfo("zh-CHS");
			}
			else if (DBTools.configRow.Language == "ZHT")
			{
				Languages.ResText.Culture = new System.Globalization.CultureInfo("zh-CHT");
			}
			else
			{
				Languages.ResText.Culture = new System.Globalization.CultureInfo(DBTools.configRow.Language.ToLowerInvariant());
			}

			DBTools.SaveDS();
		}

		public int GetListIndex(int id)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				ListItem item = (ListItem)Items[i];
				if(item.Id == id)
					return i;
			}
			// -1 means no item carries the Id.
			return -1;
		}

		public void SelectId(int id)
		{
			// There is no break, so with duplicate Ids the last match is selected; with no match
			// the selection is unchanged.
			for( int i = 0 ; i < Items.Count ; i ++)
			{
				ListItem item = (ListItem)Items[i];
				if(item.Id == id)
					SelectedIndex = i;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
