/*
 * Builds invoice-style reports. A subclass loads invoices into Bills through DBConstruct. OnBuild
 * then fills in each invoice's issuer, describes the levels and columns, and turns every invoice
 * line into a report row. Issuer options come from the user parameters through GetDefaultOptions
 * at construction: the issuer is either a custom contact built from those options or a store or
 * company looked up by number. Each contact query runs through SQLDirectReader, whose handler
 * fills a dictionary passed in ContextData and keyed by store, company, address or member number.
 * OnBuild records the render culture used by GetCulture, clears Bills, and holds one pooled
 * connection only while invoices and issuers load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;
using LoadResources;
using logger;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.ReportDatas;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using PdfSharp.Drawing;
using RepCommon;
using System.Globalization;
namespace EditionsSpec.Facture
{
    /// <summary>
    /// Base for reports laid out like invoices. A subclass supplies the report name and the
    /// DBConstruct step that fills Bills, and this class handles issuers, column layout and rows.
    /// </summary>
    public abstract class BillingLikeBuilder : VReport.VReport
    {
        /// <summary>
        /// Culture used when no client-specific one applies. It starts as the pack's current
        /// culture at construction and is replaced by the render culture at the start of every
        /// OnBuild.
        /// </summary>
        CultureInfo _OriginalRenderCulture = LoadPack.CurrentCulture;
        /// <summary>
        /// Invoice options read from the user parameters in the constructor. OnBuild reads
        /// Emetteur, UseTTC and TypePhoto from it, so any change must be made before building.
        /// </summary>
        public CronArgsFactures OptionsFactures;
        /// <summary>
        /// Invoices of the current build, cleared at the start of OnBuild and expected to be filled
        /// by DBConstruct. Readonly only fixes the list instance; its contents still change.
        /// </summary>
        public readonly List<Facture> Bills = new List<Facture>();

        /// <summary>
        /// Name handed to SetName during OnBuild.
        /// </summary>
        protected abstract string GetReportName();


        #region CONSTRUCTION /////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Options are computed once here, after the base constructor has run with the same
        /// parameters.
        /// </summary>
        public BillingLikeBuilder(ParamsValues UserParam)
            : base(UserParam)
        {
            OptionsFactures = GetDefaultOptions(UserParam);
        }


        #region Helpers
        /// <summary>
        /// Picks the culture for one invoice. When translation is on and the client has a
        /// RenderCulture, such as the one reader_cli_DatasTraitment derives from the country code,
        /// that culture is used. Otherwise, and for a null invoice, the original render culture is
        /// returned.
        /// </summary>
        protected CultureInfo GetCulture(Facture Facture)
        {
            if (Facture == null)
                return _OriginalRenderCulture;
            if (OptionsFactures.Traduire && Facture.Client.RenderCulture != null)
                return Facture.Client.RenderCulture;
            else
                return _OriginalRenderCulture;
        }

        /// <summary>
        /// Maps user parameters to invoice options. A non-empty custom company name selects the
        /// Autre issuer and copies the whole custom address. Otherwise the FacturesC_Emetteur flag
        /// chooses Societe when true and Magasin when false. CustomNo is not set here.
        /// </summary>
        public static CronArgsFactures GetDefaultOptions(ParamsValues UserParams)
        {
            CronArgsFactures Res = new CronArgsFactures();
            try
            {

                string customadr = UserParams.GetString("FacturesC_EmetteurC_RS");
                if (customadr != "")
                {
                    Res.Emetteur = CronArgsFactures.FacturesAdrMethods.Autre;
                    Res.CustomNom = customadr;
                    Res.CustomAdr1 = UserParams.GetString("FacturesC_EmetteurC_ADR1");
                    Res.CustomAdr2 = UserParams.GetString("FacturesC_EmetteurC_ADR2");
                    Res.CustomCP = UserParams.GetString("FacturesC_EmetteurC_CP");
                    Res.CustomVille = UserParams.GetString("FacturesC_EmetteurC_VILLE");
                    Res.CustomPays = UserParams.GetString("FacturesC_EmetteurC_PAYS");
                    Res.CustomTel = UserParams.GetString("FacturesC_EmetteurC_TEL");
                    Res.CustomFax = UserParams.GetString("FacturesC_EmetteurC_FAX");
                    Res.CustomEmail = UserParams.GetString("FacturesC_EmetteurC_EMAIL");
                    Res.CustomSite = UserParams.GetString("FacturesC_EmetteurC_SITE");
                    Res.CustomSIRET = UserParams.GetString("FacturesC_EmetteurC_RCS");
                }
                else if (UserParams.GetBool("FacturesC_Emetteur"))
                    Res.Emetteur = CronArgsFactures.FacturesAdrMethods.Societe;
                else
                    Res.Emetteur = CronArgsFactures.FacturesAdrMethods.Magasin;

                Res.UseTTC = UserParams.GetBool("FacturesC_ttc");
                Res.Traduire = UserParams.GetBool("FacturesC_Trad");
                Res.TitreMixe = UserParams.GetBool("FacturesC_Mixte");
                Res.EquivSecondeMonnaie = UserParams.GetBool("FacturesC_EqSM");
                // These two values are fixed here and not read from the parameters.
                Res.SeulementFactureAvecSoldeNonNul = false;
                Res.MontrerSIRET = true;
            }
            catch { }

            // If reading any parameter throws, the exception is swallowed. The object is still
            // returned with the fields set before the failure, and the rest keep their defaults.
            return Res;
        }
        #endregion

        #region Gets Contact/Clients
        /// <summary>
        /// Loads store contacts for the given store numbers, keyed by store number. The name
        /// columns come from ProcedureFormatage.ChampSqlMagasin on the store and company aliases,
        /// so the handler must skip exactly NbSqlField_Magasin columns after the number.
        /// </summary>
        protected Dictionary<string, Facture.ContactFacture> GetContactMagasins(ProgressTraitment ParentTraitment, IDbConnection SqlConnection, IEnumerable<string> NoMags)
        {
            Dictionary<string, Facture.ContactFacture> Datas = new Dictionary<string, Facture.ContactFacture>();

            StringBuilder cmd_txt = new StringBuilder();
            cmd_txt.Append("SELECT m.no_magasin, ");
            cmd_txt.Append(ProcedureFormatage.ChampSqlMagasin(new[] { "m", "s" }));
            // COALESCE turns a missing photo into an empty string, which the handler treats as no
            // logo.
            cmd_txt.Append(", m.adresse1, m.adresse2, m.adresse3, m.code_postal, m.ville, m.tel1, m.fax, m.mail1, m.web1, p.pays, p.province, COALESCE(ph.data, '') ");
            cmd_txt.Append("FROM magasin AS m ");
            cmd_txt.Append("LEFT JOIN societe AS s ON (s.no_societe = m.no_societe) ");
            cmd_txt.Append("LEFT JOIN pays AS p ON (p.no_pays = m.no_pays) ");
            // Only store photos whose type equals the integer value of LogoMagasin.Magasin are
            // joined, written as a quoted literal.
            cmd_txt.Append("LEFT JOIN magasinphoto AS mp ON (mp.no_magasin = m.no_magasin AND mp.type = '");
            cmd_txt.Append(Convert.ToInt32(LogoMagasin.Magasin).ToString());
            cmd_txt.Append("') ");
            cmd_txt.Append("LEFT JOIN listesequencephoto AS lsp ON (lsp.no_sequencephoto = mp.no_sequencephoto) ");
            cmd_txt.Append("LEFT JOIN photo AS ph ON (ph.no_photo = lsp.no_photo)");
            cmd_txt.Append("WHERE m.no_magasin IN (");
            cmd_txt.Append(StringSQL.GenerationIN(NoMags));
            cmd_txt.Append(")");

            // The dictionary reaches the handler through ContextData and is returned after
            // Execute, holding whatever rows the handler added.
            SQLDirectReader reader = new SQLDirectReader(SqlConnection, cmd_txt.ToString());
            reader.ContextData = Datas;
            reader.DatasTraitment += reader_mag_DatasTraitment;
            reader.Execute(ParentTraitment);
            return Datas;
        }

        /// <summary>
        /// Reads each store row in query column order. PostBegin is the running column index and
        /// must follow the SELECT list exactly. A store number already in the dictionary is
        /// skipped, so when the joins yield several rows for one store, only the first is kept.
        /// </summary>
        void reader_mag_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, Facture.ContactFacture> Datas = (Dictionary<string, Facture.ContactFacture>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                int PostBegin = 0;
                Facture.ContactFacture Contact = new Facture.ContactFacture();
                Contact.No = SqlDataResult.DataReader.GetString(PostBegin++);
                if (!Datas.ContainsKey(Contact.No))
                {
                    Contact.Titre = "";
                    // The store name is formatted by PMagasin from the NbSqlField_Magasin raw
                    // values that follow the number, and PostBegin then jumps past them. Example:
                    // if that count were 3, PostBegin goes from 1 to 4 and Adresse1 is read from
                    // column 4.
                    Contact.Nom = ProcedureFormatage.PMagasin(UserParams, ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, PostBegin, ProcedureFormatage.NbSqlField_Magasin));
                    PostBegin += ProcedureFormatage.NbSqlField_Magasin;
                    Contact.Adresse1 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Adresse2 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Adresse3 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.CP = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Ville = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Tel1 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Fax = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Email = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.WebSite = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Pays = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Province = SqlDataResult.DataReader.GetString(PostBegin++);
                    // The last column holds encoded photo data. It is decoded by ImgFromSQL and
                    // converted through GdiXImage only when non-empty; otherwise Logo is left
                    // unset.
                    string LData = SqlDataResult.DataReader.GetString(PostBegin++);
                    if (LData != "")
                        Contact.Logo = VReport.Utilitaires.GdiXImage.FromGdiPlusImage(StringSQL.ImgFromSQL(LData));
                    Datas.Add(Contact.No, Contact);
                }
            }
        }

        /// <summary>
        /// Loads company contacts keyed by company number. The logo comes from the company's own
        /// photo sequence rather than a typed photo link.
        /// </summary>
        protected Dictionary<string, Facture.ContactFacture> GetContactSocietes(ProgressTraitment ParentTraitment, IDbConnection SqlConnection, IEnumerable<string> NoSocietes)
        {
            Dictionary<string, Facture.ContactFacture> Datas = new Dictionary<string, Facture.ContactFacture>();
            StringBuilder cmd_txt = new StringBuilder();
            cmd_txt.Append("SELECT s.no_societe, s.nom, ");
            // s.siret is read into Notes by the handler, the same field the custom issuer's SIRET
            // goes into in OnBuild.
            cmd_txt.Append("s.adresse1, s.adresse2, s.adresse3, s.code_postal, s.ville, s.tel1, s.fax, s.mail1, s.web1, s.siret, p.pays, p.province, COALESCE(ph.data, '')");
            cmd_txt.Append("FROM societe AS s ");
            cmd_txt.Append("LEFT JOIN pays AS p ON (p.no_pays = s.no_pays) ");
            cmd_txt.Append("LEFT JOIN listesequencephoto AS lsp ON (lsp.no_sequencephoto = s.no_sequencephoto)");
            cmd_txt.Append("LEFT JOIN photo AS ph ON (ph.no_photo = lsp.no_photo)");
            cmd_txt.Append("WHERE s.no_societe IN (");
            cmd_txt.Append(StringSQL.GenerationIN(NoSocietes));
            cmd_txt.Append(")");

            SQLDirectReader reader = new SQLDirectReader(SqlConnection, cmd_txt.ToString());
            reader.ContextData = Datas;
            reader.DatasTraitment += reader_soc_DatasTraitment;
            reader.Execute(ParentTraitment);
            return Datas;
        }
        /// <summary>
        /// Same pattern as the store handler, but the name is a single column. For each company
        /// number, the first row read is kept.
        /// </summary>
        void reader_soc_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, Facture.ContactFacture> Datas = (Dictionary<string, Facture.ContactFacture>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                int PostBegin = 0;
                Facture.ContactFacture Contact = new Facture.ContactFacture();
                Contact.No = SqlDataResult.DataReader.GetString(PostBegin++);
                if (!Datas.ContainsKey(Contact.No))
                {
                    Contact.Titre = "";
                    Contact.Nom = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Adresse1 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Adresse2 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Adresse3 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.CP = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Ville = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Tel1 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Fax = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Email = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.WebSite = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Notes = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Pays = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Province = SqlDataResult.DataReader.GetString(PostBegin++);
                    string LData = SqlDataResult.DataReader.GetString(PostBegin++);
                    if (LData != "")
                        Contact.Logo = VReport.Utilitaires.GdiXImage.FromGdiPlusImage(StringSQL.ImgFromSQL(LData));
                    Datas.Add(Contact.No, Contact);
                }
            }
        }

        /// <summary>
        /// Loads client contacts for the given address numbers, keyed by address number. One reader
        /// runs two queries: one reaches the member through the client family linked to the
        /// address, the other through the member number stored on the address.
        /// </summary>
        protected Dictionary<string, Facture.ContactFacture> GetContactClientsByNoAddr(ProgressTraitment ParentTraitment, IDbConnection SqlConnection, IEnumerable<string> NoAddr)
        {
            Dictionary<string, Facture.ContactFacture> Datas = new Dictionary<string, Facture.ContactFacture>();
            StringBuilder cmd_txt = new StringBuilder();
            // The CASE yields 0 when no member joined, and the handler skips number 0, so
            // addresses without a member are left out.
            cmd_txt.Append("SELECT a.typeadresse, CASE WHEN m.no_membre IS NULL THEN 0 ELSE a.no_adresses END, m.ident, m.nom, m.prenom, a.raisonsociale, ");
            cmd_txt.Append("a.adresse1, a.adresse2, a.adresse3, a.code_postal, a.ville, a.tel1, a.fax, p.pays, p.province, p.codeiso ");
            cmd_txt.Append("FROM adresses AS a ");
            cmd_txt.Append("LEFT JOIN familleclient AS fc ON (fc.no_adresses = a.no_adresses) ");
            cmd_txt.Append("LEFT JOIN membre AS m ON (m.no_familleclient = fc.no_familleclient) ");
            cmd_txt.Append("LEFT JOIN pays AS p ON (p.no_pays = a.no_pays) ");
            cmd_txt.Append("WHERE a.no_adresses IN (");
            cmd_txt.Append(StringSQL.GenerationIN(NoAddr));
            cmd_txt.Append(")");

            StringBuilder cmd_b = new StringBuilder();
            cmd_b.Append("SELECT a.typeadresse, CASE WHEN m.no_membre IS NULL THEN 0 ELSE a.no_adresses END, m.ident, m.nom, m.prenom, a.raisonsociale, ");
            cmd_b.Append("a.adresse1, a.adresse2, a.adresse3, a.code_postal, a.ville, a.tel1, a.fax, p.pays, p.province, p.codeiso ");
            cmd_b.Append("FROM adresses AS a ");
            cmd_b.Append("LEFT JOIN membre AS m ON (a.no_membre = m.no_membre) ");
            cmd_b.Append("LEFT JOIN pays AS p ON (p.no_pays = a.no_pays) ");
            cmd_b.Append("WHERE a.no_adresses IN (");
            cmd_b.Append(StringSQL.GenerationIN(NoAddr));
            cmd_b.Append(")");

            List<SQLQuery> Queries = new List<SQLQuery>();
            Queries.Add(new SQLQuery(0, cmd_txt.ToString()));
            Queries.Add(new SQLQuery(0, cmd_b.ToString()));
            SQLDirectReader reader = new SQLDirectReader(SqlConnection, Queries.ToArray());
            reader.ContextData = Datas;
            reader.DatasTraitment += reader_cli_DatasTraitment;
            reader.Execute(ParentTraitment);
            return Datas;
        }

        /// <summary>
        /// Loads client contacts for the given member numbers, keyed by member number. Both
        /// templates leave {0} open for GetQueriesForWhere to fill with a condition on m.no_membre
        /// built from NoClients. All resulting queries share one reader and handler.
        /// </summary>
        protected Dictionary<string, Facture.ContactFacture> GetContactClientsByNoClients(ProgressTraitment ParentTraitment, IDbConnection SqlConnection, IEnumerable<string> NoClients)
        {
            Dictionary<string, Facture.ContactFacture> Datas = new Dictionary<string, Facture.ContactFacture>();
            StringBuilder cmd_txt = new StringBuilder();
            // A missing member becomes '0' and is skipped by the handler.
            cmd_txt.Append("SELECT a.typeadresse, COALESCE(m.no_membre, '0'), m.ident, m.nom, m.prenom, a.raisonsociale, ");
            cmd_txt.Append("a.adresse1, a.adresse2, a.adresse3, a.code_postal, a.ville, a.tel1, a.fax, p.pays, p.province, p.codeiso ");
            cmd_txt.Append("FROM membre AS m ");
            cmd_txt.Append("LEFT JOIN familleclient AS fc ON (fc.no_familleclient = m.no_familleclient) ");
            cmd_txt.Append("LEFT JOIN adresses AS a ON (a.no_adresses = fc.no_adresses) ");
            cmd_txt.Append("LEFT JOIN pays AS p ON (p.no_pays = a.no_pays) ");
            cmd_txt.Append("WHERE {0}");

            StringBuilder cmd_b = new StringBuilder();
            cmd_b.Append("SELECT a.typeadresse, COALESCE(m.no_membre, '0'), m.ident, m.nom, m.prenom, a.raisonsociale, ");
            cmd_b.Append("a.adresse1, a.adresse2, a.adresse3, a.code_postal, a.ville, a.tel1, a.fax, p.pays, p.province, p.codeiso ");
            cmd_b.Append("FROM adresses AS a ");
            cmd_b.Append("LEFT JOIN membre AS m ON (a.no_membre = m.no_membre) ");
            cmd_b.Append("LEFT JOIN pays AS p ON (p.no_pays = a.no_pays) ");
            cmd_b.Append("WHERE {0}");

            List<SQLQuery> Queries = new List<SQLQuery>();
            Queries.AddRange(SQLQuery.GetQueriesForWhere(cmd_txt.ToString(), "m.no_membre", NoClients));
            Queries.AddRange(SQLQuery.GetQueriesForWhere(cmd_b.ToString(), "m.no_membre", NoClients));
            SQLDirectReader reader = new SQLDirectReader(SqlConnection, Queries.ToArray());
            reader.ContextData = Datas;
            reader.DatasTraitment += reader_cli_DatasTraitment;
            reader.Execute(ParentTraitment);
            return Datas;
        }
        /// <summary>
        /// Shared by both client loaders. Columns are read in SELECT order: address type, number,
        /// ident, surname, first name, company name, three address lines, postcode, town, phone,
        /// fax, country, province, country code. The address type is read but not used further.
        /// </summary>
        void reader_cli_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, Facture.ContactFacture> Datas = (Dictionary<string, Facture.ContactFacture>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                int PostBegin = 0;
                Facture.ContactFacture Contact = new Facture.ContactFacture();
                TypeAdresses TypeAddr = (TypeAdresses)SqlDataResult.DataReader.GetInt32(PostBegin++);
                Contact.No = SqlDataResult.DataReader.GetString(PostBegin++);
                if (Contact.No != "0")
                {
                    // When the number is already present, the stored contact is reused and
                    // overwritten field by field. A row read later for the same number therefore
                    // replaces the values of an earlier one.
                    if (Datas.ContainsKey(Contact.No))
                        Contact = Datas[Contact.No];

                    // The ident column, upper-cased, is used as the title.
                    Contact.Titre = SqlDataResult.DataReader.GetString(PostBegin++).ToUpper();
                    Contact.Nom = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Prenom = SqlDataResult.DataReader.GetString(PostBegin++);
                    // The company-name column goes into Adresse1. The first two address lines
                    // shift into Adresse2 and Adresse3, and the third is appended to Adresse3
                    // after a newline.
                    Contact.Adresse1 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Adresse2 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Adresse3 = SqlDataResult.DataReader.GetString(PostBegin++) + Environment.NewLine + SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.CP = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Ville = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Tel1 = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Fax = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Pays = SqlDataResult.DataReader.GetString(PostBegin++);
                    Contact.Province = SqlDataResult.DataReader.GetString(PostBegin++);
                    // The country code column is treated as an IETF language tag for the client's
                    // culture, which GetCulture uses when translation is on.
                    string LocaleName = SqlDataResult.DataReader.GetString(PostBegin++);
                    if (LocaleName != null && LocaleName != "")
                    {
                        try
                        {
                            // An unknown tag throws. It is logged as a warning, and the contact
                            // keeps its previous culture, null for a new contact.
                            Contact.RenderCulture = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(LocaleName);
                        }
                        catch (Exception ex)
                        {
                            RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Code région inconnu !"), ex));
                        }
                    }
                    // A reused contact is already in the dictionary, so only new contacts are
                    // added.
                    if (!Datas.ContainsKey(Contact.No))
                        Datas.Add(Contact.No, Contact);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gives every invoice the same contact instance as supplier; a null list means all of
        /// Bills. Editing that contact afterwards affects every invoice.
        /// </summary>
        protected void AffecteVendeur(ProgressTraitment LoadTraitment, Facture.ContactFacture Vendeur, List<Facture> ListeFactures)
        {
            if (ListeFactures == null) ListeFactures = Bills;
            foreach (Facture LaFacture in ListeFactures)
                LaFacture.Fournisseur = Vendeur;
        }
        /// <summary>
        /// Replaces each invoice's supplier placeholder with the full contact. Each Fournisseur
        /// must be non-null and carries the number to look up. Distinct non-empty numbers are
        /// collected, fetched in one lookup and matched back.
        /// </summary>
        protected void AffecteVendeurs(ProgressTraitment LoadTraitment, IDbConnection SqlConnection, CronArgsFactures.FacturesAdrMethods MethodeSelectionVendeur, List<Facture> ListeFactures)
        {
            if (ListeFactures == null) ListeFactures = Bills;
            List<string> Ids = new List<string>();
            foreach (Facture LaFacture in ListeFactures)
            {
                if (LaFacture.Fournisseur.No != null && LaFacture.Fournisseur.No != "")
                {
                    if (!Ids.Contains(LaFacture.Fournisseur.No))
                        Ids.Add(LaFacture.Fournisseur.No);
                }
            }

            Dictionary<string, Facture.ContactFacture> Contacts = null;
            // The two store variants load store contacts and the two company variants load company
            // contacts; each pair shares one query.
            switch (MethodeSelectionVendeur)
            {
                case CronArgsFactures.FacturesAdrMethods.Magasin:
                case CronArgsFactures.FacturesAdrMethods.MagasinVendeur:
                    Contacts = GetContactMagasins(LoadTraitment, SqlConnection, Ids.ToArray());
                    break;
                case CronArgsFactures.FacturesAdrMethods.Societe:
                case CronArgsFactures.FacturesAdrMethods.SocieteVendeuse:
                    Contacts = GetContactSocietes(LoadTraitment, SqlConnection, Ids.ToArray());
                    break;
            }

            // Invoices whose number is empty or was not returned keep their existing supplier
            // object.
            foreach (Facture LaFacture in ListeFactures)
                if (!string.IsNullOrEmpty(LaFacture.Fournisseur.No) && Contacts.ContainsKey(LaFacture.Fournisseur.No))
                    LaFacture.Fournisseur = Contacts[LaFacture.Fournisseur.No];
        }


        #endregion ///////////////////////////////////////////////////////////////////////////////////////



        /// <summary>
        /// Implemented by subclasses to load invoices into Bills over the shared connection. When
        /// the issuer comes from the database, each invoice needs a Fournisseur holding the number
        /// to look up.
        /// </summary>
        protected abstract void DBConstruct(ProgressTraitment BuildTraitment, CultureInfo RenderCulture, IDbConnection SqlConnection);

        /// <summary>
        /// Builds the report data in three progress steps: load invoices and issuers, describe
        /// levels and columns, then emit one row per invoice line. Each step increments
        /// CurrentNbMade once.
        /// </summary>
        protected override VReport.ReportDatas.DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            BuildTraitment.Stats.ChangeToStep(0, 3);
            BuildTraitment.Stats.CurrentNbMade++;

            // Stored before DBConstruct so GetCulture already returns this build's culture while
            // invoices load.
            _OriginalRenderCulture = RenderCulture;
            // Clearing keeps a repeated build from accumulating invoices of a previous one.
            Bills.Clear();

            #region Mise à jour BillData
            // The pooled connection is released in finally, so it is freed even if DBConstruct or
            // the issuer lookup throws. Everything after that block works from Bills in memory.
            IDbConnection SqlConnection = SQLLink.GetConnection(BuildTraitment);
            Facture.ContactFacture EmetteurPerso;
            try
            {
                DBConstruct(BuildTraitment, RenderCulture, SqlConnection);

                #region Mise à jours des véditeurs
                // Autre builds one contact from the custom options and shares it across all
                // invoices; every other method looks suppliers up by number.
                switch (OptionsFactures.Emetteur)
                {
                    case CronArgsFactures.FacturesAdrMethods.Autre:
                        EmetteurPerso = new Facture.ContactFacture();
                        EmetteurPerso.No = OptionsFactures.CustomNo;
                        EmetteurPerso.Nom = OptionsFactures.CustomNom;
                        EmetteurPerso.Adresse1 = OptionsFactures.CustomAdr1;
                        EmetteurPerso.Adresse2 = OptionsFactures.CustomAdr2;
                        EmetteurPerso.CP = OptionsFactures.CustomCP;
                        EmetteurPerso.Ville = OptionsFactures.CustomVille;
                        EmetteurPerso.Pays = OptionsFactures.CustomPays;
                        EmetteurPerso.Fax = OptionsFactures.CustomFax;
                        EmetteurPerso.Tel1 = OptionsFactures.CustomTel;
                        // The custom SIRET goes into Notes, where company contacts also keep their
                        // SIRET.
                        EmetteurPerso.Notes = OptionsFactures.CustomSIRET;
                        EmetteurPerso.Email = OptionsFactures.CustomEmail;
                        EmetteurPerso.WebSite = OptionsFactures.CustomSite;
                        AffecteVendeur(BuildTraitment, EmetteurPerso, Bills);
                        break;
                    default:
                        AffecteVendeurs(BuildTraitment, SqlConnection, OptionsFactures.Emetteur, Bills);
                        break;
                }
                #endregion
            }
            finally
            {
                SQLLink.Delock(SqlConnection);
            }
            #endregion

            #region Options
            // ThreeBlocs is on only while SetName runs and is cleared again below. The net result
            // has ThreeBlocs, the left column, duplicate and grouping off, and no main total line,
            // stretch-to-fit and language-based column descriptions on.
            Options |= ReportOptions.ThreeBlocs;
            SetName(GetReportName());
            Options &= ~ReportOptions.AddLeftCol;
            Options &= ~ReportOptions.Duplicate;
            Options |= ReportOptions.NoMainTotalLine;
            Options &= ~ReportOptions.GroupBy;
            Options |= ReportOptions.StretchToFit;
            Options &= ~ReportOptions.ThreeBlocs;
            Options |= ReportOptions.ColumnDescUsingLanguage;
            #endregion

            #region Description des colonnes
            // All three description lists are cleared so that rebuilding the same instance starts
            // from empty.
            ColumnsDesc.Clear();
            LevelsDesc.Clear();
            DetailsDesc.Clear();

            Description[RenderCulture] = "";
            RefTitle[RenderCulture] = LoadPack.Translate(RenderCulture, "Lg.");

            // Two levels, invoice number then line number, which match the first two values passed
            // to AddData for every row.
            int LevelIndex = 0;
            LevelsDesc.Add(new LevelParameter(RenderCulture, LevelIndex++, "", LoadPack.Translate("No."), "", "", ElementFieldType.Reference));
            LevelsDesc.Add(new LevelParameter(RenderCulture, LevelIndex++, "", LoadPack.Translate("No. Ligne"), "", "", ElementFieldType.Reference));

            int ColIndex = 0;
            // The photo column is added only when a photo type is chosen. Min sets FixedSizeTo to
            // a four-W string and Max to an eight-W string; any other type leaves it null.
            if (OptionsFactures.TypePhoto != CronArgsFactures.PhotoFacture.None)
            {
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("Photo"), "", "", VReport.Constantes.ElementFieldType.Image, VReport.Constantes.VReportAgregatMode.Invariant));
                string Wn = null;
                switch (OptionsFactures.TypePhoto)
                {
                    case CronArgsFactures.PhotoFacture.Min:
                        Wn = "WWWW";
                        break;
                    case CronArgsFactures.PhotoFacture.Max:
                        Wn = "WWWWWWWW";
                        break;
                }
                ColumnsDesc[ColumnsDesc.Count - 1].FixedSizeTo = Wn;
            }
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("Réf."), "", "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant));
            ColumnsDesc[ColumnsDesc.Count - 1].NormalStyle.TextStyle |= FontStyle.Bold;
            // Set before the increment, so it points at the Désignation column: index 2 with a
            // photo column (Photo 0, Réf 1), index 1 without.
            AutoSizeableColumn = ColIndex;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("Désignation"), "", "", VReport.Constantes.ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant));
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("%TVA"), "", LoadPack.Translate("Taux de TVA appliqué à cet article"), ElementFieldType.Percentage, VReport.Constantes.VReportAgregatMode.Invariant));
            // UseTTC selects the tax-inclusive unit price and amount headers. The row loop uses
            // the same flag to pick PUTTC and MontantTTC or PUHT and MontantHT.
            if (OptionsFactures.UseTTC)
            {
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("P.U.TTC."), "", "", VReport.Constantes.ElementFieldType.UnitPrice, VReport.Constantes.VReportAgregatMode.Invariant));
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("Qté."), "", "", VReport.Constantes.ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant));
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("Montant TTC."), "", LoadPack.Translate("Montant toutes taxes comprises"), VReport.Constantes.ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant));
            }
            else
            {
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("P.U.HT."), "", "", VReport.Constantes.ElementFieldType.UnitPrice, VReport.Constantes.VReportAgregatMode.Invariant));
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("Qté."), "", "", VReport.Constantes.ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant));
                ColumnsDesc.Add(new ColumnParameter(RenderCulture, ColIndex++, "", LoadPack.Translate("Montant HT."), "", LoadPack.Translate("Montant hors taxes"), VReport.Constantes.ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant));
            }
            #endregion
            BuildTraitment.Stats.CurrentNbMade++;

            #region Remplissage des données
            VReport.ReportDatas.DataSet Datas = new VReport.ReportDatas.DataSet(BuildTraitment, SQLLink, this, RenderCulture);
            BuildTraitment.Stats.CurrentNbMade++;
            // Line numbers restart at 1 for each invoice.
            foreach (Facture LaFacture in Bills)
            {
                int LigneI = 1;
                foreach (Facture.DetFacture LaLigne in LaFacture.Details)
                {
                    decimal PU, Montant;
                    if (OptionsFactures.UseTTC)
                    {
                        // Prices are converted to the invoice's currency with
                        // UserParams.Comportement.TailleDecimal before being stored.
                        PU = LaFacture.ConvertToDevise(LaLigne.PUTTC, UserParams.Comportement.TailleDecimal);
                        Montant = LaFacture.ConvertToDevise(LaLigne.MontantTTC, UserParams.Comportement.TailleDecimal);
                    }
                    else
                    {
                        PU = LaFacture.ConvertToDevise(LaLigne.PUHT, UserParams.Comportement.TailleDecimal);
                        Montant = LaFacture.ConvertToDevise(LaLigne.MontantHT, UserParams.Comportement.TailleDecimal);
                    }

                    // Arguments must follow levels then columns. The photo sequence number is
                    // passed only when the photo column exists, so this test must match the one
                    // used to build the column list.
                    if (OptionsFactures.TypePhoto != CronArgsFactures.PhotoFacture.None)
                        Datas.AddData(LaFacture.NoFacture, LigneI++, LaLigne.NoSequencePhoto,
                            LaLigne.Ref, LaLigne.Designation,
                            LaLigne.TauxTVA, PU, LaLigne.Qte, Montant);
                    else
                        Datas.AddData(LaFacture.NoFacture, LigneI++,
                            LaLigne.Ref, LaLigne.Designation,
                            LaLigne.TauxTVA, PU, LaLigne.Qte, Montant);
                }
            }
            #endregion

            return Datas;
        }

        /// <summary>
        /// Returns a new PBillFormat instance on each call.
        /// </summary>
        public override VReportFormater CreateDefaultFormater()
        {
            return new PBillFormat();
        }
    }
}
