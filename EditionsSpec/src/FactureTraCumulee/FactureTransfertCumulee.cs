/*
 * Builds a cumulative transfer invoice report by assembling a SQL SELECT together with the
 * matching level and column descriptors of the VReport base, then streaming the query's rows into
 * a report DataSet. ConstructQuery appends one select expression for each descriptor it adds, so
 * the order of the _Constr_* calls fixes both the grouping and each value's position in a row.
 * FactureOptions chooses the grouping entity, price source, quantity, sort levels, totals and
 * optional columns, and the optional filter component adds a final clause. OnBuild resets the
 * report flags, builds the query and runs it through SQLDirectReader, whose handler fills the
 * DataSet.
 */
using System;
using System.Text;
using RepGestionSQL;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using VReport;
using VReport.Configuration;
using Constantes = VReport.Constantes;
using LoadResources;
using VReport.ReportDatas;
using VReport.Formaters;
using System.Globalization;

namespace EditionsSpec.FactureTraCumulee
{
	/// <summary>
	/// Représente une édition de facture de transfert cumulée
	/// </summary>
	public class FactureTransfertCumulee : VReport.VReport
	{
	#region Variables locales
		/// <summary>
		/// Options de l'édition
		/// </summary>
		public readonly FactureTransfertCumuleeOptions FactureOptions;
		/// <summary>
		/// Composant de filtrage
		/// </summary>
		private readonly Filters.FilterComponent _FilterComponent;
	#endregion
		
	#region Constructeur
		/// <summary>
		/// Constructeur simple
		/// </summary>
		/// <param name="UserParam">Paramètres de l'utilisateur</param>
		/// <param name="Options">Options de l'édition</param>
		/// <param name="FilterComponent">Composant de filtrage</param>
		public FactureTransfertCumulee(ParamsControl.ParamsValues UserParam, FactureTransfertCumuleeOptions Options, Filters.FilterComponent FilterComponent) : base (UserParam)
		{
			// Both are kept for the report's lifetime and read again at each build; the filter
			// component may be null, in which case ConstructQuery adds no extra filter clause.
			this.FactureOptions = Options;
			this._FilterComponent = FilterComponent;
		}
	#endregion

	#region Fonction createurs
		/// <summary>
		/// Méthodes permettant de retourner l'instance par défaut disponible d'un formateur 
		/// </summary>
		/// <returns>Nouvelle instance du formateur</returns>
		public override VReportFormater CreateDefaultFormater()
		{
			// Each call returns a new formatter bound to this report instance.
			return new PFormatFactureTraCumulee(this);
		}
	#endregion

	#region Overrided
		/// <summary>
		/// Méthode retournant le nom de l'édition
		/// </summary>
		/// <returns>Nom de l'édition</returns>
		public override string ToString()
		{
			// The display name follows the same rules as the report title, but uses LoadPack's
			// current culture instead of a render culture.
			return ReturnTitre(LoadPack.CurrentCulture);
		}
		/// <summary>
		/// Méthode appelée à la création de la tâche
		/// </summary>
		/// <param name="TraitmentToUpdate">Tâche à mettre à jour</param>
		public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
		{
			// Declares three progress steps in order; OnBuild refers to them by index, so
			// reordering these calls changes which label is shown during each phase.
			TraitmentToUpdate.Title = LoadPack.Translate("Edition des factures de transferts cumulés");
			TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"),
				LoadPack.Translate("Téléchargement des informations et construction des factures..."), false));
			TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Informations de factures"),
				LoadPack.Translate("Les informations complémentaires tels que les frais, les adresses et les noms sont téléchargées depuis serveur"), false));
			TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"),
				LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
		}
	#endregion

	#region Constructeurs et destructeurs
		/// <summary>
		/// Construit une colonne du code de ligne
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Col_CodeLigne(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			// Every _Constr_* helper keeps the same contract: append exactly one select expression
			// ending in ', ', add exactly one descriptor numbered with the current Ordre, then
			// increment Ordre, so the select list stays in the order the descriptors are added.
			sqlQuery.Append("l.code_ligne, ");
			ColumnsDesc.Add(
				new ColumnParameter(RenderCulture, Ordre++, "{CODE_LIGNE}", LoadPack.Translate(RenderCulture, "Lg. trsf."),
				LoadPack.Translate(RenderCulture, "Code de la ligne du bon de transfert"), "", Constantes.ElementFieldType.Reference, Constantes.VReportAgregatMode.Invariant));
		}
		/// <summary>
		/// Construit une colonne de la date d'entrée fin
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Col_Date(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			// Same e.date_ent expression as the date level, added here as a Date-typed column with
			// no lookup query.
			sqlQuery.Append("e.date_ent, ");
			ColumnsDesc.Add(
				new ColumnParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Date"),
				LoadPack.Translate(RenderCulture, "Date du bon de transfert"), "", Constantes.ElementFieldType.Date, Constantes.VReportAgregatMode.Invariant));
		}
		/// <summary>
		/// Retourne la chaine de requete de code éclaté de modèle
		/// </summary>
		/// <returns>Requete</returns>
		private string _GetLibCodeModele()
		{
			// Combines the upper-cased model code with the labels of niveau1 to niveau4 through
			// nested ADDSTR calls.
			string LibChain = "ADDSTR(UPPER(m.code_modele), '-', ADDSTR(n1.libelle,' ', ADDSTR(n2.libelle, ' ', ADDSTR(n3.libelle, ' ', n4.libelle))))";

			// Shared by the model column and the model level; like the other lookup queries here
			// it returns three columns, the key first (no_critmod, matching c.no_critmod in the
			// main select) and the label last, and its LEFT JOINs keep a row even when a criterion
			// lacks a model or some levels.
			return "SELECT no_critmod, '', " + LibChain + " FROM critmod AS c " +
				"LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) " +
				"LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) " +
				"LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) " +
				"LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) " +
				"LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)";
		}
		/// <summary>
		/// Construit un niveau de date d'entrée fin
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Lvl_Date(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			// Level variant of the date: the same select expression, but added to LevelsDesc so
			// rows are grouped by entry date.
			sqlQuery.Append("e.date_ent, ");
			LevelsDesc.Add(
				new LevelParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Date"),
				LoadPack.Translate(RenderCulture, "Date du bon de transfert"), "", Constantes.ElementFieldType.Date, ""));
		}
		/// <summary>
		/// Construit une colonne de modèle
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Col_Modele(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			ColumnParameter Col;

			// The selected value is the criterion key c.no_critmod; the model designation is
			// attached through LibRequest, keyed on the same no_critmod.
			sqlQuery.Append("c.no_critmod, ");
			ColumnsDesc.Add(
				Col = new ColumnParameter(RenderCulture, Ordre++, "{MODELE}", LoadPack.Translate(RenderCulture, "Modèle"),
				LoadPack.Translate(RenderCulture, "Désignation du modèle"), "", Constantes.ElementFieldType.Texte, Constantes.VReportAgregatMode.Invariant));
			// {MODELE} is the UID that the sort descriptors in ConstructQuery use to refer to this
			// column.
			Col.LibRequest = this._GetLibCodeModele();
		}
		/// <summary>
		/// Construit une colonne de libellé
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Col_Libelle(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			ColumnParameter Col;
			sqlQuery.Append("c.no_critmod, ");
			ColumnsDesc.Add(
				Col = new ColumnParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Libellé"),
				LoadPack.Translate(RenderCulture, "Libellé du modèle"), "", Constantes.ElementFieldType.Texte, Constantes.VReportAgregatMode.Invariant));
			// Same key as the model column, c.no_critmod, but a different lookup built from the
			// model and criterion labels, so the two columns show different text for one key.
			Col.LibRequest = "SELECT no_critmod, '', EMPILESTR(m.libelle, c.libelle) FROM critmod AS c " +
				"LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)";
			// Ordre has already been incremented, so Ordre - 1 is this column's index; e.g. in the
			// Bons_transfert sort the libellé is the sixth column added, Ordre becomes 6 and
			// AutoSizeableColumn is set to 5.
			this.AutoSizeableColumn = Ordre - 1;
		}
		/// <summary>
		/// Construit une colonne de marque
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Col_Marque(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			ColumnParameter Col;
			sqlQuery.Append("m.no_marque, ");
			ColumnsDesc.Add(
				Col = new ColumnParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Marque"),
				LoadPack.Translate(RenderCulture, "Marque du modèle"), "", Constantes.ElementFieldType.Texte, Constantes.VReportAgregatMode.Invariant));
			// Lookup keyed on no_marque, matching the m.no_marque expression appended above.
			Col.LibRequest = "SELECT no_marque, '', UCFirst(nom) FROM marque";
		}
		/// <summary>
		/// Construit un niveau de modèle
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Lvl_Modele(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			// Groups by model criterion, reusing the composed label query of the model column.
			sqlQuery.Append("c.no_critmod, ");
			LevelsDesc.Add(
				new LevelParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Modèle"), LoadPack.Translate(RenderCulture, "Modèle"), "", Constantes.ElementFieldType.Reference, this._GetLibCodeModele()));
		}
		/// <summary>
		/// Construit une niveau de marque
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Lvl_Marque(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			// Unlike the brand column's lookup, this level's lookup fills its middle column with
			// nom instead of an empty string.
			sqlQuery.Append("m.no_marque, ");
			LevelsDesc.Add(
				new LevelParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Marque"), LoadPack.Translate(RenderCulture, "Marque du modèle"), "", Constantes.ElementFieldType.Reference, "SELECT no_marque, nom, UCFirst(nom) FROM marque"));
		}
		/// <summary>
		/// Construit une niveau de code d'entête de transfert et de ligne
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Lvl_EntLig(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			LevelParameter Lvl;
			// The level key is the line id l.no_ligtra, while its lookup returns e.code_ent of the
			// owning transfer header, so each line is labelled with its header's code.
			sqlQuery.Append("l.no_ligtra, ");
			LevelsDesc.Add(
				Lvl = new LevelParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Bon"), "", "", Constantes.ElementFieldType.Reference, "SELECT l.no_ligtra, '', e.code_ent FROM ligtra AS l LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra)"));
			// The handler rewrites that numeric code into the two-part form built in
			// CodeEntCodeLigne_GetLibelle.
			Lvl.GetLibelle += new ElementParameter.GetLibelleHandler(CodeEntCodeLigne_GetLibelle);
			// The report's reference title for this culture becomes this level's translated title
			// ('Bon').
			this.RefTitle[RenderCulture] = Lvl.Title[RenderCulture];
		}
		/// <summary>
		/// Construit une niveau de rayon
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Lvl_Rayon(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			// The rayon level keys on the sub-family id, not a rayon id; its lookup climbs
			// sous_famille to famille to rayon and returns the rayon's code and label for each
			// sub-family id.
			sqlQuery.Append("m.no_sous_famille, ");
			LevelsDesc.Add(
				new LevelParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "Rayon"), LoadPack.Translate(RenderCulture, "Rayon"), "", Constantes.ElementFieldType.Reference, 
				"SELECT rfs.no_sous_famille, r.code_rayon, ADDSTR(UPPER(r.code_rayon), '-', UCFirst(r.libelle)) "+
				"FROM sous_famille AS rfs LEFT JOIN famille AS f ON (f.no_famille = rfs.no_famille) "+
				"LEFT JOIN rayon AS r ON (r.no_rayon = f.no_rayon)"));
		}
		/// <summary>
		/// Construit une niveau de RFS
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Lvl_RFS(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			// Uses the same m.no_sous_famille key as the rayon level; the two levels differ only
			// by their lookup query.
			sqlQuery.Append("m.no_sous_famille, ");
			LevelsDesc.Add(
				new LevelParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "RFS"),
					LoadPack.Translate(RenderCulture, "Code RFS"), "", Constantes.ElementFieldType.Reference,
				"SELECT no_sous_famille, code_rfs, ADDSTR(UPPER(code_rfs), '-', UCFirst(libelle)) FROM sous_famille"));
		}
		/// <summary>
		/// Construit une colonne de RFS
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne de requête en cours</param>
		/// <param name="Ordre">Ordre à modifier</param>
		private void _Constr_Col_RFS(CultureInfo RenderCulture, StringBuilder sqlQuery, ref int Ordre)
		{
			ColumnParameter Col;
			sqlQuery.Append("m.no_sous_famille, ");
			ColumnsDesc.Add(
				Col = new ColumnParameter(RenderCulture, Ordre++, "", LoadPack.Translate(RenderCulture, "RFS"),
				LoadPack.Translate(RenderCulture, "Sous-famille du modèle"), "", Constantes.ElementFieldType.Texte, Constantes.VReportAgregatMode.Invariant));
			// The column lookup shows only the upper-cased RFS code, whereas the RFS level shows
			// code and label.
			Col.LibRequest = "SELECT no_sous_famille, code_rfs, UPPER(code_rfs) FROM sous_famille";
		}

		/// <summary>
		/// Méthode permettant de créer la requête de données
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <param name="sqlQuery">Chaîne contenant la chaîne de requête à produire</param>
		private void ConstructQuery(CultureInfo RenderCulture, StringBuilder sqlQuery)
		{
			// i numbers the levels from 0 first and is reset to 0 in every sort case before the
			// columns are added, so levels and columns each get their own 0-based sequence.
			int i = 0;
			string LibSoc = "";

		// Cleared because this runs at every OnBuild; without it a second build would append a
		// second set of descriptors that no longer match the new select list.
		ColumnsDesc.Clear();
			LevelsDesc.Clear();
			DetailsDesc.Clear();

			sqlQuery.Append("SELECT ");
			// OptionSociete groups sender (magd) and receiver (magc) by company, otherwise by
			// store; the two keys selected feed levels 0 and 1 below, in that order.
			if (this.FactureOptions.OptionSociete)
			{
				sqlQuery.Append("magd.no_societe, ");
				sqlQuery.Append("magc.no_societe, ");
				// Lookup used by both entity levels: key, then name, then an address block from
				// the company and its country row; the translated 'SIRET : ' text is inlined as a
				// SQL literal.
				LibSoc = "SELECT no_societe, nom, EMPILESTR(UCFIRST(e.ville), " +
					"EMPILESTR(UPPER(e.nom), EMPILESTR(e.adresse1, EMPILESTR(e.adresse2, EMPILESTR(e.adresse3, " +
					"EMPILESTR(ADDSTR(e.code_postal, ' ', UPPER(e.ville)), EMPILESTR(UCFirst(p.province), " +
					"EMPILESTR(UPPER(p.pays),EMPILESTR(e.mail1, ADDSTR('" + LoadPack.Translate(RenderCulture, "SIRET : ") + "', ' ',e.siret)))))))))) " +
					"FROM societe AS e LEFT JOIN pays AS p ON (p.no_pays = e.no_pays)";
			}
			else
			{
				// Store variant: keyed on no_magasin with the store code in the middle column and
				// the same address block without the SIRET line.
				sqlQuery.Append("magd.no_magasin, ");
				sqlQuery.Append("magc.no_magasin, ");
				LibSoc = "SELECT no_magasin, code_magasin, EMPILESTR(UCFIRST(e.ville), " +
					"EMPILESTR(UPPER(e.nom), EMPILESTR(e.adresse1, EMPILESTR(e.adresse2, EMPILESTR(e.adresse3, " +
					"EMPILESTR(ADDSTR(e.code_postal,' ', UPPER(e.ville)), EMPILESTR(UCFIRST(p.province), " +
					"EMPILESTR(UPPER(p.pays), e.mail1))))))))" +
					" FROM magasin AS e LEFT JOIN pays AS p ON (p.no_pays = e.no_pays)";
			}

			// Levels 0 and 1 are the sender and receiver entities; neither provides a total and
			// both use the lookup chosen above.
			this.LevelsDesc.Add(new LevelParameter(RenderCulture, i++, "{FACTURE_EXP}", "entitéExp", "", "", Constantes.ElementFieldType.Reference));
			this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
			this.LevelsDesc[this.LevelsDesc.Count - 1].LibRequest = LibSoc;

			this.LevelsDesc.Add(new LevelParameter(RenderCulture, i++, "{FACTURE_DST}", "entitéDst", "", "", Constantes.ElementFieldType.Reference));
			this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
			this.LevelsDesc[this.LevelsDesc.Count - 1].LibRequest = LibSoc;

			// Level 2 is the currency; its select expression is appended by the MethodPrix switch
			// below, which must therefore stay right after the two entity keys.
			this.LevelsDesc.Add(new LevelParameter(RenderCulture, i++, "{FACTURE_MON}", "monnaie", "", "", Constantes.ElementFieldType.Reference,
				"SELECT no_monnaies, nom, UCFirst(nom) FROM monnaies"));
			// BreakPage is set on the currency level, so a change of currency starts a new page.
			this.LevelsDesc[this.LevelsDesc.Count - 1].BreakPage = true;
			this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;

			// The currency follows the side whose prices are used: CessionHT is computed from
			// d.pad like the sender's purchase price, so it takes the sender's currency. An
			// unknown method throws here, before the price-label switch below is reached.
			switch (FactureOptions.MethodPrix)
			{
				case FactureTraCumuleePrix.AchatHTMagExpediteur:
				case FactureTraCumuleePrix.CessionHT:
				case FactureTraCumuleePrix.VenteHTMagExpediteur:
					sqlQuery.Append("magd.no_monnaies, ");
					break;
				case FactureTraCumuleePrix.AchatHTMagDestinataire:
				case FactureTraCumuleePrix.VenteHTMagDestinataire:
					sqlQuery.Append("magc.no_monnaies, ");
					break;
				default:
					throw new NotImplementedException(LoadPack.StringFormat("La méthode «{0}» pour le prix n'est pas gérée !",
						EnumDescription.ReturnDescription(this.FactureOptions.MethodPrix)));
			}
			// Each sort case adds its grouping levels, then always the transfer line level
			// (EntLig) last, resets i and adds the columns; each SortDescription is set on
			// LevelsDesc's last item, which is that EntLig level.
			switch (this.FactureOptions.Tri)
			{
				case FactureTraCumuleeTris.Bons_transfert:
					this._Constr_Lvl_EntLig(RenderCulture, sqlQuery, ref i);
					i = 0;
					this._Constr_Col_CodeLigne(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Date(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Marque(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_RFS(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Modele(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Libelle(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].SortDescription = new DataSetSorter(
						new DataSetSorter.Descriptor(""),
						new DataSetSorter.Descriptor("{CODE_LIGNE}"),
						new DataSetSorter.Descriptor("{MODELE}")
					);
					break;
				// A date level without total sits above the line level; its line sort puts
				// {MODELE} first, unlike the Bons_transfert case.
				case FactureTraCumuleeTris.Date_Modele:
					this._Constr_Lvl_Date(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_EntLig(RenderCulture, sqlQuery, ref i);
					i = 0;
					this._Constr_Col_CodeLigne(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Date(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Marque(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_RFS(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Modele(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Libelle(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].SortDescription = new DataSetSorter(
						new DataSetSorter.Descriptor("{MODELE}"),
						new DataSetSorter.Descriptor(""),
						new DataSetSorter.Descriptor("{CODE_LIGNE}")
					);
					break;
				// A model level without total sits above the line level, and the line sort here
				// omits {MODELE}, the key of that enclosing level.
				case FactureTraCumuleeTris.Modele:
					this._Constr_Lvl_Modele(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_EntLig(RenderCulture, sqlQuery, ref i);
					i = 0;
					this._Constr_Col_CodeLigne(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Date(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Marque(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_RFS(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Modele(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Libelle(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].SortDescription = new DataSetSorter(
						new DataSetSorter.Descriptor(""),
						new DataSetSorter.Descriptor("{CODE_LIGNE}")
					);
					break;
				case FactureTraCumuleeTris.Marque_Modele:
					this._Constr_Lvl_Marque(RenderCulture, sqlQuery, ref i);
					// The brand level keeps its total only when TotalMarque is set; in this sort
					// the brand column is still added either way.
					if (!this.FactureOptions.TotalMarque)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_EntLig(RenderCulture, sqlQuery, ref i);
					i = 0;
					this._Constr_Col_CodeLigne(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Date(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Marque(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_RFS(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Modele(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Libelle(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].SortDescription = new DataSetSorter(
						new DataSetSorter.Descriptor("{MODELE}"),
						new DataSetSorter.Descriptor(""),
						new DataSetSorter.Descriptor("{CODE_LIGNE}")
					);
					break;
				// Rayon then RFS levels, each with its total switched by its own option.
				case FactureTraCumuleeTris.RFS_Modele:
					this._Constr_Lvl_Rayon(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRayon)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_RFS(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRFS)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_EntLig(RenderCulture, sqlQuery, ref i);
					i = 0;
					this._Constr_Col_CodeLigne(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Date(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Marque(RenderCulture, sqlQuery, ref i);
					// The RFS column is added only when RFS totals are off; e.g. with TotalRFS
					// true the columns are code ligne 0, date 1, marque 2, modèle 3, libellé 4.
					if (!this.FactureOptions.TotalRFS)
						this._Constr_Col_RFS(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Modele(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Libelle(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].SortDescription = new DataSetSorter(
						new DataSetSorter.Descriptor("{MODELE}"),
						new DataSetSorter.Descriptor(""),
						new DataSetSorter.Descriptor("{CODE_LIGNE}")
					);
					break;
				case FactureTraCumuleeTris.Marque_RFS_Modele:
					this._Constr_Lvl_Marque(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalMarque)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_Rayon(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRayon)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_RFS(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRFS)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_EntLig(RenderCulture, sqlQuery, ref i);
					i = 0;
					this._Constr_Col_CodeLigne(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Date(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalMarque)
						this._Constr_Col_Marque(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRFS)
						this._Constr_Col_RFS(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Modele(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Libelle(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].SortDescription = new DataSetSorter(
						new DataSetSorter.Descriptor("{MODELE}"),
						new DataSetSorter.Descriptor(""),
						new DataSetSorter.Descriptor("{CODE_LIGNE}")
					);
					break;
				// Same levels as the previous case with the brand level moved below RFS; the
				// column rules are identical.
				case FactureTraCumuleeTris.RFS_Marque_Modele:
					this._Constr_Lvl_Rayon(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRayon)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_RFS(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRFS)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_Marque(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalMarque)
						this.LevelsDesc[this.LevelsDesc.Count - 1].ProvideTotal = false;
					this._Constr_Lvl_EntLig(RenderCulture, sqlQuery, ref i);
					i = 0;
					this._Constr_Col_CodeLigne(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Date(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalMarque)
						this._Constr_Col_Marque(RenderCulture, sqlQuery, ref i);
					if (!this.FactureOptions.TotalRFS)
						this._Constr_Col_RFS(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Modele(RenderCulture, sqlQuery, ref i);
					this._Constr_Col_Libelle(RenderCulture, sqlQuery, ref i);
					this.LevelsDesc[this.LevelsDesc.Count - 1].SortDescription = new DataSetSorter(
						new DataSetSorter.Descriptor("{MODELE}"),
						new DataSetSorter.Descriptor(""),
						new DataSetSorter.Descriptor("{CODE_LIGNE}")
					);
					break;
				default:
					throw new NotImplementedException(LoadPack.StringFormat("Tri «{0}» non implémenté !",
						EnumDescription.ReturnDescription(FactureOptions.Tri)));
			}

			// Columns after the switch continue from the i left by the last column helper; the
			// hidden tax rate is always the sender's d.taxed1, whatever the price method.
			ColumnParameter Col = new ColumnParameter(RenderCulture, i++, "{TAUX_TAXE}", LoadPack.Translate("Taxes"), "", "",
				Constantes.ElementFieldType.Percentage, Constantes.VReportAgregatMode.Invariant);
			Col.Visible = false;
			this.ColumnsDesc.Add(Col);
			sqlQuery.Append("d.taxed1, ");
			Col = new ColumnParameter(RenderCulture, i++, "{QTY}", LoadPack.Translate(RenderCulture, "Qté."), LoadPack.Translate(RenderCulture, "Quantité"), "",
				Constantes.ElementFieldType.Quantity, Constantes.VReportAgregatMode.Sum);
			this.ColumnsDesc.Add(Col);
			// Size detail: the AccepteDetail flag cleared in OnBuild is set again here, and
			// lt.ordre is selected just before the quantity expression, so the size value precedes
			// the quantity in each row.
			if (this.FactureOptions.DetailTaille)
			{
				this.Options |= Constantes.ReportOptions.AccepteDetail;
				Col.DetailsElement = new DetailParameter();
				Col.DetailsElement.UID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
				Col.DetailsElement.Title[RenderCulture] = LoadPack.Translate(RenderCulture, "Taille");
				Col.DetailsElement.Type = Constantes.ElementFieldType.Reference;
				sqlQuery.Append("lt.ordre, ");
			}
			string QtyRequest;
			// QtyRequest is reused as the quantity column, as the multiplier of the line total and
			// in the WHERE clause, so every part of the query works on the same quantity.
			if (this.FactureOptions.DemandesTransfert)
				QtyRequest = "(d.qt_d - d.qt_a)";
			else
				QtyRequest = "d.qt_t";
			sqlQuery.Append(QtyRequest);
			sqlQuery.Append(" AS qte, ");
			string LibPrixVente;
			// UtiliserLibellePrix forces the generic 'Prix HT' header; otherwise the header names
			// the price source.
			if (this.FactureOptions.UtiliserLibellePrix)
			{
				LibPrixVente = LoadPack.Translate(RenderCulture, "Prix HT");
			}
			else
			{
				switch (FactureOptions.MethodPrix)
				{
					case FactureTraCumuleePrix.AchatHTMagDestinataire:
						LibPrixVente = LoadPack.Translate(RenderCulture, "PAC HT");
						break;
					case FactureTraCumuleePrix.AchatHTMagExpediteur:
						LibPrixVente = LoadPack.Translate(RenderCulture, "PAD HT");
						break;
					case FactureTraCumuleePrix.CessionHT:
						LibPrixVente = LoadPack.Translate(RenderCulture, "PC HT");
						break;
					case FactureTraCumuleePrix.VenteHTMagDestinataire:
						LibPrixVente = LoadPack.Translate(RenderCulture, "PVC HT");
						break;
					case FactureTraCumuleePrix.VenteHTMagExpediteur:
						LibPrixVente = LoadPack.Translate(RenderCulture, "PVD HT");
						break;
					default:
						LibPrixVente = LoadPack.Translate(RenderCulture, "Prix HT");
						break;
				}
			}
			// The unit price column aggregates with Maximum, while the quantity and line total
			// aggregate with Sum.
			Col = new ColumnParameter(RenderCulture, i++, "", LibPrixVente,
				LibPrixVente, "", Constantes.ElementFieldType.Money, Constantes.VReportAgregatMode.Maximum);
			this.ColumnsDesc.Add(Col);
			string PrixVente;
			// Purchase prices (d.pac, d.pad) are taken directly, sale prices go through SDIV with
			// the matching side's tax rate, and CessionHT multiplies the sender purchase price by
			// the header's coef_pa.
			switch (this.FactureOptions.MethodPrix)
			{
				case FactureTraCumuleePrix.AchatHTMagDestinataire:
					PrixVente = "d.pac";
					break;
				case FactureTraCumuleePrix.VenteHTMagDestinataire:
					PrixVente = "SDIV(d.pvc, d.taxec1)";
					break;
				case FactureTraCumuleePrix.AchatHTMagExpediteur:
					PrixVente = "d.pad";
					break;
				case FactureTraCumuleePrix.VenteHTMagExpediteur:
					PrixVente = "SDIV(d.pvd, d.taxed1)";
					break;
				case FactureTraCumuleePrix.CessionHT:
					PrixVente = "(d.pad * e.coef_pa)";
					break;
				default:
					throw new NotImplementedException(LoadPack.StringFormat("La méthode «{0}» pour le prix n'est pas gérée !",
						EnumDescription.ReturnDescription(this.FactureOptions.MethodPrix)));
			}
			sqlQuery.Append(PrixVente);
			sqlQuery.Append(" AS prix, ");
			// The line total is the price expression times the quantity expression, aggregated
			// with Sum.
			this.ColumnsDesc.Add(Col = new ColumnParameter(RenderCulture, i++, "{PVHT}",
				LoadPack.Translate(RenderCulture, "Total"), LoadPack.Translate(RenderCulture, "Total de la ligne"), "",
				Constantes.ElementFieldType.Money, Constantes.VReportAgregatMode.Sum));
			// Last select expression, written without a trailing ', ' so that FROM follows
			// directly; every earlier expression ends in ', '.
			sqlQuery.Append(PrixVente);
			sqlQuery.Append(" * ");
			sqlQuery.Append(QtyRequest);
			sqlQuery.Append(" ");

			// Every join is a LEFT JOIN from the dettra detail rows, so a detail row is kept even
			// when a joined row is missing; lt supplies lt.ordre for the size detail.
			sqlQuery.Append("FROM dettra AS d ");
			sqlQuery.Append("LEFT JOIN ligtra AS l ON (d.no_ligtra = l.no_ligtra) ");
			sqlQuery.Append("LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra) ");
			sqlQuery.Append("LEFT JOIN critmod AS c ON (c.no_critmod = l.no_critmod) ");
			sqlQuery.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
			sqlQuery.Append("LEFT JOIN article AS art ON (art.no_article = d.no_articled) ");
			sqlQuery.Append("LEFT JOIN magasin AS magc ON (magc.no_magasin = l.no_magasinc) ");
			sqlQuery.Append("LEFT JOIN magasin AS magd ON (magd.no_magasin = l.no_magasind) ");
			sqlQuery.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = art.no_libtaille) ");

			// Zero-quantity rows are dropped, and transfers whose sender and receiver are the same
			// company (OptionSociete) or the same store are excluded.
			sqlQuery.Append("WHERE " + QtyRequest + " <> 0 ");
			if (this.FactureOptions.OptionSociete)
				sqlQuery.Append("AND magd.no_societe <> magc.no_societe ");
			else
				sqlQuery.Append("AND magd.no_magasin <> magc.no_magasin ");
			// The transfer-code ranges, and with them the collection condition, are applied only
			// when at least one range is given.
			if (this.FactureOptions.CodeBons != null && this.FactureOptions.CodeBons.Length > 0)
			{
				string req = "", column = "e.code_ent";
				foreach (CronArgsBon.PlageBon BonCode in this.FactureOptions.CodeBons)
				{
					// Each range becomes ' OR ' plus its condition on e.code_ent, and Substring(4)
					// removes the leading ' OR '; e.g. two ranges A and B give ' OR A OR B', then
					// 'A OR B'.
					req += " OR " + BonCode.GetSQL(column);
				}
				sqlQuery.Append("AND e.no_collection = '");
				// NoCollection is converted to text and its single quotes are doubled before it
				// goes into the quoted literal.
				sqlQuery.Append(Convert.ToString((object)this.FactureOptions.NoCollection).Replace("'", "''"));
				sqlQuery.Append("' AND (");
				sqlQuery.Append(req.Substring(4));
				sqlQuery.Append(") ");
			}

			// Filtres
			if (this._FilterComponent != null)
			{
				// The filter component receives the query built so far, before its own clause;
				// SQLFilter is read after XMLFilter is set from the options, and an empty string
				// adds nothing.
				this._FilterComponent.FilterQuery(sqlQuery.ToString());
				this._FilterComponent.XMLFilter = this.FactureOptions.XMLFilters;
				if (this._FilterComponent.SQLFilter != "")
				{
					sqlQuery.Append("AND ");
					sqlQuery.Append(this._FilterComponent.SQLFilter);
				}
			}
		}
		/// <summary>
		/// Méthode permettant de formater le code d'entête de ligne
		/// </summary>
		private void CodeEntCodeLigne_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
		{
			try
			{
				// The label is expected to be the numeric header code from the EntLig lookup;
				// anything Convert.ToInt64 rejects is caught and leaves the label unchanged.
				Int64 Val = Convert.ToInt64(Libelle.Libelle);
				// The low 14 bits (mask 0x3FFF) go before the dash and the remaining high bits
				// after it, padded to six digits; e.g. 196613 = 12 × 16384 + 5 gives '5-000012'.
				Libelle.Libelle = String.Format("{0}-{1:000000}", Val & 0x3FFF, Val >> 14);
				// Ordering uses the formatted text, so these lines sort by that string.
				Libelle.Order = Libelle.Libelle;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Méthode permettant de formater une date
		/// </summary>
		private void Date_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
		{
			// There is no try block here: a label Convert.ToDateTime cannot parse raises its
			// exception to the caller.
			DateTime Val = Convert.ToDateTime(Libelle.Libelle);
			// 'd' is the short date pattern of the source element's render culture.
			Libelle.Libelle = Val.ToString("d", Source.RenderCulture);
			// Order keeps the DateTime itself, so sorting is chronological rather than by
			// formatted text.
			Libelle.Order = Val;
		}
		/// <summary>
		/// Peut être utilisé pour retourner le titre du rapport
		/// </summary>
		/// <param name="RenderCulture">Culture de rendu</param>
		/// <returns>Titre du rapport</returns>
		private string ReturnTitre(CultureInfo RenderCulture)
		{
			// A null FactureOptions is handled here and yields the generic 'Facture' title.
			if (this.FactureOptions == null)
				return LoadPack.Translate(RenderCulture, "Facture");
			// DemandesTransfert takes priority over the chosen Titre, in line with the quantity
			// choice in ConstructQuery.
			if (this.FactureOptions.DemandesTransfert)
				return LoadPack.Translate(RenderCulture, "Demandes de transferts");
			switch (this.FactureOptions.Titre)
			{
				case FactureTraCumuleeTitres.Facture:
					return LoadPack.Translate(RenderCulture, "Facture");
				case FactureTraCumuleeTitres.Avoir:
					return LoadPack.Translate(RenderCulture, "Avoir");
				// Normal maps to 'Relevé de facture'; any other value falls back to 'Facture'.
				case FactureTraCumuleeTitres.Normal:
					return LoadPack.Translate(RenderCulture, "Relevé de facture");
				default:
					return LoadPack.Translate(RenderCulture, "Facture");
			}
		}

		/// <summary>
		/// Méthode appelée à la création du jeu de données du rapport
		/// </summary>
		/// <param name="SQLLink">Pool de connexions SQL pour travailler</param>
		/// <param name="BuildTraitment">Tâche à mettre à jour</param>
		/// <param name="RenderCulture">Culture d'affichage du rapport</param>
		/// <returns>Nouveau dataset créé pour le rapport</returns>
		protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment,
			CultureInfo RenderCulture)
		{
			// Enters the first declared progress step before the query is built and run.
			BuildTraitment.Stats.ChangeToStep(0, 3);

			this.SetName(this.ReturnTitre(RenderCulture));
			this.Options |= Constantes.ReportOptions.AccepteLevels;
			this.Options |= Constantes.ReportOptions.AccepteTotaux;
			// Flags are reset at every build; AccepteDetail must be cleared before ConstructQuery,
			// which sets it again only when DetailTaille is on.
			this.Options &= ~Constantes.ReportOptions.AccepteCount;
			this.Options &= ~Constantes.ReportOptions.AccepteNewPage;
			this.Options &= ~Constantes.ReportOptions.AccepteSortAndFilter;
			this.Options &= ~Constantes.ReportOptions.AccepteDetail;
			// The description for this culture is emptied at each build.
			this.Description[RenderCulture] = "";

			StringBuilder sqlQuery = new StringBuilder();
			this.ConstructQuery(RenderCulture, sqlQuery);

			// The DataSet is created after ConstructQuery has filled the descriptors, and it is
			// handed this report; its NbDataWaited sizes the row array in the handler.
			DataSet ResultSet = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);
			BuildTraitment.Stats.CurrentNbMade++;
			SQLDirectReader Traitment = new SQLDirectReader(SQLLink, sqlQuery.ToString());
			// ContextData is how DataReader_DatasTraitment reaches this DataSet, and the handler
			// is attached before Execute so it receives the rows.
			Traitment.ContextData = ResultSet;
			Traitment.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(DataReader_DatasTraitment);
			Traitment.Execute(BuildTraitment);
			// After the read, moves to the second declared step; this method does not enter the
			// third one.
			BuildTraitment.Stats.ChangeToStep(1, 2);
			BuildTraitment.Stats.CurrentNbMade++;

			return ResultSet;
		}

		/// <summary>
		/// Event handler for data reading from the database
		/// </summary>
		/// <param name="Reader">Reader containing the data</param>
		/// <param name="SqlDataResult">Queue containing the results</param>
		void DataReader_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			DataSet ResultSet = (DataSet)Reader.ContextData;
			// One array is allocated per call and reused for every row, so AddData receives the
			// same instance each time.
			object[] values = new object[ResultSet.NbDataWaited];
			while (SqlDataResult.DataReader.Read())
			{
				// CancelCheck is called before each row is copied, so a cancellation request is
				// checked row by row during a long read.
				Reader.CancelCheck();
				SqlDataResult.DataReader.GetValues(values);
				ResultSet.AddData(values);
			}
		}
		#endregion
    }
}
