/*
 * Renders the bons held in an OBons collection as an HTML table fragment for the sale screen.
 * AddCSS appends the style rules that size the four columns at 35, 40, 15 and 10 percent.
 * Generation writes one header row and one row per bon through a MiniHtmlWriter and returns the
 * writer's body lines. Cell class names are built from eBon member names, with a tr_ prefix for
 * header cells, so renaming a member changes the class the CSS rules must match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using LoadResources;
using Parametre;
using TemplateObjet;
using TemplateObjet.API;

namespace Ventes.HtmlFormat
{
    internal class HTMLBons
    {
        /// <summary>
        /// Member names become CSS class names in Generation, and Description texts become the
        /// column headings.
        /// </summary>
        private enum eBon
        {
            bTitre,
            [Description("Date de validité")]
            bDateValide,
            [Description("Type")]
            bType,
            [Description("Montant")]
            bMontant,
            [Description("Date de création")]
            bDateEmis,
            [Description("Codes Barres")]
            bCode
        }

        public HTMLBons()
        {
        }

        /// <summary>
        /// Header cells get the tr_ classes and data cells the plain ones; both sets give the same
        /// widths.
        /// </summary>
        public void AddCSS(List<String> CSS)
        {
            CSS.Add(".btitre {text-align: center;}");
            CSS.Add(".tr_btype {width: 35%;}");
            CSS.Add(".tr_bcode {width: 40%;}");
            CSS.Add(".tr_bmontant {width: 15%;}");
            CSS.Add(".tr_bdatevalide {width: 10%;}");
            CSS.Add(".btype {width: 35%;}");
            CSS.Add(".bcode {width: 40%;}");
            CSS.Add(".bmontant {width: 15%;text-align: right;}");
            CSS.Add(".bdatevalide {width: 10%;}");
        }

        public List<String> Generation(OBons OBons, InfoVente InfoVente)
        {
            MiniHtmlWriter Writer = new MiniHtmlWriter();
            // The culture's NumberFormat is cloned so that a writable copy can take the sale's
            // currency symbol and decimal count without changing the shared culture.
            NumberFormatInfo Format = (NumberFormatInfo)LoadPack.CurrentCulture.NumberFormat.Clone();
            Format.CurrencySymbol = InfoVente.SymboleMonetaire;
            Format.CurrencyDecimalDigits = CurrentUser.Params.Comportement.TailleDecimal;

            // With no bons nothing is written to the writer, so no empty table is emitted.
            if (OBons.Count > 0)
            {
                Writer.Table();
                Writer.Tr();
                Writer.ThClass("tr_" + eBon.bType.ToString());
                Writer.AddBody(LoadPack.Translate("Bons en cours"));
                Writer.ThFin();
                Writer.ThClass("tr_" + eBon.bCode.ToString());
                Writer.AddBody(EnumDescription.ReturnDescription(eBon.bCode));
                Writer.ThFin();
                Writer.ThClass("tr_" + eBon.bMontant.ToString());
                Writer.AddBody(EnumDescription.ReturnDescription(eBon.bMontant));
                Writer.ThFin();
                Writer.ThClass("tr_" + eBon.bDateValide.ToString());
                Writer.AddBody(EnumDescription.ReturnDescription(eBon.bDateValide));
                Writer.TrFin();

                foreach (OBon Bon in OBons)
                {
                    Writer.Tr();
                    Writer.TdClass(eBon.bType.ToString());
                    Writer.AddBody(EnumDescription.ReturnDescription(Bon.TypeBon));
                    Writer.TdFin();

                    Writer.TdClass(eBon.bCode.ToString());
                    // The raw code goes into a code: link, while the visible text is the formatted
                    // barcode.
                    Writer.AddBody(String.Format("<a href=\"code:{0}\" id=\"codebarre\">", Bon.Code));
                    Writer.AddBody(FormatString.FormatageCodeBarre(Bon.Code));
                    Writer.AddBody("</a>");
                    Writer.TdFin();

                    Writer.TdClass(eBon.bMontant.ToString());
                    // With TailleDecimal at 2, an amount of 12.5 shows as 12.50 with InfoVente's
                    // symbol and the culture's separators.
                    Writer.AddBody(String.Format(Format, "{0:c}", Bon.Montant));
                    Writer.TdFin();

                    Writer.TdClass(eBon.bDateValide.ToString());
                    // DateTime.MaxValue marks a bon with no expiry, which leaves an empty cell;
                    // other dates use the short date pattern of the thread culture, not Format.
                    if (Bon.Date_Validite != DateTime.MaxValue)
                        Writer.AddBody(String.Format("{0:d}", Bon.Date_Validite));
                    else
                        Writer.AddBody("");
                    Writer.TdFin();
                    Writer.TrFin();
                }
                Writer.TableFin();
            }
            return Writer.GenerationBody();
        }
    }
}
