namespace MelnoBex
{
    using System.Windows.Forms;

    /// <summary>
    /// Champ de saisie de texte enrichi avec affichage en double tampon
    /// </summary>
    public class VRichTextBox : RichTextBox
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public VRichTextBox()
            : base()
        {
            // Painting everything in WM_PAINT into an off-screen buffer avoids the separate
            // background erase, which causes flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Initialisation des composants
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
