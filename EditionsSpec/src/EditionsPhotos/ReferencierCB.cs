/*
 * Builds a barcode-referencing report. The constructor stores the tariff number. ConstructReport
 * sets the report options, declares two tree levels and the columns, then assembles one grouped
 * SQL query. CreateDefaultFormater passes the same column describer and presentation option to a
 * formatter. The describer's columns are assigned here only in ConstructReport, so the formatter
 * sees them filled once that method has run. The price flags and the user's rights on the PA
 * column decide which price aggregates are queried and which are replaced by a constant zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using LoadResources;
using VReport.Constantes;
using VReport.Configuration;
using VReport.Formaters;
using Filters;
using TemplateObjet.ParamsControl;
using TemplateObjet;
using System.Globalization;

using RepGestionSQL;

namespace EditionsSpec.EditionsPhotos
{
    public class ReferencierCB : EditionsSpec.Utils.EasyVReport
    {
        public EditionsPhotosPresentations OptionPresentation;
        public FilterComponent Filter = null;
        /// <summary>
        /// Can be forced to false in ConstructReport when the user lacks rights on the PA column,
        /// whatever the caller set.
        /// </summary>
        public bool OptionPA = true;
        public bool OptionPV = true;
        public bool OptionPVSolde = true;
        /// <summary>
        /// Embedded as a quoted literal in the prix_tarification join; null is treated as an empty
        /// string.
        /// </summary>
        public string NoTarification = "";
        /// <summary>
        /// Filled with columns in ConstructReport and handed by reference to the formatter, so both
        /// work on the same instance.
        /// </summary>
        EditionsPhotosColumnsDescriber _ColumnsDescriber = new EditionsPhotosColumnsDescriber();

        public ReferencierCB(ParamsValues UserParams, string NoTarification)
            : base(UserParams)
        {
            this.NoTarification = NoTarification;
            SetName(LoadResources.LoadPack.Translate("Référencier Codes barres"));
        }
        /// <summary>
        /// Called separately from ConstructReport; it reuses the describer field rather than
        /// building new columns.
        /// </summary>
        public override VReportFormater CreateDefaultFormater()
        {
            return new ReferencierCBFormater(_ColumnsDescriber, OptionPresentation);
        }
        protected override SQLQuery[] ConstructReport(ProgressTraitment BuildTraitment, ISqlConnectionsPool SqlPool, CultureInfo RenderCulture)
        {
            this.SetName(LoadResources.LoadPack.Translate("Référencier Codes barres"));

            //Parzmeters....................
            Options &= ~ReportOptions.UseQueryResultAsColumnCache;
            // Forces a tree view and turns off the query-result column cache, cache reuse and
            // keeping an empty report, so every build re-runs the query.
            Options |= ReportOptions.TreeView;
            Options &= ~ReportOptions.KeepCacheIfPossible; // Pour les dif entre soldes et non soldes
            Options &= ~ReportOptions.KeepReportEvenIfNoData;

            // Only adds the readable filter texts; the SQL part of the filter is applied further
            // down.
            if (Filter != null) TextualShowedFilters.AddRange(Filter.GetTextualFilters(BuildTraitment, RenderCulture));

            StringBuilder grp = new StringBuilder();
            StringBuilder sql = new StringBuilder();

            // Gives the levels consecutive data indices: 0 for the photo level and 1 for the
            // size-label level.
            int dataIndex = 0;
            //#? Création des colonnes - regroupement.................................................
            LevelParameter lvlPhoto = EasyCreateLevel(RenderCulture, "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}", "");
            lvlPhoto.DataIndex = dataIndex++;
            LevelsDesc.Add(lvlPhoto);
            LevelParameter lvlLibTaille = EasyCreateLevel(RenderCulture, "{e6aba08d-ab2e-4949-9627-bd06008bd7b5}", "");
            lvlLibTaille.DataIndex = dataIndex++;
            LevelsDesc.Add(lvlLibTaille);
            
            // Criteres shares its first identifier with lvlPhoto, and Taille shares its first
            // identifier with lvlLibTaille.
            this._ColumnsDescriber.RFS = EasyCreateColumn(RenderCulture, "{c89dca8f-b44e-46be-ac46-c83b59352965}", "{6a587953-0832-40a8-bf1f-cd2d1f952d24}");
            this._ColumnsDescriber.Collection = EasyCreateColumn(RenderCulture, "{a28ab520-f3c7-4cfe-9e05-06479a77083e}", "{5916878b-5593-41d1-9cf5-589133281133}", VReportAgregatMode.List);
            this._ColumnsDescriber.Marque = EasyCreateColumn(RenderCulture, "{d5ec042c-e1fe-4d17-aa07-f356643aed6d}", "{d0285783-41e2-48af-b597-f87634facd44}");
            this._ColumnsDescriber.Saison = EasyCreateColumn(RenderCulture, "{f0855dea-2e44-484b-a5c3-ac14d38603bd}", "{723d69dd-1ff7-4ec7-a94a-137c2f585647}", VReportAgregatMode.List);
            this._ColumnsDescriber.Categorie1 = EasyCreateColumn(RenderCulture, "{c0c10f6e-1cfb-4841-943b-f1aee1d58d55}", "{9e798faf-48c1-4c51-aa79-facd63a094b7}");
            this._ColumnsDescriber.Categorie2 = EasyCreateColumn(RenderCulture, "{5c7af48a-3dde-4d10-8252-51a26c4c062a}", "{d8db105a-9127-4644-b9f1-95cb375a98c4}");
            this._ColumnsDescriber.Categorie3 = EasyCreateColumn(RenderCulture, "{fce0c47e-1cfb-4f11-a7d8-d7d0c4240a74}", "{56e1caae-d2b7-4565-8b41-92b6e85d85c6}");
            this._ColumnsDescriber.Categorie4 = EasyCreateColumn(RenderCulture, "{73495368-4b9f-4765-85ef-7f14b39b47e9}", "{c8e55bb2-9de4-4597-bafa-61c377887193}");
            this._ColumnsDescriber.Criteres = EasyCreateColumn(RenderCulture, "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}", "{80963c1c-55ca-4ea0-afb9-40e8de8be9c4}", VReportAgregatMode.List);
            this._ColumnsDescriber.CodeModele = EasyCreateColumn(RenderCulture, "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", "{709f9489-2387-488f-a89c-db3968fb867b}");
            this._ColumnsDescriber.LibelleModele = EasyCreateColumn(RenderCulture, "{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}", "{839b52a3-f601-4232-8675-25fe31f89590}");
            this._ColumnsDescriber.Themes = EasyCreateColumn(RenderCulture, "{2e880bfa-cf3d-41f4-aa75-33b51dd5dfb3}", "{bc43cc34-1842-4a8f-a5e9-7c955c48c186}", VReportAgregatMode.List);
            this._ColumnsDescriber.Photo = EasyCreateColumn(RenderCulture, "{f1636086-1128-41be-8211-2c614b4ac796}", (string)null);
            this._ColumnsDescriber.PA = EasyCreateColumn(RenderCulture, "{1dec8db2-a658-4d51-ab9f-78f51f4cec13}", VReportAgregatMode.Average);
            this._ColumnsDescriber.PV = EasyCreateColumn(RenderCulture, "{9b4351b5-cd33-4393-8609-673e84c6427e}", VReportAgregatMode.Average);
            this._ColumnsDescriber.PVS = EasyCreateColumn(RenderCulture, "{10ad265d-db62-4938-b0b3-607010c43b9c}", VReportAgregatMode.Average);
            this._ColumnsDescriber.Taille = EasyCreateColumn(RenderCulture, "{e6aba08d-ab2e-4949-9627-bd06008bd7b5}", "{66503acd-cca1-41a2-9fef-5db2ecf41a03}", VReportAgregatMode.Invariant);
            this._ColumnsDescriber.Taille.TextTransformation = TextTransformations.Upper;
            this._ColumnsDescriber.EAN13 = EasyCreateColumn(RenderCulture, "{b58fc05d-5cce-4f40-9fa2-76524aaec39c}", VReportAgregatMode.Invariant);

            // Sorters reference column UIDs: photo groups are sorted by model code descending, and
            // size groups by EAN13 descending.
            this._ColumnsDescriber.AddToReport(this);
            lvlPhoto.SortDescription = new DataSetSorter(new DataSetSorter.Descriptor[]
            { new DataSetSorter.Descriptor(this._ColumnsDescriber.CodeModele.UID, ReportSortOrder.Descending) } );
            lvlLibTaille.SortDescription = new DataSetSorter(new DataSetSorter.Descriptor[]
            { new DataSetSorter.Descriptor(this._ColumnsDescriber.EAN13.UID, ReportSortOrder.Descending) } );

            // Critères qui forment le regroupement de base
            grp.Append("c.no_critmod,"); 
            // The same grp text is appended after SELECT and after GROUP BY, so every
            // non-aggregated selected expression is also grouped. The last entry has no trailing
            // comma because the separator is appended after SELECT.
            grp.Append("a.no_libtaille,");

            grp.Append("m.no_sous_famille,");
            grp.Append("c.no_collection,");
            grp.Append("m.no_marque,");
            grp.Append("c.no_saison,");
            grp.Append("m.no_categorie1,");
            grp.Append("m.no_categorie2,");
            grp.Append("m.no_categorie3,");
            grp.Append("m.no_categorie4,");
            grp.Append("c.no_critmod,");
            grp.Append("c.no_modele,");
            grp.Append("c.no_modele,");
            grp.Append("mt.no_theme,");
            grp.Append("c.no_sequencephoto");

            //#? Construction requête..............................
            sql.Append("SELECT ");
            sql.Append(grp);
            sql.Append(",");

            // Vérification des droits de l'utilisateur qui utilise l'état.
            bool UserHaveRight = this.HaveRightsFor(this._ColumnsDescriber.PA.UID);
            // Rights are checked before the price flags are read, so a refusal overrides OptionPA
            // for this build and later ones on the same instance.
            if (UserHaveRight == false)
            {
                this.OptionPA = false;                
            }

            if (OptionPA)
            {
                sql.Append("MIN(a.pamp),");
            }
            else
            {
                // A literal 0 keeps the same column count and order whether or not the purchase
                // price is queried.
                sql.Append("0,");
            }

            if (OptionPV)
            {
                sql.Append("MIN(pv.pv),");
            }
            else
            {
                sql.Append("0,");
            }

            if (OptionPVSolde)
            {
                // CASE WHEN pe.no_entsol IS NOT NULL pour prendre en compte les remises seulement si l'entête sold est active
                sql.Append("MIN(CASE WHEN pe.no_entsol IS NOT NULL THEN ps.pvs ELSE NULL END),");
            }
            else
            {
                // Constant zero placeholder, as for the other disabled price options.
                sql.Append("0,");
            }
            // The size number is taken again as an aggregate after the prices. co.code comes only
            // from codes with type 0 linked through critcode on both model criterion and size.
            sql.Append("MIN(a.no_libtaille),");
            sql.Append("MAX(co.code)");    
            sql.Append(" ");

            sql.Append("FROM critmod AS c ");

            sql.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
            sql.Append("LEFT JOIN article AS a ON (a.no_critmod = c.no_critmod) ");
            sql.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
            // The tariff condition sits in the ON clause with single quotes doubled; for example,
            // O'B becomes O''B inside the literal.
            sql.Append("LEFT JOIN prix_tarification AS pv ON (pv.no_article = a.no_article AND pv.no_tarification = '");
            sql.Append((this.NoTarification ?? "").Replace("'", "''"));
            sql.Append("') ");
            sql.Append("LEFT JOIN thememodele AS mt ON (mt.no_modele = m.no_modele) ");
            sql.Append("LEFT JOIN prix_solde AS ps ON (ps.no_article = a.no_article) ");
            sql.Append("LEFT JOIN entsol AS pe ON (pe.no_entsol = ps.no_entsol) ");

            sql.Append("LEFT JOIN critcode cc ON (cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) ");
            sql.Append("LEFT JOIN code co ON (co.type = 0 AND co.no_code = cc.no_code) ");



            // Discards rows with no price for the chosen tariff, so only articles priced in that
            // tariff reach the groups.
            sql.Append("WHERE pv.no_article IS NOT NULL");

            if (Filter != null)
            {
                // FilterQuery is given the query text built so far before SQLFilter is read. A
                // non-empty SQLFilter is then added with AND to the existing WHERE.
                Filter.FilterQuery(sql.ToString());
                if (Filter.SQLFilter != "")
                {
                    sql.Append(" AND ");
                    sql.Append(Filter.SQLFilter);
                }
            }


            // The grouping text is repeated here after any filter clause; no ORDER BY is added,
            // because sorting is done by the level sorters.
            sql.Append(" GROUP BY ");
            sql.Append(grp);

            // The query is returned as a single SQLQuery with index 0.
            return new SQLQuery[]
            {
                new SQLQuery(0, sql.ToString())
            };
        }
    }

}
