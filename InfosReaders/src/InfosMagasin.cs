namespace InfosReaders
{
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using TemplateObjet.API;
    using TemplateObjet;
    using RepGestionSQL;
    using RepCommon;
    using Filters;

    /// <summary>
    /// Lecture des information d'un magasin
    /// </summary>
    public class InfosMagasin : IInfosReader
    {
        #region Propriétées accèssibles en lecture

        /// <summary>
        /// Numéro unique du magasin dans la base
        /// </summary>
        public string NoMagasin
        {
            get
            {
                return _NoMagasin;
            }
        }

        private string _NoMagasin = "";

        /// <summary>
        /// Identificateur du magasin dans le développement
        /// </summary>
        public int CodeMagasin
        {
            get
            {
                return _CodeMagasin;
            }
        }

        private int _CodeMagasin = 0;

        /// <summary>
        /// Nom du magasin
        /// </summary>
        public string Libelle
        {
            get
            {
                return _Libelle;
            }
        }

        private string _Libelle = "";

        /// <summary>
        /// Première partie de l'adresse du magasin
        /// </summary>
        public string Adresse1
        {
            get
            {
                return _Adresse1;
            }
        }

        private string _Adresse1 = "";

        /// <summary>
        /// Seconde partie de l'adresse du magasin
        /// </summary>
        public string Adresse2
        {
            get
            {
                return _Adresse2;
            }
        }

        private string _Adresse2 = "";

        /// <summary>
        /// Troisième partie de l'adresse du magasin
        /// </summary>
        public string Adresse3
        {
            get
            {
                return _Adresse3;
            }
        }

        private string _Adresse3 = "";

        /// <summary>
        /// Code postal du magasin
        /// </summary>
        public string CodePostal
        {
            get
            {
                return _CP;
            }
        }

        private string _CP = "";

        /// <summary>
        /// Ville du magasin
        /// </summary>
        public string Ville
        {
            get
            {
                return _Ville;
            }
        }

        private string _Ville = "";

        /// <summary>
        /// Pays du magasin
        /// </summary>
        public InfosPays Pays
        {
            get
            {
                return _Pays;
            }
        }

        private InfosPays _Pays = InfosPays.Empty;

        /// <summary>
        /// Téléphonne du magasin
        /// </summary>
        public string Telephone
        {
            get
            {
                return _Tel;
            }
        }

        private string _Tel = "";

        /// <summary>
        /// Fax du magasin
        /// </summary>
        public string Fax
        {
            get
            {
                return _Fax;
            }
        }

        private string _Fax = "";

        /// <summary>
        /// Email du magasin
        /// </summary>
        public string Email
        {
            get
            {
                return _EMail;
            }
        }

        private string _EMail = "";

        /// <summary>
        /// Website du magasin
        /// </summary>
        public string Website
        {
            get
            {
                return _Website;
            }
        }

        private string _Website = "";

        /// <summary>
        /// Indique si le magasin est en quarantaine
        /// </summary>
        public bool EnQuarantaine
        {
            get
            {
                return _EnQuarantaine;
            }
        }

        private bool _EnQuarantaine = false;

        /// <summary>
        /// Indique si le magasin est visible par l'utilisateur chargé du chargement courant
        /// </summary>
        public bool IsVisibleByLoadingUser
        {
            get
            {
                return _ExistForLoadingUser;
            }
        }

        /// <summary>
        /// Indique si le magasin est visible par l'utilisateur chargé du chargement TraC
        /// </summary>
        public bool IsVisibleByTraC
        {
            get
            {
                return _ExistForTraC;
            }
        }

        /// <summary>
        /// Indique si le magasin est visible par l'utilisateur chargé du chargement TraD
        /// </summary>
        public bool IsVisibleByTraD
        {
            get
            {
                return _ExistForTraD;
            }
        }

        private bool _ExistForLoadingUser = false;
        private bool _ExistForTraC = false;
        private bool _ExistForTraD = false;

        /// <summary>
        /// Dépôt de rattachement du magasin
        /// </summary>
        public InfosMagasin Depot
        {
            get
            {
                return _Depot;
            }
        }

        /// <summary>
        /// Depot is set only by CreateFromBase. An instance built by CreateFromDataReader alone
        /// keeps it null.
        /// </summary>
        private InfosMagasin _Depot;
        /// <summary>
        /// This holds the raw code_depot value. It is used only to link the depot after all stores
        /// are loaded, and it is never null once read.
        /// </summary>
        private string _NoDepot = "";

        /// <summary>
        /// Jours d'ouverture du magasin
        /// </summary>
        public FormatDate.JourBase JourOuvertures
        {
            get
            {
                return _JourOuvertures;
            }
        }

        /// <summary>
        /// Inconnu stays in place only for Empty or a default instance. Rows always overwrite it
        /// with the stored integer.
        /// </summary>
        private FormatDate.JourBase _JourOuvertures = FormatDate.JourBase.Inconnu;

        /// <summary>
        /// Monnaie du magasin
        /// </summary>
        public InfosMonnaie Monnaie
        {
            get
            {
                return _Monnaie;
            }
        }

        private InfosMonnaie _Monnaie = InfosMonnaie.Empty;

        /// <summary>
        /// Indique si le magasin est un dépôt
        /// </summary>
        public bool IsDepot
        {
            get
            {
                return _JeSuisUnDepot;
            }
        }

        private bool _JeSuisUnDepot = false;

        /// <summary>
        /// Societe du magasin
        /// </summary>
        public InfosSociete Societe
        {
            get
            {
                return _Societe;
            }
        }

        private InfosSociete _Societe = InfosSociete.Empty;

        #region IInfosReader Members

        /// <summary>
        /// Every call returns a fresh instance with empty strings, no depot, all visibility flags
        /// false, and empty country, currency and company.
        /// </summary>
        public static InfosMagasin Empty
        {
            get { return new InfosMagasin(); }
        }

        #endregion
        #endregion

        /// <summary>
        /// Constructeur basique
        /// </summary>
        public InfosMagasin()
        { }

        /// <summary>
        /// Récupère les champs SQL nécessaire pour la génération d'informations dans les états.
        /// </summary>
        /// <param name="magasin_alias">Nom du lien sur la table magasin</param>
        /// <param name="pays_alias">Nom du lien sur la table Pays</param>
        /// <returns>Champs SQLs</returns>
        public static string GetSqlFields(string magasin_alias, string pays_alias, string monnaies_magasin_alias, string societe_alias, string pays_soc_alias)
        {
            // The public overload fixes all three visibility expressions to the literal "true".
            // Queries built with it therefore read every store as visible to the loading user,
            // TraC and TraD.
            return GetSqlFields(magasin_alias, pays_alias, monnaies_magasin_alias, societe_alias, pays_soc_alias, "true", "true", "true");
        }

        /// <summary>
        /// The three validity arguments are raw SQL expressions, put in parentheses and selected as
        /// booleans. isdepot is true when at least one store names this store in code_depot. For
        /// example, if stores 2 and 3 both have code_depot equal to store 1's no_magasin, only
        /// store 1 gets isdepot = true. The string ends with ", " so the company fields can follow
        /// directly.
        /// </summary>
        private static string GetSqlFields(string magasin_alias, string pays_alias, string monnaies_magasin_alias, string societe_alias, string pays_soc_alias, string valid_mag_field, string valid_mag_fieldc, string valid_mag_fieldd)
        {
            return string.Format(
                "{0}.no_magasin AS {0}_no_magasin,"
                + " {0}.code_magasin AS {0}_code_magasin,"
                + " {0}.code_depot AS {0}_code_depot,"
                + " (SELECT count(no_magasin) FROM magasin AS {0}_mag2 WHERE {0}_mag2.code_depot = {0}.no_magasin) > 0 AS {0}_isdepot,"
                + " {0}.nom AS {0}_nom,"
                + " {0}.adresse1 AS {0}_adresse1,"
                + " {0}.adresse2 AS {0}_adresse2,"
                + " {0}.adresse3 AS {0}_adresse3,"
                + " {0}.code_postal AS {0}_code_postal,"
                + " {0}.ville AS {0}_ville,"
                + " {0}.tel1 AS {0}_tel1,"
                + " {0}.fax AS {0}_fax,"
                + " {0}.mail1 AS {0}_mail1,"
                + " {0}.web1 AS {0}_web1,"
                + " {0}.jourouverture AS {0}_jourouverture,"
                + " {0}.quarantaine AS {0}_quarantaine,"
                + " ("+ valid_mag_field +") AS {0}_lvalid,"
                + "("+ valid_mag_fieldc +") AS {0}_lvalidc,"
                + "("+ valid_mag_fieldd +") AS {0}_lvalidd,"
                + "{0}.no_pays AS {0}_no_pays, "
                , magasin_alias)
                + InfosSociete.GetSqlFields(societe_alias, pays_soc_alias) 
                + ", " + InfosMonnaie.GetSqlFields(monnaies_magasin_alias)
                + ", " + InfosPays.GetSqlFields(pays_alias);
        }

        /// <summary>
        /// Créer une instance à partir d'un numéro e système
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="No">Numéro de magasin</param>
        /// <returns></returns>
        public static InfosMagasin CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No)
        {
            InfosMagasin[] Infos = CreateFromNos(LoadingTraitment, SqlPool, No);

            if (Infos.Length < 1)
                return null;

            return Infos[0];
        }


        /// <summary>
        /// Builds the full store query. FilterQuery is called on one FROM clause at a time, and
        /// SQLFilter is read right after each call, because SQLFilter holds the result of the last
        /// call only. Swapping these steps would give one clause's filter to another flag. An empty
        /// filter keeps "true".
        /// </summary>
        private static string _GetQuery(FilterComponent forcedFilter, string where)
        {
            string table_from = " FROM magasin AS mag LEFT JOIN monnaies AS mon ON (mon.no_monnaies = mag.no_monnaies)"
                + " LEFT JOIN pays AS p ON (p.no_pays = mag.no_pays)"
                + " LEFT JOIN societe AS soc ON (soc.no_societe = mag.no_societe)"
                + " LEFT JOIN pays AS psoc ON (psoc.no_pays = soc.no_pays) ";

            // These views are joined so that the filter expressions built for magc and magd can be
            // evaluated in the same row as the store.
            string table_from_validity = "LEFT JOIN _view_magasinc AS magc ON(magc.no_magasinc = mag.no_magasin)"
                    + " LEFT JOIN _view_magasind AS magd ON(magd.no_magasind = mag.no_magasin) ";

            string magasinc_query = " FROM _view_magasinc AS magc ";
            string magasind_query = " FROM _view_magasind AS magd ";

            string validity_main_query = "true";
            string validity_c_query = "true";
            string validity_d_query = "true";
            if (forcedFilter != null)
            {
                forcedFilter.FilterQuery(table_from);
                if (forcedFilter.SQLFilter != "")
                {
                    validity_main_query = forcedFilter.SQLFilter;
                }
                forcedFilter.FilterQuery(magasinc_query);
                if (forcedFilter.SQLFilter != "")
                {
                    validity_c_query = forcedFilter.SQLFilter;
                }
                forcedFilter.FilterQuery(magasind_query);
                if (forcedFilter.SQLFilter != "")
                {
                    validity_d_query = forcedFilter.SQLFilter;
                }

            }


            string Query = "SELECT " + GetSqlFields("mag", "p", "mon", "soc", "psoc"
                , validity_main_query, validity_c_query, validity_d_query)
                + table_from
                + table_from_validity;


            // When a WHERE clause is given, no ORDER BY is added, so the row order is not fixed.
            // Without a WHERE clause, rows come sorted by code_magasin. CreateFromBase picks its
            // fallback depot from this order.
            if (where != null && where != "")
                return Query + " WHERE " + where;
            else
                return Query + " ORDER BY mag.code_magasin";
        }

        /// <summary>
        /// Créer des instances à partir de la base des magasins
        /// </summary>
        /// <param name="loadingTraitment">Informations de traitement</param>
        /// <param name="sqlPool">Accès à la base SQL</param>
        /// <param name="forcedFilter">Filtre de sélection qui outrepasse le filtre de l'utilisateur de personnalisation</param>
        /// <returns></returns>
        public static InfosMagasins CreateFromBase(
            ProgressTraitment loadingTraitment,
            ISqlConnectionsPool sqlPool,
            FilterComponent forcedFilter)
        {
            // A null forcedFilter leaves all three visibility flags true.
            return CreateFromBase(loadingTraitment, new SQLDirectReader(sqlPool, _GetQuery(forcedFilter, null)));
        }

        /// <summary>
        /// Créer des instances à partir de numéros de magasins
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="Nos">Numéros de magasins</param>
        /// <returns></returns>
        public static InfosMagasin[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, params string[] Nos)
        {
            // The whole store table is loaded, with depot links, and then narrowed down by number.
            // Each call reads every store, even for a single number.
            return CreateFromBase(LoadingTraitment, new SQLDirectReader(SqlPool, _GetQuery(null, null))).GetByNos(Nos);
        }

        /// <summary>
        /// Créer des instances à partir de la requêt de base.
        /// </summary>
        /// <param name="LoadingTraitment"></param>
        /// <param name="loadFromReader"></param>
        /// <returns></returns>
        private static InfosMagasins CreateFromBase(ProgressTraitment LoadingTraitment, SQLDirectReader loadFromReader)
        {
            List<InfosMagasin> loadedInfos = new List<InfosMagasin>();
            loadFromReader.ContextData = loadedInfos;
            loadFromReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            loadFromReader.Execute(LoadingTraitment);

            // The first depot in query order becomes the fallback depot for stores whose own depot
            // cannot be found.
            InfosMagasin depot_if_exist = null;
            Dictionary<string, InfosMagasin> NoToMag = new Dictionary<string, InfosMagasin>();

            foreach (InfosMagasin mag in loadedInfos)
            {
                if (mag._JeSuisUnDepot && depot_if_exist == null)
                {
                    depot_if_exist = mag;
                }
                // Dictionary.Add throws ArgumentException when two rows have the same no_magasin,
                // and this aborts the whole load.
                NoToMag.Add(mag._NoMagasin, mag);
            }

            // Linking happens in a second pass because a store's depot may appear later in the
            // result than the store itself.
            foreach (InfosMagasin mag in loadedInfos)
            {
                mag._Depot = null;
                // The fallback depot itself keeps a null Depot. Any other depot is linked through
                // its code_depot like an ordinary store.
                if (mag != depot_if_exist)
                {
                    if (mag._NoDepot != "" && mag._NoDepot != null && NoToMag.ContainsKey(mag._NoDepot))
                    {
                        mag._Depot = NoToMag[mag._NoDepot];
                    }
                    // An empty or unknown code_depot falls back to the first depot. If the result
                    // holds no depot at all, Depot stays null.
                    if (mag._Depot == null)
                    {
                        mag._Depot = depot_if_exist;
                    }
                }
            }
            return new InfosMagasins(loadedInfos);
        }

        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosMagasin> loadedInfos = (List<InfosMagasin>)Reader.ContextData;

            // A new duplicate tracker is created for each result set, so country, currency and
            // company instances are shared only within one read.
            InfosReaderAntiDoubleInstance antiDoubleInstances = new InfosReaderAntiDoubleInstance();

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                loadedInfos.Add(
                    InfosMagasin.CreateFromDataReader("mag", "p", "mon", "soc", "psoc", SqlDataResult.DataReader, antiDoubleInstances));
            }
        }

        /// <summary>
        /// Créer une instance à partir d'une position dans un DataReader
        /// </summary>
        /// <param name="magasin_alias">Alias de la table magasin</param>
        /// <param name="pays_alias">Alias de la table Pays</param>
        /// <param name="DataReader">Position dans le DataReader</param>
        /// <param name="antiDoubleInstances">Gestion des doublons</param>
        /// <returns>Instance créée</returns>
        public static InfosMagasin CreateFromDataReader(string magasin_alias, string pays_alias, string monnaies_magasin_alias,
            string societe_alias, string pays_soc_alias,
            IDataReader DataReader, InfosReaderAntiDoubleInstance antiDoubleInstances
        )
        {
            InfosMagasin Infos = new InfosMagasin();
            Infos._NoMagasin = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_no_magasin"));
            // A null store number makes the method return Empty instead of this partly filled
            // instance.
            if (Infos._NoMagasin == null)
                return Empty;

            Infos._CodeMagasin = DataReader.GetInt32(DataReader.GetOrdinal(magasin_alias + "_code_magasin"));
            Infos._Libelle = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_nom"));
            Infos._Adresse1 = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_adresse1"));
            Infos._Adresse2 = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_adresse2"));
            Infos._Adresse3 = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_adresse3"));
            Infos._CP = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_code_postal"));
            Infos._Fax = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_fax"));
            Infos._Tel = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_tel1"));
            Infos._Ville = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_ville"));
            Infos._EMail = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_mail1"));
            Infos._Website = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_web1"));
            Infos._EnQuarantaine = DataReader.GetBoolean(DataReader.GetOrdinal(magasin_alias + "_quarantaine"));
            Infos._NoDepot = "";
            // Any error while reading code_depot, such as a missing column or a NULL value, is
            // ignored and leaves the depot number "".
            try
            {
                Infos._NoDepot = DataReader.GetString(DataReader.GetOrdinal(magasin_alias + "_code_depot"));
                if (Infos._NoDepot == null)
                    Infos._NoDepot = "";   
            }
            catch
            {
            }

            Infos._JeSuisUnDepot = DataReader.GetBoolean(DataReader.GetOrdinal(magasin_alias + "_isdepot"));
            Infos._ExistForLoadingUser = DataReader.GetBoolean(DataReader.GetOrdinal(magasin_alias + "_lvalid"));
            Infos._ExistForTraC = DataReader.GetBoolean(DataReader.GetOrdinal(magasin_alias + "_lvalidc"));
            Infos._ExistForTraD = DataReader.GetBoolean(DataReader.GetOrdinal(magasin_alias + "_lvalidd"));
            // The stored integer is cast to the enum without a range check, so values outside the
            // defined members are kept as they are.
            Infos._JourOuvertures = (FormatDate.JourBase)DataReader.GetInt32(DataReader.GetOrdinal(magasin_alias + "_jourouverture"));
            Infos._Pays = InfosPays.CreateFromDataReader(pays_alias, DataReader);
            Infos._Monnaie = InfosMonnaie.CreateFromDataReader(monnaies_magasin_alias, DataReader);
            // The company reader receives the tracker too, so instances nested inside the company
            // can also be shared.
            Infos._Societe = InfosSociete.CreateFromDataReader(societe_alias, pays_soc_alias, DataReader, antiDoubleInstances);

            // MakeUnique replaces each child with an equal instance already seen in this read, so
            // stores in the same country share one InfosPays object. Without a tracker, each store
            // keeps its own copies.
            if (antiDoubleInstances != null)
            {
                Infos._Pays = antiDoubleInstances.MakeUnique(Infos._Pays);
                Infos._Monnaie = antiDoubleInstances.MakeUnique(Infos._Monnaie);
                Infos._Societe = antiDoubleInstances.MakeUnique(Infos._Societe);
            }

            return Infos;
        }

        /// <summary>
        /// Retourne une chaine de caractère représentant les informations.
        /// </summary>
        /// <returns>Chaine</returns>
        public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam)
        {
            return ProcedureFormatage.NomMagasin(UserParam, _CodeMagasin.ToString(), _Libelle, _Ville, _Societe.Libelle);
        }

        /// <summary>
        /// Test si deux magasins sont les mêmes
        /// </summary>
        /// <param name="otherMagasin">Magasin testé</param>
        /// <returns>True si Magasins ==</returns>
        public bool IsSameEntity(InfosMagasin otherMagasin)
        {
            // Two stores are the same when their no_magasin values match. No other field is
            // compared.
            if (otherMagasin == null || otherMagasin._NoMagasin != _NoMagasin)
                return false;
            return true;
        }
    }
}
