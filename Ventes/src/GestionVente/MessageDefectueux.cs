using System;
using System.Windows.Forms;
using ObnoTor;

using GestionBase;
using GestionBase.ClassWrite;

    namespace Ventes.GestionVente
{
    /// <summary>
    /// Formulaire permettant la saisie du message de défectueux de l'article
    /// </summary>
    public partial class MessageDefectueux : VForm
    {
        #region Variables
	    private TDetVte _Detvte = null;
        #endregion Variables

        #region Constructeur
        /// <summary>
        /// Constructeur du formulaire
        /// </summary>
        public MessageDefectueux()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Surcharge du constructeur
        /// </summary>
        /// <param name="Detvte"></param>
        public MessageDefectueux(TDetVte Detvte)
            : this()
        {
            _Detvte = Detvte;
            vTextBox1.Text = Detvte.MessageDefectueux;
        }

        #endregion Constructeur

        #region Gestion des evenements
        private void vAnnuler_Click(object sender, EventArgs e)
        {
            // Closes without writing back, so the line keeps its previous note.
            Close();
        }

		private void vOk_Click(object sender, EventArgs e)
		{
			// Only non-empty text is stored and closes the form; whitespace alone passes. Empty
			// text leaves the note unchanged and keeps the dialog open.
			if (vTextBox1.Text != "")
			{
                // _Detvte is set only by the TDetVte constructor, so the dialog must be built
                // through it.
                _Detvte.MessageDefectueux = vTextBox1.Text;
                Close();
            }
			else
				new VCtrlHotSpot(vTextBox1, 150994945);
		}
        #endregion Gestion des evenements

        #region Méthodes
		/// <summary>
		/// Appel de la boîte de dialogue
		/// </summary>
		public static void Appel(TDetVte Detvte, Form Form)
		{
			// Lines not marked defective get no dialog.
			if (Detvte.Defectueux)
			{
				MessageDefectueux messageDefectueux = new MessageDefectueux(Detvte);
				messageDefectueux.ShowOwned (Form);
			}
		}
        #endregion Méthodes
    }
}
