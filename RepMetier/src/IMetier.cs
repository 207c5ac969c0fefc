namespace RepMetier
{
    /// <summary>
    /// Common contract for business objects: load with where clauses, save with or without reload,
    /// reset to new, and detect changes.
    /// </summary>
    public interface IMetier
    {
        /// <summary>
        /// Chargement du métier
        /// </summary>
        /// <param name="ContexteMetier">Le contexte pour le métier</param>
        /// <param name="ChampWheres">Les expressions / Clauses Where</param>
        void Load(RepGestionBase.ContexteMetier ContexteMetier, params ChampWhere[] ChampWheres);
        /// <summary>
        /// Saugevarde
        /// </summary>
        /// <param name="ContexteMetier">Le contexte pour le métier</param>
        /// <param name="Reload">Si vrai le métier est rechargé</param>
        void Sauvegarde(RepGestionBase.ContexteMetier ContexteMetier,bool Reload);
        /// <summary>
        /// Saugevarde
        /// </summary>
        /// <param name="ContexteMetier">Le contexte pour le métier</param>
        void Sauvegarde(RepGestionBase.ContexteMetier ContexteMetier);
        /// <summary>
        /// Nouveau Métier
        /// </summary>
        void NewMetier();
        /// <summary>
        /// Modification des données du métier ?
        /// </summary>
        /// <returns></returns>
        bool IsModification();

    }
}
