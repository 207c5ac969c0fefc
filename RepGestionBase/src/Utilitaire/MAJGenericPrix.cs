/*
 * Lets MAJGeneric subclasses look up a reference article's purchase price, sales price and tax
 * multipliers for a critmod, a store and a size. GuessPrice runs a narrow query first, and a
 * broader same-model query only if the first gives no usable prices. ReadPrix_DatasTraitment turns
 * the first row of either query into an InfoArticle.
 */
using System;
using System.Data;
using System.Text;
using RepCommon;
using RepGestionSQL;
using Field = RepGestionBase.Replication.Field;
using Instruction = RepGestionBase.Replication.Instruction;

namespace RepGestionBase.Utilitaire
{
    public abstract class MAJGenericPrix : MAJGeneric
    {

        /// <summary>
        /// Price data of one article. As filled here, pa2, pahc2 and pv2 are always zero, and taxe1
        /// and taxe2 hold 1 + rate multipliers.
        /// </summary>
        protected class InfoArticle
        {
            public string no_article;
            public decimal pa, pahc, pa2, pahc2, pv, pv2, taxe1, taxe2;
        }

        /// <summary>
        /// The first query takes articles of the same critmod in the same store, nearest size first
        /// by the gap between libtaille ordre values; for a requested ordre 3, an ordre 4 comes
        /// before an ordre 1. pv comes from the default tarification and only when it is positive.
        /// A tax rate applies only if DatesTaxes falls in [date_debut, date_fin).
        /// </summary>
        protected InfoArticle GuessPrice(string No_Critmod, string No_Magasin, string No_LibTaille, DateTime DatesTaxes)
        {
            StringBuilder strBuSql = new StringBuilder();
            // COALESCE turns a missing rate into a multiplier of 1; a rate of 0.2 gives 1.2.
            strBuSql.Append("SELECT a.no_article, a.no_magasin, a.no_critmod, t.ordre, a.pa, a.pa_hc, p.pv, 1 + COALESCE(tt1.taux, 0), 1 + COALESCE(tt2.taux, 0) ");
            strBuSql.Append("FROM article AS a LEFT JOIN libtaille AS t ON (t.no_libtaille = a.no_libtaille) ");
            strBuSql.AppendFormat("LEFT JOIN libtaille AS ot ON (ot.no_libtaille = '{0}') ", SqlText(No_LibTaille));
            strBuSql.AppendFormat("LEFT JOIN prix_tarification AS p ON (p.no_article = a.no_article AND p.no_tarification = '{0}' AND p.pv > 0) ", SqlText(_Environment.UserParams.Comportement.TarificationDefaut));
            strBuSql.Append("LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
            strBuSql.Append("LEFT JOIN modele AS mod ON (mod.no_modele = c.no_modele) ");
            strBuSql.Append("LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin) ");
            strBuSql.Append("LEFT JOIN taxe AS t1 ON (t1.no_groupe_taxe = mod.no_groupe_taxe AND t1.no_pays = mag.no_pays AND t1.ordre = 1) ");
            strBuSql.Append("LEFT JOIN taxe AS t2 ON (t2.no_groupe_taxe = mod.no_groupe_taxe AND t2.no_pays = mag.no_pays AND t2.ordre = 10) ");
            strBuSql.AppendFormat("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = t1.no_taxe AND tt1.date_debut <= '{0}' AND tt1.date_fin > '{0}') ", StringSQL.FormatSQLDate(DatesTaxes));
            strBuSql.AppendFormat("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = t2.no_taxe AND tt2.date_debut <= '{0}' AND tt2.date_fin > '{0}') ", StringSQL.FormatSQLDate(DatesTaxes));
            strBuSql.AppendFormat("WHERE a.no_critmod = '{0}' AND a.no_magasin = '{1}' ORDER BY ABS(t.ordre - ot.ordre)", SqlText(No_Critmod), SqlText(No_Magasin));
            SQLDirectReader sqlDirectReader = new SQLDirectReader(_SqlConnection, strBuSql.ToString());
            sqlDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
            sqlDirectReader.Execute();
            InfoArticle rInfos = (InfoArticle)sqlDirectReader.ContextReturnData;
            // The handler sets an InfoArticle even when there are no rows, leaving pa and pv zero.
            // A zero purchase or sales price also triggers the wider search.
            if (rInfos == null || rInfos.pa == 0.0M || rInfos.pv == 0.0M)
            {
                strBuSql = new StringBuilder();
                strBuSql.Append("SELECT a.no_article, a.no_magasin, a.no_critmod, t.ordre, a.pa, a.pa_hc, p.pv, 1 + COALESCE(tt1.taux, 0), 1 + COALESCE(tt2.taux, 0) ");
                strBuSql.Append("FROM article AS a LEFT JOIN libtaille AS t ON (t.no_libtaille = a.no_libtaille) ");
                strBuSql.AppendFormat("LEFT JOIN prix_tarification AS p ON (p.no_article = a.no_article AND p.no_tarification = '{0}' AND p.pv > 0) ", SqlText(_Environment.UserParams.Comportement.TarificationDefaut));
                strBuSql.Append("LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
                strBuSql.Append("LEFT JOIN modele AS mod ON (mod.no_modele = c.no_modele) ");
                strBuSql.Append("LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin) ");
                strBuSql.Append("LEFT JOIN taxe AS t1 ON (t1.no_groupe_taxe = mod.no_groupe_taxe AND t1.no_pays = mag.no_pays AND t1.ordre = 1) ");
                strBuSql.Append("LEFT JOIN taxe AS t2 ON (t2.no_groupe_taxe = mod.no_groupe_taxe AND t2.no_pays = mag.no_pays AND t2.ordre = 10) ");
                strBuSql.AppendFormat("LEFT JOIN tauxtaxe AS tt1 ON (tt1.no_taxe = t1.no_taxe AND tt1.date_debut <= '{0}' AND tt1.date_fin > '{0}') ", StringSQL.FormatSQLDate(DatesTaxes));
                strBuSql.AppendFormat("LEFT JOIN tauxtaxe AS tt2 ON (tt2.no_taxe = t2.no_taxe AND tt2.date_debut <= '{0}' AND tt2.date_fin > '{0}') ", StringSQL.FormatSQLDate(DatesTaxes));
                strBuSql.AppendFormat("LEFT JOIN libtaille AS ot ON (ot.no_libtaille = '{0}') ", SqlText(No_LibTaille));
                // The fallback takes any article of the same model, ordered by closeness of store
                // key, then size, then critmod key. Its result is returned even if its prices are
                // still zero.
                strBuSql.AppendFormat("WHERE c.no_modele IN (SELECT m.no_modele FROM critmod AS m WHERE m.no_critmod = '{0}') ORDER BY ABS(a.no_magasin - '{1}'), ABS(t.ordre - ot.ordre), ABS(a.no_critmod - '{0}')", SqlText(No_Critmod), SqlText(No_Magasin));
                sqlDirectReader = new SQLDirectReader(_SqlConnection, strBuSql.ToString());
                sqlDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadPrix_DatasTraitment);
                sqlDirectReader.Execute();
                rInfos = (InfoArticle)sqlDirectReader.ContextReturnData;
            }
            return rInfos;
        }

        /// <summary>
        /// Takes only the first row, which the ORDER BY makes the closest match. CancelCheck lets a
        /// cancelled treatment stop the read.
        /// </summary>
        private void ReadPrix_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            InfoArticle rInfos = new InfoArticle();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // GetDecimal reads a null column as zero, so a row without a default-tarification
                // price gives a zero pv.
                rInfos.pa = SqlDataResult.DataReader.GetDecimal(4);
                rInfos.pahc = SqlDataResult.DataReader.GetDecimal(5);
                rInfos.pv = SqlDataResult.DataReader.GetDecimal(6);
                rInfos.pa2 = 0;
                rInfos.pahc2 = 0;
                rInfos.pv2 = 0;
                rInfos.taxe1 = SqlDataResult.DataReader.GetDecimal(7);
                rInfos.taxe2 = SqlDataResult.DataReader.GetDecimal(8);
                break;
            }
            Reader.ContextReturnData = rInfos;
        }

    }

}
