/*
 * Store version of the goal-entry form. The constructor fixes both collections to the store type,
 * and the overrides supply the labels, the current store and the list caption.
 */
namespace Objectif
{
	public class SaisieObjectifsMagasin : SaisieObjectifs
	{
		public SaisieObjectifsMagasin()
		{
			// The Magasin type makes loads read the objectif and entvte tables and makes
			// Sauvegarde write to objectif, keyed by no_magasin.
			_CurrentObjectifs = new ManageObjectifs(ManageObjectifs.TypesObjectif.Magasin);
			_AN1Objectifs = new ManageObjectifs(ManageObjectifs.TypesObjectif.Magasin);
		}

		protected override string Titre()
		{
			return LoadResources.LoadPack.Translate("Saisie des objectifs magasins");
		}

		protected override string TagLabel()
		{
			return LoadResources.LoadPack.Translate("Magasin :");
		}

		protected override string TagLabel5()
		{
			return LoadResources.LoadPack.Translate("&Magasin");
		}

		protected override bool IsVendeur()
		{
			return false;
		}

		protected override InfosReaders.InfosMagasin GetCurrentMagasin()
		{
			// The store is looked up from _NoEntite, not from the avMagasin selection used by
			// UpdateBrowseName.
			return LienSGBDM.SGBDM.Magasins.GetByNo(_NoEntite);
		}

		protected override void UpdateBrowseName()
		{
			// The "as" cast gives null when nothing suitable is selected, and the caption then
			// falls back to the generic title.
			InfosReaders.InfosMagasin MyMagasin = avMagasin.SelectedMagasin as InfosReaders.InfosMagasin;
			if (MyMagasin != null)
				this.listeObjectif1.Text = LoadResources.LoadPack.StringFormat("Objectifs du magasin {0} pour {1}", MyMagasin.ToString(Parametre.CurrentUser.Params), avDate.Date.ToString("y", LoadResources.LoadPack.CurrentCulture));
			else
				this.listeObjectif1.Text = LoadResources.LoadPack.StringFormat("Objectifs magasins");
		}
		protected override string Choix()
		{
			return avMagasin.Choix;
		}
	}
}
