/*
 * Loads countries (number, name, province, ISO code) from the pays table as read-only objects.
 * GetSqlFields and CreateFromDataReader share the alias_column naming, so the mapper can read
 * country columns from any query built with that list. CreateFromNos runs the IN query through a
 * SQLDirectReader whose static handler fills the list held in ContextData. CreateFromNo returns
 * the first result, or null when none matched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TemplateObjet;
using RepGestionSQL;

namespace InfosReaders
{
    public class InfosPays
    {
        #region Fields
        public string NoPays
        {
            get { return _NoPays; }
        }
        /// <summary>
        /// The name is stored in _Libelle and is read from the pays column.
        /// </summary>
        public string Nom
        {
            get { return _Libelle; }
        }
        public string Province
        {
            get { return _Province; }
        }
        public string CodeISO
        {
            get { return _CodeISO; }
        }
        /// <summary>
        /// Pour les cas ou il y a un new SearchCriteriaFiche/new Devis SEANS création
        /// </summary>
        public static InfosPays Empty
        { get { return new InfosPays(); } }
        /// <summary>
        /// Instances are created only by the static members. Empty gives a new instance on each
        /// call, with all fields set to empty strings.
        /// </summary>
        private InfosPays()
        { }

        private string _NoPays = "";
        private string _Libelle = "";
        private string _Province = "";
        private string _CodeISO = "";
        #endregion

        #region Fields methods

        /// <summary>
        /// For alias p this yields p.no_pays AS p_no_pays, p.pays AS p_pays and so on. It ends with
        /// a space so FROM can follow directly.
        /// </summary>
        public static string GetSqlFields(string pays_alias)
        {
            return String.Format("{0}.no_pays AS {0}_no_pays, {0}.pays AS {0}_pays, {0}.province AS {0}_province, {0}.codeiso AS {0}_codeiso ", pays_alias);
        }

        #endregion

        #region Load

        /// <summary>
        /// Returns null, not Empty, when no country has that number.
        /// </summary>
        public static InfosPays CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No)
        {
            InfosPays[] infos = CreateFromNos(LoadingTraitment, SqlPool, No);
            if (infos.Length < 1)
                return null;
            return infos[0];
        }

        /// <summary>
        /// Where is the already formatted IN list, and the alias p must match the row handler.
        /// </summary>
        private static string _GetQuery(string Where)
        {
            return "SELECT " + InfosPays.GetSqlFields("p") + " FROM pays AS p WHERE no_pays IN (" + Where + ")";
        }

        public static InfosPays[] CreateFromNos
            (ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, params string[] Nos)
        {
            // The static handler gets the list through ContextData and fills it during Execute.
            SQLDirectReader Contexte1 = new SQLDirectReader(SqlPool, _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            List<InfosPays> returnlist = new List<InfosPays>();
            Contexte1.ContextData = returnlist;
            Contexte1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Contexte1.Execute(LoadingTraitment);
            return returnlist.ToArray();
        }


        public static InfosPays CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, string No)
        {
            InfosPays[] infos = CreateFromNos(LoadingTraitment, SqlConnection, No);
            if (infos.Length < 1)
                return null;
            return infos[0];
        }

        public static InfosPays[] CreateFromNos
            (ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, params string[] Nos)
        {
            SQLDirectReader Contexte1 = new SQLDirectReader(SqlConnection, _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            List<InfosPays> returnlist = new List<InfosPays>();
            Contexte1.ContextData = returnlist;
            Contexte1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Contexte1.Execute(LoadingTraitment);
            return returnlist.ToArray();
        }

        /// <summary>
        /// Maps every row with alias p and calls CancelCheck before each one.
        /// </summary>
        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosPays> returnlist = (List<InfosPays>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                returnlist.Add(InfosPays.CreateFromDataReader("p", SqlDataResult.DataReader));
            }
        }

        /// <summary>
        /// Columns are looked up by their alias-prefixed names.
        /// </summary>
        public static InfosPays CreateFromDataReader(string pays_alias, IDataReader DataReader)
        {
            InfosPays nouv = new InfosPays();
            nouv._NoPays = DataReader.GetString(DataReader.GetOrdinal(pays_alias+"_no_pays"));
            // If the number read is null, the method returns a new Empty instead of the partly
            // filled object, and the other three columns are not read.
            if (nouv._NoPays == null)
                return Empty;
            nouv._Libelle = DataReader.GetString(DataReader.GetOrdinal(pays_alias + "_pays"));
            nouv._Province = DataReader.GetString(DataReader.GetOrdinal(pays_alias + "_province"));
            nouv._CodeISO = DataReader.GetString(DataReader.GetOrdinal(pays_alias + "_codeiso"));
            return nouv;
        }

        #endregion
    }
}
