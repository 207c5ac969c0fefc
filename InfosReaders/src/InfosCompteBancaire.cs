/*
 * Loads bank accounts together with their bank and that bank's country through one query that
 * joins comptebanque, banque and pays. The select list is this type's columns followed by
 * InfosBanque.GetSqlFields. CreateFromDataReader mirrors that order: it reads the account columns
 * by its alias, then hands the bank part to InfosBanque. CreateFromNos runs the query through a
 * SQLDirectReader whose static handler fills the list held in ContextData. All rows of one result
 * share a single InfosReaderAntiDoubleInstance. CreateFromNo keeps only the first row, or returns
 * null.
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
    public class InfosCompteBancaire
    {
        #region Fields
        public string NoCompteBancaire
        {
            get { return _NoCompteBancaire; }
        }
        public string Nom
        {
            get { return _Nom; }
        }
        public string Domiciliation
        {
            get { return _Domiciliation; }
        }
        public string CodeBanque
        {
            get { return _CodeBanque; }
        }
        public string CodeGuichet
        {
            get { return _CodeGuichet; }
        }
        public string NumeroCompte
        {
            get { return _NumeroCompte; }
        }
        public string CleRIB
        {
            get { return _CleRIB; }
        }

        /// <summary>
        /// Joins bank code, branch code, account number and key with single spaces, so empty parts
        /// still leave their separators. For Empty the result is three spaces.
        /// </summary>
        public string RIB
        {
            get{return _CodeBanque+" "+_CodeGuichet+" "+_NumeroCompte+" "+_CleRIB;}
        }

        /// <summary>
        /// Le type (voir les constantes CST_CBTYPE...)
        /// </summary>
        public int TypeBanque
        {
            get { return _TypeBanque; }
        }

        public int Flag
        {
            get { return _Flag; }
        }

        /// <summary>
        /// Attention ! peut être d'un Null object
        /// </summary>
        public InfosBanque Banque
        {
            get { return _Banque; }
        }

        /// <summary>
        /// Pour les cas ou il y a un new SearchCriteriaFiche/new Devis SEANS création
        /// </summary>
        public static InfosCompteBancaire Empty
        { get { return new InfosCompteBancaire(); } }
        /// <summary>
        /// Fields are set only by CreateFromDataReader. Empty returns a new instance on each call,
        /// with empty strings, zero type and flag, and InfosBanque.Empty as its bank.
        /// </summary>
        private InfosCompteBancaire()
        { }

        private string _NoCompteBancaire = "";
        private string _Nom = "";
        private string _Domiciliation = "";
        private string _CodeBanque = "";
        private string _CodeGuichet = "";
        private string _NumeroCompte = "";
        private string _CleRIB = "";
        private int _TypeBanque;
        private int _Flag;
        /// <summary>
        /// Starts as InfosBanque.Empty so an unloaded account still has a bank object. After
        /// loading it holds whatever InfosBanque.CreateFromDataReader or MakeUnique returned.
        /// </summary>
        private InfosBanque _Banque = InfosBanque.Empty;
        #endregion

        #region Fields methods

        /// <summary>
        /// The bank and country column list is appended before String.Format runs, so the whole
        /// text is formatted with compte_alias as {0}. The three aliases must be the same ones
        /// later given to CreateFromDataReader.
        /// </summary>
        public static string GetSqlFields(string compte_alias, string banque_alias, string banquepays_alias)
        {
            return String.Format(
                "{0}.no_comptebanque AS {0}_no_comptebanque, {0}.nom AS {0}_nom, {0}.domiciliation AS {0}_domiciliation, {0}.codebanque AS {0}_codebanque, {0}.codeguichet AS {0}_codeguichet, {0}.numerocompte AS {0}_numerocompte, {0}.clerib AS {0}_clerib, {0}.typebanque AS {0}_typebanque, {0}.flag AS {0}_flag, "
                    +InfosBanque.GetSqlFields(banque_alias, banquepays_alias)
                    , compte_alias);
        }

        #endregion

        #region Load

        /// <summary>
        /// Returns null when no account matches the number; otherwise it returns the first row.
        /// </summary>
        public static InfosCompteBancaire CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No)
        {
            InfosCompteBancaire[] infos = CreateFromNos(LoadingTraitment, SqlPool, No);
            if (infos.Length < 1)
                return null;
            return infos[0];
        }

        /// <summary>
        /// The left joins keep an account row even when it has no bank, or its bank has no country;
        /// the missing columns then come back null. The aliases c, b and p must match the handler.
        /// </summary>
        private static string _GetQuery(string Where)
        {
            return "SELECT " + InfosCompteBancaire.GetSqlFields("c", "b", "p")
                + " FROM comptebanque AS c"
                + " LEFT JOIN banque AS b ON (b.no_banque = c.no_banque)"
                + " LEFT JOIN pays AS p ON (p.no_pays = b.no_pays)"
                + " WHERE no_comptebanque IN (" + Where + ")";
        }

        public static InfosCompteBancaire[] CreateFromNos
            (ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, params string[] Nos)
        {
            SQLDirectReader Contexte1 = new SQLDirectReader(SqlPool, _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            List<InfosCompteBancaire> returnlist = new List<InfosCompteBancaire>();
            // The static handler receives the list through ContextData and fills it during
            // Execute. The array is read only after Execute returns.
            Contexte1.ContextData = returnlist;
            Contexte1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Contexte1.Execute(LoadingTraitment);
            return returnlist.ToArray();
        }


        public static InfosCompteBancaire CreateFromNo(ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, string No)
        {
            InfosCompteBancaire[] infos = CreateFromNos(LoadingTraitment, SqlConnection, No);
            if (infos.Length < 1)
                return null;
            return infos[0];
        }

        public static InfosCompteBancaire[] CreateFromNos
            (ProgressTraitment LoadingTraitment, IDbConnection SqlConnection, params string[] Nos)
        {
            // Same flow as the pool overload, but the reader is built on one given connection.
            SQLDirectReader Contexte1 = new SQLDirectReader(SqlConnection, _GetQuery(RepCommon.StringSQL.GenerationIN(Nos)));
            List<InfosCompteBancaire> returnlist = new List<InfosCompteBancaire>();
            Contexte1.ContextData = returnlist;
            Contexte1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Contexte1.Execute(LoadingTraitment);
            return returnlist.ToArray();
        }

        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosCompteBancaire> returnlist = (List<InfosCompteBancaire>)Reader.ContextData;
            // One tracker per result, passed to every row, so MakeUnique works across all the
            // banks read in this call.
            InfosReaderAntiDoubleInstance antiDoubleInstances = new InfosReaderAntiDoubleInstance();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                returnlist.Add(InfosCompteBancaire.CreateFromDataReader("c", "b", "p", SqlDataResult.DataReader, antiDoubleInstances));
            }
        }

        public static InfosCompteBancaire CreateFromDataReader(string compte_alias, string banque_alias, string banquepays_alias, IDataReader DataReader, InfosReaderAntiDoubleInstance antiDoubleInstances)
        {
            InfosCompteBancaire nouv = new InfosCompteBancaire();
            nouv._NoCompteBancaire = DataReader.GetString(DataReader.GetOrdinal(compte_alias + "_no_comptebanque"));
            nouv._Nom = DataReader.GetString(DataReader.GetOrdinal(compte_alias + "_nom"));
            nouv._Domiciliation = DataReader.GetString(DataReader.GetOrdinal(compte_alias + "_domiciliation"));
            nouv._CodeBanque = DataReader.GetString(DataReader.GetOrdinal(compte_alias + "_codebanque"));
            nouv._CodeGuichet = DataReader.GetString(DataReader.GetOrdinal(compte_alias + "_codeguichet"));
            nouv._NumeroCompte = DataReader.GetString(DataReader.GetOrdinal(compte_alias + "_numerocompte"));
            nouv._CleRIB = DataReader.GetString(DataReader.GetOrdinal(compte_alias+"_clerib"));
            // typebanque and flag are read with GetInt32, so those columns must come back as
            // integers.
            nouv._TypeBanque = DataReader.GetInt32(DataReader.GetOrdinal(compte_alias+"_typebanque"));
            nouv._Flag = DataReader.GetInt32(DataReader.GetOrdinal(compte_alias + "_flag"));

            // The same reader row and tracker go to InfosBanque first. MakeUnique may then replace
            // the bank; with a null tracker the bank is kept as built.
            nouv._Banque = InfosBanque.CreateFromDataReader(banque_alias, banquepays_alias, DataReader, antiDoubleInstances);
            if (antiDoubleInstances != null)
                nouv._Banque = antiDoubleInstances.MakeUnique(nouv._Banque);
            return nouv;
        }

        #endregion

        #region ToString
        /// <summary>
        /// Both ToString forms return the account name styled by FormatString.Style. The parameters
        /// do not change the result.
        /// </summary>
        public override string ToString()
        {
            return FormatString.Style(_Nom);
        }

        public string ToString(ParamsValues UserParam)
        {
            return FormatString.Style(_Nom);
        }
        #endregion
    }
}
