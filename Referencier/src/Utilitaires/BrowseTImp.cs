/*
 * Shows a list of import files as a two-column list view built on BrowseMem, one row per
 * CronArgsImportation.ImportFile. The constructor registers two per-row handlers, may create a
 * grey text style, and builds the columns. The filter handler hides any row whose import type has
 * no description in the current culture. The fill handler writes each visible row's cells and,
 * when the grey style exists, greys the rows of one import type.
 */
using System.Collections.Generic;

using Listes;
using GestionBase;

using System.Windows.Forms;

using TemplateObjet;
using LoadResources;



using System.Drawing;

using mellaNia.TacheCron;

namespace Referencier.Utilitaires
{
    public class BrowseTImp : BrowseMem<CronArgsImportation.ImportFile>
    {
        #region Declaration
        /// <summary>
        /// Compared with the integer value of each row's TImp; only rows with exactly this value
        /// are greyed, and only when _IndexStyleGray has been set.
        /// </summary>
        private const int TImpGrise = 131072;
        /// <summary>
        /// Stays -1 in design mode or with the inventory import licence option. Rows are then never
        /// greyed.
        /// </summary>
        int _IndexStyleGray = -1;
        #endregion
        #region Constructeur
        /// <summary>
        /// Constructeur de la liste des types d'importation.
        /// </summary>
        public BrowseTImp()
        {
            // The filter handler decides through its ref argument whether a row is shown, while
            // the fill handler writes the cell data and appearance of a row.
            AppelLigneParLigne           += new TAppelLigneParLigne(BrowseTImp_AppelLigneParLigne);
            ControleLigneParLigne += new TControleLigneParLigne(BrowseTImp_ControleLigneParLigne); ;

            if (!Parametre.Params.DesignMode)
                if (!LienSGBDM.SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNex.JaldaNexOptions.OptionImportInvent))
                {
                    BStyle VStyle = new BStyle(this);
                    VStyle.EcritureStyleDefaut = false;
                    VStyle.FixFont             = false;
                    VStyle.ForeColor           = System.Drawing.Color.DarkGray;
                    // StyleCase.Add returns the style's index, and the fill handler later assigns
                    // that index to each cell's Apparence.
                    _IndexStyleGray = StyleCase.Add(VStyle);
                }

            // Changements des propriétés de la liste.
            BColumnHeader VVal1  = new BColumnHeader();
            // Only the first column, which holds the import type description, carries a check box.
            VVal1.CheckBox = true;
            VVal1.ColFont      = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VVal1.ColForeColor = System.Drawing.Color.Black;
            VVal1.Font         = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VVal1.ForeColor    = System.Drawing.SystemColors.ControlText;
            VVal1.IconPackImg  = null;
            VVal1.ListView     = this;
            VVal1.MargeColumn  = new System.Drawing.Rectangle(0, 0, 0, 0);
            VVal1.PosIndex     = 0;
            VVal1.SFont        = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VVal1.Text         = LoadPack.Translate("Types importations");
            VVal1.Width        = 100;
             
            // Changements des propriétés de la liste.
            BColumnHeader VVal2 = new BColumnHeader();
            VVal2.CheckBox     = false;
            VVal2.ColFont      = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VVal2.ColForeColor = System.Drawing.Color.Black;
            VVal2.Font         = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VVal2.ForeColor    = System.Drawing.SystemColors.ControlText;
            VVal2.IconPackImg  = null;
            VVal2.ListView     = this;
            VVal2.MargeColumn  = new System.Drawing.Rectangle(0, 0, 0, 0);
            VVal2.PosIndex     = 1;
            VVal2.SFont        = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VVal2.Text         = LoadPack.Translate("Types de fichier");
            VVal2.Width        = 100;
            // Only the second column, which holds the file type, is editable.
            VVal2.ColonneEdit  = true;

            // Cells data[0] and data[1] match these columns by PosIndex, and data[2] holds the
            // ImportFile itself with no header of its own.
            Columns.AddRange(new BColumnHeader[] { VVal1, VVal2});
        }

        #endregion

        #region Méthodes privées

        void BrowseTImp_ControleLigneParLigne(List<CronArgsImportation.ImportFile> Liste, CronArgsImportation.ImportFile DonneeDansListe, ref bool AfficherLigne)
        {
            // A row is shown only when its TImp has a non-empty description for
            // LoadPack.CurrentCulture, so import types without a translation stay out of the list.
            if (EnumDescription.ReturnDescriptionIfExists(LoadPack.CurrentCulture, DonneeDansListe.TImp) != "")
            {
                AfficherLigne = true;
                return;
            }

            AfficherLigne = false;
        }

        /// <summary>
        /// Méthode d'appel pour chaque ligne d'une liste.
        /// </summary>
        /// <param name="Liste">liste des fichiers à importer</param>
        /// <param name="DonneeDansListe">fichier à importer de la ligne</param>
        /// <param name="Ligne">ligne de la liste</param>
        private void BrowseTImp_AppelLigneParLigne(List<CronArgsImportation.ImportFile> Liste, CronArgsImportation.ImportFile DonneeDansListe, BListViewItem Ligne)
        {
            // Unlike the filter, this call passes no culture.
            Ligne.data[0].donnee = EnumDescription.ReturnDescription(DonneeDansListe.TImp);
            Ligne.data[1].donnee = DonneeDansListe.TypeFile;
            // Keeping the ImportFile in the third cell lets code that reads the row get back to
            // its source object.
            Ligne.data[2].donnee = DonneeDansListe;
            // With the licence option, _IndexStyleGray is -1, so a row whose TImp equals TImpGrise
            // keeps its normal style. Without the option, all three cells of that row take the
            // dark grey style.
            if (_IndexStyleGray >= 0 && (int)DonneeDansListe.TImp == TImpGrise)
            {
                Ligne.data[0].Apparence = _IndexStyleGray;
                Ligne.data[1].Apparence = _IndexStyleGray;
                Ligne.data[2].Apparence = _IndexStyleGray;
            }
        }

        #endregion
    }
}
