/*
 * Shows a caption beside a value using two labels. The name label is docked left at 60 pixels wide
 * and the value label fills the remaining width. Both labels are exposed read-only. Their content
 * is serialized, so the designer keeps their text and appearance for each instance.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;

namespace RenraLix
{
    /// <summary>
    /// Composant double label.
    /// </summary>
    public class DoubleLabel : VUserControl
    {
        #region Attributs
        private VLabel nom;
        private VLabel donnee;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Retourne le premier label (le nom)
        /// </summary>
        [Category("Label"), Browsable(true), Description("Retourne ou définit le premier label (le nom)"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VLabel Nom
        {
            get { return nom; }
        }

        /// <summary>
        /// Retourne le second label (la donnée)
        /// </summary>
        [Category("Label"), Browsable(true), Description("Retourne ou définit le second label (la donnée)"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VLabel Donnee
        {
            get { return donnee; }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public DoubleLabel()
        {
            InitializeComponent();
            // Clearing Selectable stops the composite control from taking focus when clicked or
            // reached by tabbing.
            this.SetStyle(ControlStyles.Selectable, false);
        }

        #endregion

        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// donnee is added before nom so that nom takes its left strip first during docking and the
        /// Fill label gets only what remains. Swapping the two Add calls would let donnee cover the
        /// whole control.
        /// </summary>
        private void InitializeComponent()
        {
            nom = new VLabel();
            donnee = new VLabel();
            this.SuspendLayout();
            // 
            // nom
            // 
            nom.Dock = System.Windows.Forms.DockStyle.Left;
            nom.Location = new System.Drawing.Point(0, 0);
            nom.Name = "nom";
            nom.Size = new System.Drawing.Size(60, 16);
            nom.TabIndex = 0;
            nom.Text = "Nom";
            // 
            // donnee
            // 
            donnee.Dock = System.Windows.Forms.DockStyle.Fill;
            donnee.Location = new System.Drawing.Point(60, 0);
            donnee.Name = "donnee";
            donnee.Size = new System.Drawing.Size(118, 16);
            donnee.TabIndex = 1;
            donnee.Text = "Donnee";
            // 
            // DoubleLabel
            // 
            this.Controls.Add(donnee);
            this.Controls.Add(nom);
            this.Name = "DoubleLabel";
            this.Size = new System.Drawing.Size(178, 16);
            this.ResumeLayout(false);
        }
    }
}
