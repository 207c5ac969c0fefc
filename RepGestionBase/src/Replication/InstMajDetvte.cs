/*
 * Applies one sales detail line (detvte) reported by a terminal to the article counters and to the
 * detail itself. _WriteSql reads the detail in one SELECT along with its article, model, size,
 * sale and store data. It picks a case from which columns came back null, then builds up to two
 * UPDATE statements. The first adds the sold quantity to article.qvt, and also to qvs for
 * discounted sales and to qlv for clothing shortfalls. The second marks the detail maj as Totale.
 * When stock or sales cannot cover the line and auto-correction is active, the instruction queues
 * itself in the shared MAJJournee.StuctureCorrection dictionaries and leaves the detail pending,
 * and each outcome is also written to a LogWriter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using logger;
using Npgsql;
using LoadResources;

using TemplateObjet.API;
using TemplateObjet.ParamsControl;

using JaldaNex;
using RepCommon;
using RepGestionBase.Utilitaire;
using Filters;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Mise à jour des informations du détail de la vente suite au remonté du terminal
    /// Calcul du stock affiné...
    /// </summary>
	public class InstMajDetvte: InstructionIU, InstLog
	{
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the instruction; this
        /// one sets neither the table nor the key, unlike the keyed constructor below.
        /// </summary>
        public InstMajDetvte()
        {
        }

        /// <summary>
        /// When true, a sale beyond stock or a return beyond recorded sales is still applied, with
        /// only a warning, so the counters may go below zero. When false, such lines are logged and
        /// left unapplied. Because of DefaultValue(false), XmlSerializer omits the attribute when
        /// the flag is false.
        /// </summary>
        [XmlAttribute("Negatif")]
        [DefaultValue(false)]
        public bool Negatif;

        /// <summary>
        /// Correction state supplied by the caller and shared across instructions; null turns
        /// auto-correction off. This instruction adds itself and the quantities it needs to its
        /// dictionaries. Those are keyed by store number, by critmod-store-size, or by article
        /// number.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        internal MAJJournee.StuctureCorrection _StuctureCorrection = null;

        /// <summary>
        /// Backing field for LogWriter. The private log helpers create it on first use if the
        /// caller assigned none, so a message is never dropped for lack of a writer.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private LogWriter _LogWriter;

        /// <summary>
        /// Lets the caller share one writer across instructions. Read before any message and
        /// without assignment, it returns null.
        /// </summary>
        [XmlIgnore]
        public LogWriter LogWriter
        {
            get { return _LogWriter; }
            set { _LogWriter = value; }
        }

        /// <summary>
        /// Serialized as No_RFS. When it is non-empty, a detail whose code or critmod cannot be
        /// resolved is turned into a sub-family sale under this number instead of being left
        /// pending. The empty string disables that conversion.
        /// </summary>
        [XmlAttribute("No_RFS")]
        public string No_Sous_Famille = "";

		/// <summary>
		/// Binds the instruction to table detvte with key field no_detvte; _WriteSql reads that key
		/// back through _Fields.ValeurChamp for both the SELECT and the detail update.
		/// </summary>
		public InstMajDetvte(string No_Interne)
			: base("detvte", new Field("no_detvte", No_Interne))
		{ }

        /// <summary>
        /// The three log helpers differ only in the Typeligne level. Each one creates the writer
        /// when none exists, so LogWriter may afterwards return a writer the caller never set.
        /// </summary>
        private void _LogWarning(string msg)
        {
            if (_LogWriter == null)
            {
                _LogWriter = new LogWriter();
            }
            _LogWriter.Add(msg, Typeligne.Warning);
        }

        /// <summary>
        /// Used only for the critmod failure when no sub-family fallback is configured, the one
        /// case reported as an error rather than a warning.
        /// </summary>
        private void _LogErreur(string msg)
        {
            if (_LogWriter == null)
            {
                _LogWriter = new LogWriter();
            }
            _LogWriter.Add(msg, Typeligne.Erreur);
        }

        /// <summary>
        /// Used when a problem was handled rather than left outstanding, either by converting the
        /// line to a sub-family sale or by queueing an automatic correction.
        /// </summary>
        private void _LogInformation(string msg)
        {
            if (_LogWriter == null)
            {
                _LogWriter = new LogWriter();
            }
            _LogWriter.Add(msg, Typeligne.Information);
        }
		
		override protected internal string _SqlQuery()
		{
			throw new Exception("The method or operation is not implemented.");
		}

        /// <summary>
        /// Works in three stages. First it reads the detail row. Then it decides which UPDATEs to
        /// run, where an empty string means skip. Finally it runs the article update and then the
        /// detail update on the same command. Any failure is rethrown as UEG_Exception carrying the
        /// SQL text. NoReturns and TypeInstruction are only updated after both updates succeed or
        /// are skipped.
        /// </summary>
        override protected internal void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            // Called before anything below reads _Operation or _Fields.
            _InitEnvironement(Operation);

            // The NoReturn is built before _ChangeNumeroKey runs but is added to NoReturns only at
            // the very end, so any thrown exception leaves NoReturns untouched.
            NoReturn NRcompare = new NoReturn(this, Table);

            _ChangeNumeroKey();

            // These strings carry the outcome of the read stage: an empty query means that update
            // is skipped. NoArticle is set only on the normal path, the one that fills
            // SqlQueryArticle.
            String SqlQueryArticle = "";
            String SqlQueryDetvte = "";
            String NoArticle = "";

            // One command object serves the SELECT and both updates; its text and parameters are
            // replaced before each reuse.
            IDbCommand Commande = _Operation._SqlConnection.CreateCommand();

            // Left joins keep the detail row even when the article, critmod, code or size cannot
            // be resolved, so the null checks below can tell which link is missing. The code join
            // also takes an article condition from ConditionCode.RetourWhereArticle for alias co.
            // Only the first row returned is read.
            String SqlQuery = string.Format(@"SELECT DISTINCT 
d.maj, d.no_article, d.qt_vte, d.pv, d.pvt, a.stock, a.qvt, a.qvs, m.code_modele, 
n1.libelle, n2.libelle, n3.libelle, n4.libelle, lt.libelle, d.code, e.date_vte, e.caisse, 
ma.code_magasin, d.no_critmod, l.n_debit, a.pamp, ma.no_magasin, cc.no_libtaille, d.no_detvte, lt.ordre, m.flag 
FROM detvte AS d
LEFT JOIN article AS a ON(d.no_article = a.no_article) 
LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) 
LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) 
LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) 
LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) 
LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) 
LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) 
LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) 
LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) 
LEFT JOIN magasin AS ma ON(ma.no_magasin = e.no_magasin) 
LEFT JOIN code AS co ON(co.code = d.code and {0}) 
LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) 
LEFT JOIN libtaille AS lt ON(cc.no_libtaille = lt.no_libtaille) 
WHERE d.no_detvte = @no_detvte", ConditionCode.RetourWhereArticle("co"));

            Commande.CommandText = SqlQuery;
            // The key goes in as a parameter rather than being spliced into the text, and
            // _AjouteParametre sends it as a string.
            _AjouteParametre(Commande, "@no_detvte", _Fields.ValeurChamp("no_detvte"));

            IDataReader Reader = null;

            try
            {
                // The provider reader is wrapped in RepGestionSQL.TextDataReader, and every read
                // below goes through that wrapper.
                Reader = new RepGestionSQL.TextDataReader(Commande.ExecuteReader());

                // If no row is found, nothing is built, both updates are skipped, and the method
                // still completes by adding NRcompare.
                if (Reader.Read())
                {
                    // The column indexes used below follow the SELECT list: 0 maj, 1 no_article, 2
                    // qt_vte, 3 pv, 4 pvt, 5 stock, 6 qvt, 7 qvs, 14 d.code, 18 no_critmod, 21
                    // no_magasin, 22 no_libtaille, 24 lt.ordre, 25 m.flag. Reordering the SELECT
                    // breaks every read below.
                    if (Reader.IsDBNull(14))
                    {
                        // With no code on the detail, there is nothing to count, so the line is
                        // only marked Totale and no article row is touched.
                        SqlQueryDetvte = string.Format("UPDATE detvte SET maj = '{0}' WHERE no_detvte = @no_detvte", (int)OpMaj.Totale);
                    }
                    else if (Reader.IsDBNull(1) && (Reader.IsDBNull(18) || Reader.IsDBNull(22)))
                    {
                        // Reached when the article is missing and either the critmod or the size
                        // (no_libtaille found through the code) is also unresolved, so the scanned
                        // code is unknown altogether.
                        if (No_Sous_Famille != "")
                        {
                            // The message arguments follow one pattern used throughout: {0} is the
                            // formatted code from column 14 and {1} the sale date from column 15.
                            // {2} is the store code from column 17, {3} the register from column
                            // 16, and {4} the debit number from column 19 through
                            // ProcedureFormatage.PCode.
                            string msg = LoadPack.StringFormat("{1:d} [(MAG {2})] caisse {3} débit {4} : Le code [" +
                                              "{0}] est inexistant. Le détail de la vente a été transformé en vente sous-famille",
                                              FormatString.FormatageCodeBarre(Reader.GetString(14)), Reader.GetDateTime(15), Reader.GetInt32(17), Reader.GetInt32(16),
                                              ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)));

                            // The detail is rewritten as a sub-family sale: its article, critmod
                            // and code links are cleared, pamp is set to 0, and the line is marked
                            // Totale. No article counter is touched.
                            SqlQueryDetvte = string.Format("UPDATE detvte SET maj = '{0}', no_sous_famille = @no_sous_famille, no_critmod = null, no_article = null, " +
                            "code = null, pamp = 0 WHERE no_detvte = @no_detvte", (int)OpMaj.Totale);

                            _LogInformation(msg);
                        }
                        else
                        {
                            string msg = LoadPack.StringFormat("{1:d} [(MAG {2})] caisse {3} débit {4} : Le code [" +
                                          "{0}] est inexistant.",
                                          FormatString.FormatageCodeBarre(Reader.GetString(14)), Reader.GetDateTime(15), Reader.GetInt32(17), Reader.GetInt32(16),
                                          ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)));
                            // Without a sub-family fallback, no query is built, so maj keeps its
                            // value and the detail comes up again on a later run.
                            _LogWarning(msg);
                        }
                    }
                    else if (Reader.IsDBNull(1))
                    {
                        // Here critmod and size resolve but no article row joined, so the model
                        // and size exist without an article in this store's set. The
                        // auto-correction path asks for that article to be created.
                        if (_GetAutoCorrection())
                        {
                            string msg = LoadPack.StringFormat("{1:d} [(MAG {2})] caisse {3} débit {4} : Le code [" +
                                          "{0}] est inexistant dans ce magasin. Demande de transfert ou d'ajustment automatique demandé !",
                                          FormatString.FormatageCodeBarre(Reader.GetString(14)), Reader.GetDateTime(15), Reader.GetInt32(17), Reader.GetInt32(16),
                                          ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)));

                            // The store number groups the detail lines to replay once the
                            // correction has run.
                            String UID = Reader.GetString(21);

                            // The instruction registers itself for replay under its store.
                            // SqlQueryDetvte stays empty in this branch whichever way it goes, so
                            // the detail remains pending until the replay.
                            if (!_StuctureCorrection.ListARemettreAJour.ContainsKey(UID))
                                _StuctureCorrection.ListARemettreAJour.Add(UID, new List<InstMajDetvte>());

                            _StuctureCorrection.ListARemettreAJour[UID].Add(this);
                            
                            // Values for the creation request come from specific columns. The size
                            // number comes from column 22 and the critmod from 18. The sold
                            // quantity qt_vte becomes TailleTaille and lt.ordre becomes
                            // TypeTaille. pv and pvt are the two prices.
                            String NumeroCode = Reader.GetString(22);
                            String NumeroCritmod = Reader.GetString(18);
                            Int32 NumeroMagasin = Reader.GetInt32(16);
                            Int32 TailleTaille = Reader.GetInt32(2);
                            Int32 TypeTaille = Reader.GetInt32(24);
                            Decimal Prix = Reader.GetDecimal(3);
                            Decimal PrixRevient = Reader.GetDecimal(4);

                            // The key is critmod, store and size, so repeated sales of one missing
                            // code add up to a single creation request with a summed quantity, for
                            // example two sales of 1 and 2 give Qte 3.
                            String Index = NumeroCritmod + "-" + UID + "-" + NumeroCode;

                            // The first sale creates the InfoCode with its quantity and prices.
                            // Later sales under the same key only add to Qte, so the first sale's
                            // prices are kept.
                            if (!_StuctureCorrection.ListCodeACreer.ContainsKey(Index))
                                _StuctureCorrection.ListCodeACreer.Add(Index, new MAJJournee.InfoCode(NumeroCritmod, UID, NumeroCode,
                                    TypeTaille, TailleTaille, Prix, PrixRevient));
                            else
                                _StuctureCorrection.ListCodeACreer[Index].Qte += TailleTaille;

                            _LogInformation(msg);
                        }
                        else
                        {
                            String msg = LoadPack.StringFormat("{1:d} [(MAG {2})] caisse {3} débit {4} : Le code [" +
                                          "{0}] est inexistant dans ce magasin.",
                                          FormatString.FormatageCodeBarre(Reader.GetString(14)), Reader.GetDateTime(15), Reader.GetInt32(17), Reader.GetInt32(16),
                                          ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)));
                            // Without auto-correction, the missing article is only reported, and
                            // the detail stays pending.
                            _LogWarning(msg);
                        }
                    }
                    else if (Reader.IsDBNull(18))
                    {
                        // The article resolved but the detail has no critmod. The same sub-family
                        // conversion applies when No_Sous_Famille is set.
                        if (No_Sous_Famille != "")
                        {
                            string msg = LoadPack.StringFormat("{0:d} [(MAG {1})] caisse {2} débit {3} : Erreur sur le numéro de critmod (0x1000034).",
                                              Reader.GetDateTime(15), Reader.GetInt32(17), Reader.GetInt32(16),
                                              ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)));

                            SqlQueryDetvte = string.Format("UPDATE detvte SET maj = '{0}', no_sous_famille = @no_sous_famille, no_critmod = null, no_article = null, " +
                            "code = null, pamp = 0 WHERE no_detvte = @no_detvte", (int)OpMaj.Totale);

                            _LogInformation(msg);
                        }
                        else
                        {
                            // Logged as an error rather than a warning. No update is built, so the
                            // detail stays pending.
                            _LogErreur(LoadPack.StringFormat("{0:d} [(MAG {1})] caisse {2} débit {3} : Erreur sur le numéro de critmod (0x1000034). Contacter votre revendeur",
                                              Reader.GetDateTime(15), Reader.GetInt32(17), Reader.GetInt32(16),
                                              ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19))));
                        }
                    }
                    else
                    {
                        // A line already marked Totale (done) is skipped so a replayed instruction does
                        // not count the sale twice.
                        if (Reader.GetInt32(0) != (int)OpMaj.Totale)
                        {
                            // Only the low four bits of the model flag carry the model type.
                            TypeModeles TypeModele = (TypeModeles)(Reader.GetInt32(25) & 0xF);
                            // Reads for the normal case: qt_vte (negative for a return), the unit
                            // and total price, and the article stock. It also reads the total
                            // sales qvt and the discounted sales qvs.
                            Int32 VenteTaille = Reader.GetInt32(2);
                            Decimal PrixVente = Reader.GetDecimal(3);
                            Decimal PrixTotalVente = Reader.GetDecimal(4);
                            Int32 Stock = Reader.GetInt32(5);
                            Int32 VenteTailleArticle = Reader.GetInt32(6);
                            Int32 VenteTailleArticleSoldee = Reader.GetInt32(7);
                            String NumeroArticle = Reader.GetString(1);
                            NoArticle = NumeroArticle;

                            // Key is the store number, the same grouping ListARemettreAJour uses
                            // in the missing-article branch.
                            string Key = Reader.GetString(21);

                            // RetourNonSolde becomes true when the line counts as discounted. That
                            // drives both the qvs update and the separate discounted-return check
                            // further down.
                            bool RetourNonSolde = false;
                            string AjoutTailleSoldee = "";

                            // For clothing, the missing stock is added to qlv and Stock is raised
                            // to the sale quantity, so the insufficient-stock check below never
                            // fires for this type. For example, stock 1 and sale 3 add 2 to qlv.
                            if (TypeModele == TypeModeles.Habillement && VenteTaille > 0 && Stock < VenteTaille)
                            {
                                if (VenteTaille - Stock > 0)
                                    AjoutTailleSoldee = string.Format(", qlv = qlv + '{0}'", VenteTaille - Stock);

                                Stock = VenteTaille;
                            }

                            /// <summary>
                            /// Incrémente la quantité vendue
                            /// Incrémente la quantité vendue provisoire si la vente n'est pas soldée,
                            /// incrémente la quantité vendue soldée si la vente est soldée
                            /// </summary>
                            if (Math.Abs(PrixVente * VenteTaille) <= Math.Abs(PrixTotalVente))
                            {
                                // If the unit price times the quantity does not exceed the charged
                                // total in absolute value, the line is full price and only qvt
                                // changes. For example, pv 10, qt 2 and pvt 20 give 20 ≤ 20. The
                                // quantity is written with its sign, so a return of -2 lowers qvt
                                // by 2.
                                SqlQueryArticle = string.Format(@"UPDATE article SET qvt = qvt + '{0}'{1} WHERE no_article = @no_article",
                                    VenteTaille, AjoutTailleSoldee);
                                RetourNonSolde = false;
                            }
                            else
                            {
                                // Otherwise the line is discounted: pv 10, qt 2 and pvt 15 give 20
                                // > 15. In that case qvs moves by the same signed quantity as qvt.
                                SqlQueryArticle = string.Format(@"UPDATE article SET qvt = qvt + '{0}'{1}, qvs = qvs + '{0}' WHERE no_article = @no_article",
                                    VenteTaille, AjoutTailleSoldee);
                                RetourNonSolde = true;
                            }

                            /// <summary>
                            /// Requete permettant de mettre a jour les détails de ventes
                            /// </summary>
                            SqlQueryDetvte = string.Format(@"UPDATE detvte SET pamp = '{0}', maj = '{1}' WHERE no_detvte = @no_detvte",
                                StringSQL.FormatSQLDecimal(Reader.GetDecimal(20)), (int)OpMaj.Totale);

                            /// <summary>
                            /// Si quantité de la vente est positive(c-a-d un achat)
                            /// </summary>
                            if (VenteTaille > 0)
                            {
                                // With Negatif set, the sale goes through and stock may go below
                                // zero, with a warning only. Otherwise the sale is held back by
                                // clearing both updates.
                                if (Stock < VenteTaille)
                                {
                                    // Only a non-clothing model reaches this check. The warning
                                    // shows the stock after the sale, Stock minus VenteTaille, so
                                    // stock 1 and a sale of 3 show -2. Both updates stay in place.
                                    if (Negatif)
                                    {
                                        /// <summary>
                                        /// Stock du modèle est négatif
                                        /// </summary>
                                        _LogWarning(LoadPack.StringFormat("{4:d} [(MAG {5})] caisse {6} débit {7} : Le stock du modèle ({0} de la taille {1} [{3}]) est négatif <b>({2})</b>",
                                            new object[]
									{
                                            FormatString.SansChaineVide(new string[]
                                            {
                                                @"<b>" + FormatString.Style(Reader.GetString(8).Trim()) + "</b>",
                                                FormatString.Style(Reader.GetString(9)),
                                                FormatString.Style(Reader.GetString(10)),
                                                FormatString.Style(Reader.GetString(11)),
                                                FormatString.Style(Reader.GetString(12))
                                            }), 
                                                Reader.GetString(13).ToUpper(),
                                                Stock - VenteTaille,
												FormatString.FormatageCodeBarre(Reader.GetString(14)),
												Reader.GetDateTime(15),
                                                Reader.GetInt32(17),
                                                Reader.GetInt32(16),
                                                ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)) 
                                            }));
                                    }
                                    else
                                    {
                                        /// <summary>
                                        /// Stock du modèle est insufisant pour la vente
                                        /// </summary>
                                        String TxtLog = LoadPack.StringFormat("{4:d} [(MAG {5})] caisse {6} débit {7} : Le stock <b>({2})</b> du modèle ({0} de la taille {1} [{3}]) est insuffisant pour une vente de {8} pièces",
                                            new object[]
									{
                                            FormatString.SansChaineVide(new string[]
                                            {
                                                @"<b>" + FormatString.Style(Reader.GetString(8).Trim()) + "</b>",
                                                FormatString.Style(Reader.GetString(9)),
                                                FormatString.Style(Reader.GetString(10)),
                                                FormatString.Style(Reader.GetString(11)),
                                                FormatString.Style(Reader.GetString(12))
                                            }),
                                                Reader.GetString(13).ToUpper(),
                                                Stock,
                                                FormatString.FormatageCodeBarre(Reader.GetString(14)),
                                                Reader.GetDateTime(15),
                                                Reader.GetInt32(17),
                                                Reader.GetInt32(16),
                                                ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)),
                                                VenteTaille
                                            });

                                        // With auto-correction on, this detail is queued for
                                        // replay and the quantity is added to the stock correction
                                        // for the article.
                                        if (_GetAutoCorrection())
                                        {
                                            // The stock correction for the article accumulates the
                                            // full sale quantity across details, not just the
                                            // missing part. Two shortfall sales of 2 and 3 on one
                                            // article therefore give Qte 5.
                                            if (!_StuctureCorrection.ListARemettreAJour.ContainsKey(Key))
                                                _StuctureCorrection.ListARemettreAJour.Add(Key, new List<InstMajDetvte>());

                                            _StuctureCorrection.ListARemettreAJour[Key].Add(this);
                                            _LogInformation(TxtLog);

                                            if (!_StuctureCorrection.ListArticleStock.ContainsKey(NumeroArticle))
                                                _StuctureCorrection.ListArticleStock.Add(NumeroArticle, new MAJJournee.InfoStock(NumeroArticle, VenteTaille));
                                            else
                                                _StuctureCorrection.ListArticleStock[NumeroArticle].Qte += VenteTaille;
                                        }
                                        else
                                        {
                                            // Without auto-correction, the shortfall is only
                                            // warned about; the cleared queries below still hold
                                            // the line back.
                                            _LogWarning(TxtLog);
                                        }

                                        // Empty queries skip both updates below, so maj stays
                                        // unvalidated and the line is processed again later.
                                        SqlQueryArticle = "";
                                        SqlQueryDetvte = "";
                                    }
                                }
                            }
                            else
                            {
                                /// <summary>
                                /// Si quantité de la vente est négative ou nulle(c-a-d un retour ou une faute en caisse)
                                /// </summary>
                                if (VenteTaille <= 0)
                                {
                                    // A return larger than total sales would make qvt negative.
                                    if (VenteTailleArticle < Math.Abs(VenteTaille))
                                    {
                                        // The figure shown is VenteTaille subtracted from
                                        // VenteTailleArticle, so qvt 1 and a return of -3 display
                                        // 4. The return is still applied.
                                        if (Negatif)
                                        {
                                            /// <summary>
                                            /// Les ventes du modèle sont négatives
                                            /// </summary>
                                            _LogWarning(LoadPack.StringFormat("{4:d} [(MAG {5})] caisse {6} débit {7} : Les ventes du modèle ({0} de la taille {1} [{3}]) sont négatives <b>({2})</b>",
                                            new object[]
										{
                                                FormatString.SansChaineVide(new string[]
                                                {
                                                    @"<b>" + FormatString.Style(Reader.GetString(8).Trim()) + "</b>",
                                                    FormatString.Style(Reader.GetString(9)),
                                                    FormatString.Style(Reader.GetString(10)),
                                                    FormatString.Style(Reader.GetString(11)),
                                                    FormatString.Style(Reader.GetString(12))
                                                }),
                                                Reader.GetString(13).ToUpper(),
                                                VenteTailleArticle - VenteTaille,
                                                FormatString.FormatageCodeBarre(Reader.GetString(14)),
                                                Reader.GetDateTime(15),
                                                Reader.GetInt32(17),
                                                Reader.GetInt32(16),
                                                ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)) 
                                            }));
                                        }
                                        else
                                        {
                                            // Discounted returns are checked against qvs in the
                                            // next block instead.
                                            if (!RetourNonSolde)
                                            {
                                                /// <summary>
                                                /// Les ventes du modèle sont inssufisant pour réaliser le retour
                                                /// </summary>
                                                String strRetour = LoadPack.StringFormat(@"{4:d} [(MAG {5})] caisse {6} débit {7} : Les ventes <b>({2})</b> du modèle ({0} de la taille {1} [{3}]) sont insuffisant pour un retour de {8} pièces)",
                                                                new object[]
                                    {
                                                FormatString.SansChaineVide(new string[]
                                                {
                                                    @"<b>" + FormatString.Style(Reader.GetString(8).Trim()) + "</b>",
                                                    FormatString.Style(Reader.GetString(9)),
                                                    FormatString.Style(Reader.GetString(10)),
                                                    FormatString.Style(Reader.GetString(11)),
                                                    FormatString.Style(Reader.GetString(12))
                                                }),
                                                Reader.GetString(13).ToUpper(),
                                                VenteTailleArticle,
                                                FormatString.FormatageCodeBarre(Reader.GetString(14)),
                                                Reader.GetDateTime(15),
                                                Reader.GetInt32(17),
                                                Reader.GetInt32(16),
                                                ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)),
                                                Math.Abs(VenteTaille)
                                                                    });

                                                // Returns are only auto-corrected when the
                                                // correction structure allows returns; QteVte
                                                // receives the positive returned quantity.
                                                if (_GetAutoCorrection() && _StuctureCorrection.Retour)
                                                {
                                                    // The line is registered for replay under the store
                                                    // number. The article entry gets no stock quantity,
                                                    // but QteVte is raised by the returned count, so a
                                                    // return of -3 adds 3.
                                                    _LogInformation(strRetour);

                                                    if (!_StuctureCorrection.ListARemettreAJour.ContainsKey(Key))
                                                        _StuctureCorrection.ListARemettreAJour.Add(Key, new List<InstMajDetvte>());

                                                    _StuctureCorrection.ListARemettreAJour[Key].Add(this);

                                                    if (!_StuctureCorrection.ListArticleStock.ContainsKey(NumeroArticle))
                                                    {
                                                        _StuctureCorrection.ListArticleStock.Add(NumeroArticle,
                                                            new MAJJournee.InfoStock(NumeroArticle, 0, -VenteTaille));
                                                    }
                                                    else
                                                    {
                                                        _StuctureCorrection.ListArticleStock[NumeroArticle].Qte += 0;
                                                        // -VenteTaille is positive for a return, so QteVte
                                                        // grows by the returned count here as in the
                                                        // constructor call above.
                                                        _StuctureCorrection.ListArticleStock[NumeroArticle].QteVte -= VenteTaille;
                                                    }
                                                }
                                                else
                                                {
                                                    // Without auto-correction, or when the structure
                                                    // disallows returns, the shortfall is only warned
                                                    // about.
                                                    _LogWarning(strRetour);
                                                }

                                                // Both updates are cleared, so the return is held
                                                // back and the detail stays pending.
                                                SqlQueryArticle = "";
                                                SqlQueryDetvte = "";
                                            }
                                        }
                                    }

                                    // A discounted return also reduces qvs, so it must not exceed
                                    // the discounted sales already counted.
                                    if (RetourNonSolde && (VenteTailleArticleSoldee < Math.Abs(VenteTaille)))
                                    {
                                        // With Negatif, the discounted return is applied and only
                                        // warned about. The figure shown is VenteTaille subtracted
                                        // from qvs.
                                        if (Negatif)
                                        {
                                            /// <summary>
                                            /// Les ventes du modèle sont dans le négatif
                                            /// </summary>
                                            _LogWarning(LoadPack.StringFormat("{4:d} [(MAG {5})] caisse {6} débit {7} : Les ventes soldées du modèle" +
                                                " ({0} de la taille {1} [{3}]) sont négatives <b>({2})</b>",
                                                FormatString.SansChaineVide(new string[]
                                                {
                                                    @"<b>" + FormatString.Style(Reader.GetString(8).Trim()) + "</b>",
                                                    FormatString.Style(Reader.GetString(9)),
                                                    FormatString.Style(Reader.GetString(10)),
                                                    FormatString.Style(Reader.GetString(11)),
                                                    FormatString.Style(Reader.GetString(12))
                                                }),
                                                Reader.GetString(13).ToUpper(),
                                                VenteTailleArticleSoldee - VenteTaille,
                                                FormatString.FormatageCodeBarre(Reader.GetString(14)),
                                                Reader.GetDateTime(15),
                                                Reader.GetInt32(17),
                                                Reader.GetInt32(16),
                                                ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19))
                                            ));
                                        }
                                        else
                                        {
                                            /// <summary>
                                            /// Les ventes du modèle sont inssufisant pour réaliser le retour
                                            /// </summary>
                                            String strRetour = LoadPack.StringFormat("{4:d} [(MAG {5})] caisse {6} débit {7} : Les ventes soldées <b>({2})</b> du" +
                                                " modèle ({0} de la taille {1} [{3}]) sont insuffisant pour un retour soldé de {8} pièces",
                                                FormatString.SansChaineVide(new string[]
                                                {
                                                    @"<b>" + FormatString.Style(Reader.GetString(8).Trim()) + "</b>",
                                                    FormatString.Style(Reader.GetString(9)),
                                                    FormatString.Style(Reader.GetString(10)),
                                                    FormatString.Style(Reader.GetString(11)),
                                                    FormatString.Style(Reader.GetString(12))
                                                }),
                                                Reader.GetString(13).ToUpper(),
                                                VenteTailleArticleSoldee,
                                                FormatString.FormatageCodeBarre(Reader.GetString(14)),
                                                Reader.GetDateTime(15),
                                                Reader.GetInt32(17),
                                                Reader.GetInt32(16),
                                                ProcedureFormatage.PCode(_Operation._Environment.UserParams, Reader.GetInt64(19)),
                                                Math.Abs(VenteTaille));

                                            // Same as above, but the correction also raises the
                                            // discounted sales count QteVts.
                                            if (_GetAutoCorrection() && _StuctureCorrection.Retour)
                                            {
                                                // Registered the same way, but here both QteVte and
                                                // QteVts grow by the returned count: a return of -2
                                                // adds 2 to each.
                                                _LogInformation(strRetour);

                                                if (!_StuctureCorrection.ListARemettreAJour.ContainsKey(Key))
                                                    _StuctureCorrection.ListARemettreAJour.Add(Key, new List<InstMajDetvte>());

                                                _StuctureCorrection.ListARemettreAJour[Key].Add(this);

                                                if (!_StuctureCorrection.ListArticleStock.ContainsKey(NumeroArticle))
                                                {
                                                    _StuctureCorrection.ListArticleStock.Add(NumeroArticle,
                                                        new MAJJournee.InfoStock(NumeroArticle, 0, -VenteTaille, -VenteTaille));
                                                }
                                                else
                                                {
                                                    _StuctureCorrection.ListArticleStock[NumeroArticle].Qte += 0;
                                                    _StuctureCorrection.ListArticleStock[NumeroArticle].QteVte -= VenteTaille;
                                                    _StuctureCorrection.ListArticleStock[NumeroArticle].QteVts -= VenteTaille;
                                                }
                                            }
                                            else
                                            {
                                                // Without auto-correction, or with returns
                                                // disallowed, the discounted shortfall is only
                                                // warned about.
                                                _LogWarning(strRetour);
                                            }

                                            // Clearing both queries also cancels the qvt update
                                            // built earlier, so a discounted return is applied in
                                            // full or not at all.
                                            SqlQueryArticle = "";
                                            SqlQueryDetvte = "";
                                        }
                                    }
                                }
                                else
                                {
                                    SqlQueryArticle = "";
                                    SqlQueryDetvte = "";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The SELECT is attached to the exception to help diagnosis.
                throw new UEG_Exception(ex, 0x1000033, new object[] { SqlQuery });
            }
            finally
            {
                // The reader is closed in every case before the updates reuse the same command and
                // connection. This runs whether the read succeeded or threw.
                if (Reader != null)
                {
                    Reader.Close();
                }
                Reader = null;
            }

            // The article update runs before the detail is marked Totale (done); if it changes no row,
            // an exception is thrown and the detail stays pending.
            if (SqlQueryArticle.Length > 0)
            {
                Commande.CommandText = SqlQueryArticle;
                // The SELECT's @no_detvte parameter is dropped first, since the article update
                // only references @no_article.
                Commande.Parameters.Clear();
                _AjouteParametre(Commande, "@no_article", NoArticle);

                try
                {
                    if (Commande.ExecuteNonQuery() <= 0)
                        throw new UEG_Exception(0x1000035, new object[] { "" });
                }
                catch (Exception ex)
                {
                    // This catch also wraps the no-row exception thrown just above, so that
                    // exception reaches the caller carrying the article query text.
                    throw new UEG_Exception(ex, 0x1000035, new object[] { SqlQueryArticle });
                }
            }

            // Runs only after the article update has succeeded or was skipped, so a detail is
            // never marked Totale while its article counters failed to change.
            if (SqlQueryDetvte.Length > 0)
            {
                Commande.CommandText = SqlQueryDetvte;
                Commande.Parameters.Clear();
                // The key is read again from _Fields, the same value used for the SELECT.
                _AjouteParametre(Commande, "@no_detvte", _Fields.ValeurChamp("no_detvte"));
                // The sub-family parameter is added only for the queries that reference it.
                if (SqlQueryDetvte.Contains("@no_sous_famille"))
                    _AjouteParametre(Commande, "@no_sous_famille", No_Sous_Famille);

                try
                {
                    if (Commande.ExecuteNonQuery() <= 0)
                        throw new UEG_Exception(0x1000035, new object[] { "" });
                }
                catch (Exception ex)
                {
                    // As with the article update, the zero-row exception from inside the try is
                    // rewrapped here with the detail query text.
                    throw new UEG_Exception(ex, 0x1000035, new object[] { SqlQueryDetvte });
                }
            }

            // Reached only when both updates succeeded or were skipped. It marks the instruction
            // for the replicator and records NRcompare.
            TypeInstruction = TypeInstruction.Replicateur;
            NoReturns.Add(NRcompare);
        }

        /// <summary>
        /// Auto-correction needs both a correction structure and its Actif flag.
        /// </summary>
        private bool _GetAutoCorrection()
        {
            return _StuctureCorrection != null && _StuctureCorrection.Actif;
        }

        /// <summary>
        /// Every parameter is sent as a string, with the value converted by Convert.ToString.
        /// </summary>
        private static void _AjouteParametre(IDbCommand Commande, string Nom, object Valeur)
        {
            IDbDataParameter Parametre = Commande.CreateParameter();
            Parametre.ParameterName = Nom;
            Parametre.DbType = DbType.String;
            // Convert.ToString returns an empty string for null, so a missing value is sent as an
            // empty string rather than as DBNull.
            Parametre.Value = Convert.ToString(Valeur);
            Commande.Parameters.Add(Parametre);
        }
	}
}
