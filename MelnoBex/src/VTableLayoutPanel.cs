using System;

using System.Windows.Forms;
using System.Drawing;
using Parametre;
using System.Windows.Forms.VisualStyles;
using TemplateObjet;
using utilitaires;

namespace MelnoBex
{
    /// <summary>
    /// VTablePanel est un control composite basé sur un TablePanel.
    /// Il se graphe du style normal ou du skin xp
    /// </summary>
    public class VTableLayoutPanel : TableLayoutPanel, IUpdateIU
    {
        bool _TagVisible = false;
        /// <summary>
        /// One renderer shared by every instance, created on the first themed paint.
        /// </summary>
        static VisualStyleRenderer _Renderer = null;


        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public VTableLayoutPanel()
            : base()
        {
            // UserPaint with double buffering so OnPaintBackground below controls every background
            // draw.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Dessine l'arrière-plan : celui du parent si un thème est actif,
        /// sinon l'arrière-plan standard.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // With a visual theme active the parent's background shows through; otherwise normal
            // back colour painting is used.
            if (ThemeRoutines.IsThemeActive() == 1)
            {
                // The TextBox element only supplies a renderer; DrawParentBackground paints what
                // lies behind this panel.
                if (_Renderer == null) _Renderer = new VisualStyleRenderer(VisualStyleElement.TextBox.TextEdit.Normal);
                _Renderer.DrawParentBackground(pevent.Graphics, ClientRectangle, this);
            }
            else
                base.OnPaintBackground(pevent);
        }

        /// <summary>
        /// Méthode appelée par le constructeur pour abonner l'événement VisibleChanged
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VTableLayoutPanel
            // 
            this.VisibleChanged += new System.EventHandler(this.VTableLayoutPanel_VisibleChanged);
            this.ResumeLayout(false);          

        }
        /// <summary>
        /// Methode permettant de renvoyé le Visible
        /// </summary>
        protected bool TagVisible
        {
            get
            {   // On détecte le changement d'état visible/invisible par comparaison par rapport à _TagVisible
                if (_TagVisible != this.Visible)
                {   // Si changement, on fait maj de _TagVisible
                    _TagVisible = this.Visible;
                    // et on retourne _TagVisible, soit la nouvelle valeur du Visible
                    return this.Visible;
                }
                else
                    return false;	// Sinon, on retourne False
            }
        }

        /// <summary>
        /// Methode appelée lorsque le contrôle
        /// change de Visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VTableLayoutPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Refreshes colours only on a change to visible.
            if (TagVisible) UpdateIU();
        }

        /// <summary>
        /// Method permettant de rafraichir le IU
        /// Utilisera la couleur de fond du thème de l'utilisateur courant
        /// </summary>
        public virtual void UpdateIU()
        {
            // Skipped at design time so the designer's BackColor is not overwritten by the user
            // theme.
            if (Params.DesignMode) return;
            // Takes the first background colour of the current user's theme each time the panel is
            // shown.
            this.BackColor = CurrentUser.Params.Theme.ParamsCouleurfond1;
        }
    }
}
