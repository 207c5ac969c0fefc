/*
 * Lists quantity grids with their size-group label; Filtre narrows the list to the size groups of
 * one size grid.
 */
namespace BaseSetup
{
    using Browse;
    using JaldaNex;
    using System;
    using System.Windows.Forms;
    using Templates;

    public partial class ParamGestionQtes : ManagingWindow
    {
        public ParamGestionQtes()
        {
            this.InitializeComponent();
        }

        public override void Filtre(object Filtre)
        {
            // A null filter becomes empty and each quote is doubled, so A'B is written as 'A''B'.
            this.browse.SqlAddWhere = String.Format(
                            "gt.no_groupe_taille IN (SELECT no_groupe_taille FROM grille_taille WHERE no_grille_taille = '{0}')", ((String)Filtre ?? String.Empty).Replace("'", "''"));
        }
    }
}
