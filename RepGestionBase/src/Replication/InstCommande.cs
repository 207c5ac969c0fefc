using System;
using System.Xml.Serialization;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Classe qui permet de gérer les instructions de passé sous forme de commande SQL
    /// </summary>
    public class InstCommande : InstructionIU
    {
        /// <summary>
        /// Variable de stockage de la commande SQL
        /// </summary>
        string _CommandeSQL = "";

        /// <summary>
        /// Commande SQL à effectuer
        /// </summary>
        [XmlAttribute("ComSQL")]
        public string CommandeSQL
        {
            get { return _CommandeSQL; }
            set { _CommandeSQL = value; }
        }

        /// <summary>
        /// Variable de stockage du numéro interne à passer
        /// </summary>
        string _No_Interne = "" ;

        /// <summary>
        /// Numéro interne à passer
        /// </summary>
        [XmlAttribute("No")]
        public string No_Interne
        {
            get { return _No_Interne; }
            set { _No_Interne = value; }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public InstCommande() { }
        
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="Table">Table</param>
        /// <param name="CommandeSQL">Commande SQL à passe</param>
        public InstCommande(string Table, string CommandeSQL)
        {
            _Table = Table;
            _CommandeSQL = CommandeSQL;
       }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="Table">Table</param>
        /// <param name="CommandeSQL">Commande SQL à passe</param>
        /// <param name="No_Interne">Numéro interne à passer</param>
        public InstCommande(string Table, string CommandeSQL, string No_Interne)
            : this(Table, CommandeSQL)
        {
            _No_Interne = No_Interne;
       }

        /// <summary>
        /// Construction de la commande SQL
        /// </summary>
        /// <returns>Commande SQL</returns>
        protected internal override string _SqlQuery()
        {
            return String.Format(CommandeSQL, Fields.ValeurChamp(ChampInterne()));
        }

        /// <summary>
        /// Recopier la commande sur le lien
        /// </summary>
        /// <param name="Operation">Opération</param>
        /// <param name="Version">Version</param>
        /// <param name="NoReturns">Stockage des instructions</param>
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            /// Intialisation des variables
            _InitEnvironement(Operation);

            NoReturn NoReturn = new NoReturn(this, Table);

            if (_No_Interne != "")
            {
                Fields.Add(new Field(ChampInterne(), _No_Interne));
            }

            _ChangeNumeroKey();

            _Execute();

            TypeInstruction = RepCommon.TypeInstruction.Replicateur;
            // passage des sous-instructions
            if (Instructions.Count > 0)
            {
                foreach (Instruction CurInstructions in Instructions)
                {
                    CurInstructions._WriteSql(Operation, Version, NoReturns);
                }
            }

            NoReturns.Add(NoReturn);
        }

    }
}
