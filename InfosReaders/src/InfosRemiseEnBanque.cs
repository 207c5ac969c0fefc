/*
 * Loads bank remittance headers together with their bank account, the account's bank and that
 * bank's country. GetSqlFields and _GetQuery produce columns named alias_column, and
 * CreateFromDataReader reads them back by those names, so the aliases er, c, b and p in the query
 * and in the row handler must stay identical. The CreateFromNo(s) overloads differ only in taking
 * a connection pool or an open connection; each runs the query through SQLDirectReader, whose
 * handler loadFromNo_DatasTraitment appends one object per row to the list passed as ContextData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RepGestionSQL;

using System.Data;
using System.Data.SqlClient;

using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;

using RepCommon;

namespace InfosReaders
{
    public class InfosRemiseEnBanque
    {
        private string _NoEntRemiseBanque = "";
        public string NoEntRemiseBanque
        {
            get
            {
                return _NoEntRemiseBanque;
            }
        }

        /// <summary>
        /// Defaults such as the current time and InfosCompteBancaire.Empty survive only on
        /// instances from Empty; CreateFromDataReader overwrites all five fields.
        /// </summary>
        private DateTime _Date = DateTime.Now;
        public DateTime Date
        {
            get
            {
                return _Date;
            }
        } 

        private string _Libelle = "";
        public string Libelle
        {
            get
            {
                return _Libelle;
            }
        }

        private string _CodeRemise = "";
        public string CodeRemise
        {
            get
            {
                return _CodeRemise;
            }
        }

        private InfosCompteBancaire _CompteBancaire = InfosCompteBancaire.Empty;
        public InfosCompteBancaire CompteBancaire
        {
            get
            {
                return _CompteBancaire;
            }
        }

        public static InfosRemiseEnBanque Empty
        {
            get
            {
                return new InfosRemiseEnBanque();
            }
        }

        /// <summary>
        /// The private constructor leaves Empty and CreateFromDataReader as the only ways to obtain
        /// an instance.
        /// </summary>
        private InfosRemiseEnBanque() { }
        #region   

        /// <summary>
        /// Example: alias er yields er.date AS er_date; the account, bank and country columns are
        /// appended by InfosCompteBancaire.GetSqlFields under their own aliases.
        /// </summary>
        public static string GetSqlFields(string entremisebanque_alias, string compte_alias, string banque_alias,
                                                                       string banquepays_alias)
        {
            return string.Format("{0}.no_entremisebanque AS {0}_no_entremisebanque, {0}.date AS {0}_date, {0}.code_remise AS {0}_code_remise,"
                                 + " {0}.libelle AS {0}_libelle, " + InfosCompteBancaire.GetSqlFields(compte_alias, banque_alias, banquepays_alias)
                                 , entremisebanque_alias);
        }

        /// <summary>
        /// Returns null when no row matches and otherwise the first object read.
        /// </summary>
        public static InfosRemiseEnBanque CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
            string No)
        {
            InfosRemiseEnBanque[] toReturn = CreateFromNos(LoadingTraitment, SqlPool, new string[] { No });
            if (toReturn.Length<1)
	        {
		        return null;
	        }
            return toReturn[0];
        }

        private static string _GetQuery(string Where)
        {
            // LEFT JOINs keep a remittance even when its account, bank or country row is missing;
            // the IN list arrives already built by StringSQL.GenerationIN.
            return "SELECT " + GetSqlFields("er", "c", "b", "p") + " FROM entremisebanque AS er"
                             + " LEFT JOIN comptebanque AS c ON (c.no_comptebanque = er.no_comptebanque)"
                             + " LEFT JOIN banque AS b ON (b.no_banque = c.no_banque)"
                             + " LEFT JOIN pays AS p ON (p.no_pays = b.no_pays)"
                             + " WHERE no_entremisebanque IN (" + Where + ")";
        }

        public static InfosRemiseEnBanque[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, params string[] Nos)
        {
            SQLDirectReader reader = new SQLDirectReader(SqlPool, _GetQuery(StringSQL.GenerationIN(Nos)));
            List<InfosRemiseEnBanque> LstData = new List<InfosRemiseEnBanque>();

            // ContextData must be set before Execute, since the handler casts it back to the list
            // it fills.
            reader.ContextData = LstData;

            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);

            reader.Execute(LoadingTraitment);

            return LstData.ToArray();
        }

        public static InfosRemiseEnBanque CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
            string No)
        {
            InfosRemiseEnBanque[] toReturn = CreateFromNos(LoadingTraitment, SqlConnection, new string[] { No });
            if (toReturn.Length<1)
	        {
		        return null;
	        }
            return toReturn[0];
        }

        public static InfosRemiseEnBanque[] CreateFromNos(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, params string[] Nos)
        {
            SQLDirectReader reader = new SQLDirectReader(SqlConnection, _GetQuery(StringSQL.GenerationIN(Nos)));
            List<InfosRemiseEnBanque> LstData = new List<InfosRemiseEnBanque>();

            reader.ContextData = LstData;

            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);

            reader.Execute(LoadingTraitment);

            return LstData.ToArray();
        }

        static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosRemiseEnBanque> lstdata = (List<InfosRemiseEnBanque>)Reader.ContextData;
            // A fresh instance per result set makes every remittance of one load that points at
            // the same account number share one InfosCompteBancaire object.
            InfosReaderAntiDoubleInstance antidoubles = new InfosReaderAntiDoubleInstance();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                lstdata.Add(CreateFromDataReader("er", "c", "b", "p", SqlDataResult.DataReader, antidoubles));
            }
        }

        /// <summary>
        /// Reads by column name, so it works on any result set carrying these aliased columns, such
        /// as a wider join. Passing null for antiDoubleInstances skips sharing and keeps the
        /// freshly built account.
        /// </summary>
        public static InfosRemiseEnBanque CreateFromDataReader(string entremisebanque_alias, string compte_alias, string banque_alias, string banquepays_alias,
            IDataReader DataReader, InfosReaderAntiDoubleInstance antiDoubleInstances)
        {
            InfosRemiseEnBanque toReturn = new InfosRemiseEnBanque();

            toReturn._NoEntRemiseBanque = DataReader.GetString(DataReader.GetOrdinal(entremisebanque_alias + "_no_entremisebanque"));
            // The date column is read as text and converted with StringSQL.FromSQLDateTime.
            toReturn._Date = StringSQL.FromSQLDateTime(DataReader.GetString(DataReader.GetOrdinal(entremisebanque_alias + "_date")));
            toReturn._CodeRemise = DataReader.GetString(DataReader.GetOrdinal(entremisebanque_alias + "_code_remise"));
            toReturn._Libelle = DataReader.GetString(DataReader.GetOrdinal(entremisebanque_alias + "_libelle"));
            toReturn._CompteBancaire = InfosCompteBancaire.CreateFromDataReader(compte_alias, banque_alias, banquepays_alias, DataReader, antiDoubleInstances);
            
            if (antiDoubleInstances != null)
                toReturn._CompteBancaire = antiDoubleInstances.MakeUnique(toReturn._CompteBancaire);

            return toReturn;
        }

        #endregion

        public override string ToString()
        {
            return FormatString.Style(_CodeRemise);
        }

        /// <summary>
        /// Both ToString overloads return the styled remittance code; the ParamsValues argument is
        /// not used.
        /// </summary>
        public string ToString(ParamsValues UserParam)
        {
            return FormatString.Style(_CodeRemise);
        }
    }
}
