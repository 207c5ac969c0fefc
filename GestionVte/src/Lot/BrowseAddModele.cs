/*
 * Editable grid of ModeleAddLot rows for adding models to a lot, with one row per model showing
 * its code, four labels, a quantity and one cell per size. AfficheLaGrille sets up the size column
 * headers from a TGrille_Taille and makes only that grid's sizes editable. Before a cell is
 * edited, SelectEdit limits the size search to the row's own grid. ValideChampSaisie writes
 * accepted values into the row's GroupeTaillesSaisie dictionary, keyed by column index, and into
 * the cell. AppelLigneParLigne redraws the cells from that dictionary.
 */
using System;
using System.Collections.Generic;
using RenraLix;
using GestionBase.ClassWrite;
using RepGestionBase;
using Listes;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using Parametrage;

namespace GestionVte.Lot
{
	internal class BrowseAddModele : BrowseMem<ModeleAddLot>
	{
		
		#region Attribut
		/// <summary>
		/// Attribut
		/// </summary>
		private AvRechFile _AvRecherche;
		
		/// <summary>
		/// The constructor builds this header set once; VBrowse_Load adds it to Columns, and
		/// AfficheLaGrille rewrites its edit flags and tags for each size grid.
		/// </summary>
		public readonly BColumnHeader[] BColumnHeaders;
		
		public bool Modif
		{
			get
			{
				return _Modif;
			}
		}
		
		/// <summary>
		/// Starts true and is set back to true at each validation; it turns false only when a size
		/// validation keeps the stored code unchanged.
		/// </summary>
		private bool _Modif = true;
		
		#endregion
		
		#region Constructeur
		/// <summary>
		/// Constructeur
		/// </summary>
		public BrowseAddModele()
		{
			base.AppelLigneParLigne += new TAppelLigneParLigne(BrowseAddModele_AppelLigneParLigne);
			
			Liste = new List<ModeleAddLot>();
			
			#region Colonnes
			BColumnHeaders= ColonnesDeGrille(40);
			#endregion
			
			#region Saisie
			SaisieBox = true;
			
			_AvRecherche = new AvRechFile();
			_AvRecherche.TableToUse = AvRechFile.table.Grille_tailles;
			
			// Two entry controls are registered: the size search for size columns and a numeric
			// control for the quantity, the two cases ValideChampSaisie tells apart.
			ControlSaisies.Add(new AvRControlSaisie(_AvRecherche));

			ControlSaisies.Add(new AvRControlNumerique());
			
			SelectEdit += new BListView.PEdit(BrowseAddModele_SelectEdit);
			ValideChampSaisie += new BListView.PEdit(BrowseAddModele_ValideChampSaisie);
			#endregion
		}
		
		#endregion
		
		#region Procédure/Fonction
		/// <summary>
		/// Procédure d'affichage des données dans les lignes
		/// </summary>
		/// <param name="Liste">La liste</param>
		/// <param name="DonneeDansListe">La donnée à afficher</param>
		/// <param name="Ligne">La ligne de l'affichage</param>
		private void BrowseAddModele_AppelLigneParLigne(List<ModeleAddLot> Liste, ModeleAddLot DonneeDansListe, BListViewItem Ligne)
		{
			Ligne.data[0].donnee = DonneeDansListe.Code_Modele;
			Ligne.data[1].donnee = DonneeDansListe.LibN1;
			Ligne.data[2].donnee = DonneeDansListe.LibN2;
			Ligne.data[3].donnee = DonneeDansListe.LibN3;
			Ligne.data[4].donnee = DonneeDansListe.LibN4;
			Ligne.data[5].donnee = DonneeDansListe.Qte;
			
			for(int i = 6; i < Columns.Count; i++)
			{
				// Columns from index 6 are size cells; a column with no entry gets an empty {text,
				// code} pair, so every size cell keeps the same two-element shape.
				if(DonneeDansListe.GroupeTaillesSaisie.ContainsKey(i))
				{
					Ligne.data[i].donnee = DonneeDansListe.GroupeTaillesSaisie[i];
				}
				else
				{
					Ligne.data[i].donnee = new object[] {"",""};
				}
			}
			
			// The slot just past the last column holds the row object itself rather than display
			// data.
			Ligne.data[Columns.Count].donnee = DonneeDansListe;
		}
		
		/// <summary>
		/// Chargement de la grille
		/// </summary>
		/// <param name="sender">L'objet en cours</param>
		/// <param name="e">Les paramettres</param>
		protected override void VBrowse_Load(object sender, EventArgs e)
		{
			base.VBrowse_Load(sender,e);
			
			Columns.AddRange(BColumnHeaders);
			
			// Passes an array of NombreMaxTaille null entries, so no size labels exist until
			// AfficheLaGrille supplies a grid.
			AddTableColAdd(BColumnHeaders,new string[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille]);
		}
		
		/// <summary>
		/// Ajout des données dans les cellules
		/// </summary>
		/// <param name="Taille">la taille à rentrer</param>
		public void AddTableColAdd(string[] Taille)
		{
			AddTableColAdd(BColumnHeaders, Taille);
		}
		
		/// <summary>
		/// Modification du contenu du contrôle de saisie
		/// </summary>
		/// <param name="sender">L'objet</param>
		/// <param name="e">les paramètres</param>
		private void BrowseAddModele_SelectEdit(object sender, EventArgsEdit e)
		{
			ModeleAddLot Modele = (ModeleAddLot)GetChampDeReference(e.Ligne);
			// Single quotes are doubled so the grid number can sit inside the quoted SQL literal;
			// both filters restrict the search to sizes of this row's grid.
			string grille = string.Format("{0}", Modele.No_Grille_Taille).Replace("'", "''");

			_AvRecherche.SqlAddWhere = string.Format("no_grille_taille = '{0}'",grille);
			_AvRecherche.SQLAddCondition = string.Format("AND no_grille_taille = '{0}'",grille);
		}

		/// <summary>
		/// Affichage des données de la grille dans les titres de colonne
		/// </summary>
		/// <param name="Gt">la grille de tailles</param>
		public void AfficheLaGrille(TGrille_Taille Gt)
		{
			BeginUpdate();
			
			try
			{
				string[] ListeDeTaille = new string[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
				
				// Every header is reset first so edit flags and tags left by a previously shown
				// grid do not carry over.
				foreach (BColumnHeader colHeader in BColumnHeaders)
				{
					colHeader.ColonneEdit = false;
					colHeader.Tag = null;
				}
				foreach (TLibTaille Libelle in Gt.LibTailles)
				{
					// Ordre is 1-based: a size with Ordre 3 fills index 2 of both arrays; an Ordre
					// of 0, or one above the array lengths, throws.
					ListeDeTaille[Libelle.Ordre-1]=Libelle.Libelle;
					BColumnHeaders[Libelle.Ordre-1].Tag = Libelle;
					BColumnHeaders[Libelle.Ordre-1].ColonneEdit = true;
					BColumnHeaders[Libelle.Ordre-1].TypeSaisie = 1;
					BColumnHeaders[Libelle.Ordre-1].FormatChamp = ColumnCasing.Code;
					BColumnHeaders[Libelle.Ordre-1].procStyle = _Transform;
				}
				AddTableColAdd(ListeDeTaille);
			}
			finally
			{
				EndUpdate();
			}
		}
		
		private string _Transform(ParamsControl.ParamsValues UserParams, object[] Reader)
		{
			return ((string)Reader[0]).ToUpper();
		}
		
		private void BrowseAddModele_ValideChampSaisie(object sender, EventArgsEdit e)
		{
			_Modif = true;
			
			ModeleAddLot Modele = (ModeleAddLot)GetChampDeReference(e.Ligne);
			
			if(e.ControlSaisie is AvRControlSaisie)
			{
				object[] Donnees = (object[])e.ControlSaisie.Donnee;
				
				// A pick with a code is accepted, and so is blank text that clears the cell:
				// {"M","5"} and {" ",""} pass, while {"M",""} is refused through e.Valide = false.
				if(Convert.ToString(Donnees[1]) != "" || ((string)Donnees[0]).Trim() == "")
				{
					// Slot [1] of the cell holds the stored code; picking the same code again
					// leaves the dictionary and the cell untouched and clears _Modif.
					if((string)((object[])Items[e.Ligne].data[e.Colonne].Donnees)[1] != Convert.ToString(Donnees[1]))
					{
						if(Modele.GroupeTaillesSaisie.ContainsKey(e.Colonne))
						{
							Modele.GroupeTaillesSaisie[e.Colonne] = new string[] {
								(string)Donnees[0],
								Convert.ToString(Donnees[1])
							};
						}
						else
						{
							Modele.GroupeTaillesSaisie.Add(e.Colonne, new string[] {
								(string)Donnees[0],
								Convert.ToString(Donnees[1])
							});
						}
						
						Items[e.Ligne].data[e.Colonne].donnee = new string[] {
							(string)Donnees[0],
							Convert.ToString(Donnees[1])
						};
					}
					else
					{
						_Modif = false;
					}
				}
				else
				{
					e.Valide = false;
					return;
				}
			}
			else if(e.ControlSaisie is AvRControlNumerique)
			{
				// A quantity edit updates only Qte; the cell is not rewritten here.
				Modele.Qte = Convert.ToInt32(e.ControlSaisie.Donnee);
			}
		}
		#endregion
	}
}
