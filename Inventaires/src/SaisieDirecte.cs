using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LoadResources;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.Inventaires;
using static Inventaires.ListeSaisieDirecte;

namespace Inventaires
{
	/// <summary>
	/// Saisie directe d'un inventaire, modèle par modèle (ListeSaisieDirecte, une ligne par magasin,
	/// une colonne par taille) : les quantités inventoriées d'un inventaire ouvert, ou, l'inventaire
	/// clôturé (Ajust), les ajustements déjà faits, qu'une saisie complète (SaveAjustCrit).
	/// </summary>
	public class SaisieDirecte : ObnoTor.VForm
	{
		private ListeSaisieDirecte listeSaisieDirecte;
		private readonly bool _Ajust;
		/// <summary>Modèles de l'inventaire : no_critmod et libellé</summary>
		private List<string[]> _Modeles;
		private int _Position = 0;

		public SaisieDirecte(Inventaire Inventaire, bool Ajust)
		{
			_Ajust = Ajust;
			listeSaisieDirecte = new ListeSaisieDirecte();
			listeSaisieDirecte.Name = "listeSaisieDirecte";
			listeSaisieDirecte.Dock = DockStyle.Fill;
			listeSaisieDirecte.Inventaire = Inventaire;
			listeSaisieDirecte.LoadAjust = Ajust;
			listeSaisieDirecte.ConstructMagLine += listeSaisieDirecte_ConstructMagLine;
			listeSaisieDirecte.SelectToEdit += delegate (ListeSaisieDirecte Liste, SelectToEditEventArgs Args) { Args.ProposeValue = _Ajust ? Args.Infos.QSA : Args.Infos.QSI; };
			listeSaisieDirecte.ValideEdit += listeSaisieDirecte_ValideEdit;
			listeSaisieDirecte.AvantSauvegarde += delegate (ListeSaisieDirecte Liste, AvantSauvegardeEventArgs Args) { Args.NeedSaving = Args.Saisies.Any(i => _Ajust ? i.QSA != i.QSOA : i.QSI != i.QSOI); };
			listeSaisieDirecte.Sauvegarde += listeSaisieDirecte_Sauvegarde;
			listeSaisieDirecte.NavNext += delegate { Afficher(_Position + 1); };
			listeSaisieDirecte.NavPrevious += delegate { Afficher(_Position - 1); };
			Controls.Add(listeSaisieDirecte);
			ClientSize = new Size(640, 300);
			Load += delegate
			{
				_Modeles = SaisieInventaire.Lire("SELECT c.no_critmod, m.libelle || ' ' || COALESCE(c.libelle, '') FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) "
					+ "WHERE c.no_critmod IN (SELECT a.no_critmod FROM invarticle AS ia LEFT JOIN article AS a ON (a.no_article = ia.no_article) WHERE ia.no_invent = :no) ORDER BY 2, 1", Convert.ToInt64(Inventaire.NoInvent));
				Afficher(0);
			};
		}

		/// <summary>Charge le modèle à cette position parmi ceux de l'inventaire</summary>
		private void Afficher(int Position)
		{
			if (Position < 0 || Position >= _Modeles.Count)
				return;
			_Position = Position;
			Text = LoadPack.StringFormat(_Ajust ? "Ajustements de l'inventaire {0} : {1} ({2}/{3})" : "Saisie directe de l'inventaire {0} : {1} ({2}/{3})",
				listeSaisieDirecte.Inventaire.Name, TemplateObjet.API.FormatString.Style(_Modeles[Position][1]), Position + 1, _Modeles.Count);
			listeSaisieDirecte.ChangeCritmod(_Modeles[Position][0], true);
		}

		/// <summary>Une case par taille de l'article du magasin, avec sa quantité inventoriée (ou ajustée)</summary>
		private void listeSaisieDirecte_ConstructMagLine(ListeSaisieDirecte List, ConstructMagLineEventArgs Args)
		{
			int total = 0;
			for (int colonne = 2; colonne < Args.TreeListView.Columns.Count; colonne++)
			{
				SaisieDirecteInfos infos;
				if (Args.TreeListView.Columns[colonne].Tag is int && Args.InfosMagasin.Datas.TryGetValue((int)Args.TreeListView.Columns[colonne].Tag, out infos))
				{
					Args.LigneMagasin.data[colonne].Tag = infos;
					Args.LigneMagasin.data[colonne].donnee = _Ajust ? infos.QSA : infos.QSI;
					total += _Ajust ? infos.QSA : infos.QSI;
					Args.LigneMagasin.Tag = Args.InfosMagasin;
				}
			}
			Args.LigneMagasin.data[1].donnee = total;
		}

		/// <summary>Une quantité inventoriée ne peut être négative, un ajustement si</summary>
		private void listeSaisieDirecte_ValideEdit(ListeSaisieDirecte Liste, ValideEditEventArgs Args)
		{
			Args.Valid = _Ajust || Args.Value >= 0;
			if (!Args.Valid)
				return;
			if (_Ajust)
				Args.Infos.QSA = Args.Value;
			else
				Args.Infos.QSI = Args.Value;
		}

		/// <summary>Les ajustements saisis sont écrits comme ceux d'AjustementsAuto, les quantités inventoriées sur les lignes de l'inventaire</summary>
		private void listeSaisieDirecte_Sauvegarde(ListeSaisieDirecte List, SauvegardeEventArgs Args)
		{
			if (_Ajust)
			{
				SaisieInventaire.SaveAjustCrit(Args.SavingTraitment, List.Inventaire, List.NoCritmod, Args.Saisies);
				return;
			}
			Instructions instructions = new Instructions();
			foreach (SaisieDirecteInfos infos in Args.Saisies)
				if (infos.QSI != infos.QSOI && infos.No_InvArticle != "")
					instructions.Add(GestionBase.Update.InvArticleChangeInvQty(infos.QSI, infos.No_InvArticle));
			if (instructions.Count > 0)
				SaisieInventaire.Envoyer(Args.SavingTraitment, List.Inventaire, instructions);
		}
	}
}
