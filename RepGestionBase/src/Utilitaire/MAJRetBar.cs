/*
 * Turns one barcode-scanned return batch (entmvtbar and its mvtcode scans) into supplier movement
 * documents. SetParams has to run first: it sets the batch id, the force flag and the
 * brand-to-supplier overrides. Run reads the batch header and the scanned lines in one
 * SQLDirectReader pass, and the handler files each accepted scan by supplier and by critmod. After
 * that pass it writes one entmvt per supplier, with ligmvt, detmvt and purchase-plan rows. It then
 * marks the scans and headers as updated and saves the log. _EnteteCB is filled by the first query
 * and read by everything after it, and _LogWriter collects warnings from every step.
 */
#region NameSpace

using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using LoadResources;
using JaldaNex;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using TemplateObjet.API;

#endregion

namespace RepGestionBase.Utilitaire
{
	/// <summary>
	/// SetParams parses the argument string and Run does the whole update on _SqlConnection. Run
	/// returns the result of writing the log.
	/// </summary>
	public class MAJRetBar : MAJGeneric
	{
		#region Membres privés

		/// <summary>
		/// Batch id of the scanned header. SetParams normalises it through Int64, so "007" becomes
		/// "7". It is used in both queries and in the final entmvtbar update.
		/// </summary>
		string _NoEntRetBar = "";
		/// <summary>
		/// Number of document lines grouped into one Operation before it is executed. With 23 lines
		/// the detail writes run as 10, 10, then 3 together with the header updates.
		/// </summary>
		const int _LignesBlocInstructions = 10;
		LogWriter _LogWriter;
		/// <summary>
		/// Header values read by the first query, reused for every document, line and purchase-plan
		/// entry created for the batch.
		/// </summary>
		EnteteCB _EnteteCB = new EnteteCB();
		/// <summary>
		/// When true, scans are read whatever their maj state. Otherwise only scans still at Aucune
		/// or Partielle are taken.
		/// </summary>
		bool _ForceMaj;

		private struct EnteteCB
		{
			public string No_Collection;
			public string No_Magasin;
			public string No_Double_Monnaie;
			public string Libelle;
			public DateTime Date;
			public bool Multi;
			public decimal CoefPA;
			/// <summary>
			/// RB when the header flag is 0, ABE otherwise. ABE skips supplier resolution, so all
			/// its scans fall into the "%nil%" group.
			/// </summary>
			public TypeMvt TypeMvt;
		}

		/// <summary>
		/// Brand number to supplier number, taken from the third argument. These take precedence
		/// over the supplier the query derives for that brand.
		/// </summary>
		Dictionary<string, string> _ListNo_Fournisseurs = new Dictionary<string, string>();

		#endregion

		#region Methods privés

		/// <summary>
		/// Expects "batch on|other [brand,supplier,...]". Fewer than two words makes args[1] throw,
		/// and a non-numeric batch id makes Convert.ToInt64 throw.
		/// </summary>
		protected override void SetParams(string Args)
		{
			string[] args = Args.Trim().Split(' ');
			// Only "on", in any letter case, forces the update; any other second word leaves it
			// off.
			if (args[1].ToLower() == "on")
				_ForceMaj = true;
			else
				_ForceMaj = false;

			_NoEntRetBar = Convert.ToString(Convert.ToInt64(args[0]));

			if (args.Length > 2)
			{
				string[] noFourniss = args[2].Split(',');
				// Items are read in pairs. With "B1,F1,B2" the loop runs once and B2 is ignored.
				for (int i = 0; i < noFourniss.Length / 2; i++)
				{
					string no_marque = noFourniss[i * 2];
					string no_Fournisss = noFourniss[(i * 2) + 1];
					try
					{
						// A brand repeated in the list throws on Add and the exception is
						// swallowed, so the brand's first supplier is kept.
						_ListNo_Fournisseurs.Add(no_marque, no_Fournisss);
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Précise les droits sur lequels se baser
		/// </summary>
		public override CSTRights[] NeedRights()
		{
			return new CSTRights[] { CSTRights.SaisieParCodeBarre_MiseAJourRet };
		}

		/// <summary>
		/// Retourne le nom du traitement
		/// </summary>
		public override string GetTraitmentName()
		{
			return LoadPack.Translate("Mise à jour de fichier de retour fournisseur");
		}

		/// <summary>
		/// Execution du traitement
		/// </summary>
		protected override NoReturns Run()
		{
			// The log is stamped with the start time and filled by every step below. It is only
			// written to the database at the end of Run.
			_LogWriter = new LogWriter(LoadPack.Translate("Mise à jour du fichier retour fournisseur"), TypeLogApplicatif.InvRet);
			_LogWriter.DateTime = DateTime.Now;

			StringBuilder queryEntete = new StringBuilder();
			// Query 1 reads the batch header together with its store's second currency.
			queryEntete.Append("SELECT e.date AS e_date, e.no_magasin AS e_no_magasin, e.no_collection AS e_no_collection, e.libelle AS e_libelle, e.flag AS e_flag, m.no_double_monnaie AS m_no_double_monnaie ");
			queryEntete.Append("FROM entmvtbar AS e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) ");
			queryEntete.AppendFormat("WHERE e.no_entmvtbar = '{0}'", _NoEntRetBar);

			StringBuilder queryCodes = new StringBuilder();
			queryCodes.Append("SELECT DISTINCT m.no_mvtcode AS m_no_mvtcode, m.code AS m_code, m.qte_d AS m_qted, m.qte_m AS m_qtem, ");
			queryCodes.Append("c.code AS c_code, cc.no_critmod AS cc_no_critmod, cc.no_libtaille AS cc_no_libtaille, a.no_article AS a_no_article, ");
			queryCodes.Append("mag.no_magasin AS mag_no_magasin, mag.code_magasin AS mag_code_magasin, ");
			// COALESCE turns a missing tax rate into 0, so each tax factor is 1 rather than null
			// when no rate matches.
			queryCodes.Append("a.stock AS a_stock, a.pa AS a_pa, pt.pv AS pt_pv, COALESCE(tt1.taux,0)+1 AS taxe1, COALESCE(tt2.taux,0)+1 AS taxe2, ");
			queryCodes.Append("par1.parite AS par1_parite, par1.flag AS par1_flag, par2.parite AS par2_parite, par2.flag AS par2_flag,");
			// cpt counts the codes sharing this barcode under the same article condition. More
			// than one makes the scan rejected below as a duplicate.
			queryCodes.AppendFormat(" crit.pm AS crit_pm, mon.no_monnaies AS mon_no_monnaies, libt.libelle AS libt_libelle, c.type, mod.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, (SELECT COUNT(*) FROM code AS c1 WHERE c1.code = c.code AND ({0})) AS cpt, mod.no_marque as marq_no_marque,  lfm.nofournisseur ", ConditionCode.RetourWhereArticle("c1"));
			queryCodes.Append("FROM mvtcode AS m ");
			queryCodes.Append("LEFT JOIN entmvtbar AS entt ON (entt.no_entmvtbar = m.no_entmvtbar) ");
			queryCodes.AppendFormat("LEFT JOIN code AS c ON (c.code = m.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
			queryCodes.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
			queryCodes.Append("LEFT JOIN libtaille AS libt ON (cc.no_libtaille = libt.no_libtaille) ");
			// The article is looked up only in the batch's store, so a null a_no_article later
			// means this size does not exist there.
			queryCodes.Append("LEFT JOIN article AS a ON (a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND entt.no_magasin = a.no_magasin) ");
			// The selling price comes from the default pricing grid in the user settings.
			queryCodes.AppendFormat("LEFT JOIN prix_tarification AS pt ON (pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", _Environment.UserParams.Comportement.TarificationDefaut);
			queryCodes.Append("LEFT JOIN critmod AS crit ON (cc.no_critmod = crit.no_critmod) ");
			queryCodes.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = crit.no_niveau1) ");
			queryCodes.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = crit.no_niveau2) ");
			queryCodes.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = crit.no_niveau3) ");
			queryCodes.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = crit.no_niveau4) ");
			queryCodes.Append("LEFT JOIN modele AS mod ON (crit.no_modele = mod.no_modele) ");
			queryCodes.Append("LEFT JOIN (");
			queryCodes.Append("SELECT DISTINCT ma.no_marque, ");
			queryCodes.Append("(");
			// A brand with exactly one linked supplier uses that supplier. With none or several it
			// falls back to the brand's own no_fournisseur.
			queryCodes.Append("CASE WHEN count(fm.no_fournisseur) = 1 THEN MIN(fm.no_fournisseur) ELSE ma.no_fournisseur END");
			queryCodes.Append(") as nofournisseur ");
			queryCodes.Append("FROM marque As ma ");
			queryCodes.Append("LEFT JOIN lienfourmarque fm ON(fm.no_marque = ma.no_marque) ");
			queryCodes.Append("GROUP BY ma.no_marque, ma.no_fournisseur ");
			queryCodes.Append(") AS lfm ON(lfm.no_marque = mod.no_marque) ");
			queryCodes.Append("LEFT JOIN magasin AS mag ON (entt.no_magasin = mag.no_magasin) ");
			queryCodes.Append("LEFT JOIN monnaies AS mon ON (mag.no_monnaies = mon.no_monnaies) ");
			queryCodes.Append("LEFT JOIN taxe AS tax1 ON (mod.no_groupe_taxe = tax1.no_groupe_taxe AND mag.no_pays = tax1.no_pays AND tax1.ordre = 1) ");
			queryCodes.Append("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = tax1.no_taxe AND ");
			// The tax rate is the latest non-quarantined rate dated on or before the batch date.
			// The ordre 1 tax gives taxe1 and the ordre 10 tax gives taxe2.
			queryCodes.AppendFormat("tt1.date IN (SELECT MAX(ttx1.date) FROM tauxtaxe AS ttx1 WHERE ttx1.date <= entt.date AND ttx1.no_taxe = tax1.no_taxe AND ttx1.quarantaine = '{0}')) ", 0);
			queryCodes.Append("LEFT JOIN taxe AS tax2 ON (mod.no_groupe_taxe = tax2.no_groupe_taxe AND mag.no_pays = tax2.no_pays AND tax2.ordre = 10) ");
			queryCodes.Append("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = tax2.no_taxe AND ");
			queryCodes.AppendFormat("tt2.date IN (SELECT MAX(ttx2.date) FROM tauxtaxe AS ttx2 WHERE ttx2.date <= entt.date AND ttx2.no_taxe = tax2.no_taxe AND ttx2.quarantaine = '{0}')) ", 0);
			// The rate taken is the one whose period holds the batch date: start inclusive, end
			// exclusive.
			queryCodes.Append("LEFT JOIN parites AS par1 ON (mag.no_monnaies = par1.no_monnaies AND par1.date_debut <= entt.date AND par1.date_fin > entt.date) ");
			// Same period rule for the store's second currency; both parities feed the Parite
			// conversion below.
			queryCodes.Append("LEFT JOIN parites AS par2 ON (mag.no_double_monnaie = par2.no_monnaies AND par2.date_debut <= entt.date AND par2.date_fin > entt.date) ");
			// Quarantined scans are never taken.
			queryCodes.AppendFormat("WHERE m.no_entmvtbar = '{0}' AND m.quarantaine = '{1}' ", _NoEntRetBar, 0);
			if (!_ForceMaj)
				queryCodes.AppendFormat("AND ( m.maj = '{0}' OR m.maj = '{1}' ) ", (int)OpMaj.Aucune, (int)OpMaj.Partielle);
			// Ordering keeps the rows of one critmod and size next to each other.
			queryCodes.Append("ORDER BY cc.no_critmod, cc.no_libtaille");

			// Both queries run in one pass. The handler below is called for each result and tells
			// them apart by query UID.
			SQLDirectReader sqlDirect = new SQLDirectReader(_SqlConnection, new SQLQuery[] {
				new SQLQuery(1, queryEntete.ToString(), "Récupération de l'entête de saisie des codes barres"),
				new SQLQuery(2, queryCodes.ToString(), "Récupération des codes barres") });

			// Supplier number to pending document. It is filled only inside the handler and
			// consumed after Execute returns.
			Dictionary<string, _lRetour> listRetour = new Dictionary<string, _lRetour>();
			sqlDirect.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
			{
				string libelleBon = "";
				switch (SqlDataResult.Query.UID)
				{
					case 1:
						// If several header rows came back, the last one wins.
						while (SqlDataResult.DataReader.Read())
						{
							Reader.CancelCheck();
							libelleBon = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_libelle"));
							_EnteteCB.Date = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("e_date"));
							_EnteteCB.No_Magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_magasin"));
							// A null collection falls back to the default collection from the user
							// settings.
							if (SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_collection")) == null)
								_EnteteCB.No_Collection = _Environment.UserParams.Comportement.CollectionDefaut;
							else
								_EnteteCB.No_Collection = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_collection"));

							_EnteteCB.Libelle = libelleBon;
							_EnteteCB.CoefPA = 1;
							_EnteteCB.No_Double_Monnaie = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_double_monnaie"));
							if (SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("e_flag")) == 0)
								_EnteteCB.TypeMvt = TypeMvt.RB;
							else
								_EnteteCB.TypeMvt = TypeMvt.ABE;

							_LogWriter.Add(LoadPack.StringFormat("Mise à jour du fichier «{0}»...", libelleBon), Typeligne.Information);
						}
						break;

					case 2:
						// Running total per barcode across the batch. The stock check compares
						// stock with everything returned so far for that code, not with this scan
						// alone.
						Dictionary<string, int> quantites = new Dictionary<string, int>();
						// One document line per critmod, shared across suppliers. A critmod's line
						// therefore stays under the supplier of its first accepted scan.
						Dictionary<string, _lLigneRetour> listTaillesRetour = new Dictionary<string, _lLigneRetour>();
						while (SqlDataResult.DataReader.Read())
						{
							Reader.CancelCheck();
							string code = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_code"));
							// Each check below logs a warning and drops only the current scan; the
							// rest of the batch goes on.
							if (code == null)
							{
								_LogWriter.Add(LoadPack.StringFormat("Impossible de définir le code barres"), Typeligne.Warning);
								continue;
							}
							string no_critmod = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_critmod"));
							if (no_critmod == null)
							{
								_LogWriter.Add(LoadPack.StringFormat("Impossible de définir le critmod du code {0}", code.Trim()), Typeligne.Warning);
								continue;
							}
							Int32 cpt = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("cpt"));
							if (cpt > 1)
							{
								_LogWriter.Add(
									LoadPack.StringFormat(
										"Code {0} de type doublon du modèle {1} {2} {3} n'est pas supporté par le programme de mise à jour",
										SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(),
										SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(),
										FormatString.SansChaineVide(
											SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
											SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
											SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
											SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))
										), SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libt_libelle")).ToUpper()),
										Typeligne.Warning);

								continue;
							}
							//	Détermine le No fournisseur par rapport aux marques
							string no_fourn = "%nil%";
							
							if ((int)_EnteteCB.TypeMvt != (int)TypeMvt.ABE)
							{
								string no_marq = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("marq_no_marque"));
								if (no_marq == null)
								{
									_LogWriter.Add(
									   LoadPack.StringFormat(
									   "Impossible de définir la marque du code {0} du modèle {1} {2} {3}",
									   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(),
									   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(),
									   FormatString.SansChaineVide(
									   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
									   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
									   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
									   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))
									   ), SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libt_libelle")).ToUpper()),
									   Typeligne.Warning);
									continue;
								}
								

								// An override from SetParams wins over the supplier computed by
								// the query.
								if (_ListNo_Fournisseurs.ContainsKey(no_marq))
									no_fourn = _ListNo_Fournisseurs[no_marq];
								else
								{
									int col_no_fourn = SqlDataResult.DataReader.GetOrdinal("nofournisseur");
									if (SqlDataResult.DataReader.IsDBNull(col_no_fourn))
									{
										_LogWriter.Add(
										   LoadPack.StringFormat("Code {0} du modèle {1} {2} {3} impossible de déterminer un fournisseur",
										   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code")).Trim(),
										   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("code_modele")).ToUpper(),
										   FormatString.SansChaineVide(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv1")),
										   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv2")),
										   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv3")),
										   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("niv4"))
										   ),
										   SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libt_libelle")).ToUpper()),
										   Typeligne.Warning);

										continue;
									}
									else
										no_fourn = SqlDataResult.DataReader.GetString(col_no_fourn);
								}
							}
							bool AddArtManquant = false;
							string no_mvtcode = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_mvtcode"));
							int qte_d = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("m_qted"));
							int qte_m = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("m_qtem"));
							string no_code = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code"));
							string no_libtaille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_libtaille"));
							string libtaille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libt_libelle"));

							//Informations sur l'article
							string no_article = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article"));

							string no_magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mag_no_magasin"));
							string code_mag = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mag_code_magasin"));
							string no_monnaie = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mon_no_monnaies"));

							int stock = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_stock"));
							decimal PAHC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
							decimal PV = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pt_pv"));
							decimal taxe1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1"));
							decimal taxe2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2"));

							decimal parite1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("par1_parite"));
							int flag1 = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("par1_flag"));
							decimal parite2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("par2_parite"));
							int flag2 = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("par2_flag"));

							_lLigneRetour ligneRetour = null;
							// Reuses the line already built for this critmod. Otherwise it starts
							// a new one, which is registered only once one of its scans is
							// accepted.
							if (listTaillesRetour.ContainsKey(no_critmod))
								ligneRetour = listTaillesRetour[no_critmod];
							else
							{
								ligneRetour = new _lLigneRetour();
								ligneRetour.PM = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("crit_pm"));
								ligneRetour.No_Critmod = no_critmod;
							}
							// For a missing article, the article is created further down when
							// negative returns are allowed; otherwise only warnings are logged. In
							// both cases processing goes on to the checks below.
							if (no_article == null)
							{
								_LogWriter.Add(LoadPack.StringFormat("Aucun article existant dans le magasin [(MAG {0})] pour le code barres «{1}»", code_mag, code), Typeligne.Warning);
								if (!_Environment.UserParams.Comportement.AllowRetourNegatif)
									_LogWriter.Add(LoadPack.StringFormat("Cet article n'a pas été créé."), Typeligne.Warning);
								AddArtManquant = _Environment.UserParams.Comportement.AllowRetourNegatif;
							}

							// no_magasin and no_code come from outer joins. Null means the batch's
							// store or the barcode was not found, and the scan is dropped.
							if (no_magasin == null)
							{
								_LogWriter.Add(LoadPack.StringFormat("Aucun article existant dans le magasin [(MAG {0})] pour le code barres «{1}»", code_mag, code), Typeligne.Warning);
								continue;
							}
							if (no_code == null)
							{
								_LogWriter.Add(LoadPack.StringFormat("Le code barres «{0}» est inexistant dans la base", code), Typeligne.Warning);
								continue;
							}

							//	Ajout de la quantité du code à retourner dans la liste
							if (quantites.ContainsKey(code))
								quantites[code] = quantites[code] + qte_d;
							else
								quantites.Add(code, qte_d);

							// Qte_D is the scanned quantity and Qte_M the quantity already
							// applied, both as read from mvtcode.
							_lDetailRetour detailRetour = new _lDetailRetour(no_article, qte_d, qte_m);
							detailRetour.No_MvtCode = no_mvtcode;
							detailRetour.No_Taille = no_libtaille;

							Parite parit = new Parite();
							parit = new Parite(parite1, flag1, parite2, flag2);

							// The cost without charges is used as the purchase price. The
							// second-currency amounts are converted through the period parities
							// with the configured decimal size.
							detailRetour.PAHC = PAHC;
							detailRetour.PA = detailRetour.PAHC;
							detailRetour.PV = PV;
							_EnteteCB.Multi = Convert.ToBoolean(parit.CalculParite1);
							detailRetour.PaModif = detailRetour.PA;

							detailRetour.PAHC2 = parit.Monnaie1ToMonnaie2(detailRetour.PAHC, _Environment.UserParams.Comportement.TailleDecimal);
							detailRetour.PA2 = parit.Monnaie1ToMonnaie2(detailRetour.PA, _Environment.UserParams.Comportement.TailleDecimal);
							detailRetour.PV2 = parit.Monnaie1ToMonnaie2(detailRetour.PV, _Environment.UserParams.Comportement.TailleDecimal);

							detailRetour.Taxe1 = taxe1;
							detailRetour.Taxe2 = taxe2;
							bool SkipArt = false;
							// The article is created at once on a pooled connection rather than on
							// _SqlConnection, whose reader is still being read. Delock in finally
							// returns the connection even if the operation throws.
							if (AddArtManquant)
							{
								_LogWriter.Add(LoadPack.Translate("Création, si possible, de l'article manquant ..."), Typeligne.Information);
								Instruction iAdd = InstCreateArticle(ligneRetour.PM, no_critmod, no_magasin, no_monnaie, detailRetour, libtaille, code_mag);
								Operation opAdd = new Operation();
								if (iAdd != null)
								{
									opAdd.Instructions.Add(iAdd);
									System.Data.IDbConnection connExec = _Environment.Daemon.SqlPool.GetConnection(_MAJTraitment);

									try
									{

										NoReturns retAdd = opAdd.TraitementOperation(_MAJTraitment, _Environment, connExec);
										// The new article number replaces the null one, so the
										// detmvt row can reference it.
										detailRetour.No_Art = retAdd.ReturnNo_Interne("article");

									}
									finally
									{
										_Environment.Daemon.SqlPool.Delock(connExec);
									}
								}
								else
									SkipArt = true;
							}
							else if (stock < quantites[code] && !_Environment.UserParams.Comportement.AllowRetourNegatif)
							{
								_LogWriter.Add(LoadPack.StringFormat("La quantité à retourner pour l'article de code barres «{0}» est supérieure à celle disponible en stock.\nCet article n'a pas été mis à jour.", code), Typeligne.Warning);
								SkipArt = true;
							}
							if (!SkipArt)
								ligneRetour.Add(detailRetour);

							// The supplier entry is created even when this scan is skipped. The
							// loop after Execute ignores suppliers whose lines hold no sizes.
							if (!listRetour.ContainsKey(no_fourn))
							{
								listRetour.Add(no_fourn, new _lRetour());
							}
							// Registers the line the first time one of its scans is accepted.
							if (!SkipArt && !listTaillesRetour.ContainsKey(no_critmod))
							{
								listTaillesRetour.Add(no_critmod, ligneRetour);
								listRetour[no_fourn].Lignes.Add(ligneRetour);
							}
						}
						break;
				}
			});

			// Execute returns after both handlers have run, so listRetour is complete below.
			sqlDirect.Execute();

			foreach (KeyValuePair<string, _lRetour> retour in listRetour)
			{
				// A supplier becomes a document only if one of its lines holds at least one
				// accepted scan.
				bool EntrerBon = false;
				foreach (_lLigneRetour ligne in retour.Value.Lignes)
				{
					if (ligne.Tailles.Values.Count > 0)
					{
						EntrerBon = true;
						break;
					}
				}
				if (EntrerBon)
				{
#region Creation d'un Boin

					// Header of the return document. It stays at Aucune until the final update,
					// its coefficient is 1, and AutoCode generates code_ent per collection.
					InstructionInsert insertBon = new InstructionInsert("entmvt", new Field[] {
						new Field("no_collection", _EnteteCB.No_Collection),
						new Field("no_magasin", _EnteteCB.No_Magasin),
						new Field("no_fournisseur", retour.Key),
						new Field("libelle", _EnteteCB.Libelle),
						new Field("date_ent", _EnteteCB.Date),
						new Field("maj", Convert.ToInt32(OpMaj.Aucune)),
						new Field("coef_pa", 1),
						new Field("flag_type", (int)_EnteteCB.TypeMvt)
					},
						new AutoCode("code_ent", "no_collection"),
						new AutoMulti("entmulti")
						);
					Operation opBon = new Operation();
					opBon.Instructions.Add(insertBon);
					// The header runs alone so its internal number is known before the lines are
					// built.
					NoReturns insertBonReturn = opBon.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);

					string NoBon = insertBonReturn.ReturnNo_Interne("entmvt");

					// The generated code is read back because the insert returns only the internal
					// number. getNoBon_DatasTraitment stores it in ContextReturnData, and PCode
					// formats it for the log.
					string sqlGetNoBon = String.Format("SELECT code_ent FROM entmvt WHERE no_entmvt = '{0}'", NoBon);
					SQLDirectReader readerNoBon = new SQLDirectReader(_SqlConnection, sqlGetNoBon);
					readerNoBon.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getNoBon_DatasTraitment);
					readerNoBon.Execute(_MAJTraitment);

					string codeBon = RepCommon.ProcedureFormatage.PCode(_Environment.UserParams,
							Convert.ToString(readerNoBon.ContextReturnData)
							);

					_LogWriter.Add(LoadPack.StringFormat("Bon n° {0} créé.", codeBon), Typeligne.Information);
#endregion

#region Detail du Bon

					// New operation that collects the mvtcode updates and document lines for this
					// supplier.
					opBon = new Operation();

					int nbrLignes = 0;

					foreach (_lLigneRetour ligne in retour.Value.Lignes)
					{
						InstructionInsert insertDetail =
							  new InstructionInsert("ligmvt", new Field[] {
					new Field("no_entmvt", NoBon),
					new Field("no_critmod", ligne.No_Critmod),},
						new AutoCode("code_ligne", "no_entmvt"),
						new AutoMulti("ligmulti")
						 );


						// Merges scans of the same size into one detail. The first scan is cloned,
						// so summing into the clone leaves that scan's own Qte_D untouched for its
						// mvtcode update. Two scans of size 38 with 2 and 3 give one detail of 5,
						// while the scans are updated with 2 and 3.
						Dictionary<string, _lDetailRetour> _tailles = new Dictionary<string, _lDetailRetour>();
						foreach (_lDetailRetour d in ligne.Tailles.Values)
						{
							if (!_tailles.ContainsKey(d.No_Taille))
							{
								_lDetailRetour _d = (_lDetailRetour)AutoObject.StaticClone(d);
								_d.No_MvtCode = "";
								_tailles.Add(d.No_Taille, _d);
							}
							else
								_tailles[d.No_Taille].Qte_D += d.Qte_D;

							// Each scan is set to Totale and its qte_m set to the quantity just
							// applied.
							InstructionUpdate instUpdateCode =
								new InstructionUpdate("mvtcode", new Field[]{
					new Field("maj",(int)OpMaj.Totale),
					new Field("qte_m",d.Qte_D)
									   }, d.No_MvtCode);
							opBon.Instructions.Add(instUpdateCode);
						}

						List<InstPlantAchat.NiveauTaille> listNiv = new List<InstPlantAchat.NiveauTaille>();
						foreach (_lDetailRetour dr in _tailles.Values)
						{
							InstPlantAchat.NiveauTaille niv = new InstPlantAchat.NiveauTaille();
							niv.No_LibTaille = dr.No_Taille;
							niv.Qte = dr.Qte_D;
							// PA holds the size's total value: 5 units at 12.50 give 62.50.
							niv.PA = dr.Qte_D * dr.PA;

							// Sizes with both zero quantity and zero value are left out. When none
							// remain, no plan is generated.
							if (niv.Qte != 0 || niv.PA != 0)
								listNiv.Add(niv);
						}
						if (listNiv.Count != 0)
						{
							GenPlan creerPlanAchat = new GenPlan(new Field[]{
							   new Field("no_magasin",_EnteteCB.No_Magasin),
							   new Field("no_critmod",ligne.No_Critmod),
							   new Field("no_collection",_EnteteCB.No_Collection),
							   new Field("date",_EnteteCB.Date)
						   }, listNiv, InstPlantAchat.TypeMouvement.Mvt);
							// The plan instruction is nested in the line insert and linked to it
							// by id.
							insertDetail.Liens.Add(creerPlanAchat.IdInsttruction);
							insertDetail.Instructions.Add(creerPlanAchat);
						}

						foreach (_lDetailRetour detail in _tailles.Values)
						{
							InstructionInsert instructionInsert = new InstructionInsert("detmvt", new Field[]{
					new Field("no_article",detail.No_Art),
					new Field("qt_liv",-System.Math.Abs(detail.Qte_D)),
					new Field("pa_hc",detail.PAHC),
					new Field("pa",detail.PA),
					new Field("pv",detail.PV),
					new Field("pa_hc2",detail.PAHC2),
					new Field("pa2",detail.PA2),
					new Field("pv2",detail.PV2),
					new Field("taxe1",detail.Taxe1),
					new Field("taxe2",detail.Taxe2)
					});
							insertDetail.Instructions.Add(instructionInsert);


						}
						nbrLignes++;
						opBon.Instructions.Add(insertDetail);
						// Executes every ten lines and then starts a new operation and a new
						// count.
						if (nbrLignes >= _LignesBlocInstructions)
						{
							opBon.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
							opBon = new Operation();
							nbrLignes = 0;
						}
					}

					// Marks the new document and the scanned batch as fully updated; these run
					// with the last partial block. With several suppliers, the batch header is
					// marked once per document.
					InstUpdateNoInterne instHdrMvtBon = new InstUpdateNoInterne("entmvt",
							new Field[] { new Field("maj", (int)OpMaj.Totale), },
							NoBon
						);

					InstUpdateNoInterne instHdrMvtBarBon = new InstUpdateNoInterne("entmvtbar",
							new Field[] { new Field("maj", (int)OpMaj.Totale), },
							_NoEntRetBar
						);

					opBon.Instructions.Add(instHdrMvtBon);
					opBon.Instructions.Add(instHdrMvtBarBon);
					if (opBon.Instructions.Count > 0)
						opBon.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
				}
#endregion
			}

			_LogWriter.Add(LoadPack.Translate("Mise à jour terminée."), Typeligne.Information);

			// The collected log is written in one last operation. Its return entry carries the
			// log's error level in Tag.
			Operation op = new Operation();
			op.Instructions.Add(_LogWriter.InstructionsWrite());
			NoReturns ret = op.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
			NoReturn noreturn = ret.ReturnNoReturn("logapplicatif");
			noreturn.Tag = _LogWriter.NiveauErreur;

			return ret;
		}

		/// <summary>
		/// Stores the first column of the last row read. With no row, ContextReturnData keeps
		/// whatever it held before.
		/// </summary>
		void getNoBon_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
			}
		}


		/// <summary>
		/// Pending document for one supplier; Run fills its Lignes directly.
		/// </summary>
		class _lRetour
		{
			public List<_lLigneRetour> Lignes = new List<_lLigneRetour>();

			/// <summary>
			/// Wraps one detail in a new line of its own.
			/// </summary>
			public void Add(_lDetailRetour Detail)
			{
				_lLigneRetour ligne = new _lLigneRetour();
				ligne.Add(Detail);
				Lignes.Add(ligne);
			}
		}
		/// <summary>
		/// One document line per critmod. Its sizes are keyed by movement id, so each scan keeps
		/// its own entry and is merged per size later.
		/// </summary>
		class _lLigneRetour
		{
			/// <summary>
			/// Read from crit_pm and passed to the price guess when an article has to be created.
			/// </summary>
			public bool PM;
			public string No_Critmod;

			public Dictionary<string, _lDetailRetour> Tailles = new Dictionary<string, _lDetailRetour>();
			public void Add(_lDetailRetour DetailToAdd)
			{
				// Each scan is kept under its own movement id, and a null dictionary key
				// throws here.
				if (Tailles.ContainsKey(DetailToAdd.No_MvtCode))
				{
					this.Tailles[DetailToAdd.No_MvtCode].Add(DetailToAdd);
					return;
				}

				this.Tailles.Add(DetailToAdd.No_MvtCode, DetailToAdd);
			}
		}

		/// <summary>
		/// One scan, or one merged size, with its quantities, prices in both currencies and tax
		/// factors.
		/// </summary>
		class _lDetailRetour
		{
			internal _lDetailRetour()
			{
			}

			public string No_Art;
			public string No_Taille;
			public string No_MvtCode;

			public int Qte_D;
			public int Qte_M;

			public decimal PAHC;
			public decimal PA;
			public decimal PaModif;
			public decimal PV;

			public decimal PAHC2;
			public decimal PA2;
			public decimal PV2;

			public decimal Taxe1;
			public decimal Taxe2;

			public _lDetailRetour(string No_Art, int Qte_D, int Qte_M)
			{
				this.No_Art = No_Art;
				this.Qte_D = Qte_D;
				this.Qte_M = Qte_M;
			}

			/// <summary>
			/// Combines two details for the same article by summing both quantities; details for
			/// different articles throw. Two null article numbers count as equal.
			/// </summary>
			public void Add(_lDetailRetour OtherDetail)
			{
				if (this.No_Art != OtherDetail.No_Art)
					throw new ArgumentException("void Add(_lDetailRetour OtherDetail)");

				this.Qte_D += OtherDetail.Qte_D;
				this.Qte_M += OtherDetail.Qte_M;
			}
		}

		/// <summary>
		/// Crée l'instruction de création d'un article manquant
		/// </summary>
		/// <returns>Une instruction ou null si aucun prix n'a pu être déterminé</returns>
		InstructionInsert InstCreateArticle(bool pm, string no_critmod, string no_magasin, string no_monnaie, _lDetailRetour detail, string libtaille, string code_mag)
		{
			// Returns null unless GuessPrice finds prices for this critmod, size and store; the
			// caller then drops the scan.
			InstArticle article = null;
			GuessPrice searchPrice = new GuessPrice();
			if (searchPrice.FindPrice(_MAJTraitment, _Environment.Daemon.SqlPool, pm, no_critmod, no_magasin, detail.No_Taille, no_monnaie, _Environment.UserParams.Comportement.MonnaieDefaut, _Environment.UserParams.Comportement.TarificationDefaut, _Environment.UserParams.Comportement.TailleDecimal))
			{
				// The first price, current price and weighted average price all start at the
				// guessed purchase price.
				article = new InstArticle(
					 new Field("no_critmod", no_critmod),
					 new Field("no_magasin", no_magasin),
					new Field("no_libtaille", detail.No_Taille),
					new Field("premier_pa", searchPrice.PA),
					new Field("pa_hc", searchPrice.PA_HC),
					new Field("pa", searchPrice.PA),
					new Field("pamp", searchPrice.PA)
					);
				// Selling-price row for the default pricing grid, nested so it runs with the
				// article insert.
				InstructionInsert instAddTarif = new InstructionInsert("prix_tarification",
				new Field("no_tarification", _Environment.UserParams.Comportement.TarificationDefaut),
				new Field("pv", searchPrice.PV)
				);
				article.Instructions.Add(instAddTarif);

				_LogWriter.Add(string.Format("Le prix d'achat de l'article de taille {0} dans le magasin «[(MAG {1})]» a été affecté depuis un article similaire. Il se peut que le prix ne soit pas le bon.", libtaille.ToUpper(), code_mag), Typeligne.Warning);
			}
			else
				_LogWriter.Add(string.Format("Aucun prix n'a pu être trouvé pour l'article de taille {0} dans le magasin «[(MAG {1})]»", libtaille.ToUpper(), code_mag), Typeligne.Erreur);

			return article;
		}
		#endregion
	}
}
