/*
 * Produces the cash journal of the accounting export: one SQL query reads closed, non-quarantined
 * tickets of the selected stores and returns five kinds of rows, and one of two writers turns each
 * row into an output line, either semicolon-separated (SQLWriteNormal) or comma-separated with a
 * running counter (SQLWriteEBP). Both writers read the query's columns by position: 0 type code, 1
 * sale date, 2 store code, 3 caisse, 4 debit number, 5 'account|label', 6 amount, 7 ticket number,
 * 8 line label, 9 payment code and 10 payment label. A column added or moved in any UNION branch
 * must therefore be matched in every branch and in both writers. Rows arrive ordered by date,
 * store, caisse and type, and SQLWriteEBP depends on that order to restart its counter. Both
 * writers throw when a row has no account, and both record each exported ticket in _Data.DicEnt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RepCommon;
using TemplateObjet;
using LoadResources;
using logger;

namespace valsaNo
{
    /// <summary>
    /// Supplies the Espece journal's query and its two row writers as overrides of ExportJournal.
    /// </summary>
    class JEspece : ExportJournal
    {
        protected override JournauxCompta JournauxCompta { get { return JournauxCompta.Espece; } }

        public JEspece(Data Data): base(Data) {}

        /// <summary>
        /// Builds the whole query as one string of five SELECTs joined by UNION. Every branch
        /// applies the same store list and the same period rule: with ForceExport, dates from
        /// DateDeb to DateFin inclusive; otherwise only tickets still marked compta = false,
        /// whatever their date. The store list and the dates are written directly into the SQL text
        /// by StringSQL helpers, so no parameters are bound.
        /// </summary>
        protected override string SQLLecture()
        {
            StringBuilder Sqlbuilder = new StringBuilder();

            //Les ventes
            Sqlbuilder.Append("(");
            // Branch '1' holds cash payments of sales lines, summed per ticket and payment method
            // and, when EntVte is off, also per line debit number.
            Sqlbuilder.Append("SELECT ");
            Sqlbuilder.Append("'1' As type, ");
            Sqlbuilder.Append("e.date_vte, ");
            Sqlbuilder.Append("m.code_magasin, ");
            Sqlbuilder.Append("e.caisse, ");
            // With EntVte, the line number is replaced by a constant 0 and left out of GROUP BY,
            // so all lines of one ticket paid by the same method fold into one row. Without
            // EntVte, each n_debit gets its own row.
            if (!_Data.CronArgsCompta.EntVte)
            {
                Sqlbuilder.Append("l.n_debit, ");
            }
            else
            {
                Sqlbuilder.Append("0, ");
            }
            // The account lookup falls back in four steps and skips quarantined accounts. It tries
            // the store's account for this payment method, then the company's account for it, then
            // the store's generic LienCompta.Reglement account with no payment method, then the
            // company's generic one, and finally ''. Each scalar subquery must match at most one
            // row or the query fails. The writers split the result on '|' into account and label.
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')))), ",
                (Int32)LienCompta.Reglement);
            // Column 6 sums the payment amounts of the group, and the writers read it with
            // GetDecimal.
            Sqlbuilder.Append("SUM(mr.rg), ");
            // Column 8 stays empty for sales. Only branch '3' puts the line label there.
            Sqlbuilder.Append("e.no_entvte,'', ");
            Sqlbuilder.Append("r.type_reg, ");
            Sqlbuilder.Append("r.libelle, ");
            Sqlbuilder.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            Sqlbuilder.Append("FROM modreg AS mr ");
            // The WHERE conditions on e, l and r reject rows where these LEFT JOINs found nothing,
            // because comparisons with NULL are never true. In effect, only payments with a
            // ticket, a sales line and a payment method remain.
            Sqlbuilder.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            Sqlbuilder.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            Sqlbuilder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            Sqlbuilder.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            // e.cloture must be true, so only closed tickets are read. Quarantined payments and
            // tickets are skipped.
            Sqlbuilder.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            Sqlbuilder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            // ForceExport re-reads a date range even if its tickets were already marked as
            // exported. Otherwise no date limit applies, and the compta flag alone selects the
            // tickets.
            if (_Data.CronArgsCompta.ForceExport)
            {
                Sqlbuilder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                Sqlbuilder.Append("AND e.compta = false ");
            }
            // typevente = 0 restricts branches '1' and '2' to one kind of sales line. Branch '3'
            // has no such filter.
            Sqlbuilder.Append("AND l.typevente = 0 ");
            // Only the bits under Type_Reglement are compared, so a method qualifies when those
            // bits equal exactly Espece, whatever its other flag bits hold.
            Sqlbuilder.AppendFormat("AND r.flag & {0} = {1} ", (Int32)ComportementReglement.Type_Reglement, (Int32)ComportementReglement.Espece);
            // The GROUP BY must list the same plain columns as the SELECT, so n_debit is grouped
            // only when it is selected.
            if (!_Data.CronArgsCompta.EntVte)
            {
                Sqlbuilder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, r.type_reg, r.libelle, ");
            }
            else
            {
                Sqlbuilder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, r.type_reg, r.libelle, ");
            }
            // The account expression is repeated in GROUP BY because it reads mr.no_reglement,
            // which is neither grouped nor aggregated. The text must stay identical to the SELECT
            // expression.
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))))",
                (Int32)LienCompta.Reglement);
            //les divers espèces
            Sqlbuilder.Append(" UNION ");
            // Branch '2' reads the same payments as branch '1' but sums them per ticket and
            // payment method only. It books them on the generic Reglement account (store first,
            // then company), giving the day's cash total.
            Sqlbuilder.Append("SELECT ");
            Sqlbuilder.Append("'2' As type, ");
            Sqlbuilder.Append("e.date_vte, ");
            Sqlbuilder.Append("m.code_magasin, ");
            Sqlbuilder.Append("e.caisse, ");
            // This branch has no line number, so Int64.MaxValue fills column 4. The writers use
            // the short label for type '2' and never read this value.
            Sqlbuilder.AppendFormat("{0}, ", Int64.MaxValue);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.Append("SUM(mr.rg), ");
            Sqlbuilder.Append("e.no_entvte,'', ");
            Sqlbuilder.Append("r.type_reg, ");
            Sqlbuilder.Append("r.libelle, ");
            Sqlbuilder.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            Sqlbuilder.Append("FROM modreg AS mr ");
            Sqlbuilder.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            Sqlbuilder.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            Sqlbuilder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            Sqlbuilder.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            Sqlbuilder.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            Sqlbuilder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                Sqlbuilder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                Sqlbuilder.Append("AND e.compta = false ");
            }
            Sqlbuilder.Append("AND l.typevente = 0 ");
            Sqlbuilder.AppendFormat("AND r.flag & {0} = {1} ", (Int32)ComportementReglement.Type_Reglement, (Int32)ComportementReglement.Espece);
            // The account here uses only the generic two-step lookup, so only that expression is
            // repeated in GROUP BY.
            Sqlbuilder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, r.type_reg, r.libelle, ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))",
                (Int32)LienCompta.Reglement);
            //les dépenses espèces
            Sqlbuilder.Append(" UNION ");
            // Branch '3' holds cash expenses: payments whose method has the FraisCaisse behaviour,
            // summed per ticket, line label and payment method, and also per line when EntVte is
            // off. The line label goes into column 8 so the writers can print it after 'Frais de
            // caisse : '.
            Sqlbuilder.Append("SELECT ");
            Sqlbuilder.Append("'3' As type, ");
            Sqlbuilder.Append("e.date_vte, ");
            Sqlbuilder.Append("m.code_magasin, ");
            Sqlbuilder.Append("e.caisse, ");
            if (!_Data.CronArgsCompta.EntVte)
            {
                Sqlbuilder.Append("l.n_debit, ");
            }
            else
            {
                Sqlbuilder.Append("0, ");
            }
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')))), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.Append("SUM(mr.rg), ");
            Sqlbuilder.Append("e.no_entvte, ");
            Sqlbuilder.Append("l.libelle, ");
            Sqlbuilder.Append("r.type_reg, ");
            Sqlbuilder.Append("r.libelle, ");
            Sqlbuilder.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            Sqlbuilder.Append("FROM modreg AS mr ");
            Sqlbuilder.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            Sqlbuilder.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            Sqlbuilder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            Sqlbuilder.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            Sqlbuilder.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            Sqlbuilder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                Sqlbuilder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                Sqlbuilder.Append("AND e.compta = false ");
            }
            // There is no typevente filter here, so expense payments on any kind of line are
            // included.
            Sqlbuilder.AppendFormat("AND r.flag & {0} = {1} ", (Int32)ComportementReglement.Type_Reglement, (Int32)ComportementReglement.FraisCaisse);
            if (!_Data.CronArgsCompta.EntVte)
            {
                Sqlbuilder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, l.libelle, r.type_reg, r.libelle, ");
            }
            else
            {
                Sqlbuilder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, l.libelle, r.type_reg, r.libelle, ");
            }
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))))",
                (Int32)LienCompta.Reglement);
            //Les remises espèces
            Sqlbuilder.Append(" UNION ");
            // Branch '4' holds bank deposits. It sums gestioncaisse.remiseespece per ticket and
            // books the total on the account of the payment method whose type_reg is 'rbe', in any
            // letter case.
            Sqlbuilder.Append("SELECT ");
            Sqlbuilder.Append("'4' As type, ");
            Sqlbuilder.Append("e.date_vte, ");
            Sqlbuilder.Append("m.code_magasin, ");
            Sqlbuilder.Append("e.caisse, ");
            Sqlbuilder.AppendFormat("{0}, ", Int64.MaxValue);
            // This branch has no modreg row, so the per-method lookup keys on r.no_reglement, the
            // 'rbe' method, instead of mr.no_reglement.
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE r.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE r.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')))), ",
                (Int32)LienCompta.Reglement);
            // The amount comes from the caisse management rows rather than from payments.
            Sqlbuilder.Append("SUM(gc.remiseespece), ");
            Sqlbuilder.Append("e.no_entvte, ");
            Sqlbuilder.Append("'', ");
            Sqlbuilder.Append("r.type_reg, ");
            Sqlbuilder.Append("r.libelle, ");
            Sqlbuilder.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            Sqlbuilder.Append("FROM entvte AS e ");
            Sqlbuilder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            // Matching no_monnaies ties each deposit to the store's currency, so deposit rows in
            // other currencies are not counted.
            Sqlbuilder.Append("LEFT JOIN gestioncaisse AS gc ON(e.no_entvte = gc.no_entvte AND gc.no_monnaies = m.no_monnaies) ");
            // The join condition does not involve the ticket, so each ticket is paired with every
            // payment method whose code lowercases to 'rbe'.
            Sqlbuilder.Append("LEFT JOIN reglement AS r ON(lower(r.type_reg) = 'rbe') ");
            Sqlbuilder.Append("WHERE e.quarantaine = 0 AND e.cloture ");
            Sqlbuilder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                Sqlbuilder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                Sqlbuilder.Append("AND e.compta = false ");
            }
            Sqlbuilder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, r.type_reg, r.libelle, ");
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE r.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            Sqlbuilder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE r.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))))",
                (Int32)LienCompta.Reglement);
            // HAVING drops tickets without a deposit. A zero sum fails <> 0, and so does a NULL
            // sum from a ticket with no matching gestioncaisse row.
            Sqlbuilder.Append(" HAVING SUM(gc.remiseespece) <> 0");
            //des dépenses remise espèce
            Sqlbuilder.Append(" UNION ");
            // Branch '5' sums, per ticket, the ticket's cash expenses together with its deposit
            // rows from the derived table depence. It books the sum on the generic Reglement
            // account.
            Sqlbuilder.Append("SELECT ");
            Sqlbuilder.Append("'5' As type, ");
            Sqlbuilder.Append("e.date_vte, ");
            Sqlbuilder.Append("m.code_magasin, ");
            Sqlbuilder.Append("e.caisse, ");
            // As in branch '2', column 4 is filled with Int64.MaxValue and never read for this
            // type.
            Sqlbuilder.AppendFormat("{0}, ", Int64.MaxValue);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.Append("SUM(depence.rg), ");
            Sqlbuilder.Append("e.no_entvte,'', ");
            // The payment code and label come from depence, so they belong to an expense method or
            // to a cash method rather than to 'rbe'.
            Sqlbuilder.Append("depence.type_reg, ");
            Sqlbuilder.Append("depence.libelle, ");
            Sqlbuilder.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            Sqlbuilder.Append("FROM entvte AS e ");
            Sqlbuilder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            //Modes de règlements
            Sqlbuilder.Append("LEFT JOIN (");
            Sqlbuilder.Append("SELECT mr.rg, e.no_entvte, ");
            Sqlbuilder.Append("r.type_reg, ");
            Sqlbuilder.Append("r.libelle ");
            Sqlbuilder.Append("FROM modreg AS mr ");
            Sqlbuilder.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            Sqlbuilder.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            Sqlbuilder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            Sqlbuilder.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            Sqlbuilder.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            Sqlbuilder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                Sqlbuilder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                Sqlbuilder.Append("AND e.compta = false ");
            }
            // This half takes the same FraisCaisse payments as branch '3', but without summing
            // them.
            Sqlbuilder.AppendFormat("AND r.flag & {0} = {1} ", (Int32)ComportementReglement.Type_Reglement, (Int32)ComportementReglement.FraisCaisse);
            // UNION ALL keeps rows that are identical in rg, no_entvte, type_reg and
            // libelle.
            Sqlbuilder.Append(" UNION ALL ");
            //Reste remise espèce
            Sqlbuilder.Append("SELECT ");
            // Each deposit amount is labelled with every payment method whose flag type is Espece,
            // because the join to reglement below does not depend on the ticket.
            Sqlbuilder.Append("gc.remiseespece AS rg, e.no_entvte, ");
            Sqlbuilder.Append("r.type_reg, ");
            Sqlbuilder.Append("r.libelle ");
            Sqlbuilder.Append("FROM entvte AS e ");
            Sqlbuilder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            // The currency match is the same as in branch '4', so only deposits in the store's
            // currency are counted.
            Sqlbuilder.Append("LEFT JOIN gestioncaisse AS gc ON(e.no_entvte = gc.no_entvte AND gc.no_monnaies = m.no_monnaies) ");
            Sqlbuilder.AppendFormat("LEFT JOIN reglement AS r ON(r.flag & {0} = {1}) ",
                (Int32)ComportementReglement.Type_Reglement, (Int32)ComportementReglement.Espece);
            Sqlbuilder.Append("WHERE e.quarantaine = 0 AND e.cloture ");
            Sqlbuilder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                Sqlbuilder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                Sqlbuilder.Append("AND e.compta = false ");
            }
            // depence is joined back on the ticket number. A ticket with neither expenses nor a
            // deposit gets a NULL amount, and the HAVING below removes it.
            Sqlbuilder.Append(") AS depence ON(depence.no_entvte = e.no_entvte) ");
            // The outer query repeats the store, closing and period filters because this e is a
            // separate entvte alias, unrelated to the aliases inside depence.
            Sqlbuilder.Append("WHERE e.quarantaine = 0 AND e.cloture ");
            Sqlbuilder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                Sqlbuilder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                Sqlbuilder.Append("AND e.compta = false ");
            }
            // Grouping on depence.type_reg and libelle gives separate type '5' rows for amounts
            // attached to different payment methods.
            Sqlbuilder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, depence.type_reg, depence.libelle, ");
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))",
                (Int32)LienCompta.Reglement);
            Sqlbuilder.Append(" HAVING SUM(depence.rg) <> 0");

            // ORDER BY resolves names against the first branch's output columns. With EntVte, that
            // branch's column 4 is the unnamed literal 0, so n_debit cannot be named and the
            // ordering stops at type. The type codes are one-character strings, so '1' to '5' sort
            // as the numbers would.
            if (!_Data.CronArgsCompta.EntVte)
            {
                // The closing parenthesis pairs with the one opened before the first SELECT, so
                // the ordering applies to the union as a whole.
                Sqlbuilder.Append(") ORDER BY date_vte, code_magasin, caisse, type, n_debit");
            }
            else
            {
                Sqlbuilder.Append(") ORDER BY date_vte, code_magasin, caisse, type");
            }

            return Sqlbuilder.ToString();
        }

        /// <summary>
        /// Turns one query row into one semicolon-separated line and returns it as a one-element
        /// list. The fields are: journal, formatted date, day of month, an empty free-date field,
        /// label, account, two amount fields, store, caisse, and columns 8 to 10.
        /// </summary>
        protected override List<String> SQLWriteNormal(System.Data.IDataReader Reader, string Journal)
        {
            List<String> ListeLine = new List<String>();
            StringBuilder StrBuilder = new StringBuilder();

            // Column 0 is the branch code '1' to '5' set in SQLLecture. It selects the label text,
            // the error message and the side the amount is written on.
            String letype = Reader.GetString(0);
            StrBuilder.Append(Journal.ToUpper());
            StrBuilder.Append(";");
            //Day/Mois/Année
            StrBuilder.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            StrBuilder.Append(";");
            // The day of month is appended as a plain integer, e.g. 5 rather than 05.
            StrBuilder.Append(Reader.GetDateTime(1).Day);
            StrBuilder.Append(";");
            //Date libre
            StrBuilder.Append(";");
            //Libellé
            String NoTicket = "";
            // Only types '1' and '3' carry a real n_debit in column 4, so only they get the long
            // label with the line number, and only when EntVte is off. With EntVte, column 4 is 0
            // and every type uses the short label.
            if (!_Data.CronArgsCompta.EntVte)
            {
                if (letype == "1" || letype == "3")
                {
                    //Les ventes et les dépenses
                    NoTicket = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4),
                        Reader.GetString(8), Reader.GetString(9));
                }
                else
                {
                    NoTicket = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3),
                        Reader.GetString(8), Reader.GetString(9));
                }
            }
            else
            {
                NoTicket = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3),
                        Reader.GetString(8), Reader.GetString(9));
            }
            StrBuilder.Append(NoTicket);
            // The separator is added only after a non-empty ticket label, so a line never starts
            // its label with ', '.
            if (NoTicket != "")
            {
                StrBuilder.Append(", ");
            }
            // The text after the ticket label is passed through LoadPack.Translate. For type '3',
            // the expense line's own label is appended to it.
            switch (letype)
            {
                case "1"://Reglement espèce des ventes
                    StrBuilder.Append(LoadPack.Translate("Espèce"));
                    break;
                case "2"://Total espèce du jour
                    StrBuilder.Append(LoadPack.Translate("Total espèce du jour"));
                    break;
                case "5"://Total dépenses du jour
                    StrBuilder.Append(LoadPack.Translate("Total dépenses du jour"));
                    break;
                case "3"://Reglement espèce des dépenses 
                    StrBuilder.Append(LoadPack.Translate("Frais de caisse : "));
                    // For type '3', column 8 holds the expense line label taken from ligvte.
                    StrBuilder.Append(Reader.GetString(8));
                    break;
                case "4"://Remise en banque
                    StrBuilder.Append(LoadPack.Translate("Remise en banque"));
                    break;
            }
            StrBuilder.Append(";");

            // A NULL or blank account in column 5 stops the export with UEG_Exception, and the
            // message is chosen by type. NoTicket is built before this check so the message can
            // name the ticket.
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                switch (letype)
                {
                    case "4"://remise en banque
                    case "1"://espèce des ventes
                        throw new UEG_Exception(150995031, new object[]{LoadPack.Translate("Erreur sur le compte espèce du ") + NoTicket});
                    case "2"://espèces
                    case "5"://dépenses
                        throw new UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte total règlement du ") + NoTicket });
                    case "3":
                        throw new UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte frais de caisse du ") + NoTicket });
                }
            }
            // Only the part before the first '|' is written, trimmed and upper-cased. For example,
            // ' 530000|Caisse' is written as 530000, and a value without '|' is written whole.
            string[] cpt_entvte = Reader.GetString(5).Split('|');
            //Libellé du compte
            String cpt_vente = cpt_entvte[0].Trim().ToUpper();
            String lib_vente = "";
            if (cpt_entvte.Length > 1)
            {
                lib_vente = cpt_entvte[1].Trim();
            }
            StrBuilder.Append(cpt_vente);
            StrBuilder.Append(";");
            //Le montant
            Decimal total = Reader.GetDecimal(6);
            switch (letype)
            {
                case "1"://Reglement espèce des ventes
                case "5"://dépenses
                    if (total < 0)
                    {
                        // _Format is passed as the format provider, so digit and group separators
                        // follow it. The n pattern takes TailleDecimal decimals.
                        StrBuilder.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", -total);
                    }
                    else
                    {
                        StrBuilder.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", total);
                    }
                    break;
                case "2":
                case "3":
                case "4":
                    {
                        // Zero counts as positive here, so a zero total for types '2' to '4' is
                        // written as 0;0.00, while for '1' and '5' it goes to the first field.
                        if (total >= 0)
                        {
                            StrBuilder.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", total);
                        }
                        else
                        {
                            StrBuilder.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", -total);
                        }
                        break;
                    }
            }
            StrBuilder.Append(";");
            //No magasin
            StrBuilder.Append(Reader.GetInt32(2));
            StrBuilder.Append(";");
            //No caisse
            StrBuilder.Append(Reader.GetInt16(3));
            StrBuilder.Append(";");
            // Columns 8, 9 and 10 follow in order: the line label (empty except for type '3'), the
            // payment code and the payment label.
            StrBuilder.Append(Reader.GetString(8));
            StrBuilder.Append(";");
            StrBuilder.Append(Reader.GetString(9));
            StrBuilder.Append(";");
            StrBuilder.Append(Reader.GetString(10));
            ListeLine.Add(StrBuilder.ToString());
            //Est ce que l'entête est déjà en cours d'export
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)))
            {
                // The ticket is marked as being exported under the key 'v-' plus column 7. The
                // ContainsKey test matters because Dictionary.Add throws on a duplicate key, and
                // one ticket can produce several rows.
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);
            }
            return ListeLine;
        }

        /// <summary>
        /// Writes one comma-separated line with these fields: counter, date, journal, account, an
        /// empty field, quoted label, an empty quoted field, amount with a D or C flag, an empty
        /// field, currency, columns 8 to 10, and a trailing comma. CptLine is passed by ref so the
        /// caller sees the reset below.
        /// </summary>
        protected override List<String> SQLWriteEBP(System.Data.IDataReader Reader, String Journal, ref int CptLine)
        {
            List<String> ListeLine = new List<String>();
            StringBuilder StrBuilder = new StringBuilder();

            String letype = Reader.GetString(0);
            // MaxType holds the previous row's type between calls. The counter restarts at 1 when
            // the type code goes down, which under the query's ordering means a new date, store or
            // caisse has begun. It also restarts when going from type '1' or '2' to type '3', '4'
            // or '5'. For example, types 1,1,2,3,4,1 reset at the 3 and at the last 1, while going
            // from 3 to 4 does not reset.
            if (letype.CompareTo(MaxType) < 0 ||
                ((letype == "3" || letype == "4" || letype == "5")
                    && (MaxType == "2" || MaxType == "1")))
            {
                CptLine = 1;
            }
            MaxType = letype;            
            //Libellé
            String NoTicket = "";
            // The label is chosen exactly as in SQLWriteNormal.
            if (!_Data.CronArgsCompta.EntVte)
            {
                if (letype == "1" || letype == "3")
                {
                    //Les ventes et les dépenses
                    NoTicket = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4),
                        Reader.GetString(8), Reader.GetString(9));
                }
                else
                {
                    NoTicket = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3),
                        Reader.GetString(8), Reader.GetString(9));
                }
            }
            else
            {
                NoTicket = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3),
                        Reader.GetString(8), Reader.GetString(9));
            }

            // The counter is written as received, and this method does not increment it.
            StrBuilder.Append(CptLine.ToString());
            StrBuilder.Append(",");
            //Day/Mois/Année
            StrBuilder.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            StrBuilder.Append(",");
            StrBuilder.Append(Journal.ToUpper());
            StrBuilder.Append(",");

            // The missing-account check and its messages match SQLWriteNormal.
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                switch (letype)
                {
                    case "4"://remise en banque
                    case "1"://espèce des ventes
                        throw new UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte espèce du ") + NoTicket });
                    case "2"://espèces
                    case "5"://dépenses
                        throw new UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte total règlement du ") + NoTicket });
                    case "3":
                        throw new UEG_Exception(150995031, new object[] { LoadPack.Translate("Erreur sur le compte frais de caisse du ") + NoTicket });
                }
            }

            // As in SQLWriteNormal, only the trimmed, upper-cased part before the first '|' is
            // written.
            string[] cpt_entvte = Reader.GetString(5).Split('|');
            //Libellé du compte
            String cpt_vente = cpt_entvte[0].Trim().ToUpper();
            String lib_vente = "";
            if (cpt_entvte.Length > 1)
            {
                lib_vente = cpt_entvte[1].Trim();
            }
            //Le compte
            StrBuilder.Append(cpt_vente);
            StrBuilder.Append(",");

            // A second comma leaves an empty field between the account and the label.
            StrBuilder.Append(",");

            // The label is wrapped in double quotes so commas inside it don't split fields. Here
            // the ticket label is followed by '. ' instead of ', '.
            StrBuilder.Append("\"");
            StrBuilder.Append(NoTicket);
            if (NoTicket != "")
            {
                StrBuilder.Append(". ");
            }
            switch (letype)
            {
                case "1"://Reglement espèce des ventes
                    StrBuilder.Append(LoadPack.Translate("Espèce"));
                    break;
                case "2"://Total espèce du jour
                    StrBuilder.Append(LoadPack.Translate("Total espèce du jour"));
                    break;
                case "5"://Total dépenses du jour
                    StrBuilder.Append(LoadPack.Translate("Total dépenses du jour"));
                    break;
                case "3"://Reglement espèce des dépenses 
                    StrBuilder.Append(LoadPack.Translate("Frais de caisse : "));
                    StrBuilder.Append(Reader.GetString(8));
                    break;
                case "4"://Remise en banque
                    StrBuilder.Append(LoadPack.Translate("Remise en banque"));
                    break;
            }
            StrBuilder.Append("\"");
            StrBuilder.Append(",");
            // An empty quoted field comes right after the label.
            StrBuilder.Append("\"\"");
            StrBuilder.Append(",");
            // Unlike SQLWriteNormal, the amount goes in one field followed by a side letter. Types
            // '1' and '5' write a positive total with C and a negative one, negated, with D; types
            // '2', '3' and '4' do the opposite. For example, a total of -4 for type '5' with
            // TailleDecimal 2 gives 4.00,D, and a zero total gets C for '1' and '5' and D for the
            // others.
            Decimal total = Reader.GetDecimal(6);
            switch (letype)
            {
                case "1"://espèce des ventes
                case "5"://dépenses
                    if (total < 0)
                    {
                        StrBuilder.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", -total);
                        StrBuilder.Append(",D");
                    }
                    else
                    {
                        StrBuilder.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", total);
                        StrBuilder.Append(",C");
                    }
                    break;
                case "2":
                case "3":
                case "4":
                    {
                        if (total >= 0)
                        {
                            StrBuilder.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", total);
                            StrBuilder.Append(",D");
                        }
                        else
                        {
                            StrBuilder.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", -total);
                            StrBuilder.Append(",C");
                        }
                        break;
                    }
            }
            StrBuilder.Append(",");
            // Another empty field comes before the currency code, which is taken from the run
            // arguments.
            StrBuilder.Append(",");
            StrBuilder.Append(_Data.CronArgsCompta.Monnaies);
            StrBuilder.Append(",");
            StrBuilder.Append(Reader.GetString(8));
            StrBuilder.Append(",");
            StrBuilder.Append(Reader.GetString(9));
            StrBuilder.Append(",");
            StrBuilder.Append(Reader.GetString(10));
            // The trailing comma ends the line with an empty last field.
            StrBuilder.Append(",");
            ListeLine.Add(StrBuilder.ToString());
            //Est ce que l'entête est déjà en cours d'export
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)))
            {
                // The ticket is recorded in DicEnt the same way as in SQLWriteNormal.
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);
            }
            return ListeLine;
        }
    }
}
