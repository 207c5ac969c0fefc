/*
 * Two linked lists for editing currencies and their rates: the upper one reads the monnaies table
 * and opens ParamMonnaiesModif, the lower one reads parites joined to monnaies and opens
 * ParamPariteModif. When a rate form is created, it gets the upper list's current reference. After
 * each rebuild of the lower list, its delete button is enabled or disabled from the row count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using MelnoBex;
using Templates;
using Parametre;
using RenraLix;
using InfosReaders;
namespace BaseSetup
{
    /// <summary>
    /// Currency list on top, with the rates of the selected currency listed below it.
    /// </summary>
    public class ParamMonnaies : ManagingWindowDouble
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Columns of the upper list, bound to nom, symbole and code_int.
        /// </summary>
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        /// <summary>
        /// Columns of the rate list, bound to p.date_validite and p.parite.
        /// </summary>
        private Browse.BrowseColumnHeader browseColumnHeaderParite1;
        private Browse.BrowseColumnHeader browseColumnHeaderParite2;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderParite1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderParite2 = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vTabControlSD.SuspendLayout();
            this.vTabPageMainSD.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(373, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(9, 364);
            this.vSeparator2.Size = new System.Drawing.Size(428, 10);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(373, 40);
            this.vLabelTxt.Text = "Ce panneau vous permet de créer toutes les monnaies et parités dont vous nécessit" +
                "ez l\'usage";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(362, 374);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(265, 374);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(0, 103);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(81, 103);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(162, 103);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramParite";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(429, 152);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(421, 126);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.AutorisationDeModification = true;
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2,
            this.browseColumnHeader3});
            this.browse.Rights = JaldaNex.CSTRights.Params_WriteMonnaies;
            this.browse.Size = new System.Drawing.Size(421, 97);
            this.browse.SqlAddTable = "monnaies";
            this.browse.SqlChampDeReference = "no_monnaies";
            this.browse.SQLLien = "m.no_monnaies";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamMonnaiesModif,BaseSetup";
            // 
            // browseSD
            // 
            this.browseSD.AutorisationDeModification = true;
            this.browseSD.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeaderParite1,
            this.browseColumnHeaderParite2});
            this.browseSD.Rights = ((JaldaNex.CSTRights)(53));
            this.browseSD.Size = new System.Drawing.Size(421, 90);
            this.browseSD.SqlAddTable = "parites AS p LEFT JOIN monnaies AS m ON (m.no_monnaies = p.no_monnaies)";
            this.browseSD.SqlChampDeReference = "p.no_parites";
            this.browseSD.TailleHeader = 20;
            this.browseSD.Tailleligne = 18;
            this.browseSD.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browseSD, "");
            this.browseSD.TypeFormSaisie = "BaseSetup.ParamPariteModif,BaseSetup";
            this.browseSD.ApresConstructionListe += new Listes.EventBrowse(this.browseSD_ApresConstructionListe);
            // 
            // vButtonDeleteSD
            // 
            this.vButtonDeleteSD.Location = new System.Drawing.Point(162, 96);
            this.vToolTip.SetToolTip(this.vButtonDeleteSD, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vButtonModifySD
            // 
            this.vButtonModifySD.Location = new System.Drawing.Point(81, 96);
            this.vToolTip.SetToolTip(this.vButtonModifySD, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonCreateSD
            // 
            this.vButtonCreateSD.Location = new System.Drawing.Point(0, 96);
            this.vToolTip.SetToolTip(this.vButtonCreateSD, "Crée un nouvel enregistrement");
            // 
            // vSplitContainer1
            // 
            // 
            // vSplitContainer1.Panel1
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(429, 301);
            this.vSplitContainer1.SplitterDistance = 152;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vTabControlSD
            // 
            this.vTabControlSD.Size = new System.Drawing.Size(429, 145);
            this.vToolTip.SetToolTip(this.vTabControlSD, "");
            // 
            // vTabPageMainSD
            // 
            this.vTabPageMainSD.Size = new System.Drawing.Size(421, 119);
            this.vTabPageMainSD.Text = "Parités";
            this.vToolTip.SetToolTip(this.vTabPageMainSD, "");
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "nom";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Monnaie";
            this.browseColumnHeader1.Width = 120;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "symbole";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.StringOrdre;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ImageIndex = 0;
            this.browseColumnHeader2.ListView = this.browse;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 1;
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Symbole";
            this.browseColumnHeader2.Width = 70;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "code_int";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.PosIndex = 2;
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Code international";
            this.browseColumnHeader3.Width = 113;
            // 
            // browseColumnHeaderParite1
            // 
            this.browseColumnHeaderParite1.ChampSQL = "p.date_validite";
            this.browseColumnHeaderParite1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderParite1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderParite1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderParite1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeaderParite1.FormatChamp = Listes.ColumnCasing.Heure;
            this.browseColumnHeaderParite1.IconPackImg = null;
            this.browseColumnHeaderParite1.ImageIndex = 0;
            this.browseColumnHeaderParite1.ListView = this.browseSD;
            this.browseColumnHeaderParite1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderParite1.PosIndex = 0;
            this.browseColumnHeaderParite1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderParite1.Text = "Valide à partir de";
            this.browseColumnHeaderParite1.Width = 120;
            // 
            // browseColumnHeaderParite2
            // 
            this.browseColumnHeaderParite2.ChampSQL = "p.parite";
            this.browseColumnHeaderParite2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderParite2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderParite2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderParite2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeaderParite2.IconPackImg = null;
            this.browseColumnHeaderParite2.ListView = this.browseSD;
            this.browseColumnHeaderParite2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderParite2.PosIndex = 1;
            this.browseColumnHeaderParite2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderParite2.Text = "Parité";
            this.browseColumnHeaderParite2.Width = 80;
            // 
            // ParamMonnaies
            // 
            this.ClientSize = new System.Drawing.Size(448, 400);
            this.Intro = "Ce panneau vous permet de créer toutes les monnaies et parités dont vous nécessit" +
                "ez l\'usage";
            this.MinimumSize = new System.Drawing.Size(456, 434);
            this.Name = "ParamMonnaies";
            this.Picture = "paramParite";
            this.Rights = JaldaNex.CSTRights.Params_ReadMonnaies;
            this.Text = "Fenêtre des monnaies et parités";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vTabControlSD.ResumeLayout(false);
            this.vTabPageMainSD.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public ParamMonnaies()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent, because browseSD is configured there.
            browseSD.EventApresCreation += new PEventArpreConstructeur(browseSD_EventApresCreation);

        }

        /// <summary>
        /// The rate form receives the reference of the currency selected in the upper list, so a
        /// new rate is attached to that currency.
        /// </summary>
        void browseSD_EventApresCreation(object sender, Listes.EventRecord e)
        {
            ((ParamPariteModif)e.CtrlModif).monnaie = browse.ChampDeReference.ToString();
        }

        private void browseSD_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Deleting a rate is disabled when the list holds one row or none, so the last
            // remaining rate of a currency cannot be removed from here.
            if (browseSD.Items.Count <= 1)
            {
                vButtonDeleteSD.Enabled = false;
            }
            else
            {
                vButtonDeleteSD.Enabled = true;
            }
        }
    }
}
