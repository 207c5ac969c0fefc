using System;
using System.Collections.Generic;

namespace RepMetier
{
    /// <summary>
    /// Objet définissant un critère supplémentaire pour la lecture d'une classe.
    /// </summary>
    public class ChampWhere
    {
        /// <summary>
        /// Alias du champ
        /// </summary>
        public readonly String Alias;
        /// <summary>
        /// Condition permetant de remplire le where de lecture
        /// </summary>
        public readonly String Condition;

        /// <summary>
        /// Private so that both the alias and the condition must be given.
        /// </summary>
        private ChampWhere() { }

        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="Alias">Alias du champs</param>
        /// <param name="Condition">Condition de lecture sous la forme d'un expression ES1
        /// Syntaxe : [Alias du champ][Virgule][Nomade qui peut être at_lecture.ou at_ecriture][Virgule][Nomade qui contient la valeur]"
        /// Exemple : "at_famille,at_lecture.selection,at_lecture.fam_selection"</param>
        public ChampWhere(String Alias, String Condition)
        {
            this.Alias = Alias;
            this.Condition = Condition;
        }

        /// <summary>
        /// Convertis un tableau de ChampWhere en Dictionary
        /// </summary>
        /// <param name="ChampWhere">Tableau à convertir</param>
        public static Dictionary<string, ChampWhere> DicChampWhere(ChampWhere[] ChampWhere)
        {
            Dictionary<string, ChampWhere> DicChampWhere = new Dictionary<string, ChampWhere>();

            foreach (ChampWhere CW in ChampWhere)
            {
                // Two criteria with the same alias make Add throw ArgumentException; a null array
                // throws when the loop starts.
                DicChampWhere.Add(CW.Alias, CW);
            }


            return DicChampWhere;
        }
    }
}
