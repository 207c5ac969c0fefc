/*
 * Holds the read-only configuration of one web site, loaded from the si_site table together with
 * its store, currency, country and company rows. All and CreateFromNos build the same SELECT from
 * GetSqlFields with fixed aliases, hand an SQLDirectReader a List through ContextData, and
 * register loadFromNo_DatasTraitment, which turns each row into an instance through
 * CreateFromDataReader. CreateFromNo keeps only the first result of CreateFromNos. With a private
 * constructor, instances come only from these factories or from Empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RepGestionSQL;
using System.Data;
using RepCommon;
using TemplateObjet;
using sydaZo.GestionCdes.Enums;
using sydaZo.Parametrage;

namespace sydaZo.GestionCdes
{
    public class ConfigSiteInternet
    {
        private string _NoSite = "";
        private string _Libelle = "";
        private string _Nom = "";
        private InfosReaders.InfosMagasin _Magasin = InfosReaders.InfosMagasin.Empty;
        private string _No_Vendeur = "";
        private int _Caisse;
        /// <summary>
        /// Defaults that apply only to Empty; CreateFromDataReader overwrites the whole value with
        /// the flags column, so a loaded site keeps none of these bits unless the column has them.
        /// </summary>
        private FlagsConfigSite _Options = FlagsConfigSite.MailEnabled | FlagsConfigSite.RatingPostModeration | FlagsConfigSite.RatingEnabled;
        private string _No_Profil_Preparation = "";
        private StockMethod _StockMethod;
        private bool _StockDiffere;

        //Pas de setters privés ici, vu que ce sont pour l'instant des wrappers vers les données
        public string NoSite { get { return this._NoSite; } }
        public string Libelle { get { return this._Libelle; } }
        public string Nom { get { return this._Nom; } }
        public InfosReaders.InfosMagasin Magasin { get { return this._Magasin; } }
        public string No_Vendeur { get { return this._No_Vendeur; } }
        public int Caisse { get { return this._Caisse; } }
        public FlagsConfigSite Options { get { return this._Options; } }
        public StockMethod StockMethod { get { return this._StockMethod; } }
        public bool StockDiffere { get { return this._StockDiffere; } }

        public string No_Profil_Preparateur { get { return this._No_Profil_Preparation; } }

        /// <summary>
        /// Replaced in CreateFromDataReader by the XML from mails_template, with a fresh default
        /// put back when that deserialization gives null.
        /// </summary>
        private ParametrageMails _ParametreMails = new ParametrageMails();
        public ParametrageMails ParametreMails { get { return this._ParametreMails; } }

        /// Paramètres spécifiques au site de façon globale
        /// Dépend fortement du site et de son template pour les paramètres utilisés
        /// il s'agit du Container.
        public ConfigSite ExtendedConfig = new ConfigSite();
        
        /// <summary>
        /// Pour l'instant, ça ne sert qu'à remplir un controle.
        /// Ceci dit, n'hésitez pas à vous resservir de ce code si voulez retrouver un site web de base, peu importe la créa en cours dessus
        /// </summary>
        public static ConfigSiteInternet Empty
        {
            get
            {
                // Each access builds a new instance with the field defaults, so callers never
                // share one empty object.
                return new ConfigSiteInternet();
            }
        }

        private ConfigSiteInternet()
        {

        }

        /// <summary>
        /// Each site column is aliased "&lt;alias&gt;_&lt;column&gt;", which is the name
        /// CreateFromDataReader looks up with GetOrdinal; for example site_alias "sic" gives
        /// "sic.libelle AS sic_libelle". The trailing ", " joins this list to the store fields, and
        /// the aliases passed here must match those later given to CreateFromDataReader.
        /// </summary>
        public static string GetSqlFields(string site_alias, string mag_alias, string pays_alias, string monnaie_alias, string soc_alias, string pays_soc_alias)
        {
            return string.Format(@"{0}.no_si_site AS {0}_no_si_site, {0}.libelle AS {0}_libelle, {0}.title AS {0}_title, {0}.flags AS {0}_flags, {0}.no_vendeur AS {0}_no_vendeur, {0}.caisse AS {0}_caisse, {0}.no_magasin AS {0}_no_magasin, {0}.no_profil AS {0}_no_profil, {0}.mails_template AS {0}_mails_template, {0}.stock_method AS {0}_stock_method, {0}.stock_differe AS {0}_stock_differe, {0}.params AS {0}_params, ", site_alias) +
                InfosReaders.InfosMagasin.GetSqlFields(mag_alias, pays_alias, monnaie_alias, soc_alias, pays_soc_alias);
        }

        public static ConfigSiteInternet CreateFromNo(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, string No)
        {
            // Returns null when no site matches the number.
            ConfigSiteInternet[] cd = CreateFromNos(LoadingTraitment, SqlPool, No);
            if (cd.Length < 1) { return null; }
            else { return cd[0]; }
        }

        public static ConfigSiteInternet[] All(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool)
        {
            // Only sites whose quarantaine flag is 0 are listed; the LEFT JOINs keep a site even
            // when it has no matching store row.
            SQLDirectReader SiteReader = new SQLDirectReader(SqlPool,
                @"SELECT " + GetSqlFields("sic", "mag", "pay", "mon", "soc", "psoc") +
                @" FROM si_site AS sic LEFT JOIN magasin AS mag ON (mag.no_magasin = sic.no_magasin) LEFT JOIN monnaies AS mon ON (mon.no_monnaies = mag.no_monnaies) LEFT JOIN pays AS pay ON (pay.no_pays = mag.no_pays) LEFT JOIN societe AS soc ON (soc.no_societe = mag.no_societe) LEFT JOIN pays AS psoc ON (psoc.no_pays = soc.no_pays) WHERE sic.quarantaine = 0");

            List<ConfigSiteInternet> List = new List<ConfigSiteInternet>();
            SiteReader.ContextData = List;
            // The handler finds the target list through ContextData, so ContextData must be set
            // before Execute.
            SiteReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            SiteReader.Execute(LoadingTraitment);
            return List.ToArray();
        }

        public static ConfigSiteInternet[] CreateFromNos(TemplateObjet.ProgressTraitment LoadingTraitment, RepGestionSQL.ISqlConnectionsPool SqlPool, params string[] Nos)
        {
            // Unlike All, this query has no quarantine filter, so quarantined sites are returned
            // when asked for by number.
            SQLDirectReader SiteReader = new SQLDirectReader(SqlPool,
                @"SELECT " + GetSqlFields("sic", "mag", "pay", "mon", "soc", "psoc") +
                @" FROM si_site AS sic LEFT JOIN magasin AS mag ON (mag.no_magasin = sic.no_magasin) LEFT JOIN monnaies AS mon ON (mon.no_monnaies = mag.no_monnaies) LEFT JOIN pays AS pay ON (pay.no_pays = mag.no_pays) LEFT JOIN societe AS soc ON (soc.no_societe = mag.no_societe) LEFT JOIN pays AS psoc ON (psoc.no_pays = soc.no_pays) WHERE sic.no_si_site IN (" + RepCommon.StringSQL.GenerationIN(Nos) + ")");

            List<ConfigSiteInternet> List = new List<ConfigSiteInternet>();
            SiteReader.ContextData = List;
            SiteReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            SiteReader.Execute(LoadingTraitment);
            return List.ToArray();
        }

        /// <summary>
        /// The aliases here are hard-coded and must match the ones used in the SELECT built by All
        /// and CreateFromNos. One InfosReaderAntiDoubleInstance is shared by all rows of the result
        /// set.
        /// </summary>
        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            InfosReaders.InfosReaderAntiDoubleInstance adi = new InfosReaders.InfosReaderAntiDoubleInstance();
            List<ConfigSiteInternet> List = (List<ConfigSiteInternet>) Reader.ContextData;

            while (SqlDataResult.DataReader.Read())
            {
                // Checked once per row, so a cancelled load stops between two rows.
                Reader.CancelCheck();
                List.Add(ConfigSiteInternet.CreateFromDataReader("sic", "mag", "pay", "mon", "soc", "psoc", SqlDataResult.DataReader, adi));
            }
        }

        /// <summary>
        /// Every column is read with a typed getter and no DBNull test, so each of these site
        /// columns must hold a value.
        /// </summary>
        public static ConfigSiteInternet CreateFromDataReader(string alias, string mag_alias, string pays_alias, string monnaies_alias, string soc, string pays_soc, IDataReader DataReader, InfosReaders.InfosReaderAntiDoubleInstance adi)
        {
            ConfigSiteInternet New = new ConfigSiteInternet();

            New._NoSite = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_si_site"));
            New._Libelle = DataReader.GetString(DataReader.GetOrdinal(alias + "_libelle"));
            New._Nom = DataReader.GetString(DataReader.GetOrdinal(alias + "_title"));
            New._Magasin = InfosReaders.InfosMagasin.CreateFromDataReader(mag_alias, pays_alias, monnaies_alias, soc, pays_soc, DataReader, adi);
            New._No_Profil_Preparation = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_profil"));

            New._ParametreMails = SerializableXml<ParametrageMails>.LoadFromXML(DataReader.GetString(DataReader.GetOrdinal(alias + "_mails_template")));
            New._Caisse = DataReader.GetInt32(DataReader.GetOrdinal(alias + "_caisse"));
            New._No_Vendeur = DataReader.GetString(DataReader.GetOrdinal(alias + "_no_vendeur"));
            // The stored integer becomes the complete flag set; for example a stored 0 clears mail
            // and rating options.
            New._Options = (FlagsConfigSite)DataReader.GetInt32(DataReader.GetOrdinal(alias + "_flags"));
            New._StockMethod = (StockMethod)DataReader.GetInt32(DataReader.GetOrdinal(alias + "_stock_method"));
            New._StockDiffere = DataReader.GetBoolean(DataReader.GetOrdinal(alias + "_stock_differe"));
            string XmlData = DataReader.GetString(DataReader.GetOrdinal(alias + "_params"));
            // An empty params string keeps the default ConfigSite created with the field.
            if (XmlData != "") { New.ExtendedConfig = SerializableXml<ConfigSite>.LoadFromXML(XmlData); }

            // Done after all reads so the property is never null for callers, even if the mail XML
            // could not be loaded.
            if (New._ParametreMails == null) { New._ParametreMails = new ParametrageMails(); }

            return New;
        }
    }
}
