/*
 * Builds sheets of labels for articles, clients or lines of order, receipt and transfer forms, as
 * a report over a shared element collection. One of the static factories creates a
 * PlancheEtiquettes, sets its generation type and filters, and picks a quantity expression.
 * OnBuild then calls PrepareSqlQuery, which registers the {ETIQ_...} elements and report columns
 * and levels, and for form lines rewrites shared SQL fields for the duration of the build. It
 * computes the dataset and finally restores those fields. GetTravailPrepare runs that build,
 * counts labels and separator labels, and renders the sheet to a base64 PDF inside a prepared
 * print job.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Reflection;

using RepCommon;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using VReport;
using VReport.Constantes;
using VReport.ReportDatas;
using VReport.Renderer;
using VReport.Formaters;
using VReport.Configuration;
using VReport.Etiquette;

using VReport.Utilitaires;

using ManagedReports;
using ManagedReports.Elements;
using ManagedReports.Params;
using ManagedReports.QueryComputer;

using Filters;
using Filters.Extractor;
using static Filters.Extractor.Filters;

using RepGestionSQL;
using LoadResources;


namespace EditionsSpec.Etiquettes
{
    /// <summary>
    /// A report that turns database rows into one label per object and quantity.
    /// ConfigurationTravail holds the label layout and options, Filters holds the user's selection,
    /// and EMCollection is the element collection the SQL is generated from.
    /// </summary>
    public class PlancheEtiquettes : VReport.VReport
    {
        /// <summary>
        /// Metadata attached to each TypePlanche member. It gives the label kind, the filter
        /// category used to restrict to given numbers, the default quantity SQL and optional extra
        /// grouping and root tables.
        /// </summary>
        public class PlancheAttribute : System.Attribute
        {
            public readonly TypeEtiquette EtiquetteType;
            public readonly String FilterName;
            public readonly String QtyDefaultField;
            /// <summary>
            /// An empty string means no extra grouping level. PrepareSqlQuery only adds an
            /// {ETIQ_&lt;addon&gt;} level when this is non-empty.
            /// </summary>
            public readonly String No_Addon = "";
            public readonly EtiquetteTypeAttribute EtiquetteAttributes;
            /// <summary>
            /// Starts as the label type's root tables. The five-argument constructor replaces it
            /// with that list followed by the extra tables.
            /// </summary>
            public readonly String[] RootTables;

            /// <summary>
            /// Resolves the label type's own attribute at construction. An unsupported
            /// TypeEtiquette therefore fails when the enum attribute is first read, not when a
            /// report is built.
            /// </summary>
            public PlancheAttribute(TypeEtiquette typeEtiquette, String FilterName, String QtyDefault)
            {
                this.EtiquetteType = typeEtiquette;
                this.FilterName = FilterName;
                this.QtyDefaultField = QtyDefault;
                this.EtiquetteAttributes = EtiquetteTypeAttribute.ReturnAttribute(EtiquetteType);
                if (this.EtiquetteAttributes == null) { throw new NotSupportedException(LoadPack.StringFormat("Type d'étiquette «{0}» non géré !", typeEtiquette.ToString())); }
                this.RootTables = this.EtiquetteAttributes.RootTables;
            }

            /// <summary>
            /// Example: for Solde the result is the Article label type's root tables followed by
            /// "prix_solde". A null or empty addon array keeps the label type's list unchanged.
            /// </summary>
            public PlancheAttribute(TypeEtiquette typeEtiquette, String FilterName, String QtyDefault, String no_addon, String[] RootTableAddon) : this(typeEtiquette, FilterName, QtyDefault)
            {
                this.No_Addon = no_addon;
                if (RootTableAddon != null && RootTableAddon.Length > 0)
                {
                    String[] tabs = new String[RootTableAddon.Length + this.EtiquetteAttributes.RootTables.Length];
                    this.EtiquetteAttributes.RootTables.CopyTo(tabs, 0);
                    RootTableAddon.CopyTo(tabs, this.EtiquetteAttributes.RootTables.Length);
                    this.RootTables = tabs;
                }
            }

            /// <summary>
            /// Reads the PlancheAttribute from the enum member whose value is given. Any failure
            /// returns null instead of throwing, such as a value with no matching member name or a
            /// member without the attribute.
            /// </summary>
            public static PlancheAttribute ReturnAttribute(object value)
            {
                try
                {
                    FieldInfo fi = value.GetType().GetField(Enum.GetName(value.GetType(), value));
                    return (PlancheAttribute)fi.GetCustomAttributes(typeof(PlancheAttribute),
false)[0];
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The kinds of sheet. Each member's attribute drives filtering and quantity. BL has an
        /// empty filter name, so the generic factories reject it and only GetPlancheFromLigneBons
        /// builds BL sheets.
        /// </summary>
        public enum TypePlanche
        {
            [PlancheAttribute(TypeEtiquette.Article, "custom_no_art", "article.stock")]
            Article,
            [PlancheAttribute(TypeEtiquette.Article, "", "")]
            BL,
            /// <summary>
            /// The default quantity here is a correlated subquery that reads the article's stock
            /// for each prix_solde row. Rows are also grouped by prix_solde.no_entsol through the
            /// addon level.
            /// </summary>
            [PlancheAttribute(TypeEtiquette.Article, "EntSol", "(SELECT ___art.stock FROM article AS ___art WHERE ___art.no_article = prix_solde.no_article)", "prix_solde.no_entsol", new String[] { "prix_solde" })]
            Solde,
            [PlancheAttribute(TypeEtiquette.Client, "Client", "'1'")]
            Client,
            [PlancheAttribute(TypeEtiquette.Client, "Mailing", "'1'", "climailing.no_entmail", new String[] { "climailing" })]
            Mailing
        }
        
        /// <summary>
        /// Loaded lazily by PrepareSqlQuery from GetGeneralCollection when still null. Every add,
        /// remove or SQL change made here takes the collection's LockCollection mutex first.
        /// </summary>
        public ManagedReports.Elements.EMElementsCollection EMCollection;
        /// <summary>
        /// The user's selection. It may stay null; PrepareSqlQuery then creates a component with
        /// only the built-in categories.
        /// </summary>
        public FilterComponent Filters;
        
        /// <summary>
        /// Working settings shared by the factories, PrepareSqlQuery, OnBuild and
        /// GetTravailPrepare: label, quantity SQL, generation type, form type, options, sorting and
        /// offsets.
        /// </summary>
        public ConfigurationPlanche ConfigurationTravail = new ConfigurationPlanche();
        
        /// <summary>
        /// QtyString is a SQL expression, not a number. It becomes the SQL of the
        /// {ETIQ_QTE_ETIQUETTE} element, which sets how many copies each row prints.
        /// </summary>
        public PlancheEtiquettes(TemplateObjet.ParamsControl.ParamsValues UserParams, Etiquette Etiquette, String QtyString) : base(UserParams)
        {
            this.ConfigurationTravail.Etiquette = Etiquette;
            this.ConfigurationTravail.QtyString = QtyString;

            this.SetName(LoadPack.Translate("Planche d'étiquettes"));
        }
        
        /// <summary>
        /// Loads one label definition by number. When UpdateStats is set, it first registers a
        /// progress step and moves the progress to that step. The result comes back through the
        /// reader's ContextReturnData, which the DatasTraitment handler fills.
        /// </summary>
        public static VReport.Etiquette.Etiquettes LoadEtiquettes(ProgressTraitment LoadTraitment, ISqlConnectionsPool Lieur, String No_Etiquette, Boolean UpdateStats)
        {
            if (UpdateStats)
            {
                LoadTraitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement du modèle d'étiquettes"), LoadPack.Translate("Le programme charge et prépare la mise en forme de votre modèle d'étiquettes..."), false));
                LoadTraitment.Stats.Invalidate();
                LoadTraitment.Stats.ChangeToStep(0, 3);

                LoadTraitment.Stats.CurrentNbMade++;
            }
            // Single quotes in the number are doubled so the value stays inside its SQL string
            // literal. A null number becomes an empty string.
            SQLDirectReader etqReader = new SQLDirectReader(Lieur, String.Format("SELECT {0} FROM etiquette AS e WHERE e.no_etiquette = '{1}'", VReport.Etiquette.Etiquettes.SqlFields("e"), (No_Etiquette ?? "").Replace("'", "''")));
            etqReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(etqReader_DatasTraitment);
            etqReader.Execute(LoadTraitment);

            return (VReport.Etiquette.Etiquettes)etqReader.ContextReturnData;
        }

        /// <summary>
        /// Each row read overwrites Result, so the last row wins. With no rows, ContextReturnData
        /// is set to null. CancelCheck runs between rows so a cancelled load stops here.
        /// </summary>
        static void etqReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            VReport.Etiquette.Etiquettes Result = null;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Result = VReport.Etiquette.Etiquettes.CreateFromSQLResult(SqlDataResult.DataReader, true);
            }
            Reader.ContextReturnData = Result;
        }
        
        /// <summary>
        /// Shortcut with no label filter and no XML filter. BL is rejected by the callee.
        /// </summary>
        public static PlancheEtiquettes GetPlanche(ParamsControl.ParamsValues UserParams, ISqlConnectionsPool Lieur, Etiquette Etiquette, TypePlanche PlancheType, String qty, params String[] nos)
        {
            return GetPlancheFromTypePlanche(UserParams, Lieur, Etiquette, PlancheType, null, qty, null, nos);
        }
        
        /// <summary>
        /// Builds a sheet for a planche type. The numbers in nos restrict the type's filter
        /// category, no_etiquette restricts the "Etiquettes" category, and XMLFilter, when
        /// non-empty, replaces the filter's XML.
        /// </summary>
        public static PlancheEtiquettes GetPlancheFromTypePlanche(ParamsControl.ParamsValues UserParams, ISqlConnectionsPool Lieur, Etiquette Etiquette, TypePlanche PlancheType, String no_etiquette, String qty, String XMLFilter, params String[] nos)
        {
            PlancheAttribute plancheAttributes = (PlancheAttribute)typeof(TypePlanche).GetField(PlancheType.ToString()).GetCustomAttributes(typeof(PlancheAttribute), false)[0];

            // An empty FilterName (BL) has no category to restrict on, so this path refuses it.
            if (plancheAttributes.FilterName == "") throw new System.NotSupportedException();
            // Example: Client with no qty uses the literal "'1'", one label per client row.
            // Article uses article.stock, one label per unit in stock.
            if (qty == null || qty == "") qty = plancheAttributes.QtyDefaultField;

            PlancheEtiquettes pe = new PlancheEtiquettes(UserParams, Etiquette, qty);
            // Must be set before CreateFilter, which switches on TypeGeneration to choose the
            // extra extraction category.
            pe.ConfigurationTravail.TypeGeneration = PlancheType;
            
            pe.Filters = pe.CreateFilter(UserParams, Lieur);
            if (XMLFilter != null && XMLFilter != "") pe.Filters.XMLFilter = XMLFilter;
            // ExcludeAll followed by Include restricts the category to exactly the listed numbers.
            // With no numbers the category keeps whatever the XML filter or defaults set.
            if (nos != null && nos.Length > 0)
            {
                pe.Filters.ExcludeAll(plancheAttributes.FilterName);
                foreach (String no in nos)
                    pe.Filters.Include(plancheAttributes.FilterName, no);
            }
            // Same exclude-then-include pattern, restricting to a single label number.
            if (no_etiquette != null && no_etiquette != "")
            {
                pe.Filters.ExcludeAll("Etiquettes");
                pe.Filters.Include("Etiquettes", no_etiquette);
            }
            return pe;
        }
        
        /// <summary>
        /// Sheet for sale returns. It uses Article generation with abs(detvte.qt_vte) as the
        /// quantity, so a returned quantity of -3 prints 3 labels. Only rows where the "VteRetour"
        /// category is "true" are kept.
        /// </summary>
        public static PlancheEtiquettes GetPlancheFromRetours(ParamsControl.ParamsValues UserParams, ISqlConnectionsPool Lieur, Etiquette Etiquette, String no_etiquette, String XMLFilter)
        {
            PlancheEtiquettes pe = new PlancheEtiquettes(UserParams, Etiquette, "abs(detvte.qt_vte)");
            pe.ConfigurationTravail.TypeGeneration = TypePlanche.Article;
            pe.Filters = pe.CreateFilter(UserParams, Lieur);
            if (XMLFilter != null && XMLFilter != "") pe.Filters.XMLFilter = XMLFilter;
            
            pe.Filters.ExcludeAll("VteRetour");
            pe.Filters.Include("VteRetour", "true");
            if (no_etiquette != null && no_etiquette != "")
            {
                pe.Filters.ExcludeAll("Etiquettes");
                pe.Filters.Include("Etiquettes", no_etiquette);
            }
            return pe;
        }
        
        /// <summary>
        /// Like GetPlancheFromTypePlanche, but the numbers restrict the filter category of the
        /// given label type, not the planche type's. The planche's filter name is still checked, so
        /// BL is rejected here too.
        /// </summary>
        public static PlancheEtiquettes GetPlancheFromTypePlancheByTypeEtq(ParamsControl.ParamsValues UserParams, ISqlConnectionsPool Lieur, Etiquette Etiquette, TypePlanche PlancheType, TypeEtiquette EtiquetteType, String qty, params String[] nos)
        {
            PlancheAttribute plancheAttributes = (PlancheAttribute)typeof(TypePlanche).GetField(PlancheType.ToString()).GetCustomAttributes(typeof(PlancheAttribute), false)[0];
            EtiquetteTypeAttribute etiquetteAttributes = (EtiquetteTypeAttribute)typeof(TypeEtiquette).GetField(EtiquetteType.ToString()).GetCustomAttributes(typeof(EtiquetteTypeAttribute), false)[0];
            if (plancheAttributes.FilterName == "") throw new System.NotSupportedException();
            if (qty == null || qty == "") qty = plancheAttributes.QtyDefaultField;

            PlancheEtiquettes pe = new PlancheEtiquettes(UserParams, Etiquette, qty);
            pe.ConfigurationTravail.TypeGeneration = PlancheType;

            pe.Filters = pe.CreateFilter(UserParams, Lieur);
            if (nos != null && nos.Length > 0)
            {
                pe.Filters.ExcludeAll(etiquetteAttributes.FilterName);
                foreach (String no in nos)
                    pe.Filters.Include(etiquetteAttributes.FilterName, no);
            }
            return pe;
        }

        /// <summary>
        /// Sheet for selected lines of a form. The quantity follows the form type. Example for an
        /// order: 10 ordered, 4 delivered, 1 cancelled gives 10 - 4 - 1 = 5 labels. Other form
        /// types throw NotSupportedException.
        /// </summary>
        public static PlancheEtiquettes GetPlancheFromLigneBons(ParamsControl.ParamsValues UserParams, ISqlConnectionsPool Lieur, Etiquette Etiquette, TypeBon TypeBon, FilterComponent Filters, String[] NoLignes)
        {
            String qt;
            PlancheEtiquettes pe;
            FilterComponent fc;

            switch (TypeBon)
            {
                case TypeBon.Commande:
                    qt = "detcde.qt_cde - detcde.qt_liv - detcde.qt_ann";
                    break;
                case TypeBon.Reception:
                    qt = "detmvt.qt_liv";
                    break;
                case TypeBon.Transfert:
                    qt = "dettra.qt_t";
                    break;
                default:
                    throw new NotSupportedException();
            }
            pe = new PlancheEtiquettes(UserParams, Etiquette, qt);
            pe.ConfigurationTravail.TypeGeneration = TypePlanche.BL;
            // TypeGeneration and TypeBon are both set before CreateFilter, whose BL branch
            // switches on TypeBon to pick ligcde, ligmvt or ligtra.
            pe.ConfigurationTravail.TypeBon = TypeBon;
            fc = pe.CreateFilter(UserParams, Lieur);
            // Only the XML filter of the given component is reused. The line numbers are applied
            // through the "no_ligne" category that CreateFilter registered.
            fc.XMLFilter = Filters.XMLFilter;
            if (NoLignes != null && NoLignes.Length > 0)
            {
                fc.ExcludeAll("no_ligne");
                foreach (String no in NoLignes)
                    fc.Include("no_ligne", no);
            }
            pe.Filters = fc;
            return pe;
        }

        /// <summary>
        /// Returns a new user filter with the built-in categories. BL adds a "no_ligne" category on
        /// the form's line table, and Solde and Article add "custom_no_art". Client and Mailing get
        /// no extra category.
        /// </summary>
        public FilterComponent CreateFilter(ParamsControl.ParamsValues UserParams, ISqlConnectionsPool Lieur)
        {
            FilterComponent fc = new UserFilterComponent(Lieur, UserParams, "");
            fc.AddBuiltinCategories();

            switch (this.ConfigurationTravail.TypeGeneration)
            {
                case TypePlanche.BL:
                    switch (this.ConfigurationTravail.TypeBon)
                    {
                        case TypeBon.Commande:
                            fc.AddPossibleExtraction(new ExtractCategory[] { GetNoLignesExtraction("ligcde") });
                            break;
                        case TypeBon.Reception:
                            fc.AddPossibleExtraction(new ExtractCategory[] { GetNoLignesExtraction("ligmvt") });
                            break;
                        case TypeBon.Transfert:
                            fc.AddPossibleExtraction(new ExtractCategory[] { GetNoLignesExtraction("ligtra") });
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                    break;

                case TypePlanche.Solde:
                case TypePlanche.Article:
                    fc.AddPossibleExtraction(new ExtractCategory[] { GetNoArticleExtraction() });
                    break;
            }

            return fc;
        }
        
        /// <summary>
        /// Adds to an existing filter the same "no_ligne" category that CreateFilter adds for BL.
        /// Form types other than the three listed throw.
        /// </summary>
        public static void CreateFilterType(FilterComponent fc, TypeBon Bon)
        {
            switch (Bon)
            {
                case TypeBon.Commande:
                    fc.AddPossibleExtraction(new ExtractCategory[] { GetNoLignesExtraction("ligcde") });
                    break;
                case TypeBon.Reception:
                    fc.AddPossibleExtraction(new ExtractCategory[] { GetNoLignesExtraction("ligmvt") });
                    break;
                case TypeBon.Transfert:
                    fc.AddPossibleExtraction(new ExtractCategory[] { GetNoLignesExtraction("ligtra") });
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public override string ToString() { return LoadPack.Translate("Planche d'étiquettes"); }

        /// <summary>
        /// The formatter receives the column and line offsets from the configuration at creation
        /// time. Later changes to ConfigurationTravail do not reach a formatter already created.
        /// </summary>
        public override VReportFormater CreateDefaultFormater()
        {
            return new PlancheEtiquettesFormater() { DecalageColumn = ConfigurationTravail.DecalageColumn, DecalageLine = ConfigurationTravail.DecalageLine };
        }

        /// <summary>
        /// Pairs of a shared EMSQLField and its SQL before PrepareSqlQuery rewrote it for a form
        /// line. RestoreSqlFields replays them after the build.
        /// </summary>
        List<KeyValuePair<EMSQLField, String>> SqlFieldsOrigines = new List<KeyValuePair<EMSQLField, String>>();

        /// <summary>
        /// Puts the shared collection's SQL fields back as they were before the BL rewrite, then
        /// empties the list. It returns at once when nothing was rewritten, without taking the
        /// mutex.
        /// </summary>
        void RestoreSqlFields()
        {
            if (this.SqlFieldsOrigines.Count == 0) return;
            this.EMCollection.LockCollection.WaitOne();
            try
            {
                // Walks backwards. If the same EMSQLField was recorded twice, as when two label
                // fields use one element, the second entry holds an already-rewritten value.
                // Restoring in reverse ends with the first, original value.
                for (Int32 n = this.SqlFieldsOrigines.Count - 1; n >= 0; n--)
                    this.SqlFieldsOrigines[n].Key.SQLField = this.SqlFieldsOrigines[n].Value;
                this.SqlFieldsOrigines.Clear();
            }
            finally
            {
                this.EMCollection.LockCollection.ReleaseMutex();
            }
        }

        Boolean UseModeleCollection()
        {
            if (this.ConfigurationTravail.TypeGeneration == TypePlanche.BL)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Configures the shared collection and a new ManagedReport for this sheet. Levels are
        /// added in order: addon, then BL header and line, then the object. Then come the quantity,
        /// label, stock or client and sort columns, and the default solde date filters. For BL,
        /// shared SQL fields are rewritten and recorded for RestoreSqlFields.
        /// </summary>
        void PrepareSqlQuery(TemplateObjet.ProgressTraitment WorkingTraitment, ISqlConnectionsPool Lieur, out ManagedReports.ManagedReport report)
        {
            if (this.EMCollection == null)
                this.EMCollection = EMElementsCollection.GetGeneralCollection(WorkingTraitment, Lieur, null);

            PlancheAttribute plancheAttributes = PlancheAttribute.ReturnAttribute(this.ConfigurationTravail.TypeGeneration);
            EMSQLElement element;

            this.EMCollection.LockCollection.WaitOne();
            try
            {
                // {ETIQ_NO_OBJECT} is always replaced, because its SQL depends on the label type
                // of this sheet and the collection is shared between builds.
                if (this.EMCollection.ContainsKey("{ETIQ_NO_OBJECT}"))
                    this.EMCollection.Remove(this.EMCollection["{ETIQ_NO_OBJECT}"]);

                element = new EMSQLElement();
                element.SQLField = new EMSQLField();
                element.SQLField.SQLField = plancheAttributes.EtiquetteAttributes.SQLField;
                element.UID = "{ETIQ_NO_OBJECT}";
                // An identifier, with no label query: as text (a reference asks for one, and 037
                // logs a warning for a reference that has none).
                element.Type = ElementFieldType.Texte;
                this.EMCollection.Add(element);

                // Only added when absent. An element already under this UID is kept as it is, with
                // whatever quantity expression it holds.
                if (!this.EMCollection.ContainsKey("{ETIQ_QTE_ETIQUETTE}"))
                {
                    element = new EMSQLElement();
                    element.Title[LoadPack.CurrentCulture] = LoadPack.Translate("Quantité étiquette à sortir");
                    element.SQLField = new EMSQLField();
                    element.SQLField.SQLField = this.ConfigurationTravail.QtyString;
                    // For BL with a quoted literal quantity, the literal is wrapped in a CASE.
                    // Order and transfer lines with nothing left (quantity minus cancelled not
                    // above zero) then yield 0. Reception has no condition and keeps the literal.
                    if (this.ConfigurationTravail.TypeGeneration == TypePlanche.BL && this.ConfigurationTravail.QtyString.StartsWith("'"))
                    {
                        String condition = "";
                        switch (this.ConfigurationTravail.TypeBon)
                        {
                            case TypeBon.Commande:
                                condition = "(detcde.qt_cde - detcde.qt_ann) > 0";
                                break;
                            case TypeBon.Transfert:
                                condition = "(dettra.qt_t - dettra.qt_a) > 0";
                                break;
                        }
                        if (condition != "")
                            element.SQLField.SQLField = "CASE WHEN " + condition + " THEN " + this.ConfigurationTravail.QtyString + "ELSE 0 END";
                    }
                    element.UID = "{ETIQ_QTE_ETIQUETTE}";
                    element.Type = ElementFieldType.Quantity;
                    this.EMCollection.Add(element);
                }
            }
            finally
            {
                this.EMCollection.LockCollection.ReleaseMutex();
            }

            // The report reads from the same collection. UseSolidView is off and money checks are
            // bypassed, and the quantity column is the first column added.
            report = new ManagedReports.ManagedReport(Lieur, this.UserParams, this.EMCollection);
            report.UseSolidView = false;
            report.MoneyChecksByPass = true;
            report.Parametres.Columns.Add(new EMEditionColumn("{ETIQ_QTE_ETIQUETTE}"));

            // Example: Mailing's addon "climailing.no_entmail" becomes element
            // {ETIQ_climailing.no_entmail}, added as a grouping level before the object level.
            // Labels are then grouped per mailing header.
            if (plancheAttributes.No_Addon != "")
            {
                String addonUID = "{ETIQ_" + plancheAttributes.No_Addon + "}";
                if (!this.EMCollection.ContainsKey(addonUID))
                {
                    EMSQLElement addon = new EMSQLElement();
                    addon.SQLField = new EMSQLField();
                    addon.SQLField.SQLField = plancheAttributes.No_Addon;
                    addon.UID = addonUID;
                    addon.Type = ElementFieldType.Texte;
                    this.EMCollection.Add(addon);
                }
                report.Parametres.Levels.Add(new EMEditionLevel(addonUID));
            }

            // For form lines, four reference elements describe the header and line numbers and
            // codes. Their SQL is chosen below from the form type.
            if (this.ConfigurationTravail.TypeGeneration == TypePlanche.BL)
            {
                EMSQLElement noEntete = new EMSQLElement();
                noEntete.Title[LoadPack.CurrentCulture] = LoadPack.Translate("No de l'entête à sortir");
                noEntete.SQLField = new EMSQLField();

                EMSQLElement noLigne = new EMSQLElement();
                noLigne.QuaRequest = "(none)";
                noLigne.Title[LoadPack.CurrentCulture] = LoadPack.Translate("Infos sur la ligne à sortir");
                noLigne.SQLField = new EMSQLField();
                // The {BASE} row label query returns, per line number, the header code, line code,
                // collection number and collection label joined with '|'.
                // result_FormatEtiqIntercalaire splits this text back on '|'.
                noLigne.SQLGetRowLibs = new EMSQLQuery[] { new EMSQLQuery() };
                noLigne.SQLGetRowLibs[0].UID = "{BASE}";

                EMSQLElement codeEntete = new EMSQLElement();
                codeEntete.UID = "{ETIQ_CODE_ENTETE}";
                codeEntete.Title[LoadPack.CurrentCulture] = LoadPack.Translate("Code de l'entête à sortir");
                codeEntete.SQLField = new EMSQLField();
                codeEntete.Type = ElementFieldType.Reference;

                EMSQLElement codeLigne = new EMSQLElement();
                codeLigne.UID = "{ETIQ_CODE_LIGNE}";
                codeLigne.Title[LoadPack.CurrentCulture] = LoadPack.Translate("Code de la ligne à sortir");
                codeLigne.SQLField = new EMSQLField();
                codeLigne.Type = ElementFieldType.Reference;

                switch (this.ConfigurationTravail.TypeBon)
                {
                    case TypeBon.Commande:
                        codeEntete.SQLField.SQLField = "entcde.code_ent";
                        codeLigne.SQLField.SQLField = "ligcde.code_ligne";
                        noEntete.SQLField.SQLField = "entcde.no_entcde";
                        noLigne.SQLField.SQLField = "ligcde.no_ligcde";
                        noLigne.SQLGetRowLibs[0].SQLQuery = "SELECT l.no_ligcde, '', ADDSTR(e.code_ent, '|', ADDSTR(l.code_ligne, '|', ADDSTR(c.no_collection, '|', c.libelle))) FROM ligcde AS l LEFT JOIN entcde AS e ON (e.no_entcde = l.no_entcde) LEFT JOIN collection AS c ON (c.no_collection = e.no_collection)";
                        break;
                    case TypeBon.Reception:
                        codeEntete.SQLField.SQLField = "entmvt.code_ent";
                        codeLigne.SQLField.SQLField = "ligmvt.code_ligne";
                        noEntete.SQLField.SQLField = "entmvt.no_entmvt";
                        noLigne.SQLField.SQLField = "ligmvt.no_ligmvt";
                        noLigne.SQLGetRowLibs[0].SQLQuery = "SELECT l.no_ligmvt, '', ADDSTR(e.code_ent, '|', ADDSTR(l.code_ligne, '|', ADDSTR(c.no_collection, '|', c.libelle))) FROM ligmvt AS l LEFT JOIN entmvt AS e ON (e.no_entmvt = l.no_entmvt) LEFT JOIN collection AS c ON (c.no_collection = e.no_collection)";
                        break;
                    case TypeBon.Transfert:
                        codeEntete.SQLField.SQLField = "enttra.code_ent";
                        codeLigne.SQLField.SQLField = "ligtra.code_ligne";
                        noEntete.SQLField.SQLField = "enttra.no_enttra";
                        noLigne.SQLField.SQLField = "ligtra.no_ligtra";
                        noLigne.SQLGetRowLibs[0].SQLQuery = "SELECT l.no_ligtra, '', ADDSTR(e.code_ent, '|', ADDSTR(l.code_ligne, '|', ADDSTR(c.no_collection, '|', c.libelle))) FROM ligtra AS l LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra) LEFT JOIN collection AS c ON (c.no_collection = e.no_collection)";
                        break;
                    default:
                        throw new NotSupportedException();
                }
                noEntete.UID = "{ETIQ_NO_ENTETE}";
                noEntete.Type = ElementFieldType.Reference;
                noLigne.UID = "{ETIQ_NO_LIGNE}";
                noLigne.Type = ElementFieldType.Reference;

                // Any older elements with these UIDs are removed first, then all four are added in
                // a single locked section. The collection never holds a mix of old and new BL
                // elements.
                EMElement[] blElements = new EMElement[] { noEntete, noLigne, codeEntete, codeLigne };
                this.EMCollection.LockCollection.WaitOne();
                try
                {
                    foreach (EMElement blElement in blElements)
                    {
                        if (this.EMCollection.ContainsKey(blElement.UID))
                            this.EMCollection.Remove(this.EMCollection[blElement.UID]);
                    }
                    foreach (EMElement blElement in blElements)
                        this.EMCollection.Add(blElement);
                }
                finally
                {
                    this.EMCollection.LockCollection.ReleaseMutex();
                }

                // With EtiquetteSeparation, rows are grouped by header then line, so a separator
                // label can be produced per line. The header and line codes travel as invariant
                // columns used for sorting.
                if ((this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.EtiquetteSeparation) == PlancheEtiquettesOptions.EtiquetteSeparation)
                {
                    report.Parametres.Levels.Add(new EMEditionLevel("{ETIQ_NO_ENTETE}"));
                    report.Parametres.Levels.Add(new EMEditionLevel("{ETIQ_NO_LIGNE}"));
                    report.Parametres.Columns.Add(new EMEditionColumn("{ETIQ_CODE_ENTETE}"));
                    report.Parametres.Columns[report.Parametres.Columns.Count - 1].Agregate = VReportAgregatMode.Invariant;
                    report.Parametres.Columns.Add(new EMEditionColumn("{ETIQ_CODE_LIGNE}"));
                    report.Parametres.Columns[report.Parametres.Columns.Count - 1].Agregate = VReportAgregatMode.Invariant;
                }
                report.Parametres.Columns.Add(new EMEditionColumn("NO_ENTETE"));
                report.Parametres.Columns[report.Parametres.Columns.Count - 1].Agregate = VReportAgregatMode.Invariant;
            }

            // The object level comes last, so each label object gets its own group under any addon
            // or BL levels.
            report.Parametres.Levels.Add(new EMEditionLevel("{ETIQ_NO_OBJECT}"));
            this.ConfigurationTravail.Etiquette.ReIndex();

            // Each label field becomes a report column. Only UIDs that start with "{" refer to
            // collection elements; other fields are skipped here.
            foreach (EtiquetteField field in this.ConfigurationTravail.Etiquette.Fields)
            {
                if (!field.FieldUID.StartsWith("{"))
                    continue;

                // For BL, a field that does not keep the article reference has its SQL pointed at
                // the form detail table. Prices, costs, taxes, currency view and collection then
                // come from the line, not from the article.
                if (this.ConfigurationTravail.TypeGeneration == TypePlanche.BL)
                {
                    try
                    {
                        EMElement source = this.EMCollection[field.FieldUID];
                        if (!field.KeepArticleRef)
                        {
                            // For receipts, the collection comes from critmod when
                            // entmvt.flag_type exceeds 127, and from the header otherwise.
                            String collectionMvt = String.Format("CASE WHEN entmvt.flag_type > {0} THEN critmod.no_collection ELSE entmvt.no_collection END", 127);
                            this.EMCollection.LockCollection.WaitOne();
                            try
                            {
                            foreach (EMSQLField sqlField in source.SqlFields)
                            {
                                // The original SQL is recorded before rewriting so
                                // RestoreSqlFields can undo it once OnBuild ends, even on failure.
                                this.SqlFieldsOrigines.Add(new KeyValuePair<EMSQLField, String>(sqlField, sqlField.SQLField));
                                switch (this.ConfigurationTravail.TypeBon)
                                {
                                    case TypeBon.Commande:
                                        // Replace runs left to right. "article.pa" is rewritten
                                        // first, so any longer name that begins with it, such as
                                        // "article.pa_hc", is already changed by that first
                                        // replacement.
                                        sqlField.SQLField = sqlField.SQLField.Replace("prix_tarification.pv", "detcde.pv").Replace("article.pa", "detcde.pa").Replace("article.pa_hc", "detcde.pa_hc").Replace("_view_article_monnaie2.", "_view_detcde_monnaie2.").Replace("_view_u_art_taxes.taxe1", "detcde.taxe1").Replace("_view_u_art_taxes.taxe2", "detcde.taxe2").Replace("_view_u_art_taxes.no_article", "detcde.no_article").Replace("critmod.no_collection", "entcde.no_collection").Replace("collection.no_collection", "entcde.no_collection");
                                        break;
                                    case TypeBon.Reception:
                                        sqlField.SQLField = sqlField.SQLField.Replace("prix_tarification.pv", "detmvt.pv").Replace("article.pa", "detmvt.pa").Replace("article.pa_hc", "detmvt.pa_hc").Replace("_view_article_monnaie2.", "_view_detmvt_monnaie2.").Replace("_view_u_art_taxes.taxe1", "detmvt.taxe1").Replace("_view_u_art_taxes.taxe2", "detmvt.taxe2").Replace("_view_u_art_taxes.no_article", "detmvt.no_article").Replace("critmod.no_collection", collectionMvt).Replace("collection.no_collection", collectionMvt);
                                        break;
                                    case TypeBon.Transfert:
                                        sqlField.SQLField = sqlField.SQLField.Replace("prix_tarification.pv", "dettra.pvc").Replace("article.pa", "dettra.pac").Replace("_view_article_monnaie2.", "_view_dettra_monnaie2.").Replace("_view_u_art_taxes.taxe1", "dettra.taxec1").Replace("_view_u_art_taxes.taxe2", "dettra.taxec2").Replace("_view_u_art_taxes.no_article", "dettra.no_articlec").Replace("collection.no_collection", "enttra.no_collection");
                                        // Transfer lines need the custom join conditions below, so
                                        // the report's query plan is hooked when this case runs.
                                        report.AlterCervoWork += new ManagedReports.ManagedReport.AlterCervoWorkEventHandler(report_AlterCervoWork);
                                        break;
                                    default:
                                        throw new NotSupportedException();
                                }
                            }
                            }
                            finally
                            {
                                this.EMCollection.LockCollection.ReleaseMutex();
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // With SansCodeBarres, the three listed field UIDs get no column. With
                // Sans2ndPrix, the two listed UIDs get none.
                Boolean hidden = false;
                if ((this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.SansCodeBarres) == PlancheEtiquettesOptions.SansCodeBarres)
                {
                    if (field.FieldUID == "{b58fc05d-5cce-4f40-9fa2-76524aaec39c}" || field.FieldUID == "{c691cae2-561a-4c08-b681-7ef0df2f9bdd}" || field.FieldUID == "{e129dac8-ae42-4aa5-a5b4-873268216fc4}")
                        hidden = true;
                }
                if ((this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.Sans2ndPrix) == PlancheEtiquettesOptions.Sans2ndPrix)
                {
                    if (field.FieldUID == "{a0abfd9f-52f4-4e7d-a1d8-daecc747ab43}" || field.FieldUID == "{cefa60be-0f31-467d-9827-9b912ba47bed}")
                        hidden = true;
                }
                else if ((this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.InverserMonnaies) == PlancheEtiquettesOptions.InverserMonnaies)
                {
                    // Only when Sans2ndPrix is off, InverserMonnaies swaps each UID of two pairs
                    // with its partner and flips the currency symbol mode. The label's own field
                    // definitions are changed, not only the report column.
                    Boolean swapped = true;
                    switch (field.FieldUID)
                    {
                        case "{210071ad-74a9-4fc8-b63b-e0e7db0f2f6c}":
                            field.FieldUID = "{a0abfd9f-52f4-4e7d-a1d8-daecc747ab43}";
                            break;
                        case "{a0abfd9f-52f4-4e7d-a1d8-daecc747ab43}":
                            field.FieldUID = "{210071ad-74a9-4fc8-b63b-e0e7db0f2f6c}";
                            break;
                        case "{9b4351b5-cd33-4393-8609-673e84c6427e}":
                            field.FieldUID = "{cefa60be-0f31-467d-9827-9b912ba47bed}";
                            break;
                        case "{cefa60be-0f31-467d-9827-9b912ba47bed}":
                            field.FieldUID = "{9b4351b5-cd33-4393-8609-673e84c6427e}";
                            break;
                        default:
                            swapped = false;
                            break;
                    }
                    if (swapped)
                    {
                        switch (field.Symbole)
                        {
                            case EtiquetteMoneyMode.Principal:
                                field.Symbole = EtiquetteMoneyMode.Secondaire;
                                break;
                            case EtiquetteMoneyMode.Secondaire:
                                field.Symbole = EtiquetteMoneyMode.Principal;
                                break;
                        }
                    }
                }

                // Every visible field becomes a primary, invariant column. Tag keeps the label
                // field so later formatting can find its layout settings.
                if (!hidden)
                {
                    EMEditionColumn fieldColumn = new EMEditionColumn(field.FieldUID);
                    fieldColumn.Relevance = DataRelevance.Primary;
                    fieldColumn.Agregate = VReportAgregatMode.Invariant;
                    fieldColumn.UID_LibRetriever = field.FieldUIDLibs;
                    fieldColumn.LibFormat = field.LibFormat;
                    fieldColumn.TTransform = field.TextTransformation;
                    fieldColumn.Tag = field;
                    report.Parametres.Columns.Add(fieldColumn);
                }
            }

            EMSQLElement sortElement = null;
            // Article labels sort on {ETIQ_SORT}. With BL separation that is the size order,
            // otherwise the expression built by FormatSortAttributes. Two fixed stock columns with
            // their label retrievers are also added.
            if (plancheAttributes.EtiquetteType == TypeEtiquette.Article)
            {
                sortElement = new EMSQLElement();
                sortElement.SQLField = new EMSQLField();
                if (this.ConfigurationTravail.TypeGeneration == TypePlanche.BL && (this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.EtiquetteSeparation) == PlancheEtiquettesOptions.EtiquetteSeparation)
                    sortElement.SQLField.SQLField = "TO_CHAR(libtaille.ordre, '999')";
                else
                    sortElement.SQLField.SQLField = FormatSortAttributes(this.ConfigurationTravail.SortingStock);

                EMEditionColumn stockColumn = new EMEditionColumn("{5f546330-d907-4227-9ba5-1980110f9a88}");
                stockColumn.UID_LibRetriever = "{22126d71-45fd-4a7b-a175-e45c15d9afc4}";
                stockColumn.Relevance = DataRelevance.Primary;
                stockColumn.Agregate = VReportAgregatMode.Invariant;
                report.Parametres.Columns.Add(stockColumn);
                stockColumn = new EMEditionColumn("{15e2e0de-7562-40b4-a1c2-85ad5ead2109}");
                stockColumn.Relevance = DataRelevance.Primary;
                stockColumn.UID_LibRetriever = "{97a8d72b-979b-4cc0-9110-2aa6dafe3b2c}";
                stockColumn.Agregate = VReportAgregatMode.Invariant;
                report.Parametres.Columns.Add(stockColumn);
            }
            else if (plancheAttributes.EtiquetteType == TypeEtiquette.Client)
            {
                // Client labels sort on the chosen client attribute's SQL.
                sortElement = new EMSQLElement();
                sortElement.SQLField = new EMSQLField();
                sortElement.SQLField.SQLField = SortEtiquettesSimpleAttribute.ReturnAttribute(this.ConfigurationTravail.SortingClient).SQLFieldToSort;

                // If any label field needs the delivery address view, the sort expression is
                // switched from the billing view to the delivery view. Labels are then ordered by
                // the address they show. The search stops at the first match.
                Boolean livraison = false;
                foreach (EtiquetteField etqField in this.ConfigurationTravail.Etiquette.Fields)
                {
                    if (etqField.FieldUID.StartsWith("{"))
                    {
                        EMElement fieldElement = this.EMCollection[etqField.FieldUID];
                        foreach (EMSQLField neededField in fieldElement.SqlFields)
                        {
                            foreach (String table in neededField.NeededTables)
                            {
                                if (table.ToLower() == "_view_u_adresses_livraison")
                                {
                                    sortElement.SQLField.SQLField = sortElement.SQLField.SQLField.Replace("_view_u_adresses_facturation", "_view_u_adresses_livraison");
                                    livraison = true;
                                }
                            }
                            if (livraison) break;
                        }
                    }
                    if (livraison) break;
                }

                EMEditionColumn clientColumn = new EMEditionColumn("{ddf7a3a6-8d68-47f6-99c0-41ffdb47ef61}");
                clientColumn.Relevance = DataRelevance.Primary;
                clientColumn.Agregate = VReportAgregatMode.Invariant;
                report.Parametres.Columns.Add(clientColumn);
                clientColumn = new EMEditionColumn("{ddf7a3a6-8d68-47f6-99c0-41ffdb47ef61}");
                clientColumn.Relevance = DataRelevance.Primary;
                clientColumn.Agregate = VReportAgregatMode.Invariant;
                report.Parametres.Columns.Add(clientColumn);
            }

            // {ETIQ_SORT} is always replaced in the shared collection and added as a primary
            // column to sort on.
            if (sortElement != null)
            {
                this.EMCollection.LockCollection.WaitOne();
                try
                {
                    sortElement.UID = "{ETIQ_SORT}";
                    sortElement.Type = ElementFieldType.Texte;
                    if (this.EMCollection.ContainsKey("{ETIQ_SORT}"))
                        this.EMCollection.Remove(this.EMCollection["{ETIQ_SORT}"]);
                    this.EMCollection.Add(sortElement);

                    EMEditionColumn sortColumn = new EMEditionColumn("{ETIQ_SORT}");
                    sortColumn.Relevance = DataRelevance.Primary;
                    sortColumn.Agregate = VReportAgregatMode.Invariant;
                    report.Parametres.Columns.Add(sortColumn);

                    // With BL separation, rows sort by header code, then line code, then the sort
                    // element, so each line's labels stay together after their separator.
                    if (this.ConfigurationTravail.TypeGeneration == TypePlanche.BL && (this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.EtiquetteSeparation) == PlancheEtiquettesOptions.EtiquetteSeparation)
                    {
                        report.Parametres.SortUID = new DataSetSorter.Descriptor[]
                        {
                            new DataSetSorter.Descriptor("{ETIQ_CODE_ENTETE}", ReportSortOrder.Ascending),
                            new DataSetSorter.Descriptor("{ETIQ_CODE_LIGNE}", ReportSortOrder.Ascending),
                            new DataSetSorter.Descriptor(sortColumn.UID_Element, ReportSortOrder.Ascending)
                        };
                    }
                    else
                    {
                        report.Parametres.SortUID = new DataSetSorter.Descriptor[] { new DataSetSorter.Descriptor(sortColumn.UID_Element, ReportSortOrder.Ascending) };
                    }
                }
                finally
                {
                    this.EMCollection.LockCollection.ReleaseMutex();
                }
            }

            // A sheet built without a factory has no filter yet. It gets one with only the
            // built-in categories.
            if (this.Filters == null)
            {
                FilterComponent fc = new UserFilterComponent(Lieur, this.UserParams, "");
                fc.AddBuiltinCategories();
                this.Filters = fc;
            }
            // Except for Solde sheets, the solde filters are set to defaults. "SoldesValidesMag"
            // keeps every value but "false". "Date.SoldeDeb" runs from DateTime.MinValue to now,
            // and "Date.SoldeFin" from now to 1 January of DateTime.MaxValue's year, so only
            // periods containing the current moment remain.
            if (this.ConfigurationTravail.TypeGeneration != TypePlanche.Solde)
            {
                this.Filters.IncludeAll("SoldesValidesMag");
                this.Filters.Exclude("SoldesValidesMag", "false");
                this.Filters.ExcludeAll("Date.SoldeDeb");
                this.Filters.ExcludeAll("Date.SoldeFin");
                this.Filters.GetRawDateFilter("Date.SoldeDeb").DateMode = FilterDateData.Personalized;
                this.Filters.GetRawDateFilter("Date.SoldeDeb").FirstDate = DateTime.MinValue;
                this.Filters.GetRawDateFilter("Date.SoldeDeb").LastDate = DateTime.Now;
                this.Filters.GetRawDateFilter("Date.SoldeFin").DateMode = FilterDateData.Personalized;
                this.Filters.GetRawDateFilter("Date.SoldeFin").FirstDate = DateTime.Now;
                DateFilter dateFin = this.Filters.GetRawDateFilter("Date.SoldeFin");
                dateFin.LastDate = new DateTime(DateTime.MaxValue.Year, 1, 1);
            }
        }
        
        /// <summary>
        /// Builds one SQL sort key that joins the upper-cased sort fields with '-'. Nulls or an
        /// empty array fall back to the size order expression.
        /// </summary>
        public static String FormatSortAttributes(SortEtiquettesStock[] Attrs)
        {
            if (Attrs == null || Attrs.Length == 0)
                return "TO_CHAR(libtaille.ordre, '999')";

            StringBuilder sb = new StringBuilder();
            Int32 nbclosures = 0;
            SortEtiquettesAttribute sea;
            foreach (SortEtiquettesStock s in Attrs)
            {
                sea = SortEtiquettesAttribute.ReturnAttribute(s);
                foreach (String sqlfield in sea.SQLFieldToSort)
                {
                    // Each field opens an ADDSTR with a trailing ", '-', " and one closure to
                    // balance. Example with fields A and B: "ADDSTR(UPPER(A), '-',
                    // ADDSTR(UPPER(B), '-', ".
                    sb.AppendFormat("ADDSTR(UPPER({0}), '-', ", sqlfield);
                    nbclosures++;
                }
            }
            // Drops the last ", '-', " (7 characters). The example becomes "ADDSTR(UPPER(A), '-',
            // ADDSTR(UPPER(B)".
            sb.Remove(sb.Length - 7, 7);

            // One ')' less than the ADDSTR count, since the last ADDSTR is removed next. The
            // example becomes "ADDSTR(UPPER(A), '-', ADDSTR(UPPER(B))".
            sb.Append(')', nbclosures - 1);
            String tmp = sb.ToString();
            // Removing the last "ADDSTR(" gives "ADDSTR(UPPER(A), '-', UPPER(B))". With one field
            // A it gives "UPPER(A)".
            return tmp.Remove(tmp.LastIndexOf("ADDSTR("), "ADDSTR(".Length);
        }
        
        /// <summary>
        /// Hooked only for transfer forms, so the join rewrite below applies to that report's query
        /// plan.
        /// </summary>
        void report_AlterCervoWork(ManagedReport Report, QueryPlan Plan)
        {
            Plan.JoinConditionEvent += new ManagedReports.QueryComputer.QueryPlan.AlterDalsavexJoinConditionEventHandler(Plan_JoinConditionEvent);
        }

        /// <summary>
        /// Transfer details point to the article through no_articlec, and transfer lines point to
        /// the store through no_magasinc. Both argument orders are handled, with the aliases
        /// swapped to match.
        /// </summary>
        void Plan_JoinConditionEvent(QueryPlan QueryPlanner, String Table1, String Table2, String Alias1, String Alias2, ref String Condition)
        {
            if (Table1 == "dettra" && Table2 == "article")
            {
                Condition = "(" + Alias1 + ".no_articlec = " + Alias2 + ".no_article)";
            }
            else if (Table1 == "article" && Table2 == "dettra")
            {
                Condition = "(" + Alias2 + ".no_articlec = " + Alias1 + ".no_article)";
            }
            else if (Table1 == "ligtra" && Table2 == "magasin")
            {
                Condition = "(" + Alias1 + ".no_magasinc = " + Alias2 + ".no_magasin)";
            }
            else if (Table1 == "magasin" && Table2 == "ligtra")
            {
                Condition = "(" + Alias2 + ".no_magasinc = " + Alias1 + ".no_magasin)";
            }
        }
        
        /// <summary>
        /// Extraction category "custom_no_art". It filters article.no_article and
        /// prix_tarification.no_article and lists values from article.no_article.
        /// </summary>
        static ExtractCategory GetNoArticleExtraction()
        {
            return new ExtractCategory(new ExtractCategoryInfos()
            {
                bNeedCache = false,
                ConcernedFields = new ExtractFieldInfos[] { new ExtractFieldInfos("article", "no_article"), new ExtractFieldInfos("prix_tarification", "no_article") },
                Id = "custom_no_art",
                RetrieveDataSqlQuery = "SELECT no_article, no_article FROM article"
            });
        }
        
        /// <summary>
        /// Restricts an existing filter to the given articles. With a null or empty list, every
        /// article stays excluded.
        /// </summary>
        public static void RestrictFilterToArticles(FilterComponent Filter, String[] NoArticles)
        {
            Filter.AddPossibleExtraction(new ExtractCategory[] { GetNoArticleExtraction() });
            Filter.ExcludeAll("custom_no_art");
            if (NoArticles != null && NoArticles.Length > 0)            
                foreach (String NoArt in NoArticles)
                    Filter.Include("custom_no_art", NoArt);
        }

        /// <summary>
        /// Example: "ligcde" gives category "no_ligne" on ligcde.no_ligcde with values from "SELECT
        /// no_ligcde, no_ligcde FROM ligcde".
        /// </summary>
        static ExtractCategory GetNoLignesExtraction(String fichier)
        {
            return new ExtractCategory(new ExtractCategoryInfos()
            {
                bNeedCache = false,
                ConcernedFields = new ExtractFieldInfos[] { new ExtractFieldInfos(fichier, "no_" + fichier) },
                Id = "no_ligne",
                RetrieveDataSqlQuery = "SELECT no_" + fichier + ", no_" + fichier + " FROM " + fichier
            });                                                               
        }
        
        /// <summary>
        /// For BL only, finds the distinct no_critmod values of the filtered form lines. When there
        /// are 1 to 999 of them, it restricts the "Modele" category to them, which narrows the main
        /// query. With none or too many, the filter stays as it was.
        /// </summary>
        protected void AcceleratorByFilters(ISqlConnectionsPool SQLLink, FilterComponent fc)
        {
            if (this.ConfigurationTravail.TypeGeneration != TypePlanche.BL)
                return;

            StringBuilder sb = new StringBuilder();
            // The detail, line and header tables of the form type are joined so the user filter
            // can apply to any of them.
            sb.Append("SELECT DISTINCT l.no_critmod FROM ");
            switch (this.ConfigurationTravail.TypeBon)
            {
                case TypeBon.Commande:
                    sb.Append("detcde AS d LEFT JOIN ligcde AS l ON (d.no_ligcde = l.no_ligcde) LEFT JOIN entcde AS e ON (e.no_entcde = l.no_entcde)");
                    break;
                case TypeBon.Reception:
                    sb.Append("detmvt AS d LEFT JOIN ligmvt AS l ON (d.no_ligmvt = l.no_ligmvt) LEFT JOIN entmvt AS e ON (e.no_entmvt = l.no_entmvt)");
                    break;
                case TypeBon.Transfert:
                    sb.Append("dettra AS d LEFT JOIN ligtra AS l ON (d.no_ligtra = l.no_ligtra) LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra)");
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The filter is computed against this base query. Only a non-empty SQLFilter is
            // appended as a WHERE clause; otherwise no lookup runs.
            fc.FilterQuery(sb.ToString());
            if (fc.SQLFilter != "")
            {
                sb.Append(" WHERE ");
                sb.Append(fc.SQLFilter);
                List<String> nos = new List<string>();
                SQLDirectReader reader = new SQLDirectReader(SQLLink, sb.ToString());
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((Reader, SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        nos.Add(SqlDataResult.DataReader.GetString(0));
                    }
                });
                reader.Execute(new object[0]);

                if (nos.Count > 0 && nos.Count < 1000)
                {
                    fc.ExcludeAll("Modele");
                    foreach (String n in nos)
                        fc.Include("Modele", n);
                }
            }
        }

        /// <summary>
        /// Prepares the query, builds a copy of the user filter, and computes the
        /// PlancheEtiquettesDataSet. It then applies marquee and separator options.
        /// RestoreSqlFields runs in finally, so the shared collection is reset even if preparation
        /// or computing throws.
        /// </summary>
        protected override VReport.ReportDatas.DataSet OnBuild(ISqlConnectionsPool SQLLink, TemplateObjet.ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            ManagedReports.ManagedReport report;
            FilterComponent fc;
            ProgressStats stats;
            PlancheEtiquettesDataSet dsResult;
            Int32 i;
            
            try
            {
            PrepareSqlQuery(BuildTraitment, SQLLink, out report);
            if (report == null) return null;

            report.PublishFilters = false;
            // A fresh component gets the same extractions and raw filter. AcceleratorByFilters and
            // the quarantine setting then change this copy, not this.Filters.
            if (this.Filters != null)
            {
                fc = new UserFilterComponent(SQLLink, this.UserParams, "");
                fc.MakeSameExtractionThan(this.Filters);
                fc.RAWFilter = this.Filters.RAWFilter;
            }
            else
            {
                fc = CreateFilter(this.UserParams, SQLLink);
            }
            fc.IncludeQuarantineDatas = QuarantineState.No;

            AcceleratorByFilters(SQLLink, fc);
            
            fc.Invalidate();
            report.SetFilters(fc);
            
            // Five blank steps give the report's compute phases somewhere to report progress.
            stats = new ProgressStats();
            for (i = 0; i < 5; i++) stats.AddStep(new ProgressStep("", "", false));

            // Compute obtains its dataset through this handler, which is why the result can be
            // cast to PlancheEtiquettesDataSet.
            report.CreateDataSet += new ManagedReports.ManagedReport.CreateDataSetEventHandler(report_CreateDataSet);
            dsResult = (PlancheEtiquettesDataSet)report.Compute(BuildTraitment, stats, new ManagedReport.MngReportArgs(null));
            }
            finally
            {
                RestoreSqlFields();
            }
            if (dsResult == null) return null;

            // The marquee flag must be set before ConstructMappage, which builds the label layout
            // from the dataset.
            if ((this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.Marquee) == PlancheEtiquettesOptions.Marquee)
            {
                dsResult.ShowMarquee = true;
            }
            else
            {
                dsResult.ShowMarquee = false;
            }
            dsResult.ConstructMappage();

            // Separator labels are enabled only after the mapping is built. Their text comes from
            // result_FormatEtiqIntercalaire.
            if ((this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.EtiquetteSeparation) == PlancheEtiquettesOptions.EtiquetteSeparation)
            {
                dsResult.FormatEtiqIntercalaire += new PlancheEtiquettesDataSet.FormatEtiqIntercalaireEventHandler(result_FormatEtiqIntercalaire);
                dsResult.ActiveEtiquetteIntercalaire();
            }
            return dsResult;
        }

        void result_FormatEtiqIntercalaire(PlancheEtiquettesDataSet DataSet, DataSetLine ResultLine, ref string Formatage)
        {
            String[] datas = DataSet.Report.LevelsDesc[ResultLine.Level - 1].Format(ResultLine.Key).Text.Split('|');
            if (datas.Length > 3)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(LoadPack.StringLangFormat(DataSet.RenderCulture, "Bon n°{0}", RepCommon.ProcedureFormatage.PCode(DataSet.Report.UserParams, Convert.ToInt64(datas[0].Trim()))));
                sb.AppendLine(LoadPack.StringLangFormat(DataSet.RenderCulture, "Ligne n°{0}", RepCommon.ProcedureFormatage.PCode(DataSet.Report.UserParams, Convert.ToInt64(datas[1].Trim()))));
                sb.Append(LoadPack.StringLangFormat(DataSet.RenderCulture, "Collection «{0}»", datas[3].Trim().ToUpper()));
                Formatage = sb.ToString();
            }
        }

        /// <summary>
        /// Creates the dataset for the compute and names the parent report. With PageBreak, a new
        /// page starts whenever {ETIQ_SORT} changes value.
        /// </summary>
        VReport.ReportDatas.DataSet report_CreateDataSet(TemplateObjet.ProgressTraitment Traitment, ISqlConnectionsPool DbLinker, VReport.VReport ParentReport, CultureInfo RenderCulture)
        {
            ParentReport.SetName(RenderCulture, GetName(RenderCulture));
            PlancheEtiquettesDataSet pe = new PlancheEtiquettesDataSet(Traitment, DbLinker, ParentReport, ConfigurationTravail.Etiquette, RenderCulture);

            if ((this.ConfigurationTravail.CalculOptions & PlancheEtiquettesOptions.PageBreak) == PlancheEtiquettesOptions.PageBreak)
                pe.PageBreakOn = "{ETIQ_SORT}";
            else
                pe.PageBreakOn = "";
            return pe;
        }

        /// <summary>
        /// Builds the sheet and counts printable labels and separators into NbEtq and NbIntercal.
        /// It returns null when no label has a positive quantity. Otherwise it renders a PDF sized
        /// to the format and stores it base64-encoded in a job created from ConfigurationTravail.
        /// </summary>
        public TravailPrepare.TravailImpressionPreparee GetTravailPrepare(TemplateObjet.ProgressTraitment PrepareTraitment, ISqlConnectionsPool SQLLink, out int NbEtq, out int NbIntercal, TypeFormatPlanche Format)
        {
            // The traitment is set up before Build, which produces the formatter holding the
            // computed dataset.
            OnCreateTraitment(PrepareTraitment);
            PlancheEtiquettesFormater plf = (PlancheEtiquettesFormater)Build(SQLLink, PrepareTraitment, LoadPack.CurrentCulture, new VReportFormater[0]);
            PlancheEtiquettesDataSet ds = plf.ResultDataSet;
            // Listing formats print on a strip the size of the labels, so the page, sheet and
            // label margins are all set to zero.
            if (Format != TypeFormatPlanche.A4)
            {
                plf.PageMargins = new XMargins(0, 0, 0, 0);
                ds.Etiquette.PlancheMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
                ds.Etiquette.EtiquetteMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            }

            Int32 NbEtiquettes = 0;
            Int32 NbIntercalaire = 0;

            // Rewind is needed before reading, because the dataset was already walked while
            // building.
            ds.Rewind();
            PlancheEtiquettesDataSet.CoupleEtiquetteData cetq_before = null;
            PlancheEtiquettesDataSet.CoupleEtiquetteData cetq;
            while ((cetq = ds.Read()) != null)
            {
                // An entry whose label is not the sheet's main label is a separator. It is
                // remembered, and only counted once a real label with a positive quantity follows
                // it. A separator with no labels after it is not counted.
                if (cetq.Etiquette != ds.Etiquette)
                {
                    cetq_before = cetq;
                }
                else
                {
                    if (cetq.Data.Qty > 0)
                    {
                        if (cetq_before != null)
                        {
                            cetq_before = null;
                            NbIntercalaire++;
                        }
                        NbEtiquettes++;
                    }
                }
                if (!ds.Next()) break;
            }
            NbEtq = NbEtiquettes;
            NbIntercal = NbIntercalaire;

            // Nothing to print: no PDF is rendered and the counts are still returned.
            if (NbEtiquettes == 0)
                return null;

            VReport.Renderer.PDF pdfvisu = new VReport.Renderer.PDF(plf);
            Int32 ElsInLine =0;

            // A4 keeps a standard page. Each listing format sets how many labels sit side by side,
            // from 1 to 6. Any other value throws.
            switch (Format)
            {
                case TypeFormatPlanche.A4:
                    pdfvisu.PageType = PdfSharp.PageSize.A4;
                    break;
                case TypeFormatPlanche.Listing:
                    ElsInLine = 1;
                    break;
                case TypeFormatPlanche.ListingDouble:
                    ElsInLine = 2;
                    break;
                case TypeFormatPlanche.ListingTriple:
                    ElsInLine = 3;
                    break;
                case TypeFormatPlanche.ListingQuadruple:
                    ElsInLine = 4;
                    break;
                case TypeFormatPlanche.ListingQuintuple:
                    ElsInLine = 5;
                    break;
                case TypeFormatPlanche.ListingSextuple:
                    ElsInLine = 6;
                    break;
                default:
                    throw new NotImplementedException("Type de format non implémenté ! ");
            }


            if (ElsInLine > 0)
            {
                pdfvisu.PageType = PdfSharp.PageSize.Undefined;
                pdfvisu.PageHeight.Millimeter = cetq.Etiquette.EtiquetteSize.Height;
                // Example: 50 mm labels in ListingTriple give a page 50 × 3 + 3 × 3 = 159 mm wide,
                // allowing 3 mm per label. The page is one label high.
                pdfvisu.PageWidth.Millimeter = cetq.Etiquette.EtiquetteSize.Width * ElsInLine + ElsInLine * 3;
            }
            TravailPrepare.TravailImpressionPreparee travail = TravailPrepare.TravailImpressionPreparee.CreateFromConfigurationPlanche(ConfigurationTravail);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // The PDF is rendered fully into memory, then stored base64-encoded in the job.
                pdfvisu.Render(ms);
                travail.b64PDF = Convert.ToBase64String(ms.ToArray());
            }
            return travail;
        }
    }
}
