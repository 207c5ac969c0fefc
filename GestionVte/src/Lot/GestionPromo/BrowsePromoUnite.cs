/*
 * Shows TPromoUnite items from an in-memory list, keeping only those whose Quarantaine is Disable,
 * and labels each displayed row with a running "Elément n" counter. The row callback numbers rows
 * through _Cpt and the Action delegate sets it back to zero. Both constructors wire the same two
 * callbacks and the same Action, so the list behaves the same whether it is built in code or by
 * the designer.
 */
using Listes;
using LoadResources;
using System.Collections.Generic;
using System.ComponentModel;

namespace GestionVte.Lot.GestionPromo
{
    /// <summary>
    /// Liste des produits d'un lot
    /// </summary>
    class BrowsePromoUnite : BrowseMem<ClassWrites.TPromoUnite>
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Row counter shared by the row callback, which increments it, and _Action, which resets
        /// it; numbering restarts from 0 only after Action has run.
        /// </summary>
        private int _Cpt;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public BrowsePromoUnite()
        {
            InitializeComponent();
            AppelLigneParLigne += new TAppelLigneParLigne(BrowsePromoUnite_AppelLigneParLigne);
            ControleLigneParLigne += new TControleLigneParLigne(BrowsePromoUnite_ControleLigneParLigne);
            Action = _Action;
        }
        /// <summary>
        /// Action à la fin de remplissage
        /// </summary>
        /// <param name="Liste"></param>
        private void _Action(List<ClassWrites.TPromoUnite> Liste)
        {
            // Resetting here means the next fill numbers its first row "Elément 0" again.
            _Cpt = 0;
        }

        void BrowsePromoUnite_ControleLigneParLigne(List<ClassWrites.TPromoUnite> Liste, ClassWrites.TPromoUnite DonneeDansListe, ref bool AfficherLigne)
        {
            // Any Quarantaine value other than Disable hides the item.
            AfficherLigne = DonneeDansListe.Quarantaine == RepCommon.TypeQuarantaine.Disable;
        }


        void BrowsePromoUnite_AppelLigneParLigne(List<ClassWrites.TPromoUnite> Liste, ClassWrites.TPromoUnite DonneeDansListe, BListViewItem Ligne)
        {
            // Numbering starts at 0, so three rows read "Elément 0", "Elément 1" and "Elément 2".
            Ligne.data[0].donnee = LoadPack.StringFormat("Elément {0}", _Cpt);
            _Cpt++;
            // The item itself goes in the slot just past the visible columns, so with 3 columns it
            // is stored in data[3].
            Ligne.data[Columns.Count].donnee = DonneeDansListe;
        }

        /// <summary>
        /// Constructeur par défaut pour renseigner l'IDE
        /// </summary>
        /// <param name="container"></param>
        public BrowsePromoUnite(IContainer container)
        {
            // The designer constructor registers with the container before initialising, then
            // wires the same callbacks as the default constructor.
            container.Add(this);
            InitializeComponent();
            AppelLigneParLigne += new TAppelLigneParLigne(BrowsePromoUnite_AppelLigneParLigne);
            ControleLigneParLigne += new TControleLigneParLigne(BrowsePromoUnite_ControleLigneParLigne);
            Action = _Action;
        }

    }
}
