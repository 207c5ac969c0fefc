/*
 * Builds the bank-deposit report as a four-level hierarchy (deposit, currency, payment type,
 * deposit detail) with six columns running from bank to amount. OnBuild forces the report options,
 * calls ConstructReport to rebuild the level and column descriptions, and then calls
 * GetRemiseDetails to fill a DataSet from one SQL query. Each result row carries ten values: the
 * four level keys, then the six column values, in the same order as the descriptions. After
 * loading, the deposits found at the first level are loaded again as InfosRemiseEnBanque records
 * into _Infos. The deposit numbers and XML filters given to the constructor narrow the query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.ReportDatas;
using VReport.Formaters;
using RepGestionSQL;
using LoadResources;
using InfosReaders;
using System.Globalization;
using Filters;
using RepCommon;

namespace EditionsSpec.RemisesBanque
{
		public class RemiseEnBanque : VReport.VReport
		{
			/// <summary>
			/// Deposit numbers to keep. Null or empty leaves the query unrestricted by number.
			/// </summary>
			private string[] _NoRemises;
			private string _FilterXML = "";
			private string _XMLSessionFilter = "";

			/// <summary>
			/// Cleared and refilled by each GetRemiseDetails call, and keyed by deposit number.
			/// </summary>
			internal readonly Dictionary<string, InfosRemiseEnBanque> _Infos = new Dictionary<string, InfosRemiseEnBanque>();

			public RemiseEnBanque(TemplateObjet.ParamsControl.ParamsValues userParams, string FilterXML, string XMLSessionFilter, params string[] noRemises)
				: base(userParams)
			{
				_FilterXML = FilterXML;
				_XMLSessionFilter = XMLSessionFilter;
				_NoRemises = noRemises;
			}

			#region Construction rapport
			private void ConstructReport(ProgressTraitment LoadTraitment, CultureInfo Culture)
			{
				// Running counters give the levels orders 0 to 3 and the columns orders 0 to 5,
				// matching the value positions in each data row.
				int DataLevel = 0;
				int DataColumn = 0;

				LevelParameter NewLevel;
				ColumnParameter NewColumn;

				// Cleared first so that a second build does not append a duplicate set of
				// descriptions.
				ColumnsDesc.Clear();
				LevelsDesc.Clear();
				DetailsDesc.Clear();

				// The report's name and description both come from the translated title in the
				// requested culture.
				SetName(Culture, ToString(Culture));
				Description[Culture] = ToString(Culture);

				NewLevel = new LevelParameter();
				{
					NewLevel.Order = DataLevel++;
					NewLevel.Type = ElementFieldType.Reference;
					NewLevel.Title[Culture] = LoadPack.Translate(Culture, "Remise");
					NewLevel.Name[Culture] = LoadPack.Translate(Culture, "Remise en banque");
					NewLevel.LibRequest = "";
					// The deposit level is the only one without a total.
					NewLevel.ProvideTotal = false;
					NewLevel.Visible = true;
				}
				LevelsDesc.Add(NewLevel);

				NewLevel = new LevelParameter();
				{
					NewLevel.Order = DataLevel++;
					NewLevel.Type = ElementFieldType.Reference;
					NewLevel.Title[Culture] = LoadPack.Translate(Culture, "Monnaie");
					// This level's lookup query returns each currency's number, an empty value and
					// its name.
					NewLevel.LibRequest = "SELECT no_monnaies, '', nom FROM monnaies";
					NewLevel.ProvideTotal = true;
					NewLevel.Visible = true;
					NewLevel.TextTransformation = TextTransformations.Upper;
				}
				LevelsDesc.Add(NewLevel);

				NewLevel = new LevelParameter();
				{
					NewLevel.Order = DataLevel++;
					NewLevel.Type = ElementFieldType.Reference;
					NewLevel.Title[Culture] = LoadPack.Translate(Culture, "Type");
					NewLevel.LibRequest = "SELECT no_reglement, '', libellecourt FROM reglement";
					NewLevel.ProvideTotal = true;
					NewLevel.Visible = true;
					NewLevel.TextTransformation = TextTransformations.Lower;
				}
				LevelsDesc.Add(NewLevel);

				NewLevel = new LevelParameter();
				{
					NewLevel.Order = DataLevel++;
					NewLevel.Type = ElementFieldType.Reference;
					NewLevel.Title[Culture] = LoadPack.Translate(Culture, "Détail remise");
					NewLevel.LibRequest = "";
					NewLevel.ProvideTotal = true;
					NewLevel.Visible = true;
					// The detail level has no lookup query; new_level_GetLibelle gives every entry
					// the same "-" label.
					NewLevel.GetLibelle += new ElementParameter.GetLibelleHandler(new_level_GetLibelle);
				}
				LevelsDesc.Add(NewLevel);

				NewColumn = new ColumnParameter();
				{
					NewColumn.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
					NewColumn.Order = DataColumn++;
					NewColumn.Type = ElementFieldType.Texte;
					NewColumn.Title[Culture] = LoadPack.Translate(Culture, "Banque");
					NewColumn.Name[Culture] = LoadPack.Translate(Culture, "Banque");
					NewColumn.Legend[Culture] = "";
					NewColumn.Visible = true;
					NewColumn.ClearZeros = true;
					NewColumn.TextTransformation = TextTransformations.Capitalize;
				}
				ColumnsDesc.Add(NewColumn);

				NewColumn = new ColumnParameter();
				{
					NewColumn.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
					NewColumn.Order = DataColumn++;
					NewColumn.Type = ElementFieldType.Texte;
					NewColumn.Title[Culture] = LoadPack.Translate(Culture, "Nom");
					NewColumn.Name[Culture] = LoadPack.Translate(Culture, "Nom du client");
					NewColumn.Visible = true;
					NewColumn.TextTransformation = TextTransformations.Capitalize;
				}
				ColumnsDesc.Add(NewColumn);

				NewColumn = new ColumnParameter();
				{
					NewColumn.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
					NewColumn.Order = DataColumn++;
					NewColumn.Type = ElementFieldType.Texte;
					NewColumn.Title[Culture] = LoadPack.Translate(Culture, "Prénom");
					NewColumn.Name[Culture] = LoadPack.Translate(Culture, "Prénom du client");
					NewColumn.Visible = true;
					NewColumn.TextTransformation = TextTransformations.Lower;
				}
				ColumnsDesc.Add(NewColumn);

				NewColumn = new ColumnParameter();
				{
					NewColumn.UID = "{NOTES}";

					NewColumn.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
					NewColumn.Order = DataColumn++;
					NewColumn.Type = ElementFieldType.Texte;
					NewColumn.Title[Culture] = LoadPack.Translate(Culture, "Notes");
					NewColumn.Name[Culture] = LoadPack.Translate(Culture, "Notes sur la remise en banque");
					NewColumn.Visible = true;
				}
				ColumnsDesc.Add(NewColumn);

				NewColumn = new ColumnParameter();
				{
					NewColumn.CreateNoFormulaColumns(ElementFieldType.Date, VReportAgregatMode.Invariant);
					NewColumn.Order = DataColumn++;
					NewColumn.Type = ElementFieldType.Date;
					NewColumn.Title[Culture] = LoadPack.Translate(Culture, "Date");
					NewColumn.Name[Culture] = LoadPack.Translate(Culture, "Date de la vente");
					NewColumn.Visible = true;
				}
				ColumnsDesc.Add(NewColumn);

				NewColumn = new ColumnParameter();
				{
					// The amount is the only summed column, and it keeps zeros visible, unlike the
					// bank column.
					NewColumn.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
					NewColumn.Order = DataColumn++;
					NewColumn.Type = ElementFieldType.Money;
					NewColumn.Title[Culture] = LoadPack.Translate(Culture, "Montant");
					NewColumn.Name[Culture] = LoadPack.Translate(Culture, "Montant");
					NewColumn.Visible = true;
					NewColumn.ClearZeros = false;
				}
				ColumnsDesc.Add(NewColumn);

				AutoSizeableColumn = 3;
			}


			/// <summary>
			/// Cette fonction force la libelle désignant une "remise en banque" simple (sans détail).
			/// </summary>
			private void new_level_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
			{
				// Same label for every detail entry, whatever the data.
				Libelle = new ElementParameter.ElementLib(0, "-");
			}

			private void GetRemiseDetails(ProgressTraitment LoadTraitment, ISqlConnectionsPool SqlPool, DataSet dataSet)
			{
				StringBuilder BuildQuery = new StringBuilder();
				// The selected values map, in order, to the four levels and then the six columns.
				// The currency comes from the payment type and falls back to the shop of the sale
				// when that is null.
				BuildQuery.Append("SELECT rb.no_entremisebanque, COALESCE(r.no_monnaies, m.no_monnaies), mr.no_reglement, rb.no_remisebanque, rb.banque, rb.nom, rb.prenom, rb.note, rb.date_vte, rb.montant ");
				BuildQuery.Append("FROM remisebanque AS rb LEFT JOIN entremisebanque AS erb ON (erb.no_entremisebanque = rb.no_entremisebanque) ");
				BuildQuery.Append("LEFT JOIN modreg AS mr ON (mr.no_modreg = rb.no_modreg) ");
				BuildQuery.Append("LEFT JOIN reglement AS r ON (mr.no_reglement = r.no_reglement) ");
				BuildQuery.Append("LEFT JOIN ligvte AS l ON (l.no_ligvte = mr.no_ligvte) ");
				BuildQuery.Append("LEFT JOIN entvte AS e ON (l.no_entvte = e.no_entvte) ");
				BuildQuery.Append("LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) ");
				// Only rows whose notedit flag is false are read.
				BuildQuery.Append("WHERE notedit = false ");

				UserFilterComponent UserFilter = new UserFilterComponent(SqlPool, UserParams, _XMLSessionFilter);
				UserFilter.FilterQuery(BuildQuery.ToString());
				UserFilter.XMLFilter = _FilterXML;
				// The user's SQL filter, when non-empty, is joined with AND to the base
				// conditions.
				if (UserFilter.SQLFilter != "")
				{
					BuildQuery.Append(" AND ");
					BuildQuery.Append(UserFilter.SQLFilter);
				}
				if (_NoRemises != null && _NoRemises.Length > 0)
				{
					List<string> noRemisesValides = new List<string>();
					// Each number is parsed as a long with the invariant culture and written back,
					// so only plain integers enter the query and others are dropped. For example,
					// "12", "x" and "7" give a list holding 12 and 7.
					foreach (string NoRemise in _NoRemises)
					{
						long Valeur;
						if (long.TryParse(NoRemise, NumberStyles.Integer, CultureInfo.InvariantCulture, out Valeur))
							noRemisesValides.Add(Valeur.ToString(CultureInfo.InvariantCulture));
					}

					BuildQuery.Append(" AND ");
					BuildQuery.Append("rb.no_entremisebanque IN (");
					// When no number parses, IN (NULL) matches no row in SQL, so the report comes
					// out empty instead of unrestricted.
					BuildQuery.Append(noRemisesValides.Count > 0 ? StringSQL.GenerationIN(noRemisesValides) : "NULL");
					BuildQuery.Append(")");
				}

				SQLDirectReader remisesReader = new SQLDirectReader(SqlPool, BuildQuery.ToString());
				// The handler reads the DataSet back from ContextData, so this must be set before
				// Execute.
				remisesReader.ContextData = dataSet;
				remisesReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getRemises_DatasTraitment);
				remisesReader.Execute(LoadTraitment);

				// Extraction des remises en banque
				_Infos.Clear();
				{
					List<string> lstNoRemise = new List<string>();

					// The first-level lines are the deposits, and their keys become the numbers to
					// load.
					if (dataSet.MainTotalLevelLine != null && dataSet.MainTotalLevelLine.Childs != null)
						foreach (DataSetLine subLine in dataSet.MainTotalLevelLine.Childs)
							lstNoRemise.Add(Convert.ToString(subLine.Key));

					if (lstNoRemise.Count >0)
					{
						// Dictionary.Add throws if two records share the same NoEntRemiseBanque.
						foreach (InfosRemiseEnBanque Remise in InfosRemiseEnBanque.CreateFromNos(LoadTraitment, SqlPool, lstNoRemise.ToArray()))
							_Infos.Add(Remise.NoEntRemiseBanque, Remise);
					}
				}
			}

			private void getRemises_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
			{
				DataSet NewSet = (DataSet)Reader.ContextData;
				while(SqlDataResult.DataReader.Read())
				{
					// Ten slots, one per selected value, which GetValues fills in query order.
					object[] data = new object[10];
					SqlDataResult.DataReader.GetValues(data);
					NewSet.AddData(data);
				}

			}
			#endregion
			#region Construction données
			public override void OnCreateTraitment(TemplateObjet.ProgressTraitment TraitmentToUpdate)
			{
				// Two steps are declared here, and OnBuild switches between them by index.
				TraitmentToUpdate.Title = ToString();
				TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"), LoadPack.Translate("Téléchargement des informations et construction des remises en banque..."), false));
				TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"), LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
			}

			protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
			{
				BuildTraitment.Stats.ChangeToStep(0, 3);

				// Options are forced on every build, overriding whatever the caller set.
				// Aggregation, theoretical columns, forced drill-down and zero-count hiding are
				// turned off. Relative levels, clearing of unused aggregates and visible-only
				// columns are turned on.
				Options &= ~ReportOptions.Agregat;
				Options |= ReportOptions.RelativeLevels;
				Options &= ~ReportOptions.AddTheoricColumns;

				Options &= ~ReportOptions.ForceDrillDown;

				Options |= ReportOptions.ClearUnusedAgregats;
				Options |= ReportOptions.VisibleOnlyColumns;

				Options &= ~ReportOptions.HideZeroesCount;

				BuildTraitment.Stats.CurrentNbMade++;
				ConstructReport(BuildTraitment, RenderCulture);

				DataSet Data = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);
				BuildTraitment.Stats.CurrentNbMade++;

				GetRemiseDetails(BuildTraitment, SQLLink, Data);

				// The second declared step, formatting, begins once the data is loaded.
				BuildTraitment.Stats.ChangeToStep(1, 2);

				BuildTraitment.Stats.CurrentNbMade++;
				return Data;
			}
			#endregion

			#region Formats sorties Interne
			public override VReportFormater CreateDefaultFormater()
			{
				return new PFormatRemiseEnBanque(this);
			}
			#endregion
			public override string ToString()
			{
				return ToString(LoadPack.CurrentCulture);
			}

			public string ToString(CultureInfo culture)
			{
				return LoadPack.Translate(culture, "Remises en banque");
			}
		}
}
