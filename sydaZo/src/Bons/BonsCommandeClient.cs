/*
 * Builds the data for customer order forms from orders that are either passed in directly or
 * loaded from order numbers during OnBuild. Each order detail with a positive remaining quantity
 * becomes one data row. OnCreateTraitment declares two progress steps that OnBuild later moves
 * through. OnBuild resets the report options, rebuilds levels and columns through
 * ConstructReportSchema, then fills a DataSet row by row. FindCde searches whatever orders
 * _CdeClient holds, and PFormatBonCdeCli is returned as the formatter.
 */
using System;
using System.Globalization;
using VReport;
using VReport.Formaters;
using VReport.Constantes;
using VReport.Configuration;
using VReport.ReportDatas;
using sydaZo.GestionCdes;
using TemplateObjet;
using LoadResources;
using TemplateObjet.ParamsControl;
using RepGestionSQL;

namespace sydaZo.Bons
{
    /// <summary>
    /// Customer order forms, built from given orders or loaded from order numbers when none are
    /// given.
    /// </summary>
    public class BonsCommandeClient : VReport.VReport
    {
        /// <summary>
        /// Order numbers kept by the string constructor; OnBuild reads them only while _CdeClient
        /// is empty.
        /// </summary>
        private string[] _NoCdeClient = new string[] { };
        /// <summary>
        /// Orders that rows are built from: set by a constructor or replaced in OnBuild by the
        /// loaded orders, and searched by FindCde.
        /// </summary>
        private CommandeClient[] _CdeClient = new CommandeClient[] { };

        /// <summary>
        /// With this constructor no order numbers are kept, so loading in OnBuild is never needed.
        /// </summary>
        public BonsCommandeClient(ParamsValues UserParams, params CommandeClient[] CdeClient)
            : base(UserParams)
        {
            // Passing no orders gives an empty params array, so OnBuild still calls the loader,
            // with an empty number list.
            _CdeClient = CdeClient;
        }

        /// <summary>
        /// Only the numbers are stored here; loading waits for OnBuild, which receives the SQL
        /// connection pool.
        /// </summary>
        public BonsCommandeClient(ParamsValues UserParams, params string[] No_CdeClient)
            : base(UserParams)
        {
            _NoCdeClient = No_CdeClient;
        }

        public override string ToString()
        {
            // Translated label, reused in the progress title and the report name.
            return LoadResources.LoadPack.Translate("Bons de commande client");
        }

        public override VReportFormater CreateDefaultFormater()
        {
            // The formatter is given this report instance.
            return new PFormatBonCdeCli(this);
        }

        /// <summary>
        /// Compares with Key.ToString(); a null key throws, and no match returns null.
        /// </summary>
        public CommandeClient FindCde(object Key)
        {
            // Scans in array order, so if two orders share a number the first one is returned.
            foreach (CommandeClient cli in _CdeClient)
                if (cli.NoCde == Key.ToString())
                    return cli;
            return null;
        }

        public override void OnCreateTraitment(TemplateObjet.ProgressTraitment TraitmentToUpdate)
        {
            // Same text as the report name that OnBuild sets.
            TraitmentToUpdate.Title = LoadPack.StringFormat("Edition des {0}", ToString());
            // Step index 0, the one OnBuild selects with ChangeToStep(0, 3) before loading.
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données")
                , LoadPack.Translate("Téléchargement des informations et construction des bons..."), false));
            // Step index 1, selected by OnBuild once every row has been added.
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données")
                , LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
        }

        protected override VReport.ReportDatas.DataSet OnBuild(RepGestionSQL.ISqlConnectionsPool SQLLink, TemplateObjet.ProgressTraitment BuildTraitment, System.Globalization.CultureInfo RenderCulture)
        {
            // Step 0 of 3 while data is loaded.
            BuildTraitment.Stats.ChangeToStep(0, 3);
            // The report name is set again on every build, in the current translation.
            SetName(LoadPack.StringFormat("Edition des {0}", ToString()));

            // On réinit les options de VReport
            Options &= ~(
                VReport.Constantes.ReportOptions.ShowCumulativeTotal |
                VReport.Constantes.ReportOptions.UseBackColorsOnColumns |
                VReport.Constantes.ReportOptions.ViewAlmostFooters |
                VReport.Constantes.ReportOptions.ViewAlmostHeaders |
                VReport.Constantes.ReportOptions.ViewSubTotalOnHeaderPage
                );

            // Set after the bits are cleared, so this option is on whatever Options held before.
            Options |= VReport.Constantes.ReportOptions.ViewableLastLevel;

            // The schema is rebuilt before the DataSet is created from this report, and the order
            // of the values in each added row follows it.
            ConstructReportSchema(BuildTraitment, RenderCulture);

            // The DataSet receives the progress object, the connection pool, this report and the
            // render culture.
            DataSet res = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);

            // Orders are loaded from numbers only when no order objects were given; if both lists
            // are empty the report has no lines.
            if (_CdeClient.Length == 0)
                _CdeClient = CommandeClient.CreateFromNoCdesClient(BuildTraitment, SQLLink, UserParams, _NoCdeClient);

            // Walks each order, then its lines, then their details. A detail is kept only when
            // ordered minus cancelled is above zero, so 3 ordered with 3 cancelled is skipped.
            // Each row holds 11 values: the three level keys (order number, product number, detail
            // number), then the eight columns in schema order. The product number comes again as
            // Int64 in the description slot, whose LibRequest is keyed on no_critmod. The last
            // value is remaining quantity times unit price; for example, (5 - 2) × 19.90 = 59.70.
            foreach (CommandeClient CdeCli in _CdeClient)
                foreach (LigneCommandeClient LigCli in CdeCli)
                    foreach (DetailLigneCommandeClient DLC in LigCli)
                        if ((DLC.Qte_cde - DLC.Qte_annul) > 0)
                            res.AddData(new object[]{
                                CdeCli.NoCde,
                                LigCli.Produit.NoCritmod,
                                DLC.NoDetail,
                                LigCli.Produit.NoSequencePhoto,
                                LigCli.Produit.CodeModele,
                                Convert.ToInt64(LigCli.Produit.NoCritmod),
                                DLC.Taille.Libelle,
                                DLC.Qte_cde,
                                DLC.Qte_annul,
                                DLC.Pvuttc,
                                ((decimal)(DLC.Qte_cde-DLC.Qte_annul)) * DLC.Pvuttc
                            });

            // Moves to the formatting step only after all orders have been turned into rows.
            BuildTraitment.Stats.ChangeToStep(1, 3);
            // The done counter goes up once for the whole build, not once per order.
            BuildTraitment.Stats.CurrentNbMade++;

            // If both order lists are empty, the DataSet is returned with no rows.
            return res;
        }

        /// <summary>
        /// Rebuilds levels and columns from scratch; the Order counter runs on across levels and
        /// columns, so their display order follows the order they are added here.
        /// </summary>
        protected virtual void ConstructReportSchema(TemplateObjet.ProgressTraitment LoadTraitment, System.Globalization.CultureInfo Culture)
        {
            // Clearing first keeps repeated builds from stacking duplicate levels, columns or
            // details.
            ColumnsDesc.Clear();
            LevelsDesc.Clear();
            DetailsDesc.Clear();

            // Description and RefTitle are set only under the given culture key.
            Description[Culture] = LoadResources.LoadPack.Translate(Culture, "Bons de préparation");
            RefTitle[Culture] = LoadResources.LoadPack.Translate(Culture, "No Bon.");
            // One shared counter: the three levels take 0 to 2 and the eight columns take 3 to 10.
            int Order = 0;

            LevelParameter Param = null;
            ColumnParameter ColTmpl = null;

            Param = new LevelParameter();
            Param.UID = "{NO_BON}";
            Param.Order = Order++;
            Param.Type = VReport.Constantes.ElementFieldType.Texte;
            Param.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Bon");
            // Only the order-number and size levels give totals; the product level does not.
            Param.ProvideTotal = true;
            // Level 1 is keyed by the order number, the first value of each row.
            LevelsDesc.Add(Param);

            Param = new LevelParameter();
            Param.UID = "{NOCRITMOD}";
            Param.Order = Order++;
            // The product level is keyed by the product number, the second value of each row.
            Param.Type = VReport.Constantes.ElementFieldType.Quantity;
            Param.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Produit");
            Param.ProvideTotal = false;
            LevelsDesc.Add(Param);

            Param = new LevelParameter();
            Param.UID = "{TAILLE}";
            Param.Order = Order++;
            // The third level is keyed by the detail number, even though its UID is {TAILLE}.
            Param.Type = VReport.Constantes.ElementFieldType.Quantity;
            Param.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Article");
            Param.ProvideTotal = true;
            LevelsDesc.Add(Param);

            // Première colonne
            ColTmpl = new ColumnParameter();
            ColTmpl.UID = "{PHOTO}";
            // Image column fed by the product's photo sequence number; Invariant aggregation means
            // it is not summed.
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Image, VReport.Constantes.VReportAgregatMode.Invariant);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Photo");
            ColTmpl.ProvideTotal = true;
            ColumnsDesc.Add(ColTmpl);

            ColTmpl = new ColumnParameter();
            ColTmpl.UID = "{CODE_MODELE}";
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Référence");
            // Model codes are shown in upper case and in bold.
            ColTmpl.TextTransformation = TextTransformations.Upper;
            ColTmpl.NormalStyle.TextStyle = System.Drawing.FontStyle.Bold;
            ColTmpl.ProvideTotal = true;
            ColumnsDesc.Add(ColTmpl);

            ColTmpl = new ColumnParameter();
            ColTmpl.UID = "{DESC_MODELE}";
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Description");
            ColTmpl.TextTransformation = TextTransformations.Capitalize;
            ColTmpl.ProvideTotal = true;

            // Builds one description text per product: upper-cased model code, a dash and the four
            // level labels, then the model label and the product label on their own lines.
            string Req = "ADDSTR(UPPER(m.code_modele), '-', " +
                "ADDSTR(n1.libelle,' ', ADDSTR(n2.libelle, ' ', ADDSTR(n3.libelle, ' ', n4.libelle))))";

            // Each wrap adds one more line, so the text ends with the model label and the product
            // label on separate lines.
            Req = "ADDSTR(" + Req + ", '\n', m.libelle)";
            Req = "ADDSTR(" + Req + ", '\n', c.libelle)";

            // Returns the product number, an empty second field and the built text. The LEFT JOINs
            // keep a product whose model or level rows are missing.
            ColTmpl.LibRequest = "SELECT "+
                "no_critmod, " +
                "'', " +
                Req +
                " FROM "+
                "critmod AS c "+
                "LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) "+
                "LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) " +
                "LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) " +
                "LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) " +
                "LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)";

            // Set just before adding, so it is the index of the description column, which takes
            // the spare width.
            AutoSizeableColumn = ColumnsDesc.Count;
            // Added after AutoSizeableColumn was set, so that index points at this column.
            ColumnsDesc.Add(ColTmpl);

            ColTmpl = new ColumnParameter();
            // Shares the UID {TAILLE} with the third level, but this column receives the size
            // label.
            ColTmpl.UID = "{TAILLE}";
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Taille");
            ColTmpl.TextTransformation = TextTransformations.Upper;
            ColTmpl.NormalStyle.TextStyle = System.Drawing.FontStyle.Bold;
            ColTmpl.ProvideTotal = true;
            ColumnsDesc.Add(ColTmpl);

            ColTmpl = new ColumnParameter();
            // Sum aggregation, so level rows add up the ordered quantities.
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Sum);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Qté. commandée");
            ColTmpl.UID = "{QTYCDE}";
            ColTmpl.ProvideTotal = true;
            ColumnsDesc.Add(ColTmpl);

            ColTmpl = new ColumnParameter();
            // Cancelled quantities are summed the same way, next to the ordered ones.
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Sum);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Qté. annulée");
            ColTmpl.UID = "{QTYANN}";
            ColTmpl.ProvideTotal = true;
            ColumnsDesc.Add(ColTmpl);

            ColTmpl = new ColumnParameter();
            // Money type for the unit price including tax, the tenth value of each row.
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Sum);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "P.V.U. TTC");
            ColTmpl.UID = "{PVUTTC}";
            ColTmpl.ProvideTotal = true;
            ColumnsDesc.Add(ColTmpl);

            ColTmpl = new ColumnParameter();
            // Fed with remaining quantity times unit price, and summed into the order and size
            // totals.
            ColTmpl.CreateNoFormulaColumns(VReport.Constantes.ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Sum);
            ColTmpl.Order = Order++;
            ColTmpl.ClearZeros = true;
            ColTmpl.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "P.V. total");
            ColTmpl.UID = "{PVTOTAL}";
            ColTmpl.ProvideTotal = true;
            ColumnsDesc.Add(ColTmpl);
        }
    }
}
