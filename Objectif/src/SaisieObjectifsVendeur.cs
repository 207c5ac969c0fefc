/*
 * Salesperson version of the goal-entry form. Its goals come from objectifs_vendeur, and its sales
 * are sums over detvte lines. The current store is taken from the selected salesperson.
 */
using System;

namespace Objectif
{
	public class SaisieObjectifsVendeur : SaisieObjectifs
	{
		public SaisieObjectifsVendeur()
		{
			// The Vendeur type makes loads read the salesperson tables and makes Sauvegarde write
			// to objectifs_vendeur, keyed by no_vendeur.
			_CurrentObjectifs = new ManageObjectifs(ManageObjectifs.TypesObjectif.Vendeur);
			_AN1Objectifs = new ManageObjectifs(ManageObjectifs.TypesObjectif.Vendeur);
		}

		protected override string Titre()
		{
			return LoadResources.LoadPack.Translate("Saisie des objectifs vendeurs");
		}

		protected override string TagLabel()
		{
			return LoadResources.LoadPack.Translate("Vendeur :");
		}

		protected override string TagLabel5()
		{
			return LoadResources.LoadPack.Translate("&Vendeur");
		}

		protected override bool IsVendeur()
		{
			return true;
		}

		protected override InfosReaders.InfosMagasin GetCurrentMagasin()
		{
			// This returns null when no salesperson is selected, so callers must accept a missing
			// store.
			InfosReaders.InfosVendeur vendeur = avVendeur.SelectedVendeur as InfosReaders.InfosVendeur;
			if (vendeur != null)
				return vendeur.Magasin;
			return null;
		}

		protected override void UpdateBrowseName()
		{
			InfosReaders.InfosVendeur Vendeur = this.avVendeur.SelectedVendeur as InfosReaders.InfosVendeur;
			// The first name is styled and the last name is uppercased, and Trim drops the joining
			// space when one of them is empty.
			if (Vendeur != null)
				this.listeObjectif1.Text = LoadResources.LoadPack.StringFormat("Objectifs de {0} pour {1}", (TemplateObjet.API.FormatString.StylePrenom(Vendeur.Prenom) + " " + Vendeur.Nom.ToUpper()).Trim(), this.avDate.Date.ToString("y", LoadResources.LoadPack.CurrentCulture));
			else
				this.listeObjectif1.Text = LoadResources.LoadPack.Translate("Objectifs vendeurs");
		}

		protected override string Choix()
		{
			return avVendeur.Choix;
		}
	}
}
