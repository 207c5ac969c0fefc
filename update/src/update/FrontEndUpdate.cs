using System;
using System.Windows.Forms;

namespace update
{
    /// <summary>
    /// Fenêtre de suivi de la mise à jour (mode FrontEnd) : affiche l'étape en cours et l'avancement
    /// </summary>
    public partial class FrontEndUpdate : Form
    {
        public FrontEndUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Etape en cours, renseignée par le thread de mise à jour
        /// </summary>
        public string Step
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(delegate { labelStep.Text = value; }));
                }
                else
                {
                    labelStep.Text = value;
                }
            }
        }

        /// <summary>
        /// Avancement en pourcentage (0 à 100), renseigné par le thread de mise à jour
        /// </summary>
        public int Progress
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(delegate { progressBar.Value = value; }));
                }
                else
                {
                    progressBar.Value = value;
                }
            }
        }

        /// <summary>
        /// Fermeture demandée par le thread de mise à jour : elle est faite dans le thread de la fenêtre
        /// </summary>
        public new void Close()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(base.Close));
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// La fenêtre affichée, la mise à jour peut démarrer
        /// </summary>
        private void FrontEndUpdate_Shown(object sender, EventArgs e)
        {
            Program.GeneralSignal.Set();
        }
    }
}
