using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using logger;
using RepCommon;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Classe qui permet de gérer les instructions de MAJ
    /// </summary>
    public class InstMaj : InstructionIU
    {
        /// <summary>
        /// Variable de stockage de l'état de la MAJ
        /// </summary>
        bool _Fixe;

        /// <summary>
        /// Définit si la MAJ doit écraser la valeur en courant ou doit s'effectuer par incrémentation
        /// </summary>
        [XmlAttribute("Fixe"), DefaultValue(false)]
        public bool Fixe
        {
            get { return _Fixe; }
            set { _Fixe = value; }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public InstMaj() {}
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="table">Table</param>
        /// <param name="No_Interne">No_Interne</param>
        /// <param name="Fixe">État du champ à modifier</param>
        /// <param name="Field">Champ de la MAJ</param>
        public InstMaj(string table, string No_Interne, bool Fixe, params Field[] Field)
            : base(table, Field)


        {
            _Fields.Add(new Field("no_" + table, No_Interne));
            _Fixe = Fixe;
        }

        /// <summary>
        /// Double les apostrophes d'une valeur placée dans une chaîne SQL
        /// </summary>
        /// <param name="Valeur">Valeur à échapper</param>
        /// <returns>Valeur échappée</returns>
        private static string EchapperSQL(object Valeur)
        {
            return Convert.ToString(Valeur).Replace("'", "''");
        }

        /// <summary>
        /// Cette méthode retourne la commande sql associé a l'instruction
        /// </summary>
        /// <returns>Instruction sql</returns>
        protected internal override string _SqlQuery()
        {

            string CurSql = String.Format("UPDATE {0} SET {1} WHERE no_{0} = '{2}'", _Table, "{0}", "{1}");
            string valeur = "";

            foreach (Field F in this.Fields)
            {
                if (F.Champ.IndexOf("no_") < 0)
                {
                    if (_Fixe)
                    {
                        valeur += String.Format(" , {0} = '{1}'", F.Champ, EchapperSQL(F.Value));
                    }
                    else
                    {
                        valeur += String.Format(" , {0} = {0} + '{1}'", F.Champ, EchapperSQL(F.Value));
                    }
                }
            }


            if (valeur.Length > 0)
            {
                valeur = valeur.Substring(2);
            }
            else
            {
                throw new UEG_Exception(0x1000059, new object[] { });
            }

            CurSql = string.Format(CurSql,
                valeur,
                EchapperSQL(this.Fields.ValeurChamp(ChampInterne())));

            return CurSql;
        }

        /// <summary>
        /// Permet d'effectuer la MAJ sur la base du magasin
        /// </summary>
        /// <param name="Operation">Opération</param>
        /// <param name="Version">Version</param>
        /// <param name="NoReturns">Permet de recopier les instructions</param>
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {

            /// Intialisation des variables
            _InitEnvironement(Operation);

            NoReturn NoReturn = new NoReturn(this, Table);

            _ChangeNumeroKey();
            // exécution de la requête
            string CurSql = _SqlQuery();

            IDbCommand Command = _Operation._SqlConnection.CreateCommand();

            if (CurSql.Length > 0)
            {
                // Intialisation de la requête
                Command.CommandText = CurSql;
                // exécution de la requête
                try
                {
                    if (Command.ExecuteNonQuery() < 1)
                    {
                        throw new UEG_Exception(0x1000045, new object[] { "" });
                    }
                }
                catch (Exception Exc_)
                {
                    throw new UEG_Exception(Exc_, 0x1000033, new object[] { CurSql });
                }
            }

            TypeInstruction = TypeInstruction.Replicateur;
            NoReturns.Add(NoReturn);
        }
    }
}
