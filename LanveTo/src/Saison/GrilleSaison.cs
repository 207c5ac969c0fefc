using System;



namespace LanveTo.Saison
{
    #region GrilleSaison
    /// <summary>
    /// Structure publique des informations sur une saison
    /// </summary> 
    public class GrilleSaison
    {
        /// <summary>
        /// Le libellé de la saison
        /// </summary>
        public string Libelle = "";
        /// <summary>
        /// Code de la saison
        /// </summary>
        public string No_Saison = "";
        /// <summary>
        /// Both fields start as empty strings, never null.
        /// </summary>
        public GrilleSaison()
        {
        }
    }
    #endregion
    #region EventSaison
    /// <summary>
    /// Carries the season that was entered to event handlers.
    /// </summary>
    public class EventArgsSaison : EventArgs
    {
        /// <summary>
        /// Grille de la saison saisie
        /// </summary>
        public GrilleSaison GrilleSaison;
        /// <summary>
        /// Evénement de la saison saisie
        /// </summary>
        public EventArgsSaison()
        {

        }
        /// <summary>
        /// Crée les informations d'une saison saisie
        /// </summary>
        /// <param name="GrilleSaison"></param>
        public EventArgsSaison(GrilleSaison GrilleSaison)
        {
            // The reference is kept as given, so handlers see the caller's instance.
            this.GrilleSaison = GrilleSaison;
        }
    } 
    #endregion
}
