/*
 * Pushes each site's configuration from si_site as a series of <config> name/value elements.
 * ComputeGetDataQuery builds the SQL for three lookup kinds and leaves {0}, {1} and {2}
 * placeholders for the caller to fill. CompletePushMessage runs that query and writes a fixed set
 * of entries for every row. Stored flags, the payment configuration XML and the params XML are
 * also turned into entries. It returns the ids of the sites it wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using RepGestionBase;
using RepGestionSQL;
using TemplateObjet;
using InfosReaders;
using LoadResources;
using sydaZo.GestionCdes;
using sydaZo.GestionCdes.Enums;
using System.Web;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using sydaZo.Parametrage.PaymentsConfig;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherConfig : ipsPusher
    {
        /// <summary>
        /// Adds the site restriction on placeholder {1}, prefixed by AND only when the base class
        /// already appended a condition; returning true tells callers a condition now exists.
        /// </summary>
        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
                StringToComplete.Append(" AND ");

            StringToComplete.Append("t.no_si_site = {1}");

            return true;
        }

        public ipsPusherConfig()
            : base("config", "si_site", "t", 200, LoadPack.PseudoTranslate("Configurations"))
        {
        }

        /// <summary>
        /// Only the value is HTML-encoded (for example "a&lt;b" becomes "a&amp;lt;b"); the name is
        /// written raw, so names must already be XML-safe.
        /// </summary>
        private void AddConfig(PushMessage Message, string OptName, string Value)
        {
            Message.Append("<config>");

            Message.Append("<param_name>");
            Message.Append(OptName);
            Message.Append("</param_name>");

            Message.Append("<param_value>");
            Message.Append(System.Web.HttpUtility.HtmlEncode(Value));
            Message.Append("</param_value>");

            Message.Append("</config>");
        }

        /// <summary>
        /// TypeQuery 0 lists revisions to push, 1 looks rows up by merge key, 2 by primary key; any
        /// other value throws ArgumentException.
        /// </summary>
        public override string ComputeGetDataQuery(ipsSite Config, int TypeQuery)
        {

            StringBuilder Result = new StringBuilder();

            Result.Append("SELECT ");

            // The revision listing reads only ipsrev and the id; the other types read the full row
            // plus template path, currency and photo.
            if (TypeQuery == 0)
                Result.Append("t.ipsrev, t.no_si_site ");
            else
                Result.Append("t.*, tpl.path, mn.symbole, mn.no_monnaies, " +
                    "(SELECT MAX(no_photo) FROM listesequencephoto WHERE no_sequencephoto = t.no_sequencephoto) AS no_photo, " +
                    "t.payment_config, t.params ");

            // LEFT JOINs keep the site row even when its template, store or currency is missing;
            // those columns are then NULL.
            Result.Append("FROM si_site AS t " +
                "LEFT JOIN si_template AS tpl ON (tpl.no_si_template = t.no_si_template) " +
                "LEFT JOIN magasin AS m USING (no_magasin) " +
                "LEFT JOIN monnaies AS mn USING (no_monnaies) " +
                "WHERE ");

            switch (TypeQuery)
            {
                //Recherche des révisions à push
                case 0:
                    // Keeps rows among site ids {1} with a revision above {0}, oldest first, at
                    // most {2} rows.
                    Result.Append("t.no_si_site IN ({1}) AND ");
                    Result.Append(TableAlias);
                    Result.Append(".ipsrev > {0} ORDER BY ipsrev ASC LIMIT {2}");
                    break;
                //Recherche des par merge global sur la référence
                case 1:
                    // The merge key is appended as is, without the table alias.
                    Result.Append(IPSMergeKey);
                    Result.Append(" IN ({0}) ");
                    break;
                case 2:
                    Result.Append(TableAlias);
                    Result.Append(".");
                    Result.Append(SQLPrimaryKey);
                    Result.Append(" IN ({0}) ");
                    break;
                default:
                    throw new ArgumentException();
            }

            return Result.ToString();
        }

        /// <summary>
        /// Runs the query through a reader whose handler writes entries for each row and collects
        /// its id; UpdatedIds is assigned only after Execute returns.
        /// </summary>
        public override void CompletePushMessage(ProgressTraitment PushPreparationTraitment, IDbConnection SqlConnection, PushMessage Message, ipsSite Config, string Query, long revision, out List<string> UpdatedIds)
        {
            List<string> updatedIds = new List<string>();

            SQLDirectReader Recherche = new SQLDirectReader(SqlConnection, Query.ToString());

            Recherche.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                (SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                {
                    // Every row contributes one id and the same ordered sequence of entries.
                    while (SqlDataResult.DataReader.Read())
                    {
                        updatedIds.Add(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_si_site")));

                        AddConfig(Message, "THEME", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("path")));
                        AddConfig(Message, "TITLE", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("title")));
                        AddConfig(Message, "DESCRIPTION", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("description")));
                        AddConfig(Message, "KEYWORDS", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("keywords")));
                        AddConfig(Message, "ESTORE_ID", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_magasin")));
                        AddConfig(Message, "ESTORE_MONEY_ID", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_monnaies")));
                        AddConfig(Message, "ESTORE_MONEY_SYMBOLE", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("symbole")));
                        AddConfig(Message, "PRODUCT_NEW", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("newproducts_days")));
                        AddConfig(Message, "STOCK_METHOD", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("stock_method")));
                        // closed is read as an integer and converted, unlike the string columns
                        // around it.
                        AddConfig(Message, "CLOSED", SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("closed")).ToString());
                        AddConfig(Message, "STOCK_DIFF", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("stock_differe")));
                        AddConfig(Message, "SITE_MAIL", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("contact_mail")));
                        // The "0" fallback applies only if GetString yields null for a site
                        // without photo.
                        AddConfig(Message, "EMPTY_PHOTO_ID", SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_photo")) ?? "0");

                        // HANDLE_RESA is the inverse of DoNotBlockReservation, while PAYMENT_BON
                        // follows PaiementBons directly; with only DoNotBlockReservation set, both
                        // become "0".
                        FlagsConfigSite flags = (FlagsConfigSite)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("flags"));
                        if ((flags & FlagsConfigSite.DoNotBlockReservation) == 0)
                            AddConfig(Message, "HANDLE_RESA", "1");
                        else
                            AddConfig(Message, "HANDLE_RESA", "0");

                        if ((flags & FlagsConfigSite.PaiementBons) == 0)
                            AddConfig(Message, "PAYMENT_BON", "0");
                        else
                            AddConfig(Message, "PAYMENT_BON", "1");

                        string paymentsXml = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("payment_config"));
                        // Payment entries are added only when payment_config holds XML; the parsed
                        // object appends its own entries to the message.
                        if (paymentsXml != null && paymentsXml != "")
                        {
                            IPSPaymentConfig cfg = (IPSPaymentConfig)SerializableXml<IPSPaymentConfig>.LoadFromXMLWithError(paymentsXml);
                            cfg.CompleteConfig(Message);
                        }

                        // A default ConfigSite is kept when params is empty, so GOOGLE_A1 is
                        // written for every row.
                        ConfigSite cs = new ConfigSite();
                        string csXml = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("params"));
                        if (csXml != null && csXml != "")
                            cs = (ConfigSite)SerializableXml<ConfigSite>.LoadFromXMLWithError(csXml);

                        AddConfig(Message, "GOOGLE_A1", cs.GoogleAnalytics);
                    }

                    return;
                }

                );

            Recherche.Execute(PushPreparationTraitment);

            UpdatedIds = updatedIds;
        }
    }
}
