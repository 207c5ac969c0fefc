/*
 * Transfer slip edition, built on the Bons base class. Each override returns an SQL fragment over
 * the enttra, ligtra and dettra tables, and the base class assembles these fragments into the
 * report query. The three user settings read in the constructors drive most of the overrides.
 * PrixReception switches every price, cost, tax and currency expression from the line's "d"
 * columns and store to its "c" ones. PrixHT divides sale prices by the tax column and retitles the
 * price columns. The edition type (_TypeBon) picks the quantity expression and the report title.
 */
using TemplateObjet.ParamsControl;
using Filters;
using RepGestionBase.Utilitaire.TacheCron;
using static RepGestionBase.Utilitaire.TacheCron.CronArgsBon;
using RepGestionSQL;
using LoadResources;
using System.Globalization;
using VReport;
using VReport.Formaters;
using TemplateObjet;
using VReport.Configuration;
using VReport.Constantes;
using RepCommon;
using EditionsSpec.Common;

namespace EditionsSpec.Bons
{
    public class BonsTransfert : Bons
    {
        public BonsTransfert(ParamsValues UserParam, FilterComponent Filter, string no_collection, params CronArgsBon.PlageBon[] CodeBons) :
            base(UserParam, Filter, no_collection, CodeBons)
        {
            // Both constructors read the same three keys, so the two creation paths give the same
            // settings.
            PrixReception = UserParam.GetBool("BTI_PrixRec");
            PrixHT = UserParam.GetBool("BTI_MPPV");
            PrixAchatsSurPreuveTransfert = UserParam.GetBool("BTI_PAsurPreuve");
        }
        public BonsTransfert(ParamsValues UserParam, FilterComponent Filter, params string[] NoBons) :
            base(UserParam, Filter, NoBons)
        {
            PrixReception = UserParam.GetBool("BTI_PrixRec");
            PrixHT = UserParam.GetBool("BTI_MPPV");
            PrixAchatsSurPreuveTransfert = UserParam.GetBool("BTI_PAsurPreuve");
        }

        public bool PrixReception;
        public bool PrixHT;
        /// <summary>
        /// The true initializer has no lasting effect, because both constructors overwrite it with
        /// the user setting.
        /// </summary>
        public bool PrixAchatsSurPreuveTransfert = true;

        /// <summary>
        /// Header data joins each line's two stores, no_magasind and no_magasinc, with their
        /// company and country. The magasin, societe and pays joins use separate aliases, so both
        /// stores can be described in the same row.
        /// </summary>
        protected override string GetEntInfos()
        {
            return @"e.code_ent AS code, e.libelle AS lib, coll.libelle AS collection, date_ent AS datetra, UPPER(e.lastmodif) AS lastmodif, e.maj AS maj, " +
                GenerateSQLForMag("magd", "socd", "paysd") + @", " + GenerateSQLForSoc("socd", "payssd") + @", " +
                GenerateSQLForMag("magc", "socc", "paysc") + @", " + GenerateSQLForSoc("socc", "payssc") +
                " FROM ligtra AS l " +
                "LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra) " +
                // Magasin Destinataire
                "LEFT JOIN magasin AS magd ON (magd.no_magasin = l.no_magasind) " +
                "LEFT JOIN societe AS socd ON (socd.no_societe = magd.no_societe) " +
                "LEFT JOIN pays AS paysd ON (paysd.no_pays = magd.no_pays)" +
                "LEFT JOIN pays AS payssd ON (payssd.no_pays = socd.no_pays)" +
                // Magasin Expediteur
                "LEFT JOIN magasin AS magc ON (magc.no_magasin = l.no_magasinc) " +
                "LEFT JOIN societe AS socc ON (socc.no_societe = magc.no_societe) " +
                "LEFT JOIN pays AS paysc ON (paysc.no_pays = magc.no_pays)" +
                "LEFT JOIN pays AS payssc ON (payssc.no_pays = socc.no_pays)" +
                // Collection
                "LEFT JOIN collection AS coll ON (coll.no_collection = e.no_collection)";
        }
        /// <summary>
        /// The single "mag" alias joins the store chosen by PrixReception, and GetNoMonnaie reads
        /// that store's currency. Prices and currency therefore always come from the same side.
        /// </summary>
        protected override string GetFromClause()
        {
            string magasin;
            if (PrixReception)
                magasin = "l.no_magasinc";
            else
                magasin = "l.no_magasind";
            return "enttra AS e " +
                "LEFT JOIN ligtra AS l ON (e.no_enttra = l.no_enttra) " +
                "LEFT JOIN magasin AS mag ON (mag.no_magasin = " + magasin + ") " +
                "LEFT JOIN dettra AS d ON (l.no_ligtra = d.no_ligtra) " +
                "LEFT JOIN article AS art ON (art.no_article = d.no_articled) " +
                "LEFT JOIN article AS artc ON (artc.no_article = d.no_articlec) " +
                "LEFT JOIN libtaille AS taille ON (taille.no_libtaille = art.no_libtaille) " +
                "LEFT JOIN critmod AS crit ON (crit.no_critmod = art.no_critmod) " +
                "LEFT JOIN modele AS mod ON (mod.no_modele = crit.no_modele)";
        }
        protected override string GetNoEnt()
        {
            return "e.no_enttra";
        }
        protected override string GetNoLigne()
        {
            return "l.no_ligtra";
        }
        /// <summary>
        /// The HT variants divide by the line's tax column on the same side. For example, with
        /// d.PVC = 120 and d.taxec1 = 1.2 the expression gives 100.
        /// </summary>
        protected override string GetPV()
        {
            if (PrixReception)
            {
                if (this.PrixHT)
                    return "(d.PVC / d.taxec1)";
                return "d.PVC";
            }
            else 
            {
                if (this.PrixHT)
                    return "(d.PVD / d.taxed1)";
                return "d.PVD";
            }
        }
        /// <summary>
        /// Bit 16 of Params replaces the line's own purchase price with the article's pamp column.
        /// The article is artc for the "c" side and art for the "d" side, matching the no_articlec
        /// and no_articled joins.
        /// </summary>
        protected override string GetPA()
        {
            if (PrixReception)
            {
                if (((int)this.Params & 16) == 16)
                    return "artc.pamp";
                else
                    return "d.PAC";
            }
            else
            {
                if (((int)this.Params & 16) == 16)
                    return "art.pamp";
                else
                    return "d.PAD";
            }
        }

        /// <summary>
        /// Worked example with qt_d = 10, qt_t = 6 and qt_a = 1. Annulation gives 1, Reception
        /// gives 6 and Reliquats gives 10 - 6 - 1 = 3. Any other type, including Bon, gives 10 - 1
        /// = 9.
        /// </summary>
        protected override string GetQte()
        {
            switch (_TypeBon)
            {
                case CronArgsBon.TypeEditionBon.Annulation:
                    return "d.qt_a";
                case CronArgsBon.TypeEditionBon.Reception:
                    return "d.qt_t";
                case CronArgsBon.TypeEditionBon.Reliquats:
                    return "(d.qt_d - d.qt_t - d.qt_a)";
            }
            return "(d.qt_d - d.qt_a)";
        }

        protected override string GetTaille()
        {
            return "taille.ordre";
        }

        protected override string GetProduit()
        {
            return "art.no_critmod";
        }

        /// <summary>
        /// Adds both store numbers of the line to the entry number, so lines of one entry with a
        /// different store pair fall into separate groups.
        /// </summary>
        protected override string SpecialRegroupEnt()
        {
            return "ADDSTR(" + GetNoEnt() + ", '-', ADDSTR(l.no_magasinc, '-', l.no_magasind))";
        }

        /// <summary>
        /// The retitling runs after the base call has built the query. Only columns with UID {PVU}
        /// or {PVTU} are touched, and their titles then match the HT expression returned by GetPV.
        /// </summary>
        protected override string ConstructSqlQuery(ProgressTraitment LoadTraitment, CultureInfo Culture)
        {
            string Result = base.ConstructSqlQuery(LoadTraitment, Culture);
            if (this.PrixHT)
                foreach (ColumnParameter column in ColumnsDesc)
                {
                    if (column.UID == "{PVU}")
                        column.Title[LoadPack.CurrentCulture] = LoadPack.Translate(Culture, "PVHT\nUnitaire");
                    else if (column.UID == "{PVTU}")
                        column.Title[LoadPack.CurrentCulture] = LoadPack.Translate(Culture, "PVHT\nTotal");
                }

            return Result;
        }

        /// <summary>
        /// On a proof of transfer (Reception), purchase prices stay hidden unless BTI_PAsurPreuve
        /// is set. In every other case the base rule decides.
        /// </summary>
        protected override bool CanShowPA()
        {
            if (_TypeBon == CronArgsBon.TypeEditionBon.Reception && !PrixAchatsSurPreuveTransfert)
                return false;
            return base.CanShowPA();
        }

        /// <summary>
        /// Each hidden column added to Edition.ColumnsDesc is paired with a select expression
        /// appended to Result, in the same order. Keep the two lists aligned when adding columns.
        /// The total always uses d.PAC or d.PAD times GetQte, even when bit 16 makes GetPA use
        /// pamp. For example, with PAD = 5 and a quantity of 9 the total is 45.
        /// </summary>
        protected override string AddSomeColumns(ref int Order, CultureInfo Culture, VReport.VReport Edition)
        {
            string Result = "";
            if (CanShowPA())
            {
                ColumnParameter SumPAHT = NewColumn(
                        Culture, ref Order,
                        LoadPack.Translate(Culture, "PAHT Total"),
                        ElementFieldType.Money,
                        VReport.Constantes.VReportAgregatMode.Sum);
                SumPAHT.UID = "{PAHT_PR_TAXE}";
                SumPAHT.Visible = false;
                Edition.ColumnsDesc.Add(SumPAHT);

                if (PrixReception)
                    Result += ", d.PAC * " + GetQte();
                else
                    Result += ", d.PAD * " + GetQte();

                ColumnParameter pTaux = NewColumn(Culture, ref Order,
                         LoadPack.Translate(Culture, "Taxe"),
                         ElementFieldType.Percentage,
                         VReport.Constantes.VReportAgregatMode.Invariant);
                pTaux.UID = "{TAUX_TAXE}";
                pTaux.Visible = false;
                Edition.ColumnsDesc.Add(pTaux);

                if (PrixReception)
                    Result += ", d.taxec1 ";
                else
                    Result += ", d.taxed1 ";
            }
            return Result;
        }

        protected override string GetNoMonnaie()
        {
            return "mag.no_monnaies";
        }

        /// <summary>
        /// Any type other than the three listed falls into the default case and gets the "Bon de
        /// transfert" title.
        /// </summary>
        public override string ToString()
        {
            string Result;
            switch (this.TypeBon)
            {
                case CronArgsBon.TypeEditionBon.Annulation:
                    Result = LoadPack.Translate("Qtés. Annulées du transfert");
                    break;
                case CronArgsBon.TypeEditionBon.Reception:
                    Result = LoadPack.Translate("Preuve de transfert");
                    break;
                case CronArgsBon.TypeEditionBon.Reliquats:
                    Result = LoadPack.Translate("Reliquats de transfert");
                    break;
                case CronArgsBon.TypeEditionBon.Bon:
                default:
                    Result = LoadPack.Translate("Bon de transfert");
                    break;
            }
            return Result;
        }

        public override VReportFormater CreateDefaultFormater()
        {
            return new PFormatBonTransfert(this);
        }
    }
}
