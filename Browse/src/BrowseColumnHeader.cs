/*
 * List column header that stores the SQL field text it displays and recomputes NBChamp from it
 * each time that text is set.
 */
using Listes;
using RepCommon;

namespace Browse
{
	public class BrowseColumnHeader : BColumnHeader
	{
		public BrowseColumnHeader()
		{
		}

		[System.ComponentModel.Browsable(true),
		System.ComponentModel.Description("Retourne ou définit le ou les champs SQL affichés par la colonne"),
		System.ComponentModel.DefaultValue("")]
		public string ChampSQL
		{
			get { return _ChampSQL; }
			set
			{
				_ChampSQL = value;
				// NBChamp is one more than what AnalytiqueVirgule returns for the new text.
				NBChamp = StringSQL.AnalytiqueVirgule(_ChampSQL)+1;
			}
		}
		internal int NBChamp;
		private string _ChampSQL = "";
	}
}
