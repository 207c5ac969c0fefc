namespace RepMetier
{
    /// <summary>
    /// Classe de gestion de contexte pour s'assurer qu'une table sera lu (qu'une seul fois) pour un même contexte (ie: Transaction, (request ou reponse) )
    /// </summary>
    public class ContexteDeLecture
    {
        #region Variables
        /// <summary>
        /// Gestion des instances de classe table pour un même contexte
        /// </summary>
        internal readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<long, TClassTable>> DicClassTable = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<long, TClassTable>>();
        /// <summary>
        /// Per-read information, cleared by InitRead before each read while the table instances
        /// stay in the context.
        /// </summary>
        internal readonly RepMetier.Lecteur.DicInfoLecture InfoLectures = new RepMetier.Lecteur.DicInfoLecture();
        /// <summary>
        /// Keyed by name and holds int ordinals; InitRead does not clear it.
        /// </summary>
        internal readonly System.Collections.Generic.Dictionary<string, int> DicOrdinal = new System.Collections.Generic.Dictionary<string, int>();
        #endregion

        #region ContexteDeLecture
        /// <summary>
        /// Construit le contexte d'une table (tout appel est accessible via le context notamment les jointures non réutilisées)
        /// </summary>       
        public ContexteDeLecture()
        {

        }
        #endregion

        #region InitRead
        /// <summary>
        /// Initialise les varaibles pour la lecture
        /// </summary>
        internal void InitRead()
        {
            // Only the read information is reset, so TClassTable instances already loaded in this
            // context are reused and a table is not read twice.
            InfoLectures.Clear();           
        }
        #endregion
    }
}
