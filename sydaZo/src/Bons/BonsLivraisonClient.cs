/*
 * Builds the data set for customer delivery notes, one row per order detail line that is not fully
 * cancelled, for every parcel given. The two constructors take either loaded parcels or parcel
 * numbers. OnBuild loads the numbers only when no parcels were given, turns off several report
 * options, rebuilds the schema through ConstructReportSchema, then adds rows in the same order as
 * its three levels and seven columns. OnCreateTraitment declares the two progress steps that
 * OnBuild moves through, and CreateDefaultFormater hands this report to PFormatBonLivCli.
 */
using System;
using VReport;
using VReport.ReportDatas;
using NetworkLayer;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Formaters;
using System.Globalization;
using VReport.Configuration;
using System.Drawing;
using RepCommon;
using RepGestionSQL;
using RepGestionBase;
using LoadResources;
using VReport.Constantes;
using InfosReaders;
using sydaZo.GestionCdes;

namespace sydaZo.Bons
{
    /// <summary>
    /// Delivery notes built from parcels, given either as loaded objects or as parcel numbers that
    /// are loaded during OnBuild.
    /// </summary>
    public class BonsLivraisonClient : VReport.VReport
    {
        /// <summary>
        /// Readonly, so only the constructors can assign it; each one stores the value passed as
        /// is.
        /// </summary>
        public readonly InfosReaders.InfosMagasin Magasin = null;


        /// <summary>
        /// Parcel numbers, read only by OnBuild and only when _Colis is empty. The default empty
        /// array means a report built from parcel objects has nothing to load.
        /// </summary>
        private string[] _NoColis = new string[0];
        /// <summary>
        /// Starts empty so the Length test in OnBuild can tell which constructor was used. OnBuild
        /// replaces it with the loaded parcels, so a later build reuses them instead of loading
        /// again.
        /// </summary>
        private Colis[] _Colis=new Colis[0];



        public BonsLivraisonClient(ParamsValues UserParams, InfosReaders.InfosMagasin Magasin, params Colis[] Colis)
            : base(UserParams)
        {
            this.Magasin = Magasin;
            this._Colis = Colis;
        }

        /// <summary>
        /// _Colis keeps its empty default here, which is what makes OnBuild load these numbers.
        /// </summary>
        public BonsLivraisonClient(ParamsValues UserParams, InfosReaders.InfosMagasin Magasin, params string[] No_Colis)
            : base(UserParams)
        {
            this.Magasin = Magasin;
            this._NoColis = No_Colis;
        }


        public override string ToString()
        {
            // The same translated text feeds the progress title and the report name set in
            // OnBuild.
            return LoadPack.Translate("Bons de livraison");
        }


        public override VReportFormater CreateDefaultFormater()
        {
            // The formatter gets this report instance, so it sees the parcels after they are
            // loaded.
            return new PFormatBonLivCli(this);
        }

        /// <summary>
        /// Returns null when no parcel has that number; keys are compared as strings.
        /// </summary>
        public Colis FindColis(object Key)
        {
            // Linear scan over the parcels. On a report built from numbers, every lookup made
            // before OnBuild finds an empty array and returns null.
            foreach (Colis Col in this._Colis)
            {
                // If two parcels share a number, the first one in the array is returned.
                if (Col.NoColis == Key.ToString())
                    return Col;
            }
            return null;
        }

        #region Surcharges VReport

        public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
        {
            TraitmentToUpdate.Title = LoadPack.StringFormat("Edition des {0}", this.ToString());
            // Two steps are declared, so the ChangeToStep calls in OnBuild use indexes 0 and 1.
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"), LoadPack.Translate("Téléchargement des informations et construction des bons..."), false));
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"), LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
        }

        protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, System.Globalization.CultureInfo RenderCulture)
        {
            // Enters the loading step before the parcels are read or any row is added.
            BuildTraitment.Stats.ChangeToStep(0, 3);

            this.SetName(LoadPack.StringFormat("Edition des {0}", this.ToString()));

            // Each &= with a complemented flag clears that one option bit and keeps the others;
            // the |= below sets a bit instead.
            this.Options &= (VReport.Constantes.ReportOptions)~VReport.Constantes.ReportOptions.TitlesInUppercase;
            //Interdit la génération de graphiques
            this.Options &= (VReport.Constantes.ReportOptions)~VReport.Constantes.ReportOptions.GraphsButtons;
            //Interdit les actions pour graphiques et tableaux
            this.Options &= (VReport.Constantes.ReportOptions)~VReport.Constantes.ReportOptions.ActionButtons;

            this.Options &= (VReport.Constantes.ReportOptions)~VReport.Constantes.ReportOptions.ColumnsFiltering;

            this.Options &= (VReport.Constantes.ReportOptions)~VReport.Constantes.ReportOptions.AcceptWebSql;
            this.Options |= ReportOptions.NoLevelsSelection;
            

            // The schema lists are cleared and filled again on each build, so the values added
            // below line up with fresh levels and columns.
            this.ConstructReportSchema(BuildTraitment, RenderCulture);
            DataSet ReportDataSet = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);

           
            // Parcel objects take precedence; numbers are only loaded when no objects were passed.
            if (this._Colis.Length ==0)
            {
                // The loaded parcels overwrite the empty array, so the numbers are not loaded
                // again if the report is built a second time.
                this._Colis = Colis.CreateFromNosColis(BuildTraitment, SQLLink, UserParams, _NoColis);
            }

            // Each parcel walks every line of its own order. Two parcels of the same order
            // therefore both list all of that order's open detail lines, and each shows only its
            // own delivered quantity.
            foreach (Colis c in this._Colis)
            {
                foreach (LigneCommandeClient Ligne in c.Commande)
                {
                    foreach (DetailLigneCommandeClient Detail in Ligne)
                    {
                        // Detail lines fully cancelled are left out; the rest are printed even if
                        // this parcel holds none of them, with zero delivered quantity and amount.
                        if (Detail.Qte_cde - Detail.Qte_annul > 0)
                        {
                            // Reset for each detail so a match from a previous detail cannot carry
                            // over.
                            DetailColis DetailC = null;
                            // The parcel line is matched by reference to the order detail; the
                            // first match wins.
                            foreach (DetailColis Det in c)
                            {
                                if (Det.DetailCdeClient == Detail)
                                {
                                    DetailC = Det;
                                    break;
                                }
                            }

                            // Values must follow the order of the levels then columns built in
                            // ConstructReportSchema: parcel, product, detail number, model code,
                            // description, size, delivered quantity, remaining quantity, unit
                            // price, delivered amount. A detail with 2 delivered at 15.50 gives
                            // 31.00.
                            ReportDataSet.AddData(
                                c.NoColis,
                                Detail.LigneCdeClient.Produit.NoCritmod,
                                Detail.NoDetail,
                                Detail.LigneCdeClient.Produit.CodeModele,
                                Detail.LigneCdeClient.Produit.LibelleInternet,
                                Detail.Taille.Libelle,
                                DetailC==null?0:DetailC.QteLiv,
                                Detail.Qte_restante,
                                Detail.Pvuttc,
                                DetailC == null ? 0 : DetailC.QteLiv*Detail.Pvuttc

                            );
                        }
                    }
                }
            }
            // Switches to the formatting step only after every row has been added.
            BuildTraitment.Stats.ChangeToStep(1, 3);
            BuildTraitment.Stats.CurrentNbMade += 1;
            return ReportDataSet;
        }

        #endregion

        /// <summary>
        /// Order of levels and columns set by Cpt must match the value order passed to AddData.
        /// </summary>
        protected virtual void ConstructReportSchema(ProgressTraitment LoadTraitment, CultureInfo Culture)
        {
            // Clearing first keeps repeated builds from appending a second copy of the levels and
            // columns.
            this.ColumnsDesc.Clear();
            this.LevelsDesc.Clear();
            this.DetailsDesc.Clear();

            // Only the render culture's entry is set, both for the description and for the
            // reference title.
            this.Description[Culture] = LoadPack.Translate(Culture, "Bons de livraison");
            this.RefTitle[Culture] = LoadPack.Translate(Culture, "No Bon.");

            //Pour l'ordre des éléments
            int Cpt = 0;
            //Variable temporaire
            LevelParameter LevelTmp = null;
            ColumnParameter ColumnTmp = null;

            //Chaque champs à afficher
            LevelTmp = new LevelParameter();
            LevelTmp.UID = "{NO_BON}";
            // Cpt is shared by levels and columns: the three levels get orders 0 to 2 and the
            // seven columns get orders 3 to 9, matching the AddData value order.
            LevelTmp.Order = Cpt++;
            LevelTmp.Type = VReport.Constantes.ElementFieldType.Texte;
            LevelTmp.Title[Culture] = LoadPack.Translate(Culture, "Bon");
            LevelTmp.ProvideTotal = true;
            this.LevelsDesc.Add(LevelTmp);

            LevelTmp = new LevelParameter();
            // Grouping by product comes between parcel and detail number, and this level has no
            // total, unlike the other two.
            LevelTmp.UID = "{NOCRITMOD}";
            LevelTmp.Order = Cpt++;
            LevelTmp.Type = VReport.Constantes.ElementFieldType.Texte;
            LevelTmp.Title[Culture] = LoadPack.Translate(Culture, "Produit");
            LevelTmp.ProvideTotal = false;
            this.LevelsDesc.Add(LevelTmp);

            LevelTmp = new LevelParameter();
            LevelTmp.UID = "{NOLIGNE}";
            LevelTmp.Order = Cpt++;
            LevelTmp.Type = VReport.Constantes.ElementFieldType.Texte;
            LevelTmp.Title[Culture] = LoadPack.Translate(Culture, "Article");
            LevelTmp.ProvideTotal = true;
            this.LevelsDesc.Add(LevelTmp);

            ColumnTmp = new ColumnParameter();
            ColumnTmp.UID = "{CODE_MODELE}";
            // Text columns use invariant aggregation, so their values are not summed into totals.
            ColumnTmp.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
            ColumnTmp.Order = Cpt++;
            ColumnTmp.ClearZeros = true;
            ColumnTmp.Title[Culture] = LoadPack.Translate(Culture, "Référence");
            ColumnTmp.TextTransformation = TextTransformations.Upper;
            ColumnTmp.NormalStyle.TextStyle = FontStyle.Bold;
            ColumnTmp.ProvideTotal = true;
            this.ColumnsDesc.Add(ColumnTmp);

            ColumnTmp = new ColumnParameter();
            ColumnTmp.UID = "{DESC_MODELE}";
            ColumnTmp.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
            ColumnTmp.Order = Cpt++;
            ColumnTmp.ClearZeros = true;
            ColumnTmp.Title[Culture] = LoadPack.Translate(Culture, "Description");
            // Unlike the code and size columns, the description is capitalized rather than
            // upper-cased and is not bold.
            ColumnTmp.TextTransformation = TextTransformations.Capitalize;
            ColumnTmp.ProvideTotal = true;
            // The description column is the one that stretches, so its index is taken just before
            // it is added.
            AutoSizeableColumn = this.ColumnsDesc.Count;
            this.ColumnsDesc.Add(ColumnTmp);

            ColumnTmp = new ColumnParameter();
            ColumnTmp.UID = "{TAILLE}";
            ColumnTmp.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
            ColumnTmp.Order = Cpt++;
            ColumnTmp.ClearZeros = true;
            ColumnTmp.Title[Culture] = LoadPack.Translate(Culture, "Taille");
            ColumnTmp.TextTransformation = TextTransformations.Upper;
            ColumnTmp.NormalStyle.TextStyle = FontStyle.Bold;
            ColumnTmp.ProvideTotal = true;
            this.ColumnsDesc.Add(ColumnTmp);

            ColumnTmp = new ColumnParameter();
            // Delivered quantities are summed. Details that this parcel does not hold add 0, so a
            // parcel holding 2 and 1 of three open details totals 3.
            ColumnTmp.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Sum);
            ColumnTmp.Order = Cpt++;
            ColumnTmp.ClearZeros = true;
            ColumnTmp.Title[Culture] = LoadPack.Translate(Culture, "Qté Livrée.");
            // Here the UID is set after the title. The order of these property assignments has no
            // effect; only Order and the Add sequence must match AddData.
            ColumnTmp.UID = "{QTY}";
            ColumnTmp.ProvideTotal = true;
            this.ColumnsDesc.Add(ColumnTmp);

            ColumnTmp = new ColumnParameter();
            // Remaining quantity is also summed, and it comes from the order detail rather than
            // the parcel, so every parcel of the same order repeats the same figures.
            ColumnTmp.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Sum);
            ColumnTmp.Order = Cpt++;
            ColumnTmp.ClearZeros = true;
            ColumnTmp.Title[Culture] = LoadPack.Translate(Culture, "Reste à Livrer");
            ColumnTmp.UID = "{QTYRAL}";
            ColumnTmp.ProvideTotal = true;
            this.ColumnsDesc.Add(ColumnTmp);

            ColumnTmp = new ColumnParameter();
            // Unit price is not summed in totals, unlike quantities and the delivered amount.
            ColumnTmp.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Invariant);
            ColumnTmp.Order = Cpt++;
            ColumnTmp.ClearZeros = true;
            ColumnTmp.Title[Culture] = LoadPack.Translate(Culture, "P.V.U. TTC");
            ColumnTmp.UID = "{PVUTTC}";
            ColumnTmp.ProvideTotal = true;
            this.ColumnsDesc.Add(ColumnTmp);

            ColumnTmp = new ColumnParameter();
            // The delivered amount is computed in OnBuild as QteLiv times Pvuttc and summed here,
            // so rows of 31.00 and 12.00 give a parcel total of 43.00.
            ColumnTmp.CreateNoFormulaColumns(ElementFieldType.Money, VReportAgregatMode.Sum);
            ColumnTmp.Order = Cpt++;
            ColumnTmp.ClearZeros = true;
            ColumnTmp.Title[Culture] = LoadPack.Translate(Culture, "Montant livré");
            ColumnTmp.UID = "{PVTOTAL}";
            ColumnTmp.ProvideTotal = true;
            this.ColumnsDesc.Add(ColumnTmp);
        }
    }
}
