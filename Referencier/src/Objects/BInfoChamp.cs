/*
 * Shows a list of InfoChamp records in a browse grid and lets the user edit them. Each row shows
 * the field type's description, with category and level placeholders replaced by the current
 * user's labels, then the column, start and end values. The record itself sits in an extra cell,
 * and validated numeric edits are written straight back to it as integers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Listes;
using TemplateObjet;
using Referencier;
using Referencier.Utilitaires;
using RenraLix;
using Parametre;
using mellaNia.Common;

namespace Referencier.Objects
{
    public class BInfoChamp : BrowseMem<InfoChamp>
    {
        private System.ComponentModel.IContainer components;

        public BInfoChamp()
        {
            InitializeComponent();
            // The row callback fills each grid line from its record, and ValideEdit commits an
            // edited cell back to that record.
            AppelLigneParLigne += new TAppelLigneParLigne(_AppelLigneParLigne);
            ControlSaisies.Add(new AvRControlNumerique());
            ValideEdit += new PEdit(vBChamps_ValideEdit);
        }

        public override void UpdateIU()
        {
            // In design mode nothing is refreshed. At run time the base refresh runs first, then
            // the rows are rebuilt.
            if (Params.DesignMode) return;
            base.UpdateIU();
            GeneListeNonThread();
        }

        void _AppelLigneParLigne(List<InfoChamp> Liste, InfoChamp DonneeDansListe, BListViewItem Ligne)
        {
            string TypeChampsString = EnumDescription.ReturnDescription(DonneeDansListe.TypeChamp);

            // A description without these placeholders passes through unchanged.
            TypeChampsString = TypeChampsString.Replace("<Cat1>", CurrentUser.Params.Comportement.Categorie1);
            TypeChampsString = TypeChampsString.Replace("<Cat2>", CurrentUser.Params.Comportement.Categorie2);
            TypeChampsString = TypeChampsString.Replace("<Cat3>", CurrentUser.Params.Comportement.Categorie3);
            TypeChampsString = TypeChampsString.Replace("<Cat4>", CurrentUser.Params.Comportement.Categorie4);

            TypeChampsString = TypeChampsString.Replace("<Niv1>", CurrentUser.Params.Comportement.Niveau1);
            TypeChampsString = TypeChampsString.Replace("<Niv2>", CurrentUser.Params.Comportement.Niveau2);
            TypeChampsString = TypeChampsString.Replace("<Niv3>", CurrentUser.Params.Comportement.Niveau3);
            TypeChampsString = TypeChampsString.Replace("<Niv4>", CurrentUser.Params.Comportement.Niveau4);
            
            Ligne.data[0].Donnee = TypeChampsString;
            Ligne.data[1].Donnee = DonneeDansListe.Colonne;
            Ligne.data[2].Donnee = DonneeDansListe.Debut;
            Ligne.data[3].Donnee = DonneeDansListe.Fin;
            // The record goes in the cell after the four displayed values so that the edit handler
            // can recover it.
            Ligne.data[4].Donnee = DonneeDansListe;
        }

        void vBChamps_ValideEdit(object sender, EventArgsEdit e)
        {
            if (ControlSaisies[1].OnValidating())
            {
                // The record is read from index Columns.Count, which matches the data[4] slot
                // filled by the row callback when four columns are shown.
                InfoChamp Line = (InfoChamp)Items[e.Ligne].data[Columns.Count].donnee;

                // Column 0, the type text, has no case, so edits to it are not stored. For
                // example, entering 15 in column 2 sets Debut to 15.
                switch (e.Column.Index)
                {
                    case 1:
                        Line.Colonne = Convert.ToInt32(ControlSaisies[1].Donnee);
                        break;
                    case 2:
                        Line.Debut = Convert.ToInt32(ControlSaisies[1].Donnee);
                        break;
                    case 3:
                        Line.Fin = Convert.ToInt32(ControlSaisies[1].Donnee);
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
