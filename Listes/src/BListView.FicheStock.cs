namespace Listes
{
    // Named by 009 FicheStock (and 081 PlanAchat's designer for LigneColorFix).
    public partial class BListView
    {
        /// <summary>
        /// Garde les couleurs de lignes posées par la fenêtre : UpdateIU ne les remplace plus par
        /// celles du thème de l'utilisateur.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool LigneColorFix
        {
            get { return _LigneColorFix; }
            set { _LigneColorFix = value; }
        }

        /// <summary>
        /// Epaisseur du bord de la liste (écart entre le contrôle et sa zone cliente), que les
        /// fenêtres ajoutent deux fois pour dimensionner un panneau à quelques lignes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DistanceAvecleBord
        {
            get { return (Height - ClientSize.Height) / 2; }
        }
    }
}
