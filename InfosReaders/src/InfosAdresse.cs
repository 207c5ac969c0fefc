namespace InfosReaders
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using TemplateObjet;
    using RepGestionSQL;
    using RepCommon;

    /// <summary>
    /// Lecture des informations d'une adresse
    /// </summary>
    public class InfosAdresse
    {
        #region Propriétées accèssibles en lecture

        /// <summary>
        /// Identificateur de l'adresse
        /// </summary>
        public string NoAdresse
        {
            get
            {
                return _NoAdresse;
            }
        }

        private string _NoAdresse = "";

        /// <summary>
        /// Libellé de l'adresse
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
        /// Première partie de l'adresse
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
        /// Deuxième partie de l'adresse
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
        /// Troisième partie de l'adresse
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
        /// Code postal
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
        /// Ville de l'adresse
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
        /// Pays de l'adresse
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
        /// Raison sociale de l'adresse
        /// </summary>
        public string RaisonSociale
        {
            get
            {
                return _RaisonSociale;
            }
        }

        private string _RaisonSociale = "";

        /// <summary>
        /// Type de l'adresse
        /// </summary>
        public TypeAdresses Type
        {
            get
            {
                return _TypeAdr;
            }
        }

        /// <summary>
        /// Left unset, this holds the enum's zero value, which is what Empty exposes.
        /// </summary>
        private TypeAdresses _TypeAdr;

        /// <summary>
        /// Téléphone de l'adresse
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
        /// Fax de l'adresse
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
        /// Flags de l'adresse
        /// </summary>
        public int Flags
        {
            get
            {
                return _Flags;
            }
        }

        /// <summary>
        /// This holds the flag column converted to an integer. It is 0 for Empty.
        /// </summary>
        private int _Flags = 0;

        #region IInfosReader Members

        public static InfosAdresse Empty
        {
            get { return new InfosAdresse(); }
        }

        #endregion
        #endregion

        /// <summary>
        /// The constructor is private, so instances come only from Empty and the static factories.
        /// </summary>
        private InfosAdresse()
        {

        }

        /// <summary>
        /// Récupère les champs SQL nécessaire pour la génération d'informations dans les états.
        /// </summary>
        /// <param name="adresse_alias">Nom du lien sur la table Adresse</param>
        /// <param name="pays_alias">Nom du lien sur la table Pays</param>
        /// <returns>Champs SQLs</returns>
        public static string GetSqlFields(string adresse_alias, string pays_alias)
        {
            // The country fields are joined into the format string itself. Only {0}, the address
            // alias, is replaced by string.Format.
            return string.Format(
                "{0}.no_adresses AS {0}_no_adresses,"
                + " {0}.libelle AS {0}_libelle,"
                + " {0}.adresse1 AS {0}_adresse1,"
                + " {0}.adresse2 AS {0}_adresse2,"
                + " {0}.adresse3 AS {0}_adresse3,"
                + " {0}.code_postal AS {0}_code_postal,"
                + " {0}.ville AS {0}_ville,"
                + " {0}.raisonsociale AS {0}_raisonsociale,"
                + " {0}.typeadresse AS {0}_typeadresse,"
                + " {0}.tel1 AS {0}_tel1,"
                + " {0}.fax AS {0}_fax,"
                + " {0}.flag AS {0}_flag, "
                + InfosPays.GetSqlFields(pays_alias)
                , adresse_alias);
        }

        /// <summary>
        /// Créer une instance à partir d'un numéro
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="No">Numéro d'adresse</param>
        /// <returns></returns>
        public static InfosAdresse CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No)
        {
            InfosAdresse[] Infos = CreateFromNos(LoadingTraitment, SqlPool, No);

            if (Infos.Length < 1)
                return null;

            return Infos[0];
        }

        /// <summary>
        /// Créer des instances à partir du numéro de membre et du libellé d'une adresse
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="NoMembre">Numéro du membre</param>
        /// <param name="Libelle">Libellé de l'adresse</param>
        /// <returns></returns>
        public static InfosAdresse[] CreateFromMembreLibelle(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string NoMembre, string Libelle)
        {
            // This matches addresses owned directly by the member, and also the address of the
            // member's customer family. Libelle is lowercased before the comparison, so it matches
            // only stored labels that are already lowercase.
            SQLDirectReader Reader = new SQLDirectReader(
                SqlPool,
                "SELECT " + GetSqlFields("adr", "pays")
                + " FROM adresses AS adr"
                + " LEFT JOIN pays AS pays ON (pays.no_pays = adr.no_pays)"
                + " WHERE (adr.no_membre = '" + EscapeSql(NoMembre) + "'"
                    + " OR adr.no_adresses IN (SELECT f.no_adresses FROM membre AS lm"
                                            + " LEFT JOIN familleclient AS f ON (f.no_familleclient = lm.no_familleclient)"
                                            + " WHERE lm.no_membre = '" + EscapeSql(NoMembre) + "'))"
                    + " AND adr.libelle = '" + EscapeSql(Libelle.ToLower()) + "'"
            );

            List<InfosAdresse> loadedInfos = new List<InfosAdresse>();
            Reader.ContextData = loadedInfos;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);

            return loadedInfos.ToArray();
        }

        /// <summary>
        /// Créer une instance à partir du numéro de membre et du libellé d'une adresse
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="NoMembre">Numéro du membre</param>
        /// <param name="Libelle">Libellé de l'adresse</param>
        /// <returns></returns>
        public static InfosAdresse CreateFromFirstMembreLibelle(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string NoMembre, string Libelle)
        {
            InfosAdresse[] infos = CreateFromMembreLibelle(LoadingTraitment, SqlPool, NoMembre, Libelle);
            // When several addresses match, the first row returned is used. Its order is not
            // fixed, because the query has no ORDER BY.
            if (infos != null && infos.Length > 0)
            {
                return infos[0];
            }
            return null;
        }

        /// <summary>
        /// Créer des instances à partir de numéros d'adresse
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="Nos">Numéros d'adresse</param>
        /// <returns></returns>
        public static InfosAdresse[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, params string[] Nos)
        {
            // Any number of address numbers is accepted in one IN list. An empty result gives an
            // empty array, never null.
            SQLDirectReader Reader = new SQLDirectReader(
                SqlPool,
                "SELECT " + GetSqlFields("adr", "pays")
                + " FROM adresses AS adr"
                + " LEFT JOIN pays AS pays ON (pays.no_pays = adr.no_pays)"
                + " WHERE no_adresses IN (" + StringSQL.GenerationIN(Nos) + ")");

            List<InfosAdresse> loadedInfos = new List<InfosAdresse>();
            Reader.ContextData = loadedInfos;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);

            return loadedInfos.ToArray();
        }

        /// <summary>
        /// Créer des instances à partir du numéro du membre
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="No">Numéro du membre</param>
        /// <returns></returns>
        public static InfosAdresse[] CreateFromNoMembre(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No)
        {
            // The subquery gathers the member's own addresses and the family address. The comma
            // join with adresses is limited by the WHERE clause to these two cases.
            string QueryBase = string.Format(@"select ba.no_adresses from membre as bm left join familleclient as bf on (bf.no_familleclient = bm.no_familleclient), adresses AS ba where bm.no_membre = '{0}' and (ba.no_membre = bm.no_membre or ba.no_adresses = bf.no_adresses)", EscapeSql(No));

            SQLDirectReader Reader = new SQLDirectReader(
                SqlPool,
                "SELECT " + GetSqlFields("adr", "pays")
                + " FROM adresses AS adr"
                + " LEFT JOIN pays AS pays ON (pays.no_pays = adr.no_pays)"
                + " WHERE no_adresses IN (" + QueryBase + ")");

            List<InfosAdresse> loadedInfos = new List<InfosAdresse>();
            Reader.ContextData = loadedInfos;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);

            return loadedInfos.ToArray();
        }

        /// <summary>
        /// Doubling single quotes keeps a value inside its SQL literal, so O'Neil becomes O''Neil.
        /// A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosAdresse> loadedInfos = (List<InfosAdresse>)Reader.ContextData;

            // A new duplicate tracker is created for each result set, so countries are shared only
            // among addresses of one read.
            InfosReaderAntiDoubleInstance antiDoubleInstances= new InfosReaderAntiDoubleInstance();
            
            while (SqlDataResult.DataReader.Read())
            {
                // CancelCheck runs once per row, so a cancel request stops the read between rows.
                Reader.CancelCheck();

                loadedInfos.Add(InfosAdresse.CreateFromDataReader("adr", "pays", SqlDataResult.DataReader, antiDoubleInstances));
            }
        }

        /// <summary>
        /// Créer une instance à partir d'une position dans un DataReader
        /// </summary>
        /// <param name="adresse_alias">Alias de la table Adresse</param>
        /// <param name="pays_alias">Alias de la table Pays</param>
        /// <param name="DataReader">Position dans le DataReader</param>
        /// <param name="antiDoubleInstances">Gestion des doublons</param>
        /// <returns>Instance créée</returns>
        public static InfosAdresse CreateFromDataReader(string adresse_alias, string pays_alias, IDataReader DataReader, InfosReaderAntiDoubleInstance antiDoubleInstances)
        {
            InfosAdresse Infos = new InfosAdresse();
            Infos._NoAdresse = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_no_adresses"));
            Infos._Adresse1 = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_adresse1"));
            Infos._Adresse2 = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_adresse2"));
            Infos._Adresse3 = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_adresse3"));
            Infos._CP = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_code_postal"));
            Infos._Fax = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_fax"));
            // The flag is read as text and then converted, so "5" gives 5. A non-numeric value
            // throws FormatException, and a NULL value makes GetString throw.
            Infos._Flags = Convert.ToInt32(DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_flag")));
            Infos._Libelle = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_libelle"));
            Infos._RaisonSociale = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_raisonsociale"));
            Infos._Tel = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_tel1"));
            // Enum.Parse accepts a member name or a numeric string, and the name match is
            // case-sensitive. An unknown name throws ArgumentException, which aborts the load.
            Infos._TypeAdr = (TypeAdresses)Enum.Parse(typeof(TypeAdresses), DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_typeadresse")));
            Infos._Ville = DataReader.GetString(DataReader.GetOrdinal(adresse_alias + "_ville"));

            // The country comes from the same row. With the LEFT JOIN, an address with no country
            // row gives NULL country columns to InfosPays.
            InfosPays pays = InfosPays.CreateFromDataReader(pays_alias, DataReader);
            if (antiDoubleInstances != null)
            {
                pays = antiDoubleInstances.MakeUnique(pays);
            }
            Infos._Pays = pays;

            return Infos;
        }
    }
}
