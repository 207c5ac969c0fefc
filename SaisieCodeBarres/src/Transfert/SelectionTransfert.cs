/*
 * Shows a dialog for picking one transfer from a single browse grid and returns the chosen row's
 * reference value. The constructor sets column formats and filters rows on e.maj according to the
 * OpTra passed in. Changing tabs moves the same grid onto the new page and puts that tab's column
 * first. Selecting fills No_EntTra and sets DialogResult OK only for a valid row, so callers
 * should check OK before reading it.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using ObnoTor;
using RepCommon;
using RepGestionBase;


namespace SaisieCodeBarres.Transfert
{
    public partial class SelectionTransfert : VForm
    {
        /// <summary>
        /// Stays empty unless a valid row was selected.
        /// </summary>
        public string No_EntTra = "";        

        public SelectionTransfert(OpTra OpTra)
        {
            InitializeComponent();
            
            Browse.AutoFormat.ForceFormat(bColCodeEntete, Browse.FormatHeaderType.Code_Ent, new string[] { "e" });
            Browse.AutoFormat.ForceFormat(bColType, Browse.FormatHeaderType.OpTra, new string[] { "e" });
            
            if (OpTra == OpTra.VV)
            {
                // OpTra.VV lists only transfers with e.maj = 2; every other OpTra lists
                // the rest.
                browseTra.SqlAddWhere = "e.maj = 2";
            }
            else
            {
                browseTra.SqlAddWhere = "e.maj != 2";
            }
            
            //On supprime le magasin pour les recherches;
            browseTra.CurrentFilter.ExcludeId.Add("Magasin");
        }

        private void vTabControlCde_SelectedIndexChanged(object sender, EventArgs e)
        {
            // There is only one grid, and a control has a single parent, so it is moved onto
            // whichever tab becomes selected.
            vTabControlTransfert.SelectedTab.Controls.Add(browseTra);
            #region MAJ des browse
            //On vire toutes les images
            if (vTabControlTransfert.SelectedTab != vTabPage0)
            {
                // On every tab but the default one, clear all column images and reset each column
                // to its natural position before the tab-specific column is marked.
                for (int i = 0; i < browseTra.Columns.Count; i++)
                {
                    browseTra.Columns[i].ImageIndex = -1;
                    browseTra.Columns[i].PosIndex = browseTra.Columns[i].Index;
                }
            }
            //On met la grille par => n° d'entete_trans
            if (vTabControlTransfert.SelectedTab == vTabPage1)
            {
                bColColllection.ImageIndex = 0;
                bColCodeEntete.ImageIndex = 0;
                if (bColColllection.IsCacher())
                    bColColllection.Montrer();
                if(bColCodeEntete.IsCacher())
                    bColCodeEntete.Montrer();                

            }
            //On met la grille par => Date de l'entete_trans
            if (vTabControlTransfert.SelectedTab == vTabPage2)
            {
                bColDate.ImageIndex = 1;
                if (bColDate.IsCacher())
                    bColDate.Montrer();

                // Position 0 puts the date column first in the grid.
                bColDate.PosIndex = 0;
            }
            //On met la grille par => libellé de l'entete_trans
            if (vTabControlTransfert.SelectedTab == vTabPage3)
            {
                bColLibelle.ImageIndex = 0;
                if (bColLibelle.IsCacher())
                    bColLibelle.Montrer();

                bColLibelle.PosIndex = 0;
            }
            
            // The ImageIndex and PosIndex changes above take effect only after this reorder and
            // refresh.
            browseTra.OrderList();

            browseTra.RefreshColumns();
            #endregion
        }

        private void vButtonSelectionner_Click(object sender, EventArgs e)
        {
            // The button's designer DialogResult of Cancel is applied before this handler runs, so
            // the form closes with Cancel unless a valid row sets OK here.
            if (browseTra.SelectValide())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                No_EntTra = Convert.ToString(browseTra.ChampDeReference);
            }
            this.Close();
        }

        private void vButtonAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
