/*
 * Builds journal export lines for stock movement headers. SQLLecture assembles one UNION ALL query
 * that returns, for each header, tax rate and resolved account, a supplier row (type '1'), a tax
 * row (type '2') and a goods row (type '3'), each with an account found through fallback lookups
 * in cpt_compte. SQLWriteNormal and SQLWriteEBP each turn one reader row of that query into one
 * line, semicolon-separated or comma-separated. Both throw when the account is blank and record
 * the header id in _Data.DicEnt. Both writers depend on the query's column order (0 type, 1 date,
 * 2 store code, 3 header code, 4 collection label, 5 'account|label', 6 amount, 7 header id, 8
 * store account), so a change on one side must be matched on the other.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TemplateObjet.API;
using LoadResources;
using RepCommon;
using logger;

namespace valsaNo
{
    /// <summary>
    /// Exporter for the Facture journal. The members it reads but does not declare here (_Data,
    /// _Format, MaxType) are inherited from ExportJournal.
    /// </summary>
    class JFacture : ExportJournal
    {
        /// <summary>
        /// Tells the ExportJournal base which journal this exporter produces; the value is always
        /// JournauxCompta.Facture.
        /// </summary>
        protected override JournauxCompta JournauxCompta
        {
            get
            {
                return JournauxCompta.Facture;
            }
        }

        //---------------------------------------------------------------------
        // Constructeur.
        //---------------------------------------------------------------------
        public JFacture(Data Data)
            : base(Data)
        {
        }


        /// <summary>
        /// Returns the whole read query as one string: three SELECT branches joined by UNION ALL
        /// and wrapped in parentheses, so the final ORDER BY sorts the combined rows. Each branch
        /// has the same nine columns and the same WHERE filter. A change to a filter, join or
        /// column must be made in all three branches, and any account expression in a SELECT list
        /// must be repeated unchanged in that branch's GROUP BY.
        /// </summary>
        protected override string SQLLecture()
        {
            StringBuilder SQL = new StringBuilder();
            SQL.Append("(");
            SQL.Append("SELECT ");
            // Type '1' branch: the supplier side of each header.
            SQL.Append("'1' As type, ");
            SQL.Append("e.date_ent, ");
            SQL.Append("m.code_magasin, ");
            SQL.Append("e.code_ent, ");
            SQL.Append("c.libelle, ");
            // Supplier account as 'compte|libelle', searched from most to least specific: the
            // supplier's account for the store, then for the company, then a generic account with
            // no supplier (lien FClient for the store, lien Fournisseur for the company). If none
            // matches, the value is '', which the row writers reject.
            SQL.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE f.no_fournisseur = cc1.no_fournisseur AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            SQL.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE f.no_fournisseur = cc2.no_fournisseur AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            SQL.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_fournisseur IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (int)LienCompta.FClient);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_fournisseur IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), '')))), ", (int)LienCompta.Fournisseur);
            // Amount including tax, with each detail line's qt_liv * pa * taxe1 rounded to 2
            // decimals before summing. For example, 3 × 9.99 × 1.2 = 35.964 gives 35.96.
            SQL.Append("SUM(ROUND(d.qt_liv * d.pa * d.taxe1, 2)), ");
            SQL.Append("e.no_entmvt, ");
            // Column 8: the store's account with lien = 0, or '' when there is none; it becomes
            // the last field of every output line.
            SQL.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            SQL.Append("FROM detmvt AS d ");
            SQL.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
            SQL.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
            SQL.Append("LEFT JOIN collection AS c ON(e.no_collection = c.no_collection) ");
            SQL.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            SQL.Append("LEFT JOIN fournisseur AS f ON(f.no_fournisseur = e.no_fournisseur) ");
            // Only headers out of quarantine with maj = 2 are read.
            SQL.Append("WHERE e.quarantaine = 0 AND e.maj = 2 ");
            // The seven TypeMvt values are inlined as integers and repeated identically in all
            // three branches.
            SQL.AppendFormat("AND (e.flag_type = {0} OR e.flag_type = {1} OR e.flag_type = {2} OR e.flag_type = {3} OR e.flag_type = {4} OR e.flag_type = {5} OR e.flag_type = {6}) ", (int)TypeMvt.LD, (int)TypeMvt.RF, (int)TypeMvt.LC, (int)TypeMvt.LB, (int)TypeMvt.RB, (int)TypeMvt.RLD, (int)TypeMvt.RLC);
            // ListeMagasin is turned into the IN list by StringSQL.GenerationIN; every branch
            // repeats this store filter.
            SQL.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            // With ForceExport, every header dated from DateDeb to DateFin inclusive is read,
            // whatever its compta flag. Otherwise only headers whose compta is false are read,
            // with no date bound.
            if (_Data.CronArgsCompta.ForceExport)
            {
                SQL.AppendFormat("AND e.date_ent >= '{0}' AND e.date_ent <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                SQL.Append("AND e.compta = false ");
            }
            // d.taxe1 is grouped on but not selected, so a header whose lines carry two tax rates
            // yields two rows of each type, one per rate.
            SQL.Append("GROUP BY e.date_ent, m.code_magasin, m.no_magasin, e.code_ent, c.libelle, e.no_entmvt, d.taxe1, ");
            SQL.Append("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE f.no_fournisseur = cc1.no_fournisseur AND cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0), ");
            SQL.Append("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE f.no_fournisseur = cc2.no_fournisseur AND cc2.no_societe = m.no_societe AND cc2.quarantaine = 0), ");
            SQL.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_fournisseur IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.quarantaine = 0), ", (int)LienCompta.FClient);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_fournisseur IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.quarantaine = 0), ''))))", (int)LienCompta.Fournisseur);
            SQL.Append(" UNION ALL ");
            SQL.Append("SELECT ");
            // Type '2' branch: the tax side of the same headers, joined to the model through
            // critmod so its tax group can be used.
            SQL.Append("'2' As type, ");
            SQL.Append("e.date_ent, ");
            SQL.Append("m.code_magasin, ");
            SQL.Append("e.code_ent, ");
            SQL.Append("c.libelle, ");
            // Purchase (sens Achats) tax account matched on the model's no_groupe_taxe, for the
            // store and then the company. It falls back to generic lien TVA accounts with no tax
            // group, store before company, and otherwise gives ''.
            SQL.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mo.no_groupe_taxe = cc1.no_groupe_taxe AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0), ", (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mo.no_groupe_taxe = cc2.no_groupe_taxe AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0), ", (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_groupe_taxe IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.TVA, (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_groupe_taxe IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), '')))), ", (int)LienCompta.TVA, (int)SensCompta.Achats);
            // Tax amount only: qt_liv * pa * (taxe1 - 1), rounded per line and then summed. With
            // the 3 × 9.99 × 1.2 example, 5.994 gives 5.99, and 5.99 plus the type '3' total of
            // 29.97 equals the type '1' total of 35.96.
            SQL.Append("SUM(ROUND(d.qt_liv * d.pa * (d.taxe1 - 1), 2)) , ");
            SQL.Append("e.no_entmvt, ");
            SQL.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            SQL.Append("FROM detmvt AS d ");
            SQL.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
            SQL.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
            SQL.Append("LEFT JOIN collection AS c ON(e.no_collection = c.no_collection) ");
            SQL.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            // This branch has no fournisseur join and reaches modele via ligmvt.no_critmod. mo is
            // null when a line has no critmod or model, and then only the generic fallbacks can
            // match.
            SQL.Append("LEFT JOIN critmod AS cm ON(cm.no_critmod = l.no_critmod) ");
            SQL.Append("LEFT JOIN modele AS mo ON(cm.no_modele = mo.no_modele) ");
            SQL.Append("WHERE e.quarantaine = 0 AND e.maj = 2 ");
            SQL.AppendFormat("AND (e.flag_type = {0} OR e.flag_type = {1} OR e.flag_type = {2} OR e.flag_type = {3} OR e.flag_type = {4} OR e.flag_type = {5} OR e.flag_type = {6}) ", (int)TypeMvt.LD, (int)TypeMvt.RF, (int)TypeMvt.LC, (int)TypeMvt.LB, (int)TypeMvt.RB, (int)TypeMvt.RLD, (int)TypeMvt.RLC);
            SQL.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                SQL.AppendFormat("AND e.date_ent >= '{0}' AND e.date_ent <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                SQL.Append("AND e.compta = false ");
            }
            // The tax-account expression is repeated in the grouping, so lines of one header whose
            // models map to different tax accounts produce separate rows.
            SQL.Append("GROUP BY e.date_ent, m.code_magasin, m.no_magasin, e.code_ent, c.libelle, e.no_entmvt, d.taxe1, ");
            SQL.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_compte AS cc1 WHERE mo.no_groupe_taxe = cc1.no_groupe_taxe AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0), ", (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_compte AS cc2 WHERE mo.no_groupe_taxe = cc2.no_groupe_taxe AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0), ", (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_groupe_taxe IS null AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.TVA, (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_groupe_taxe IS null AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), ''))))", (int)LienCompta.TVA, (int)SensCompta.Achats);
            SQL.Append(" UNION ALL ");
            SQL.Append("SELECT ");
            // Type '3' branch: the goods side, with the account found through cpt_liencomptarfs by
            // the model's no_sous_famille.
            SQL.Append("'3' As type, ");
            SQL.Append("e.date_ent, ");
            SQL.Append("m.code_magasin, ");
            SQL.Append("e.code_ent, ");
            SQL.Append("c.libelle, ");
            // The first two lookups take an account linked to the model's sub-family (store, then
            // company, sens Achats). Because the join is a LEFT JOIN, link rows come back even
            // when the account does not match, so the IS NOT NULL condition filters on the joined
            // account rather than on the link row.
            SQL.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc1 ON(lc.no_cpt_compte = cc1.no_cpt_compte AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0) WHERE addstr(cc1.compte, '|', cc1.libelle) IS NOT NULL AND  lc.no_sous_famille = mo.no_sous_famille), ", (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc2 ON(lc.no_cpt_compte = cc2.no_cpt_compte AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0) WHERE addstr(cc2.compte, '|', cc2.libelle) IS NOT NULL AND lc.no_sous_famille = mo.no_sous_famille), ", (int)SensCompta.Achats);
            // Fallback: generic lien Marchandises accounts listed in cpt_liencomptarfs with no
            // sub-family, store before company, otherwise ''.
            SQL.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.Marchandises, (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), ''))))", (int)LienCompta.Marchandises, (int)SensCompta.Achats);
            // Goods amount before tax: qt_liv * pa summed without the per-line rounding used by
            // types '1' and '2'.
            SQL.Append(", SUM(d.qt_liv * d.pa) , ");
            SQL.Append("e.no_entmvt, ");
            SQL.Append("COALESCE((SELECT cc1.compte FROM cpt_compte AS cc1 WHERE cc1.no_magasin = m.no_magasin AND cc1.quarantaine = 0 AND cc1.lien = 0), '') ");
            SQL.Append("FROM detmvt AS d ");
            SQL.Append("LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) ");
            SQL.Append("LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) ");
            SQL.Append("LEFT JOIN collection AS c ON(e.no_collection = c.no_collection) ");
            SQL.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
            SQL.Append("LEFT JOIN critmod AS cm ON(cm.no_critmod = l.no_critmod) ");
            SQL.Append("LEFT JOIN modele AS mo ON(cm.no_modele = mo.no_modele) ");
            SQL.Append("WHERE e.quarantaine = 0 AND e.maj = 2 ");
            SQL.AppendFormat("AND (e.flag_type = {0} OR e.flag_type = {1} OR e.flag_type = {2} OR e.flag_type = {3} OR e.flag_type = {4} OR e.flag_type = {5} OR e.flag_type = {6}) ", (int)TypeMvt.LD, (int)TypeMvt.RF, (int)TypeMvt.LC, (int)TypeMvt.LB, (int)TypeMvt.RB, (int)TypeMvt.RLD, (int)TypeMvt.RLC);
            SQL.AppendFormat("AND e.no_magasin IN({0}) ", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            if (_Data.CronArgsCompta.ForceExport)
            {
                SQL.AppendFormat("AND e.date_ent >= '{0}' AND e.date_ent <= '{1}' ", StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateDeb), StringSQL.FormatSQLDate(_Data.CronArgsCompta.DateFin));
            }
            else
            {
                SQL.Append("AND e.compta = false ");
            }
            SQL.Append("GROUP BY e.date_ent, m.code_magasin, m.no_magasin, e.code_ent, c.libelle, e.no_entmvt, d.taxe1, ");
            SQL.AppendFormat("COALESCE((SELECT addstr(cc1.compte, '|', cc1.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc1 ON(lc.no_cpt_compte = cc1.no_cpt_compte AND cc1.no_magasin = m.no_magasin AND cc1.sens = {0} AND cc1.quarantaine = 0) WHERE addstr(cc1.compte, '|', cc1.libelle) IS NOT NULL AND  lc.no_sous_famille = mo.no_sous_famille), ", (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc2.compte, '|', cc2.libelle) FROM cpt_liencomptarfs AS lc LEFT JOIN cpt_compte AS cc2 ON(lc.no_cpt_compte = cc2.no_cpt_compte AND cc2.no_societe = m.no_societe AND cc2.sens = {0} AND cc2.quarantaine = 0) WHERE addstr(cc2.compte, '|', cc2.libelle) IS NOT NULL AND lc.no_sous_famille = mo.no_sous_famille), ", (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc3.compte, '|', cc3.libelle) FROM cpt_compte AS cc3 WHERE cc3.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc3.lien = {0} AND cc3.no_magasin = m.no_magasin AND cc3.sens = {1} AND cc3.quarantaine = 0), ", (int)LienCompta.Marchandises, (int)SensCompta.Achats);
            SQL.AppendFormat("COALESCE((SELECT addstr(cc4.compte, '|', cc4.libelle) FROM cpt_compte AS cc4 WHERE cc4.no_cpt_compte IN(SELECT lc2.no_cpt_compte FROM cpt_liencomptarfs AS lc2 WHERE lc2.no_sous_famille IS null) AND cc4.lien = {0} AND cc4.no_societe = m.no_societe AND cc4.sens = {1} AND cc4.quarantaine = 0), ''))))", (int)LienCompta.Marchandises, (int)SensCompta.Achats);
            // Closes the parenthesised union and sorts by date, store, collection label and header
            // code, then by type. Within those keys the rows come in order '1', '2', '3', and
            // SQLWriteEBP relies on this to restart its line counter.
            SQL.Append(") ORDER BY date_ent, code_magasin, libelle, code_ent, type");

            return SQL.ToString();

        }

        //---------------------------------------------------------------------
        // Creation de la ligne a exporter.
        //---------------------------------------------------------------------
        protected override List<string> SQLWriteNormal(IDataReader Reader, string Journal)
        {
            // Builds one semicolon-separated line from the current reader row and returns it in a
            // list of one element.
            List<string> ListLine = new List<string>();
            StringBuilder Line = new StringBuilder();
            // Type comes from the query as '1', '2' or '3' and selects both the error message and
            // the sign rule below.
            string Type = Reader.GetString(0);
            Line.Append(Journal.ToUpper());
            Line.Append(";");
            // The date is written twice: first formatted with CronArgsCompta.FormatDate, then as
            // the bare day of month (7 for the 7th, no leading zero). An empty field follows.
            Line.AppendFormat("{0:" + this._Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            Line.Append(";");
            Line.Append(Reader.GetDateTime(1).Day.ToString());
            Line.Append(";");
            Line.Append(";");
            // Header label built from the store code (column 2), collection label (column 4) and
            // header code (column 3). It prefixes the account label and is used in the error
            // messages.
            string LibelleBon = this.GetLibelleBon(Reader.GetInt32(2), Reader.GetString(4), Reader.GetInt64(3));
            // A blank account string means all four lookups in SQLLecture failed. The export stops
            // with a UEG_Exception whose text names the supplier, tax or product account of this
            // header.
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                switch (Type)
                {
                    case "1":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte fournisseur du ") + LibelleBon);
                    case "2":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte TVA du ") + LibelleBon);
                    case "3":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte produit du ") + LibelleBon);
                }
            }
            // Column 5 is 'compte|libelle'. The account is the part before the first '|', trimmed
            // and upper-cased; the label is the second part, trimmed, and stays empty when there
            // is no '|'. For example, ' ab1 | Label ' gives AB1 and Label.
            string[] Cpt = Reader.GetString(5).Split('|');
            string Compte = Cpt[0].Trim().ToUpper();
            string CompteLibelle = "";
            if (Cpt.Length > 1)
            {
                CompteLibelle = Cpt[1].Trim();
            }
            Line.Append(LibelleBon);
            // The separator is added only when LibelleBon is not empty, so an empty header label
            // leaves just the styled account label.
            if (LibelleBon != "")
            {
                Line.Append(", ");
            }
            Line.Append(FormatString.Style(CompteLibelle));
            Line.Append(";");
            Line.Append(Compte);
            Line.Append(";");
            // Column 6 is written as two amount fields: the absolute value goes in one and 0 in
            // the other, chosen by the sign. For type '1' a positive total goes in the second
            // field (35.96 gives '0;35.96' with TailleDecimal 2); for types '2' and '3' a positive
            // total goes in the first. SQLWriteEBP marks the same split with D and C.
            decimal MontantTotal = Reader.GetDecimal(6);
            switch (Type)
            {
                case "1":
                    if (MontantTotal < 0)
                    {
                        // The 'n' format uses TailleDecimal decimal places and the number
                        // separators supplied by this._Format.
                        Line.AppendFormat(this._Format, "{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "};0", -MontantTotal);
                    }
                    else
                    {
                        Line.AppendFormat(this._Format, "0;{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "}", MontantTotal);
                    }
                    break;
                // A zero total counts as positive here and lands in the first field, whereas for
                // type '1' zero lands in the second.
                case "2":
                case "3":
                    if (MontantTotal >= 0)
                    {
                        Line.AppendFormat(this._Format, "{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "};0", MontantTotal);
                    }
                    else
                    {
                        Line.AppendFormat(this._Format, "0;{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "}", -MontantTotal);
                    }
                    break;
            }
            Line.Append(";");
            // Trailing fields: store code, collection label, header code formatted by
            // ProcedureFormatage.PCode, two empty fields, then the store account from column 8.
            Line.Append(Reader.GetInt32(2));
            Line.Append(";");
            Line.Append(Reader.GetString(4));
            Line.Append(";");
            Line.Append(RepCommon.ProcedureFormatage.PCode(null, Reader.GetInt64(3)));
            Line.Append(";");
            Line.Append(";");
            Line.Append(";");
            Line.Append(Reader.GetString(8));
            ListLine.Add(Line.ToString());
            // Marks the header 'l-' + column 7 in the shared DicEnt. Each header produces several
            // rows (one per type and tax rate), and the ContainsKey test keeps the key from being
            // added again by its later rows.
            if (!this._Data.DicEnt.ContainsKey("l-" + Reader.GetString(7)))
            {
                this._Data.DicEnt.Add("l-" + Reader.GetString(7), true);
            }
            return ListLine;
        }

        //---------------------------------------------------------------------
        // Creation de la ligne a exporter.
        //---------------------------------------------------------------------
        protected override List<string> SQLWriteEBP(IDataReader Reader, string Journal, ref int CptLine)
        {

            // Builds one comma-separated EBP line from the current row. CptLine is the caller's
            // running line number, which this method writes and may reset but does not increment.
            List<string> ListLine = new List<string>();
            StringBuilder Line = new StringBuilder();
            string Type = Reader.GetString(0);
            // Rows of a header arrive in type order, so a type lower than the previous row's
            // (MaxType) marks a new header and resets the counter to 1. For example, types 1, 2,
            // 3, 1 reset on the fourth row. CompareTo compares strings, and for the one-character
            // types '1' to '3' this matches numeric order.
            if (Type.CompareTo(this.MaxType) < 0)
            {
                CptLine = 1;
            }
            // MaxType is kept between calls so the next row can be compared with this one.
            this.MaxType = Type;
            string LibelleBon = this.GetLibelleBon(Reader.GetInt32(2), Reader.GetString(4), Reader.GetInt64(3));
            // Field order: line number, date in FormatDate, journal code, account, an empty field,
            // the quoted label, an empty quoted field, amount with its D/C marker, an empty field,
            // CronArgsCompta.Monnaies, two empty fields, the store account and a trailing comma.
            Line.Append(CptLine.ToString());
            Line.Append(",");
            Line.AppendFormat("{0:" + this._Data.CronArgsCompta.FormatDate + "}", Reader.GetDateTime(1));
            Line.Append(",");
            Line.Append(Journal.ToUpper());
            Line.Append(",");
            // Same blank-account check as SQLWriteNormal, made before any account is written.
            if (Reader.IsDBNull(5) || Reader.GetString(5).Trim() == "")
            {
                switch (Type)
                {
                    case "1":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte fournisseur du ") + LibelleBon);
                    case "2":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte TVA du ") + LibelleBon);
                    case "3":
                        throw new UEG_Exception(150995031, LoadPack.Translate("Erreur sur le compte produit du ") + LibelleBon);
                }
            }
            string[] Cpt = Reader.GetString(5).Split('|');
            string Compte = Cpt[0].Trim().ToUpper();
            string CompteLibelle = "";
            if (Cpt.Length > 1)
            {
                CompteLibelle = Cpt[1].Trim();
            }
            Line.Append(Compte);
            Line.Append(",");
            Line.Append(",");
            // The label is wrapped in double quotes, so the comma between LibelleBon and the
            // account label stays inside one field.
            Line.Append("\"");
            Line.Append(LibelleBon);
            if (LibelleBon != "")
            {
                Line.Append(", ");
            }
            Line.Append(FormatString.Style(CompteLibelle));
            Line.Append("\"");
            Line.Append(',');
            Line.Append("\"\"");
            Line.Append(',');
            decimal MontantTotal = Reader.GetDecimal(6);
            switch (Type)
            {
                // Same sign rule as SQLWriteNormal, expressed as markers. Type '1' gets C when the
                // total is zero or positive, and D with the value negated when it is negative.
                // Types '2' and '3' get D when zero or positive and C when negative; for example,
                // a tax total of -5.99 is written 5.99,C with TailleDecimal 2.
                case "1":
                    if (MontantTotal < 0)
                    {
                        Line.AppendFormat(this._Format, "{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "},D", -MontantTotal);
                    }
                    else
                    {
                        Line.AppendFormat(this._Format, "{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "},C", MontantTotal);
                    }
                    break;
                case "2":
                case "3":
                    if (MontantTotal >= 0)
                    {
                        Line.AppendFormat(this._Format, "{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "},D", MontantTotal);
                    }
                    else
                    {
                        Line.AppendFormat(this._Format, "{0:n" + this._Data.UserParam.Comportement.TailleDecimal + "},C", -MontantTotal);
                    }
                    break;
            }
            Line.Append(",");
            Line.Append(",");
            // The currency field comes from CronArgsCompta.Monnaies and is the same on every line
            // of the run.
            Line.Append(this._Data.CronArgsCompta.Monnaies);
            Line.Append(",");
            Line.Append(",");
            Line.Append(",");
            Line.Append(Reader.GetString(8));
            Line.Append(",");
            ListLine.Add(Line.ToString());
            // Records the header in DicEnt the same way SQLWriteNormal does, guarded against the
            // repeated rows of one header.
            if (!this._Data.DicEnt.ContainsKey("l-" + Reader.GetString(7)))
            {
                this._Data.DicEnt.Add("l-" + Reader.GetString(7), true);
            }
            return ListLine;
        }
    }
}
