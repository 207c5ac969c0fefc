/*
 * Builds the SQL for a payment journal export and turns each result row into one text line, in a
 * semicolon-separated layout or a comma-separated layout with debit/credit letters. SQLLecture
 * returns one query: a UNION ALL of two aggregated SELECTs over the payment lines of closed sales
 * tickets. Rows of type '1' sum payments against a customer account, and rows of type '2' sum the
 * same payments per payment mode against a payment account. The query is ordered so that each
 * group's type '1' row comes before its type '2' rows. Both writers read columns by position, so
 * the SELECT column order must stay in step with the reader indices. Both writers also record each
 * exported ticket in _Data.DicEnt under a "v-" key.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

using RepCommon;
using logger;
using LoadResources;
using TemplateObjet.ParamsControl;

namespace valsaNo
{
    internal class JReglementClient : ExportJournal
    {
        /// <summary>
        /// Compared with r.flag masked by the RemiseAuto bits in the RbRemise filter; rows whose
        /// masked flag equals this value are dropped for sales dated on or after the activation
        /// date.
        /// </summary>
        private const int RbRemiseFlag = 5767168;

        /// <summary>
        /// Tells the base class which journal kind this exporter produces.
        /// </summary>
        protected override JournauxCompta JournauxCompta { get { return JournauxCompta.Reglement; } }

        public JReglementClient(Data Data) : base(Data){ }

        /// <summary>
        /// Result columns by position: 0 type, 1 sale date, 2 store code, 3 till, 4 debit number
        /// (or 0), 5 "account|label", 6 summed amount, 7 ticket number, 8 payment type, 9 payment
        /// label, 10 store default account. Both writers depend on this order.
        /// </summary>
        protected override string SQLLecture()
        {
            StringBuilder Sql = new StringBuilder();

            /// Règlements des ventes
            Sql.Append("(");
            Sql.Append("SELECT ");

            Sql.Append("'1' As type, ");

            Sql.Append("e.date_vte, ");

            Sql.Append("m.code_magasin, ");
            Sql.Append("e.caisse, ");

            // In ticket mode (EntVte) the debit number is replaced by the literal 0, which keeps
            // index 4 in place. Grouping then happens per ticket instead of per debit number.
            if (!_Data.CronArgsCompta.EntVte) Sql.Append("l.n_debit, ");
            else Sql.Append("0, ");

            // Nested fallback chain for the customer account, tried in this order: member account
            // for the store, member account for the company, customer-family account for the
            // store, then for the company, then the FClient link account for the store, then for
            // the company, and finally ''. addstr joins account and label with '|', which the
            // writers split apart again.
            Sql.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 ");
            Sql.Append("WHERE me.no_membre = cc1.no_membre AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc1_2.compte, '|', cc1_2.libelle) FROM cpt_compte AS cc1_2 ");
            Sql.Append("WHERE me.no_membre = cc1_2.no_membre AND cc1_2.no_societe = m.no_societe AND cc1_2.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 ");
            Sql.Append("WHERE me.no_familleclient = cc2.no_familleclient AND cc2.no_magasin = m.no_magasin AND cc2.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc2_2.compte, '|', cc2_2.libelle) FROM cpt_compte AS cc2_2 ");
            Sql.Append("WHERE me.no_familleclient = cc2_2.no_familleclient AND cc2_2.no_societe = m.no_societe AND cc2_2.quarantaine = 0), ");

            // Compte par lien
            Sql.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 ");
            Sql.AppendFormat("WHERE cc3.no_familleclient IS null AND cc3.no_membre IS null AND cc3.lien = {0} ", (int)LienCompta.FClient);
            Sql.Append("AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ");

            Sql.AppendFormat("COALESCE((SELECT addstr(cc3_2.compte, '|', cc3_2.libelle) FROM cpt_compte AS cc3_2 ");
            Sql.AppendFormat("WHERE cc3_2.no_familleclient IS null AND cc3_2.no_membre IS null AND cc3_2.lien = {0} ", (int)LienCompta.FClient);
            // The six closing parentheses end the six COALESCE calls, with '' as the last
            // fallback; an empty result makes the writers throw.
            Sql.Append("AND cc3_2.no_societe = m.no_societe AND cc3_2.quarantaine = 0), '')))))), ");

            /// Methode d'agregation pour Somme (Attention a descendre)
            Sql.Append("SUM(mr.rg), ");

            Sql.Append("e.no_entvte, ");
            // Empty placeholders for payment type and label, so that both SELECTs have the same
            // column count for UNION ALL.
            Sql.Append("'', ");
            Sql.Append("'', ");

            /// Compte par default
            Sql.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");

            // Joins start from payment lines. Because the WHERE clause tests e.quarantaine and
            // e.cloture, payment lines without a ticket give NULL there and are filtered out.
            Sql.Append("FROM modreg AS mr ");
            Sql.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            Sql.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            Sql.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            Sql.Append("LEFT JOIN carte AS c ON(l.no_carte = c.no_carte) ");
            Sql.Append("LEFT JOIN membre AS me ON(me.no_membre = c.no_membre) ");
            Sql.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            // Only payment lines and tickets that are not quarantined and whose ticket is closed.
            Sql.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");

            // Restricts the query to the stores in ListeMagasin.
            Sql.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));

            // With ForceExport the inclusive date range is used whatever the compta flag says.
            // Otherwise every ticket not yet marked as exported qualifies, whatever its date.
            if (_Data.CronArgsCompta.ForceExport)
                Sql.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                Sql.Append("AND e.compta = false ");

            /// Exclue les ticket type facture etc ...
            if (!_Data.CronArgsCompta.IncludeFCJRegl)
                Sql.Append("AND l.typevente = 0 ");

            // When RemiseReg is off, payments whose flag masked by RemiseAuto equals RemiseAuto,
            // Remise, Remisefidelite or ChequeAuto are excluded. A payment line with no matching
            // reglement row has a NULL flag, fails these comparisons and is also dropped.
            if (!_Data.CronArgsCompta.RemiseReg)
            {
                /// Exule type remises ...
                Sql.AppendFormat("AND r.flag & {0} != {1} AND r.flag & {0} != {2} " +
                                        "AND r.flag & {0} != {3}",
                    (int)ComportementReglement.RemiseAuto, (int)ComportementReglement.Remise,
                    (int)ComportementReglement.Remisefidelite, (int)ComportementReglement.ChequeAuto);

                // RbRemise adds a date cutoff: before DateDActivation these payments are kept, and
                // from that date on rows whose masked flag equals RbRemiseFlag are removed.
                if (_Data.UserParam.Comportement.RbRemise)
                {
                    Sql.AppendFormat(" AND (e.date_vte < '{0}' OR r.flag & {1} != {2})",
                        (StringSQL.FormatSQLDate(_Data.UserParam.Comportement.DateDActivation.Date)),
                        (int)ComportementReglement.RemiseAuto,
                        RbRemiseFlag);
                }

                // The trailing space separates the filter text from the GROUP BY that follows.
                // Grouping is by date, store, till and ticket, plus the debit number outside
                // ticket mode. The CASE term keeps each payment line in its own group unless its
                // masked flag equals RemiseAuto; all such lines then share key 0 and are summed
                // together.
                Sql.Append(" ");
            }


            /// Group by
            if (!_Data.CronArgsCompta.EntVte)
                Sql.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, ");

            else
                Sql.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, ");

            // Grouper les remises lot
            if (!_Data.CronArgsCompta.EntVte)
                Sql.AppendFormat("CASE WHEN r.flag & {0} != {1} THEN mr.no_modreg ELSE 0 END, ",
                                    (int)ComportementReglement.RemiseAuto,
                                    (int)ComportementReglement.RemiseAuto);

            /// Compte par defaut
            Sql.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 ");
            // This repeats the SELECT's customer-account chain word for word so the grouped query
            // is valid. Any change to the chain at the top must be copied here.
            Sql.Append("WHERE me.no_membre = cc1.no_membre AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc1_2.compte, '|', cc1_2.libelle) FROM cpt_compte AS cc1_2 ");
            Sql.Append("WHERE me.no_membre = cc1_2.no_membre AND cc1_2.no_societe = m.no_societe AND cc1_2.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 ");
            Sql.Append("WHERE me.no_familleclient = cc2.no_familleclient AND cc2.no_magasin = m.no_magasin AND cc2.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc2_2.compte, '|', cc2_2.libelle) FROM cpt_compte AS cc2_2 ");
            Sql.Append("WHERE me.no_familleclient = cc2_2.no_familleclient AND cc2_2.no_societe = m.no_societe AND cc2_2.quarantaine = 0), ");

            // Compte par lien
            Sql.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 ");
            Sql.AppendFormat("WHERE cc3.no_familleclient IS null AND cc3.no_membre IS null AND cc3.lien = {0} ", (int)LienCompta.FClient);
            Sql.Append("AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ");

            Sql.AppendFormat("COALESCE((SELECT addstr(cc3_2.compte, '|', cc3_2.libelle) FROM cpt_compte AS cc3_2 ");
            Sql.AppendFormat("WHERE cc3_2.no_familleclient IS null AND cc3_2.no_membre IS null AND cc3_2.lien = {0} ", (int)LienCompta.FClient);
            // Ends the GROUP BY copy of the chain. No ORDER BY is placed here, because the whole
            // union is ordered at the end.
            Sql.Append("AND cc3_2.no_societe = m.no_societe AND cc3_2.quarantaine = 0), ''))))))");

            // UNION ALL keeps every row. Each filtered payment line feeds both a type '1' sum and
            // a type '2' sum, which gives the two sides of the entry.
            Sql.Append(" UNION ALL ");
            ///FIN REGLEMENTS VTE


            ///DEBUT REGLEMENTS

            /// Règlements des ventes
            Sql.Append("SELECT ");

            // Type '2' rows hold the payment-mode side. They are additionally grouped by payment
            // type and label, so one ticket can give several type '2' rows.
            Sql.Append("'2' As type, ");

            Sql.Append("e.date_vte, ");

            Sql.Append("m.code_magasin, ");
            Sql.Append("e.caisse, ");

            if (!_Data.CronArgsCompta.EntVte) Sql.Append("l.n_debit, ");
            else Sql.Append("0, ");

            // Payment account fallback chain: account of this payment mode for the store, then for
            // the company, then the Reglement link account for the store, then for the company,
            // finally ''.
            Sql.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 ");
            Sql.Append("WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 ");
            Sql.Append("WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");

            // Par lien
            Sql.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 ");
            Sql.AppendFormat("WHERE cc3.no_reglement IS null AND cc3.lien = {0} ", (int)LienCompta.Reglement);
            Sql.Append("AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ");

            Sql.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  ");
            Sql.AppendFormat("WHERE cc4.no_reglement IS null AND cc4.lien = {0} ", (int)LienCompta.Reglement);
            Sql.Append("AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')))), ");

            /// Methode d'agregation pour Somme (Attention a descendre)
            Sql.Append("SUM(mr.rg), ");

            Sql.Append("e.no_entvte, ");
            // Fills columns 8 and 9, which are empty placeholders in the type '1' SELECT.
            Sql.Append("r.type_reg, ");
            Sql.Append("r.libelle, ");

            /// Compte par default
            Sql.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");

            // Same joins as the first SELECT without carte and membre, because the payment account
            // does not depend on the customer.
            Sql.Append("FROM modreg AS mr ");
            Sql.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            Sql.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            Sql.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            Sql.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            Sql.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");

            Sql.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));

            if (_Data.CronArgsCompta.ForceExport)
                Sql.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else
                Sql.Append("AND e.compta = false ");

            /// Exclue les ticket type facture etc ...
            if (!_Data.CronArgsCompta.IncludeFCJRegl)
                Sql.Append("AND l.typevente = 0 ");

            // This filter is identical to the one in the first SELECT, so both sides sum the same
            // payment lines.
            if (!_Data.CronArgsCompta.RemiseReg)
            {
                /// Exule type remise ...
                Sql.AppendFormat("AND r.flag & {0} != {1} AND r.flag & {0} != {2} " +
                                        "AND r.flag & {0} != {3}",
                    (int)ComportementReglement.RemiseAuto, (int)ComportementReglement.Remise,
                    (int)ComportementReglement.Remisefidelite, (int)ComportementReglement.ChequeAuto);

                if (_Data.UserParam.Comportement.RbRemise)
                {
                    Sql.AppendFormat(" AND (e.date_vte < '{0}' OR r.flag & {1} != {2})",
                        (StringSQL.FormatSQLDate(_Data.UserParam.Comportement.DateDActivation.Date)),
                        (int)ComportementReglement.RemiseAuto,
                        RbRemiseFlag);
                }

                Sql.Append(" ");
            }

            /// Group by
            if (!_Data.CronArgsCompta.EntVte)
                Sql.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, r.type_reg, r.libelle, ");
            else
                Sql.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, r.type_reg, r.libelle, ");

            // Grouper les remises lot
            if (!_Data.CronArgsCompta.EntVte)
                Sql.AppendFormat("CASE WHEN r.flag & {0} != {1} THEN mr.no_modreg ELSE 0 END, ",
                                    (int)ComportementReglement.RemiseAuto,
                                    (int)ComportementReglement.RemiseAuto);

            /// Compte par defaut
            Sql.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 ");
            // GROUP BY copy of the payment-account chain, which must mirror the SELECT version
            // above.
            Sql.Append("WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");

            Sql.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 ");
            Sql.Append("WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");

            Sql.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 ");
            Sql.AppendFormat("WHERE cc3.no_reglement IS null AND cc3.lien = {0} ", (int)LienCompta.Reglement);
            Sql.Append("AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ");

            Sql.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  ");
            Sql.AppendFormat("WHERE cc4.no_reglement IS null AND cc4.lien = {0} ", (int)LienCompta.Reglement);
            Sql.Append("AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))))");

            // The closing parenthesis wraps both SELECTs, so the ORDER BY sorts the whole union by
            // the first SELECT's column names. Type is sorted last, so within a group '1' precedes
            // '2'. In ticket mode column 4 is an unnamed literal, so no_entvte is used instead of
            // n_debit.
            if (!_Data.CronArgsCompta.EntVte)
                Sql.Append(") ORDER BY date_vte, code_magasin, caisse, n_debit, type");

            else
                Sql.Append(") ORDER BY date_vte, code_magasin, caisse, no_entvte, type");

            // The statement is plain text, with the store list and dates formatted into it by
            // StringSQL.
            return Sql.ToString();
        }

        /// <summary>
        /// Produces one semicolon-separated line: journal, date, day of month, an empty field,
        /// label, account, two amount fields, store, till, formatted debit number, payment type,
        /// payment label and default account.
        /// </summary>
        protected override List<string> SQLWriteNormal(IDataReader Reader, string Journal)
        {
            var Liste = new List<string>();
            var Ligne = new StringBuilder();
            // Reader column 0 is the '1' or '2' literal written by the query.
            string Type = Reader.GetString(0);

            // Journal
            Ligne.Append(Journal.ToUpper());
            Ligne.Append(";");

            // Date écriture
            Ligne.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            Ligne.Append(";");

            // The day of the sale date is written as its own field, followed by an empty field.
            Ligne.Append(Reader.GetDateTime(1).Day);
            Ligne.Append(";");
            Ligne.Append(";");

            // Libellé écriture
            string Libelle = "";
            // The long label includes the debit number and is used outside ticket mode. In ticket
            // mode column 4 holds the literal 0, so the short form is used. For type '1' rows the
            // payment type and label passed in are empty strings.
            if (!_Data.CronArgsCompta.EntVte)
                Libelle = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), Reader.GetString(8), Reader.GetString(9));

            else
                Libelle = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetString(8), Reader.GetString(9));


            // An empty or NULL account (the '' end of the COALESCE chain) stops the export with an
            // error naming the ticket. The message depends on whether the customer or the payment
            // account is missing.
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
                switch (Type)
                {
                    case "1": throw new UEG_Exception(150995031,  LoadPack.StringFormat("Erreur sur le compte client du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)));
                    case "2": throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte règlement du ") + Libelle);
                }

            // Splits "account|label". For example, "411abc|Client X" gives account "411ABC" and
            // label "Client X". Without a '|' the label stays empty, and a second '|' cuts off the
            // rest of the label.
            string[] cptLib = Reader.GetString(5).Split('|');
            string compte = cptLib[0].Trim().ToUpper();
            string libelleCpt = "";
            if (cptLib.Length > 1)
                libelleCpt = cptLib[1].Trim();

            Ligne.Append(Libelle);
            // The comma separator is added only when there is a ticket label to separate from the
            // account label.
            if (Libelle != "") Ligne.Append(", ");
            Ligne.Append(TemplateObjet.API.FormatString.Style(libelleCpt));
            Ligne.Append(";"); // Ecriture\Libellé

            // Numéro complet
            Ligne.Append(compte);
            Ligne.Append(";"); // Compte général

            // Montants
            decimal Montant = Reader.GetDecimal(6);
            // Amount placement is mirrored between the two types. With TailleDecimal 2, a type '1'
            // sum of 25.5 gives "25.50;0" and -25.5 gives "0;25.50", while a type '2' sum of 25.5
            // gives "0;25.50". Formatting uses the _Format provider.
            switch (Type)
            {
                case "1":
                    if (Montant < 0)
                        Ligne.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", (-Montant)); /// Inverse le montant
                    else
                        Ligne.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", Montant);

                    break;

                case "2":
                    if (Montant >= 0)
                        Ligne.AppendFormat(_Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal + "}", Montant);

                    else Ligne.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "};0", (-Montant));
                    break;
            }

            Ligne.Append(";"); // Montant débit
            Ligne.Append(Reader.GetInt32(2)); // No magasin
            Ligne.Append(";"); // No caisse
            Ligne.Append(Reader.GetInt16(3));
            Ligne.Append(";"); // No secretaire
            // Column 4 holds the debit number, or 0 in ticket mode, and is passed through
            // ProcedureFormatage.PCode before being written.
            Ligne.Append(RepCommon.ProcedureFormatage.PCode(null, Reader.GetInt64(4)));
            Ligne.Append(";"); // No ticket
            Ligne.Append(Reader.GetString(8));
            Ligne.Append(";"); // Type reglement
            Ligne.Append(Reader.GetString(9));
            Ligne.Append(";"); // Libellé règlement
            Ligne.Append(Reader.GetString(10)); // Compte par défaut

            // One row always yields exactly one line. The ticket number from column 7 is then
            // stored in DicEnt as "v-" plus its value. Since one ticket gives several rows, the
            // ContainsKey check prevents a duplicate-key exception.
            Liste.Add(Ligne.ToString());

            // Enlève les ventes dans la refacturation
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)))
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);

            return Liste;
        }

        /// <summary>
        /// Comma-separated layout: line counter, date, journal, account, empty analytic field,
        /// quoted label, empty quoted reference, amount with D or C, two empty fields, currency,
        /// payment type, payment label and default account.
        /// </summary>
        protected override List<string> SQLWriteEBP(IDataReader Reader, string Journal, ref int CptLine)
        {
            var Liste = new List<string>();
            var Ligne = new StringBuilder();
            string Type = Reader.GetString(0);

            // CptLine is reset to 1 when this row's type sorts below the previous one. For
            // example, in the sequence 1, 2, 2, 1 the fourth row resets it, because '1' compares
            // below '2'. This method only resets the counter and never increments it.
            if (Type.CompareTo(MaxType) < 0) CptLine = 1;
            MaxType = Type;

            // Libellé écriture
            string Libelle = "";
            if (!_Data.CronArgsCompta.EntVte)
                Libelle = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), Reader.GetString(8), Reader.GetString(9));

            else
                Libelle = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetString(8), Reader.GetString(9));

            // Numéro de l'écriture
            Ligne.Append(CptLine.ToString());
            // The counter value is written as it stands on entry; any advance happens outside this
            // method.
            Ligne.Append(",");

            // Date écriture
            Ligne.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            Ligne.Append(",");

            Ligne.Append(Journal.ToUpper());
            Ligne.Append(",");

            // Same missing-account check as the semicolon layout, with the same error codes and
            // messages.
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
                switch (Type)
                {
                    case "1": throw new UEG_Exception(150995031, LoadPack.StringFormat("Erreur sur le compte client du {0} à la date du {1:d}", Libelle, Reader.GetDateTime(1)));
                    case "2": throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte règlement du ") + Libelle);
                }

            // Account and label are taken from "account|label" in the same way as in the semicolon
            // layout.
            string[] cptLib = Reader.GetString(5).Split('|');
            string compte = cptLib[0].Trim().ToUpper();
            string libelleCpt = "";
            if (cptLib.Length > 1)
                libelleCpt = cptLib[1].Trim();

            // Trypologie n° compte comptable\"Centre analytique"\"N° analytique"
            Ligne.Append(compte);
            Ligne.Append(",");
            // The second comma leaves the field after the account empty.
            Ligne.Append(",");

            // Libellé écriture
            Ligne.Append("\"");

            // The label is wrapped in double quotes; the text inside is written as is.
            Ligne.Append(Libelle);
            if (Libelle != "") Ligne.Append(", ");
            Ligne.Append(TemplateObjet.API.FormatString.Style(libelleCpt));

            Ligne.Append("\"");
            Ligne.Append(",");

            /// Référence de la pièce
            Ligne.Append("\"\"");
            // An empty quoted field for the document reference.
            Ligne.Append(",");

            // Montants
            decimal Montant = Reader.GetDecimal(6);
            // Type '1' writes a positive sum with C and a negative sum as its absolute value with
            // D, and type '2' does the reverse. A ticket paid 25.5 therefore gives "25.50,C" on
            // the customer row and "25.50,D" on the payment row.
            switch (Type)
            {
                case "1":
                    if (Montant < 0)
                        Ligne.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},D", (-Montant)); /// Inverse le montant
                    else
                        Ligne.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},C", Montant);
                    break;

                case "2":
                    if (Montant >= 0)
                        Ligne.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},D", Montant);

                    else Ligne.AppendFormat(_Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal + "},C", (-Montant));
                    break;
            }

            // Ends the amount field. The next comma leaves the following field empty.
            Ligne.Append(",");

            // Code letrage + date de saisie
            Ligne.Append(",");

            // Code devise
            Ligne.Append(_Data.CronArgsCompta.Monnaies);
            // The currency code comes from the export arguments and is the same for every line.
            Ligne.Append(",");

            // Analytique : Code Journal\Section\Devise
            Ligne.Append(Reader.GetString(8));
            Ligne.Append(",");

            // Analytique : Nom Journal\Section\Date écriture
            Ligne.Append(Reader.GetString(9));
            Ligne.Append(",");

            // Analytique : Montant
            Ligne.Append(Reader.GetString(10));
            // The line ends with a trailing comma after the default account.
            Ligne.Append(",");

            // As in the semicolon layout, each row gives a single line. The ticket is then
            // recorded in DicEnt under its "v-" key, guarded against duplicates.
            Liste.Add(Ligne.ToString());

            // INFO: Enlève les ventes dans la refacturation 
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7)))
                _Data.DicEnt.Add("v-" + Reader.GetString(7), true);

            return Liste;
        }
    }
}
