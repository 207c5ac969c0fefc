/*
 * Loads product lines (critmod rows) by number and renders their labels as display text.
 * CreateFromNos builds one SELECT that joins critmod to its model, four level tables and two
 * site-specific label tables. It runs the query through SQLDirectReader, and a row callback turns
 * each row into an instance with CreateFromDataReader. GetSqlFields and CreateFromDataReader share
 * one column-naming scheme (table alias, underscore, column), so both must get the same aliases.
 * Fields are set only inside CreateFromDataReader; outside code reads them through getters, and
 * the two ToString overloads and FormatCritere format them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using RepGestionSQL;
using TemplateObjet;

namespace InfosReaders
{
    /// <summary>
    /// Product line (critmod) labels, joined from model, four level tables and the site-specific
    /// label tables.
    /// </summary>
    public class InfosProduit
    {
        #region Private fields
        /// <summary>
        /// Every field starts as an empty string or 0, so an instance from Empty holds no labels.
        /// ToString() on it returns "".
        /// </summary>
        private String _NoCritmod = "";
        private String _CodeModele = "";
        private String _Niv1Libelle = "";
        private String _Niv2Libelle = "";
        private String _Niv3Libelle = "";
        private String _Niv4Libelle = "";
        private String _LibelleInternet = "";
        private int _Encombrement = 0;
        private string _NoSequencePhoto = "";
        #endregion
        #region Public Properties
        public string NoCritmod { get { return _NoCritmod; } }
        public String CodeModele { get { return _CodeModele; } }
        public int Encombrement { get { return _Encombrement; } }
        public String Niv1Libelle { get { return _Niv1Libelle; } }
        public String Niv2Libelle { get { return _Niv2Libelle; } }
        public String Niv3Libelle { get { return _Niv3Libelle; } }
        public String Niv4Libelle { get { return _Niv4Libelle; } }
        public string LibelleInternet { get { return _LibelleInternet; } }
        public string NoSequencePhoto { get { return _NoSequencePhoto; } }
        #endregion
        #region To string method
        /// <summary>
        /// Model code first, then each non-empty level after a space. With code "R12", level 1
        /// "Robe", level 3 "Ete" and the other levels empty, the part before the internet label is
        /// "R12 Robe Ete".
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_CodeModele);
            // Only empty strings are skipped here; this test does not skip a null label.
            if (_Niv1Libelle != "")
                sb.Append(" " + _Niv1Libelle);
            if (_Niv2Libelle != "")
                sb.Append(" " + _Niv2Libelle);
            if (_Niv3Libelle != "")
                sb.Append(" " + _Niv3Libelle);
            if (_Niv4Libelle != "")
                sb.Append(" " + _Niv4Libelle);
            // Appended with no separator, so it runs straight onto the last label.
            sb.Append(_LibelleInternet);
            return sb.ToString();
        }
        /// <summary>
        /// Every label passes through StylePrenom. Unlike the levels, the internet label is
        /// appended without an emptiness test.
        /// </summary>
        public string ToString(string Separateur)
        {
            StringBuilder sb = new StringBuilder();
            // Here the internet label comes first, with each non-empty level after it, separated
            // by Separateur.
            sb.Append(TemplateObjet.API.FormatString.StylePrenom(_LibelleInternet));
            if (_Niv1Libelle != "")
            {
                sb.Append(Separateur);
                sb.Append(TemplateObjet.API.FormatString.StylePrenom(_Niv1Libelle));
            }
            if (_Niv2Libelle != "")
            {
                sb.Append(Separateur);
                sb.Append(TemplateObjet.API.FormatString.StylePrenom(_Niv2Libelle));
            }
            if (_Niv3Libelle != "")
            {
                sb.Append(Separateur);
                sb.Append(TemplateObjet.API.FormatString.StylePrenom(_Niv3Libelle));
            }
            if (_Niv4Libelle != "")
            {
                sb.Append(Separateur);
                sb.Append(TemplateObjet.API.FormatString.StylePrenom(_Niv4Libelle));
            }
            return sb.ToString();
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Each access builds a new instance, so callers of Empty never share one object. With the
        /// private constructor, the only ways to get an instance are Empty and
        /// CreateFromDataReader.
        /// </summary>
        public static InfosProduit Empty { get { return new InfosProduit(); } }
        private InfosProduit() { }
        #endregion
        #region Request sql builder
        /// <summary>
        /// Donner comme alias les alias necessaires
        /// </summary>
        public static String GetSqlFields(string critmod_alias, string modele_alias, string niv1_alias, string niv2_alias, string niv3_alias, string niv4_alias, string sicrit_alias, string simod_alias)
        {
            // Placeholders {0}-{7} follow the parameter order, so swapping arguments silently
            // swaps the columns.
            string select_fields = string.Format("{0}.no_critmod AS {0}_no_critmod, {0}.no_sequencephoto AS {0}_no_sequencephoto, {2}.libelle AS {2}_libelle,{3}.libelle AS {3}_libelle,{4}.libelle AS {4}_libelle,{5}.libelle AS {5}_libelle,{0}.libelle AS {0}_libelle,{1}.libelle AS {1}_libelle,{6}.libelle AS {6}_libelle,{7}.libelle AS {7}_libelle,{1}.code_modele AS {1}_code_modele, {1}.encombrement AS {1}_encombrement",
                critmod_alias, modele_alias, niv1_alias, niv2_alias, niv3_alias, niv4_alias, sicrit_alias, simod_alias);
            // With aliases "c" and "m", the list contains c.no_critmod AS c_no_critmod and
            // m.encombrement AS m_encombrement, the exact names CreateFromDataReader asks
            // GetOrdinal for. Two equal aliases would produce two columns with the same name.
            return select_fields;
        }
        #endregion
        #region Loading
        #region Loading from no_critmod
        /// <summary>
        /// SqlPool and NoSite come in the opposite order from CreateFromNos, and they are swapped
        /// back in the call. Returns null when no row matched. If the joins return several rows,
        /// only the first is kept.
        /// </summary>
        public static InfosProduit CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string NoSite,
            String No)
        {
            InfosProduit[] Readers = CreateFromNos(LoadingTraitment, NoSite, SqlPool, No);
            if (Readers.Length < 1)
                return null;
            return Readers[0];
        }

        /// <summary>
        /// A number with no critmod row is simply missing from the result. Rows come back in the
        /// order the database returns them, which need not follow Nos.
        /// </summary>
        public static InfosProduit[] CreateFromNos(ProgressTraitment LoadingTraitment, string NoSite, ISqlConnectionsPool SqlPool,
            params String[] Nos)
        {
            #region Query
            // The site list is built once and used in both site-specific joins, so only labels for
            // NoSite are fetched.
            string siteIN = RepCommon.StringSQL.GenerationIN(new string[] { NoSite });
            // The LEFT JOINs keep a critmod row even when its model, a level or a site label row
            // is missing. Those columns then come back as NULL.
            SQLDirectReader Reader = new SQLDirectReader(SqlPool,
                "SELECT " + InfosProduit.GetSqlFields("c", "m", "n1", "n2", "n3", "n4", "sicrit", "simod")
           + " FROM critmod AS c"
           + " LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) "
           + " LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) "
           + " LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) "
           + " LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) "
           + " LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4) "
           + " LEFT JOIN si_critmod AS sicrit ON (sicrit.no_critmod = c.no_critmod AND sicrit.no_si_site IN (" + siteIN + ")) "
           + " LEFT JOIN si_modele AS simod ON (simod.no_modele = c.no_modele AND simod.no_si_site IN (" + siteIN + "))"
           + " WHERE c.no_critmod IN (" + RepCommon.StringSQL.GenerationIN(Nos) + ")");
            #endregion
            // The list travels to the static callback through ContextData. The handler is attached
            // before Execute, and the list is read as soon as Execute returns.
            List<InfosProduit> ListObject = new List<InfosProduit>();
            Reader.ContextData = ListObject;
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
            Reader.Execute(LoadingTraitment);
            return ListObject.ToArray();
        }

        private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfosProduit> ListObject = (List<InfosProduit>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                // CancelCheck runs before each row is built, so a cancellation is looked at once
                // per row.
                Reader.CancelCheck();
                // These aliases must stay the same as those CreateFromNos passes to GetSqlFields,
                // or GetOrdinal will not find the columns.
                ListObject.Add(CreateFromDataReader("c", "m", "n1", "n2", "n3", "n4", "sicrit", "simod", SqlDataResult.DataReader));
            }
        }
        #endregion
        #region DataReader
        /// <summary>
        /// Reads the current row of DataReader and does not advance it. Every column name is the
        /// given alias plus a suffix, as produced by GetSqlFields with the same aliases.
        /// </summary>
        public static InfosProduit CreateFromDataReader(string alias_critmod, string alias_modele, string alias_niv1, string alias_niv2, string alias_niv3, string alias_niv4, String sicrit_alias, String simod_alias, IDataReader DataReader)
        {
            InfosProduit New = new InfosProduit();
            New._NoCritmod = DataReader.GetString(DataReader.GetOrdinal(alias_critmod + "_no_critmod"));
            New._NoSequencePhoto = DataReader.GetString(DataReader.GetOrdinal(alias_critmod + "_no_sequencephoto"));
            New._CodeModele = DataReader.GetString(DataReader.GetOrdinal(alias_modele + "_code_modele"));
            New._Niv1Libelle = DataReader.GetString(DataReader.GetOrdinal(alias_niv1 + "_libelle"));
            New._Niv2Libelle = DataReader.GetString(DataReader.GetOrdinal(alias_niv2 + "_libelle"));
            New._Niv3Libelle = DataReader.GetString(DataReader.GetOrdinal(alias_niv3 + "_libelle"));
            New._Niv4Libelle = DataReader.GetString(DataReader.GetOrdinal(alias_niv4 + "_libelle"));
            // Encombrement comes from the model table, read as a 32-bit integer.
            New._Encombrement = DataReader.GetInt32(DataReader.GetOrdinal(alias_modele + "_encombrement"));

            // A site-specific label, when not empty, takes the place of the general one. With no
            // matching site row, the LEFT JOIN leaves this column NULL.
            string critmod_lib = DataReader.IsDBNull(DataReader.GetOrdinal(sicrit_alias + "_libelle")) ? "" : DataReader.GetString(DataReader.GetOrdinal(sicrit_alias + "_libelle"));
            if (critmod_lib == "")
                critmod_lib = DataReader.GetString(DataReader.GetOrdinal(alias_critmod + "_libelle"));
            // The model label uses the same rule as the critmod label: the site row wins when
            // present and non-empty, otherwise the general modele label is used.
            string modele_lib = DataReader.IsDBNull(DataReader.GetOrdinal(simod_alias + "_libelle")) ? "" : DataReader.GetString(DataReader.GetOrdinal(simod_alias + "_libelle"));
            if (modele_lib == "")
                modele_lib = DataReader.GetString(DataReader.GetOrdinal(alias_modele + "_libelle"));
            // Trim removes the space left when one of the two labels is empty. For model "Robe"
            // and an empty critmod label, the result is "Robe".
            New._LibelleInternet = (modele_lib + " " + critmod_lib).Trim();
            return New;
        }
        #endregion
        #endregion
        /// <summary>
        /// Joins the four level labels in level order, separated by ", ". With levels 1 and 3 shown
        /// and labels "Robe" and "Ete", the result is "Robe, Ete". An empty label that is shown
        /// still adds its separator: two shown empty labels give ", ".
        /// </summary>
        public string FormatCritere(TemplateObjet.ParamsControl.ParamsValues UserParams)
        {
            StringBuilder sb = new StringBuilder();
            // Value 0 or 1 shows the level; any other value hides it.
            if (UserParams.Comportement.UNiveau1 == 1 || UserParams.Comportement.UNiveau1 == 0)
                sb.AppendFormat("{0}, ", Niv1Libelle);
            if (UserParams.Comportement.UNiveau2 == 1 || UserParams.Comportement.UNiveau2 == 0)
                sb.AppendFormat("{0}, ", Niv2Libelle);
            if (UserParams.Comportement.UNiveau3 == 1 || UserParams.Comportement.UNiveau3 == 0)
                sb.AppendFormat("{0}, ", Niv3Libelle);
            if (UserParams.Comportement.UNiveau4 == 1 || UserParams.Comportement.UNiveau4 == 0)
                sb.AppendFormat("{0}, ", Niv4Libelle);
            // Every level adds ", ", so TrimEnd followed by removing one comma drops only the last
            // separator: "A, B, " becomes "A, B".
            string rt = sb.ToString().TrimEnd();
            // When no level is shown the builder stays empty, rt is "", and "" is returned.
            if (rt.EndsWith(","))
                rt = rt.Substring(0, rt.Length - 1);
            return rt;

        }
    }
}
