/*
 * Turns an internal transfer into supplier purchase orders for the quantities its receiving stores
 * lack. LoadWorkDatas runs two queries through SQLDirectReader, and getF_DatasTraitment fills the
 * brand, supplier and criterion maps from the first and the article stock, price and tax data from
 * the second. SaveCommandes must run after that load: it groups the shortfall by receiving store
 * and by the first supplier of the criterion's brand. It returns a tree of inserts (entcde, then
 * ligcde, then detcde) and a log, without executing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite;

namespace zenbeVex
{
    /// <summary>
    /// Values are distinct bits so options can be combined with |; Aucune (0) means no option is
    /// set.
    /// </summary>
    [Flags()]
    public enum OptionsMiseAJour : int
    {
        Aucune = 0,
        GenererDemandeTransfertAvecReliquats = 1,
        GenererCommandesFournisseur = 2
    }

    public class TransformCiToCde
    {
        /// <summary>
        /// Set once by the constructor; supplies the criteria, receiving articles, lines, details,
        /// codes, collection and PA coefficient used below.
        /// </summary>
        private ManageTransfert _Transfert;

        public ManageTransfert Transfert
        {
            get { return this._Transfert; }
        }

        public Dictionary<string, string> Marques
        {
            get { return this._Marques; }
        }

        public Dictionary<string, List<string>> FournisseursParMarque
        {
            get { return this._FournisseursParMarque; }
        }

        /// <summary>
        /// Returns true as soon as one brand has two or more suppliers, and false for an empty map,
        /// so it only means something after LoadWorkDatas has filled _FournisseursParMarque.
        /// </summary>
        public bool NeedToDisplayFournisseursChoice
        {
            get
            {
                foreach (KeyValuePair<string, List<string>> pair in this._FournisseursParMarque)
                    if (pair.Value.Count > 1)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Keyed by receiving article number and filled from query 1; SaveCommandes reads it with
        /// the indexer, so an article of a transfer detail missing here throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, InfosArticle> _Articles = new Dictionary<string, InfosArticle>();

        /// <summary>
        /// Two entries per article: index 0 is the tax of order 1 and index 1 the tax of order 10,
        /// each read as rate plus 1.
        /// </summary>
        private Dictionary<string, LTauxTaxe[]> _TTaxesParArticle = new Dictionary<string, LTauxTaxe[]>();

        /// <summary>
        /// Maps a critmod number to its brand number; it also marks which criteria query 0 has
        /// already seen.
        /// </summary>
        private Dictionary<string, string> _CritereAndMarque = new Dictionary<string,string>();
        private Dictionary<string, string> _Marques = new Dictionary<string, string>();
        /// <summary>
        /// Brand number to its distinct supplier numbers in read order; GetNoFournFromNoCritmod
        /// only ever uses the first one.
        /// </summary>
        private Dictionary<string, List<string>> _FournisseursParMarque = new Dictionary<string, List<string>>();

        public TransformCiToCde(ManageTransfert transfert)
        {
            this._Transfert = transfert;
        }

        /// <summary>
        /// Builds two SQL texts, tags them with UIDs 0 and 1 and hands them to SQLDirectReader;
        /// each result set comes back through the DatasTraitment event to getF_DatasTraitment,
        /// which switches on that UID.
        /// </summary>
        public void LoadWorkDatas(ProgressTraitment Traitement, ISqlConnectionsPool SqlPool)
        {
            StringBuilder BF1 = new StringBuilder();
            // DISTINCT with the LEFT JOIN on lienfourmarque gives one row per criterion and
            // supplier of its brand; a criterion with no model or brand yields a null brand
            // number.
            BF1.Append("SELECT DISTINCT marq.no_marque, marq.nom, lfm.no_fournisseur, c.no_critmod ");
            BF1.Append("FROM critmod AS c ");
            BF1.Append("LEFT JOIN modele AS mod ON (c.no_modele = mod.no_modele) ");
            BF1.Append("LEFT JOIN marque AS marq ON (marq.no_marque = mod.no_marque) ");
            BF1.Append("LEFT JOIN lienfourmarque AS lfm ON (lfm.no_marque = marq.no_marque) ");
            // The IN list is built from the criterion numbers of the transfer.
            BF1.AppendFormat("WHERE c.no_critmod IN ({0}) ", RepCommon.StringSQL.GenerationIN(this._Transfert.GetNumerosCriteres()));
            StringBuilder BF2 = new StringBuilder();
            BF2.Append("SELECT a.no_article AS a_no_article, a.stock AS a_stock, a.cde AS a_cde, ");
            // COALESCE turns a missing tax rate into 0 before adding 1, so an article with no tax
            // gets 1 in taxe1 or taxe2.
            BF2.Append("a.pa AS a_pa, a.pa_hc AS a_pahc, p.pv AS p_pv, COALESCE(tt1.taux,0)+1 AS taxe1, COALESCE(tt2.taux,0)+1 AS taxe2 ");
            BF2.Append("FROM article AS a ");
            // The default tariff code is placed inside a quoted SQL literal, so each single quote
            // is doubled.
            BF2.AppendFormat("LEFT JOIN prix_tarification AS p ON (a.no_article = p.no_article AND p.no_tarification = '{0}') ", string.Concat(Parametre.CurrentUser.Params.Comportement.TarificationDefaut).Replace("'", "''"));
            BF2.Append("LEFT JOIN critmod AS c on (a.no_critmod = c.no_critmod) ");
            BF2.Append("LEFT JOIN modele AS mod ON (c.no_modele = mod.no_modele) ");
            BF2.Append("LEFT JOIN magasin AS mag ON (a.no_magasin = mag.no_magasin) ");
            // Taxes come from the model's tax group in the country of the article's store; order 1
            // feeds taxe1 and order 10 feeds taxe2.
            BF2.Append("LEFT JOIN taxe AS tax1 ON (mod.no_groupe_taxe = tax1.no_groupe_taxe AND mag.no_pays = tax1.no_pays AND tax1.ordre = 1) ");
            BF2.Append("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = tax1.no_taxe AND ");
            // Keeps only the rate with the latest date not after now among rows whose quarantaine
            // is '0'; format argument {0} is 0 and {1} is the formatted current date.
            BF2.AppendFormat("tt1.date IN (SELECT MAX(ttx1.date) FROM tauxtaxe AS ttx1 WHERE ttx1.date <= '{1}' AND ttx1.no_taxe = tax1.no_taxe AND ttx1.quarantaine = '{0}')) ", 0, RepCommon.StringSQL.FormatSQLDate(DateTime.Now));
            BF2.Append("LEFT JOIN taxe AS tax2 ON (mod.no_groupe_taxe = tax2.no_groupe_taxe AND mag.no_pays = tax2.no_pays AND tax2.ordre = 10) ");
            BF2.Append("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = tax2.no_taxe AND ");
            BF2.AppendFormat("tt2.date IN (SELECT MAX(ttx2.date) FROM tauxtaxe AS ttx2 WHERE ttx2.date <= '{1}' AND ttx2.no_taxe = tax2.no_taxe AND ttx2.quarantaine = '{0}')) ", 0, RepCommon.StringSQL.FormatSQLDate(DateTime.Now));
            // Restricts the rows to the receiving articles of the transfer.
            BF2.AppendFormat("WHERE a.no_article IN ({0}) ", RepCommon.StringSQL.GenerationIN(this._Transfert.GetNumerosArticlesRecepteurs()));

            SQLDirectReader DirectRead = new SQLDirectReader(SqlPool, new SQLQuery[]
            {
                new SQLQuery(0, BF1.ToString()),
                new SQLQuery(1, BF2.ToString())
            });
            // The handler must be attached before Execute, or the result sets would be read by no
            // one.
            DirectRead.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.getF_DatasTraitment);
            DirectRead.Execute(Traitement);
        }

        /// <summary>
        /// Called once per result set; query 0 fills the brand maps and query 1 the article and tax
        /// maps.
        /// </summary>
        void getF_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            switch (SqlDataResult.Query.UID)
            {
                case 0:
                    // Clearing first keeps a second LoadWorkDatas from mixing old entries with new
                    // ones.
                    this._Marques.Clear();
                    this._FournisseursParMarque.Clear();
                    this._CritereAndMarque.Clear();

                    while (SqlDataResult.DataReader.Read())
                    {
                        // Gives the progress treatment a chance to cancel between rows.
                        Reader.CancelCheck();
                        if (!SqlDataResult.DataReader.IsDBNull(0))
                        {
                            string NoM = SqlDataResult.DataReader.GetString(0);
                            string NomM = SqlDataResult.DataReader.GetString(1);
                            string NoF = SqlDataResult.DataReader.GetString(2);
                            string NoCrit = SqlDataResult.DataReader.GetString(3);

                            // Criterion already seen: only the supplier of this row is added to
                            // its brand's list, if not there yet.
                            if (this._CritereAndMarque.ContainsKey(NoCrit))
                            {
                                // NoF is null when lienfourmarque has no row for the brand; only
                                // rows with a null brand number are skipped above.
                                if (!this._FournisseursParMarque[NoM].Contains(NoF))
                                    this._FournisseursParMarque[NoM].Add(NoF);
                            }
                            else
                            {
                                // Example: rows (C1, M, F1) then (C1, M, F2) give
                                // CritereAndMarque[C1] = M, Marques[M] = its name and
                                // FournisseursParMarque[M] = [F1, F2].
                                this._CritereAndMarque.Add(NoCrit, NoM);
                                if (!this._Marques.ContainsKey(NoM))
                                {
                                    this._Marques.Add(NoM, NomM);
                                    List<string> list = new List<string>();
                                    list.Add(NoF);
                                    this._FournisseursParMarque.Add(NoM, list);
                                }
                            }
                        }
                    }
                    break;
                case 1:
                    // Cleared for the same reason as the brand maps, so a reload starts empty.
                    this._Articles.Clear();
                    this._TTaxesParArticle.Clear();

                    while (SqlDataResult.DataReader.Read())
                    {
                        InfosArticle Info = new InfosArticle();
                        Info.No_Article = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article"));
                        // The quantity counted as available is stock plus quantity already on
                        // order, e.g. stock 2 and cde 0 give 2.
                        Info.QteEnStock = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_stock")) + SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("a_cde"));
                        Info.PA = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
                        Info.PAHC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pahc"));
                        // p_pv comes from a LEFT JOIN on the default pricing, so an article
                        // without a price row reads a null PV, which GetDecimal gives as 0.
                        Info.PV = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv"));
                        LTauxTaxe taxe1 = new LTauxTaxe();
                        taxe1.Taux = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1"));
                        LTauxTaxe taxe2 = new LTauxTaxe();
                        taxe2.Taux = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2"));
                        // Dictionary.Add throws ArgumentException if the same article number comes
                        // back twice.
                        this._Articles.Add(Info.No_Article, Info);
                        // The array order matters: detcde reads index 0 as taxe1 and index 1 as
                        // taxe2.
                        this._TTaxesParArticle.Add(Info.No_Article, new LTauxTaxe[]{taxe1,taxe2});
                        
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the first supplier listed for the criterion's brand, or "" when query 0 recorded
        /// no brand for the criterion; "" is then grouped on like any other supplier number.
        /// </summary>
        private string GetNoFournFromNoCritmod(string no_critmod)
        {
            if (this._CritereAndMarque.ContainsKey(no_critmod))
                return this._FournisseursParMarque[this._CritereAndMarque[no_critmod]][0];
            return "";
        }


        /// <summary>
        /// Works in two passes over the transfer lines: the first creates one order header per
        /// distinct receiving store and supplier that has at least one short detail, and the second
        /// builds the line and detail inserts under each header. The log gets a warning for each
        /// covered detail and an information entry for each converted line.
        /// </summary>
        public Instructions SaveCommandes(out LogWriter logWriter)
        {
            TEntCdes CdesAFaire = new TEntCdes();
            logWriter = new LogWriter(string.Format("Conversion de la CI «{0}»", RepCommon.ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(this._Transfert.CodeTransfert))),TypeLogApplicatif.ConvertCItoCommande);
            logWriter.DateTime = DateTime.Now;

            foreach(ManageTransfertLigne TraLig in this._Transfert.LignesTra)
            {
                foreach(ManageTransfertDetail TraDet in TraLig)
                {
                    // Strictly greater: a request equal to the available quantity counts as
                    // covered and orders nothing.
                    if (TraDet.QteATransferer > this._Articles[TraDet.NoArticleR].QteEnStock)
                    {
                        TEntCde cdeAFaire = null;
                        // Linear search over the headers created so far, matching on receiving
                        // store and supplier.
                        foreach (TEntCde cde in CdesAFaire)
                        {
                            if (cde.No_Magasin == TraLig.NoMagasinR && cde.No_Fournisseur == GetNoFournFromNoCritmod(TraLig.NoCritmod))
                            {
                                cdeAFaire = cde;
                                break;
                            }
                        }

                        if (cdeAFaire == null)
                        {
                            cdeAFaire = new TEntCde();
                            cdeAFaire.No_Magasin = TraLig.NoMagasinR;
                            cdeAFaire.No_Fournisseur = GetNoFournFromNoCritmod(TraLig.NoCritmod);
                            CdesAFaire.Add(cdeAFaire);
                        }
                    }
                    else
                        logWriter.Add(LoadResources.LoadPack.StringFormat("Des articles de la ligne «{0}» à destination du magasin [(MAG {1})] n'ont pas été ajoutés à la commande car leur stock doit être suffisant ou ils sont déjà en commande.",RepCommon.ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(TraLig.CodeLigne)),TraLig.NoMagasinR), Typeligne.Warning);
                }
            }

            // Holds only the header inserts; line and detail inserts are nested in each header's
            // Instructions.
            Instructions Instrucs = new Instructions();

            foreach (TEntCde cde in CdesAFaire)
            {
                // Header values come from the transfer: its collection, PA coefficient and a label
                // quoting the transfer code formatted by PCode, with maj 0 and flag_type 256.
                InstructionInsert insEntCde = new InstructionInsert("entcde", new Field[]
                {
                    new Field("no_collection",this._Transfert.CollectionTransfert.NoCollection),
                    new Field("no_fournisseur",cde.No_Fournisseur),
                    new Field("no_magasin", cde.No_Magasin),
                    new Field("date_ent",DateTime.Now),
                    new Field("libelle",LoadResources.LoadPack.StringFormat("Généré depuis la commande interne «{0}»", RepCommon.ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(this._Transfert.CodeTransfert)))),
                    new Field("coef_pa",this._Transfert.CoefPA),
                    new Field("maj",0),
                    new Field("flag_type",256)
                }, new AutoCalCul[]
                {
                    new AutoCode("code_ent","no_collection"),
                    new AutoMulti("entmulti")
                });
                Instrucs.Add(insEntCde);

                // One ligcde per critmod within this header, so transfer lines with the same
                // criterion, store and supplier share one order line.
                Dictionary<string, InstructionInsert> insLigcde = new Dictionary<string, InstructionInsert>();
                foreach (ManageTransfertLigne TraLig in this._Transfert.LignesTra)
                {
                    // Same store and supplier key as the first pass, so every line feeding a
                    // header is found again here.
                    if (TraLig.NoMagasinR == cde.No_Magasin && GetNoFournFromNoCritmod(TraLig.NoCritmod) == cde.No_Fournisseur)
                    {
                        InstructionInsert insLigCdeI = null;
                        if (insLigcde.ContainsKey(TraLig.NoCritmod))
                            insLigCdeI = insLigcde[TraLig.NoCritmod];
                        else
                        {
                            insLigCdeI = new InstructionInsert("ligcde", new Field[]
                            {
                                new Field("no_critmod",TraLig.NoCritmod),
                                new Field("date_liv",DateTime.Now)
                            }, new AutoCalCul[]
                            {
                                new AutoCode("code_ligne","no_entcde"),
                                new AutoMulti("ligmulti")
                            });
                            insLigcde.Add(TraLig.NoCritmod, insLigCdeI);
                        }

                        foreach (ManageTransfertDetail TraDet in TraLig)
                        {
                            InfosArticle infosArt = this._Articles[TraDet.NoArticleR];
                            LTauxTaxe[] lTaux = this._TTaxesParArticle[TraDet.NoArticleR];

                            // Covered articles get no detail row.
                            if (TraDet.QteATransferer <= infosArt.QteEnStock)
                                continue;

                            // This loop adds a detail only for articles of the line whose stock
                            // does not cover the request, with qt_cde = QteATransferer - QteEnStock.
                            // Example: transfer 5, stock 3 plus on order 1 gives qt_cde
                            // 1.
                            InstructionInsert insDetCdeI = new InstructionInsert("detcde", new Field[]
                            {
                                new Field("no_article",TraDet.NoArticleR),
                                new Field("qt_cde",TraDet.QteATransferer - infosArt.QteEnStock),
                                new Field("pa",infosArt.PA),
                                new Field("pa_hc",infosArt.PAHC),
                                new Field("pv",infosArt.PV),
                                new Field("taxe1",lTaux[0].Taux),
                                new Field("taxe2",lTaux[1].Taux)
                            });
                            insLigCdeI.Instructions.Add(insDetCdeI);
                        }

                        // Logged for every transfer line matching the header, and its ligcde
                        // exists even when all its details were skipped as covered.
                        logWriter.Add(LoadResources.LoadPack.StringFormat("Ligne «{0}» à destination du magasin [(MAG {1})] convertie.",RepCommon.ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(TraLig.CodeLigne)), TraLig.NoMagasinR), Typeligne.Information);
                    }
                }

                // The line inserts are attached after the loop, so a ligcde reused by several
                // transfer lines is added to the header only once.
                foreach (InstructionInsert insl in insLigcde.Values)
                    insEntCde.Instructions.Add(insl);
            }

            // No header means no detail exceeded its available quantity; Instrucs is then empty.
            if(CdesAFaire.Count == 0)
                logWriter.Add(LoadResources.LoadPack.StringFormat("La commande interne «{0}» n'a pas pu être transformée en commande. Il est probable que le stock soit suffisant ou que tous les articles soient déjà en commande.", RepCommon.ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(this._Transfert.CodeTransfert))),Typeligne.Warning);

            // The caller receives the instructions unexecuted and decides when to run them.
            return Instrucs;
        }
    }
}
