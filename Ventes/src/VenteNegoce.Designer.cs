using System.Text;
using Microsoft.Win32;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;   
using System.ComponentModel;

using Browse;
using TelleLio;
using MelnoBex;
using Listes;
using Templates;
using PlugIns;
using GestionVte;
using RepCommon;
using Parametre;
using TemplateRecord;
using VReport;
using ObnoTor;
using LanveTo;
using Port;
using GestionVteBis;
using ProtConcert;
using DesignProgress;
using TemplateObjet;
using Filters;

using API = TemplateObjet.API;
using RepClient;
using RepGestionSQL;

namespace Ventes
{
    // -------------------------------------------------------------------------
    namespace VenteMassive
    {

        // ---------------------------------------------------------------------
        public class VenteNegoce : ManagingWindow
        {

    		/// <summary> 
    		/// Required designer variable.
    		/// </summary>
    		private System.ComponentModel.IContainer components;

            private Browse.BrowseColumnHeader bDate;
            private Browse.BrowseColumnHeader bMagasin;
            private Browse.BrowseColumnHeader bDebit;
            private Browse.BrowseColumnHeader bLibelle;
            private Browse.BrowseColumnHeader bMotif;
            private Browse.BrowseColumnHeader bVendeur;

            public VenteNegoce()
            {
                InitializeComponent();

                Browse.AutoFormat.ForceFormat(bMagasin, Browse.FormatHeaderType.Magasin, new string[] { "m", "s" });
                Browse.AutoFormat.ForceFormat(bVendeur, Browse.FormatHeaderType.Vendeur, new string[] { "v" });
                bDebit.procStyle = new RepCommon.ProcedureFormatage.PTransform(RepCommon.ProcedureFormatage.PCode);
            }

    		/// <summary> 
    		/// Clean up any resources being used.
    		/// </summary>
    		protected override void Dispose( bool disposing )
    		{
    			if( disposing )
    			{
    				if (components != null) 
    				{
                        components.Dispose();

    				}
    			}
    			base.Dispose( disposing );
    		}

    		#region Windows Form Designer generated code
    		/// <summary>
    		/// Required method for Designer support - do not modify
    		/// the contents of this method with the code editor.
    		/// </summary>
    		private void InitializeComponent()
    		{
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VenteNegoce));
                this.bDate = new Browse.BrowseColumnHeader();
                this.bMagasin = new Browse.BrowseColumnHeader();
                this.bDebit = new Browse.BrowseColumnHeader();
                this.bLibelle = new Browse.BrowseColumnHeader();
                this.bMotif = new Browse.BrowseColumnHeader();
                this.bVendeur = new Browse.BrowseColumnHeader();
                ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
                this.vTabControl.SuspendLayout();
                this.vTabPageMain.SuspendLayout();
                this.SuspendLayout();
                // 
                // vSeparator1
                // 
                this.vSeparator1.Size = new System.Drawing.Size(531, 16);
                this.vToolTip.SetToolTip(this.vSeparator1, "");
                // 
                // vSeparator2
                // 
                this.vSeparator2.Size = new System.Drawing.Size(587, 16);
                this.vToolTip.SetToolTip(this.vSeparator2, "");
                // 
                // vLabelTxt
                // 
                this.vLabelTxt.Size = new System.Drawing.Size(523, 40);
                this.vLabelTxt.Text = "Saisie de ventes massives permettant de faire une rétrocession à un confrère  ";
                this.vToolTip.SetToolTip(this.vLabelTxt, "");
                // 
                // vButtonClose
                // 
                this.vButtonClose.Location = new System.Drawing.Point(520, 249);
                this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
                // 
                // vButtonSelect
                // 
                this.vButtonSelect.Location = new System.Drawing.Point(423, 249);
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
                this.vPictureBox.ImageFromIconPack = "ventes";
                this.vToolTip.SetToolTip(this.vPictureBox, "");
                // 
                // vTabControl
                // 
                this.vTabControl.Size = new System.Drawing.Size(587, 177);
                this.vToolTip.SetToolTip(this.vTabControl, "");
                // 
                // vTabPageMain
                // 
                this.vTabPageMain.Size = new System.Drawing.Size(579, 151);
                this.vToolTip.SetToolTip(this.vTabPageMain, "");
                // 
                // browse
                // 
                this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bDate,
            this.bMagasin,
            this.bDebit,
            this.bLibelle,
            this.bMotif,
            this.bVendeur});
                this.browse.Size = new System.Drawing.Size(579, 151);
                this.browse.SqlAddTable = resources.GetString("browse.SqlAddTable");
                this.browse.SqlChampDeReference = "l.no_ligvte";
                this.browse.TailleHeader = 20;
                this.browse.Tailleligne = 18;
                this.browse.TailleSupHeader = 20;
                this.browse.TypeFormSaisie = "Ventes.VenteMassive.SaisieMasseVente, Ventes";
                this.vToolTip.SetToolTip(this.browse, "");
                // 
                // bDate
                // 
                this.bDate.ChampSQL = "e.date_vte";
                this.bDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bDate.ColForeColor = System.Drawing.Color.Black;
                this.bDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bDate.ForeColor = System.Drawing.SystemColors.ControlText;
                this.bDate.FormatChamp = Listes.ColumnCasing.Date;
                this.bDate.IconPackImg = null;
                this.bDate.ListView = this.browse;
                this.bDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
                this.bDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bDate.Text = "Date de ventes";
                this.bDate.Width = 90;
                // 
                // bMagasin
                // 
                this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bMagasin.ColForeColor = System.Drawing.Color.Black;
                this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
                this.bMagasin.IconPackImg = null;
                this.bMagasin.ListView = this.browse;
                this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
                this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bMagasin.Text = "Magasin";
                this.bMagasin.Width = 90;
                // 
                // bDebit
                // 
                this.bDebit.ChampSQL = "l.n_debit";
                this.bDebit.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bDebit.ColForeColor = System.Drawing.Color.Black;
                this.bDebit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bDebit.ForeColor = System.Drawing.SystemColors.ControlText;
                this.bDebit.FormatChamp = Listes.ColumnCasing.String;
                this.bDebit.IconPackImg = null;
                this.bDebit.ListView = this.browse;
                this.bDebit.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
                this.bDebit.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bDebit.Text = "Code vente";
                this.bDebit.Width = 60;
                // 
                // bLibelle
                // 
                this.bLibelle.ChampSQL = "e.libelle";
                this.bLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bLibelle.ColForeColor = System.Drawing.Color.Black;
                this.bLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
                this.bLibelle.IconPackImg = null;
                this.bLibelle.ListView = this.browse;
                this.bLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
                this.bLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bLibelle.Text = "Libellé";
                this.bLibelle.Width = 90;
                // 
                // bMotif
                // 
                this.bMotif.ChampSQL = "l.libelle";
                this.bMotif.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bMotif.ColForeColor = System.Drawing.Color.Black;
                this.bMotif.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bMotif.ForeColor = System.Drawing.SystemColors.ControlText;
                this.bMotif.IconPackImg = null;
                this.bMotif.ListView = this.browse;
                this.bMotif.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
                this.bMotif.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bMotif.Text = "Motif";
                this.bMotif.Width = 90;
                // 
                // bVendeur
                // 
                this.bVendeur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bVendeur.ColForeColor = System.Drawing.Color.Black;
                this.bVendeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bVendeur.ForeColor = System.Drawing.SystemColors.ControlText;
                this.bVendeur.IconPackImg = null;
                this.bVendeur.ListView = this.browse;
                this.bVendeur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
                this.bVendeur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.bVendeur.Text = "Vendeur";
                this.bVendeur.Width = 90;
                // 
                // VenteNegoce
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.ClientSize = new System.Drawing.Size(603, 286);
                this.Intro = "Saisie de ventes massives permettant de faire une rétrocession à un confrère  ";
                this.Name = "VenteNegoce";
                this.Picture = "ventes";
                this.Text = "Rétrocession à un confrère ";
                this.vToolTip.SetToolTip(this, "");
                ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
                this.vTabControl.ResumeLayout(false);
                this.vTabPageMain.ResumeLayout(false);
                this.ResumeLayout(false);

    		}
    		#endregion


        } // class

    } // namespace VenteMassive
}
