/*
 * Loads pricing records, each a label with start and end dates, from the tarification table into
 * read-only InfosTarification objects. _GetQuery builds the query, either for every row or
 * filtered by a list of numbers. The query runs through a SQLDirectReader whose ContextData holds
 * the result list, and the DatasTraitment handler reads each row with CreateFromDataReader. There
 * is no country join here, so no duplicate-instance helper is passed along.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using RepGestionSQL;
using TemplateObjet;

namespace InfosReaders
{
    public class InfosTarification
    {
        #region Private fields
        private String _NoTarification = "";
        private String _Libelle = "";
        /// <summary>
        /// Both dates stay at DateTime.MinValue unless set from a row, which is what Empty carries.
        /// </summary>
        private DateTime _DateDebut;
        private DateTime _DateFin;
        #endregion
        #region Public Properties
        public String NoTarification { get { return _NoTarification; } }
        public String Libelle { get { return _Libelle; } }
        public DateTime DateDebut { get { return _DateDebut; } }
        public DateTime DateFin { get { return _DateFin; } }
        #endregion
        #region To string method
        /// <summary>
        /// Each read returns a new blank instance, so Empty values are never the same reference.
        /// </summary>
        public static InfosTarification Empty { get { return new InfosTarification(); } }

        private InfosTarification() { }
        #endregion
        #region Constructors
        #endregion
        #region Request sql builder

        /// <summary>
        /// With alias t it gives t.no_tarification AS t_no_tarification, t.libelle AS t_libelle,
        /// t.date_debut AS t_date_debut, t.date_fin AS t_date_fin, ending in a space so FROM can
        /// follow directly.
        /// </summary>
        public static String GetSqlFields(String tarification_alias)
        {
            return
            String.Format("{0}.no_tarification AS {0}_no_tarification, {0}.libelle AS {0}_libelle, {0}.date_debut AS {0}_date_debut, {0}.date_fin AS {0}_date_fin ",
            tarification_alias);
        }
        #endregion
        #region Loading
        #region Loading from no_tarification
        public static InfosTarification CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
            String No)
        {
            InfosTarification[] Readers = CreateFromNos(LoadingTraitment, SqlPool, No);
            // An unknown number gives null, not Empty.
            if (Readers.Length < 1)
                return null;
            return Readers[0];
        }
        static String _GetQuery()
        {
            // Selects every row with no WHERE clause; the alias t must match the one passed to
            // CreateFromDataReader in loadFromNo_DatasTraitment.
            return "SELECT " + InfosTarification.GetSqlFields("t") + " FROM tarification AS t ";
        }
        static String _GetQuery(string Where)
        {
            // Where is inserted as given inside IN (...), so callers pass the list built by
            // StringSQL.GenerationIN.
            return _GetQuery() + " WHERE no_tarification IN (" + Where + ")";
        }
        public static InfosTarification[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool,
            params String[] Nos)
        {
            #region Query
            SQLDirectReader Reader = new SQLDirectReader(SqlPool,
                _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            #endregion
            List<InfosTarification> ListObject = new List<InfosTarification>();
            Reader.ContextData = ListObject;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);
            return ListObject.ToArray();
        }

        public static InfosTarification CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
            String No)
        {
            InfosTarification[] Readers = CreateFromNos(LoadingTraitment, SqlConnection, No);
            if (Readers.Length < 1)
                return null;
            return Readers[0];
        }
        public static InfosTarification[] CreateFromNos(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection,
            params String[] Nos)
        {
            #region Query
            SQLDirectReader Reader = new SQLDirectReader(SqlConnection,
                _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            #endregion
            List<InfosTarification> ListObject = new List<InfosTarification>();
            Reader.ContextData = ListObject;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);
            return ListObject.ToArray();
        }

        /// <summary>
        /// Loads every pricing row, in whatever order the database returns them, since the query
        /// has no ORDER BY.
        /// </summary>
        public static InfosTarification[] CreateFromBase(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection)
        {
            #region Query
            SQLDirectReader Reader = new SQLDirectReader(SqlConnection,
                _GetQuery());
            #endregion
            List<InfosTarification> ListObject = new List<InfosTarification>();
            // Set before Execute, because the handler casts ContextData back to this list and
            // appends to it.
            Reader.ContextData = ListObject;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);
            return ListObject.ToArray();
        }
        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosTarification> ListObject = (List<InfosTarification>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                ListObject.Add(CreateFromDataReader("t", SqlDataResult.DataReader));
            }
        }
        #endregion
        #region DataReader
        public static InfosTarification CreateFromDataReader(String tarification_alias, IDataReader DataReader)
        {
            InfosTarification New = new InfosTarification();
            New._NoTarification = DataReader.GetString(DataReader.GetOrdinal(tarification_alias + "_no_tarification"));
            New._Libelle = DataReader.GetString(DataReader.GetOrdinal(tarification_alias + "_libelle"));
            // Dates are read as typed DateTime values, unlike the company date, which is parsed
            // from text.
            New._DateDebut = DataReader.GetDateTime(DataReader.GetOrdinal(tarification_alias + "_date_debut"));
            New._DateFin = DataReader.GetDateTime(DataReader.GetOrdinal(tarification_alias + "_date_fin"));
            return New;
        }
        #endregion
        #endregion
        public override string ToString()
        {
            // Both overloads return the label passed through FormatString.Style.
            return TemplateObjet.API.FormatString.Style(_Libelle);
        }
        public string ToString(TemplateObjet.ParamsControl.ParamsValues UserParam)
        {
            return TemplateObjet.API.FormatString.Style(_Libelle);
        }
    }
}
