using System;
using System.Collections;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using RenraLix;

namespace LanveTo
{
    /// <summary>
    /// Liste de liens éditée sur place (marques d'un fournisseur, fournisseurs d'une marque,
    /// membres d'un groupe de profils) : la zone de recherche AvRechFilePlus en haut choisit un
    /// enregistrement, la touche "+" du pavé numérique l'ajoute aux liens (ClassWrites) ; la
    /// touche Suppr retire la ligne choisie du Browse. Le Browse en dessous montre les liens : son
    /// propriétaire limite la liste aux numéros de ClassWrites (EventAvantGesliste).
    /// Écrit pour 004 BaseSetup (GestionFourMarques, ParamGroupeProfilsModif), ses seuls appelants.
    /// </summary>
    public class AvAddList : UserControl
    {
        private AvRechFilePlus _AvRechFilePlus;
        private Browse.Browse _Browse;
        private IUpdateClassWrite _ClassWrites;

        public AvAddList()
        {
            _AvRechFilePlus = new AvRechFilePlus();
            _Browse = new Browse.Browse();
            this.SuspendLayout();
            _AvRechFilePlus.Location = new System.Drawing.Point(0, 0);
            _AvRechFilePlus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _AvRechFilePlus.PlusPressed += new AvRechFilePlus.HandlerPlusPressed(_AvRechFilePlus_PlusPressed);
            _Browse.Location = new System.Drawing.Point(0, 27);
            _Browse.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _Browse.KeyDown += new KeyEventHandler(_Browse_KeyDown);
            this.Controls.Add(_AvRechFilePlus);
            this.Controls.Add(_Browse);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Zone de recherche de l'enregistrement à ajouter.
        /// </summary>
        public AvRechFilePlus AvRechFilePlus
        {
            get { return _AvRechFilePlus; }
        }

        /// <summary>
        /// Liste des enregistrements liés.
        /// </summary>
        public Browse.Browse Browse
        {
            get { return _Browse; }
        }

        /// <summary>
        /// Liens édités : un ajout ou un retrait passe par Add/Remove du numéro interne.
        /// </summary>
        public IUpdateClassWrite ClassWrites
        {
            get { return _ClassWrites; }
            set { _ClassWrites = value; }
        }

        /// <summary>
        /// Ajoute le numéro aux liens s'il n'est pas déjà dans la liste, puis reconstruit la liste.
        /// </summary>
        public void AddInList(string Numero)
        {
            if (_ClassWrites == null || Numero == null || Numero == "")
                return;
            ArrayList Items = _Browse.Items as ArrayList;
            if (Items != null)
                for (int i = 0; i < Items.Count; i++)
                    if (Convert.ToString(_Browse.GetChampDeReference(i)) == Numero)
                        return;
            _ClassWrites.Add(Numero);
            _Browse.GeneListe();
        }

        private void _AvRechFilePlus_PlusPressed()
        {
            AddInList(_AvRechFilePlus.Choix);
        }

        private void _Browse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && _ClassWrites != null && _Browse.Selected >= 0)
            {
                _ClassWrites.Remove(Convert.ToString(_Browse.GetChampDeReference(_Browse.Selected)));
                _Browse.GeneListe();
                e.Handled = true;
            }
        }
    }
}
