using System;
using System.Data;
using GestionBase;
using GestionBase.ClassWrite;
using InfosReaders;
using RepGestionSQL;
using TemplateObjet;


namespace zenbeVex
{
    /// <summary>
    /// Conteneur des informations relatives à un article pour la création de commandes
    /// </summary>
    public class InfosArticle
    {
        public string No_Article;
        public string No_PrixTarification = "";
        public TLibTaille Taille;
        public SCritMod Critmod;
        public InfosMagasin Magasin;

        public int QteEnStock;
        public int QteVendue;
        public decimal PA;
        public decimal PAHC;
        public decimal Pamp;
        public decimal PV;

        public LTaxes Taxes;

        #region Création

        /// <summary>
        /// Constructeur interne
        /// </summary>
        public InfosArticle()
        {
        }
        /// <summary>
        /// Retourne les champs SQL utilisé pour la requête de chargement
        /// </summary>
        /// <param name="article_alias">alias pour la table article</param>
        /// <param name="prixtarification_alias">alias pour la table prix_tarification</param>
        /// <returns>La chaine SQL</returns>
        public static string GetSqlFields(string article_alias, string prixtarification_alias)
        {
            // Column aliases are prefixed with the table alias (for example "art_stock"), so
            // CreateFromDataReader must be given the same aliases used here.
            return string.Format(
                "{0}.no_article AS {0}_no_article, " +
                "{0}.no_magasin AS {0}_no_magasin, " +
                "{0}.no_libtaille AS {0}_no_libtaille, " +
                "{0}.no_critmod AS {0}_no_critmod, " +
                "{0}.qvt AS {0}_qvt, " +
                "{0}.stock AS {0}_stock, " +
                "{0}.pa AS {0}_pa, " +
                "{0}.pa_hc AS {0}_pa_hc, " +
                "{0}.pamp AS {0}_pamp, " +
                "{1}.no_prix_tarification AS {1}_no_prix_tarification, " +
                "{1}.pv AS {1}_pv ", article_alias, prixtarification_alias);
        }
        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une chaine SQL
        /// </summary>
        /// <param name="value">Valeur à protéger</param>
        /// <returns>La valeur protégée</returns>
        private static string _EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Loads every article (one row per size and store) of the given model, joined to its price
        /// in the given pricing, which may be absent.
        /// </summary>
        private static string _GetQuery(string No_Tarification, string No_Critmod)
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();

            buf.AppendFormat("SELECT {0} ", GetSqlFields("art", "ptar"));
            // The pricing filter sits in the LEFT JOIN rather than the WHERE clause so that
            // articles without a price in this pricing are still returned, with null price
            // columns.
            buf.AppendFormat("FROM article AS art " +
                "LEFT JOIN prix_tarification AS ptar ON (art.no_article = ptar.no_article AND ptar.no_tarification = '{0}') ",
                _EscapeSql(No_Tarification));
            // Both values are inserted into the SQL text after their apostrophes are doubled by
            // _EscapeSql.
            buf.AppendFormat("WHERE art.no_critmod = '{0}'", _EscapeSql(No_Critmod));
            return buf.ToString();
        }
        /// <summary>
        /// Charge les informations à partir de l'article et d'une tarification
        /// </summary>
        /// <param name="LoadingTraitment">Gestionnaire de chargement progressif</param>
        /// <param name="SqlPool">Pool de connexions SQL</param>
        /// <param name="Critmod">Model critère visé</param>
        /// <param name="Magasins">Liste des magasins où le produit se trouve</param>
        /// <param name="taxes">Liste des taxes</param>
        /// <param name="Grille_Tailles">Liste des grilles de tailles, axe par défaut.</param>
        /// <param name="NoTarification">Numéro de la tarification (GEN)</param>
        /// <returns>Les articles</returns>
        public static InfosArticle[] CreateFromBase(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, SCritMod Critmod, System.Collections.Generic.IEnumerable<InfosMagasin> Magasins, System.Collections.Generic.IEnumerable<LTaxes> taxes, TGrille_Taille Grille_Tailles, string NoTarification)
        {
            // The context array passed to Execute is read by position in
            // loadFromNo_DatasTraitment: 0 list, 1 model, 2 stores, 3 size grid, 4 taxes. Both
            // overloads must keep this order.
            SQLDirectReader Reader = new SQLDirectReader(SqlPool, _GetQuery(NoTarification, Critmod.No_Interne));
            System.Collections.Generic.List<InfosArticle> list = new System.Collections.Generic.List<InfosArticle>();

            // The rows are handled by the event handler, which fills the list passed as context,
            // so the list is complete only after Execute returns.
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            
            Reader.Execute(LoadingTraitment, list, Critmod, Magasins, Grille_Tailles, taxes);

            return list.ToArray();
        }
        /// <summary>
        /// Charge les informations à partir de l'article et d'une tarification
        /// </summary>
        /// <param name="LoadingTraitment">Gestionnaire de chargement progressif</param>
        /// <param name="SqlConnection">Connection SQL client</param>
        /// <param name="Critmod">Model critère visé</param>
        /// <param name="Magasins">Liste des magasins où le produit se trouve</param>
        /// <param name="taxes">Liste des taxes</param>
        /// <param name="Grille_Tailles">Liste des grilles de tailles, axe par défaut.</param>
        /// <param name="NoTarification">Numéro de la tarification (GEN)</param>
        /// <returns>Les articles</returns>
        public static InfosArticle[] CreateFromBase(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, SCritMod Critmod, System.Collections.Generic.IEnumerable<InfosMagasin> Magasins, System.Collections.Generic.IEnumerable<LTaxes> taxes, TGrille_Taille Grille_Tailles, string NoTarification)
        {
            // Same loading as the pool overload, run on a given connection; keep both overloads in
            // step.
            SQLDirectReader Reader = new SQLDirectReader(SqlConnection, _GetQuery(NoTarification, Critmod.No_Interne));
            System.Collections.Generic.List<InfosArticle> list = new System.Collections.Generic.List<InfosArticle>();

            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);

            Reader.Execute(LoadingTraitment, list, Critmod, Magasins, Grille_Tailles, taxes);

            return list.ToArray();
        }

        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            System.Collections.Generic.List<InfosArticle> list = (System.Collections.Generic.List<InfosArticle>)((object[])Reader.ContextDatas)[0];

            while (SqlDataResult.DataReader.Read())
            {
                // Checked on every row so that a cancellation requested during a long load stops
                // the reading.
                Reader.CancelCheck();
                InfosArticle article = CreateFromDataReader("art", "ptar",
                        ((object[])Reader.ContextDatas)[2] as System.Collections.Generic.IEnumerable<InfosMagasin>,
                        ((object[])Reader.ContextDatas)[3] as TGrille_Taille,
                        ((object[])Reader.ContextDatas)[4] as System.Collections.Generic.IEnumerable<LTaxes>,
                        SqlDataResult.DataReader);
                // An article of a store that is not in the given list is left out.
                if (article.Magasin == null)
                    continue;
                // The model is not read from the row; every article gets the model object given by
                // the caller.
                article.Critmod = ((object[])Reader.ContextDatas)[1] as SCritMod;
                list.Add(article);
            }
        }
        /// <summary>
        /// Créé un instance d'information à partir d'un enregistrement SQL avec renommage des données.
        /// </summary>
        /// <param name="article_alias">alias pour la table article</param>
        /// <param name="prixtarification_alias">alias pour la table prix_tarification</param>
        /// <param name="Magasins">Liste des magasins disponibles</param>
        /// <param name="Grille_Tailles">Liste des grilles de tailles, axe par défaut.</param>
        /// <param name="listeTaxes">Liste des taxes disponibles</param>
        /// <param name="DataReader">Enregistrement SQL</param>
        /// <returns>L'instance chargé</returns>
        public static InfosArticle CreateFromDataReader(string article_alias, string prixtarification_alias, System.Collections.Generic.IEnumerable<InfosMagasin> Magasins, TGrille_Taille Grille_Tailles, System.Collections.Generic.IEnumerable<LTaxes> listeTaxes, IDataReader DataReader)
        {
            InfosArticle article = new InfosArticle();

            // Article columns are read without a null check, so a null stock, quantity sold or
            // purchase price in the row makes the Get call throw.
            article.No_Article = DataReader.GetString(DataReader.GetOrdinal(article_alias + "_no_article"));
            article.PA = DataReader.GetDecimal(DataReader.GetOrdinal(article_alias + "_pa"));
            article.PAHC = DataReader.GetDecimal(DataReader.GetOrdinal(article_alias + "_pa_hc"));
            article.Pamp = DataReader.GetDecimal(DataReader.GetOrdinal(article_alias + "_pamp"));
            article.QteEnStock = DataReader.GetInt32(DataReader.GetOrdinal(article_alias + "_stock"));
            article.QteVendue = DataReader.GetInt32(DataReader.GetOrdinal(article_alias + "_qvt"));
            // il peut arriver que la tarification pour un produit ne soit pas renseigné
            int ordNoPrix = DataReader.GetOrdinal(prixtarification_alias + "_no_prix_tarification");
            // Without a price row, No_PrixTarification stays empty and PV stays 0.
            if (!DataReader.IsDBNull(ordNoPrix))
                article.No_PrixTarification = DataReader.GetString(ordNoPrix);
            int ordPv = DataReader.GetOrdinal(prixtarification_alias + "_pv");
            if (!DataReader.IsDBNull(ordPv))
                article.PV = DataReader.GetDecimal(ordPv);
        
            // The size is looked up in the size grid given by the caller, so it must contain this
            // article's size.
            article.Taille = Grille_Tailles.LibTailles.RetClassWrite(DataReader.GetString(DataReader.GetOrdinal(article_alias + "_no_libtaille")));
            
            // Récupère le magasin de l'article
            string NoMagasin = DataReader.GetString(DataReader.GetOrdinal(article_alias + "_no_magasin"));
            // If no store matches, Magasin stays null and the article keeps an empty LTaxes.
            foreach (InfosMagasin mag in Magasins)
            {
                if (mag.NoMagasin == NoMagasin)
                {
                    article.Magasin = mag;
                    break;
                }
            }
            // Récupère les taxes du pays de ce magasin
            article.Taxes = new LTaxes();
            // The first tax list for the store's country wins; with none, an empty LTaxes is kept.
            foreach (LTaxes taxe in listeTaxes)
            {
                if (article.Magasin != null && taxe.Pays_Ref == article.Magasin.Pays.NoPays)
                {
                    article.Taxes = taxe;
                    break;
                }
            }

            return article;
        }
        #endregion

        #region conversion
        /// <summary>
        /// Retourne le RArticle correspondant à cet article InfosArticle
        /// </summary>
        /// <param name="no_tarification">Numéro de la tarification</param>
        /// <returns>L'article</returns>
        public RArticle ToRArticle(string no_tarification)
        {
            // Builds a record for saving from this article, with a single price for the given
            // pricing.
            RArticle article = new RArticle();

            article.SetNoArticle(No_Article);

            article.No_LibTaille = Taille.No_Interne;
            article.No_Critmod = Critmod.No_Interne;
            article.No_Magasin = Magasin.NoMagasin;

            // Instancie le prix de tarification
            GestionBase.ClassWrite.TPrix_Tarification prix_tarification = new GestionBase.ClassWrite.TPrix_Tarification();
            // Critère pour la création d'un nouveau prix de tarification
            prix_tarification.No_Article = No_Article;
            prix_tarification.No_Tarification = no_tarification;

            // An empty number here comes from an article that had no price in the loaded pricing.
            prix_tarification.SetNo_Prix_Tarification(No_PrixTarification);

            // Ajout à article
            article.PrixTarifications.Add(prix_tarification);

            // PA, PA_HC and PV are set after ForceNew.
            article.ForceNew();

            article.PA = PA;
            article.PA_HC = PAHC;
            prix_tarification.PV = PV;
            
            return article;
        }
        #endregion
    }
}
