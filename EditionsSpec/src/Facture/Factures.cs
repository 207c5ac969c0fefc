/*
 * Turns point-of-sale ticket lines into printable customer invoices and passes them to the report
 * engine. OnBuild stores the render culture, raises GetFactureDatas when a loader is subscribed,
 * then defines levels and columns, sorts ListeFactures and emits one data row per invoice detail.
 * The subscribed loader, Factures_GetFactureDatas, runs a chain of queries that fill a dictionary
 * of invoices keyed by sale line number. It loads headers and currencies first, then client
 * contacts, article details, payments and discount lines, and finally supplier addresses through
 * BindFournisseurs. OptionsFactures, read from user parameters at construction, decides how SQL
 * columns are read, where addresses come from, which price and photo columns appear and how
 * invoices are sorted.
 */
using System;
using PdfSharp.Drawing;
using VReport;
using VReport.Constantes;
using System.Collections.Generic;
using VReport.ReportDatas;
using System.Text;
using LoadResources;
using RepCommon;
using TemplateObjet;
using VReport.Formaters;
using Filters;
using RepGestionSQL;
using RepGestionBase.Utilitaire.TacheCron;
using logger;
using VReport.Configuration;
using ParamsCST = TemplateObjet.ParamsControl.ParamsValues;
using System.Globalization;
using TemplateObjet.API;


namespace EditionsSpec.Facture
{
    // Crée des edition de facturation.
    public class Factures : VReport.VReport
    {
        #region Variables publiques
        /// <summary>
        /// Options read from user parameters by GetDefaultOptions in every constructor. The header
        /// reader, BindFournisseurs, GetCulture and OnBuild all branch on them, so any change must
        /// be made before the report is built.
        /// </summary>
        public CronArgsFactures OptionsFactures;
        /// <summary>
        /// When its SQLFilter text is not empty, it becomes the WHERE clause of the header query in
        /// place of explicit sale line numbers. Only one constructor sets it; the others leave it
        /// null.
        /// </summary>
        public readonly FilterComponent Filter;
        /// <summary>
        /// Shipping cost copied onto each invoice that the header reader creates, so it must be
        /// assigned before the data is loaded to reach those invoices.
        /// </summary>
        public decimal FraisDePort;

        /// <summary>
        /// Loader raised by OnBuild with ListeFactures. With no subscriber, OnBuild skips data
        /// collection and renders only invoices already in the list, and OnCreateTraitment declares
        /// one step fewer.
        /// </summary>
        public event GetFactureDataEventHandler GetFactureDatas;
        #endregion

        #region Variables et propriétés privées
        // Permet d'obtenir la devise (et son taux de conversion) associée au ticket.
        // Le nom des monnaies et des taux de conversion sont récupérés séparemment pour permetre la compatibilitée avec
        // les précédents versions de la base Rensaren.
        // La parité de la monnaie est récupérée en fonction de la date des entêtes de tickets (c'est pourquoi
        // il est indispensable de lier entvte et parites).
        public static string GetFilterQuery(string NoDevise)
        {
            // Columns are read by position in facture_reader_DatasTraitment: sale line, debit,
            // date, till, shop code, member, shop number, company number, card code, main and
            // second currency names, two parity/flag pairs, then either the requested currency
            // name with its parity and flag or one empty literal. The literal keeps column 15
            // present when no currency is requested, so the reader can test it for emptiness.
            System.Text.StringBuilder SQLReq = new System.Text.StringBuilder();
            SQLReq.Append("SELECT l.no_ligvte, l.n_debit, UPPER(e.date_vte), e.caisse, m.code_magasin, c.no_membre, e.no_magasin, m.no_societe, code.code, m1.nom ");
            SQLReq.Append(", m2.nom, p1.parite, p1.flag, p2.parite, p2.flag, ");
            SQLReq.Append(NoDevise != "" ? "md.nom, p3.parite, p3.flag " : "'' ");
            SQLReq.Append(" FROM ligvte AS l LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) ");
            SQLReq.Append("LEFT JOIN carte AS c ON (c.no_carte = l.no_carte) LEFT JOIN codecarte AS cc ON (cc.no_carte = c.no_carte) LEFT JOIN code ON (code.no_code = cc.no_code) ");
            SQLReq.Append("LEFT JOIN monnaies AS m1 ON (m1.no_monnaies = m.no_monnaies) ");
            SQLReq.Append("LEFT JOIN monnaies AS m2 ON (m2.no_monnaies = m.no_double_monnaie) ");
            // Single quotes in the currency number are doubled so that the value stays inside the
            // SQL string literal.
            if (NoDevise != "") SQLReq.Append(string.Format("LEFT JOIN monnaies AS md ON (md.no_monnaies = '{0}') ", (NoDevise ?? "").Replace("'", "''")));
            // A parity row matches when the sale date lies in the half-open interval from
            // date_debut up to but excluding date_fin. A sale dated exactly on one period's
            // date_fin therefore takes the next period's row.
            SQLReq.Append("LEFT JOIN parites AS p1 ON (p1.no_monnaies = m1.no_monnaies AND p1.date_debut <= e.date_vte AND p1.date_fin > e.date_vte) ");
            SQLReq.Append("LEFT JOIN parites AS p2 ON (p2.no_monnaies = m2.no_monnaies AND p2.date_debut <= e.date_vte AND p2.date_fin > e.date_vte) ");
            if (NoDevise != "") SQLReq.Append("LEFT JOIN parites AS p3 ON (p3.no_monnaies = md.no_monnaies AND p3.date_debut <= e.date_vte AND p3.date_fin > e.date_vte) ");
            return SQLReq.ToString();
        }

        #endregion

        #region Constructeurs
        // Initialise les spécifications en fonction de la facture passé en paramêtre.
        public Factures(ParamsCST UserParam, FilterComponent Filter, params Facture[] Factures)
            : base(UserParam)
        {
            // These defaults are the options used unless a caller replaces OptionsFactures before
            // building.
            OptionsFactures = GetDefaultOptions(UserParam);

            this.Filter = Filter;

            // The field initializer has already created ListeFactures when this body runs, and the
            // supplied invoices become its content.
            ListeFactures.Clear();
            ListeFactures.AddRange(Factures);

            // Subscribing the loader means OnBuild will also query the database through Filter and
            // append the results after the supplied invoices.
            GetFactureDatas += Factures_GetFactureDatas;
        }

        public Factures(ParamsCST UserParam, params Facture[] Factures)
            : base(UserParam)
        {
            // No loader is subscribed here, so OnBuild renders only the given invoices and does
            // not query invoice data.
            OptionsFactures = GetDefaultOptions(UserParam);

            ListeFactures.Clear();
            ListeFactures.AddRange(Factures);
        }

        /// <summary>
        /// Wraps NoDebit in a one-element array and delegates to the array constructor with the
        /// same recipient settings.
        /// </summary>
        public Factures(ParamsCST UserParam, string NoDebit, Facture.ContactFacture Destinataire, bool Force)
             : this(UserParam, new string[] { NoDebit }, Destinataire, Force)
        {
        }

        /// <summary>
        /// Wraps NoDebit in a one-element array and delegates to the array constructor, which sets
        /// no recipient.
        /// </summary>
        public Factures(ParamsCST UserParam, string NoDebit)
            : this(UserParam, new string[] { NoDebit })
        {
        }

        // Référence l'Annuaire à utiliser et le code barre de la facture à charger.
        public Factures(ParamsCST UserParam, string[] NoDebits, Facture.ContactFacture Destinataire, bool Force)
            : base(UserParam)
        {
            OptionsFactures = GetDefaultOptions(UserParam);

            Filter = null;
            // These numbers become the IN list of the header query; Filter is null here, so the
            // numbers are what the query uses.
            this._No_Debit_To_Render = NoDebits;
            ListeFactures.Clear();
            GetFactureDatas += Factures_GetFactureDatas;

            // The loader applies this recipient. With Force true it replaces every invoice's
            // client and the client query is skipped. With Force false it only fills invoices that
            // have no client number.
            this._Destinataire = Destinataire;
            this._ForceDestinataire = Force;
        }

        public Factures(ParamsCST UserParam, string[] NoDebits)
            : base(UserParam)
        {
            OptionsFactures = GetDefaultOptions(UserParam);

            Filter = null;
            this._No_Debit_To_Render = NoDebits;
            ListeFactures.Clear();
            GetFactureDatas += Factures_GetFactureDatas;

            // Without a recipient, each invoice keeps the client read from the database, or a
            // contact with no number when the sale has no member.
            this._Destinataire = null;
            this._ForceDestinataire = false;
        }
        #endregion

        /// <summary>
        /// Invoices to render, in the order the sort in OnBuild gives them. Constructors, the
        /// loader and Join append to it, and the Facture objects are shared with whoever added
        /// them.
        /// </summary>
        public readonly List<Facture> ListeFactures = new List<Facture>();

        #region Méthodes publiques

        /// <summary>
        /// Appends the other report's Facture instances themselves, so both reports then refer to
        /// the same objects.
        /// </summary>
        public void Join(Factures factures)
        {
            Join(factures.ListeFactures);
        }

        public void Join(IEnumerable<Facture> factures)
        {
            ListeFactures.AddRange(factures);
        }
        #endregion

        #region Méthodes protégées
        /// <summary>
        /// Retourne la culture de rendu à utiliser pour la facture donnée
        /// </summary>
        /// <param name="Facture">La facture</param>
        /// <returns>La culture indiquée au dans les options d'édition, ou la culture d'édition originale si la facture n'est pas spécifiée
        /// ou si aucune culture de rendu n'a été indiquée pour cette facture et que la culture d'édition d'origine doit être utilisée</returns>
        protected CultureInfo GetCulture(Facture Facture)
        {
            // Example: with Traduire true and a client whose country code produced a
            // RenderCulture, that culture is returned. With Traduire false, a null invoice or a
            // client without RenderCulture, the culture given to OnBuild is returned, or
            // LoadPack.CurrentCulture if OnBuild has not run yet.
            if (Facture != null && OptionsFactures.Traduire && Facture.Client.RenderCulture != null)
                return Facture.Client.RenderCulture;
            else
                return this._OriginalRenderCulture;
        }
        #endregion

        #region Methodes statiques
        // Retourne la liste des contacts/Adresses des magasins spécifiés en paramètres. 
        public Dictionary<string, Facture.ContactFacture> GetContactMagasins(ProgressTraitment ParentTraitment, ISqlConnectionsPool SqlLink, IEnumerable<string> NoMags)
        {
            // Keyed by shop number. A shop with no row is simply absent, so callers test
            // ContainsKey before reading an entry.
            Dictionary<string, Facture.ContactFacture> Datas = new Dictionary<string, Facture.ContactFacture>();
            StringBuilder SQLReq = new StringBuilder();
            SQLReq.Append("SELECT m.no_magasin, ");
            // ProcedureFormatage supplies the shop name columns. Their count must equal
            // NbSqlField_Magasin, which the row handler uses to step over them.
            SQLReq.Append(ProcedureFormatage.ChampSqlMagasin("m", "s"));
            SQLReq.Append(", m.adresse1, m.adresse2, m.adresse3, m.code_postal, m.ville, m.tel1, m.fax, m.mail1, m.web1, p.pays, p.province, COALESCE(ph.data, '') ");
            // Only photos of the LogoMagasin.Magasin type are joined, with the enum's integer
            // value written as a quoted literal. COALESCE turns a missing photo into an empty
            // string, which the handler treats as no logo.
            SQLReq.Append("FROM magasin AS m LEFT JOIN societe AS s ON (s.no_societe = m.no_societe) LEFT JOIN pays AS p ON (p.no_pays = m.no_pays) LEFT JOIN magasinphoto AS mp ON (mp.no_magasin = m.no_magasin AND mp.type = '");
            SQLReq.Append(Convert.ToInt32(LogoMagasin.Magasin).ToString());
            SQLReq.Append("') LEFT JOIN listesequencephoto AS lsp ON (lsp.no_sequencephoto = mp.no_sequencephoto) ");
            SQLReq.Append("LEFT JOIN photo AS ph ON (ph.no_photo = lsp.no_photo)");
            // SQLQuery.GetQueriesForWhere fills the {0} placeholder and builds the queries from
            // this template, the m.no_magasin column and the requested numbers.
            SQLReq.Append("WHERE {0}");

            // Connect to the database and retreive infos
            SQLDirectReader SQLReader = new SQLDirectReader(SqlLink, SQLQuery.GetQueriesForWhere(
                SQLReq.ToString(), "m.no_magasin", NoMags));
            // The dictionary reaches the row handler through ContextData and is filled in place
            // while Execute runs, so it holds the results once this method returns.
            SQLReader.ContextData = Datas;
            SQLReader.DatasTraitment += reader_mag_DatasTraitment;
            SQLReader.Execute(ParentTraitment);

            return Datas;
        }

        private void reader_mag_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Row handler for the shop query. It fills the dictionary passed as ContextData.
            Dictionary<string, Facture.ContactFacture> Datas = (Dictionary<string, Facture.ContactFacture>)Reader.ContextData;

            while (SqlDataResult.DataReader.Read())
            {
                // CancelCheck runs for each row, so a cancelled progress treatment can stop the
                // read between rows.
                Reader.CancelCheck();

                // Each read advances this column index, so the reads must follow the SELECT order
                // exactly.
                int i = 0;

                Facture.ContactFacture Contact = new Facture.ContactFacture();

                Contact.No = SqlDataResult.DataReader.GetString(i++);
                // A shop already in the dictionary keeps the contact from its first row. Later
                // rows for that number, such as extra photos in its sequence, are not read
                // further.
                if (!Datas.ContainsKey(Contact.No))
                {
                    Contact.Titre = "";
                    // The name is formatted from NbSqlField_Magasin consecutive columns starting
                    // at index 1. The index then jumps past them to adresse1.
                    Contact.Nom = ProcedureFormatage.PMagasin(UserParams, ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, i,
                        ProcedureFormatage.NbSqlField_Magasin));
                    i += ProcedureFormatage.NbSqlField_Magasin;
                    Contact.Adresse1 = SqlDataResult.DataReader.GetString(i++);
                    Contact.Adresse2 = SqlDataResult.DataReader.GetString(i++);
                    Contact.Adresse3 = SqlDataResult.DataReader.GetString(i++);
                    Contact.CP = SqlDataResult.DataReader.GetString(i++);
                    Contact.Ville = SqlDataResult.DataReader.GetString(i++);
                    Contact.Tel1 = SqlDataResult.DataReader.GetString(i++);
                    Contact.Fax = SqlDataResult.DataReader.GetString(i++);
                    Contact.Email = SqlDataResult.DataReader.GetString(i++);
                    Contact.WebSite = SqlDataResult.DataReader.GetString(i++);
                    Contact.Pays = SqlDataResult.DataReader.GetString(i++);
                    Contact.Province = SqlDataResult.DataReader.GetString(i++);
                    string logostring = SqlDataResult.DataReader.GetString(i++);
                    // An empty string is the COALESCE result for a shop without a logo. Otherwise
                    // the stored data is turned into an image and wrapped for PDF drawing.
                    if (logostring != "")
                    {
                        Contact.Logo = VReport.Utilitaires.GdiXImage.FromGdiPlusImage(StringSQL.ImgFromSQL(logostring));
                    }
                    Datas.Add(Contact.No, Contact);
                }
            }
        }

        // Retourne la liste des contacts/Adresses des Societes spécifiés en paramètres. 
        public Dictionary<string, Facture.ContactFacture> GetContactSocietes(ProgressTraitment ParentTraitment, ISqlConnectionsPool SqlLink, IEnumerable<string> NoSocietes)
        {
            // Keyed by company number, with the same contract as GetContactMagasins.
            Dictionary<string, Facture.ContactFacture> Datas = new Dictionary<string, Facture.ContactFacture>();
            StringBuilder SQLReq = new StringBuilder();

            // Unlike the shop query, the company name is a single column. The siret column sits
            // between web1 and the country, and the handler stores it in Notes.
            SQLReq.Append("SELECT s.no_societe, s.nom, ");
            SQLReq.Append("s.adresse1, s.adresse2, s.adresse3, s.code_postal, s.ville, s.tel1, s.fax, s.mail1, s.web1, s.siret, p.pays, p.province, COALESCE(ph.data, '')");
            SQLReq.Append("FROM societe AS s LEFT JOIN pays AS p ON (p.no_pays = s.no_pays) ");
            // The logo comes straight from the company's photo sequence, with no photo type
            // condition.
            SQLReq.Append("LEFT JOIN listesequencephoto AS lsp ON (lsp.no_sequencephoto = s.no_sequencephoto)");
            SQLReq.Append("LEFT JOIN photo AS ph ON (ph.no_photo = lsp.no_photo)");
            SQLReq.Append("WHERE {0}");

            // Connection à la base de données et récupération des informations
            SQLDirectReader SQLReader = new SQLDirectReader(SqlLink, SQLQuery.GetQueriesForWhere(SQLReq.ToString(), "s.no_societe", NoSocietes));
            SQLReader.ContextData = Datas;
            SQLReader.DatasTraitment += reader_soc_DatasTraitment;
            SQLReader.Execute(ParentTraitment);

            return Datas;
        }

        private void reader_soc_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, Facture.ContactFacture> Datas = (Dictionary<string, Facture.ContactFacture>)Reader.ContextData;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                int i = 0;

                Facture.ContactFacture Contact = new Facture.ContactFacture();

                Contact.No = SqlDataResult.DataReader.GetString(i++);
                // As with shops, the first row wins when a company number repeats.
                if (!Datas.ContainsKey(Contact.No))
                {
                    Contact.Titre = "";
                    Contact.Nom = SqlDataResult.DataReader.GetString(i++);
                    Contact.Adresse1 = SqlDataResult.DataReader.GetString(i++);
                    Contact.Adresse2 = SqlDataResult.DataReader.GetString(i++);
                    Contact.Adresse3 = SqlDataResult.DataReader.GetString(i++);
                    Contact.CP = SqlDataResult.DataReader.GetString(i++);
                    Contact.Ville = SqlDataResult.DataReader.GetString(i++);
                    Contact.Tel1 = SqlDataResult.DataReader.GetString(i++);
                    Contact.Fax = SqlDataResult.DataReader.GetString(i++);
                    Contact.Email = SqlDataResult.DataReader.GetString(i++);
                    Contact.WebSite = SqlDataResult.DataReader.GetString(i++);
                    // Holds the registration number column. CreateDefaultContact also puts the
                    // configured SIRET in Notes.
                    Contact.Notes = SqlDataResult.DataReader.GetString(i++);
                    Contact.Pays = SqlDataResult.DataReader.GetString(i++);
                    Contact.Province = SqlDataResult.DataReader.GetString(i++);
                    string logostring = SqlDataResult.DataReader.GetString(i++);
                    if (logostring != "")
                    {
                        Contact.Logo = VReport.Utilitaires.GdiXImage.FromGdiPlusImage(StringSQL.ImgFromSQL(logostring));
                    }
                    Datas.Add(Contact.No, Contact);
                }
            }
        }

        // Retourne la liste des contacts/Adresses des clients spécifiés en paramètres. 
        public Dictionary<string, Facture.ContactFacture> GetContactClients(ProgressTraitment ParentTraitment, ISqlConnectionsPool SqlLink, IEnumerable<string> NoClients)
        {
            // Keyed by member number. One query reaches the address through the member's client
            // family; the other reaches addresses attached directly to the member.
            Dictionary<string, Facture.ContactFacture> Datas = new Dictionary<string, Facture.ContactFacture>();
            StringBuilder SQLReq = new StringBuilder();
            // Both selects share one column list so a single handler reads either result: type,
            // number, ident, name, first name, company name, three address lines, postcode, town,
            // phone, fax, country, province and country ISO code.
            SQLReq.Append("SELECT a.typeadresse, COALESCE(m.no_membre, '0'), m.ident, m.nom, m.prenom, a.raisonsociale, ");
            SQLReq.Append("a.adresse1, a.adresse2, a.adresse3, a.code_postal, a.ville, a.tel1, a.fax, p.pays, p.province, p.codeiso ");
            SQLReq.Append("FROM membre AS m LEFT JOIN familleclient AS fc ON (fc.no_familleclient = m.no_familleclient) LEFT JOIN adresses AS a ON (a.no_adresses = fc.no_adresses) LEFT JOIN pays AS p ON (p.no_pays = a.no_pays) ");
            SQLReq.Append("WHERE {0}");
            StringBuilder SQLReq2 = new StringBuilder();
            SQLReq2.Append("SELECT a.typeadresse, COALESCE(m.no_membre, '0'), m.ident, m.nom, m.prenom, a.raisonsociale, ");
            SQLReq2.Append("a.adresse1, a.adresse2, a.adresse3, a.code_postal, a.ville, a.tel1, a.fax, p.pays, p.province, p.codeiso ");
            SQLReq2.Append("FROM adresses AS a LEFT JOIN membre AS m ON (a.no_membre = m.no_membre) LEFT JOIN pays AS p ON (p.no_pays = a.no_pays) ");
            SQLReq2.Append("WHERE {0}");

            List<SQLQuery> Queries = new List<SQLQuery>();
            // Both query sets filter on the same member numbers and run in one reader, so one
            // member may return rows from each.
            Queries.AddRange(SQLQuery.GetQueriesForWhere(SQLReq.ToString(), "m.no_membre", NoClients));
            Queries.AddRange(SQLQuery.GetQueriesForWhere(SQLReq2.ToString(), "m.no_membre", NoClients));


            // Connection à la base de données et récupération des informations
            SQLDirectReader SQLReader = new SQLDirectReader(SqlLink, Queries.ToArray());
            SQLReader.ContextData = Datas;
            SQLReader.DatasTraitment += reader_cli_DatasTraitment;
            SQLReader.Execute(ParentTraitment);

            return Datas;
        }

        private void reader_cli_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Row handler for both client queries.
            Dictionary<string, Facture.ContactFacture> Datas = (Dictionary<string, Facture.ContactFacture>)Reader.ContextData;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                int i = 0;

                Facture.ContactFacture Client = new Facture.ContactFacture();
                // Reading column 0 here moves the index so that the member number comes from
                // column 1.
                TypeAdresses TAdr = (TypeAdresses)SqlDataResult.DataReader.GetInt32(i++);

                Client.No = SqlDataResult.DataReader.GetString(i++);
                // COALESCE turns a missing member into "0", and such rows are skipped.
                if (Client.No != "0")
                {
                    // For a member already seen, the stored contact is reused and every field
                    // below is overwritten. The last row read for that member therefore decides
                    // the contact's content.
                    if (Datas.ContainsKey(Client.No))
                    {
                        Client = Datas[Client.No];
                    }
                    // The ident column goes into Titre in upper case.
                    Client.Titre = SqlDataResult.DataReader.GetString(i++).ToUpper();
                    Client.Nom = SqlDataResult.DataReader.GetString(i++);
                    Client.Prenom = SqlDataResult.DataReader.GetString(i++);
                    // The fields are shifted by one column. Adresse1 gets the company name,
                    // Adresse2 the first address line, and Adresse3 joins the second and third
                    // lines with a line break. Example: company "Société A", lines "1 rue X", "Bât
                    // B", "Étage 2" give Adresse1 "Société A", Adresse2 "1 rue X" and Adresse3
                    // "Bât B" then "Étage 2" on the next line.
                    Client.Adresse1 = SqlDataResult.DataReader.GetString(i++);
                    Client.Adresse2 = SqlDataResult.DataReader.GetString(i++);
                    Client.Adresse3 = SqlDataResult.DataReader.GetString(i++)
                                  + Environment.NewLine + SqlDataResult.DataReader.GetString(i++);
                    Client.CP = SqlDataResult.DataReader.GetString(i++);
                    Client.Ville = SqlDataResult.DataReader.GetString(i++);
                    Client.Tel1 = SqlDataResult.DataReader.GetString(i++);
                    Client.Fax = SqlDataResult.DataReader.GetString(i++);
                    Client.Pays = SqlDataResult.DataReader.GetString(i++);
                    Client.Province = SqlDataResult.DataReader.GetString(i++);
                    // The country ISO code is used as an IETF language tag to choose the culture
                    // for this client's invoice when Traduire is on.
                    string codeculture = SqlDataResult.DataReader.GetString(i++);

                    if (codeculture != null && codeculture != "")
                    {
                        // GetCultureInfoByIetfLanguageTag throws for an unknown tag. The exception
                        // is logged as a warning and RenderCulture keeps its previous value, so
                        // one bad code does not stop loading.
                        try { Client.RenderCulture = CultureInfo.GetCultureInfoByIetfLanguageTag(codeculture); }
                        catch (Exception ex) { RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Code région inconnu !"), ex)); }
                    }

                    // Only new members are added; an existing member's stored object was already
                    // edited in place above.
                    if (!Datas.ContainsKey(Client.No))
                    {
                        Datas.Add(Client.No, Client);
                    }
                }
            }
        }

        #endregion

        #region Événement des spécifications
        private void Factures_GetFactureDatas(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SQLLink, List<Facture> ListeFactures)
        {
            // Article discounts summed per invoice and VAT rate. Once all rows are read, each
            // entry becomes a negative "Remise" line at its rate.
            var remisesParFactureEtTauxTVA = new Dictionary<FactureTauxRemiseKey, decimal>();
            // Article discounts summed per invoice. They are subtracted from discount-type
            // payments so the same discount is not counted twice.
            var totalRemisesArticleParFacture = new Dictionary<string, decimal>();
            // Discount-type payment amounts summed per invoice.
            var totalRemisesParFacture = new Dictionary<string, decimal>();

            //***************Mise en forme du nécessaire************************************
            #region ens-tickets de caisse
            string str_ = GetFilterQuery(OptionsFactures.NoDevise);
            // A non-empty filter takes precedence over explicit numbers. With neither, no WHERE
            // clause is added and the query covers every sale line.
            if (this.Filter != null && Filter.SQLFilter != "")
                str_ += " WHERE " + Filter.SQLFilter;
            else if (this._No_Debit_To_Render != null)
                str_ += " WHERE l.no_ligvte IN (" + StringSQL.GenerationIN(this._No_Debit_To_Render) + ")";

            //Connexion à la base de données et récupération des informations
            SQLDirectReader reader = new SQLDirectReader(SQLLink, str_);
            var Facture_By_No_Debit = new Dictionary<string, Facture>();
            // The header handler creates one Facture per sale line number in this dictionary, and
            // each later step looks invoices up here.
            reader.ContextData = Facture_By_No_Debit;
            reader.DatasTraitment += facture_reader_DatasTraitment;
            reader.Execute(LoadingTraitment);

            // return si vide
            if (Facture_By_No_Debit.Count < 1)
                return;

            // enregistrement des informations récupéré
            List<object> l_No_Debit = new List<object>();
            List<string> l_No_Client = new List<string>();
            foreach (Facture dicoValue in Facture_By_No_Debit.Values)
            {
                l_No_Debit.Add(dicoValue.NoDebit);

                // Client numbers are collected only when the recipient is not forced, so a forced
                // recipient skips the client query. A number repeats when several sales share a
                // member.
                if (dicoValue.Client.No != null && dicoValue.Client.No != "" && (!_ForceDestinataire))
                    l_No_Client.Add(dicoValue.Client.No);
            }

            //récupération des informations clients
            if (l_No_Client.Count > 0 && l_No_Debit.Count > 0)
            {
                // Clients are fetched once for all invoices. An invoice whose member has no row
                // keeps its bare client, with only No and Notes set.
                Dictionary<string, Facture.ContactFacture> Clients = GetContactClients(LoadingTraitment, SQLLink, l_No_Client.ToArray());
                foreach (Facture tmpFacture in Facture_By_No_Debit.Values)
                {
                    // Test si la facture a un client et si ce client existe:
                    if (tmpFacture.Client.No != null && tmpFacture.Client.No != "" && Clients.ContainsKey(tmpFacture.Client.No))
                    {
                        // At this point Notes holds the card code read with the header, so it is
                        // saved and put back onto the fetched contact.
                        string notes = tmpFacture.Client.Notes;
                        tmpFacture.Client = Clients[tmpFacture.Client.No];
                        tmpFacture.Client.Notes = notes;
                    }
                }
            }

            if (_Destinataire != null)
            {
                foreach (Facture tmpFacture in Facture_By_No_Debit.Values)
                {
                    // With Force false, only invoices whose client number is null or empty receive
                    // the recipient.
                    if (_ForceDestinataire || tmpFacture.Client.No == null || tmpFacture.Client.No == "")
                    {
                        string notes = tmpFacture.Client.Notes;
                        // Each invoice gets the object returned by AutoObject.StaticClone for the
                        // recipient. The card code is kept only when the recipient has no Notes of
                        // its own.
                        tmpFacture.Client = (Facture.ContactFacture)AutoObject.StaticClone(_Destinataire);
                        if (_Destinataire.Notes == null)
                            tmpFacture.Client.Notes = notes;
                    }
                }
            }

            // lecture de la la base de données pour récupérer les détails des factues:
            StringBuilder SQLReq = new StringBuilder();
            // Detail columns: line number, sub-family, article number ("0" when there is no
            // article), line code, then NbSqlField_Modele model columns, NbSqlField_RFS sub-family
            // columns, size label, unit price, quantity, total, two tax factors, discount, photo
            // sequence and sale status.
            SQLReq.Append("SELECT d.no_ligvte, d.no_sous_famille, COALESCE(d.no_article, '0'), d.code, ");
            SQLReq.Append(ProcedureFormatage.ChampModele("m", "c", "n1", "n2", "n3", "n4"));
            SQLReq.Append(", ");
            SQLReq.Append(ProcedureFormatage.ChampSqlSousFamille("rfs"));
            SQLReq.Append(", lt.libelle, d.pv, d.qt_vte, d.pvt, d.taxe1, d.taxe2, d.remise, c.no_sequencephoto, d.statutvte ");
            SQLReq.Append("FROM detvte AS d LEFT JOIN sous_famille AS rfs ON (rfs.no_sous_famille = d.no_sous_famille) " +
                "LEFT JOIN article AS a ON (a.no_article = d.no_article) LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) " +
                "LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) " +
                "LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) " +
                "LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) WHERE {0}");
            // The queries cover every loaded sale line number.
            reader = new SQLDirectReader(SQLLink, SQLQuery.GetQueriesForWhere(
                SQLReq.ToString(), "d.no_ligvte", l_No_Debit));

            reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();

                    int i = 0;

                    Facture tmpFact;

                    //récuperation des champs nécessaires à l'indexation depuis la BD.
                    string No_Debit = SqlDataResult.DataReader.GetString(i++);

                    // A detail row normally belongs to a loaded invoice. An unknown number gets a
                    // new empty Facture, which is added to the dictionary and therefore rendered.
                    if (Facture_By_No_Debit.ContainsKey(No_Debit))
                        tmpFact = Facture_By_No_Debit[No_Debit];
                    else
                    {
                        tmpFact = new Facture();
                        Facture_By_No_Debit.Add(No_Debit, tmpFact);
                    }

                    string No_Sous_Fam = SqlDataResult.DataReader.GetString(i++);
                    string No_Article = SqlDataResult.DataReader.GetString(i++);
                    string Code = SqlDataResult.DataReader.GetString(i++);
                    // A null code becomes an empty string; otherwise surrounding spaces are
                    // removed.
                    if (Code == null)
                        Code = "";
                    else
                        Code = Code.Trim();

                    string designation;
                    // This sub-family branch is taken for a line with no article whose first
                    // sub-family column is not null. It skips the model columns, replaces the code
                    // with the first sub-family column, builds the designation from the sub-family
                    // columns, and the extra +1 skips the size label. Both branches leave i on the
                    // unit price column.
                    if (No_Article == "0" && SqlDataResult.DataReader.GetString(i + ProcedureFormatage.NbSqlField_Modele) != null)
                    {
                        i += ProcedureFormatage.NbSqlField_Modele;
                        Code = SqlDataResult.DataReader[i].ToString();
                        designation = ProcedureFormatage.PSousFamille(UserParams, ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, i,
                            ProcedureFormatage.NbSqlField_RFS));
                        i += ProcedureFormatage.NbSqlField_RFS + 1;
                    }
                    else
                    {
                        // For an article line, the model columns give the designation according to
                        // DesignationModele, and the sub-family columns are skipped. The size
                        // label is then added on a new line after the word "Taille", translated
                        // for the invoice's culture.
                        designation = ProcedureFormatage.FormatModele(OptionsFactures.DesignationModele, true,
                            ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, i, ProcedureFormatage.NbSqlField_Modele));
                        i += ProcedureFormatage.NbSqlField_Modele;
                        i += ProcedureFormatage.NbSqlField_RFS;
                        designation += Environment.NewLine + LoadPack.Translate(GetCulture(tmpFact), "Taille") + " " + SqlDataResult.DataReader.GetString(i++);
                    }

                    //récupération des montants et des quantité
                    decimal PvBase = SqlDataResult.DataReader.GetDecimal(i++);
                    int Qte = SqlDataResult.DataReader.GetInt32(i++);
                    decimal PVT = SqlDataResult.DataReader.GetDecimal(i++);
                    decimal taxe1 = SqlDataResult.DataReader.GetDecimal(i++);
                    decimal taxe2 = SqlDataResult.DataReader.GetDecimal(i++);
                    decimal remise_article = SqlDataResult.DataReader.GetDecimal(i++);
                    // taxe1 holds a multiplier, so the VAT rate is one less: a factor of 1.20
                    // gives a rate of 0.20.
                    decimal tauxTVA = taxe1 - 1;

                    // A line with zero quantity adds nothing, neither a detail nor a discount, and
                    // its remaining columns are not read.
                    if (Qte != 0)
                    {
                        if (remise_article != 0)
                        {
                            // Grouping by invoice and rate lets each discount line carry the right
                            // VAT. Example: two lines at 0.20 with discounts 3 and 2, plus one at
                            // 0.055 with discount 1, give (invoice, 0.20) → 5, (invoice, 0.055) →
                            // 1, and an invoice total of 6.
                            FactureTauxRemiseKey key;
                            key.NoFacture = No_Debit;
                            key.Taux = tauxTVA;
                            if (remisesParFactureEtTauxTVA.ContainsKey(key))
                            {
                                remisesParFactureEtTauxTVA[key] += remise_article;
                            }
                            else
                            {
                                remisesParFactureEtTauxTVA.Add(key, remise_article);
                            }
                            if (totalRemisesArticleParFacture.ContainsKey(No_Debit))
                            {
                                totalRemisesArticleParFacture[No_Debit] += remise_article;
                            }
                            else
                            {
                                totalRemisesArticleParFacture.Add(No_Debit, remise_article);
                            }
                        }
                        //création du détail de la facture:
                        Facture.DetFacture newdetfact = Facture.DetFacture.CreateFromPVTttc(Code, No_Sous_Fam, designation, PVT, tauxTVA, Qte);

                        // The photo sequence and status are read after the amounts, which is where
                        // they sit at the end of the SELECT.
                        newdetfact.NoSequencePhoto = SqlDataResult.DataReader.GetString(i++);

                        StatutVte statutvte = (StatutVte)SqlDataResult.DataReader.GetInt32(i++);
                        // A percentage is shown only when the total differs from unit price times
                        // quantity. The PvBase test keeps the divisor from being zero. Example:
                        // PvBase 50, Qte 2 and PVT 80 give 1 − 80/100 = 0.20, printed as 20 % by
                        // the p0 format. Other statuses leave the designation unchanged.
                        if (PVT != PvBase * Qte && PvBase != 0)
                        {
                            switch (statutvte)
                            {
                                case StatutVte.Promo:
                                    newdetfact.Designation = LoadPack.StringLangFormat(GetCulture(tmpFact), "{0}, promotion de {1:p0}", newdetfact.Designation, 1 - (PVT / (PvBase * Qte)));
                                    break;
                                case StatutVte.Solde:
                                    newdetfact.Designation = LoadPack.StringLangFormat(GetCulture(tmpFact), "{0}, soldé à {1:p0}", newdetfact.Designation, 1 - (PVT / (PvBase * Qte)));
                                    break;
                            }
                        }

                        tmpFact.Details.Add(newdetfact);
                    }
                }
            };
            // The discount tallies filled by the handler above are read after this call.
            reader.Execute(LoadingTraitment);

            // Invoices join the output list before payments and discount lines are added. Those
            // later steps change the same objects, so the list sees the changes.
            foreach (Facture f in Facture_By_No_Debit.Values)
                ListeFactures.Add(f);

            // on récupère enfin les information concernant le réglements des factures:
            SQLReq = new StringBuilder();
            // Payment columns: sale line number, payment label, amount and payment type flags.
            SQLReq.Append("SELECT m.no_ligvte, r.libelle, m.rg, r.flag ");
            SQLReq.Append("FROM modreg AS m LEFT JOIN reglement AS r ON (r.no_reglement = m.no_reglement)");
            SQLReq.Append("WHERE ({0})");

            reader = new SQLDirectReader(SQLLink, SQLQuery.GetQueriesForWhere(SQLReq.ToString(), "m.no_ligvte", l_No_Debit));
            reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();

                    int i = 0;

                    Facture tmpFact;
                    //récupération des champs depuis la BD
                    string No_Debit = SqlDataResult.DataReader.GetString(i++);
                    if (Facture_By_No_Debit.ContainsKey(No_Debit))
                        tmpFact = Facture_By_No_Debit[No_Debit];
                    else
                    {
                        tmpFact = new Facture();
                        Facture_By_No_Debit.Add(No_Debit, tmpFact);
                    }

                    string Designation = SqlDataResult.DataReader.GetString(i++);
                    decimal Montant = SqlDataResult.DataReader.GetDecimal(i++);
                    // The flags are masked with Type_Reglement so only the payment type bits are
                    // compared.
                    ComportementReglement einfo = (ComportementReglement)SqlDataResult.DataReader.GetInt32(i++);
                    // Zero amounts are ignored entirely.
                    if (Montant != 0)
                    {
                        // Discount-type payments (manual, automatic or loyalty) are not listed as
                        // payments. They are totalled here and later turned into one global
                        // discount line.
                        if ((einfo & ComportementReglement.Type_Reglement) == ComportementReglement.Remise || (einfo & ComportementReglement.Type_Reglement) == ComportementReglement.RemiseAuto || (einfo & ComportementReglement.Type_Reglement) == ComportementReglement.Remisefidelite)
                        {
                            if (totalRemisesParFacture.ContainsKey(No_Debit))
                            {
                                totalRemisesParFacture[No_Debit] += Montant;
                            }
                            else
                            {
                                totalRemisesParFacture.Add(No_Debit, Montant);
                            }
                        }
                        else if ((einfo & ComportementReglement.Type_Reglement) != ComportementReglement.Credit)
                        {
                            if ((einfo & ComportementReglement.Type_Reglement) == ComportementReglement.Avoir && UserParams.Comportement.RbRemise && UserParams.Comportement.DateDActivation.Date <= tmpFact.DateCreation.Date)
                            {
                                // Ne pas prendre les avoir si la date d'activation est antérieure à la date de la facture
                                continue;
                            }
                            else
                            {
                                //création du détail de la facture:
                                tmpFact.Reglements.Add(new Facture.DetailReg(tmpFact.DateCreation, String.Format(Designation, tmpFact.Monnaie2ndLibelle), Montant));
                            }
                        }
                    }
                }
            };
            reader.Execute(LoadingTraitment);

            // Adds one negative "Remise" detail coded "RE" per invoice and VAT rate, translated
            // for the invoice's culture. The key's invoice is always in the dictionary because the
            // detail handler adds unknown numbers.
            foreach (var tauxTVAetremiseDeFacture in remisesParFactureEtTauxTVA)
            {
                Facture maFacture = Facture_By_No_Debit[tauxTVAetremiseDeFacture.Key.NoFacture];
                CultureInfo localCulture = GetCulture(maFacture);
                decimal montant = tauxTVAetremiseDeFacture.Value;

                maFacture.Details.Add(
                Facture.DetFacture.CreateFromPVTttc(LoadPack.Translate(localCulture, "RE"), null, LoadPack.Translate(localCulture, "Remise"), -montant, tauxTVAetremiseDeFacture.Key.Taux, 1));
            }

            // The global discount is discount-type payments minus the article discounts already
            // shown. Example: a loyalty payment of 15 with article discounts of 10 adds one line
            // of −5 at rate 0; with 10 and 10 the difference is zero and no line is added.
            // Invoices without discount-type payments get no global line.
            foreach (Facture maFacture in Facture_By_No_Debit.Values)
            {
                if (totalRemisesParFacture.ContainsKey(maFacture.NoDebit))
                {
                    decimal montant = 0;
                    if (totalRemisesArticleParFacture.ContainsKey(maFacture.NoDebit))
                    {
                        // On déduit les remises appliquées sur les articles des remises fidélité
                        montant = totalRemisesParFacture[maFacture.NoDebit] - totalRemisesArticleParFacture[maFacture.NoDebit];
                    }
                    else
                    {
                        montant = totalRemisesParFacture[maFacture.NoDebit];
                    }

                    if (montant != 0)
                    {
                        CultureInfo localCulture = GetCulture(maFacture);
                        maFacture.Details.Add(Facture.DetFacture.CreateFromPVTttc(LoadPack.Translate(localCulture, "RE"), null, LoadPack.Translate(localCulture, "Remise"), -montant, 0, 1));
                    }
                }
            }

            //on calcule les paramètres de chaque facture
            foreach (Facture tmpFacture in Facture_By_No_Debit.Values)
            {
                // Invalidate runs only after every detail, payment and discount line is attached.
                tmpFacture.Invalidate();
                // An invoice with no details gets one blank line so it still produces a row in the
                // report.
                if (tmpFacture.Details.Count == 0)
                {
                    tmpFacture.Details.Add(new Facture.DetFacture("", ""));
                }
            }

            // Récupération des adresses des fournisseurs.
            BindFournisseurs(LoadingTraitment, SQLLink, ListeFactures);
            #endregion
        }

        /// <summary>
        /// Replaces each invoice's supplier with the full contact found for its supplier number. A
        /// null list falls back to ListeFactures.
        /// </summary>
        public void BindFournisseurs(ProgressTraitment LoadTraitment, ISqlConnectionsPool SqlPool, List<Facture> ListeFactures)
        {
            if (ListeFactures == null)
                ListeFactures = this.ListeFactures;

            // Récupération des société distinctes:
            List<string> NoFournisseurs = new List<string>();
            foreach (Facture tmpFacture in ListeFactures)
            {
                if (tmpFacture.Fournisseur.No != null && tmpFacture.Fournisseur.No != "")
                {
                    if (!NoFournisseurs.Contains(tmpFacture.Fournisseur.No))
                    {
                        NoFournisseurs.Add(tmpFacture.Fournisseur.No);
                    }
                }
            }

            //récupération des informations adressent
            Dictionary<string, Facture.ContactFacture> Fournisseurs = null;

            // Récupération des adresse des société ou de magasin et recherche:
            switch (OptionsFactures.Emetteur)
            {
                case CronArgsFactures.FacturesAdrMethods.Magasin:
                case CronArgsFactures.FacturesAdrMethods.MagasinVendeur:
                    Fournisseurs = GetContactMagasins(LoadTraitment, SqlPool, NoFournisseurs.ToArray());
                    break;
                case CronArgsFactures.FacturesAdrMethods.Societe:
                case CronArgsFactures.FacturesAdrMethods.SocieteVendeuse:
                    Fournisseurs = GetContactSocietes(LoadTraitment, SqlPool, NoFournisseurs.ToArray());
                    break;
            }

            //on attribue ensuite chaque adresse:
            foreach (Facture tmpFacture in ListeFactures)
            {
                // Test si la facture a un fournisseur:
                if (tmpFacture.Fournisseur.No != null && tmpFacture.Fournisseur.No != "" && Fournisseurs != null)
                {
                    // Test si le magasin a été trouvé:
                    if (Fournisseurs.ContainsKey(tmpFacture.Fournisseur.No))
                        tmpFacture.Fournisseur = Fournisseurs[tmpFacture.Fournisseur.No];
                }
            }
        }
        #endregion

        #region Méthode, propriétées et types factures


        /// <summary>
        /// For the SocieteVendeuse, MagasinVendeur and Autre modes, builds the supplier from the
        /// custom fields of the options, with the configured SIRET stored in Notes. For any other
        /// mode it returns an empty contact.
        /// </summary>
        public static Facture.ContactFacture CreateDefaultContact(CronArgsFactures FacturesOptions)
        {
            Facture.ContactFacture Ret = new Facture.ContactFacture();
            switch (FacturesOptions.Emetteur)
            {
                case CronArgsFactures.FacturesAdrMethods.SocieteVendeuse:
                case CronArgsFactures.FacturesAdrMethods.MagasinVendeur:
                case CronArgsFactures.FacturesAdrMethods.Autre:
                    Ret.No = FacturesOptions.CustomNo;
                    Ret.Nom = FacturesOptions.CustomNom;
                    Ret.Adresse1 = FacturesOptions.CustomAdr1;
                    Ret.Adresse2 = FacturesOptions.CustomAdr2;
                    Ret.CP = FacturesOptions.CustomCP;
                    Ret.Ville = FacturesOptions.CustomVille;
                    Ret.Pays = FacturesOptions.CustomPays;
                    Ret.Fax = FacturesOptions.CustomFax;
                    Ret.Tel1 = FacturesOptions.CustomTel;
                    Ret.Notes = FacturesOptions.CustomSIRET;
                    Ret.Email = FacturesOptions.CustomEmail;
                    Ret.WebSite = FacturesOptions.CustomSite;
                    break;
            }
            return Ret;
        }

        /// <summary>
        /// Row handler for the query built by GetFilterQuery. It reads columns by position, so its
        /// reads must stay in step with that SELECT.
        /// </summary>
        private void facture_reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            var Factures = (Dictionary<string, Facture>)Reader.ContextData;
            // One contact is created per handler call and assigned to every invoice read in the
            // configured-supplier modes, so those invoices share it.
            var defaultInfo = CreateDefaultContact(OptionsFactures);

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                Facture tmpFact;
                int i = 0;

                string No_Debit = SqlDataResult.DataReader.GetString(i++);

                // When a sale line comes back more than once, for example through the card and
                // code joins, the same invoice is reused and its fields are rewritten from the
                // later row.
                if (Factures.ContainsKey(No_Debit))
                    tmpFact = Factures[No_Debit];
                else
                {
                    tmpFact = new Facture();
                    tmpFact.FraisDePort = this.FraisDePort;
                    Factures.Add(No_Debit, tmpFact);
                }

                // Column 1 (n_debit) is read as a long, and PCode formats it into the receipt part
                // of the invoice number.
                long No_Magasin = SqlDataResult.DataReader.GetInt64(i++);
                DateTime DateCreation = StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(i++));
                int NoCaisse = SqlDataResult.DataReader.GetInt32(i++);
                int NoPiece = SqlDataResult.DataReader.GetInt32(i++);

                tmpFact.NoDebit = No_Debit;
                // Invoice number made of sale date, shop code (read as NoPiece), till number and
                // formatted receipt code (read as No_Magasin). For example 14 March 2023, shop 7,
                // till 3 gives "140323-007-03-" followed by the receipt code.
                tmpFact.NoFacture = string.Format("{0}-{1:000}-{2:00}-{3}", DateCreation.ToString("ddMMyy"), NoPiece, NoCaisse, ProcedureFormatage.PCode(UserParams, No_Magasin));
                tmpFact.DateCreation = DateCreation;
                // The due date comes from the options and is the same for every invoice.
                tmpFact.DateExigible = OptionsFactures.Exigibilite;

                //initialisation des adresses:
                tmpFact.Client.No = SqlDataResult.DataReader.GetString(i++);

                // Columns 6 and 7 hold the shop and company numbers, and each listed branch
                // consumes both, so the card code comes from column 8. Example for Societe: ++i
                // moves to 7 and reads the company number, then i++ leaves i at 8. For Magasin,
                // column 6 is read and column 7 skipped.
                switch (OptionsFactures.Emetteur)
                {
                    case CronArgsFactures.FacturesAdrMethods.SocieteVendeuse:
                    case CronArgsFactures.FacturesAdrMethods.MagasinVendeur:
                    case CronArgsFactures.FacturesAdrMethods.Autre:
                        tmpFact.Fournisseur = defaultInfo;
                        ++i;
                        ++i;
                        break;
                    case CronArgsFactures.FacturesAdrMethods.Magasin:
                        tmpFact.Fournisseur.No = SqlDataResult.DataReader.GetString(i++);
                        ++i;
                        break;
                    case CronArgsFactures.FacturesAdrMethods.Societe:
                        tmpFact.Fournisseur.No = SqlDataResult.DataReader.GetString(++i); i++;
                        break;
                }

                // The card code is parked in Client.Notes, and the loader keeps it when it
                // replaces the client.
                tmpFact.Client.Notes = SqlDataResult.DataReader.GetString(i++);

                tmpFact.MonnaieLibelle = SqlDataResult.DataReader.GetString(i++);
                tmpFact.Monnaie2ndLibelle = SqlDataResult.DataReader.GetString(i++);
                // Main and second currency parities for the sale date, each a rate followed by its
                // flag.
                tmpFact.PariteMonnaie = new Parite(SqlDataResult.DataReader.GetDecimal(i++), SqlDataResult.DataReader.GetInt32(i++),
                    SqlDataResult.DataReader.GetDecimal(i++), SqlDataResult.DataReader.GetInt32(i++));
                tmpFact.MonnaieDeviseLibelle = SqlDataResult.DataReader.GetString(i++);
                // With no requested currency, column 15 is the empty literal and the invoice uses
                // its main currency name. Only when a currency is requested are its parity and
                // calculation mode read from columns 16 and 17.
                if (tmpFact.MonnaieDeviseLibelle == null || tmpFact.MonnaieDeviseLibelle == "")
                {
                    tmpFact.MonnaieDeviseLibelle = tmpFact.MonnaieLibelle;
                }
                else
                {
                    tmpFact.PariteMonnaieDevise = SqlDataResult.DataReader.GetDecimal(i++);
                    tmpFact.CalculPariteDevise = (CalculParite)SqlDataResult.DataReader.GetInt32(i++);
                }
            }
        }

        /// <summary>
        /// Reads invoice options from user parameters. A non-empty issuer name selects the Autre
        /// mode and fills every custom field; otherwise a boolean chooses the company or the shop
        /// as issuer.
        /// </summary>
        public static CronArgsFactures GetDefaultOptions(ParamsCST UserParams)
        {
            var ret = new CronArgsFactures();
            // Any exception while reading parameters is swallowed and the options filled so far
            // are returned. A failure part way therefore leaves the later settings at their
            // CronArgsFactures defaults.
            try
            {
                string EmetteurRS = UserParams.GetString("FacturesC_EmetteurC_RS");
                // Emetteur
                if (EmetteurRS != "")
				{
					ret.Emetteur = CronArgsFactures.FacturesAdrMethods.Autre;
                    ret.CustomNom = EmetteurRS;
                    ret.CustomAdr1 = UserParams.GetString("FacturesC_EmetteurC_ADR1");
                    ret.CustomAdr2 = UserParams.GetString("FacturesC_EmetteurC_ADR2");
                    ret.CustomCP = UserParams.GetString("FacturesC_EmetteurC_CP");
                    ret.CustomVille = UserParams.GetString("FacturesC_EmetteurC_VILLE");
                    ret.CustomPays = UserParams.GetString("FacturesC_EmetteurC_PAYS");
                    ret.CustomTel = UserParams.GetString("FacturesC_EmetteurC_TEL");
                    ret.CustomFax = UserParams.GetString("FacturesC_EmetteurC_FAX");
                    ret.CustomEmail = UserParams.GetString("FacturesC_EmetteurC_EMAIL");
                    ret.CustomSite = UserParams.GetString("FacturesC_EmetteurC_SITE");
                    ret.CustomSIRET = UserParams.GetString("FacturesC_EmetteurC_RCS");
                }
                else if (UserParams.GetBool("FacturesC_Emetteur"))
                    ret.Emetteur = CronArgsFactures.FacturesAdrMethods.Societe;
                else
                    ret.Emetteur = CronArgsFactures.FacturesAdrMethods.Magasin;

                // charge s'il faut afficher les montants TTC:
                ret.UseTTC = UserParams.GetBool("FacturesC_ttc");
                //charge s'il faut traduire
                ret.Traduire = UserParams.GetBool("FacturesC_Trad");
                //charge s'il faut un titre mixte
                ret.TitreMixe = UserParams.GetBool("FacturesC_Mixte");
                // Afficher les monnaies étrangères:
                ret.EquivSecondeMonnaie = UserParams.GetBool("FacturesC_EqSM");
                // These two are set here rather than read from parameters: zero-balance invoices
                // are kept and the SIRET is shown.
                ret.SeulementFactureAvecSoldeNonNul = false;
                ret.MontrerSIRET = true;
            }
            catch
            {
            }
            return ret;
        }

        #endregion

        #region Evenements de rendu
        // Initialise le titre et les étapes du traitement de l'édition.
        public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
        {
            TraitmentToUpdate.Title = LoadPack.Translate("Edition Facture client");
            // The data collection step is declared only when a loader is subscribed.
            if (this.GetFactureDatas != null)
            {
                TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Collecte des données"),
                    LoadPack.Translate("Les données à présenter sont recherchées sur le serveur de bases de données"), false));
            }
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"),
                    LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
        }

        // Construction du DataSet contenant les informations utile à l'impression des factures.
        protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            // Initialisations, et paramétrages divers.
            BuildTraitment.Stats.ChangeToStep(0, 3);
            BuildTraitment.Stats.CurrentNbMade++;
            _OriginalRenderCulture = RenderCulture;
            //***************Mise en forme du nécessaire************************************
            if (GetFactureDatas != null)
            {
                // The loader appends invoices to ListeFactures, and the step counter advances only
                // when it ran.
                GetFactureDatas(BuildTraitment, SQLLink, ListeFactures);
                BuildTraitment.Stats.ChangeToStep(1, 3);
                BuildTraitment.Stats.CurrentNbMade++;
            }
            // SimpleReport is set here and cleared again below, so it ends up off. The other flags
            // give a fixed, non-scrolling layout without repeated or shaded subtotals,
            // size-optimised and right-aligned.
            Options |= ReportOptions.SimpleReport;
            SetName(LoadPack.Translate("Edition des factures clients"));
            Options &= ~ReportOptions.AllowLevelRedim;
            Options &= ~ReportOptions.HorizontalScroll;
            Options &= ~ReportOptions.RepeatSubTotal;
            Options &= ~ReportOptions.ShadowSubTotal;
            Options |= ReportOptions.OptimiseSize;
            Options &= ~ReportOptions.SimpleReport;
            Options |= ReportOptions.AlignRight;

            // Formatage
            ColumnsDesc.Clear();
            LevelsDesc.Clear();
            DetailsDesc.Clear();

            Description[RenderCulture] = LoadPack.Translate(RenderCulture, "Factures clients");
            RefTitle[RenderCulture] = LoadPack.Translate(RenderCulture, "Lg.");
            int i = 0;

            // Two levels group rows first by invoice number, then by line number within the
            // invoice.
            LevelsDesc.Add(new LevelParameter(RenderCulture, i++, "", LoadPack.Translate("No. Facture"),
                "", "", ElementFieldType.Reference));
            LevelsDesc.Add(new LevelParameter(RenderCulture, i++, "", LoadPack.Translate("No. Ligne"),
                "", "", ElementFieldType.Reference));
            // Column indexes restart at 0 after the levels. The order in which columns are added
            // must match the order in which values are pushed into each row below.
            i = 0;
            // The photo column exists only when a photo type is chosen. Max reserves the width of
            // eight W characters, Min of four, and any other type gives no fixed width.
            if (OptionsFactures.TypePhoto != CronArgsFactures.PhotoFacture.None)
            {
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("Photo"),
                    "", "", ElementFieldType.RefPhoto, VReportAgregatMode.Invariant));

                string fixedsize = null;
                switch (OptionsFactures.TypePhoto)
                {
                    case CronArgsFactures.PhotoFacture.Max:
                        fixedsize = "WWWWWWWW";
                        break;
                    case CronArgsFactures.PhotoFacture.Min:
                        fixedsize = "WWWW";
                        break;
                }
                ColumnsDesc[ColumnsDesc.Count - 1].FixedSizeTo = fixedsize;
            }
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("Réf."),
                "", "", ElementFieldType.Texte, VReportAgregatMode.Invariant));
            ColumnsDesc[ColumnsDesc.Count - 1].NormalStyle.TextStyle |= System.Drawing.FontStyle.Bold;
            // Optional sub-family column. Its LibRequest gives each sub-family number a label made
            // of its code, " - " and its name.
            if (UserParams.GetBool("FacturesC_RFS"))
            {
                var colRFS = new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("Rayon"), "", "",
                    ElementFieldType.Reference, VReportAgregatMode.Invariant);
                colRFS.LibRequest = "SELECT no_sous_famille::varchar, '', CONCAT(code_rfs::varchar, CONCAT(' - '::varchar, libelle::varchar)::varchar) FROM sous_famille";
                ColumnsDesc.Add(colRFS);
            }
            // The designation column is the one marked as auto-sizeable.
            AutoSizeableColumn = i;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("Désignation"), "",
                "", ElementFieldType.Texte, VReportAgregatMode.Invariant));
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("%TVA"), "",
                            LoadPack.Translate("Taux de TVA appliqué à cet article"), ElementFieldType.Percentage, VReportAgregatMode.Invariant));
            // Price and amount columns show tax-inclusive or tax-exclusive values depending on
            // UseTTC. ClearZeros is turned off so zero prices, quantities and amounts still print.
            if (OptionsFactures.UseTTC)
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("P.U.TTC."), "",
                    "", ElementFieldType.UnitPrice, VReportAgregatMode.Invariant));
            else
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("P.U.HT."), "",
                    "", ElementFieldType.UnitPrice, VReportAgregatMode.Invariant));

            ColumnsDesc[ColumnsDesc.Count - 1].ClearZeros = false;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("Qté."), "",
                "", ElementFieldType.Quantity, VReportAgregatMode.Invariant));
            ColumnsDesc[ColumnsDesc.Count - 1].ClearZeros = false;
            if (OptionsFactures.UseTTC)
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("Montant TTC."), "",
                    LoadPack.Translate("Montant toutes taxes comprises"), ElementFieldType.Money, VReportAgregatMode.Invariant));
            else
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, i++, "", LoadPack.Translate("Montant HT."), "",
                    LoadPack.Translate("Montant hors taxes"), ElementFieldType.Money, VReportAgregatMode.Invariant));
            ColumnsDesc[ColumnsDesc.Count - 1].ClearZeros = false;

            BuildTraitment.Stats.CurrentNbMade++;

            DataSet Circuits = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);

            BuildTraitment.Stats.CurrentNbMade++;

            // Sorting happens after loading, so constructor invoices and loaded invoices are
            // ordered together. An unknown sort method throws NotSupportedException.
            switch (OptionsFactures.Sorting)
            {
                case CronArgsFactures.FacturesSortMethods.CodePostaux: ListeFactures.Sort(new SortFactByCodePostal()); break;
                case CronArgsFactures.FacturesSortMethods.Nom: ListeFactures.Sort(new SortFactByName()); break;
                case CronArgsFactures.FacturesSortMethods.Date: ListeFactures.Sort(new SortFactByDate()); break;
                default: throw new NotSupportedException(LoadPack.StringFormat("«{0}» n'est pas un tri implémenté !", OptionsFactures.Sorting));
            }

            //Remplissage
            foreach (Facture tmpFact in ListeFactures)
            {
                // GetDefaultOptions leaves SeulementFactureAvecSoldeNonNul false, so by default
                // every invoice prints. When a caller sets it, invoices with a zero net amount are
                // skipped.
                if (!OptionsFactures.SeulementFactureAvecSoldeNonNul || tmpFact.NetAPayer != 0)
                {
                    // Line numbers restart at 1 for each invoice.
                    int lg = 1;
                    foreach (Facture.DetFacture tmpDet in tmpFact.Details)
                    {
                        decimal PU;
                        decimal Montant;

                        if (OptionsFactures.UseTTC)
                        {
                            // Convertit les montants en fonction de la devise de la facture.
                            PU = tmpFact.ConvertToDevise(tmpDet.PUTTC, UserParams.Comportement.TailleDecimal);
                            Montant = tmpFact.ConvertToDevise(tmpDet.MontantTTC, UserParams.Comportement.TailleDecimal);
                        }
                        else
                        {
                            PU = tmpFact.ConvertToDevise(tmpDet.PUHT, UserParams.Comportement.TailleDecimal);
                            Montant = tmpFact.ConvertToDevise(tmpDet.MontantHT, UserParams.Comportement.TailleDecimal);
                        }

                        // Each row holds the two level values, then one value per column, in the
                        // same order and under the same conditions as the column definitions. The
                        // photo and sub-family values must be added exactly when their columns
                        // were.
                        List<object> AddedInfos = new List<object>();
                        AddedInfos.Add(tmpFact.NoFacture);
                        AddedInfos.Add(lg++);
                        if (OptionsFactures.TypePhoto != CronArgsFactures.PhotoFacture.None)
                            AddedInfos.Add(tmpDet.NoSequencePhoto);
                        AddedInfos.Add(tmpDet.Ref);
                        if (UserParams.GetBool("FacturesC_RFS"))
                            AddedInfos.Add(tmpDet.RFS);
                        AddedInfos.Add(tmpDet.Designation);
                        AddedInfos.Add(tmpDet.TauxTVA);
                        AddedInfos.Add(PU);
                        AddedInfos.Add(tmpDet.Qte);
                        AddedInfos.Add(Montant);
                        Circuits.AddData(AddedInfos.ToArray());
                    }
                }
            }

            return Circuits;
        }

        // Retourne le formateur par défaut utilisé dans l'édition des factures.
        public override VReportFormater CreateDefaultFormater()
        {
            // PFormatFacture lays out the invoices and receives this report.
            return new PFormatFacture(this);
        }

        // Retourne la description de l'édition.
        public override string ToString()
        {
            return LoadPack.Translate("Facture");
        }

        /// <summary>
        /// Signature of the loader raised by OnBuild; the list passed in is the report's
        /// ListeFactures.
        /// </summary>
        public delegate void GetFactureDataEventHandler(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SQLLink, List<Facture> ListesFactures);

        #endregion

        #region Sorters
        /// <summary>
        /// Orders by client last name, then first name, using string CompareTo, which compares by
        /// the current culture.
        /// </summary>
        private class SortFactByName : System.Collections.Generic.IComparer<Facture>
        {
            public int Compare(Facture x, Facture y)
            {
                int Result = x.Client.Nom.CompareTo(y.Client.Nom);
                if (Result == 0)
                {
                    Result = x.Client.Prenom.CompareTo(y.Client.Prenom);
                }
                return Result;
            }
        }

        /// <summary>
        /// Orders by creation date. Equal dates compare as 0, and List.Sort is unstable, so their
        /// relative order is not fixed.
        /// </summary>
        private class SortFactByDate : System.Collections.Generic.IComparer<Facture>
        {
            public int Compare(Facture x, Facture y)
            {
                if (x.DateCreation < y.DateCreation)
                    return -1;
                if (x.DateCreation > y.DateCreation)
                    return 1;
                return 0;
            }
        }

        /// <summary>
        /// Compares postcodes as strings, not numbers, so "75000" sorts before "9000".
        /// </summary>
        private class SortFactByCodePostal : System.Collections.Generic.IComparer<Facture>
        {
            public int Compare(Facture x, Facture y)
            {
                return x.Client.CP.CompareTo(y.Client.CP);
            }
        }


        #endregion

        /// <summary>
        /// Dictionary key for per-invoice, per-rate discounts. As a struct it compares by field
        /// values, so the same invoice number and rate map to one entry.
        /// </summary>
        private struct FactureTauxRemiseKey
        {
            public decimal Taux;
            public string NoFacture;
        }

        /// <summary>
        /// Sale line numbers given to the number constructors; the header query uses them only when
        /// no filter is set.
        /// </summary>
        private string[] _No_Debit_To_Render = null;
        private Facture.ContactFacture _Destinataire;
        /// <summary>
        /// When true, the recipient replaces every invoice's client and the client query is
        /// skipped.
        /// </summary>
        private bool _ForceDestinataire = false;
        /// <summary>
        /// Used until OnBuild stores the culture it is called with.
        /// </summary>
        private CultureInfo _OriginalRenderCulture = LoadPack.CurrentCulture;
    }
}
