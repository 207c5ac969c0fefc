/*
 * Applies a barcode price-change batch, made of an entprixbar header and its prixcode rows, to the
 * database. SetParams supplies the batch number and a force flag. Run reads the header into
 * _EnteteCB, then reads the price codes. The reader callback groups the price codes by store into
 * _EntetesCB and by model into lines. Each store group is then written in one of two ways: as sale
 * prices tied to the header's sale when no_entsol is set, or otherwise as a new price-change
 * movement with lines, details and tariff, article and model price updates. Writes go out in
 * blocks, the header is marked fully updated, and the log is saved last with its record tagged by
 * error level.
 */
using JaldaNex;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.Interfaces;
using Filters;
using PlugIns;

namespace RepGestionBase.Utilitaire
{
	/// <summary>
	/// Implémente une mise à jour spécifique
	/// </summary>
	public class MAJChgPrixBar : MAJGeneric
	{
		/// <summary>
		/// Flush threshold: a pending block is executed once it holds at least this many
		/// instructions. The check runs only after a whole line's sizes are queued, so a block can
		/// exceed it; in the sale branch, 4 sizes give 8 instructions, then a 3-size line raises it
		/// to 14 before the flush.
		/// </summary>
		const int _LignesBlocInstructions = 10;

		/// <summary>
		/// Batch number, normalised by SetParams through Int64; it is quoted into the queries and
		/// used for the final entprixbar updates.
		/// </summary>
		private string _NoEntPrixBar = "";

		/// <summary>
		/// Header read from the entprixbar row. Being a struct, it is copied into each per-store
		/// entry of _EntetesCB, so changes to a copy leave this one unchanged.
		/// </summary>
		private EnteteCB _EnteteCB = new EnteteCB();
		/// <summary>
		/// Per-store headers keyed by mag.no_magasin, built while reading price codes; each has its
		/// own Lignes dictionary keyed by model number.
		/// </summary>
		private Dictionary<string, EnteteCB> _EntetesCB = new Dictionary<string, EnteteCB>();
        private LogWriter _LogWriter;
        /// <summary>
        /// When false, the price-code query keeps only rows whose maj is Aucune or Partielle; "on"
        /// in the parameters lifts that filter.
        /// </summary>
        private bool _ForceMaj;
		/// <summary>
		/// Batch header data plus the model lines of one store; whether No_Entsol is filled decides
		/// which write path Run takes for the store.
		/// </summary>
		private struct EnteteCB
		{
			public DateTime Date;
			public string No_Collection;
			public string No_Entsol;
			public string No_Magasin;
            public string No_Tarification;
			public string Libelle;
			public Dictionary<string, _lLigneReception> Lignes;
		}

		/// <summary>
		/// One model (no_critmod) within a store: its sizes in insertion order, plus an index by
		/// article so a repeated article updates the existing entry instead of adding a second one.
		/// </summary>
		private class _lLigneReception
		{
			/// <summary>
			/// Copied from critmod.pm; when true, Run leaves the model-level prices untouched.
			/// </summary>
			public bool PM = false;
			public string No_Critmod;
			public List<_lDetailReception> Tailles = new List<_lDetailReception>();
			private Dictionary<string, _lDetailReception> _DicTaille = new Dictionary<string, _lDetailReception>();
			/// <summary>
			/// A second detail for an article already present only overwrites PV, so the last row
			/// read wins. Rows for one article with PV 10 then 12 leave one entry at 12, which
			/// keeps the first row's stock, purchase prices and prixcode number.
			/// </summary>
			public void Add(_lDetailReception DetailToAdd)
			{
				if (false == this._DicTaille.ContainsKey(DetailToAdd.No_Art))
				{
					_DicTaille.Add(DetailToAdd.No_Art, DetailToAdd);
					this.Tailles.Add(DetailToAdd);
                }
				else
				{
					// la taille existe déjà
					_DicTaille[DetailToAdd.No_Art].PV = DetailToAdd.PV;
				}
			}
		}

		/// <summary>
		/// One size (article) of a model: its prixcode number, stock, purchase and sale prices in
		/// both currencies, and the two tax multipliers.
		/// </summary>
		private class _lDetailReception
		{
			public string No_Art = null;
			public string No_Taille = null;
            public string No_PrixCode = null;
            public int QteStock = 0;
			public decimal PA = 0;
			public decimal PA_HC = 0;
            public decimal PA2 = 0;
            public decimal PA_HC2 = 0;
			public decimal PV = 0;
            public decimal PV2 = 0;
            /// <summary>
            /// Tax factors come from the query as 1 + rate, so a rate r gives 1 + r and a missing
            /// rate gives 1.
            /// </summary>
            public decimal Taxe1 = 0;
            public decimal Taxe2 = 0;

			public _lDetailReception(string No_Art, decimal PV)
			{
				this.No_Art = No_Art;
                this.PV = PV;
			}
			/// <summary>
			/// Merges only a detail for the same article, taking its PV; a different No_Art throws
			/// ArgumentException.
			/// </summary>
			public void Add(_lDetailReception OtherDetail)
			{
				if (this.No_Art != OtherDetail.No_Art)
				{
					throw(new System.ArgumentException("void Add(_lDetailReception OtherDetail)"));
				}
				this.PV = OtherDetail.PV;
			}
		}

		/// <summary>
		/// Args is split at its first space. The first part, run through Int64, becomes the batch
		/// number, so "0042" becomes "42" and non-numeric text throws. The second part, compared in
		/// lower case with "on", sets _ForceMaj. Args must contain that space, since param[1] is
		/// read unconditionally.
		/// </summary>
		protected override void SetParams(string Args)
		{
			string[] param = Args.Split(new char[] { ' ' }, 2);
			if (param[1].ToLower() == "on")
			{
				this._ForceMaj = true;
			}
			else
			{
				this._ForceMaj = false;
			}
			this._NoEntPrixBar = Convert.ToString(Convert.ToInt64(param[0]));
		}
		/// <summary>
		/// Only the right to run the barcode price-change update is required.
		/// </summary>
		public override CSTRights[] NeedRights()
		{
			return new CSTRights[]{CSTRights.SaisieParCodeBarre_MiseAJourChgPrix};
		}
        public override string GetTraitmentName()
		{
			return LoadResources.LoadPack.Translate("Mise à jour de fichier de changement de prix");
		}
		/// <summary>
		/// Order matters here. The header must be read before the price codes, because
		/// readerCodes_DatasTraitment copies _EnteteCB into each store entry. All grouping and
		/// article creation finish before any price is written, and the log is written even when
		/// there was nothing to apply.
		/// </summary>
		protected override NoReturns Run()
		{
            this._LogWriter = new LogWriter(LoadResources.LoadPack.Translate("Mise à jour du fichier de changement de prix"), TypeLogApplicatif.InvTra);;
			this._LogWriter.DateTime = System.DateTime.Now;

            // Reads the batch header; readerEnt_DatasTraitment fills _EnteteCB from it.
            StringBuilder sqlRequest = new StringBuilder();
            sqlRequest.Append("SELECT e.date AS e_date, e.no_magasin AS e_no_magasin, e.no_collection AS e_no_collection, e.libelle AS e_libelle, ");
            sqlRequest.Append("e.flag AS e_flag, e.no_entsol AS e_no_entsol, e.no_tarification AS e_no_tarification ");
            sqlRequest.Append("FROM entprixbar AS e ");
            sqlRequest.Append("LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) ");
            sqlRequest.AppendFormat("WHERE e.no_entprixbar = '{0}'", this._NoEntPrixBar);

			SQLDirectReader readerEnt = new SQLDirectReader(this._SqlConnection, sqlRequest.ToString());
			readerEnt.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerEnt_DatasTraitment);
			readerEnt.Execute();

            // Price-code query: each prixcode of the batch is joined through its barcode to model
            // and size, to the matching article, its default-tariff price, model flags, tax rates
            // and the exchange rates of the article's store. Rows come ordered by model then size,
            // which fixes the order of sizes within each line.
            sqlRequest = new StringBuilder();
            sqlRequest.Append("SELECT p.no_prixcode AS p_no_prixcode, p.code AS p_code, p.pv AS p_pv, p.maj AS p_maj, c.code AS c_code, cc.no_critmod AS cc_no_critmod, ");
            sqlRequest.Append("cc.no_libtaille AS cc_no_libtaille, mag.no_magasin AS mag_no_magasin, mag.code_magasin AS mag_code_magasin, ");
            sqlRequest.Append("a.no_article AS a_no_article, a.stock AS a_stock, a.pa AS a_pa, a.pa_hc AS a_pa_hc, pt.pv AS pt_pv, lfm.no_fournisseur AS lfm_no_fournisseur, crit.pm AS crit_pm, ");
            sqlRequest.Append("COALESCE(tt1.taux,0)+1 AS taxe1, COALESCE(tt2.taux,0)+1 AS taxe2, par1.parite AS par1_parite, par1.flag AS par1_flag, par2.parite AS par2_parite, par2.flag AS par2_flag ");
            sqlRequest.Append("FROM prixcode AS p ");
            sqlRequest.Append("LEFT JOIN entprixbar AS entt ON (entt.no_entprixbar = p.no_entprixbar) ");
            sqlRequest.AppendFormat("LEFT JOIN code AS c ON (c.code = p.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
            sqlRequest.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
			// A header with no store matches articles of every store, so one barcode can yield a
			// row per store and land in several store groups.
			sqlRequest.Append("LEFT JOIN article AS a ON (a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND (entt.no_magasin = a.no_magasin or entt.no_magasin is null)) ");
            sqlRequest.AppendFormat("LEFT JOIN prix_tarification AS pt ON (pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", this._Environment.UserParams.Comportement.TarificationDefaut);
            sqlRequest.Append("LEFT JOIN critmod AS crit ON (cc.no_critmod = crit.no_critmod) ");
            sqlRequest.Append("LEFT JOIN modele AS mod ON (crit.no_modele = mod.no_modele) ");
            sqlRequest.Append("LEFT JOIN magasin AS mag ON (a.no_magasin = mag.no_magasin) ");
            sqlRequest.Append("LEFT JOIN marque AS marq ON (marq.no_marque = mod.no_marque) ");
            sqlRequest.Append("LEFT JOIN lienfourmarque AS lfm ON (lfm.no_marque = marq.no_marque) ");
            // Taxes of order 1 and order 10 for the model's tax group in the store's country. Each
            // rate is the latest non-quarantined one dated on or before the batch date.
            sqlRequest.Append("LEFT JOIN taxe AS tax1 ON (mod.no_groupe_taxe = tax1.no_groupe_taxe AND mag.no_pays = tax1.no_pays AND tax1.ordre = 1) ");
            sqlRequest.Append("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = tax1.no_taxe AND ");
            sqlRequest.AppendFormat("tt1.date IN (SELECT MAX(ttx1.date) FROM tauxtaxe AS ttx1 WHERE ttx1.date <= entt.date AND ttx1.no_taxe = tax1.no_taxe AND ttx1.quarantaine = '{0}')) ", (int)TypeQuarantaine.Disable);
            sqlRequest.Append("LEFT JOIN taxe AS tax2 ON (mod.no_groupe_taxe = tax2.no_groupe_taxe AND mag.no_pays = tax2.no_pays AND tax2.ordre = 10) ");
            sqlRequest.Append("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = tax2.no_taxe AND ");
            sqlRequest.AppendFormat("tt2.date IN (SELECT MAX(ttx2.date) FROM tauxtaxe AS ttx2 WHERE ttx2.date <= entt.date AND ttx2.no_taxe = tax2.no_taxe AND ttx2.quarantaine = '{0}')) ", (int)TypeQuarantaine.Disable);
            // The exchange rate taken is the one whose period holds the batch date: start
            // inclusive, end exclusive.
            sqlRequest.Append("LEFT JOIN parites AS par1 ON (mag.no_monnaies = par1.no_monnaies AND par1.date_debut <= entt.date AND par1.date_fin > entt.date) ");
            sqlRequest.Append("LEFT JOIN parites AS par2 ON (mag.no_double_monnaie = par2.no_monnaies AND par2.date_debut <= entt.date AND par2.date_fin > entt.date) ");
            sqlRequest.AppendFormat("WHERE p.no_entprixbar = '{0}' AND p.quarantaine = '{1}' ", this._NoEntPrixBar, (int)TypeQuarantaine.Disable);
            // Without force, rows already marked Totale are left out, so rerunning a finished
            // batch loads nothing and writes only the log.
            if (false == _ForceMaj)
            {
                sqlRequest.AppendFormat("AND (p.maj = '{0}' OR p.maj = '{1}') ", (int)OpMaj.Aucune, (int)OpMaj.Partielle);
            }
            sqlRequest.Append("ORDER BY cc.no_critmod, cc.no_libtaille");

			SQLDirectReader readerCodes = new SQLDirectReader(this._SqlConnection, sqlRequest.ToString());
			readerCodes.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerCodes_DatasTraitment);
			readerCodes.Execute();

			// Becomes true as soon as any store has a line with at least one size; when it stays
			// false, nothing is written except the log. The break leaves only the inner loop.
			bool testCo = false;
			foreach (EnteteCB entCB in this._EntetesCB.Values)
            {
				foreach(_lLigneReception ligne in entCB.Lignes.Values)
				{
					if (ligne.Tailles.Count > 0)
					{
						testCo = true;
						break;
					}
				}
			}

			if (testCo)
			{
				foreach (EnteteCB entCB in this._EntetesCB.Values)
				{
					// A header linked to a sale gets sale prices. Each size updates its prixcode
					// to the new PV and marks it Totale, and writes prix_solde for article, sale
					// and tariff.
					if (null != entCB.No_Entsol && "" != entCB.No_Entsol)
					{
						Instructions datasUpdate = new Instructions();

						foreach (_lLigneReception ligne in entCB.Lignes.Values)
						{
							if (ligne.Tailles.Count > 0)
							{
								Field[] fields;

								foreach (_lDetailReception detail in ligne.Tailles)
								{
									const string prixCodeTable = "prixcode";
									fields = new Field[]
									{
										new Field("maj",(int)OpMaj.Totale),
										new Field("pv",detail.PV),
									};
									InstructionUpdate instPrixCodeUpdate = new InstructionUpdate(prixCodeTable, fields, detail.No_PrixCode);

									datasUpdate.Add(instPrixCodeUpdate);

									const string prixSoldeTable = "prix_solde";
									string[] prixSoldeKeys = new string[] { "no_article", "no_entsol", "no_tarification" };

									fields = new Field[]
									{
										new Field("pvs",detail.PV),

										new Field("no_article",detail.No_Art),
										new Field("no_entsol",entCB.No_Entsol),
										new Field("no_tarification", entCB.No_Tarification),
									};
									// InstInsToUpdate receives the three key column names that
									// identify the prix_solde row, alongside the values to write.
									InstInsToUpdate instPrixSoldeUpdateOrInsert = new InstInsToUpdate(prixSoldeTable, prixSoldeKeys, fields);
									datasUpdate.Add(instPrixSoldeUpdateOrInsert);
								}

								// Flushes after a whole line once the threshold is reached, so one
								// line's sizes are never split between blocks.
								if (datasUpdate.Count >= _LignesBlocInstructions)
								{
									Operation operationUpdate = new Operation();
									operationUpdate.Instructions.Add(datasUpdate);
									operationUpdate.TraitementOperation(this._MAJTraitment, this._Environment, this._SqlConnection);
									datasUpdate = new Instructions();
								}
							}
						}

						// The batch header is marked Totale in the last block with any leftover
						// instructions, after all blocks of this store; with several stores, this
						// update is sent once per store.
						const string tableEntPrixBar = "entprixbar";
						Field[] entPrixBarFields = new Field[]
						{
							new Field("maj",(int)OpMaj.Totale),
						};
						InstUpdateNoInterne instUpdatePrixBar = new InstUpdateNoInterne(tableEntPrixBar, entPrixBarFields, this._NoEntPrixBar);
						datasUpdate.Add(instUpdatePrixBar);
                        if (datasUpdate.Count > 0)
                        {
                            Operation operationUpdate = new Operation();
                            operationUpdate.Instructions.Add(datasUpdate);
                            operationUpdate.TraitementOperation(this._MAJTraitment, this._Environment, this._SqlConnection);
                            datasUpdate.Clear();
                        }
					}
					else
					{
						// cas changement de prix
						// INSERT

						const string EntmvtTable = "entmvt";
						// Without a sale link, a price-change movement header of type CP is
						// created with maj Encours. It is sent alone right away because its
						// generated no_entmvt is needed by every line that follows.
						Field[] EntmvtFields = new Field[]
							{
								new Field("no_collection", entCB.No_Collection),
								new Field("no_magasin", entCB.No_Magasin),
								new Field("libelle", entCB.Libelle),
								new Field("date_ent", entCB.Date),
								new Field("flag_type", (int)(TypeMvt.CP)),
								new Field("maj", (int)OpMaj.Encours),
                                new Field("flag", OpPrix.Flag(entCB.No_Magasin, entCB.No_Entsol))
							};

						var instEntMvtInsert = new InstructionInsert(EntmvtTable, EntmvtFields, new AutoCalCul[]
							{
								// ajout du code barre
								new AutoCode("code_ent", "no_collection"),
								//ajout du multi universel : multi_code_set, multi_name
								new AutoMulti("entmulti")
							});

						Operation operationFondamentale = new Operation();
						operationFondamentale.Instructions.Add(instEntMvtInsert);

						NoReturns retour = operationFondamentale.TraitementOperation(this._MAJTraitment, this._Environment, this._SqlConnection);
						// Internal number of the inserted movement header, read from the
						// operation's returns; it links every ligmvt and keys the final maj
						// update.
						string No_EntmvtInsert = retour.ReturnNo_Interne("entmvt");

						// récupération du num de bon
                        string SqlGetBon = String.Format("SELECT code_ent FROM entmvt WHERE no_entmvt = '{0}'", No_EntmvtInsert);            
						// Reads back the generated code_ent; getNoBon_DatasTraitment leaves it in
						// ContextReturnData, and PCode formats it with the user parameters for the
						// log message.
						SQLDirectReader readerNoBon = new SQLDirectReader(this._SqlConnection, SqlGetBon);
                        readerNoBon.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getNoBon_DatasTraitment);
                        readerNoBon.Execute(this._MAJTraitment);
                        string No_Bon = ProcedureFormatage.PCode(this._Environment.UserParams, Convert.ToString(readerNoBon.ContextReturnData));
                        this._LogWriter.Add(LoadResources.LoadPack.StringFormat("Bon n° {0} créé.", No_Bon), Typeligne.Information);

						// A fresh operation collects the lines; it is flushed on the threshold
						// after each line and once more at the end with the two header updates.
						operationFondamentale = new Operation();

						foreach(_lLigneReception ligne in entCB.Lignes.Values)
						{
                            const string ligmvtTable = "ligmvt";
                            Field[] ligmvtFields;
                            ligmvtFields = new Field[]
                            {
                                new Field("no_entmvt", No_EntmvtInsert),
                                new Field("no_critmod", ligne.No_Critmod)
                            };

                            // Each line insert carries its dependent instructions (plan, details,
                            // tariff, article and model updates) in its own Instructions list, and
                            // gets code_ligne generated from no_entmvt.
                            var instLigmvtInsert = new InstructionInsert(ligmvtTable, ligmvtFields, new AutoCalCul[]
                            {
                                // ajout du code barre
                                new AutoCode("code_ligne", "no_entmvt"),
                                // Multi-Libellé
                                new AutoMulti("ligmulti")
                            });

                            // Plan levels are built per size with only the size number set; a
                            // level is kept only when its Qte or PA is non-zero, and a GenPlan is
                            // attached only if some level was kept.
                            List<InstPlantAchat.NiveauTaille> niveauxPlan = new List<InstPlantAchat.NiveauTaille>();

							foreach (_lDetailReception detail in ligne.Tailles)
							{
                                InstPlantAchat.NiveauTaille niveau = new InstPlantAchat.NiveauTaille();
                                niveau.No_LibTaille = detail.No_Taille;

                                if (niveau.Qte != 0 || niveau.PA != 0)
                                {
                                    niveauxPlan.Add(niveau);
                                }
                            }

                            if(niveauxPlan.Count != 0)
                            {
                            // The plan takes store, collection and date from _EnteteCB, the header
                            // read from entprixbar; its instruction id is linked to the line
                            // insert.
                            GenPlan genPlan = new GenPlan(new Field[]
																{
																	new Field("no_magasin", this._EnteteCB.No_Magasin),
                                                                    new Field("no_critmod", ligne.No_Critmod),
                                                                    new Field("no_collection", this._EnteteCB.No_Collection),
																	new Field("date", this._EnteteCB.Date)
																}, niveauxPlan, InstPlantAchat.TypeMouvement.Mvt);

                                instLigmvtInsert.Liens.Add(genPlan.IdInsttruction);
                                instLigmvtInsert.Instructions.Add(genPlan);
                            }

							// A line without sizes adds no ligmvt to the operation.
							if (ligne.Tailles.Count > 0)
							{
								// These hold the prices of the last size processed, which feed the
								// model price update after the loop; sizes with PV 20 then 25 give
								// the model a PV of 25.
								decimal PA_HC = 0;
								decimal PA = 0;
								decimal PV = 0;

								foreach (_lDetailReception detail in ligne.Tailles)
								{
									const string prixCodeTable = "prixcode";
									Field[] fields = new Field[]
									{
										new Field("maj",(int)OpMaj.Totale),
										new Field("pv",detail.PV),
									};
									// The prixcode update goes straight into the operation, beside
									// the line insert rather than inside it.
									InstructionUpdate instPrixCodeUpdate = new InstructionUpdate(prixCodeTable, fields, detail.No_PrixCode);
									operationFondamentale.Instructions.Add(instPrixCodeUpdate);


                                    const string detmvtTable = "detmvt";
                                    // qt_liv takes the article's stock as read by the query;
                                    // prices in both currencies and the tax factors are stored for
                                    // each size.
                                    fields = new Field[]
                                    {
                                        new Field("no_article",detail.No_Art),
                                        new Field("qt_liv",detail.QteStock),

                                        new Field("pa",detail.PA),
                                        new Field("pa_hc",detail.PA_HC),

                                        new Field("pa2",detail.PA2),
                                        new Field("pa_hc2",detail.PA_HC2),

                                        new Field("pv", detail.PV),
                                        new Field("pv2", detail.PV2),

                                        new Field("taxe1",detail.Taxe1),
                                        new Field("taxe2",detail.Taxe2)
                                    };

                                    InstructionInsert instDetmvtInsert = new InstructionInsert(detmvtTable, fields);

                                    PA_HC = detail.PA_HC;
                                    PA = detail.PA;
                                    PV = detail.PV;

                                    instLigmvtInsert.Instructions.Add(instDetmvtInsert);

                                    // mise à jour des PV dans le tarif actif
                                    const string majprixtarif = "prix_tarification";
                                    fields = new Field[] 
                                    {
     									new Field("pv",detail.PV)
									};
                                    // Despite its name, conditions holds the pv to set. The second
                                    // fields array holds the article and tariff numbers that fill
                                    // the two placeholders of request.
                                    Field[] conditions = fields;
                                    string request = "no_article = '{0}' AND no_tarification = '{1}'";
                                    fields = new Field[]
                                    {
                                        new Field("no_article", detail.No_Art),
                                        new Field("no_tarification", entCB.No_Tarification)
                                    };
                                    InstructionUpdateWithCondition instPrixTarifUpdate = new InstructionUpdateWithCondition(majprixtarif, conditions, request, fields);
                                    instLigmvtInsert.Instructions.Add(instPrixTarifUpdate);

                                    // mise à jour des PA dans les articles
                                    const string majarticle = "article";
                                    fields = new Field[] 
                                    {
     									new Field("pa",detail.PA),
                                        new Field("pa_hc",detail.PA_HC)
									};
                                    InstructionUpdate instArticleUpdate = new InstructionUpdate(majarticle, fields, detail.No_Art);
                                    instLigmvtInsert.Instructions.Add(instArticleUpdate);
								}
                                if (ligne.PM == false) //Modèle en PM, on ne touche pas les prix modèles
                                {
                                    // mise à jour des prix modèles
                                    InstMajPrix instMajPrix = new InstMajPrix(ligne.No_Critmod, entCB.No_Magasin, PA_HC, PA, PV, entCB.No_Tarification);
                                    instLigmvtInsert.Instructions.Add(instMajPrix);
                                }

								operationFondamentale.Instructions.Add(instLigmvtInsert);
							}
							// This check runs after every line. It counts the line inserts and
							// each size's prixcode update; instructions nested inside a line
							// insert are not counted.
							if (operationFondamentale.Instructions.Count >= _LignesBlocInstructions)
							{
								operationFondamentale.TraitementOperation(this._MAJTraitment, this._Environment, this._SqlConnection);
								operationFondamentale = new Operation();
							}
						}

						// Both headers are marked Totale in the final block, after all line
						// blocks, so the movement header leaves Encours only once its lines have
						// been sent.
						const string entmvtTable = "entmvt";
						Field[] entmvtFields = new Field[]
						{
							new Field("maj",(int)OpMaj.Totale),
						};
						InstUpdateNoInterne instEntmvtUpdate = new InstUpdateNoInterne(entmvtTable, entmvtFields, No_EntmvtInsert);

						const string entprixbarTable = "entprixbar";
						Field[] entprixbarFields = new Field[]
						{
							new Field("maj",(int)OpMaj.Totale),
						};
						InstUpdateNoInterne instEntprixbarUpdate = new InstUpdateNoInterne(entprixbarTable, entprixbarFields, this._NoEntPrixBar);

						operationFondamentale.Instructions.Add(instEntmvtUpdate);
						operationFondamentale.Instructions.Add(instEntprixbarUpdate);


						if (operationFondamentale.Instructions.Count > 0)
						{
							operationFondamentale.TraitementOperation(this._MAJTraitment, this._Environment, this._SqlConnection);
						}
					}
				}

				// Logged only when some size was found to apply.
				this._LogWriter.Add(LoadResources.LoadPack.Translate("Mise à jour terminée"), Typeligne.Information);
            }

            // Writes the accumulated log as a logapplicatif record and tags that record's return
            // with the log's error level; these returns are what Run gives back.
            Operation operationCloture = new Operation();
            operationCloture.Instructions.Add(this._LogWriter.InstructionsWrite());

            NoReturns returns = operationCloture.TraitementOperation(this._MAJTraitment, this._Environment, this._SqlConnection);
            NoReturn idLogApp = returns.ReturnNoReturn("logapplicatif");
            idLogApp.Tag = this._LogWriter.NiveauErreur;

            return returns;
		}

        /// <summary>
        /// Checks for cancellation before each row and keeps the first column of the last row read,
        /// as a string, in ContextReturnData.
        /// </summary>
        private void getNoBon_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
            }
        }
        
        /// <summary>
        /// Builds, without executing, an insert for a missing article of the given model, size and
        /// store. Purchase prices are copied from an existing article of the same model and size in
        /// any store. The query runs on the daemon pool with the three arguments passed as context
        /// to createArt_DatasTraitment.
        /// </summary>
        private InstructionInsert InstCreateArticle(string no_critmod, string no_magasin, _lDetailReception detail)
		{
            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT a.premier_pa, a.pa_hc, a.pa, a.pamp FROM article AS a ");
            requete.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", this._Environment.UserParams.Comportement.TarificationDefaut);
            requete.AppendFormat("WHERE no_critmod = '{0}' AND no_libtaille = '{1}' ", no_critmod, detail.No_Taille);

            SQLDirectReader modeleReader = new SQLDirectReader(this._Environment.Daemon.SqlPool, requete.ToString());
            modeleReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(createArt_DatasTraitment);
            modeleReader.Execute(no_critmod, no_magasin, detail);

            return (InstructionInsert)modeleReader.ContextReturnData;
        }

		private void createArt_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
            InstArticle instArticle = null;

            string no_critmod = Convert.ToString(((object[])Reader.ContextDatas)[0]);
            string no_magasin = Convert.ToString(((object[])Reader.ContextDatas)[1]);
			_lDetailReception detail = (_lDetailReception)((object[])Reader.ContextDatas)[2];

            // Only the first row is used; when no article of that model and size exists,
            // instArticle stays null and the returned insert is null too.
            if (SqlDataResult.DataReader.Read())
            {
                decimal premier_pa = SqlDataResult.DataReader.GetDecimal(0);
                decimal pa_hc = SqlDataResult.DataReader.GetDecimal(1);
                decimal pa = SqlDataResult.DataReader.GetDecimal(2);
                decimal pamp = SqlDataResult.DataReader.GetDecimal(3);

                instArticle = new InstArticle(new Field[]
					{
						new Field("no_critmod", no_critmod),
                        new Field("no_magasin", no_magasin),
                        new Field("no_libtaille", detail.No_Taille),

                        new Field("premier_pa", premier_pa),
                        new Field("pa_hc", pa_hc),
                        new Field("pa", pa),

                        new Field("pamp", pamp),
					});
                // No_Art is emptied here; readerCodes_DatasTraitment sets the real number from the
                // returns once the insert has run.
                detail.No_Art = "";

				//Prix de vente
                InstructionInsert instPrixTarifInsert;
                // The default-tariff price row is a child of the article insert and carries the
                // code's new PV.
                instPrixTarifInsert = new InstructionInsert("prix_tarification", new Field[]
                {
                    new Field("no_tarification",  _Environment.UserParams.Comportement.TarificationDefaut),
       	            new Field("pv",  detail.PV),                
                });
                
                instArticle.Instructions.Add(instPrixTarifInsert);
            }
            ((ProgressTraitment)Reader).ContextReturnData = instArticle;
        }

        /// <summary>
        /// Copies each header row into _EnteteCB, so a later row overwrites an earlier one. A null
        /// collection from the reader falls back to the user's default collection, and the batch
        /// label is logged.
        /// </summary>
        private void readerEnt_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				string libelle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_libelle"));
				this._EnteteCB.Date = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("e_date"));
				this._EnteteCB.No_Magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_magasin"));
                if(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_collection")) == null)
                {
                    this._EnteteCB.No_Collection = this._Environment.UserParams.Comportement.CollectionDefaut;
                }
                else
                {
				    this._EnteteCB.No_Collection = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_collection"));
                }
				this._EnteteCB.Libelle = libelle;
                this._EnteteCB.No_Entsol = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_entsol"));
                this._EnteteCB.No_Tarification = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_tarification"));

				this._LogWriter.Add(LoadResources.LoadPack.StringFormat("Mise à jour du fichier «{0}»...", libelle), Typeligne.Information);
			}
		}

		/// <summary>
		/// Groups the price-code rows. Rows without a store or a model code are only logged as
		/// warnings. Every other row becomes a size detail placed under its store's entry in
		/// _EntetesCB and its model's line there, with the article created first when the row had
		/// none.
		/// </summary>
		private void readerCodes_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			_lLigneReception LigneMemoire = null;
			string NoCritmodMemoire = "";
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				string No_Critmod = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_critmod"));
				if (No_Critmod != NoCritmodMemoire)
				{
					// A new line object is made here; it is stored only when the store has no line
					// yet for this model, otherwise the detail joins the stored line below.
					LigneMemoire = new _lLigneReception();
				}

				bool CreationTaille = false;

				string Code = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_code"));
				string CodeModele = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("c_code"));
				string No_Art = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article"));
				string No_Magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mag_no_magasin"));
				string Code_Magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("mag_code_magasin"));
                // PM is set on the current line object; only the object stored first for a model
                // stays in the store entry.
                LigneMemoire.PM = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("crit_pm"));

				LigneMemoire.No_Critmod = No_Critmod;				
				
				// A barcode with no article in the store is logged and flagged for creation; the
				// creation happens only if the store and model code checks below pass.
				if (No_Art == null)
				{
                    this._LogWriter.Add(LoadResources.LoadPack.StringFormat("Aucun article existant dans le magasin [{0}] pour le code barres «{1}»", Code_Magasin, Code), Typeligne.Warning);
					CreationTaille = true;
				}

				if (No_Magasin == null)
				{
					this._LogWriter.Add(LoadResources.LoadPack.StringFormat("Pas de magasin trouvé pour le code barres «{0}»", Code), Typeligne.Warning);
				}
				else if (CodeModele == null)
				{
					this._LogWriter.Add(LoadResources.LoadPack.StringFormat("Le code barres «{0}» est inexistant dans la base", Code), Typeligne.Warning);
				}
				else
				{
					// First row for a store: the header struct is copied, given this store's
					// number and its own empty Lignes dictionary.
					if (false == this._EntetesCB.ContainsKey(No_Magasin))
					{
						EnteteCB Entete = this._EnteteCB;
						Entete.No_Magasin = No_Magasin;
						Entete.Lignes = new Dictionary<string, _lLigneReception>();

						_EntetesCB.Add(No_Magasin, Entete);
					}

					// PV is the new sale price taken from prixcode.pv.
					_lDetailReception detail = new _lDetailReception(No_Art, SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv")));
					detail.No_PrixCode = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_no_prixcode"));
					detail.No_Taille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("cc_no_libtaille"));
					detail.QteStock = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_stock"));
					detail.PA = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
					detail.PA_HC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa_hc"));

                    // Rates of the store's main and second currency, used to convert PV, PA and
                    // PA_HC into second-currency values with the TailleDecimal setting.
                    Parite parite = new Parite();
                    parite = new Parite(
                        SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("par1_parite")),
                        SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("par1_flag")),
                        SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("par2_parite")),
                        SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("par2_flag")));

                    detail.PV2 = parite.Monnaie1ToMonnaie2(detail.PV, this._Environment.UserParams.Comportement.TailleDecimal);
                    detail.PA2 = parite.Monnaie1ToMonnaie2(detail.PA, this._Environment.UserParams.Comportement.TailleDecimal);
                    detail.PA_HC2 = parite.Monnaie1ToMonnaie2(detail.PA_HC, this._Environment.UserParams.Comportement.TailleDecimal);

                    detail.Taxe1 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1"));
                    detail.Taxe2 = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2"));

					if (CreationTaille)
					{
						InstructionInsert instructionInsert = InstCreateArticle(No_Critmod, No_Magasin, detail);
						this._LogWriter.Add(LoadResources.LoadPack.Translate("Création de l'article manquant"));
						Operation operation = new Operation();
						operation.Instructions.Add(instructionInsert);

						// The article insert runs at once on a connection borrowed from the pool.
						// The connection is released in finally even if the insert throws, and the
						// new article's number replaces the emptied No_Art.
						IDbConnection connection = this._Environment.Daemon.SqlPool.GetConnection(this._MAJTraitment);
						NoReturns retour;
						try
						{
							retour = operation.TraitementOperation(this._MAJTraitment, this._Environment, connection);
							detail.No_Art = retour.ReturnNo_Interne("article");
						}
						finally
						{
							this._Environment.Daemon.SqlPool.Delock(connection);
						}
					}

					// This lookup does the grouping. An existing line for the model receives the
					// detail, and a repeated article only updates its PV; otherwise the current
					// line object is stored with the detail.
					if (this._EntetesCB[No_Magasin].Lignes.ContainsKey(No_Critmod))
					{
						this._EntetesCB[No_Magasin].Lignes[No_Critmod].Add(detail);
					}
					else
					{
						LigneMemoire.Add(detail);
						this._EntetesCB[No_Magasin].Lignes.Add(No_Critmod, LigneMemoire);
					}
				}
			}
		}
	}
}
