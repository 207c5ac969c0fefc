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
    /// Lecture des infomations article (avec taille globale) [Réserver pour le PÔle de gestion 5.X.X]
    /// </summary>
    public class InfosArticleBis : IInfosReader
    {
        #region Propriétées accèssibles en lecture

        /// <summary>
        /// Talle globale de l'article
        /// </summary>
        public InfosTaille Taille
        {
            get
            {
                return _Taille;
            }
        }

        /// <summary>
        /// Numéro d'article
        /// </summary>
        public string No_Article
        {
            get
            {
                return _No_Article;
            }
        }

        /// <summary>
        /// Numéro du critère de modèle
        /// </summary>
        public string No_Critmod
        {
            get
            {
                return _No_Critmod;
            }
        }

        /// <summary>
        /// Numéro du magasin de stockage de l'article
        /// </summary>
        public string No_Magasin
        {
            get
            {
                return _No_Magasin;
            }
        }

        /// <summary>
        /// Quantité reçue en Sac01 (année en cours)
        /// </summary>
        public int Cde
        {
            get
            {
                return _Cde;
            }
        }

        /// <summary>
        /// Quantité reçue en Sac02 (année en cours)
        /// </summary>
        public int Std
        {
            get
            {
                return _Std;
            }
        }

        /// <summary>
        /// Quantité livrée (année en cours)
        /// </summary>
        public int Qlv
        {
            get
            {
                return _Qlv;
            }
        }

        /// <summary>
        /// Quantité vendue en remise client (année en cours)
        /// </summary>
        public int Qrc
        {
            get
            {
                return _Qrc;
            }
        }

        /// <summary>
        /// Quantité en remise à la détail omise de compta (année en cours)
        /// </summary>
        public int Qrd
        {
            get
            {
                return _Qrd;
            }
        }

        /// <summary>
        /// Quantité en offert au tarif (année en cours)
        /// </summary>
        public int Qvt
        {
            get
            {
                return _Qvt;
            }
        }

        /// <summary>
        /// Quantité en soumise à commission (année en cours)
        /// </summary>
        public int Qsm
        {
            get
            {
                return _Qsm;
            }
        }

        /// <summary>
        /// Quantité en retour en stock (année en cours)
        /// </summary>
        public int Qrev
        {
            get
            {
                return _Qrev;
            }
        }

        /// <summary>
        /// Quantité en retour hors stock (année en cours)
        /// </summary>
        public int Qret
        {
            get
            {
                return _Qret;
            }
        }

        /// <summary>
        /// Stock réel en Sac21 
        /// </summary>
        public int Stock
        {
            get
            {
                return _Stock;
            }
        }

        /// <summary>
        /// Premier prix d'amchat
        /// </summary>
        public decimal Premier_PA
        {
            get
            {
                return _Premier_PA;
            }
        }

        /// <summary>
        /// Prix d'achat hors charge
        /// </summary>
        public decimal PA_HC
        {
            get
            {
                return _PA_HC;
            }
        }

        /// <summary>
        /// Prix d'achat en devise article établissement
        /// </summary>
        public decimal PA
        {
            get
            {
                return _PA;
            }
        }

        /// <summary>
        /// Prix d'achat moyen pondéré en devise article établissement
        /// </summary>
        public decimal Pamp
        {
            get
            {
                return _Pamp;
            }
        }

        /// <summary>
        /// Date premiere vente dans l'année
        /// </summary>
        public DateTime Premiere_Date_Vte
        {
            get
            {
                return _Premiere_Date_Vte;
            }
        }

        /// <summary>
        /// Date dernière vente dans l'année
        /// </summary>
        public DateTime Derniere_Date_Vte
        {
            get
            {
                return _Derniere_Date_Vte;
            }
        }

        #region IInfosReader Members

        /// <summary>
        /// A new instance is built on every call, so callers never share it. It holds empty
        /// strings, zero quantities and prices, DateTime.MinValue dates and InfosTaille.Empty.
        /// </summary>
        public static InfosArticleBis Empty
        {
            get { return new InfosArticleBis();}
        }

        #endregion
        #endregion

        #region VARIABLES PRIVEES

        private string _No_Article = "";
        private string _No_Critmod = "";
        private string _No_Magasin = "";
        private int _Cde = 0;
        private int _Std = 0;
        private int _Qlv = 0;
        private int _Qrc = 0;
        private int _Qrd = 0;
        private int _Qvt = 0;
        private int _Qsm = 0;
        private int _Qrev = 0;
        private int _Qret = 0;
        /// <summary>
        /// DateTime.MinValue means no sale date was read, because CreateFromDataReader keeps this
        /// default when the column is NULL.
        /// </summary>
        private DateTime _Premiere_Date_Vte = DateTime.MinValue;
        private DateTime _Derniere_Date_Vte = DateTime.MinValue;
        private decimal _Premier_PA = 0;
        private decimal _PA_HC = 0;
        private decimal _PA = 0;
        private decimal _Pamp = 0;
        private int _Stock = 0;
        private InfosTaille _Taille = InfosTaille.Empty;

        #endregion

        /// <summary>
        /// The constructor is private, so instances come only from Empty and the static factories.
        /// </summary>
        private InfosArticleBis()
        {

        }

        /// <summary>
        /// Récupère les champs SQL nécessaire pour la génération d'informations dans les états.
        /// </summary>
        /// <param name="Article_alias">Nom du lien sur la table Article</param>
        /// <param name="Taille_alias">Nom du lien sur la table Libtaille</param>
        /// <returns>Champs SQLs</returns>
        public static string GetSqlFields(string Article_alias, string Taille_alias)
        {
            // Each column is aliased as "<alias>_<column>", so alias "a" gives "a.no_article as
            // a_no_article". CreateFromDataReader finds columns by these names, so both must use
            // the same alias and suffixes. The size fields follow after a comma, under their own
            // alias.
            return string.Format(
                "{0}.no_article as {0}_no_article,"
                + " {0}.no_critmod as {0}_no_critmod,"
                + " {0}.no_magasin as {0}_no_magasin,"
                + " {0}.cde as {0}_cde,"
                + " {0}.std as {0}_std,"
                + " {0}.qlv as {0}_qlv,"
                + " {0}.qrc as {0}_qrc,"
                + " {0}.qrd as {0}_qrd,"
                + " {0}.qvt as {0}_qvt,"
                + " {0}.qsm as {0}_qsm,"
                + " {0}.qrev as {0}_qrev,"
                + " {0}.qret as {0}_qret,"
                + " {0}.premiere_date_vte as {0}_premiere_date_vte,"
                + " {0}.derniere_date_vte as {0}_derniere_date_vte,"
                + " {0}.premier_pa as {0}_premier_pa,"
                + " {0}.pa_hc as {0}_pa_hc,"
                + " {0}.pa_hc as {0}_pa_hc,"
                + " {0}.pa as {0}_pa,"
                + " {0}.pamp as {0}_pamp,"
                + " {0}.stock as {0}_stock"
                , Article_alias)
                + ", " + InfosTaille.GetSqlFields(Taille_alias);
        }

        /// <summary>
        /// Créer une instance à partir d'un numéro d'article
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="No_Article">Numéro d'article</param>
        /// <returns>Instance créée ou null en cas d'inexistance</returns>
        public static InfosArticleBis CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No_Article)
        {
            // Type 0 looks up by article number. Only the first row is kept when several match,
            // and null is returned when none match.
            InfosArticleBis[] Infos = CreateFromNos(LoadingTraitment, SqlPool, 0, No_Article);

            if (Infos.Length < 1)
                return null;
            
            return Infos[0];
        }

        /// <summary>
        /// Créer une instance à partir d'un numéro d'article
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="No_CritMod">Numéro de critère de modèle</param>
        /// <param name="No_LibTaille">Numéro de libellé de taille</param>
        /// <param name="No_Magasin">Numéro de magasin de stockage</param>
        /// <returns>Instance créée ou null en cas d'inexistance</returns>
        public static InfosArticleBis CreateFromNo(
            ProgressTraitment LoadingTraitment,
            ISqlConnectionsPool SqlPool,
            string No_CritMod,
            string No_LibTaille,
            string No_Magasin
        )
        {
            // Type 1 expects exactly three values, in this order: model criterion, size label
            // number, store number.
            InfosArticleBis[] Infos =
                CreateFromNos(LoadingTraitment, SqlPool, 1, No_CritMod, No_LibTaille, No_Magasin);

            if (Infos.Length < 1)
                return null;

            return Infos[0];
        }

        /// <summary>
        /// Créer des instances à partir de numéros d'articles
        /// </summary>
        /// <param name="LoadingTraitment">Informations de traitement</param>
        /// <param name="SqlPool">Accès à la base SQL</param>
        /// <param name="Nos">Numéros d'articles</param>
        /// <returns>Instance créées</returns>
        public static InfosArticleBis[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, int Type, params string[] Nos)
        {
            string Query = "";
            switch(Type)
            {
                // Type 0 accepts any number of article numbers and turns them into one IN list
                // through StringSQL.GenerationIN.
                case 0:
                    Query = "SELECT " + GetSqlFields("a", "lt") +
                        " FROM article AS a" +
                        " LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille)" +
                        " WHERE a.no_article IN (" + StringSQL.GenerationIN(Nos) + ")";
                    break;
                case 1:
                    // Nos[0], Nos[1] and Nos[2] are indexed directly, so fewer than three values
                    // throws IndexOutOfRangeException. Each value is placed inside quotes after
                    // its single quotes are doubled.
                    Query = string.Format("SELECT {0} FROM article AS a" +
                        " LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille)" +
                        " WHERE a.no_critmod = '{1}' AND a.no_libtaille = '{2}' AND a.no_magasin = '{3}'",
                    GetSqlFields("a", "lt"), EscapeSql(Nos[0]), EscapeSql(Nos[1]), EscapeSql(Nos[2]));
                    break;
            }
            SQLDirectReader SqlReader = new SQLDirectReader(SqlPool, Query);

            List<InfosArticleBis> loadedInfos = new List<InfosArticleBis>();
            // The handler adds to the captured list directly. ContextData is set only so the
            // reader carries the same list.
            SqlReader.ContextData = loadedInfos;
            SqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    // CancelCheck runs once per row, so a cancel request on the progress treatment
                    // stops the read between rows rather than after the whole result.
                    Reader.CancelCheck();

                    // The aliases "a" and "lt" must match the ones used when the query was built,
                    // or GetOrdinal cannot find the columns.
                    loadedInfos.Add(InfosArticleBis.CreateFromDataReader("a", "lt", SqlDataResult.DataReader));
                }
            };
            SqlReader.Execute(LoadingTraitment);
            
            // When no row matches, the result is an empty array, never null.
            return loadedInfos.ToArray();
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its SQL literal, so O'Neil becomes
            // O''Neil. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Créer une instance à partir d'une position dans un DataReader
        /// </summary>
        /// <param name="alias">Alias de la table Article</param>
        /// <param name="Taille_alias">Alias de la table LibTaille</param>
        /// <param name="DataReader">Position dans le DataReader</param>
        /// <returns>Instance créée</returns>
        public static InfosArticleBis CreateFromDataReader(string alias, string Taille_alias, IDataReader DataReader)
        {
            InfosArticleBis Infos = new InfosArticleBis();
            // Only the two sale dates are checked for NULL. A NULL in any other column makes the
            // typed getter throw, and this stops the whole load.
            Infos._No_Article = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_article"));
            Infos._No_Critmod = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_critmod"));
            Infos._No_Magasin = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_magasin"));

            Infos._Cde = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_cde"));
            Infos._Std = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_std"));
            Infos._Qlv = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_qlv"));
            Infos._Qrc = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_qrc"));
            Infos._Qrd = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_qrd"));
            Infos._Qvt = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_qvt"));
            Infos._Qsm = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_qsm"));
            Infos._Qrev = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_qrev"));
            Infos._Qret = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_qret"));
            // GetOrdinal is looked up once for the NULL test and again for the read, and both
            // lookups use the same column name.
            if (!DataReader.IsDBNull(DataReader.GetOrdinal(alias + "_premiere_date_vte")))
                Infos._Premiere_Date_Vte = DataReader.GetDateTime(DataReader.GetOrdinal(alias + "_premiere_date_vte"));
            if (!DataReader.IsDBNull(DataReader.GetOrdinal(alias + "_derniere_date_vte")))
                Infos._Derniere_Date_Vte = DataReader.GetDateTime(DataReader.GetOrdinal(alias + "_derniere_date_vte"));
            Infos._Premier_PA = DataReader.GetDecimal(DataReader.GetOrdinal(alias + "_premier_pa"));
            Infos._PA_HC = DataReader.GetDecimal(DataReader.GetOrdinal(alias + "_pa_hc"));
            Infos._PA = DataReader.GetDecimal(DataReader.GetOrdinal(alias + "_pa"));
            Infos._Pamp = DataReader.GetDecimal(DataReader.GetOrdinal(alias + "_pamp"));

            Infos._Stock = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_stock"));

            // The size is read from the same row under its own alias. With the LEFT JOIN, an
            // article with no size label row gives NULL size columns to InfosTaille.
            Infos._Taille = InfosTaille.CreateFromDataReader(Taille_alias, DataReader);            

            return Infos;
        }

        /// <summary>
        /// Retourne une chaine de caractère représentant les informations.
        /// </summary>
        /// <returns>Chaine</returns>
        public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam)
        {
            // Only the article number is returned, in upper case.
            return _No_Article.ToUpper();
        }
    }
}
