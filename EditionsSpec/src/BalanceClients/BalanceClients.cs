using System;
using System.Drawing;
using System.Globalization;
using System.Text;

using LoadResources;
using PdfSharp.Drawing;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.Formaters.PrintableUtils;
using VReport.ReportDatas;

namespace EditionsSpec.BalanceClients
{
	/// <summary>
	/// Editions de balance clients
	/// </summary>
	public class BalanceClients
		: VReport.VReport
	{
		#region INTERNAL VARIABLES
		private readonly BalanceClientsArgs _Args;
		private readonly DateTime _DateDeb;
		private readonly DateTime _DateFin;
		/// <summary>
		/// Accounting operation codes; in both queries a row with one of these type_reg values adds
		/// to SUM(c.rg) but not to the first CASE sum, so it counts only on the credit side.
		/// </summary>
		private readonly string[] _OpComptables = new string[] { "ec", "rc", "ea", "ra", "er", "rr", "ep", "rp" };
		private readonly string _XMLSessionFilter = "";
		#endregion

		#region INIT.4
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="userParams">ParamsControl Serializable des parametres pour les Get/Set PropertyFormat</param>
		public BalanceClients(ParamsValues userParams, string xmlSessionFilter, ISqlConnectionsPool SqlPool, BalanceClientsArgs args)
			: base(userParams)
		{
			_Args = args;
			_XMLSessionFilter = xmlSessionFilter;

			var filter = new Filters.UserFilterComponent(SqlPool, UserParams, _XMLSessionFilter);
			SafeFilter(filter);
			filter.FilterQuery("FROM compte");
			filter.XMLFilter = _Args.Filter;

			// Default period when the filter has no "Date.Compte" entry: from 1 January 1990 up to
			// the moment the report object is built.
			_DateDeb = new DateTime(1990, 1, 1);
			_DateFin = DateTime.Now;

			Filters.Extractor.Filter filterObj;
			// The cast below assumes the "Date.Compte" entry is always a DateFilter; any other
			// filter type under that key throws InvalidCastException.
			if (filter.RAWFilter.TryGetValue("Date.Compte", out filterObj))
			{
				var dateFilter = (Filters.Extractor.DateFilter)filterObj;

				_DateDeb = dateFilter.GetStartTime();
				_DateFin = dateFilter.GetEndTime();
			}
		}
		#endregion

		#region INTERNAL.2
		/// <summary>
		/// Construit le rapport
		/// </summary>
		private void ConstructReport(ProgressTraitment LoadTraitment, CultureInfo Culture)
		{
			int vOrder = 0;
			int hOrder = 0;
			LevelParameter client;
			ColumnParameter column;

			// Init
			ColumnsDesc.Clear();
			LevelsDesc.Clear();
			DetailsDesc.Clear();
			SetName(Culture, ToString(Culture));
			Description[Culture] = ToString(Culture);
			RefTitle[Culture] = LoadPack.Translate(Culture, "Client");

			// Client
			client = new LevelParameter();
			client.Order = vOrder++;
			client.Type = ElementFieldType.Texte;
			client.Title[Culture] = LoadPack.Translate(Culture, "Client");
			client.Name[Culture] = LoadPack.Translate(Culture, "Client");
			client.LibRequest = _Args.ClientsLib;
			client.ProvideTotal = true;
			client.Visible = true;
			client.StyleOnCondition.TextColor = Color.Crimson;

			// Each sort case sets its sort order, then falls through with goto into ParNom, which
			// adds the colour and exclusion conditions and registers the level; any other value
			// throws NotSupportedException.
			switch (_Args.Sort)
			{
				case BalanceClientsSorts.ParSoldeCrediteur:
					// Largest final balance first, then largest debits on ties.
					client.SortDescription = new DataSetSorter(new DataSetSorter.Descriptor("{SOLDE_FINAL}", ReportSortOrder.Descending),
															   new DataSetSorter.Descriptor("TOT_DEBITS", ReportSortOrder.Descending));
					goto case BalanceClientsSorts.ParNom;

				case BalanceClientsSorts.ParSoldeDebiteur:
					client.SortDescription = new DataSetSorter(new DataSetSorter.Descriptor("{SOLDE_FINAL}", ReportSortOrder.Ascending),
															   new DataSetSorter.Descriptor("TOT_DEBITS", ReportSortOrder.Descending));
					goto case BalanceClientsSorts.ParNom;

				case BalanceClientsSorts.ParNom:
					// Colouring applies the Crimson text colour set above to clients whose final
					// balance is below zero.
					if ((_Args.Options & BalanceClientsOptions.AvecCouleur) != 0)
					{
						client.StyleCondition.IsActive = true;
						client.StyleCondition.Operand1 = "{SOLDE_FINAL}";
						client.StyleCondition.Operand2 = "0";
						client.StyleCondition.Operator = ConditionOperator.Op1LowerThanOp2;
					}
					// The show condition is built only when at least one exclusion option is set;
					// with none, every client is shown.
					if ((_Args.Options & (BalanceClientsOptions.ExclureSoldeNul | BalanceClientsOptions.ExclureSoldeCrediteur)) != 0)
					{
						client.ShowCondition.IsActive = true;
						client.ShowCondition.Operand1 = "{SOLDE_FINAL}";
						client.ShowCondition.Operand2 = "0";
						// Both options set: only balances strictly below zero are shown, which
						// drops zero and positive (credit) balances.
						if ((_Args.Options & (BalanceClientsOptions.ExclureSoldeNul | BalanceClientsOptions.ExclureSoldeCrediteur))
							== (BalanceClientsOptions.ExclureSoldeNul | BalanceClientsOptions.ExclureSoldeCrediteur))
						{
							client.ShowCondition.Operator = ConditionOperator.Op1LowerThanOp2;
						}
						else if ((_Args.Options & BalanceClientsOptions.ExclureSoldeCrediteur) == BalanceClientsOptions.ExclureSoldeCrediteur)
						{
							// Credit exclusion alone keeps zero balances, showing only values less
							// than or equal to zero.
							client.ShowCondition.Operator = ConditionOperator.Op1LowerOrEqualThanOp2;
						}
						else if ((_Args.Options & BalanceClientsOptions.ExclureSoldeNul) == BalanceClientsOptions.ExclureSoldeNul)
						{
							// Zero exclusion alone shows every non-zero balance, positive or
							// negative.
							client.ShowCondition.Operator = ConditionOperator.NotEqual;
						}
					}
					// The level is registered only here, so both fall-through cases depend on the
					// goto reaching ParNom.
					LevelsDesc.Add(client);
					break;

				default:
					throw new NotSupportedException();
			}

			// Solde au datedeb
			column = new ColumnParameter();
			column.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
			column.Order = hOrder++;
			column.Type = ElementFieldType.Money;
			column.Title[Culture] = LoadPack.StringLangFormat(Culture, "Solde au {0}", _DateDeb.ToString("d", Culture));
			column.Name[Culture] = LoadPack.StringLangFormat(Culture, "Solde au {0}", _DateDeb.ToString("d", Culture));
			column.Legend[Culture] = LoadPack.Translate(Culture, "un montant positif indique un solde créditeur, i.e., vous devez de l'argent au client.");
			column.Visible = true;
			// With SoldeAvecZero unset, zero balances are shown blank rather than as 0.
			column.ClearZeros = (_Args.Options & BalanceClientsOptions.SoldeAvecZero) == 0;
			// Both balance columns carry DataAreDiff; the final-balance column receives a
			// difference from both queries, as handlers below add rows per member.
			column.DataAreDiff = true;
			ColumnsDesc.Add(column);

			// Débits sur periode
			column = new ColumnParameter();
			column.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
			column.Order = hOrder++;
			column.Type = ElementFieldType.Money;
			column.Title[Culture] = LoadPack.Translate(Culture, "Débits");
			column.Name[Culture] = LoadPack.Translate(Culture, "Débits");
			column.Visible = true;
			ColumnsDesc.Add(column);

			// Crédits sur periode
			column = new ColumnParameter();
			column.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
			column.Order = hOrder++;
			column.Type = ElementFieldType.Money;
			column.Title[Culture] = LoadPack.Translate(Culture, "Crédits");
			column.Name[Culture] = LoadPack.Translate(Culture, "Crédits");
			column.Visible = true;
			ColumnsDesc.Add(column);

			// Solde au datefin
			column = new ColumnParameter();
			column.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
			// This UID is the "{SOLDE_FINAL}" key used by the sort, colour and show conditions
			// above, so they depend on it.
			column.UID = "{SOLDE_FINAL}";
			column.Order = hOrder++;
			column.Type = ElementFieldType.Money;
			column.Title[Culture] = LoadPack.StringLangFormat(Culture, "Solde au {0}", _DateFin.ToString("d", Culture));
			column.Name[Culture] = LoadPack.StringLangFormat(Culture, "Solde au {0}", _DateFin.ToString("d", Culture));
			column.Legend[Culture] = LoadPack.Translate(Culture, "un montant positif indique un solde créditeur, i.e., vous devez de l'argent au client.");
			column.Visible = true;
			column.ClearZeros = (_Args.Options & BalanceClientsOptions.SoldeAvecZero) == 0;
			column.DataAreDiff = true;
			ColumnsDesc.Add(column);
		}

		/// <summary>
		/// Récupère les débits et crédits dans la période de facturation
		/// </summary>
		/// <param name="LoadTraitment"></param>
		/// <param name="SqlPool"></param>
		/// <param name="dataSet"></param>
		private void GetDebitsAndCreditsPeriode(ProgressTraitment LoadTraitment, ISqlConnectionsPool SqlPool, DataSet dataSet)
		{
			// Init
			StringBuilder SQL = new StringBuilder();

			// Column 1 sums amounts outside the accounting operations (debits), column 2 sums all
			// amounts; the handler takes their difference for the period.
			SQL.AppendFormat("SELECT c.no_membre, SUM(CASE WHEN c.type_reg NOT IN ({0}) THEN c.rg ELSE 0 END), SUM(c.rg) FROM compte AS c LEFT JOIN magasin AS m ON (m.no_magasin = c.no_magasin) WHERE (c.quarantaine = 0)",
				StringSQL.GenerationINCote(_OpComptables)); // Débits/Crédits
			// Types 're', 'ru' and 'rf' are left out of both totals, matching the opening-balance
			// query.
			SQL.Append(" AND (c.type_reg <> 're' AND c.type_reg <> 'ru' AND c.type_reg <> 'rf')");

			Filters.UserFilterComponent filter = new Filters.UserFilterComponent(SqlPool, UserParams, _XMLSessionFilter);
			SafeFilter(filter);
			filter.FilterQuery(SQL.ToString());
			filter.XMLFilter = _Args.Filter;

			// User filter conditions are appended after FilterQuery has been given the base query
			// text.
			if (filter.SQLFilter != "")
			{
				SQL.Append(" AND ");
				SQL.Append(filter.SQLFilter);
			}
			SQL.Append(" GROUP BY c.no_membre");

			// Controle des monnaies
			InfosReaders.InfosMonnaie[] InfosMonaies = InfosReaders.InfosMagasin.CreateFromBase(LoadTraitment, SqlPool, null).GetSelectedMonnaies(filter);
			// A balance cannot mix currencies, so a filter covering stores with different
			// currencies is refused.
			if (InfosMonaies.Length > 1)
			{
				throw new ArgumentException(LoadPack.Translate("La balance ne peut pas être demandée pour des magasins aux monnaies différentes !"));
			}

			// With no store currency found, the currency label is set to an empty string.
			if (InfosMonaies.Length > 0)
			{
				dataSet.SetLibelleMonnaie(InfosMonaies[0].Nom);
			}
			else
			{
				dataSet.SetLibelleMonnaie("");
			}

			// Action Select
			SQLDirectReader ActionSelect = new SQLDirectReader(SqlPool, SQL.ToString());
			ActionSelect.ContextData = dataSet;
			ActionSelect.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getDebitsCredits_DatasTraitment);
			ActionSelect.Execute(LoadTraitment);
		}

		private void getDebitsCredits_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			DataSet dataSet = (DataSet)Reader.ContextData;
			while (SqlDataResult.DataReader.Read())
			{
				object membre = SqlDataResult.DataReader.GetValue(0);
				decimal debits = SqlDataResult.DataReader.GetDecimal(1);
				decimal credits = SqlDataResult.DataReader.GetDecimal(2);
				// Row layout: member, opening balance (null here), debits, credits, final balance.
				// Example: debits 120, credits 200 gives debits - credits = -80.
				dataSet.AddData(new object[] { membre, null, debits, credits, debits - credits });
			}
		}

        /// <summary>
        /// Récupère les soldes antérieurs à la date de début
        /// </summary>
        /// <param name="LoadTraitment"></param>
        /// <param name="SqlPool"></param>
        /// <param name="dataSet"></param>
        private void GetSoldes(ProgressTraitment LoadTraitment, ISqlConnectionsPool SqlPool, DataSet dataSet)
		{
			// Init
			StringBuilder SQL = new StringBuilder();

			// Opening balance per member computed as the non-accounting sum minus the total sum,
			// over rows dated before _DateDeb.
			SQL.AppendFormat("SELECT c.no_membre, SUM(CASE WHEN c.type_reg NOT IN ({0}) THEN c.rg ELSE 0 END) - SUM(c.rg) FROM compte AS c LEFT JOIN magasin AS m ON (m.no_magasin = c.no_magasin) WHERE (c.quarantaine = 0)",
				StringSQL.GenerationINCote(_OpComptables)); // Débits/Crédits
			SQL.AppendFormat(" AND (c.date_vte < '{0}')", StringSQL.FormatSQLDate(_DateDeb));
			SQL.Append(" AND (c.type_reg <> 're' AND c.type_reg <> 'ru' AND c.type_reg <> 'rf')");

            Filters.UserFilterComponent filter = new Filters.UserFilterComponent(SqlPool, UserParams, _XMLSessionFilter);
            SafeFilter(filter);
            // Suppressions des conditions de filtre sur les dates afin de calculer les soldes de la période précédente
            // Il y a contradiction de filtre entre les dates.
            filter.AddImpossibleExtraction(new string[] { "Date.Compte" }); 
			filter.FilterQuery(SQL.ToString());
			filter.XMLFilter = _Args.Filter;

			// Ajouter les filtres de sélection utilisateurs au SQL
			if (filter.SQLFilter != "")
			{
				SQL.Append(" AND ");
				SQL.Append(filter.SQLFilter);
			}
			SQL.Append(" GROUP BY c.no_membre");

			SQLDirectReader ActionSelect = new SQLDirectReader(SqlPool, SQL.ToString());
			ActionSelect.ContextData = dataSet;
			ActionSelect.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getSoldes_DatasTraitment);
			ActionSelect.Execute(LoadTraitment);
		}

        /// <summary>
        /// Traite les données récupérées dans la requête
        /// "SELECT c.no_membre, SUM(CASE WHEN c.type_reg NOT IN ({0}) THEN c.rg ELSE 0 END) - SUM(c.rg)
        /// FROM compte AS c LEFT JOIN magasin AS m ON (m.no_magasin = c.no_magasin)
        /// WHERE (c.quarantaine = 0) AND (c.date_vte &lt; [{date}])
        /// AND (c.type_reg &lt;&gt; 're' AND c.type_reg &lt;&gt; 'ru' AND c.type_reg &lt;&gt; 'rf')
        /// AND [{filtre utilisateur}] GROUP BY c.no_membre"
        /// </summary>
        /// <param name="Reader">SQLDirectReader</param>
        /// <param name="SqlDataResult">SQLReaderResult</param>
        /// <remarks>
        /// Les données contiennent le no_membre et le calcul du solde antérieur
        /// </remarks>
		private void getSoldes_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			DataSet dataSet = (DataSet)Reader.ContextData;
			while (SqlDataResult.DataReader.Read())
			{
				object membre = SqlDataResult.DataReader.GetValue(0);
				decimal solde = SqlDataResult.DataReader.GetDecimal(1);
				// The opening balance also seeds the final-balance column; the period rows add to
				// it per member.
				dataSet.AddData(new object[] { membre, solde, null, null, solde });
			}
		}
		#endregion

		#region PUBLIC.OVERRIDE.3
		/// <summary>
		/// Initialise l'objet pour le traitement spécialisé
		/// </summary>
		public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
		{
			TraitmentToUpdate.Title = ToString();
			TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"), LoadPack.Translate("Téléchargement des informations et construction de la balance..."), false));
			TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"), LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
		}

		/// <summary>
		/// Genere un dataset pour un report : implantation abstraite, vous pouvez utilisez BuildTraitment pour arreter le traitement, remplir DataSet.Errors en cas d'erreur, qui sera soulevée à la sortie de create
		/// </summary>
		/// <param name="SQLLink">Le lien de connexion SQL</param>
		/// <param name="BuildTraitment">Traitment affichable</param>
		/// <returns>Le DataSet généré suivant le format de sortie</returns>
		protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
		{
			// Step 0 of the progress steps set in OnCreateTraitment, with three sub-steps counted
			// below.
			BuildTraitment.Stats.ChangeToStep(0, 3);

            // Configuration du rapport
            Options &= ~ReportOptions.ShowDetails;
            Options |= ReportOptions.AutoLevelTotals;
            Options |= ReportOptions.NoMainTotalLine;
            Options |= ReportOptions.ShowCounters;
            Options &= ~ReportOptions.ShowNoData;
            Options |= ReportOptions.MultiSheet;
            Options &= ~ReportOptions.ReduceColumnWidth;

            BuildTraitment.Stats.CurrentNbMade += 1;
			ConstructReport(BuildTraitment, RenderCulture); // 1

			DataSet dataSet = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);

			BuildTraitment.Stats.CurrentNbMade += 1;
			// Opening balances are loaded before the period movements.
			GetSoldes(BuildTraitment, SQLLink, dataSet); // 2
			GetDebitsAndCreditsPeriode(BuildTraitment, SQLLink, dataSet); // 3

			BuildTraitment.Stats.ChangeToStep(1, 2);
			BuildTraitment.Stats.CurrentNbMade += 1;
			return dataSet; // 4
		}
		#endregion

		#region PUBLIC.2
		/// <summary>
		/// Crée un format par défaut associé au rapport
		/// </summary>
		/// <returns>Le format par défaut associé au rapport</returns>
		public override VReportFormater CreateDefaultFormater()
		{
			return base.CreateDefaultFormater();
		}

		/// <summary>
		/// Retourne la légende associée à l'edition
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return ToString(LoadPack.CurrentCulture);
		}

		public string ToString(CultureInfo culture)
		{
			return LoadPack.StringLangFormat(culture, "Balance clients du {0} au {1}", _DateDeb.ToString("d", culture), _DateFin.ToString("d", culture));
		}
		#endregion

		#region PUBLIC.STATIC.2
		/// <summary>
		/// Ajoute des proprietes pré-remplie pour un usage robuste du système d'extraction
		/// </summary>
		public static void SafeFilter(Filters.FilterComponent filter)
		{
			// Keeps these filter fields out of extraction in every query built for this report,
			// whatever the user selects.
			filter.AddImpossibleExtraction(new string[] { "Decimal.CompteRg", "CaisseCompte", "Reglements", "Date.CompteDiff" });
		}
		#endregion
	}
}
