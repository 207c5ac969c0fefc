/*
 * A read-only browse list of articles still in alert. Its five columns are bound to fields of a
 * join that starts from alerte_article and brings in the alert, article, model, size and store,
 * keeping only rows with aa.enalerte true. The create, modify, delete and select buttons are
 * hidden.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace StockIdeal.StockAlerte
{
	/// <summary>
	/// Alert log (menu Stock|Alert stock|Alert log): the articles that 076's ScanStockIdealAlerts
	/// has put in alert (alerte_article with enalerte), with their alert, model, size, store and
	/// the date the alert started. Nothing is edited here: the alerts themselves are managed in
	/// Alertes.
	/// </summary>
	public class JournalAlertes : Templates.ManagingWindow
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public JournalAlertes()
			: base()
		{
			InitializeComponent();
		}

		private IContainer components;
		private Browse.BrowseColumnHeader browseColumnHeaderAlerte;
		private Browse.BrowseColumnHeader browseColumnHeaderModele;
		private Browse.BrowseColumnHeader browseColumnHeaderTaille;
		private Browse.BrowseColumnHeader browseColumnHeaderMagasin;
		private Browse.BrowseColumnHeader browseColumnHeaderDate;

		/// <summary>
		/// Each column is attached to browse as it is built. ChampSQL must use one of the aliases
		/// declared in SqlAddTable (aa, a, m, lt, mag), or its field cannot be resolved.
		/// </summary>
		private Browse.BrowseColumnHeader _Colonne(string ChampSQL, string Text, int Width)
		{
			Browse.BrowseColumnHeader Colonne = new Browse.BrowseColumnHeader();
			Colonne.ChampSQL = ChampSQL;
			Colonne.Text = Text;
			Colonne.Width = Width;
			Colonne.ListView = this.browse;
			return Colonne;
		}

		private void InitializeComponent()
		{
			this.browseColumnHeaderAlerte = _Colonne("a.libelle", "Alerte", 150);
			this.browseColumnHeaderModele = _Colonne("m.code_modele", "Modèle", 90);
			this.browseColumnHeaderTaille = _Colonne("lt.libelle", "Taille", 60);
			this.browseColumnHeaderMagasin = _Colonne("mag.nom", "Magasin", 100);
			this.browseColumnHeaderDate = _Colonne("aa.date_debut", "Depuis le", 80);
			this.browseColumnHeaderDate.FormatChamp = Listes.ColumnCasing.Date;
			this.SuspendLayout();
			this.vLabelTxt.Text = "Articles en alerte : les alertes déclenchées par le service de réplication.";
			this.vButtonCreate.Visible = false;
			this.vButtonModify.Visible = false;
			this.vButtonDelete.Visible = false;
			this.vButtonSelect.Visible = false;
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
			this.browseColumnHeaderAlerte, this.browseColumnHeaderModele, this.browseColumnHeaderTaille,
			this.browseColumnHeaderMagasin, this.browseColumnHeaderDate});
			this.browse.SqlAddTable = "alerte_article AS aa INNER JOIN alerte AS a ON (aa.no_alerte = a.no_alerte) "
				+ "INNER JOIN article AS art ON (aa.no_article = art.no_article) "
				+ "LEFT JOIN critmod AS c ON (art.no_critmod = c.no_critmod) "
				+ "LEFT JOIN modele AS m ON (c.no_modele = m.no_modele) "
				+ "LEFT JOIN libtaille AS lt ON (art.no_libtaille = lt.no_libtaille) "
				+ "LEFT JOIN magasin AS mag ON (art.no_magasin = mag.no_magasin)";
			this.browse.SqlChampDeReference = "aa.no_alerte_article";
			this.browse.SqlAddWhere = "aa.enalerte = true";
			this.Intro = this.vLabelTxt.Text;
			this.Name = "JournalAlertes";
			this.Rights = JaldaNex.CSTRights.StockIdeal;
			this.Text = "Journal des alertes";
			this.ResumeLayout(false);
		}
	}
}
