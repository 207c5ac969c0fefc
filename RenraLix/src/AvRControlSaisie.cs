using System;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using MelnoBex;

namespace RenraLix
{
    /// <summary>
    /// Etend ControlSaisie avec un contrôle de recherche.
    /// </summary>
    public class AvRControlSaisie : ControlSaisie
    {
        //************************************************************* Attributs
        /// <summary>
        /// Contrôle de saisie.
        /// </summary>
        protected AvRecherche _AvRecherche;

        //************************************************************* Propriétés
        /// <summary>
        /// Retourne le code du libelle.
        /// </summary>
        public virtual string Choix
        {
            get { return _AvRecherche.Choix; }
            set { _AvRecherche.Choix = value; }
        }

        /// <summary>
        /// Récupère ou définit la police de caractères associée au contrôle.
		/// </summary>
		public override Font Font
        {
            get { return _AvRecherche.vSaisieText.Font; }
            set { _AvRecherche.vSaisieText.Font = value; }
        }

        /// <summary>
        /// Récupère ou définit la couleur d'arrière-plan du contrôle.
        /// </summary>
        public override Color BackColor
        {
            get { return _AvRecherche.BackColor; }
            set { _AvRecherche.BackColor = value; }
        }

        /// <summary>
        /// Retourne les données associés a la ligne de recherche (appeler après validation).
        /// </summary>
        public object[] Donnees
        {
            get { return _AvRecherche.Donnees; }
        }

        /// <summary>
        /// Retourne ou définit les données.
        /// </summary>
        public override object Donnee
        {
            // The getter builds a new two-element array on each call. Index 0 is the text typed in
            // the search box and index 1 is the selected code (Choix). The setter expects the same
            // layout.
            get { return new object[2] { _AvRecherche.vSaisieText.Text, _AvRecherche.Choix }; }
            set
            {
                object[] lDonnees;

                // Anything that is not an object array, including null, falls back to two empty
                // strings, so FixeValeur always receives strings.
                lDonnees = new object[] {"",""};
                if (value is object[])
                    lDonnees = (object[])value;
                // The list is dropped down, the parent repainted and focus given before the value
                // is fixed. FixeValeur takes the code first and the label second, which is the
                // reverse of the array order.
                _AvRecherche.DroppedDown();
                Parent.Update();
                _AvRecherche.Focus();
                _AvRecherche.FixeValeur(Convert.ToString(lDonnees[1]), Convert.ToString(lDonnees[0]));
            }
        }

        /// <summary>
        /// Retourne le texte le plus récemment entré dans la zone de texte.
        /// </summary>
        public override string Text
        {
            // Text is read back through Donnee, so it is the typed text at index 0. With this
            // class's getter the array always has two elements, so the empty branch is not
            // reached.
            get { return ((object[])Donnee).Length > 0 ? ((object[])Donnee)[0].ToString() : ""; }
        }

        /// <summary>
        /// Retourne ou définit la position courante du point d'insertion ou le premier caractère du texte sélectionné
        /// dans la zone de texte.
        /// </summary>
        public override int SelectionStart
        {
            get { return _AvRecherche.vSaisieText.SelectionStart; }
            set { _AvRecherche.vSaisieText.SelectionStart = value; }
        }

        /// <summary>
        /// Retourne ou définit le nombre de caractères sélectionnés dans la zone de texte.
        /// </summary>
        public override int SelectionLength
        {
            get { return _AvRecherche.vSaisieText.SelectionLength; }
            set { _AvRecherche.vSaisieText.SelectionLength = value; }
        }

		/// <summary>
		/// Longueur du texte saisi.
		/// </summary>
		public override int TextLength
		{
			get { return _AvRecherche.vSaisieText.Text.Length; }
		}

        /// <summary>
        /// The search control fills the whole client area. ISize runs here and again on every
        /// Resize to keep it that way.
        /// </summary>
        public AvRControlSaisie()
			: base()
        {
            _AvRecherche = new AvRecherche();
            InitializeComponent();
            Controls.Add(_AvRecherche);
            _AvRecherche.BringToFront();
            ISize();
            TailleMin = 23;
            _AvRecherche.vSaisieText.TextChanged += new EventHandler(vSaisieText_TextChanged);
        }

        /// <summary>
        /// Same setup as the default constructor, but it uses a search control supplied by the
        /// caller and adds it to this control's Controls collection.
        /// </summary>
        public AvRControlSaisie(AvRecherche AvRecherche)
            : base()
        {
            _AvRecherche = AvRecherche;
            InitializeComponent();
            Controls.Add(_AvRecherche);
            _AvRecherche.BringToFront();
            ISize();
            TailleMin = 23;
            _AvRecherche.vSaisieText.TextChanged += new EventHandler(vSaisieText_TextChanged);
        }

		/// <summary>
		/// Keeps the list column scrolled into view while the user types.
		/// </summary>
		private void vSaisieText_TextChanged(object sender, EventArgs e)
		{
			EnsureVisibleColumn();
		}

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EditBoxSaisie
            // 
            this.Name = "EditBoxSaisie";
            this.Resize += new System.EventHandler(this.AvRControlSaisie_Resize);
            this.ResumeLayout(false);

        }

        private void AvRControlSaisie_Resize(object sender, System.EventArgs e)
        {
            ISize();
        }

        public override void SelectAll()
        {
            _AvRecherche.vSaisieText.SelectAll();
        }

        private void ISize()
        {
            _AvRecherche.SetBounds(0, 0, Width, Height);
        }

        /// <summary>
        /// Widens the cell rectangle by 2 px on each side and shrinks it by 1 px at the top and
        /// bottom. For example, (10, 20, 100, 18) becomes (8, 21, 104, 16).
        /// </summary>
        public override Rectangle DefBounds(Rectangle rectangle)
        {
            rectangle.Height -= 2;
            rectangle.Y += 1;
            rectangle.X -= 2;
            rectangle.Width += 4;
            return rectangle;
        }

        public void ResetObject()
        {
            _AvRecherche.ResetObject();
        }

        public void FixeValeur(string Choix, string Libelle)
        {
            _AvRecherche.FixeValeur(Choix, Libelle);
        }
    }
}
