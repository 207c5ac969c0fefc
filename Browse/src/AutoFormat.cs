/*
 * Configures list column headers for a fixed set of business field kinds. ForceFormat takes a
 * column and a FormatHeaderType. Only when the column is a BrowseColumnHeader does it write the
 * SQL field expression into ChampSQL, built from the alias arguments. For every column it then
 * sets some of the title, the casing mode FormatChamp, the formatting procedure procStyle and the
 * tooltip. For kinds whose visibility follows user settings, it runs one of the private PDisplay
 * handlers at once and stores that same handler in Comportement; each handler hides the column
 * when its setting is -1 and shows it otherwise. AutoColonnesPrix walks a Browse's columns, turns
 * each Prix column into a price-plus-currency-symbol column through ForceFormat, and can add the
 * currency join to the Browse's table list.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Timers;
using System.Resources;
using LoadResources;
using TemplateObjet;

namespace Browse
{
	/// <summary>
	/// Holds only static members; the constructor sets nothing, so an instance carries no state.
	/// </summary>
	public class AutoFormat
	{
		public AutoFormat()
		{
		}

		/// <summary>
		/// Most cases share one alias rule. An empty alias[0] gives the bare column name, an alias
		/// starting with '_' gives that alias with the kind's own column name, and any other alias
		/// gives that alias with the lookup table's label column. For Categorie1, "" gives
		/// categorie1, "_c" gives _c.categorie1 and "cat" gives cat.libelle. Every read of alias
		/// sits under the BrowseColumnHeader test, so a plain BColumnHeader needs no alias; a
		/// BrowseColumnHeader needs at least one non-null entry for most kinds.
		/// </summary>
		public static void ForceFormat(Listes.BColumnHeader Column, FormatHeaderType HType, params string[] alias)
		{
			// a stays null when Column is only a BColumnHeader. Every ChampSQL write below is then
			// skipped, while Text, FormatChamp, procStyle and handlers are still applied.
			BrowseColumnHeader a = null;
			if (Column is BrowseColumnHeader)
				a = Column as BrowseColumnHeader;
			// A kind with no case here leaves the column untouched. Each case sets ChampSQL first
			// and the display properties after.
			switch(HType)
			{
				#region Catégorie 1
				case FormatHeaderType.Categorie1:
					if (a != null)
					{
						// The '_' test reads the untrimmed first character, while the field is
						// built from the trimmed alias. Checking Length first keeps alias[0][0]
						// from throwing on an empty string.
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".categorie1";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "categorie1";
					}

					// The title comes from the user's own category label; the handler below writes
					// it again and keeps it in step on later runs.
					Column.Text = Parametre.CurrentUser.Params.Comportement.Categorie1;
					// Called once now so that visibility and title match the current settings,
					// then stored in Comportement so the same check runs whenever that handler is
					// invoked.
					PDisplayCategorie1(Column, new System.EventArgs());
					Column.Comportement	= new System.EventHandler(PDisplayCategorie1);
					break;
#endregion
				#region Catégorie 2
				case FormatHeaderType.Categorie2:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".categorie2";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "categorie2";
					}

					Column.Text = Parametre.CurrentUser.Params.Comportement.Categorie2;
					PDisplayCategorie2(Column, new System.EventArgs());
					Column.Comportement	= new System.EventHandler(PDisplayCategorie2);
					break;
#endregion
				#region Catégorie 3
				case FormatHeaderType.Categorie3:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".categorie3";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "categorie3";
					}

					Column.Text = Parametre.CurrentUser.Params.Comportement.Categorie3;
					PDisplayCategorie3(Column, new System.EventArgs());
					Column.Comportement	= new System.EventHandler(PDisplayCategorie3);
					break;
#endregion
				#region Catégorie 4
				case FormatHeaderType.Categorie4:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".categorie4";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "categorie4";
					}

					Column.Text = Parametre.CurrentUser.Params.Comportement.Categorie4;
					PDisplayCategorie4(Column, new System.EventArgs());
					Column.Comportement	= new System.EventHandler(PDisplayCategorie4);
					break;
#endregion
				#region Code Entreprise
				case FormatHeaderType.Code_Ent:
					if (a != null)
					{
						// Here all three branches end in the same column name; only the table
						// prefix differs.
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".code_ent";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".code_ent";
						else
							a.ChampSQL = "code_ent";
					}

					// Code casing with PCode formatting is shared by Code_Ent, Code_Ligne,
					// Code_CommandeInternet and N_Debit.
					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PCode;
					break;
#endregion
				#region Taille
				case FormatHeaderType.Taille:
					if (a != null)
					{
						// Two fields are produced, ordre before the label: "_t" gives "_t.ordre,
						// _t.Taille", "t" gives "t.ordre, t.libelle" and an empty alias gives
						// "ordre, libelle".
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".ordre, " + alias[0].Trim() + ".Taille";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".ordre, " + alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "ordre, libelle";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Taille;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTaille;
					break;
#endregion
				#region Code Ligne
				case FormatHeaderType.Code_Ligne:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".code_ligne";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".code_ligne";
						else
							a.ChampSQL = "code_ligne";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PCode;
					break;
#endregion
				#region Code Commande internet
				case FormatHeaderType.Code_CommandeInternet:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".no_si_entcdecli";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".no_si_entcdecli";
						else
							a.ChampSQL = "no_si_entcdecli";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PCode;
					break;
#endregion
				#region Modelecritmod
                //Format spécial, pas d'alias à gérer
				case FormatHeaderType.ModeleCritmod:
					 if (a != null)
					{
						// Needs six alias entries, all passed to ChampModele; fewer throw
						// IndexOutOfRangeException. None is trimmed or checked here.
						a.ChampSQL = RepCommon.ProcedureFormatage.ChampModele(alias[0], alias[1], alias[2], alias[3], 
							alias[4], alias[5]);
					}
					 Column.FormatChamp	= Listes.ColumnCasing.Code;
					 Column.procStyle	= RepCommon.ProcedureFormatage.PModele;
					break;
#endregion
				#region Critere
				case FormatHeaderType.Critere:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".crit_libelle";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "crit_libelle";
					}

					// Unlike the category cases, this handler only toggles visibility, so the
					// translated title set after it is not overwritten.
					PDisplayCritere(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayCritere);
					Column.FormatChamp		= Listes.ColumnCasing.Casse;
					Column.Text				= LoadResources.LoadPack.Translate("Libellés critères");
					break;
#endregion
				#region Etat Commande internet
				case FormatHeaderType.EtatCdeInternet:
					if (a != null)
					{
						// Unlike the cases above, there is no bare-name branch: alias[0] is always
						// used as the prefix.
						a.ChampSQL = alias[0].Trim() + ".etat";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					if (Column.InfoToolTip.Length != 0)
						Column.InfoToolTip += "\n";
					break;
#endregion
				#region Famille
				case FormatHeaderType.Famille:
					if (a != null)
					{
						// A prefixed or unprefixed alias gives the same pair, code_rf then
						// libelle; only the empty case drops the prefix.
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".code_rf, " + alias[0].Trim() + ".libelle";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".code_rf, " + alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "code_rf, libelle";
					}

					Column.Text				= LoadResources.LoadPack.Translate("Familles");
					Column.FormatChamp		= Listes.ColumnCasing.Code;
					Column.procStyle		= RepCommon.ProcedureFormatage.PFamille;
					break;
#endregion
				#region Libellé Reglement
				case FormatHeaderType.LibelleReglement:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "libelle";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PLibReglement;
					break;
#endregion
				#region Libellé court Reglement
				case FormatHeaderType.LibelleCourtReglement:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".libellecourt";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libellecourt";
						else
							a.ChampSQL = "libellecourt";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PLibReglement;
					break;
#endregion
				#region Magasin
				case FormatHeaderType.Magasin:					
					if (a != null)
					{
						// The whole alias array goes to ChampSqlMagasin, so the number of entries
						// needed is decided there.
						a.ChampSQL = RepCommon.ProcedureFormatage.ChampSqlMagasin(alias);
					}
					// The user setting is stored as a number and cast to TypeMagasin. The displays
					// that start with a name use Nom casing. CodeMag_NomMag and any value outside the
					// listed members fall to Code.
					RepCommon.Formats.TypeMagasin TempMagasin = (RepCommon.Formats.TypeMagasin)Parametre.CurrentUser.Params.Comportement.TypeMagasin;
					switch(TempMagasin)
					{
						case RepCommon.Formats.TypeMagasin.NomMag_VilleMag:
						case RepCommon.Formats.TypeMagasin.NomSoc_VilleMag:
							Column.FormatChamp	= Listes.ColumnCasing.Nom;
							break;
						case RepCommon.Formats.TypeMagasin.CodeMag_NomMag:
						default:
							Column.FormatChamp	= Listes.ColumnCasing.Code;
							break;
					}
					Column.procStyle	= RepCommon.ProcedureFormatage.PMagasin;
					Column.Text				= LoadResources.LoadPack.Translate("Magasins");
					break;
#endregion
				#region Membre
				case FormatHeaderType.Membre:
					if (a != null)
					{
						a.ChampSQL = RepCommon.ProcedureFormatage.ChampSqlMembre(alias);
					}
					// Every TypeMembre display is a name: FormatChamp stays as it was before this
					// call.
					switch ((RepCommon.Formats.TypeMembre)Parametre.CurrentUser.Params.Comportement.TypeMembre)
					{
						case RepCommon.Formats.TypeMembre.NomPrenom:
						default:
							break;
					}
					Column.procStyle	= RepCommon.ProcedureFormatage.PMembre;
					break;
#endregion
				#region Modele
				case FormatHeaderType.Modele:

					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".mod_libelle";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "mod_libelle";
					}

					// Modele follows the Critere pattern: visibility from ULibModeles, Casse
					// casing, and a translated title set after the handler.
					PDisplayModele(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayModele);
					Column.FormatChamp		= Listes.ColumnCasing.Casse;
					Column.Text				= LoadResources.LoadPack.Translate("Libellés modèles");
					break;
#endregion
				#region Code Modele	
				case FormatHeaderType.Code_Modele:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".code_modele";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".code_modele";
						else
							a.ChampSQL = "code_modele";
					}

					// Norme casing is used only by this case. No procStyle is set, so any earlier
					// one stays.
					Column.FormatChamp		= Listes.ColumnCasing.Norme;
					Column.Text				= LoadResources.LoadPack.Translate("Modèles");
					break;
#endregion
				#region Monnaies
				case FormatHeaderType.MonnaieMag:
					if (a != null)
					{
						// Appends to the field the caller already set instead of replacing it:
						// "art.prix" with alias "mon" becomes "art.prix, mon.symbole". A second
						// call appends a second symbol field.
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL += String.Format(", {0}.symbole", alias[0].Trim());
						else if (alias[0].Length != 0)
							a.ChampSQL += String.Format(", {0}.symbole", alias[0].Trim());
						else
							a.ChampSQL += ", symbole";
					}
					
					// PrixSymbole differs from Prix, so AutoColonnesPrix, which only matches Prix,
					// will not pick this column up again.
					Column.FormatChamp		= Listes.ColumnCasing.PrixSymbole;
					Column.procStyle		= RepCommon.ProcedureFormatage.PPrix;
					break;
#endregion
				#region MoyennePondérée
				case FormatHeaderType.MoyPonderee:
					if (a != null)
					{
						// alias[0] is the value and alias[1] the weight, and a null in either
						// counts as 0. For values 10 and 20 with weights 1 and 3, the sums are
						// 1*10 + 3*20 = 70 and 1 + 3 = 4. Both entries are used untrimmed.
						a.ChampSQL = "SDIV(SUM(COALESCE(" + alias[1] + ",0)*COALESCE(" + alias[0] + ",0)),SUM(COALESCE(" + alias[1] + ",0)))";
					}
					Column.FormatChamp		= Listes.ColumnCasing.Numeric;
					break;
#endregion
				#region N_Debit
				case FormatHeaderType.N_Debit:
					if (a != null)
					{
						// COALESCE turns a null debit into 0 in the query result. Only the
						// empty-alias test is made here, with no '_' branch.
						if (alias[0].Length == 0)
							a.ChampSQL = "COALESCE(n_debit,0)";
						else
							a.ChampSQL = "COALESCE(" + alias[0].Trim() + ".n_debit, 0)";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PCode;
					break;
#endregion
				#region Niveau 1
				case FormatHeaderType.Niveau1:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".niveau1";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "niveau1";
					}

					// The Niveau cases mirror the category ones, taking the title from the user's
					// level label and visibility from the matching UNiveau setting.
					Column.Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
					PDisplayNiveau1(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayNiveau1);
					break;
#endregion
				#region Niveau 2
				case FormatHeaderType.Niveau2:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".niveau2";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "niveau2";
					}

					Column.Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
					PDisplayNiveau2(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayNiveau2);
					break;
#endregion
				#region Niveau 3
				case FormatHeaderType.Niveau3:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".niveau3";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "niveau3";
					}

					Column.Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
					PDisplayNiveau3(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayNiveau3);
					break;
#endregion
				#region Niveau 4
				case FormatHeaderType.Niveau4:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".niveau4";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "niveau4";
					}

					Column.Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
					PDisplayNiveau4(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayNiveau4);
					break;
#endregion
				#region Opération de transaction
				// OpTra and TypeTra both read the .flag column of alias[0]; they differ in
				// formatting procedure and in the enum listed in the tooltip.
				case FormatHeaderType.OpTra:
					if (a != null)
						a.ChampSQL = alias[0].Trim() + ".flag";

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.POpTra;
					// A newline separates any text already there, then each enum description is
					// appended with its own trailing newline. An existing "Flag" with descriptions
					// A and B becomes "Flag\nA\nB\n". Calling ForceFormat twice on one column
					// appends the list twice.
					if (Column.InfoToolTip.Length != 0)
						Column.InfoToolTip += "\n";
					string[] infobulleOpTra =  EnumDescription.ReturnDescriptions(typeof(RepCommon.OpTra));
					foreach(string infotip in infobulleOpTra)
						Column.InfoToolTip += infotip + "\n";
					break;
#endregion
				#region Pays
				case FormatHeaderType.Pays:
					if (a != null)
					{
						// No '_' branch here; any non-empty alias prefixes both pays and province.
						if (alias[0].Length ==0)
							a.ChampSQL = "pays, province";
						else
							a.ChampSQL = alias[0].Trim() + ".pays," + alias[0].Trim() + ".province";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PPays;
					Column.Text			= LoadResources.LoadPack.Translate("Pays");
					break;
#endregion
				#region Prix
				case FormatHeaderType.Prix:
					// The caller sets the price field; the currency table's alias, when given,
					// adds its symbol, the second field that PPrix reads.
					if (a != null && alias.Length != 0 && alias[0].Length != 0)
						a.ChampSQL += String.Format(", {0}.symbole", alias[0].Trim());
					// FormatChamp becomes Prix, the value AutoColonnesPrix looks for when it later
					// adds the currency symbol. Only this case tests alias.Length, so it may be
					// called with no alias at all.
					Column.FormatChamp	= Listes.ColumnCasing.Prix;
					Column.procStyle	= RepCommon.ProcedureFormatage.PPrix;
					break;
#endregion
				#region Rayon
				case FormatHeaderType.Rayon:
					if (a != null)
					{
						// An empty alias gives "code_rayon, libelle"; any other alias prefixes
						// both fields, with no '_' branch.
						if (alias[0].Length == 0)
							a.ChampSQL = "code_rayon, libelle";
						else
							a.ChampSQL = alias[0].Trim() + ".code_rayon, " + alias[0].Trim() + ".libelle";
					}

					Column.Text				= LoadResources.LoadPack.Translate("Rayons");
					Column.FormatChamp		= Listes.ColumnCasing.Code;
					Column.procStyle		= RepCommon.ProcedureFormatage.PRayon;
					break;
#endregion
				#region Saison
				case FormatHeaderType.Saison:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".saison";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "saison";
					}

					// Saison and Collection set only the field and the title; FormatChamp and
					// procStyle keep whatever the column already had.
					Column.Text				= LoadResources.LoadPack.Translate("Saisons");
					break;
#endregion
				#region Collection
				case FormatHeaderType.Collection:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".col_libelle";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "col_libelle";
					}

					Column.Text				= LoadResources.LoadPack.Translate("Collections");
					break;
#endregion
				#region Marque
				case FormatHeaderType.Marque:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".marque_nom";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".nom";
						else
							a.ChampSQL = "marque_nom";
					}

					Column.FormatChamp		= Listes.ColumnCasing.Code;
					Column.procStyle		= RepCommon.ProcedureFormatage.PMarque;
					Column.Text				= LoadResources.LoadPack.Translate("Marques");
					break;
#endregion
				#region Fournisseur
				case FormatHeaderType.Fournisseur:
					if (a != null)
					{
						// As with Marque, a '_' alias selects a name column of its own, while
						// other aliases read the lookup table's nom; procStyle reuses PMarque.
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".Fournisseur_nom";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".nom";
						else
							a.ChampSQL = "Fournisseur_nom";
					}

					Column.FormatChamp		= Listes.ColumnCasing.Code;
					Column.procStyle		= RepCommon.ProcedureFormatage.PMarque;
					Column.Text				= LoadResources.LoadPack.Translate("Fournisseurs");
					break;
#endregion
				#region Sexe
				case FormatHeaderType.Sexe:
					if (a != null)
					{
						a.ChampSQL = alias[0].Trim() + ".sexe";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PSexe;
					if (Column.InfoToolTip.Length != 0)
						Column.InfoToolTip += "\n";
					string[] infobulleSexe =  EnumDescription.ReturnDescriptions(typeof(RepCommon.Sexe));
					foreach(string infotip in infobulleSexe)
						Column.InfoToolTip += infotip + "\n";
					break;
#endregion
				#region Sous-famille
				case FormatHeaderType.Sous_famille:
					if (a != null)
					{
						// The empty test comes first here, so alias[0][0] is only read on a
						// non-empty alias. "_f" gives "_f.code_rfs,_f.rfs_libelle" and "sf" gives
						// "sf.code_rfs,sf.libelle".
						if (alias[0].Length == 0)
							a.ChampSQL = "code_rfs, rfs_libelle";
						else if (alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".code_rfs," + alias[0].Trim() + ".rfs_libelle";
                        else
							a.ChampSQL = alias[0].Trim() + ".code_rfs," + alias[0].Trim() + ".libelle";
					}

					Column.FormatChamp		= Listes.ColumnCasing.Code;
					Column.procStyle		= RepCommon.ProcedureFormatage.PSousFamille;
					Column.Text				= LoadResources.LoadPack.Translate("Sous-familles");
					// The handler runs after the title is set and only toggles visibility, so the
					// translated title stays.
					PDisplayRFS(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayRFS);
					break;
#endregion
				#region Tarifs
				case FormatHeaderType.Tarification:
					// No field, casing or title is touched. This kind only ties visibility to the
					// UTarification setting, so the caller supplies ChampSQL and the rest.
					PDisplayTarification(Column, new System.EventArgs());
					Column.Comportement		= new System.EventHandler(PDisplayTarification);
					break;
#endregion
				#region Téléphone
				case FormatHeaderType.Telephone1:
					if (a != null)
					{
						// Always prefixes alias[0], as do the Telephone2, Telephone3 and Fax
						// cases; all four share PTelephone.
						a.ChampSQL = alias[0].Trim() + ".tel1";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTelephone;
					break;
#endregion
				#region Téléphone2
				case FormatHeaderType.Telephone2:
					if (a != null)
					{
						a.ChampSQL = alias[0].Trim() + ".tel2";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTelephone;
					break;
#endregion
				#region Téléphone3
				case FormatHeaderType.Telephone3:
					if (a != null)
					{
						a.ChampSQL = alias[0].Trim() + ".tel3";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTelephone;
					break;
#endregion
				#region Fax
				case FormatHeaderType.Fax:
					if (a != null)
					{
						a.ChampSQL = alias[0].Trim() + ".fax";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTelephone;
					break;
#endregion
				#region Thème
				case FormatHeaderType.Theme:
					if (a != null)
					{
						if (alias[0].Length != 0 && alias[0][0] == '_')
							a.ChampSQL = alias[0].Trim() + ".theme";
						else if (alias[0].Length != 0)
							a.ChampSQL = alias[0].Trim() + ".libelle";
						else
							a.ChampSQL = "theme";
					}

					Column.Text				= Parametre.CurrentUser.Params.Comportement.Theme;
					Column.Text				= LoadResources.LoadPack.Translate("Thèmes");
					break;
#endregion
				#region Type de commande
				case FormatHeaderType.TypeCde:
					if (a != null)
						a.ChampSQL = alias[0].Trim() + ".flag_type";

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTypeCde;
					if (Column.InfoToolTip.Length != 0)
						Column.InfoToolTip += "\n";
					string[] infobulleflagtypecde =  EnumDescription.ReturnDescriptions(typeof(RepCommon.TypeCde));
					foreach(string infotip in infobulleflagtypecde)
						Column.InfoToolTip += infotip + "\n";
					Column.Text				= LoadResources.LoadPack.Translate("Type");
					break;
#endregion
				#region Type de réception
				case FormatHeaderType.TypeRecep:
					// TypeCde and TypeRecep both read flag_type but list different enums in the
					// tooltip, TypeCde and TypeMvt, and use different formatting procedures.
					if (a != null)
						a.ChampSQL = alias[0].Trim() + ".flag_type";

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTypeRec;
					if (Column.InfoToolTip.Length != 0)
						Column.InfoToolTip += "\n";
					string[] tempflagtyperecep =  EnumDescription.ReturnDescriptions(typeof(RepCommon.TypeMvt));
					foreach(string infotip in tempflagtyperecep)
						Column.InfoToolTip += infotip + "\n";
					Column.Text				= LoadResources.LoadPack.Translate("Type");
					break;
#endregion
				#region Type de quittance
				case FormatHeaderType.TypeReglement:
					if (a != null)
					{
						// Three fields in a fixed order, type_reg, libelle and flag; a non-empty
						// alias prefixes each one.
						if (alias[0].Length == 0)
							a.ChampSQL = "type_reg, libelle, flag";
						else
							a.ChampSQL = alias[0].Trim() + ".type_reg," + alias[0].Trim() + ".libelle," + alias[0].Trim() + ".flag";
					}

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PReglement;
					break;
#endregion
				#region Type de transaction
				case FormatHeaderType.TypeTra:
					if (a != null)
						a.ChampSQL = alias[0].Trim() + ".flag";

					Column.FormatChamp	= Listes.ColumnCasing.Code;
					Column.procStyle	= RepCommon.ProcedureFormatage.PTypeTra;
					if (Column.InfoToolTip.Length != 0)
						Column.InfoToolTip += "\n";
					string[] tempflagtype =  EnumDescription.ReturnDescriptions(typeof(RepCommon.TypeTra));
					foreach(string infotip in tempflagtype)
						Column.InfoToolTip += infotip + "\n";
					Column.Text				= LoadResources.LoadPack.Translate("Type");
					break;
#endregion
				#region Vendeur
				case FormatHeaderType.Vendeur:
					if (a != null)
					{
						// Only alias[0] goes to ChampSqlVendeur; other entries are ignored.
						a.ChampSQL = RepCommon.ProcedureFormatage.ChampSqlVendeur(alias[0]);
					}
					RepCommon.Formats.TypeVendeur TempVendeur = (RepCommon.Formats.TypeVendeur)Parametre.CurrentUser.Params.Comportement.TypeVendeur;
					// This switch has no default, so a setting outside the seven listed members
					// leaves FormatChamp as it was, unlike the Magasin case, which falls to Code.
					switch(TempVendeur)
					{
						case RepCommon.Formats.TypeVendeur.Prenom:
						case RepCommon.Formats.TypeVendeur.Nom:
						case RepCommon.Formats.TypeVendeur.Code:
							Column.FormatChamp	= Listes.ColumnCasing.Nom;
							break;
						case RepCommon.Formats.TypeVendeur.Prenom_Nom:
						case RepCommon.Formats.TypeVendeur.Code_Prenom:
						case RepCommon.Formats.TypeVendeur.Code_Prenom_Nom:
						case RepCommon.Formats.TypeVendeur.Code_Nom_Prenom:
							Column.FormatChamp	= Listes.ColumnCasing.Code;
							break;
					}
					Column.procStyle		= RepCommon.ProcedureFormatage.PVendeur;
					Column.Text				= LoadResources.LoadPack.Translate("Vendeurs");
					break;
#endregion
				#region TyepDeclencheurGuelte
				case FormatHeaderType.TyepDeclencheurGuelte:
						// This kind leaves the column unchanged.
						break;
#endregion
			}
		}

		/// <summary>
		/// Each PDisplay handler casts sender to BColumnHeader, so it must only be called with such
		/// a column. A setting of -1 hides the column through Cacher; any other value, 0 included,
		/// shows it through Montrer.
		/// </summary>
		static private void PDisplayModele(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.ULibModeles == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
		}
		static private void PDisplayRFS(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.USous_Famille == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
		}
		static private void PDisplayCritere(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.ULibCritere== -1)
				Columns.Cacher();
			else
				Columns.Montrer();
		}
		static private void PDisplayTarification(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UTarification == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
		}
		/// <summary>
		/// The category and level handlers also rewrite the title from the current label, so a
		/// changed label reaches the column the next time the handler runs.
		/// </summary>
		static private void PDisplayCategorie1(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UCategorie1 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Categorie1;
		}
		static private void PDisplayCategorie2(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UCategorie2 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Categorie2;
		}
		static private void PDisplayCategorie3(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UCategorie3 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Categorie3;
		}
		static private void PDisplayCategorie4(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UCategorie4 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Categorie4;
		}
		static private void PDisplayNiveau1(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UNiveau1 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
		}
		static private void PDisplayNiveau2(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UNiveau2 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
		}
		static private void PDisplayNiveau3(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UNiveau3 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
		}
		static private void PDisplayNiveau4(object sender, System.EventArgs e)
		{
			Listes.BColumnHeader Columns = (Listes.BColumnHeader)sender;
			if (Parametre.CurrentUser.Params.Comportement.UNiveau4 == -1)
				Columns.Cacher();
			else
				Columns.Montrer();
			Columns.Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
		}
		/// <summary>
		/// The foreach casts each entry of Browse.Columns to BrowseColumnHeader, so every entry
		/// must be one. Each Prix column gets ", mon.symbole" appended and becomes PrixSymbole, so
		/// a second run leaves already converted columns alone.
		/// </summary>
		public static void AutoColonnesPrix(Browse Browse, string Alias)
		{
			foreach (BrowseColumnHeader caption in Browse.Columns)
				if (caption.FormatChamp == Listes.ColumnCasing.Prix)
					ForceFormat(caption, FormatHeaderType.MonnaieMag, "mon");
			// The join uses the same mon alias given to ForceFormat above and links Alias's
			// no_monnaies to the currency row. With an empty Alias, no join is added and
			// SqlAddTable is left unchanged.
			if (Alias != "")
				Browse.SqlAddTable += String.Format(" LEFT JOIN monnaies AS mon ON ({0}.no_monnaies = mon.no_monnaies)", Alias);
		}
		public static void AutoColonnesPrix(Browse Browse)
		{
			// Converts the price columns without adding any join.
			AutoColonnesPrix(Browse, "");
		}
	}
}
