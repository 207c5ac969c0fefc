/*
 * Shows a caption read from the current user's behaviour settings, chosen by TableNumber among
 * four category and four level names. Init runs from the constructor and again each time
 * TableNumber is set. It copies the matching caption into Text and stores, in Comportement, a
 * static handler that reads the same setting. UpdateIU then calls base.UpdateIU followed by that
 * handler, so the caption follows settings changed after construction. Outside design mode is the
 * only case in which that refresh runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using Parametre;

namespace RenraLix
{
    /// <summary>
    /// Label personnalisé en fonction des définitions du fichier template.
    /// Exemple : Région(Categorie1) ou Matériel(niveau1).
    /// </summary>
    public class AvCustomLabel : VLabel
    {
        #region Enumerations
        /// <summary>
        /// Tables disponibles.
        /// </summary>
        public enum table
        {
            /// <summary>
            /// Values 0 to 3 select the Categorie1 to Categorie4 captions and 4 to 7 select Niveau1
            /// to Niveau4; Init maps each value to one setting and one handler.
            /// </summary>
            Cat1 = 0,
            Cat2 = 1,
            Cat3 = 2,
            Cat4 = 3,
            Niv1 = 4,
            Niv2 = 5,
            Niv3 = 6,
            Niv4 = 7
        }
        #endregion

        #region attributs
        /// <summary>
        /// Proc de comportement événementielles.
        /// </summary>
        private EventHandler _Comportement = null;
        /// <summary>
        /// Table sur lequel on travail.
        /// </summary>
        private table _TableNumber = table.Cat1;
        #endregion

        /// <summary>
        /// Permet de renseigner la table sur laquelle travailler.
        /// </summary>
        [Description("Renseigne la table sur laquelle travailler"),
        Browsable(true),
        DefaultValue(table.Cat1), 
        Category("Browse")]
        public table TableNumber
        {
            get { return _TableNumber; }
            set
            {
                // Init runs right after the store, so the caption changes at once. It also
                // replaces any handler that was assigned to Comportement from outside.
                _TableNumber = value;
                Init();
            }
        }

        /// <summary>
        /// Permet de définir le comportement du label.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler Comportement
        {
            get { return _Comportement; }
            // UpdateIU calls whatever handler is set here, with this label as sender; null turns
            // the refresh off. The next TableNumber assignment overwrites it.
            set { _Comportement = value; }
        }

        /// <summary>
        /// La propriété n'est pas utilisé.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public new string Text
        {
            // Reads and writes go straight to the base label. The attributes only keep the caption
            // out of the property grid and out of designer code, because Init computes it.
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Nouvelle instance.
        /// </summary>
        public AvCustomLabel()
        {
            // InitializeComponent runs first, so the size is set before Init writes the caption
            // for the default table Cat1.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Génération du composant.
        /// </summary>
        public override void UpdateIU()
        {
            // Returns before base.UpdateIU and before the handler, so in design mode the caption
            // set by Init stays as it is.
            if (Parametre.Params.DesignMode)
                return;
            base.UpdateIU();

            // The sender passed here is what the static handlers cast back to AvCustomLabel to
            // reach the label they update.
            if (Comportement != null)
                Comportement(this, EventArgs.Empty);
        }

        /// <summary>
        /// Définition du Label en fonction dela table choisie.
        /// </summary>
        private void Init()
        {
            // Each case writes the caption now and stores the handler that rereads the same
            // setting later. In Cat3 the two assignments come in the other order, which gives the
            // same result because neither depends on the other.
            switch (_TableNumber)
            {
                case table.Cat1:
                    Text = Parametre.CurrentUser.Params.Comportement.Categorie1;
                    Comportement = new EventHandler(PComportementC1);
                    break;
                case table.Cat2:
                    Text = Parametre.CurrentUser.Params.Comportement.Categorie2;
                    Comportement = new EventHandler(PComportementC2);
                    break;
                case table.Cat3:
                    Comportement = new EventHandler(PComportementC3);
                    Text = Parametre.CurrentUser.Params.Comportement.Categorie3;
                    break;
                case table.Cat4:
                    Text = Parametre.CurrentUser.Params.Comportement.Categorie4;
                    Comportement = new EventHandler(PComportementC4);
                    break;
                case table.Niv1:
                    Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
                    Comportement = new EventHandler(PComportementN1);
                    break;
                case table.Niv2:
                    Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
                    Comportement = new EventHandler(PComportementN2);
                    break;
                case table.Niv3:
                    Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
                    Comportement = new EventHandler(PComportementN3);
                    break;
                case table.Niv4:
                    Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
                    Comportement = new EventHandler(PComportementN4);
                    break;
                // Only an integer cast to table outside 0 to 7 reaches this branch, and it leaves
                // Text and Comportement as they were.
                default:
                    break;
            }
        }

        #region Comportement
        /// <summary>
        /// The handlers keep no state and each rereads one setting when called. Each one casts
        /// sender to AvCustomLabel, so calling it with any other sender throws
        /// InvalidCastException.
        /// </summary>
        private static void PComportementC1(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Categorie1;
        }

        private static void PComportementC2(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Categorie2;
        }

        private static void PComportementC3(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Categorie3;
        }

        private static void PComportementC4(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Categorie4;
        }

        private static void PComportementN1(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
        }

        private static void PComportementN2(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
        }

        private static void PComportementN3(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
        }

        private static void PComportementN4(object sender, EventArgs e)
        {
            ((AvCustomLabel)sender).Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
        }
        #endregion

        #region Designer
        /// <summary>
        /// InitializeComponent creates no container, so this stays null and Dispose only forwards
        /// to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Dispose / InitializeComponent
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(56, 13);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
