using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using LoadResources;
using System.ComponentModel;

namespace DesignProgress
{
    public class VPanelWaiter : VUserControl
    {
        private System.ComponentModel.IContainer components = null;

        private GraphicWaiter _waiter;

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #region Methods


        [Description("Spécifie un texte qui sera affiché à l\'utilisateur pendant l\'opération")]
        [Category("Design")]
        public String Title
        {
            get
            {
                return this._waiter.Text;
            }
            set
            {
                this._waiter.Text = value;
            }
        }

        [Description("Obtient ou définit si le tournicotton est activé")]
        [Category("Design")]
        public Boolean ShowProgress
        {
            get
            {
                return this._waiter.ShowProgress;
            }
            set
            {
                this._waiter.ShowProgress = value;
            }
        }
        
        [Description("Couleur de fond de l\'objet")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                this._waiter.BackColor = base.BackColor;
            }
        }

        public VPanelWaiter()
        {
            InitializeComponent();
            this._waiter = new GraphicWaiter(this);
            this.Load += new System.EventHandler(this.VPanelWaiter_Load);
        }

        void VPanelWaiter_Load(object sender, System.EventArgs e)
        {
            this._waiter.StartWait();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            this._waiter.Paint(e.Graphics);
        }

        #endregion

    }
}
