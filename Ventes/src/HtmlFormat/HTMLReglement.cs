/*
 * Renders a sale's settlement entries as HTML tables, one table per kind of entry: credits,
 * avoirs, arrhes, acompte and deferred cheques. AddCSS supplies the width and alignment rules for
 * the class names that Generation puts on each cell, so the two must be kept in step when a column
 * is added or renamed. Generation walks the same OComptes collection once per table and picks rows
 * by testing bits of each entry's ComportementReglement. It closes each table with a total read
 * from the collection. Amounts use the currency symbol from InfoVente and the decimal count from
 * the current user's settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using LoadResources;
using TemplateObjet;

namespace Ventes.HtmlFormat
{
    /// <summary>
    /// Holds no state, and each Generation call builds its own writer, so one instance can serve
    /// repeated calls.
    /// </summary>
    class HTMLReglement
    {

        #region Types de commandes

        /// <summary>
        /// Each member names a column. ToString gives the CSS class suffix, and the Description
        /// gives the header text, which is used as written, without LoadPack.Translate, unlike the
        /// table titles. Titre has no Description because only its name is used, as the class of
        /// each title cell.
        /// </summary>
        private enum eReglement
        {
            Titre,
            [Description("Date")]
            Date,
            [Description("Type")]
            Type,
            [Description("Montant")]
            Montant,
            [Description("Date de remise")]
            Date_Dif,
            [Description("Total")]
            Total
        }

        #endregion

        /// <summary>
        /// Appends rule strings to the caller's list without clearing it, so calling it twice on
        /// one list duplicates them. The widths add up to 100% for each layout: 40+10+50 for the
        /// three-column tables (tr_ headers, plain cells), 40+10+25+25 for the deferred-cheque
        /// table (trd_ headers, d_ cells), and 40+60 for the total row.
        /// </summary>
        public void AddCSS(List<string> CSS)
        {
            CSS.Add(".titre {text-align: center;}");
            CSS.Add(".tr_date {width: 40%;}");
            CSS.Add(".tr_type {width: 10%;}");
            CSS.Add(".tr_montant {width: 50%;}");
            CSS.Add(".date {width: 40%;}");
            CSS.Add(".type {width: 10%;}");
            CSS.Add(".montant {width: 50%;text-align: right;}");
            CSS.Add(".trd_date {width: 40%;}");
            CSS.Add(".trd_type {width: 10%;}");
            CSS.Add(".trd_montant {width: 25%;}");
            CSS.Add(".trd_date_dif {width: 25%;}");
            CSS.Add(".d_date {width: 40%;}");
            CSS.Add(".d_type {width: 10%;}");
            CSS.Add(".d_montant {width: 25%;text-align: right;}");
            CSS.Add(".d_date_dif {width: 25%;}");
            CSS.Add(".tr_total {width: 40%;}");
            CSS.Add(".total {width: 60%;text-align: right;}");
        }

        /// <summary>
        /// Writes up to five tables into one writer, in the fixed order credits, avoirs, arrhes,
        /// acompte, deferred cheques, and returns its body lines. A table is written only when its
        /// NB counter is above zero. Rows are chosen separately, by the flag tests, so a positive
        /// counter with no matching entry gives a table with headers and a total but no rows.
        /// </summary>
        public List<String> Generation(OComptes OComptes, InfoVente InfoVente)
        {
            MiniHtmlWriter html = new MiniHtmlWriter();
            // The culture's NumberFormatInfo is cloned before its currency fields are set. This
            // leaves the shared culture object unchanged and avoids an exception when that
            // instance is read-only.
            System.Globalization.NumberFormatInfo format = (NumberFormatInfo)(LoadPack.CurrentCulture.NumberFormat.Clone());
            format.CurrencySymbol = InfoVente.SymboleMonetaire;
            // With TailleDecimal 2 and the symbol "€", an Rg of 12.5 is written with two decimals,
            // for example "12,50 €" under a French culture.
            format.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

            if(OComptes.NBCredit > 0)
            {
                html.Table();
                html.Tr();
                html.ThClass(eReglement.Titre.ToString(), "idcredit", 3);
                html.AddBody(LoadPack.Translate("Crédits"));
                html.ThFin();
                html.TrFin();
                html.Tr();
                html.ThClass("tr_" + eReglement.Date.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Date));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Type.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Type));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Montant.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Montant));
                html.ThFin();
                html.TrFin();
                // Each table enumerates the whole collection again, and entries that fail the
                // table's test are skipped.
                foreach (OCompte comptes in OComptes)
                {
                    // The mask keeps one multi-bit field of ComportementReglement, and the
                    // equality requires one exact value in that field, so bits outside the mask do
                    // not matter. The four tables compare against four different values (0x400000,
                    // 0x380000, 0x500000 and 0x480000), so an entry lands in at most one of them.
                    if (((int)comptes.ComportementReglement & 0x7F80000) == 0x400000)
                    {
                        html.Tr();
                        html.TdClass(eReglement.Date.ToString());
                        // No format provider is passed, so the short date pattern comes from the
                        // thread's current culture, while amounts use the cloned LoadPack culture.
                        html.AddBody(string.Format("{0:d}", comptes.Date_Vte));
                        html.TdFin();
                        html.TdClass(eReglement.Type.ToString());
                        // ToUpper uses the current culture, and it throws a NullReferenceException
                        // if Type_Reg is null.
                        html.AddBody(comptes.Type_Reg.ToUpper());
                        html.TdFin();
                        html.TdClass(eReglement.Montant.ToString());
                        html.AddBody(string.Format(format, "{0:c}", comptes.Rg));
                        html.TdFin();
                        html.TrFin();
                    }
                }
                // The total row has one label header cell and one value cell. The 2 passed with
                // TdClass plus the label cell matches the table's three columns.
                html.Tr();
                html.ThClass("tr_" + eReglement.Total.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Total));
                html.ThFin();
                html.TdClass(eReglement.Total.ToString(), 2);
                // TotalCredit is read from the collection, not summed from the Rg values written
                // above, so it appears even when no row matched.
                html.AddBody(string.Format(format, "{0:c}", OComptes.TotalCredit));
                html.TdFin();
                html.TrFin();
                html.TableFin();
            }
            // Same layout as the credit table. Only the title id, translated title, flag value and
            // total property differ.
            if (OComptes.NBAvoir > 0)
            {
                html.Table();
                html.Tr();
                html.ThClass(eReglement.Titre.ToString(), "idavoir", 3);
                html.AddBody(LoadPack.Translate("Avoirs"));
                html.ThFin();
                html.TrFin();
                html.Tr();
                html.ThClass("tr_" + eReglement.Date.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Date));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Type.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Type));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Montant.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Montant));
                html.ThFin();
                html.TrFin();
                foreach (OCompte comptes in OComptes)
                {
                    if (((int)comptes.ComportementReglement & 0x7F80000) == 0x380000)
                    {
                        html.Tr();
                        html.TdClass(eReglement.Date.ToString());
                        html.AddBody(string.Format("{0:d}", comptes.Date_Vte));
                        html.TdFin();
                        html.TdClass(eReglement.Type.ToString());
                        html.AddBody(comptes.Type_Reg.ToUpper());
                        html.TdFin();
                        html.TdClass(eReglement.Montant.ToString());
                        html.AddBody(string.Format(format, "{0:c}", comptes.Rg));
                        html.TdFin();
                        html.TrFin();
                    }
                }
                html.Tr();
                html.ThClass("tr_" + eReglement.Total.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Total));
                html.ThFin();
                html.TdClass(eReglement.Total.ToString(), 2);
                html.AddBody(string.Format(format, "{0:c}", OComptes.TotalAvoir));
                html.TdFin();
                html.TrFin();
                html.TableFin();
            }
            // Same layout again, for entries whose masked field equals 0x500000, totalled by
            // TotalArrhes.
            if (OComptes.NBArrhes > 0)
            {
                html.Table();
                html.Tr();
                html.ThClass(eReglement.Titre.ToString(), "idarrhes", 3);
                html.AddBody(LoadPack.Translate("Arrhes"));
                html.ThFin();
                html.TrFin();
                html.Tr();
                html.ThClass("tr_" + eReglement.Date.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Date));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Type.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Type));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Montant.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Montant));
                html.ThFin();
                html.TrFin();
                foreach (OCompte comptes in OComptes)
                {
                    if (((int)comptes.ComportementReglement & 0x7F80000) == 0x500000)
                    {
                        html.Tr();
                        html.TdClass(eReglement.Date.ToString());
                        html.AddBody(string.Format("{0:d}", comptes.Date_Vte));
                        html.TdFin();
                        html.TdClass(eReglement.Type.ToString());
                        html.AddBody(comptes.Type_Reg.ToUpper());
                        html.TdFin();
                        html.TdClass(eReglement.Montant.ToString());
                        html.AddBody(string.Format(format, "{0:c}", comptes.Rg));
                        html.TdFin();
                        html.TrFin();
                    }
                }
                html.Tr();
                html.ThClass("tr_" + eReglement.Total.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Total));
                html.ThFin();
                html.TdClass(eReglement.Total.ToString(), 2);
                html.AddBody(string.Format(format, "{0:c}", OComptes.TotalArrhes));
                html.TdFin();
                html.TrFin();
                html.TableFin();
            }
            // Same layout again, for entries whose masked field equals 0x480000, totalled by
            // TotalAcompte.
            if (OComptes.NBAcompte > 0)
            {
                html.Table();
                html.Tr();
                html.ThClass(eReglement.Titre.ToString(), "idacompte", 3);
                html.AddBody(LoadPack.Translate("Acompte"));
                html.ThFin();
                html.TrFin();
                html.Tr();
                html.ThClass("tr_" + eReglement.Date.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Date));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Type.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Type));
                html.ThFin();
                html.ThClass("tr_" + eReglement.Montant.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Montant));
                html.ThFin();
                html.TrFin();
                foreach (OCompte comptes in OComptes)
                {
                    if (((int)comptes.ComportementReglement & 0x7F80000) == 0x480000)
                    {
                        html.Tr();
                        html.TdClass(eReglement.Date.ToString());
                        html.AddBody(string.Format("{0:d}", comptes.Date_Vte));
                        html.TdFin();
                        html.TdClass(eReglement.Type.ToString());
                        html.AddBody(comptes.Type_Reg.ToUpper());
                        html.TdFin();
                        html.TdClass(eReglement.Montant.ToString());
                        html.AddBody(string.Format(format, "{0:c}", comptes.Rg));
                        html.TdFin();
                        html.TrFin();
                    }
                }
                html.Tr();
                html.ThClass("tr_" + eReglement.Total.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Total));
                html.ThFin();
                html.TdClass(eReglement.Total.ToString(), 2);
                html.AddBody(string.Format(format, "{0:c}", OComptes.TotalAcompte));
                html.TdFin();
                html.TrFin();
                html.TableFin();
            }
            // This table has four columns, so the title gets 4 instead of 3. Headers use the trd_
            // prefix, cells use the d_ prefix, and Date_Dif sits between Type and Montant.
            if (OComptes.NBChequeDif > 0)
            {
                html.Table();
                html.Tr();
                html.ThClass(eReglement.Titre.ToString(), "idchdif", 4);
                html.AddBody(LoadPack.Translate("Chèques différés"));
                html.ThFin();
                html.TrFin();
                html.Tr();
                html.ThClass("trd_" + eReglement.Date.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Date));
                html.ThFin();
                html.ThClass("trd_" + eReglement.Type.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Type));
                html.ThFin();
                html.ThClass("trd_" + eReglement.Date_Dif.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Date_Dif));
                html.ThFin();
                html.ThClass("trd_" + eReglement.Montant.ToString());
                html.AddBody(EnumDescription.ReturnDescription(eReglement.Montant));
                html.ThFin();
                html.TrFin();
                foreach (OCompte comptes in OComptes)
                {
                    // This test reads a single bit outside the 0x7F80000 mask. An entry can
                    // therefore also appear in one of the four earlier tables.
                    if (((int)comptes.ComportementReglement & 0x40) != 0)
                    {
                        html.Tr();
                        html.TdClass("d_" + eReglement.Date.ToString());
                        html.AddBody(string.Format("{0:d}", comptes.Date_Vte));
                        html.TdFin();
                        html.TdClass("d_" + eReglement.Type.ToString());
                        html.AddBody(comptes.Type_Reg.ToUpper());
                        html.TdFin();
                        html.TdClass("d_" + eReglement.Date_Dif.ToString());
                        // Date_dif fills the "Date de remise" column. Like Date_Vte, it is
                        // formatted with the thread's current culture.
                        html.AddBody(string.Format("{0:d}", comptes.Date_dif));
                        html.TdFin();
                        html.TdClass("d_" + eReglement.Montant.ToString());
                        html.AddBody(string.Format(format, "{0:c}", comptes.Rg));
                        html.TdFin();
                        html.TrFin();
                    }
                }
                html.Tr();
                html.ThClass("tr_" + eReglement.Total.ToString());
                // The label is translated text rather than the Total description. The value
                // TotalCheDifRestant is read from the collection, not summed from the listed Rg
                // amounts.
                html.AddBody(LoadPack.Translate("Total à remettre"));
                html.ThFin();
                // The label cell plus a value cell given 3 matches the four columns. The header
                // keeps the tr_ total class, so the 40% width from AddCSS applies.
                html.TdClass(eReglement.Total.ToString(), 3);
                html.AddBody(string.Format(format, "{0:c}", OComptes.TotalCheDifRestant));
                html.TdFin();
                html.TrFin();
                html.TableFin();
            }
           
            // Every table was appended to the same writer, so the returned lines hold the tables
            // in the order they were written. The rules from AddCSS are not included here.
            return html.GenerationBody();
        }
    }
}
