using System;
using System.IO;
using System.Windows.Forms;
using LoadResources;

namespace TechUtils.InterfaceUtiltaires
{
    /// <summary>
    /// Saisie de la restauration : la sauvegarde compressée (gzip) à restaurer et le choix de
    /// re-tagger la base.
    /// </summary>
    public partial class InterfaceRestauration : Form
    {
        public InterfaceRestauration()
        {
            InitializeComponent();
        }

        /// <summary>Fichier de sauvegarde choisi</summary>
        public string Filename
        {
            get { return txtFichier.Text; }
        }

        /// <summary>Donner un nouveau tag à la base restaurée</summary>
        public bool ReTag
        {
            get { return chkReTag.Checked; }
        }

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                Dialog.Filter = LoadPack.Translate("Sauvegardes compressées") + " (*.gz)|*.gz|" + LoadPack.Translate("Tous les fichiers") + " (*.*)|*.*";
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                    txtFichier.Text = Dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Filename))
            {
                MessageBox.Show(this, LoadPack.StringFormat("Le fichier «{0}» n'existe pas !", Filename), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
