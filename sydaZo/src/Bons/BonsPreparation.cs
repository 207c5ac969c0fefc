/*
 * Builds a preparation-slip report on the VReport base. Every size detail of a customer order that
 * still has a quantity to prepare becomes one row, grouped by slip, product and article. The
 * orders are either passed in directly or loaded from order numbers during OnBuild.
 * OnCreateTraitment declares the two progress steps that OnBuild moves through. OnBuild rebuilds
 * the level and column schema with ConstructReportSchema before it fills the DataSet, so the data
 * values line up with the schema just built.
 */
using System;
using System.Drawing;
using System.Globalization;

using LoadResources;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using RepGestionSQL;
using TemplateObjet.ParamsControl;
using VReport.Configuration;
using VReport.Constantes;
using VReport.ReportDatas;
using VReport.Formaters;
using sydaZo.GestionCdes;

namespace sydaZo.Bons
{
    public class BonsPreparation : VReport.VReport
    {
        /// <summary>
        /// Order numbers kept by the string constructor; OnBuild reads them only when no order
        /// objects were supplied.
        /// </summary>
        string[] _NoCdeClient = new string[0];
        /// <summary>
        /// Orders to print. The string constructor leaves this empty, and OnBuild then replaces it
        /// with the orders loaded from _NoCdeClient, so after a build it holds the printed orders
        /// in both cases.
        /// </summary>
        CommandeClient[] _CdeClient = new CommandeClient[0];

        public BonsPreparation(ParamsValues UserParams, params CommandeClient[] CdeClient)
            :base(UserParams)
        {
            this._CdeClient = CdeClient;
        }

        public BonsPreparation(ParamsValues UserParams, params string[] No_CdeClient)
            :base(UserParams)
        {
            this._NoCdeClient = No_CdeClient;
        }

        public override string ToString()
        {
            return LoadResources.LoadPack.Translate("Bons de préparation");
        }

        public override VReportFormater CreateDefaultFormater()
        {
            return new PFormatBonPrepa(this);
        }


        /// <summary>
        /// Linear search that compares each order's NoCde with the key's string form and returns
        /// the first match, or null. Before OnBuild has loaded orders from numbers, the array is
        /// empty and the result is null. A null Key throws NullReferenceException from ToString.
        /// </summary>
        public CommandeClient FindCde(object Key)
        {
            foreach (CommandeClient cde in this._CdeClient)
            {
                if (cde.NoCde == Key.ToString())
                    return cde;
            }
            return null;
        }

        /// <summary>
        /// Registers the two steps that OnBuild later selects by index with ChangeToStep(0, …) and
        /// ChangeToStep(1, …), so those indices depend on this order.
        /// </summary>
        public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
        {
            TraitmentToUpdate.Title = LoadResources.LoadPack.StringFormat("Edition des {0}", this.ToString());

            TraitmentToUpdate.Stats.AddStep( new ProgressStep(LoadResources.LoadPack.Translate("Chargement des données"), LoadResources.LoadPack.Translate("Téléchargement des informations et construction des bons..."), false));
            TraitmentToUpdate.Stats.AddStep( new ProgressStep(LoadResources.LoadPack.Translate("Mise en forme des données"), LoadResources.LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
        }

        protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            BuildTraitment.Stats.ChangeToStep(0, 3);

            this.SetName(LoadResources.LoadPack.StringFormat("Edition des {0}", this.ToString()));
            // Clears the base options this slip does not use (calculated rows and levels, empty
            // rows, selector restriction and personalisation, pagination column) while keeping
            // every other flag already set. It then forces the logo on for printing.
            this.Options &= ~(ReportOptions.HasCalculatedRow | ReportOptions.HasCalculatedLevel);
            this.Options &= ~ReportOptions.ShowEmptyRowWithoutData;
            this.Options &= ~ReportOptions.UseRestrictionBySelectorSelection;
            this.Options &= ~ReportOptions.ShowPaginationColumn;
            this.Options &= ~ReportOptions.IsPersonnalisableByUserSelector;

            this.Options |= ReportOptions.ShowLogoWhenPrinting;

            // The schema must exist before the DataSet is filled, since each AddData call below
            // gives one value per level and column defined there.
            ConstructReportSchema(BuildTraitment, RenderCulture);

            DataSet Datas = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);

            // Loads from the database only when no order objects were given; with an empty number
            // list the loader is still called, with an empty array.
            if (this._CdeClient.Length == 0)
                this._CdeClient = CommandeClient.CreateFromNoCdesClient(BuildTraitment, SQLLink, UserParams, this._NoCdeClient);

            foreach (CommandeClient cde in this._CdeClient)
            {
                foreach (LigneCommandeClient LcCde in cde)
                {
                    foreach (DetailLigneCommandeClient Det in LcCde)
                    {
                        // Details with a remaining quantity of 0 or less are left off the slip.
                        // The nine values follow the three levels, then the six columns of
                        // ConstructReportSchema, in order. The product key is passed a second time
                        // as Int64 for {DESC_MODELE}, whose lookup query is keyed on no_critmod,
                        // and an empty string goes to {NOTES}.
                        if (Det.Qte_restante > 0)
                            Datas.AddData(cde.NoCde, LcCde.Produit.NoCritmod, Det.NoDetail, LcCde.Produit.NoSequencePhoto, LcCde.Produit.CodeModele, System.Convert.ToInt64(LcCde.Produit.NoCritmod), Det.Taille.Libelle, Det.Qte_restante, "");
                    }
                }
            }

            // Switches to the formatting step declared second in OnCreateTraitment and counts one
            // unit of work as done.
            BuildTraitment.Stats.ChangeToStep(1, 3);
            BuildTraitment.Stats.CurrentNbMade++;

            return Datas;
        }

        /// <summary>
        /// Rebuilds the layout for the given culture. The three Clear calls make a repeated build
        /// replace the previous levels, columns and details instead of adding to them.
        /// </summary>
        protected virtual void ConstructReportSchema(ProgressTraitment LoadTraitment, CultureInfo Culture)
        {
            ColumnsDesc.Clear();
            LevelsDesc.Clear();
            DetailsDesc.Clear();

            Description[Culture] = LoadResources.LoadPack.Translate(Culture, "Bons de préparation");

            RefTitle[Culture] = LoadResources.LoadPack.Translate(Culture, "No Bon.");

            // One counter is shared by levels and columns, so the three levels get Order 0 to 2
            // and the six columns get 3 to 8.
            int Order = 0;

            LevelParameter newLevel = null;
            ColumnParameter newColonne = null;

            #region Niveaux (lignes)
            // Bons (Ligne)
            newLevel = new LevelParameter();
            newLevel.UID = "{NO_BON}";
            newLevel.Order = Order++;
            newLevel.Type = ElementFieldType.Texte;
            newLevel.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Bon");
            // Totals are provided per slip and per article, but not per product.
            newLevel.ProvideTotal = true;
            LevelsDesc.Add(newLevel);

            //Modeles (Ligne)
            newLevel = new LevelParameter();
            newLevel.UID = "{NOCRITMOD}";
            newLevel.Order = Order++;
            newLevel.Type = ElementFieldType.Quantity;
            newLevel.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Produit");
            newLevel.ProvideTotal = false;
            LevelsDesc.Add(newLevel);

            //Articles (Ligne)
            newLevel = new LevelParameter();
            newLevel.UID = "{TAILLE}";
            newLevel.Order = Order++;
            newLevel.Type = ElementFieldType.Quantity;
            newLevel.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Article");
            newLevel.ProvideTotal = true;
            LevelsDesc.Add(newLevel);

            #endregion

            #region Colonnes
            newColonne = new ColumnParameter();
            newColonne.UID = "{PHOTO}";
            newColonne.CreateNoFormulaColumns(ElementFieldType.Image, VReportAgregatMode.Invariant);
            newColonne.Order = Order++;
            newColonne.ClearZeros = true;
            newColonne.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Photo");
            newColonne.ProvideTotal = true;
            ColumnsDesc.Add(newColonne);

            newColonne = new ColumnParameter();
            newColonne.UID = "{CODE_MODELE}";
            newColonne.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Invariant);
            newColonne.Order = Order++;
            newColonne.ClearZeros = true;
            newColonne.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Référence");
            newColonne.TextTransformation = TextTransformations.Upper;
            newColonne.NormalStyle.TextStyle = FontStyle.Bold;
            newColonne.ProvideTotal = true;
            ColumnsDesc.Add(newColonne);

            newColonne = new ColumnParameter();
            newColonne.UID = "{DESC_MODELE}";
            newColonne.CreateNoFormulaColumns(ElementFieldType.Texte, VReportAgregatMode.Invariant);
            newColonne.Order = Order++;
            newColonne.ClearZeros = true;
            newColonne.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Description");
            newColonne.TextTransformation = TextTransformations.Capitalize;
            newColonne.ProvideTotal = true;
            // Builds one text per product: the upper-case model code, a dash, and the four level
            // labels separated by spaces, then the model label and the product label, each on a
            // new line. The '\n' is a real newline character from the C# string, placed inside the
            // SQL literal.
            string Query = "ADDSTR(UPPER(m.code_modele), '-', ADDSTR(n1.libelle,' ', ADDSTR(n2.libelle, ' ', ADDSTR(n3.libelle, ' ', n4.libelle))))";
            Query = "ADDSTR(" + Query + ", '\n', m.libelle)";
            Query = "ADDSTR(" + Query + ", '\n', c.libelle)";
            // The lookup returns the product key, an empty second value and the built text. The
            // LEFT JOINs keep a product row even when its model or a level row has no match.
            newColonne.LibRequest = "SELECT no_critmod, '', " + Query + " FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)"
                + " LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1)"
                + " LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2)"
                + " LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3)"
                + " LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)";


            // Read before Add, so it is the index this column receives: PHOTO is 0, CODE_MODELE is
            // 1, so DESC_MODELE is 2.
            this.AutoSizeableColumn = ColumnsDesc.Count;
            ColumnsDesc.Add(newColonne);

            newColonne = new ColumnParameter();
            newColonne.UID = "{TAILLE}";
            newColonne.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Invariant);
            newColonne.Order = Order++;
            newColonne.ClearZeros = true;
            newColonne.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Taille");
            newColonne.TextTransformation = TextTransformations.Upper;
            newColonne.NormalStyle.TextStyle = FontStyle.Bold;
            newColonne.ProvideTotal = true;
            ColumnsDesc.Add(newColonne);


            newColonne = new ColumnParameter();
            // The only column created with Sum; every other column uses Invariant.
            newColonne.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Sum);
            newColonne.Order = Order++;
            newColonne.ClearZeros = true;
            newColonne.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "Qté. à préparer");
            newColonne.UID = "{QTY}";
            newColonne.ProvideTotal = true;
            ColumnsDesc.Add(newColonne);



            newColonne = new ColumnParameter();
            newColonne.CreateNoFormulaColumns(ElementFieldType.Quantity, VReportAgregatMode.Invariant);
            newColonne.Order = Order++;
            newColonne.ClearZeros = true;
            newColonne.Title[Culture] = LoadResources.LoadPack.Translate(Culture, "-");
            newColonne.UID = "{NOTES}";
            newColonne.ProvideTotal = true;
            ColumnsDesc.Add(newColonne);

            #endregion
        }
    }
}
