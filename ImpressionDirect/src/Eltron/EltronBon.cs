/*
 * Sends label jobs to an Eltron label printer: rows describing each label are taken from the
 * options passed in or loaded from the database, then written as printer command text over the
 * port. _Print opens the port, resolves the rows, and lets _PrintInfoModele send each row to one
 * layout method by its label type, waiting a per-type delay between labels. LoadData builds one
 * SQL query for an article list or for order, receipt or transfer lines, and maps each result row
 * through _ReadInfoModele, which depends on the select column order. The layout methods share
 * _NumberFormatInfo and _FError, both reset at the start of each print.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using logger;
using GestionBase.ClassWrite;
using LoadResources;
using Parametre;
using TemplateObjet;
using TemplateObjet.API;
using RepCommon;
using RepGestionBase;
using LienSGBDM;
using RepGestionSQL;
using InfosReaders;
using Filters;
using Parametrage;
	// Affichage Etiquette Eltron

using EditionsSpec.Etiquettes;
namespace ImpressionDirect.Eltron
{
	public class EltronBon : CodePos, Port.IEditPort
	{
		#region Attributs
		
		/// <summary>
		/// Copy of the current culture's number format with CurrencyGroupSeparator emptied; _Print
		/// creates it before any label is written and FormatPV reads it, so no layout method may
		/// run before _Print has set it.
		/// </summary>
		protected NumberFormatInfo _NumberFormatInfo = null;
		/// <summary>
		/// True while the euro command has not yet been sent in the current job; _Print sets it
		/// back to true and _ForceEuro clears it after the first send.
		/// </summary>
		private bool _FError = true;
		#endregion
		
		#region Constructeur

		public EltronBon()
			//Constructeur
			
			: base()
		{
			AttentAfficheur = false;
		}
		#endregion
		
		#region Methodes publics

		/// <summary>
		/// donnees[0] must be a Port.OptionBons: an empty array throws IndexOutOfRangeException,
		/// another type throws InvalidCastException, and further elements are ignored.
		/// </summary>
		public void Print(ProgressTraitment Traitment, params object[] donnees)
		{
			_Print(Traitment, (Port.OptionBons) donnees[0]);
		}

		private void _Print(ProgressTraitment Traitment, Port.OptionBons OptionBons)
		{
			// The port is checked before Open so that a bad port setting fails with a translated
			// message.
			if (!IsPort())
				throw new UEG_Exception(150994989, LoadResources.LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

			// Open sits outside the try, so the finally block closes the port only once Open has
			// returned.
			Open();
			try
			{
				_NumberFormatInfo = (NumberFormatInfo) NumberFormatInfo.CurrentInfo.Clone(); // Current number formating
				_NumberFormatInfo.CurrencyGroupSeparator = "";
				_FError = true;									// First time error code to print
				List<InfoEtiquetteEltron> Data = null;
				// Preloaded rows take priority; otherwise rows are loaded only when line IDs are
				// given. With neither, Data stays null and the exception below is raised, while an
				// empty list passes and prints nothing.
				if (OptionBons.EtiquetteDataLoaded == null)
				{
					// If DataLoaded is null there is no need to load.
					// This situation could arise when there is no data to print.
					if (OptionBons.Ligne != null)
						Data = LoadData(Traitment, OptionBons);
				}
				else
					Data = OptionBons.EtiquetteDataLoaded;

				if (Data == null)
					throw new UEG_Exception(150994989, LoadResources.LoadPack.Translate("Aucune donnée n'est disponible"));

				// Generate Print
				foreach (InfoEtiquetteEltron Line in Data)
				{
					// The wait follows each label, and its length comes from that label's type
					// through _PrintInfoModele.
					int Delay = _PrintInfoModele(Line);
					Traitment.CancelableSleep(Delay);
				}
			}
			finally
			{
				Close();
			}
		}

		// Fonction permettant de corriger la clause OrderBy de la requête :
		// les attributs utilisés sont qualifiés par le nom de la table donc les libellés ont été modifié pour correspondre au nom de la table
		private static string GetOrderBy(Port.OptionBons OptionsBon)
		{
			// The sort text uses full table names; each prefix is rewritten to the alias declared
			// in the LoadData queries, so "modele.code_modele, article.pa" becomes "m.code_modele,
			// a.pa". A table not listed here keeps its full name.
			return EditionsSpec.Etiquettes.PlancheEtiquettes.FormatSortAttributes(OptionsBon.SortEtiquettesStock)
			.Replace("modele.", "m.")
			.Replace("sous_famille.", "rfs.")
			.Replace("article.", "a.")
			.Replace("magasin.", "mag.")
			.Replace("libtaille.", "lt.")
			.Replace("critmod.", "c.")
			.Replace("niveau1.", "n1.")
			.Replace("niveau2.", "n2.")
			.Replace("niveau3.", "n3.")
			.Replace("niveau4.", "n4.");
		}

		// Protection des valeurs texte insérées dans les requêtes
		private static string SqlText(object Value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
			// becomes O''Neil; a null value gives an empty string.
			return Convert.ToString(Value).Replace("'", "''");
		}

		#region Load Data
		/// <summary>
		/// Builds and runs one query and returns one InfoEtiquetteEltron per kept result row.
		/// TypeBon.Article takes article IDs from Ligne; the other types take order, receipt or
		/// transfer line IDs, or a saved user filter when Ligne is null.
		/// </summary>
		public static List<InfoEtiquetteEltron> LoadData(ProgressTraitment Traitment, Port.OptionBons OptionsBon)
		{
			List<InfoEtiquetteEltron> res = new List<InfoEtiquetteEltron>();

			// Code à traiter
			string CodePattern = RepCommon.ConditionCode.RetourWhereArticle("co");
			// CodePattern goes into the LEFT JOIN condition on code, not into WHERE, so an article
			// with no matching code still yields a row and falls back to the COALESCE subqueries.
			// With a prefix of 123 the condition becomes co.type = 1 AND co.code like '123%'.
			if (ParamIDirect.OptionIDirect.EltronBonActif)
			{
				if (ParamIDirect.OptionIDirect.EltronBonGencod == "")
					CodePattern = "co.type = 1";					// Uniquement les EAN13
				else
					CodePattern = String.Format("co.type = 1 AND co.code like '{0}%'", SqlText(ParamIDirect.OptionIDirect.EltronBonGencod));
			}
			// Query
			if (OptionsBon.TypeBon == TypeBon.Article)
			{
				// Counts how often each article ID appears in Ligne: the query lists each ID once,
				// and the count multiplies the label quantity. Ligne ["12","12","30"] with Qte 2
				// gives 4 labels for 12 and 2 for 30.
				Dictionary<string, int> dicArt = new Dictionary<string, int>();

				foreach (string tmpString in OptionsBon.Ligne)
				{
					if (dicArt.ContainsKey(tmpString))
					{
						++dicArt[tmpString];
					}
					else
					{
						dicArt.Add(tmpString, 1);
					}
				}
				// Column order is fixed: _ReadInfoModele reads indexes 0 to 13 by position, and
				// lt.ordre and a.no_article follow for sorting and the quantity lookup.
				System.Text.StringBuilder queryart = new System.Text.StringBuilder("SELECT m.code_modele, m.libelle, c.libelle, n2.libelle, n3.libelle, lt.libelle, pt.pv, ");
				// On utilise pour le code à barres le 1er EAN13 sinon le 1er EAN128 sinon le 1er EAN8 pour l'article couleur/taille choisi
				// ainsi on aura toujours une couleur/taile pour imprimer le code à barres
				// sinon le 1er EAN13 sinon le 1er EAN128 sinon le 1er EAN8 pour le modèle couleur/taille choisi
				queryart.Append("COALESCE(MIN(co.code), COALESCE((SELECT MIN(co1.code) FROM code AS co1 LEFT JOIN critcode AS cc1 ON(co1.no_code = cc1.no_code) ");
				// The fallback subqueries filter only on code type, so the EltronBonGencod prefix
				// does not apply to them.
				queryart.Append("WHERE co1.type = 1 AND cc1.no_critmod = c.no_critmod AND cc1.no_libtaille = a.no_libtaille), (SELECT MIN(co2.code) FROM code AS co2 ");
				queryart.Append("LEFT JOIN critcode AS cc2 ON(co2.no_code = cc2.no_code) WHERE co2.type = 0 AND cc2.no_critmod = c.no_critmod AND ");
				queryart.Append("cc2.no_libtaille = a.no_libtaille))), rfs.code_rfs, marque.nom, col.libelle, a.pa, mag.code_magasin, e.libelle, lt.ordre, a.no_article ");
				queryart.Append("FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
				queryart.Append("LEFT JOIN niveau3 AS n3 ON(c.no_niveau3 = n3.no_niveau3) LEFT JOIN niveau2 AS n2 ON(c.no_niveau2 = n2.no_niveau2) ");
				queryart.Append("LEFT JOIN niveau1 AS n1 ON(c.no_niveau1 = n1.no_niveau1) LEFT JOIN niveau4 AS n4 ON(c.no_niveau4 = n4.no_niveau4) ");
				queryart.Append("LEFT JOIN libtaille AS lt ON(a.no_libtaille = lt.no_libtaille) LEFT JOIN critcode AS cc ON(cc.no_critmod = a.no_critmod ");
				queryart.AppendFormat("AND cc.no_libtaille = a.no_libtaille) LEFT JOIN code AS co ON(cc.no_code = co.no_code AND {0}) LEFT JOIN prix_tarification AS pt ", CodePattern);
				// Prices come from the current user's default tarification, quoted through
				// SqlText.
				queryart.AppendFormat("ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') LEFT JOIN sous_famille AS rfs ON(rfs.no_sous_famille = m.no_sous_famille) ", SqlText(Parametre.CurrentUser.Params.Comportement.TarificationDefaut));
				queryart.Append("LEFT JOIN marque AS marque ON (marque.no_marque = m.no_marque) LEFT JOIN collection AS col ON(col.no_collection = c.no_collection) ");
				queryart.Append("LEFT JOIN magasin AS mag ON(mag.no_magasin = a.no_magasin) LEFT JOIN etiquette AS e ON(e.no_etiquette = m.no_etiquette) ");
				// c.no_critmod and a.no_libtaille are grouped because the correlated subqueries
				// refer to them.
				queryart.AppendFormat("WHERE a.no_article IN({0}) GROUP BY m.code_modele, m.libelle, c.libelle, n2.libelle, n3.libelle, lt.libelle, pt.pv, rfs.code_rfs, marque.nom, col.libelle, a.pa, mag.code_magasin, e.libelle, lt.ordre, a.no_article, c.no_critmod, a.no_libtaille", RepCommon.StringSQL.GenerationIN(dicArt.Keys));

				// With Intercalaire the rows are ordered by size order only; otherwise the user's
				// sort attributes are first added to GROUP BY, since a grouped query can only
				// order by grouped columns, and then used in ORDER BY.
				if (OptionsBon.Intercalaire)
				{
					queryart.Append(" ORDER BY ");
					queryart.Append("lt.ordre");
				}
				else
				{
					queryart.Append(", " + GetOrderBy(OptionsBon));
					queryart.Append(" ORDER BY ");
					queryart.Append(GetOrderBy(OptionsBon));
				}
				
				// Gestion écriture ou non dans la table GEGO
				SQLDirectReader QueryDataGetGego = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
				// The label query runs inside this callback on the reader's own connection: the
				// current Geqo_threshold is saved, set to 16 for the query, and put back
				// afterwards on that same connection.
				QueryDataGetGego.RawTraitement += delegate(SQLDirectReader Reader)
				{
					int OldGegoValue;
					
					TClassWrite.GetGeqo(Reader, Reader.SQLConnection);
					OldGegoValue = TClassWrite.Geqo_threshold;
					TClassWrite.SetGeqo(Reader, Reader.SQLConnection, 16);
					SQLDirectReader QueryData = new SQLDirectReader(Reader.SQLConnection, queryart.ToString());
					// Lancement du traitement
					QueryData.DatasTraitment +=
						delegate(SQLDirectReader Reader2, SQLReaderResult SqlDataResult)
						{
							while (SqlDataResult.DataReader.Read())
							{
								// Checked once per row, so a cancel stops reading between rows.
								Reader2.CancelCheck();
								InfoEtiquetteEltron Line = _ReadInfoModele(SqlDataResult);
								// Recuperation de la quantité
								string no_article = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_article"));
								Line.Qte = OptionsBon.Qte * dicArt[no_article];
								res.Add(Line);
							}
						};

					QueryData.Execute(Reader);
					TClassWrite.SetGeqo(Reader, Reader.SQLConnection, OldGegoValue);
				};
				QueryDataGetGego.Execute(Traitment);
			}
			else
			{
				System.Text.StringBuilder query = new System.Text.StringBuilder();
				// Columns 0 to 13 must keep the same order as in the article query for
				// _ReadInfoModele; the quantity is selected last and read through FieldCount - 1.
				query.Append("SELECT m.code_modele, m.libelle, c.libelle, n2.libelle, n3.libelle, lt.libelle, ");
				// PV a imprimer
				switch (OptionsBon.TypeBon)
				{
					// Order and receipt lines print d.pv and d.pa, transfer lines d.pvc and d.pac;
					// the same pair is repeated in the GROUP BY below.
					case TypeBon.Commande :
					case TypeBon.Reception :
						query.Append("d.pv, ");
						break;
					case TypeBon.Transfert :
						query.Append("d.pvc, ");
						break;
				}

				// On utilise pour le code à barres le 1er EAN13 sinon le 1er EAN128 sinon le 1er EAN8 pour l'article couleur/taille choisi
				// ainsi on aura toujours une couleur/taile pour imprimer le code à barres
				// sinon le 1er EAN13 sinon le 1er EAN128 sinon le 1er EAN8 pour le modèle couleur/taille choisi
                query.Append("COALESCE(MIN(co.code), COALESCE((SELECT MIN(co1.code) FROM code AS co1 LEFT JOIN critcode AS cc1 ON(co1.no_code = cc1.no_code) ");
                query.Append("WHERE co1.type = 1 AND cc1.no_critmod = c.no_critmod AND cc1.no_libtaille = a.no_libtaille), (SELECT MIN(co2.code) FROM code AS co2 ");
                query.Append("LEFT JOIN critcode AS cc2 ON(co2.no_code = cc2.no_code) WHERE co2.type = 0 AND cc2.no_critmod = c.no_critmod AND ");
                query.Append("cc2.no_libtaille = a.no_libtaille))), rfs.code_rfs, marque.nom, col.libelle, ");
				// PA a imprimer
				switch (OptionsBon.TypeBon)
				{
					case TypeBon.Commande :
					case TypeBon.Reception :
						query.Append("d.pa, ");
						break;
					case TypeBon.Transfert :
						query.Append("d.pac, ");
						break;
				}
				query.Append("mag.code_magasin, et.libelle, ");
				switch (OptionsBon.TypeBon)
				{
					case TypeBon.Commande :
						// A positive Qte prints that many labels per line instead of the line's
						// own quantity.
						if (OptionsBon.Qte > 0) {
							query.Append("'" + OptionsBon.Qte.ToString() + "'");
						} else {
							query.Append("d.qt_cde - d.qt_liv - d.qt_ann ");				// Le reliquat (qt_cde - qt_liv - qt_ann) donne le nombre d'étiquettes à imprimer
						}
						query.Append("FROM detcde AS d ");
						query.Append("LEFT JOIN ligcde AS l ON(l.no_ligcde = d.no_ligcde) ");
						query.Append("LEFT JOIN entcde AS e ON(e.no_entcde = l.no_entcde) ");
						query.Append("LEFT JOIN article AS a ON(a.no_article = d.no_article) ");
						break;
					case TypeBon.Reception :
						if (OptionsBon.Qte > 0) {
							query.Append("'" + OptionsBon.Qte.ToString() + "'");
						} else {
							query.Append("d.qt_liv ");
						}
						query.Append("FROM detmvt AS d ");
						query.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
						query.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
						query.Append("LEFT JOIN article AS a ON(a.no_article = d.no_article) ");
						break;
					case TypeBon.Transfert :
						if (OptionsBon.Qte > 0) {
							query.Append("'" + OptionsBon.Qte.ToString() + "'");
						} else {
							query.Append("d.qt_t ");
						}
						query.Append("FROM dettra AS d ");
						query.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
						query.Append("LEFT JOIN enttra AS e ON(e.no_enttra = l.no_enttra) ");
						// Transfer lines join the article through d.no_articlec rather than
						// d.no_article.
						query.Append("LEFT JOIN article AS a ON(a.no_article = d.no_articlec) ");
						break;
				}
				query.Append("LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) ");
				query.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
				query.Append("LEFT JOIN niveau1 AS n1 ON(c.no_niveau1 = n1.no_niveau1) LEFT JOIN niveau4 AS n4 ON(c.no_niveau4 = n4.no_niveau4) ");
				query.Append("LEFT JOIN niveau2 AS n2 ON(c.no_niveau2 = n2.no_niveau2) ");
				query.Append("LEFT JOIN niveau3 AS n3 ON(c.no_niveau3 = n3.no_niveau3) ");
				query.Append("LEFT JOIN libtaille AS lt ON(a.no_libtaille = lt.no_libtaille) ");
				query.Append("LEFT JOIN critcode AS cc ON(cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) ");
				query.AppendFormat("LEFT JOIN code AS co ON(cc.no_code = co.no_code AND {0}) ", CodePattern);
				query.Append("LEFT JOIN sous_famille AS rfs ON(rfs.no_sous_famille = m.no_sous_famille) ");
				query.Append("LEFT JOIN marque AS marque ON(marque.no_marque = m.no_marque) ");
				query.Append("LEFT JOIN collection AS col ON(col.no_collection = c.no_collection) ");
				query.Append("LEFT JOIN magasin AS mag ON(mag.no_magasin = a.no_magasin) ");
				query.Append("LEFT JOIN etiquette AS et ON(et.no_etiquette = m.no_etiquette) ");

				// Explicit line IDs filter by line and by the label type No_Etiquette, plus a
				// brand; an empty NoFiltreMarque adds no brand condition.
				if (OptionsBon.Ligne != null)
				{
					switch (OptionsBon.TypeBon)
					{
						case TypeBon.Commande :
							query.AppendFormat("WHERE l.no_ligcde IN({0}) AND m.no_etiquette = '{1}' ", RepCommon.StringSQL.GenerationIN(OptionsBon.Ligne), SqlText(OptionsBon.No_Etiquette));
							break;
						case TypeBon.Reception :
							query.AppendFormat("WHERE l.no_ligmvt IN({0}) AND m.no_etiquette = '{1}' ", RepCommon.StringSQL.GenerationIN(OptionsBon.Ligne), SqlText(OptionsBon.No_Etiquette));
							break;
						case TypeBon.Transfert :
							query.AppendFormat("WHERE l.no_ligtra IN({0}) AND m.no_etiquette = '{1}' ", RepCommon.StringSQL.GenerationIN(OptionsBon.Ligne), SqlText(OptionsBon.No_Etiquette));
							break;
					}
					// Le filtrage marque
					if (OptionsBon.NoFiltreMarque != "")
						query.AppendFormat(" AND m.no_marque = '{0}' ", SqlText(OptionsBon.NoFiltreMarque));
				}
				else
				{
					// Without line IDs, the WHERE clause comes from the saved user filter:
					// categories and the filter type are registered, the query so far is passed to
					// FilterQuery, then XmlFilter is applied and SQLFilter read. An empty filter
					// throws instead of selecting every row.
					UserFilterComponent UserFilter = new UserFilterComponent(LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, "");
					UserFilter.AddBuiltinCategories();
					PlancheEtiquettes.CreateFilterType(UserFilter, OptionsBon.TypeBon);
					UserFilter.FilterQuery(query.ToString());

					UserFilter.XMLFilter = OptionsBon.XmlFilter;

					if (UserFilter.SQLFilter != "")
					{
						query.AppendFormat("WHERE ");
						query.AppendFormat(UserFilter.SQLFilter);
						query.AppendFormat(" ");
					}
					else
						throw new UEG_Exception(0x01000099);
				}

				// e.code_ent and l.code_ligne are grouped so the Intercalaire order below can use
				// them; the per-type quantity and price columns close the list to match the
				// select.
				query.Append("GROUP BY m.code_modele, m.libelle, c.libelle, n2.libelle, n3.libelle, lt.libelle, rfs.code_rfs, marque.nom, col.libelle, mag.code_magasin, et.libelle, e.code_ent, l.code_ligne, lt.ordre, c.no_critmod, a.no_libtaille, ");
				switch (OptionsBon.TypeBon)
				{
					case TypeBon.Commande :
						query.Append("d.qt_cde - d.qt_liv - d.qt_ann, d.pv, d.pa ");
						break;
					case TypeBon.Reception :
						query.Append("d.qt_liv, d.pv, d.pa ");
						break;
					case TypeBon.Transfert :
						query.Append("d.qt_t, d.pvc, d.pac ");
						break;
				}
				
				// Intercalaire orders by document, then line, then size order.
				if (OptionsBon.Intercalaire)
				{
					query.Append(" ORDER BY ");
					query.Append("e.code_ent, l.code_ligne, lt.ordre");
				}
				else
				{
					query.Append(", " + GetOrderBy(OptionsBon));
					query.Append(" ORDER BY ");
					query.Append(GetOrderBy(OptionsBon));
				}

				// Gestion écriture ou non dans la table GEGO
				SQLDirectReader QueryDataGetGego = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
				QueryDataGetGego.RawTraitement +=
					delegate(SQLDirectReader Reader)
					{
						int OldGegoValue;

						TClassWrite.GetGeqo(Reader, Reader.SQLConnection);
						OldGegoValue = TClassWrite.Geqo_threshold;
						// Same save, set and restore as in the article branch, with 18 instead of
						// 16.
						TClassWrite.SetGeqo(Reader, Reader.SQLConnection, 18);
						SQLDirectReader QueryData = new SQLDirectReader(Reader.SQLConnection, query.ToString());
						// Lancement du traitement
						QueryData.DatasTraitment +=
							delegate(SQLDirectReader Reader2, SQLReaderResult SqlDataResult)
							{
								while (SqlDataResult.DataReader.Read())
								{
									Reader.CancelCheck();
									InfoEtiquetteEltron Line = _ReadInfoModele(SqlDataResult);
									// Recuperation de la quantité
									Line.Qte = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.FieldCount - 1);
									if (Line.Qte > 0)
										res.Add(Line);
								}
							};

						QueryData.Execute(Reader);
						TClassWrite.SetGeqo(Reader, Reader.SQLConnection, OldGegoValue);
					};
				QueryDataGetGego.Execute(Traitment);
			}

			return res;
		}
		#endregion
		#endregion

		#region Methodes privés
		
		/// <summary>
		/// Function to print the modele information
		/// </summary>
		/// <param name="InfoModele"></param>
		/// <returns>The delay to use</returns>
		private int _PrintInfoModele(InfoEtiquetteEltron InfoModele)
		{
			// The type text arrives lowercased from _ReadInfoModele. An unknown type writes
			// nothing but still returns a delay, and a per-type delay of 0 falls back to
			// EltronDelay: type 5 with EltronDelay5 = 0 waits EltronDelay.
			int Delay = 0;
			switch (InfoModele.etiquette)
			{
				case "type 6":	_Type6(InfoModele);
								Delay = ParamIDirect.OptionIDirect.EltronDelay;
								break;
				case "type 5":	_Type5(InfoModele);
								Delay = ParamIDirect.OptionIDirect.EltronDelay5;
								break;
				case "type 7":	_Type7(InfoModele);
								Delay = ParamIDirect.OptionIDirect.EltronDelay7;
								break;
				case "type 1":	_Type1(InfoModele);
								Delay = ParamIDirect.OptionIDirect.EltronDelay1;
								break;
			}
			if (Delay == 0)
            {
                Delay = ParamIDirect.OptionIDirect.EltronDelay;
			}
			return Delay;
		}

		private static InfoEtiquetteEltron _ReadInfoModele(SQLReaderResult SqlDataResult)
		{
			// Ordre du select dans LoadData
			InfoEtiquetteEltron Result = new InfoEtiquetteEltron();
			// Reads by position, so it depends on the column order shared by both queries in
			// LoadData. The barcode is padded on the left to 13 characters: 12345 becomes
			// 0000000012345.
			Result.Code_Modele = SqlDataResult.DataReader.GetString(0).Trim().ToUpper();
			Result.LibelleModele =  FormatString.Style(SqlDataResult.DataReader.GetString(1).Trim());
			Result.LibelleCritere = FormatString.Style(SqlDataResult.DataReader.GetString(2).Trim());
			Result.Niveau2 = FormatString.Style(SqlDataResult.DataReader.GetString(3).Trim());
			Result.Niveau3 = FormatString.Style(SqlDataResult.DataReader.GetString(4).Trim());
			Result.Taille = SqlDataResult.DataReader.GetString(5).Trim().ToUpper();
			Result.Pv = SqlDataResult.DataReader.GetDecimal(6);
			Result.Code_Barre = SqlDataResult.DataReader.GetString(7).Trim().PadLeft(13, '0');
			// Brand is cut to 6 characters and collection to 4 before going into Ligne_Info.
			string tmpString = SqlDataResult.DataReader.GetString(9).Trim();
			tmpString = tmpString.Substring(0, Math.Min(6, tmpString.Length));
			
			string tmpString1 = SqlDataResult.DataReader.GetString(10).Trim();
			tmpString1 = tmpString1.Substring(0, Math.Min(4, tmpString1.Length));
			
			// Ligne_Info joins sub-family code, brand, collection and the purchase price truncated
			// to whole units and passed through PrixAchatCode, then after four spaces the shop
			// code as three digits: shop 7 prints 007.
			Result.Ligne_Info = string.Format("{0} {1} {2} {3}    {4:000}",
			                                  SqlDataResult.DataReader.GetString(8).Trim(),
			                                  tmpString,
			                                  tmpString1,
			                                  RepCommon.ProcedureFormatage.PrixAchatCode(Parametre.CurrentUser.Params, Math.Truncate(SqlDataResult.DataReader.GetDecimal(11)).ToString()), SqlDataResult.DataReader.GetInt32(12));
				// Lowercased and trimmed so it matches the "type N" cases in _PrintInfoModele.
				Result.etiquette = SqlDataResult.DataReader.GetString(13).ToLower().Trim();
			return Result;
		}

		/// <summary>
		/// Writes its command only for the first label of a job, after that label's opening
		/// commands; later labels skip it until _Print resets _FError.
		/// </summary>
		private void _ForceEuro()
		{	
			if (_FError)
			{
				Write("oRE\n");
				_FError = false;
			}
		}

		/// <summary>
		/// A per-type offset of 0 means unset and falls back to the shared EltronX or EltronY: with
		/// EltronX1 = 0 and EltronX = 10 the model code starts at x = 390.
		/// </summary>
		private void _Type1(InfoEtiquetteEltron InfoModele)
		{	
			int XDecal = ParamIDirect.OptionIDirect.EltronX1;
			int YDecal = ParamIDirect.OptionIDirect.EltronY1;
			if (ParamIDirect.OptionIDirect.EltronX1 == 0)
                XDecal = ParamIDirect.OptionIDirect.EltronX;
			if (ParamIDirect.OptionIDirect.EltronY1 == 0)
                YDecal = ParamIDirect.OptionIDirect.EltronY;
			Write("N\nD15\n");
			_ForceEuro();
			Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", XDecal + 380, YDecal + 32, InfoModele.Code_Modele));
			// This text command is left open after its last comma: FormatPV must follow at once to
			// add the quoted price and the line end.
			Write(String.Format("A{0},{1},2,4,1,1,N,", XDecal + 100, YDecal + 32));
			FormatPV(InfoModele.Pv);
			// The P line closes the label, with Qte as its copy count.
			Write(String.Format("P{0}\n",InfoModele.Qte));
		}
		
		private void _Type5(InfoEtiquetteEltron InfoModele)
		{
			// Offsets
			int XDecal = ParamIDirect.OptionIDirect.EltronX5;
			int YDecal = ParamIDirect.OptionIDirect.EltronY5;
			if (ParamIDirect.OptionIDirect.EltronX5 == 0)
                XDecal = ParamIDirect.OptionIDirect.EltronX;
			if (ParamIDirect.OptionIDirect.EltronY5 == 0)
                YDecal = ParamIDirect.OptionIDirect.EltronY;
			Write("N\nD15\n");
			_ForceEuro();
			Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", XDecal + 280, YDecal + 100, InfoModele.Code_Modele));
			Write(String.Format("A{0},{1},2,1,2,2,N,", XDecal + 220, YDecal + 80));
			FormatPV(InfoModele.Pv);
			// The barcode field takes Code_Barre, already padded to 13 characters by
			// _ReadInfoModele.
			Write(String.Format("B{0},{1},2,E30,2,1,40,B,\"{2}\"\n", XDecal + 280, YDecal + 55, InfoModele.Code_Barre));
			Write(String.Format("P{0}\n",InfoModele.Qte));
		}

		private void _Type6(InfoEtiquetteEltron InfoModele)
		{
			// Type 6 uses only the shared offsets; there is no per-type setting here.
			int XDecal = ParamIDirect.OptionIDirect.EltronX;
			int YDecal = ParamIDirect.OptionIDirect.EltronY;
			Write("N\nD15\n");
			_ForceEuro();
			Write(String.Format("A{0},{1},2,1,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 260, InfoModele.Ligne_Info));
			Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 246, InfoModele.Code_Modele));
			Write(String.Format("A{0},{1},2,2,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 224, InfoModele.LibelleModele));
			Write(String.Format("A{0},{1},2,2,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 206, InfoModele.Niveau2));
			Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", XDecal + 190, YDecal + 206, InfoModele.Niveau3));
			Write(String.Format("A{0},{1},2,2,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 188, InfoModele.LibelleCritere));
			Write(String.Format("A{0},{1},2,3,2,2,N,", XDecal + 260, YDecal + 170));
			FormatPV(InfoModele.Pv);
			Write(String.Format("A{0},{1},2,2,2,2,N,\"{2}\"\n", XDecal + 340, YDecal + 170, InfoModele.Taille));
			Write(String.Format("B{0},{1},2,E30,2,1,80,B,\"{2}\"\n", XDecal + 270, YDecal + 106, InfoModele.Code_Barre));
			Write(String.Format("P{0}\n", InfoModele.Qte));
		}

		private void _Type7(InfoEtiquetteEltron InfoModele)
		{
			// Offsets
			int XDecal = ParamIDirect.OptionIDirect.EltronX7;
			int YDecal = ParamIDirect.OptionIDirect.EltronY7;
			if (ParamIDirect.OptionIDirect.EltronX7 == 0)
                XDecal = ParamIDirect.OptionIDirect.EltronX;
			if (ParamIDirect.OptionIDirect.EltronY7 == 0)
                YDecal = ParamIDirect.OptionIDirect.EltronY;
			Write("N\nD15\n");
			_ForceEuro();
			Write(String.Format("A{0},{1},2,1,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 170, InfoModele.Ligne_Info));
			Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n",XDecal + 340, YDecal + 154, InfoModele.Code_Modele));
			Write(String.Format("A{0},{1},2,2,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 134, InfoModele.Niveau2));
			Write(String.Format("A{0},{1},2,2,1,1,N,\"{2}\"\n", XDecal + 190, YDecal + 134, InfoModele.Niveau3));
			Write(String.Format("A{0},{1},2,2,1,1,N,\"{2}\"\n", XDecal + 340, YDecal + 116, InfoModele.LibelleModele));
			Write(String.Format("A{0},{1},2,3,2,2,N,\"{2}\"\n", XDecal + 340, YDecal + 100, InfoModele.Taille));
			Write(String.Format("A{0},{1},2,3,2,2,N,", XDecal + 200, YDecal + 100));
			FormatPV(InfoModele.Pv);
			Write(String.Format("B{0},{1},2,E30,2,1,46,B,\"{2}\"\n", XDecal + 260, YDecal + 61, InfoModele.Code_Barre));
			Write(String.Format("P{0}\n", InfoModele.Qte));
		}

		/// <summary>
		/// Formats PV with the "n" pattern of _NumberFormatInfo, passes it to FormatString.PadLeft
		/// with 8 minus the symbol's length, and writes it after an opening quote, followed by the
		/// symbol, the closing quote and a line end. With a comma-decimal culture and €, 12.5 gives
		/// 12,50 with width 7.
		/// </summary>
		private void FormatPV(decimal PV)
		{
			string buffer2 = _NumberFormatInfo.CurrencySymbol.Trim();
			string buffer = FormatString.PadLeft(String.Format("{0}", String.Format(_NumberFormatInfo, "{0:n}", PV).Trim(), buffer2), 8 - buffer2.Length);
			Write(String.Format("\"{0}", buffer));
			// The euro sign is sent as the single byte 0xD5 instead of as text; any other symbol
			// is written as text.
			if (buffer2 == "€")
				Write((byte)0xD5);
			else
				Write(buffer2);
			Write("\"\n");
		}
		#endregion
	}
}
