namespace Listes
{
    public partial class BListView
    {
        /// <summary>
        /// Indique qu'un filtre est actif sur la liste : son cadre est alors dessiné en rouge.
        /// (Lu et écrit par 005 Browse et son onglet PopFiltre.)
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool ActifFiltre
        {
            get { return _ActifFiltre; }
            set { _ActifFiltre = value; Invalidate(); }
        }

        /// <summary>
        /// Autorise les petites fenêtres (recherche, onglet des filtres) au-dessus de la liste.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(true)]
        public bool FenetrePop
        {
            get { return _FenetrePop; }
            set { _FenetrePop = value; }
        }
    }
}
