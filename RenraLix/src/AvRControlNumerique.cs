using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using MelnoBex;

namespace RenraLix
{
    /// <summary>
    /// Etend ControlSaisie similaire à un VNumericUpDown
    /// configuré en fonction des paramêtres de l'utilisateur courant.
    /// </summary>
    public class AvRControlNumerique : ControlSaisie, IHotModifiableCtrl
    {
        #region Attributs
        /// <summary>
        /// Value is kept only in this field and is independent of the inner control. Donnee reads
        /// and writes the inner control instead.
        /// </summary>
        private double _value = 0;
        private MelnoBex.VNumericUpDown _AvNumerique;
        #endregion

        #region Propriétés
        /// <summary>
        /// Retourne le VNumericUpDown interne.
        /// <remarks>Il faut utiliser cette propriété pour 
        /// changer les paramêtres du contrôle.</remarks>
        /// </summary>
        public VNumericUpDown AvNumerique
        {
            get { return _AvNumerique; }
        }

        /// <summary>
        /// Valeur du contrôle.
        /// </summary>
        [Category("Données"), Browsable(true), Description("Valeur"), DefaultValue(0)]
        public double Value
        {
            get { return _value; }
            set
            {
                if( _value != value )
                    _value = value;
            }
        }

        /// <summary>
        /// Récupère ou définit la police de caractères associée au contrôle.
        /// </summary>
        public override Font Font
        {
            get { return _AvNumerique.Font; }
            set { _AvNumerique.Font = value; }
        }

        /// <summary>
        /// Récupère ou définit la couleur d'arrière-plan du contrôle.
        /// </summary>
        public override Color BackColor
        {
            get { return _AvNumerique.BackColor; }
            set { _AvNumerique.BackColor = value; }
        }

        /// <summary>
        /// Retourne ou définit les données.
        /// </summary>
        public override object Donnee
        {
            get { return _AvNumerique.ValueDouble; }
            set { _AvNumerique.ValueDouble = BListView.ConvertDouble(value); }
        }

        /// <summary>
        /// Retourne ou définit la position courante du point d'insertion ou le premier caractère du texte sélectionné
        /// dans la zone de texte.
        /// </summary>
        public override int SelectionStart
        {
            get { return _AvNumerique.SelectionStart; }
            set { _AvNumerique.SelectionStart = value; }
        }

        /// <summary>
        /// Retourne ou définit le nombre de caractères sélectionnés dans la zone de texte.
        /// </summary>
        public override int SelectionLength
        {
            get { return _AvNumerique.SelectionLength; }
            set { _AvNumerique.SelectionLength = value; }
        }

        /// <summary>
        /// Longueur du texte saisi.
        /// </summary>
        public override int TextLength
        {
            get { return _AvNumerique.TextLength; }
        }
        #endregion

        #region Constructeurs
        public AvRControlNumerique()
            : base()
        {
            _AvNumerique = new VNumericUpDown();
            InitializeComponent();
            // All 96 bits set with scale 0 gives decimal.MaxValue, so the upper bound is
            // effectively removed.
            _AvNumerique.Maximum = new decimal(-1, -1, -1, false, 0);
            _AvNumerique.SansBordure = true;
            _AvNumerique.ActionFleche = false;
            Controls.Add(_AvNumerique);
            _AvNumerique.BringToFront();
            ISize();
            TailleMin = 20;
            _AvNumerique.ValueChanged += new EventHandler(vSaisieNum_TextChanged);
        }

        public AvRControlNumerique(int DecimalPlaces)
            : this()
        {
            _AvNumerique.DecimalPlaces = DecimalPlaces;
        }
        #endregion

        /// <summary>
        /// Despite its name, this handler runs on ValueChanged. Each change keeps the column
        /// visible and raises DataChanged.
        /// </summary>
        private void vSaisieNum_TextChanged(object sender, System.EventArgs e)
        {
            EnsureVisibleColumn();
            OnDataChanged();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AvRControlNumerique
            // 
            this.Name = "EditBoxSaisie";
            this.Resize += new System.EventHandler(this.AvRControlNumerique_Resize);
            this.ResumeLayout(false);
        }

        private void AvRControlNumerique_Resize(object sender, System.EventArgs e)
        {
            ISize();
        }

        public override void SelectAll()
        {
            _AvNumerique.SelectAll();
        }

        private void ISize()
        {
            _AvNumerique.SetBounds(0, 0, Width, Height);
        }

        public override Rectangle DefBounds(Rectangle rectangle)
        {
            rectangle.Height -= 2;
            rectangle.Y += 1;
            rectangle.X -= 2;
            rectangle.Width += 4;
            return rectangle;
        }

        /// <summary>
        /// ForceSaisie runs first so that text still being typed is taken into account before
        /// validity is checked.
        /// </summary>
        public override bool OnValidating()
        {
            _AvNumerique.ForceSaisie();
            return _AvNumerique.IsValidating();
        }

        // Configure le VNumericUpDown en fonction du format de la colonne.
        public override void SelectEdit(BColumnHeader Column, int Ligne)
        {
            // Integer and percent columns get 0 decimals. Double, monetary and double-percent
            // columns use the user's TailleDecimal. Percent-bar columns get 2. Any other format
            // keeps whatever DecimalPlaces was last set.
            if (Column.FormatChamp == ColumnCasing.Entier || Column.FormatChamp == ColumnCasing.Pourcentage)
                _AvNumerique.DecimalPlaces = 0;
            else if (Column.FormatChamp == ColumnCasing.DOUBLE || Column.FormatChamp == ColumnCasing.Monetaire ||
                     Column.FormatChamp == ColumnCasing.DOUBLEPERCENT)
                _AvNumerique.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
            else if (Column.FormatChamp == ColumnCasing.PERCENTBAR)
                _AvNumerique.DecimalPlaces = 2;
            SelectAll();
        }

        #region IHotModifiableCtrl Membres

        /// <summary>
        /// Evénement déclenché si la valeur du contrôle change de façon interne.
        /// <remarks>La donnée est considérée comme modifé même si l'utilisateur remet la valeur comme à l'ouverture
        /// de la fiche.</remarks>
        /// </summary>
        public event EventHandler DataChanged;

        public void SelectToCorrect()
        {
        }

        public void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
