/*
 * Shows the still-active detail lines of one customer order in a grid, one DonneeReservation per
 * detail. Load gathers the product keys of the order's lines, fetches their model labels
 * (categories, brand, sub-family, collection) with one background SQL query into _DicModele, and
 * only then calls _GenerationListDonnee, which reads that cache by key. The constructor's row
 * callbacks hide zero-quantity rows, fill the columns and select the row holding the detail passed
 * to Load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Listes;
using sydaZo.GestionCdes;
using RenraLix;
using DesignProgress;
using RepGestionSQL;
using RepCommon;
using LienSGBDM;
using System.Windows.Forms;

namespace GestionVteBis.Reservation
{
	class BrowseReservation : BrowseMem<DonneeReservation>
	{
		/// <summary>
		/// Cached labels for one product key; fields stay empty if the query returns no row for
		/// that key.
		/// </summary>
		class _Modele
		{
			public string Cat1 = "";
			public string Cat2 = "";
			public string Cat3 = "";
			public string Cat4 = "";
			public string Marque = "";
			public string RFS = "";
			public string LibRFS = "";
			public string Collection = "";

			public string No_CritMod = "";
			public string No_Modele = "";
		};

		/// <summary>
		/// Keyed by product no_critmod and kept across Load calls, so a key already present is not
		/// queried again.
		/// </summary>
		private Dictionary<string, _Modele> _DicModele = new Dictionary<string, _Modele>();
		/// <summary>
		/// Detail to preselect and order whose lines are listed; both are set at the start of Load.
		/// </summary>
		private DetailLigneCommandeClient _DetailLigneCommandeClient = null;
		private CommandeClient _CommandeClient = null;

		public BrowseReservation()
		{
			Liste = new List<DonneeReservation>();

			// Rows with a quantity of 0 are not displayed, for example a non-Negoce detail with
			// nothing remaining.
			ControleLigneParLigne += delegate(List<DonneeReservation> Liste, DonneeReservation DonneeDansListe, ref Boolean AfficherLigne)
			{
				if(DonneeDansListe.Qte == 0)
					AfficherLigne = false;
			};

			// Column indexes are fixed: 0 to 15 match the grid columns, and column 8 is derived,
			// e.g. Pv 12.50 and Qte 3 give 37.50.
			AppelLigneParLigne += delegate(List<DonneeReservation> Liste, DonneeReservation DonneeDansListe, BListViewItem Ligne)
			{
				//0 Modèle
				Ligne.data[0].donnee = DonneeDansListe.Code_Modele;
				//1 Niv1
				Ligne.data[1].donnee = DonneeDansListe.Niveau1;
				//2 Niv2
				Ligne.data[2].donnee = DonneeDansListe.Niveau2;
				//3 Niv3
				Ligne.data[3].donnee = DonneeDansListe.Niveau3;
				//4 Niv4
				Ligne.data[4].donnee = DonneeDansListe.Niveau4;
				//5 Taille
				Ligne.data[5].donnee = DonneeDansListe.Taille;
				//6 Qté
				Ligne.data[6].donnee = DonneeDansListe.Qte;
				//7 PU
				Ligne.data[7].donnee = DonneeDansListe.Pv;
				//8 Total
				Ligne.data[8].donnee = DonneeDansListe.Pv * DonneeDansListe.Qte;
				//9 Date Prv
				if(DonneeDansListe.DatePre != DateTime.MinValue)
				{
					Ligne.data[9].donnee = DonneeDansListe.DatePre;
				}
				else
				{
					// DateTime.MinValue marks a detail without a planned date, so the cell is left
					// empty instead of showing that date.
					Ligne.data[9].donnee = null;
				}
				//10 RFS
				Ligne.data[10].donnee = new object[] { DonneeDansListe.RFS, DonneeDansListe.LibRFS };
				//11 Marque
				Ligne.data[11].donnee = DonneeDansListe.Marque;
				//12 Cat N1
				Ligne.data[12].donnee = DonneeDansListe.Cat1;
				//13 Cat N2
				Ligne.data[13].donnee = DonneeDansListe.Cat2;
				//14 Cat N3
				Ligne.data[14].donnee = DonneeDansListe.Cat3;
				//15 Cat N4
				Ligne.data[15].donnee = DonneeDansListe.Cat4;
				// The slot just past the last column keeps the source object so a grid line can be
				// traced back to its row.
				Ligne.data[Columns.Count].donnee = DonneeDansListe;

				// When this row wraps the detail given to Load, its index in the list becomes the
				// selection.
				if(_DetailLigneCommandeClient == DonneeDansListe.DetailLigneCommandeClient)
					this._Selected = Liste.IndexOf(DonneeDansListe);
			};

			this.ControlSaisies.Add(new AvRControlNumerique(2));
			this.ControlSaisies.Add(new AvRControlNumerique(0));
			this.ControlSaisies.Add(new AvRControlDate());
		}

		public void Load(CommandeClient CommandeClient, DetailLigneCommandeClient dCommandClient)
		{
			_DetailLigneCommandeClient = dCommandClient;
			_CommandeClient = CommandeClient;

			List<string> listcritmod = new List<string>();

			// Each distinct product key of the order is added once, both to the cache and to the
			// query list.
			foreach(LigneCommandeClient lcc in CommandeClient)
			{
				if(!_DicModele.ContainsKey(lcc.Produit.NoCritmod))
				{
					_DicModele.Add(lcc.Produit.NoCritmod, new _Modele());
					listcritmod.Add(lcc.Produit.NoCritmod);
				}
			}

			// With no new key, the cache already covers every line, so the list is built at once.
			if(listcritmod.Count > 0)
			{
				Traitment traitment = new Traitment();
				traitment.TraitmentProc += delegate(Traitment Source, TemplateObjet.ProgressStats Stats)
				{
					StringBuilder str = new StringBuilder();

					str.Append("SELECT DISTINCT c.no_critmod, m.no_modele, c1.libelle, c2.libelle, c3.libelle, c4.libelle, ma.nom, sf.code_rfs, sf.libelle, co.libelle ");
					str.Append("FROM critmod AS c ");
					str.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)");
					str.Append("LEFT JOIN categorie1 AS c1 ON(c1.no_categorie1 = m.no_categorie1) ");
					str.Append("LEFT JOIN categorie2 AS c2 ON(c2.no_categorie2 = m.no_categorie2) ");
					str.Append("LEFT JOIN categorie3 AS c3 ON(c3.no_categorie3 = m.no_categorie3) ");
					str.Append("LEFT JOIN categorie4 AS c4 ON(c4.no_categorie4 = m.no_categorie4) ");
					str.Append("LEFT JOIN marque AS ma ON(ma.no_marque = m.no_marque) ");
					str.Append("LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) ");
					str.Append("LEFT JOIN collection AS co ON(co.no_collection = c.no_collection) ");
					// The IN clause covers only the keys collected above; the LEFT JOINs keep a
					// row even when a model or a label is missing.
					str.AppendFormat("WHERE c.no_critmod IN({0})", StringSQL.GenerationIN(listcritmod));
					SQLDirectReader sqlread = new SQLDirectReader(SGBDM.ListeConnexions, str.ToString());

					sqlread.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
					{
						while(SqlDataResult.DataReader.Read())
						{
							Reader.CancelCheck();
							// Column 0 is one of the requested keys, each of which was added to
							// the cache above, so this lookup finds an entry.
							_Modele mod = _DicModele[SqlDataResult.DataReader.GetString(0)];	//No_critmod
							mod.No_CritMod = SqlDataResult.DataReader.GetString(0);
							mod.No_Modele = SqlDataResult.DataReader.GetString(1);
							mod.Cat1 = SqlDataResult.DataReader.GetString(2);
							mod.Cat2 = SqlDataResult.DataReader.GetString(3);
							mod.Cat3 = SqlDataResult.DataReader.GetString(4);
							mod.Cat4 = SqlDataResult.DataReader.GetString(5);
							mod.Marque = SqlDataResult.DataReader.GetString(6);
							mod.RFS = SqlDataResult.DataReader.GetString(7);
							mod.LibRFS = SqlDataResult.DataReader.GetString(8);
							mod.Collection = SqlDataResult.DataReader.GetString(9);
						}
					};

					sqlread.Execute(Source);
				};

				// The list is built only when the query succeeded; on error it is not rebuilt.
				traitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref Boolean ExceptionHandled)
				{
					if(Error == null)
						this._GenerationListDonnee();	//lancer reellement la construction de la liste
				};

				// Runs the query tied to the owning form; the list is built from
				// TraitmentComplete, not on return from this call.
				traitment.BeginExecute(this.FindForm());
			}
			else
				this._GenerationListDonnee();	//lancer reellement la construction de la liste
		}

		private void _GenerationListDonnee()
		{
			List<DonneeReservation> list = new List<DonneeReservation>();
			List<DetailLigneCommandeClient> listdetaille;

			foreach(LigneCommandeClient lcc in _CommandeClient)
			{
				listdetaille = new List<DetailLigneCommandeClient>();

				foreach(DetailLigneCommandeClient dlcc in lcc)
				{
					// A detail cancelled in full, e.g. 3 ordered and 3 cancelled, gets no row; 3
					// ordered and 1 cancelled does.
					if(dlcc.Qte_annul == dlcc.Qte_cde)
					{
						if(dlcc.NoDetail == "")
							listdetaille.Add(dlcc);
					}
					else
					{
						DonneeReservation donnee = new DonneeReservation();
						donnee.DetailLigneCommandeClient = dlcc;
						donnee.LigneCommandeClient = lcc;

						donnee.Cat1 = _DicModele[lcc.Produit.NoCritmod].Cat1;
						donnee.Cat2 = _DicModele[lcc.Produit.NoCritmod].Cat2;
						donnee.Cat3 = _DicModele[lcc.Produit.NoCritmod].Cat3;
						donnee.Cat4 = _DicModele[lcc.Produit.NoCritmod].Cat4;

						donnee.Code_Modele = lcc.Produit.CodeModele;

						donnee.Collection = _DicModele[lcc.Produit.NoCritmod].Collection;
						donnee.DatePre = dlcc.Date_Pre;
						donnee.LibRFS = _DicModele[lcc.Produit.NoCritmod].LibRFS;
						donnee.Marque = _DicModele[lcc.Produit.NoCritmod].Marque;
						donnee.Niveau1 = lcc.Produit.Niv1Libelle;
						donnee.Niveau2 = lcc.Produit.Niv2Libelle;
						donnee.Niveau3 = lcc.Produit.Niv3Libelle;
						donnee.Niveau4 = lcc.Produit.Niv4Libelle;
						donnee.No_CritMod = lcc.Produit.NoCritmod;
						donnee.No_DetRes = dlcc.NoDetail;
						donnee.No_LibTaille = dlcc.Taille.NoLibTaille;
						donnee.No_Modele = _DicModele[lcc.Produit.NoCritmod].No_Modele;
						// Negoce orders show the ordered quantity; others show what remains, so a
						// detail with nothing remaining gets Qte 0 and is hidden.
						if(_CommandeClient.CdeClient == TypeCdeClient.Negoce)
							donnee.Qte = dlcc.Qte_cde;
						else
							donnee.Qte = dlcc.Qte_restante;
						donnee.Pv = dlcc.Pvuttc;
						donnee.RFS = _DicModele[lcc.Produit.NoCritmod].RFS;
						donnee.Taille = dlcc.Taille.Libelle;
						list.Add(donnee);
					}
				}
			}

			// The new list replaces the previous one entirely before the grid is regenerated.
			this.Liste = list;
			this.GeneListeNonThread();
		}
	}
}
