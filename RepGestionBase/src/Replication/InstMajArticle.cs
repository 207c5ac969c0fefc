/*
 * Builds and runs one SQL UPDATE on the article table for the row whose no_article matches the
 * key. Depending on Fixe, it either overwrites each given column or appends the given text to the
 * column's current value. The constructor stores the key and column values in Fields, _SqlQuery
 * turns them into statement text, and _WriteSql executes it on the operation's connection and
 * records a NoReturn.
 */
using System;
using System.Data;
using logger;
using RepCommon;
using RepGestionSQL;
using System.Xml.Serialization;
using System.ComponentModel;
using RepGestionBase.Replication.Utilities;

namespace RepGestionBase.Replication
{
    public class InstMajArticle : InstructionIU
    {
        /// <summary>
        /// When true, each column is set to the given value; when false, the value is concatenated
        /// onto the column's existing content.
        /// </summary>
        protected bool _Fixe;
        [XmlAttribute("Fixe")]
        [DefaultValue(false)]
        public bool Fixe { get { return _Fixe; } set { _Fixe = value; } }

        public InstMajArticle()
        {
        }

        public InstMajArticle(string No_Interne, bool Fixe, params Field[] Field)
            : base("article", new Field("no_article", No_Interne))
        {
            Fields.Add(Field);
            _Fixe = Fixe;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien; null stays null.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected internal override string _SqlQuery()
        {
            string Formatter = "UPDATE article SET {0} WHERE no_article = '{1}'";
            string Set = "";

            foreach (Field value in Fields)
            {
                if (value.Champ != "no_article")
                {
                    if (_Fixe)
                        Set += string.Format(" , {0} = '{1}'", value.Champ, EscapeSql(value.Value));
                    else
                        Set += string.Format(" , {0} = {0} + '{1}'", value.Champ, EscapeSql(value.Value));
                }
            }

            // Each clause was prefixed with " ,", so dropping two characters turns " , a = 'x' , b
            // = 'y'" into " a = 'x' , b = 'y'"; when no column besides the key was given, the
            // update is refused with an error code.
            if (Set.Length > 0)
                Set = Set.Substring(2);
            else
                throw new UEG_Exception(16777305);

            return string.Format(Formatter, Set, EscapeSql(Fields.ValeurChamp("no_article")));
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);

            /* Construction d'un retour en cas de succès
             * .Contient le numéro interne qui vient en plus des champs (Table.Champ.Valeur)
             * .Contient la Table
             * .Contient un tableau de champs dit valeur, valeur-valeur, valeur-valeur-valeur autorisé
             */

            NoReturn Return = new NoReturn(this, Table);

            _ChangeNumeroKey();

            string Insert = _SqlQuery();
            IDbCommand sqlCommand = _Operation._SqlConnection.CreateCommand();

            if (Insert.Length > 0)
            {
                sqlCommand.CommandText = Insert;
                try
                {
                    // An update that touches no row counts as an error; the catch below catches it
                    // and rewraps it together with the statement text.
                    if (sqlCommand.ExecuteNonQuery() < 1)
                        throw new UEG_Exception(16777285, "");
                }
                catch (Exception ex)
                {
                    throw new UEG_Exception(ex, 16777267, Insert);
                }
            }

            TypeInstruction = TypeInstruction.Replicateur;

            NoReturns.Add(Return);
        }

    }
}
