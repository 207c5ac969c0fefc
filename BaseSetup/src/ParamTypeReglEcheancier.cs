/*
 * Sets up the list window inherited from the base class so that it shows one text column,
 * r.libelle, with two ascending search orders: the first has no column and the second uses that
 * column. The constructor builds the controls first and then forces the header format. Writing
 * needs the Params_WriteReglement right.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Listes;

namespace BaseSetup
{
    /// <summary>
    /// Settings list of supplier schedule payment types; rows come from table regech, keyed by
    /// r.no_regech, and create or modify opens ParamTypeReglEcheancierModif.
    /// </summary>
    public class ParamTypeReglEcheancier : Templates.ManagingWindow
    {
        #region instance privée

        /// <summary>
        /// Container for designer components; Dispose releases it only when disposing is true and
        /// it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The list's only column, which the second search order also uses.
        /// </summary>
        private Browse.BrowseColumnHeader browseColumnHeader1;
        #endregion
        #region constructeurs ------------------------------------------------
        public ParamTypeReglEcheancier()
        {
            InitializeComponent();
            // Header format is forced after InitializeComponent so it applies to the created
            // column.
            Browse.AutoFormat.ForceFormat(browseColumnHeader1, Browse.FormatHeaderType.TypeReglement, new string[] { "r" });
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            // Base disposal runs even when not disposing.
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            Listes.ORecherche oRecherche2 = new Listes.ORecherche();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(376, 40);
            this.vLabelTxt.Text = "Les types de réglement échéancier vous permettent de choisir la manière de payer v" +
                "os fournisseurs.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramModReg";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            oRecherche1.ColonneRecherche = null;
            oRecherche1.OrdreCroissant = true;
            oRecherche2.ColonneRecherche = this.browseColumnHeader1;
            oRecherche2.OrdreCroissant = true;
            this.browse.ColonnesRecherche.Add(oRecherche1);
            this.browse.ColonnesRecherche.Add(oRecherche2);
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.browse.SqlAddTable = "regech AS r";
            this.browse.SqlChampDeReference = "r.no_regech";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamTypeReglEcheancierModif, BaseSetup";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "r.libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Règlement";
            this.browseColumnHeader1.Width = 150;
            // 
            // ParamTypeReglEcheancier
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(448, 291);
            this.Intro = "Les types de réglement échéancier vous permettent de choisir la manière de payer " +
                "vos fournisseurs.";
            this.Name = "ParamTypeReglEcheancier";
            this.Picture = "paramModReg";
            this.Rights = JaldaNex.CSTRights.Params_WriteReglement;
            this.Text = "Fenêtre des types de réglement échéancier fournisseurs";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
