/*
 * Builds the sales journal export. One SQL query gathers closed, non-quarantined sale lines for
 * the selected stores and returns three kinds of rows: type '1' for the client account, '2' for
 * tax and '3' for product. Each row carries an account string 'compte|libelle' found through a
 * chain of fallback lookups. Each row then becomes one accounting line, either semicolon-separated
 * (SQLWriteNormal) or comma-separated with line numbers (SQLWriteEBP). Both writers read the
 * query's nine columns by position, so the SELECT order and the reader indexes must change
 * together. Both record each sale header in _Data.DicEnt.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using LoadResources;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using logger;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using API = TemplateObjet.API;

namespace valsaNo
{
    /// <summary>
    /// Sales-journal exporter. It supplies the query and the two line writers, and the
    /// ExportJournal base drives them.
    /// </summary>
    class JVenteClient : ExportJournal
    {
        public JVenteClient(Data Data)
            : base(Data)
        {
        }
        /// <summary>
        /// Tells the base class which journal this exporter fills, here the sales journal.
        /// </summary>
        protected override JournauxCompta JournauxCompta
        {
            get
            {
                return JournauxCompta.Vente;
            }
        }

        /// <summary>
        /// Returns one statement: three SELECT branches joined by UNION ALL and sorted as a whole.
        /// Every branch has the same nine columns: type, date, store code, caisse, n_debit or 0,
        /// account string, amount, sale header number and the store's default account.
        /// </summary>
        protected override string SQLLecture()
        {
            StringBuilder SQLText = new StringBuilder();
            #region Client
            // This parenthesis opens before the first branch and closes just before ORDER BY, so
            // the sort applies to the combined rows of all three branches.
            SQLText.Append("(");
            SQLText.Append("SELECT ");
            SQLText.Append("'1' As type, ");
            SQLText.Append("e.date_vte, ");
            SQLText.Append("m.code_magasin, ");
            SQLText.Append("e.caisse, ");
            // With EntVte set, column 4 is the constant 0 and the sum covers a whole sale header
            // instead of each n_debit. The GROUP BY and ORDER BY below make the same choice.
            if (!_Data.CronArgsCompta.EntVte)
                SQLText.Append("l.n_debit, ");
            else
                SQLText.Append("0, ");
            // Client account fallback, first match wins: member at this store, member at the
            // company, client family at store, family at company, then the generic FClient account
            // at store and company. The chain ends in '' so the column is never null. Each scalar
            // subquery must find at most one row.
            SQLText.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE me.no_membre = cc1.no_membre AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            SQLText.Append("COALESCE((SELECT addstr(cc1_2.compte, '|', cc1_2.libelle) FROM cpt_compte AS cc1_2 WHERE me.no_membre = cc1_2.no_membre AND cc1_2.no_societe = m.no_societe AND cc1_2.quarantaine = 0), ");
            SQLText.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE me.no_familleclient = cc2.no_familleclient AND cc2.no_magasin = m.no_magasin AND cc2.quarantaine = 0), ");
            SQLText.Append("COALESCE((SELECT addstr(cc2_2.compte, '|', cc2_2.libelle) FROM cpt_compte AS cc2_2 WHERE me.no_familleclient = cc2_2.no_familleclient AND cc2_2.no_societe = m.no_societe AND cc2_2.quarantaine = 0), ");
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_familleclient IS null AND cc3.no_membre IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (int)LienCompta.FClient);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3_2.compte, '|', cc3_2.libelle) FROM cpt_compte AS cc3_2 WHERE cc3_2.no_familleclient IS null AND cc3_2.no_membre IS null AND cc3_2.lien = {0} AND cc3_2.no_societe = m.no_societe AND cc3_2.quarantaine = 0), '')))))), ", (int)LienCompta.FClient);
            // Each detail line is rounded to 2 decimals before summing. With RemiseReg set, the
            // discount is left in the amount instead of being subtracted.
            if (!_Data.CronArgsCompta.RemiseReg)
                SQLText.Append("SUM(ROUND(d.pvt - d.remise, 2)), ");
            else
                SQLText.Append("SUM(ROUND(d.pvt , 2)), ");
            SQLText.Append("e.no_entvte, ");
            // Column 8: the store's account with lien = 0, or '' if none. Both writers copy it
            // into the last field of every line.
            SQLText.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            SQLText.Append("FROM detvte AS d ");
            SQLText.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
            SQLText.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            SQLText.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            // The member is reached through the line's card. A line without a card leaves me null,
            // so the member and family lookups match nothing and the generic FClient account is
            // used.
            SQLText.Append("LEFT JOIN carte AS c ON(l.no_carte = c.no_carte) ");
            SQLText.Append("LEFT JOIN membre AS me ON(me.no_membre = c.no_membre) ");
            // Only closed (cloture) headers count, and quarantined details or headers are skipped.
            SQLText.Append("WHERE d.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            SQLText.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            // ForceExport selects by an inclusive date range and ignores the compta flag, so it
            // can pick up sales exported before. Otherwise only headers with compta = false are
            // read.
            if (_Data.CronArgsCompta.ForceExport)
                SQLText.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                SQLText.Append("AND e.compta = false ");
            // The account expression is not aggregated, so GROUP BY must repeat it exactly. Any
            // change to the lookups above must be copied here, as for the other two branches.
            if (!_Data.CronArgsCompta.EntVte)
                SQLText.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, ");
            else
                SQLText.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, ");
            SQLText.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE me.no_membre = cc1.no_membre AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            SQLText.Append("COALESCE((SELECT addstr(cc1_2.compte, '|', cc1_2.libelle) FROM cpt_compte AS cc1_2 WHERE me.no_membre = cc1_2.no_membre AND cc1_2.no_societe = m.no_societe AND cc1_2.quarantaine = 0), ");
            SQLText.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE me.no_familleclient = cc2.no_familleclient AND cc2.no_magasin = m.no_magasin AND cc2.quarantaine = 0), ");
            SQLText.Append("COALESCE((SELECT addstr(cc2_2.compte, '|', cc2_2.libelle) FROM cpt_compte AS cc2_2 WHERE me.no_familleclient = cc2_2.no_familleclient AND cc2_2.no_societe = m.no_societe AND cc2_2.quarantaine = 0), ");
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_familleclient IS null AND cc3.no_membre IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (int)LienCompta.FClient);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3_2.compte, '|', cc3_2.libelle) FROM cpt_compte AS cc3_2 WHERE cc3_2.no_familleclient IS null AND cc3_2.no_membre IS null AND cc3_2.lien = {0} AND cc3_2.no_societe = m.no_societe AND cc3_2.quarantaine = 0), ''))))))", (int)LienCompta.FClient);
            #endregion
            // UNION ALL keeps every row of the branches on both sides, identical ones included.
            SQLText.Append(" UNION ALL ");
            #region TVA
            SQLText.Append("SELECT ");
            // Tax rows. They use the same filters and joins on detvte, so they cover the same
            // detail lines as the client rows.
            SQLText.Append("'2' As type, ");
            SQLText.Append("e.date_vte, ");
            SQLText.Append("m.code_magasin, ");
            SQLText.Append("e.caisse, ");
            if (!_Data.CronArgsCompta.EntVte)
                SQLText.Append("l.n_debit, ");
            else
                SQLText.Append("0, ");
            // The tax group comes from the line's model through critmod, or from its sous_famille
            // when the model has none. It is looked up at store then company level, then the
            // generic TVA account, all for the Vente sense.
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc1.no_groupe_taxe AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0), ", (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc2.no_groupe_taxe AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0), ", (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_groupe_taxe IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.TVA, (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_groupe_taxe IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), '')))), ", (int)LienCompta.TVA, (int)SensCompta.Vente);
            // Per line, the tax amount is the rounded gross minus the rounded SDIV(gross, taxe1).
            // The product branch sums the second term, so for each line type 2 plus type 3 equals
            // type 1. For example, 12.00 gross with an SDIV result of 10.00 gives 2.00 tax and
            // 10.00 product.
            if (!_Data.CronArgsCompta.RemiseReg)
                SQLText.Append("SUM(ROUND(d.pvt - d.remise, 2) - ROUND(SDIV(ROUND(d.pvt - d.remise, 2), d.taxe1) :: numeric, 2)), ");
            else
                SQLText.Append("SUM(ROUND(d.pvt, 2) - ROUND(SDIV(ROUND(d.pvt, 2), d.taxe1) :: numeric, 2)), ");
            SQLText.Append("e.no_entvte, ");
            SQLText.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            SQLText.Append("FROM detvte AS d ");
            SQLText.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
            SQLText.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            SQLText.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            // Joined only to reach the model's tax group. The client branch's alias c means the
            // card there, not critmod.
            SQLText.Append("LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) ");
            SQLText.Append("LEFT JOIN modele AS mo ON(c.no_modele = mo.no_modele) ");
            SQLText.Append("LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = d.no_sous_famille) ");
            SQLText.Append("WHERE d.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            SQLText.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
                SQLText.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                SQLText.Append("AND e.compta = false ");
            // Grouping also by taxe1 gives one tax row per rate within a sale, even when the rates
            // share an account.
            if (!_Data.CronArgsCompta.EntVte)
                SQLText.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, d.taxe1, ");
            else
                SQLText.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, d.taxe1, ");
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc1.no_groupe_taxe AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0), ", (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE COALESCE(mo.no_groupe_taxe, sf.no_groupe_taxe) = cc2.no_groupe_taxe AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0), ", (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_groupe_taxe IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.TVA, (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_groupe_taxe IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), ''))))", (int)LienCompta.TVA, (int)SensCompta.Vente);
            #endregion
            SQLText.Append(" UNION ALL ");
            #region REG
            SQLText.Append("SELECT ");
            // Product rows, read from the same detail lines as the client and tax rows.
            SQLText.Append("'3' As type, ");
            SQLText.Append("e.date_vte, ");
            SQLText.Append("m.code_magasin, ");
            SQLText.Append("e.caisse, ");
            if (!_Data.CronArgsCompta.EntVte)
                SQLText.Append("l.n_debit, ");
            else
                SQLText.Append("0, ");
            // The product account comes through cpt_liencomptarfs for the line's sous_famille. The
            // LEFT JOIN leaves cc1 null for links whose account belongs to another store or sense
            // or is quarantined. The IS NOT NULL test drops those links, so only a matching
            // account is returned.
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc1 ON(lc.no_cpt_compte = cc1.no_cpt_compte AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0) WHERE addstr(cc1.compte, '|', cc1.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ", (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc2 ON(lc.no_cpt_compte = cc2.no_cpt_compte AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0) WHERE addstr(cc2.compte, '|', cc2.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ", (int)SensCompta.Vente);
            // If the sous_famille has no link, accounts linked with no sous_famille and lien 6 are
            // tried, at store level and then at company level.
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", 6, (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), '')))), ", 6, (int)SensCompta.Vente);
            // Sums the rounded SDIV part, the same term the tax branch subtracts, so each line's
            // tax and product parts add back to its client amount.
            if (!_Data.CronArgsCompta.RemiseReg)
                SQLText.Append("SUM(ROUND(SDIV(ROUND(d.pvt - d.remise, 2), d.taxe1) :: numeric, 2)), ");
            else
                SQLText.Append("SUM(ROUND(SDIV(ROUND(d.pvt, 2), d.taxe1) :: numeric, 2)), ");
            SQLText.Append("e.no_entvte, ");
            SQLText.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            SQLText.Append("FROM detvte AS d ");
            SQLText.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
            SQLText.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            SQLText.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            SQLText.Append("WHERE d.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            SQLText.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
                SQLText.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                SQLText.Append("AND e.compta = false ");
            if (!_Data.CronArgsCompta.EntVte)
                SQLText.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, d.taxe1, ");
            else
                SQLText.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, d.taxe1, ");
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc1 ON(lc.no_cpt_compte = cc1.no_cpt_compte AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0) WHERE addstr(cc1.compte, '|', cc1.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ", (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc2 ON(lc.no_cpt_compte = cc2.no_cpt_compte AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0) WHERE addstr(cc2.compte, '|', cc2.libelle) IS NOT NULL AND lc.no_sous_famille = d.no_sous_famille), ", (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", 6, (int)SensCompta.Vente);
            SQLText.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), ''))))", 6, (int)SensCompta.Vente);
            #endregion
            // Sorting by type last puts each group's client row first, then tax, then product.
            // SQLWriteEBP relies on this to restart its line counter. n_debit is named only in the
            // non-EntVte case, because otherwise column 4 is an unnamed constant.
            if (!_Data.CronArgsCompta.EntVte)
                SQLText.Append(") ORDER BY date_vte, code_magasin, caisse, n_debit, type");
            else
                SQLText.Append(") ORDER BY date_vte, code_magasin, caisse, type");
            return SQLText.ToString();
        }

        /// <summary>
        /// Turns one query row into one semicolon line with these fields: journal, date, day of
        /// month, empty, label, general account, two amount fields, store, caisse, formatted
        /// n_debit, two empty fields, default account. Throws when the row's account string is
        /// blank.
        /// </summary>
        protected override List<string> SQLWriteNormal(IDataReader Reader, string Journal)
        {
            List<string> ListLine = new List<string>();

            StringBuilder StrLine = new StringBuilder();

            // Column 0 is the branch type '1', '2' or '3'. It picks both the error message and the
            // side the amount goes on.
            string Type = Reader.GetString(0);

            StrLine.Append(Journal.ToUpper());
            StrLine.Append(";");
            // The date is written with the user's FormatDate pattern, and the next field holds its
            // day number alone.
            StrLine.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            StrLine.Append(";");
            StrLine.Append(Reader.GetDateTime(1).Day.ToString());
            StrLine.Append(";");
            StrLine.Append(";");

            string Libelle = "";
            // The label comes from the store, the caisse and, unless EntVte is set, the n_debit.
            // This matches the grouping chosen in the query.
            if (!_Data.CronArgsCompta.EntVte)
                Libelle = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), "", "");
            else
                Libelle = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), "", "");

            // The lookup chain ends in '', so a missing account usually arrives as an empty string
            // rather than as null. Each type reports its own account kind with error code
            // 150995031.
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                switch (Type)
                {
                    case "1":
                        throw new UEG_Exception(150995031, LoadPack.StringFormat("Erreur sur le compte client du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)));
                    case "2":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte TVA du ") + Libelle);
                    case "3":
                        throw new UEG_Exception(150995031, LoadPack.StringFormat("Erreur sur le compte produit du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)));
                }
            }
            
            // Splits 'compte|libelle': "411000|Client" gives general account "411000" and annexe
            // "Client". With no bar, the annexe stays empty.
            String[] stringParams = Reader.GetString(5).Split('|');

            string CompteGeneral = stringParams[0].Trim().ToUpper();

            string CompteAnnexe = "";

            if (stringParams.Length > 1)
                CompteAnnexe = stringParams[1].Trim();

            // The label is the sale label, then ", " when that label is not empty, then the styled
            // annexe name.
            StrLine.Append(Libelle);
            if(Libelle != "")
                StrLine.Append(", ");
            StrLine.Append(API.FormatString.Style(CompteAnnexe));
            StrLine.Append(";");
            StrLine.Append(CompteGeneral);
            StrLine.Append(";");

            // Amounts are always written non-negative, and the sign only chooses the side. With
            // TailleDecimal 2, a type 1 amount of -15.5 becomes "15.50;0". Types 2 and 3 take the
            // opposite side from type 1, so a sale's lines balance.
            decimal Montant = Reader.GetDecimal(6);
            switch (Type)
            {
                case "1":
                    if (Montant >= 0)
                        StrLine.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", Montant);
                    else
                        StrLine.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", -Montant);
                    break;
                case "2":
                case "3":
                    if (Montant < 0)
                        StrLine.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", -Montant);
                    else
                        StrLine.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", Montant);
                    break;
            }

            StrLine.Append(";");
            StrLine.Append(Reader.GetInt32(2));
            StrLine.Append(";");
            StrLine.Append(Reader.GetInt16(3));
            StrLine.Append(";");
            // Formats n_debit with PCode. Column 4 is read here in every mode, including when
            // EntVte makes it the constant 0.
            StrLine.Append(ProcedureFormatage.PCode(null, Reader.GetInt64(4)));
            StrLine.Append(";");
            StrLine.Append(";");
            StrLine.Append(";");
            // Column 8 ends the line: the store's default account, or empty when the store has
            // none.
            StrLine.Append(Reader.GetString(8));

            ListLine.Add(StrLine.ToString());

            // Records the sale header as "v-" plus its number. The guard keeps a header added
            // once, even though a sale produces several rows.
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)))
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);
            return ListLine;
        }

        /// <summary>
        /// Builds one comma line for EBP with these fields: line number, date, journal, general
        /// account, empty, quoted label, empty quoted piece number, amount with D or C, empty,
        /// currency, two empty fields, default account, and a trailing empty field. It uses the
        /// same account checks and split as SQLWriteNormal.
        /// </summary>
        protected override List<string> SQLWriteEBP(IDataReader Reader, string Journal, ref Int32 CptLine)
        {
            List<string> ListLine = new List<string>();

            StringBuilder StrLine = new StringBuilder();

            string Type = Reader.GetString(0);
            // MaxType holds the previous row's type. Because rows are sorted by type within each
            // group, a drop such as '3' followed by '1' marks a new group, and the caller's line
            // counter restarts at 1.
            if (Type.CompareTo(MaxType) < 0)
                CptLine = 1;
            MaxType = Type;

            string Libelle = "";
            if (!_Data.CronArgsCompta.EntVte)
                Libelle = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), "", "");
            else
                Libelle = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), "", "");

            StrLine.Append(CptLine.ToString());
            StrLine.Append(",");
            StrLine.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            StrLine.Append(",");
            StrLine.Append(Journal.ToUpper());
            StrLine.Append(",");

            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                switch (Type)
                {
                    case "1":
                        throw new UEG_Exception(150995031, LoadPack.StringFormat("Erreur sur le compte client du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)));
                    case "2":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte TVA du ") + Libelle);
                    case "3":
                        throw new UEG_Exception(150995031, LoadPack.StringFormat("Erreur sur le compte produit du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)));
                }
            }

            String[] stringParams = Reader.GetString(5).Split('|');

            string CompteGeneral = stringParams[0].Trim().ToUpper();

            string CompteAnnexe = "";

            if (stringParams.Length > 1)
                CompteAnnexe = stringParams[1].Trim();

            StrLine.Append(CompteGeneral);
            StrLine.Append(",");
            StrLine.Append(",");
            // The label is wrapped in double quotes as one field. It is built like the semicolon
            // version.
            StrLine.Append("\"");
            StrLine.Append(Libelle);
            if (Libelle != "")
                StrLine.Append(", ");
            StrLine.Append(API.FormatString.Style(CompteAnnexe));
            StrLine.Append("\"");
            StrLine.Append(",");//Libelle
            StrLine.Append("\"\"");
            StrLine.Append(",");//N piece

            // Here the side is written as a letter after the non-negative amount. Type 1 is C when
            // non-negative and D when negative, and types 2 and 3 are the reverse, so tax and
            // product lines offset the client line.
            decimal Montant = Reader.GetDecimal(6);
            switch (Type)
            {
                case "1":
                    if (Montant < 0)
                        StrLine.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},D", -Montant);
                    else
                        StrLine.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},C", Montant);
                    break;
                case "2":
                case "3":
                    if (Montant >= 0)
                        StrLine.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},D", Montant);
                    else
                        StrLine.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},C", -Montant);
                    break;
            }

            StrLine.Append(",");
            StrLine.Append(",");//Compte d'attente
            // The currency comes from the run's Monnaies setting and is the same on every line.
            StrLine.Append(_Data.CronArgsCompta.Monnaies);
            StrLine.Append(",");
            StrLine.Append(",");
            StrLine.Append(",");
            StrLine.Append(Reader.GetString(8));
            StrLine.Append(",");

            ListLine.Add(StrLine.ToString());

            // Same header bookkeeping as the semicolon writer. The "v-" key is added once per
            // sale, however many lines that sale produced.
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)))
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);
            return ListLine;
        }
    }
}
