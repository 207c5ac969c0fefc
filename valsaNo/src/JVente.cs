/*
 * Exports the Vente journal with the same row shape and the same two output layouts as the Frais
 * exporter. The differences are that the generic fallback accounts use the FClient link, that
 * payment modes are filtered by a literal bit mask and value, and that the error code differs.
 * SQLLecture yields payment amounts summed per closed sale header, with n_debit unless EntVte is
 * set, and with payment mode and resolved account. Each writer turns one row into one line and
 * records the sale header under "v-" plus its id in DicEnt, so the header is counted once however
 * many rows it has.
 */
namespace valsaNo
{
    using logger;
    using LoadResources;
    using RepCommon;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using TemplateObjet;
    using API = TemplateObjet.API;

    internal class JVente : ExportJournal
    {
        /// <summary>
        /// Tells the ExportJournal base that this exporter produces the Vente journal.
        /// </summary>
        protected override RepCommon.JournauxCompta JournauxCompta { get { return RepCommon.JournauxCompta.Vente; } }

        /// <summary>
        /// Stores the shared run Data in the base for use as _Data.
        /// </summary>
        public JVente(Data Data) : base(Data) { }

        /// <summary>
        /// Columns by index: type, date, store code, till, n_debit or 0, "account|label",
        /// SUM(mr.rg), header id, type_reg, payment label, store lien-0 account.
        /// </summary>
        protected override string SQLLecture()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT ");
            builder.Append("'1' As type, ");
            builder.Append("e.date_vte, ");
            builder.Append("m.code_magasin, ");
            builder.Append("e.caisse, ");
            // EntVte swaps n_debit for a constant 0 and removes it from GROUP BY, merging each
            // header's rows across n_debit values.
            if (!_Data.CronArgsCompta.EntVte) builder.Append("l.n_debit, ");
            else builder.Append("0, ");
            builder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            builder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            // The third and fourth fallback levels look for accounts with no payment mode and the
            // FClient link, first for the store and then for the company, and end in ''.
            builder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (Int32)LienCompta.FClient);
            builder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')))), ", (Int32)LienCompta.FClient);
            // The total of mr.rg for each group; negative totals are handled by the writers.
            builder.Append("SUM(mr.rg), ");
            builder.Append("e.no_entvte, ");
            builder.Append("r.type_reg, ");
            builder.Append("r.libelle, ");
            builder.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            builder.Append("FROM modreg AS mr ");
            builder.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = mr.no_ligvte) ");
            builder.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
            builder.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            builder.Append("LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) ");
            // The tests on e discard payment rows whose sale header is missing, despite the LEFT
            // JOINs.
            builder.Append("WHERE mr.quarantaine = 0 AND e.quarantaine = 0 AND e.cloture ");
            builder.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            // ForceExport selects an inclusive date range; otherwise only headers whose compta
            // flag is false.
            if (_Data.CronArgsCompta.ForceExport) builder.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            else builder.Append("AND e.compta = false ");
            // Keeps rows whose r.flag, masked with the first constant, equals the second.
            builder.AppendFormat("AND r.flag & {0} = {1} ", 0x7f800000, 0x00100000);                            // Exclusion des modes de règlement fonctionnel
            // The long account COALESCE is repeated in GROUP BY because it is selected without
            // aggregation; both copies must match.
            if (!_Data.CronArgsCompta.EntVte) builder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, l.n_debit, e.no_entvte, r.type_reg, r.libelle, ");
            else builder.Append("GROUP BY e.date_vte, m.code_magasin, m.no_magasin, e.caisse, e.no_entvte, r.type_reg, r.libelle, ");
            builder.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mr.no_reglement = cc1.no_reglement AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            builder.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mr.no_reglement = cc2.no_reglement AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            builder.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_reglement IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (Int32)LienCompta.FClient);
            builder.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4  WHERE cc4.no_reglement IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))))", (Int32)LienCompta.FClient);
            return builder.ToString();
        }

        /// <summary>
        /// One semicolon line per row, in the same field order as the Frais journal; the account
        /// error uses its own code.
        /// </summary>
        protected override List<string> SQLWriteNormal(IDataReader Reader, string Journal)
        {
            List<string> ListLine = new List<string>();
            StringBuilder line = new StringBuilder();
            string type = Reader.GetString(0);
            line.Append(Journal.ToUpper());
            line.Append(";");
            line.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            line.Append(";");
            // Day of month, for example 7, as its own field after the formatted date.
            line.Append(Reader.GetDateTime(1).Day.ToString());
            line.Append(";");
            line.Append(";");
            string libelleVte = "";
            if (!_Data.CronArgsCompta.EntVte) libelleVte = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), Reader.GetString(8), Reader.GetString(9));                                       // Intitulé
            else libelleVte = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetString(8), Reader.GetString(9));                                                                                 // Intitulé
            // Stops the export when the resolved account is NULL or blank, naming the sale in the
            // message.
            if ((Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "") && type == "1") throw new UEG_Exception(0x08FD33D7, LoadPack.Translate("Erreur sur le compte règlement du ") + libelleVte);                                            // 0x08FD33D7 Erreur sur le compte règlement du
            // Account before '|' is trimmed and uppercased, the label after it is trimmed; with no
            // '|', the label is empty.
            string[] cptLib = Reader.GetString(5).Split(new char[] { '|' });
            string compte = cptLib[0].Trim().ToUpper();
            string libelleCpt = "";
            if (cptLib.Length > 1) libelleCpt = cptLib[1].Trim();
            line.Append(libelleVte);
            if (libelleVte != "") line.Append(", ");
            line.Append(API.FormatString.Style(libelleCpt));
            line.Append(";");
            line.Append(compte);
            line.Append(";");
            decimal montant = Reader.GetDecimal(6);
            // The else pairs with the inner if. A negative amount is negated into the second field
            // ("0;" then its absolute value), and zero or a positive amount goes into the first
            // field followed by ";0", using TailleDecimal decimals.
            if (type == "1") if (montant < 0) line.AppendFormat(this._Format, "0;{0:n" + _Data.UserParam.Comportement.TailleDecimal.ToString() + "}", -montant);
                else line.AppendFormat(this._Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal.ToString() + "};0", montant);
            line.Append(";");
            line.Append(Reader.GetInt32(2));
            line.Append(";");
            line.Append(Reader.GetInt16(3));
            line.Append(";");
            object[] pArray = new object[] { Reader.GetInt64(4) };
            line.Append(ProcedureFormatage.PCode(null, pArray));
            line.Append(";");
            line.Append(Reader.GetString(8));
            line.Append(";");
            line.Append(Reader.GetString(9));
            line.Append(";");
            line.Append(Reader.GetString(10));
            ListLine.Add(line.ToString());
            // Column 7 is read with GetString here; the key is recorded only once per header.
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7))) _Data.DicEnt.Add("v-" + Reader.GetString(7), true);
            return ListLine;
        }

        /// <summary>
        /// Builds one comma line per row, numbered with the caller's CptLine. The amount is written
        /// unsigned and followed by D for negatives or C otherwise.
        /// </summary>
        protected override List<string> SQLWriteEBP(IDataReader Reader, string Journal, ref int CptLine)
        {
            List<string> ListLine = new List<string>();
            StringBuilder line = new StringBuilder();
            string type = Reader.GetString(0);
            // A type sorting below the last one seen resets numbering to 1; MaxType then keeps the
            // current type.
            if (type.CompareTo(MaxType) < 0) CptLine = 1;
            MaxType = type;
            string libelleVte = "";
            if (!_Data.CronArgsCompta.EntVte) libelleVte = GetLibelleVteLong(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetInt64(4), Reader.GetString(8), Reader.GetString(9));                                                           // Intitulé
            else libelleVte = GetLibelleVteCourt(Reader.GetInt32(2), Reader.GetInt16(3), Reader.GetString(8), Reader.GetString(9));                                                                                                // Intitulé
            line.Append(CptLine.ToString());
            line.Append(",");
            line.AppendFormat("{0:" + _Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            line.Append(",");
            line.Append(Journal.ToUpper());
            line.Append(",");
            if ((Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "") && type == "1") throw new UEG_Exception(0x08FD33D7, LoadPack.Translate("Erreur sur le compte règlement du ") + libelleVte);                                                // 0x08FD33D7 Erreur sur le compte règlement du
            string[] cptLib = Reader.GetString(5).Split(new char[] { '|' });
            string compte = cptLib[0].Trim().ToUpper();
            string libelleCpt = "";
            if (cptLib.Length > 1) libelleCpt = cptLib[1].Trim();
            line.Append(compte);
            line.Append(",");
            line.Append(",");
            line.Append("\"");
            line.Append(libelleVte);
            if (libelleVte != "") line.Append(", ");
            line.Append(API.FormatString.Style(libelleCpt));
            line.Append("\"");
            line.Append(",");
            line.Append("\"\"");
            line.Append(",");
            decimal montant = Reader.GetDecimal(6);
            // -12.5 at two decimals writes 12.5 followed by ",D"; 30 writes 30 followed by ",C".
            if (type == "1") if (montant < 0) line.AppendFormat(this._Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal.ToString() + "},D", -montant);
                else line.AppendFormat(this._Format, "{0:n" + _Data.UserParam.Comportement.TailleDecimal.ToString() + "},C", montant);
            line.Append(",");
            line.Append(",");
            line.Append(_Data.CronArgsCompta.Monnaies);
            line.Append(",");
            line.Append(Reader.GetString(8));
            line.Append(",");
            line.Append(Reader.GetString(9));
            line.Append(",");
            line.Append(Reader.GetString(10));
            line.Append(",");
            ListLine.Add(line.ToString());
            // Adds "v-" plus the header id to DicEnt unless it is already there.
            if (!_Data.DicEnt.ContainsKey("v-" + Reader.GetString(7))) _Data.DicEnt.Add("v-" + Reader.GetString(7), true);
            return ListLine;
        }
    }
}
