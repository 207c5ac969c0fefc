using System;

namespace Listes
{
    /// <summary>
    /// Evenemnts appelés lorsque les colonnes changent
    /// </summary>
    public class EventArgsColonneChange : EventArgs 
    {
        public int Colonne ;

        /// <summary>
        /// Colonne stays 0 with this constructor.
        /// </summary>
        public EventArgsColonneChange()
        {
        }

        public EventArgsColonneChange(int colonne)
        {
            Colonne = colonne;
        }
    }


    /// <summary>
    /// Evenemnts appelés lorsque les colonnes changent pour le treeview seulement!
    /// </summary>
    public class EventArgsNiveauChange : EventArgs
    {
        public EventArgsNiveauChange()
        {
        }

    }
    
}
