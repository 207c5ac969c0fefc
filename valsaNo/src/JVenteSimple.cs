/*
 * Builds the sales journal export. SQLLecture produces one query that returns three kinds of rows
 * for closed, non-quarantined sales of the selected shops: product amounts (type '1'), tax amounts
 * (type '2') and payments (type '3'). SQLWriteNormal or SQLWriteEBP then turns each row read from
 * that query into one output line. The same _Data.CronArgsCompta flags, mainly EntVte and
 * RemiseReg, shape both the query columns and the writers, so the two sides must be changed
 * together. Both writers record each sale number in _Data.DicEnt. SQLWriteEBP also keeps
 * base.MaxType from one row to the next, so it depends on the query's row order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using LoadResources;
using TemplateObjet;
using TemplateObjet.API;

namespace valsaNo
{
    #region Class : JVenteSimple

    /// <summary>
    /// Sales variant of ExportJournal. It supplies the journal kind, the read query and both line
    /// writers, and keeps no state of its own.
    /// </summary>
    internal class JVenteSimple : ExportJournal
    {
        #region Fonctions protected

        #region Override : JournauxCompta

        /// <summary>
        /// Tells the base export which journal these rows belong to, here the sales journal.
        /// </summary>
        protected override JournauxCompta JournauxCompta
        {
            get { return JournauxCompta.Vente; }
        }

        #endregion

        #region Override : SQLLecture

        /// <summary>
        /// Returns the full query text. Every branch must yield the same 11 columns in the same
        /// order, because the writers read them by index 0 to 10. The '(' opened here is closed
        /// only just before the final ORDER BY, so the whole UNION ALL is sorted as one set.
        /// </summary>
        protected override string SQLLecture()
        {
            StringBuilder SB = new StringBuilder();
            SB.Append("(");

            // Lignes des articles d'une vente dont le compte d'article est paramétré au niveau de la société
            SB.Append("SELECT ");
            // The type is a text literal, so the writers compare it as a string and the ORDER BY
            // sorts '1' before '2' before '3' within one date, shop and till.
            SB.Append("'1' As type, "); // 0 : Type de ligne de ventes
            SB.Append("e.date_vte, "); // 1 : Date de la vte
            SB.Append("m.code_magasin, "); // 2 : Code du magasin
            SB.Append("e.caisse, "); // 3 : Caisse

            // 4 : Numéro de débit
            if (!_Data.CronArgsCompta.EntVte)
                SB.Append("l.n_debit, ");
            else
                SB.Append("0, ");

            // 5 : Compte : compte article
            SB.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_liencomptarfs AS lc ");
            // The account comes from a chain of fallbacks. It first looks for a shop-level sales
            // account linked to the line's sub-family, then a company-level one, then Marchandises
            // accounts whose link rows have no sub-family (shop level first, then company level).
            // If none is found the value is '', which the writers reject with an error. Each found
            // account is the account number and label joined by addstr with '|'.
            SB.AppendFormat("LEFT JOIN cpt_compte AS cc1 ON(lc.no_cpt_compte = cc1.no_cpt_compte AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0) ", (int)SensCompta.Vente);
            SB.AppendFormat("WHERE addstr(cc1.compte, '|', cc1.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ");
            SB.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_liencomptarfs AS lc ");
            SB.AppendFormat("LEFT JOIN cpt_compte AS cc2 ON(lc.no_cpt_compte = cc2.no_cpt_compte AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0) ", (int)SensCompta.Vente);
            SB.AppendFormat("WHERE addstr(cc2.compte, '|', cc2.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ");
            SB.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 ");
            SB.AppendFormat("WHERE cc3.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.Marchandises, (int)SensCompta.Vente);
            SB.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 ");
            SB.AppendFormat("WHERE cc4.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), '')))), ", (int)LienCompta.Marchandises, (int)SensCompta.Vente);

            // 6 : Montant
            if (!_Data.CronArgsCompta.RemiseReg)
                SB.Append("SUM(ROUND(SDIV(ROUND(d.pvt - d.remise, 2), d.taxe1) :: numeric, 2)), ");
            else
                SB.Append("SUM(ROUND(SDIV(ROUND(d.pvt, 2), d.taxe1) :: numeric, 2)), ");

            // Columns 8 and 9 are empty strings here and only carry payment data in the type '3'
            // branch. They are still needed so the union lines up and so the writers can call
            // GetString on them.
            SB.Append("e.no_entvte, '', '', "); // 7, 8, 9

            // 10 : Compte : compte de vente
            SB.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");

            // The query starts from the detail rows and reaches the sale header and the shop
            // through ligvte. The WHERE conditions on e then filter out detail rows that have no
            // matching closed sale.
            SB.Append("FROM detvte AS d ");
            SB.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
            SB.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            SB.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            // e.cloture is used as a boolean, so only closed sales are exported. Quarantined
            // details and headers are skipped.
            SB.Append("WHERE d.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            // The shop filter is built from ListeMagasin by StringSQL.GenerationIN. The same
            // filter is repeated in every branch.
            SB.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));

            // ForceExport re-exports every sale dated between DateDeb and DateFin, both ends
            // included, whatever its export state. Without it, only sales with compta = false are
            // taken.
            if (_Data.CronArgsCompta.ForceExport)
                SB.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                SB.Append("AND e.compta = false ");

            // With EntVte, n_debit is left out of the grouping, so all debit lines of one sale
            // merge into one row and column 4 is the constant 0. Grouping on d.taxe1 gives each
            // tax rate of a sale its own amount row.
            if (!_Data.CronArgsCompta.EntVte)
                SB.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, d.taxe1, ");
            else
                SB.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, d.taxe1, ");

            // The column 5 account expression is repeated here word for word. It depends on
            // d.no_sous_famille, which is not aggregated, so the grouping must include it. This
            // also splits one sale into one row per resolved account. Any change to column 5 must
            // be copied here.
            SB.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_liencomptarfs AS lc ");
            SB.AppendFormat("LEFT JOIN cpt_compte AS cc1 ON(lc.no_cpt_compte = cc1.no_cpt_compte AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0) ", (int)SensCompta.Vente);
            SB.AppendFormat("WHERE addstr(cc1.compte, '|', cc1.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ");
            SB.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_liencomptarfs AS lc ");
            SB.AppendFormat("LEFT JOIN cpt_compte AS cc2 ON(lc.no_cpt_compte = cc2.no_cpt_compte AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0) ", (int)SensCompta.Vente);
            SB.AppendFormat("WHERE addstr(cc2.compte, '|', cc2.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ");
            SB.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 ");
            SB.AppendFormat("WHERE cc3.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.Marchandises, (int)SensCompta.Vente);
            SB.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 ");
            SB.AppendFormat("WHERE cc4.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), ''))))", (int)LienCompta.Marchandises, (int)SensCompta.Vente);


            // UNION ALL keeps identical rows across and within branches.
            SB.Append(" UNION ALL ");

            // Lignes des articles d'une vente dont le compte d'article n'est pas paramétré au niveau de la société mais au niveau tarif
            SB.Append("SELECT ");
            // This branch runs over the same detail rows and the same grouping as type '1', but
            // its amount is the line price minus the rounded SDIV value. The two types therefore
            // add up to the rounded price. For example, a price of 12.00 whose SDIV value rounds
            // to 10.00 gives 10.00 on the product row and 2.00 on the tax row.
            SB.Append("'2' As type, "); // 0 : Type de ligne de ventes
            SB.Append("e.date_vte, "); // 1 : Date de la vte
            SB.Append("m.code_magasin, "); // 2 : Code du magasin
            SB.Append("e.caisse, "); // 3 : Caisse

            // 4 : Numéro de débit
            if (!_Data.CronArgsCompta.EntVte)
                SB.Append("l.n_debit, ");
            else
                SB.Append("0, ");

            // 5 : Compte : compte article
            SB.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc1.no_groupe_taxe AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0), ", (int)SensCompta.Vente);
            // The account is looked up by tax group, taken from the model if it has one and
            // otherwise from the sub-family. The shop level is tried first, then the company
            // level, then TVA-linked accounts with no tax group (shop level, then company level).
            // If nothing matches the value is ''.
            SB.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc2.no_groupe_taxe AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0), ", (int)SensCompta.Vente);
            SB.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_groupe_taxe IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.TVA, (int)SensCompta.Vente);
            SB.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_groupe_taxe IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), '')))), ", (int)LienCompta.TVA, (int)SensCompta.Vente);

            // 6 : Montant
            if (!_Data.CronArgsCompta.RemiseReg)
                SB.Append("SUM(ROUND(d.pvt - d.remise, 2) - ROUND(SDIV(ROUND(d.pvt - d.remise, 2), d.taxe1) :: numeric, 2)), ");
            else
                SB.Append("SUM(ROUND(d.pvt, 2) - ROUND(SDIV(ROUND(d.pvt, 2), d.taxe1) :: numeric, 2)), ");

            SB.Append("e.no_entvte, '', '', "); // 7, 8, 9

            // 10 : Compte : compte de vente
            SB.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");

            SB.Append("FROM detvte AS d ");
            SB.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
            SB.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            SB.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            // These joins exist only to reach mo.no_groupe_taxe and sf.no_groupe_taxe for the
            // tax-account lookup above.
            SB.Append("LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) ");
            SB.Append("LEFT JOIN modele AS mo ON(c.no_modele = mo.no_modele) ");
            SB.Append("LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = d.no_sous_famille) ");
            SB.Append("WHERE d.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            SB.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));

            if (_Data.CronArgsCompta.ForceExport)
                SB.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                SB.Append("AND e.compta = false ");

            if (!_Data.CronArgsCompta.EntVte)
                SB.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, d.taxe1, ");
            else
                SB.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, d.taxe1, ");

            // Same reason as in the first branch: the account expression depends on ungrouped
            // columns, so it is repeated in the GROUP BY and must stay identical to column 5.
            SB.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc1.no_groupe_taxe AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0), ", (int)SensCompta.Vente);
            SB.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc2.no_groupe_taxe AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0), ", (int)SensCompta.Vente);
            SB.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_groupe_taxe IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.TVA, (int)SensCompta.Vente);
            SB.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_groupe_taxe IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), ''))))", (int)LienCompta.TVA, (int)SensCompta.Vente);


            SB.Append(" UNION ALL ");

            // Règlements d'une vente
            SB.Append("SELECT ");
            // Payment rows come from modreg instead of detvte, so their amount is the plain sum of
            // mr.rg with no SDIV or discount handling.
            SB.Append("'3' As type, "); // 0 : Type de ligne de ventes
            SB.Append("e.date_vte, "); // 1 : Date de la vte
            SB.Append("m.code_magasin, "); // 2 : Code du magasin
            SB.Append("e.caisse, "); // 3 : Caisse

            // 4 : Numéro de débit
            if (!_Data.CronArgsCompta.EntVte)
                SB.Append("l.n_debit, ");
            else
                SB.Append("0, ");

            // 5 : Compte : compte du reglement
            SB.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            // The payment account falls back in this order: an account tied to this payment method
            // at shop level, then at company level, then Reglement-linked accounts with no payment
            // method (shop level, then company level), then ''. Unlike the sales branches, there
            // is no sens filter here.
            SB.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            SB.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (int)LienCompta.Reglement);
            SB.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')))), ", (int)LienCompta.Reglement);

            // 6 : Montant
            SB.Append("SUM(mr.rg), ");

            // Only this branch fills columns 8 and 9 with the payment type and label. The writers
            // pass them to the libelle builders and copy them into the output line.
            SB.Append("e.no_entvte, "); // 7 : Numéro de la vente
            SB.Append("r.type_reg, "); // 8 : Type de règlement
            SB.Append("r.libelle, "); // 9 : Libelle du règlement

            // 10 : Compte : compte collectif
            SB.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");

            // The shop, closure, quarantine and date or export-state conditions match the sales
            // branches, so payments are taken for the same set of sales.
            SB.Append("FROM modreg AS mr ");
            SB.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            SB.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            SB.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            SB.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            SB.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            SB.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));

            if (_Data.CronArgsCompta.ForceExport)
                SB.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                SB.Append("AND e.compta = false ");

            // Unless IncludeFCJRegl is set, only payments on lines with typevente = 0 are kept.
            if (!_Data.CronArgsCompta.IncludeFCJRegl)
                SB.Append("AND l.typevente = 0 ");

            // Exclusion des règlements du genre (acompte, à compte, remise, echéancier)
            if (!_Data.CronArgsCompta.RemiseReg)
            {
                // Each condition masks r.flag and excludes payments whose masked value equals one
                // of the listed combinations. This only applies when RemiseReg is off, which is
                // the same setting under which the sales branches subtract d.remise.
                SB.AppendFormat("AND r.flag & {0} != {1} AND r.flag & {0} != {2} AND r.flag & {0} != {3}", (int)ComportementReglement.Type_Reglement | (int)ComportementReglement.Type_Reglement, (int)ComportementReglement.Acompte, (int)ComportementReglement.Credit | (int)ComportementReglement.Credit, (int)ComportementReglement.Arrhes | (int)ComportementReglement.Credit);

                // When RbRemise is enabled, payments whose masked flag equals the
                // Arrhes|Credit|Acompte combination are also dropped for sales dated on or after
                // DateDActivation. Earlier sales keep them.
                if (_Data.UserParam.Comportement.RbRemise == true)
                    SB.AppendFormat(" AND (e.date_vte < '{0}' OR r.flag & {1} != {2})", StringSQL.FormatSQLDate(_Data.UserParam.Comportement.DateDActivation.Date), (int)ComportementReglement.Type_Reglement | (int)ComportementReglement.Type_Reglement, (int)ComportementReglement.Arrhes | (int)ComportementReglement.Credit | (int)ComportementReglement.Acompte);

                SB.Append(" ");
            }

            // Payments are grouped per sale, payment type and label. When EntVte is off, a CASE
            // key is added: payments whose masked flag equals Cheque share the key 0 and merge,
            // while every other payment keeps its own no_modreg and stays on a separate row.
            if (!_Data.CronArgsCompta.EntVte)
                SB.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, r.type_reg, r.libelle, ");
            else
                SB.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, r.type_reg, r.libelle, ");

            // Ne pas grouper les règlements avec des numéro de digits en s'ils sont de type banque
            if (!_Data.CronArgsCompta.EntVte)
                SB.AppendFormat("CASE WHEN r.flag & {0} != {1} THEN mr.no_modreg ELSE 0 END, ", (int)ComportementReglement.Type_Reglement | (int)ComportementReglement.Cheque | (int)ComportementReglement.CarteCredit, (int)ComportementReglement.Cheque);

            SB.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            SB.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            SB.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (int)LienCompta.Reglement);
            SB.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))))", (int)LienCompta.Reglement);

            // type is the last sort key, so within one date, shop, till and (without EntVte) debit
            // number, product rows come first, then tax rows, then payments. SQLWriteEBP relies on
            // this order to restart its line counter.
            if (!_Data.CronArgsCompta.EntVte)
                SB.Append(") ORDER BY date_vte, code_magasin, caisse, n_debit, type");
            else
                SB.Append(") ORDER BY date_vte, code_magasin, caisse, type");

            // The values are put into the SQL text directly. Nothing is passed as a parameter.
            return (SB.ToString());
        }

        #endregion

        #region Override : SQLWriteNormal

        /// <summary>
        /// Writes one semicolon-separated line per row. The fields are: uppercase journal,
        /// formatted date, day of the month, an empty field, the label with the account name, the
        /// account number, two amount columns, shop, till, debit number, and columns 8 to 10. It
        /// returns a one-element list.
        /// </summary>
        protected override List<string> SQLWriteNormal(System.Data.IDataReader Reader, string Journal)
        {
            List<string> Table = new List<string>();
            StringBuilder SB = new StringBuilder();

            string TypeLigne = Reader.GetString(0);

            // The journal code is uppercased once here and written as the first field.
            SB.Append(Journal.ToUpper());
            SB.Append(";");
            SB.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            // The day of the month is written as its own field after the formatted date. The field
            // after it is left empty.
            SB.Append(";"); SB.Append(Reader.GetDateTime(1).Day);
            SB.Append(";");
            SB.Append(";");

            // The long label includes the debit number and is used when EntVte is off. The short
            // label leaves it out, matching the query, which then returns 0 in column 4.
            string Libelle = "";

            if (!_Data.CronArgsCompta.EntVte)
                Libelle = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), Reader.GetString(8), Reader.GetString(9));
            else
                Libelle = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetString(8), Reader.GetString(9));

            // Lance une erreur si aucun compte n'est trouvé
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                // An empty or NULL account stops the whole export with a message that depends on
                // the row type (product, tax or payment).
                switch (TypeLigne)
                {
                    case "1":
                        throw new logger.UEG_Exception(150995031, new object[] { LoadPack.StringFormat("Erreur sur le compte produit du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)) });

                    case "2":
                        throw new logger.UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte TVA du ") + Libelle });

                    case "3":
                        throw new logger.UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte règlement du ") + Libelle });
                }
            }

            // Column 5 holds the account number and the label separated by '|'. With no separator,
            // the name stays empty and only the number is written.
            string[] ListeCompte = Reader.GetString(5).Split('|');
            string NumCompte = ListeCompte[0].Trim().ToUpper();
            string NomCompte = "";

            // A longer result, for example from a '|' inside the label, keeps only the part before
            // the next '|'.
            if (ListeCompte.Length > 1)
                NomCompte = ListeCompte[1].Trim();

            SB.Append(Libelle);
            SB.Append(", ");

            // The account name is only appended when the label is not empty. The ", " separator
            // before it is written in both cases.
            if (Libelle != "")
                SB.Append(FormatString.Style(NomCompte));

            SB.Append(";");
            SB.Append(NumCompte);
            SB.Append(";");

            // Amounts are written without a sign. The sign only decides which of the two amount
            // columns gets the value, and the other column gets 0.
            decimal Montant = Reader.GetDecimal(6);

            // Encaissement positif et écriture au débit
            // les services positifs écriture au débit
            switch (TypeLigne)
            {
                // Product and tax rows go to the second column when positive and to the first when
                // negative. For example, 41.67 gives "0;41.67" and -5.00 gives "5.00;0".
                case "1":
                case "2":
                    if (Montant >= 0)
                        SB.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", Montant);
                    else
                        SB.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", -Montant);

                    break;

                // Les règlements supérieur à 0, écriture au crédit
                case "3":
                    // Payments take the opposite side: 50.00 gives "50.00;0" and -50.00 gives
                    // "0;50.00". A sale and its payment therefore land in opposite columns.
                    if (Montant < 0)
                        SB.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", -Montant);
                    else
                        SB.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", Montant);

                    break;
            }

            SB.Append(";");
            SB.Append(Reader.GetInt32(2)); // Code magasin
            SB.Append(";");
            SB.Append(Reader.GetInt16(3)); // Caisse
            SB.Append(";");
            // The debit number is formatted by ProcedureFormatage.PCode. With EntVte it receives
            // the constant 0 from the query.
            SB.Append(ProcedureFormatage.PCode(null, Reader.GetInt64(4))); // No débit
            SB.Append(";");
            SB.Append(Reader.GetString(8)); // Column 8 - Hors EBP
            SB.Append(";");
            SB.Append(Reader.GetString(9)); // Column 9 - Hors EBP
            SB.Append(";");
            SB.Append(Reader.GetString(10)); // Column 10

            // The line is complete before the sale is recorded, so an account error thrown above
            // leaves DicEnt unchanged for this row.
            Table.Add(SB.ToString());

            // Indique qu'il y a des entrées
            if (_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)) == false)
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);

            // DicEnt now holds a "v-" key for this sale. The ContainsKey check keeps each sale
            // number from being added more than once.
            return (Table);
        }

        #endregion

        #region Override : SQLWriteEBP

        /// <summary>
        /// Writes one comma-separated line per row. The fields are: line counter, date, journal,
        /// account number, an empty field, the quoted label and account name, an empty quoted
        /// field, the amount with a D or C flag, two empty fields, the currency, and columns 8 to
        /// 10, followed by a trailing comma.
        /// </summary>
        protected override List<string> SQLWriteEBP(System.Data.IDataReader Reader, string Journal, ref int CptLine)
        {
            List<string> Table = new List<string>();
            StringBuilder SB = new StringBuilder();

            string TypeLigne = Reader.GetString(0);

            // CptLine restarts at 1 when the row type sorts below the previous one. Given the
            // query order, this happens when a new date, shop or till group begins after a tax or
            // payment row, for example '3' followed by '1'. A new group that starts with the same
            // type as the previous row does not restart it.
            if (TypeLigne.CompareTo(base.MaxType) < 0)
                CptLine = 1;

            // MaxType keeps the last type seen and is read again on the next call, so rows must
            // reach this method in query order.
            base.MaxType = TypeLigne;

            string Libelle = "";

            if (!_Data.CronArgsCompta.EntVte)
                Libelle = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), Reader.GetString(8), Reader.GetString(9));
            else
                Libelle = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetString(8), Reader.GetString(9));

            // The counter is read as it was passed in. This method only resets it and never
            // increments it.
            SB.Append(CptLine.ToString());
            SB.Append(",");
            SB.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            SB.Append(",");
            SB.Append(Journal.ToUpper());
            SB.Append(",");

            // Lance une erreur si aucun compte n'est trouvé
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                switch (TypeLigne)
                {
                    case "1":
                        throw new logger.UEG_Exception(150995031, new object[] { LoadPack.StringFormat("Erreur sur le compte produit du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)) });

                    case "2":
                        throw new logger.UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte TVA du ") + Libelle });

                    case "3":
                        throw new logger.UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte règlement du ") + Libelle });
                }
            }

            // The account is split the same way as in SQLWriteNormal: the number before '|',
            // uppercased, and the name after it.
            string[] ListeCompte = Reader.GetString(5).Split('|');
            string NumCompte = ListeCompte[0].Trim().ToUpper();
            string NomCompte = "";

            if (ListeCompte.Length > 1)
                NomCompte = ListeCompte[1].Trim();

            SB.Append(NumCompte);
            SB.Append(",");
            SB.Append(",");
            // The label and account name are wrapped in double quotes. Unlike SQLWriteNormal, the
            // name is always appended, and ", " is only added when the label is not empty.
            SB.Append("\"");
            SB.Append(Libelle);

            if (Libelle != "")
                SB.Append(", ");

            SB.Append(FormatString.Style(NomCompte));
            SB.Append("\"");
            SB.Append(",");
            // An empty quoted field follows the label.
            SB.Append("\"\"");
            SB.Append(",");

            // As in SQLWriteNormal, the value is written without a sign and the sign picks D or C.
            decimal Montant = Reader.GetDecimal(6);

            // Encaissement positif et écriture au débit
            // les services positifs écriture au débit
            switch (TypeLigne)
            {
                case "1":
                case "2":
                    // Product and tax rows use C when positive or zero and D when negative. For
                    // example, 41.67 gives "41.67,C" and -5.00 gives "5.00,D".
                    if (Montant < 0)
                        SB.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},D", -Montant);
                    else
                        SB.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},C", Montant);

                    break;

                // Les règlements supérieur à 0, écriture au crédit
                case "3":
                    // Payments use D when positive or zero and C when negative, the reverse of the
                    // sales rows, so 50.00 gives "50.00,D".
                    if (Montant >= 0)
                        SB.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},D", Montant);
                    else
                        SB.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},C", -Montant);

                    break;
            }

            SB.Append(",");
            SB.Append(",");
            // The currency comes from the export settings, after two empty fields.
            SB.Append(_Data.CronArgsCompta.Monnaies);
            SB.Append(",");
            SB.Append(Reader.GetString(8)); // Column 8
            SB.Append(",");
            SB.Append(Reader.GetString(9)); // Column 9
            SB.Append(",");
            SB.Append(Reader.GetString(10)); // Column 10
            SB.Append(",");

            // Each line ends with a comma after column 10.
            Table.Add(SB.ToString());

            // Indique qu'il y a des entrées
            if (_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)) == false)
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);

            return (Table);
        }

        #endregion

        #endregion

        #region Fonctions public

        #region Constructeur

        /// <summary>
        /// Hands Data to ExportJournal. The methods above read everything they need through _Data.
        /// </summary>
        public JVenteSimple(Data Data)
            : base(Data)
        {
        }

        #endregion

        #endregion
    }

    #endregion
}
