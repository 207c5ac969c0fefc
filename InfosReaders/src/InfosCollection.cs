/*
 * Loads collection records (number, label, start date) from the collection table and exposes them
 * as read-only objects. GetSqlFields and CreateFromDataReader share one column naming rule: the
 * alias, an underscore, then the column name. Because of that, rows from any query built with
 * GetSqlFields can be mapped by CreateFromDataReader. CreateFromNos builds an IN query and hands
 * it to a SQLDirectReader whose static handler fills the list held in ContextData. CreateFromNo
 * wraps CreateFromNos for a single number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using RepGestionSQL;
using RepCommon;

namespace InfosReaders
{
    public class InfosCollection : IInfosReader
    {
        #region Fields
        public string NoCollection
        {
            get { return _NoCollection; }
        }
        public string Libelle
        {
            get { return _Libelle; }
        }
        public DateTime DateDebut
        {
            get { return _DateDebut; }
        }
        /// <summary>
        /// Pour les cas ou il y a un new SearchCondition/new Devis SEANS création
        /// </summary>
        public static InfosCollection Empty
        { get { return new InfosCollection(); } }
        /// <summary>
        /// Instances are built only by the static members. Fields are either filled by
        /// CreateFromDataReader or left at their defaults, as in Empty, which makes a new object on
        /// every access.
        /// </summary>
        private InfosCollection()
        { }

        private string _NoCollection = "";
        private string _Libelle = "";
        /// <summary>
        /// The default start date is the construction time, so Empty carries the time it was
        /// created rather than a fixed value.
        /// </summary>
        private DateTime _DateDebut = DateTime.Now;
        #endregion

        #region Fields methods

        /// <summary>
        /// Ends with a space so FROM can follow directly. For alias c it yields c.libelle AS
        /// c_libelle and so on. UPPER makes the date come back as text, which CreateFromDataReader
        /// reads with GetString.
        /// </summary>
        public static string GetSqlFields(string collection_alias)
        {
            return String.Format("{0}.no_collection AS {0}_no_collection, {0}.libelle AS {0}_libelle, UPPER({0}.date_debut) AS {0}_date_debut "
                    , collection_alias);
        }

        #endregion

        #region Load

        /// <summary>
        /// Returns null, not Empty, when no collection has that number; otherwise it returns the
        /// first row.
        /// </summary>
        public static InfosCollection CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No)
        {
            InfosCollection[] infos = CreateFromNos(LoadingTraitment, SqlPool, No);
            if (infos.Length < 1)
                return null;
            return infos[0];
        }

        /// <summary>
        /// Where must already be a formatted value list from StringSQL.GenerationIN. The alias c
        /// here must match the one used in the row handler.
        /// </summary>
        private static string _GetQuery(string Where)
        {
            return "SELECT " + InfosCollection.GetSqlFields("c") 
                + " FROM collection AS c WHERE no_collection IN (" + Where + ")";
        }

        public static InfosCollection[] CreateFromNos
            (ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, params string[] Nos)
        {
            SQLDirectReader Contexte1 = new SQLDirectReader(SqlPool, _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            List<InfosCollection> returnlist = new List<InfosCollection>();
            // The handler is static, so the target list travels through ContextData and is filled
            // during Execute. The array is taken only after Execute returns.
            Contexte1.ContextData = returnlist;
            Contexte1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Contexte1.Execute(LoadingTraitment);
            return returnlist.ToArray();
        }


        public static InfosCollection CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, string No)
        {
            InfosCollection[] infos = CreateFromNos(LoadingTraitment, SqlConnection, No);
            if (infos.Length < 1)
                return null;
            return infos[0];
        }

        public static InfosCollection[] CreateFromNos
            (ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, params string[] Nos)
        {
            SQLDirectReader Contexte1 = new SQLDirectReader(SqlConnection, _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            List<InfosCollection> returnlist = new List<InfosCollection>();
            Contexte1.ContextData = returnlist;
            Contexte1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Contexte1.Execute(LoadingTraitment);
            return returnlist.ToArray();
        }

        /// <summary>
        /// Maps every row with alias c, matching _GetQuery, and calls CancelCheck before each row.
        /// </summary>
        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosCollection> returnlist = (List<InfosCollection>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                returnlist.Add(InfosCollection.CreateFromDataReader("c", SqlDataResult.DataReader));
            }
        }

        /// <summary>
        /// Columns are found by their alias-prefixed names, so order in the select list does not
        /// matter. The date text is converted by StringSQL.FromSQLDateTime.
        /// </summary>
        public static InfosCollection CreateFromDataReader(string collection_alias, IDataReader DataReader)
        {
            InfosCollection nouv = new InfosCollection();
            nouv._NoCollection = DataReader.GetString(DataReader.GetOrdinal(collection_alias + "_no_collection"));
            nouv._Libelle = DataReader.GetString(DataReader.GetOrdinal(collection_alias + "_libelle"));
            nouv._DateDebut = StringSQL.FromSQLDateTime(DataReader.GetString(DataReader.GetOrdinal(collection_alias + "_date_debut")));
            return nouv;
        }

        #endregion

        #region ToString
        /// <summary>
        /// Display text is the label passed through FormatString.Style; UserParam does not change
        /// it.
        /// </summary>
        public string ToString(ParamsValues UserParam)
        {
            return FormatString.Style(_Libelle);
        }
        #endregion
    }
}
