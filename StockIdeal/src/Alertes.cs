/*
 * Configures a management window for alerts: the inherited browse reads alerte aliased as a, keyed
 * by a.no_alerte, shows one libelle column, and the window requires the StockIdeal right.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;

namespace StockIdeal
{
	/// <summary>
	/// Lists alerts by label from the alerte table; creating or modifying opens
	/// StockIdeal.AlertesModif, resolved by type name, so renaming that class breaks editing.
	/// </summary>
	public class Alertes : Templates.ManagingWindow
	{
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       
		
		#region Constructeurs
		//----------------------------------
		//Constructeurs


		public Alertes()
			: base()
		{
			InitializeComponent();

		}
		#endregion

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for that.
        /// </summary>
        private IContainer components;
        private Browse.BrowseColumnHeader browseColumnHeaderLib;

        /// <summary>
        /// Only moves and relabels the controls inherited from ManagingWindow; the label column
        /// header is the only control created here.
        /// </summary>
        private void InitializeComponent()
        {
            this.browseColumnHeaderLib = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Location = new System.Drawing.Point(11, 53);
            this.vSeparator1.Size = new System.Drawing.Size(492, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(12, 285);
            this.vSeparator2.Size = new System.Drawing.Size(488, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Location = new System.Drawing.Point(64, 11);
            this.vLabelTxt.Size = new System.Drawing.Size(436, 45);
            this.vLabelTxt.Text = "Gérez ici les alertes. Les alertes vous permettent de définir pour un ensemble d\'" +
                "articles, des ventes à (ou à ne pas) réaliser pour être alerté via le journal de" +
                "s alertes prévu à cet effet.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Image = null;
            this.vButtonClose.Location = new System.Drawing.Point(424, 307);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Image = null;
            this.vButtonSelect.Location = new System.Drawing.Point(327, 307);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Image = null;
            this.vButtonCreate.Location = new System.Drawing.Point(7, 307);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Image = null;
            this.vButtonModify.Location = new System.Drawing.Point(87, 307);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Image = null;
            this.vButtonDelete.Location = new System.Drawing.Point(167, 307);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.BackgroundImage = null;
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Location = new System.Drawing.Point(11, 75);
            this.vTabControl.Size = new System.Drawing.Size(492, 204);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(484, 178);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeaderLib});
            this.browse.Size = new System.Drawing.Size(484, 178);
            this.browse.SqlAddTable = "alerte AS a";
            this.browse.SqlChampDeReference = "a.no_alerte";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "StockIdeal.AlertesModif, StockIdeal";
            // 
            // browseColumnHeaderLib
            // 
            this.browseColumnHeaderLib.ChampSQL = "libelle";
            this.browseColumnHeaderLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderLib.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderLib.IconPackImg = null;
            this.browseColumnHeaderLib.ListView = this.browse;
            this.browseColumnHeaderLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderLib.Text = "Libellé";
            this.browseColumnHeaderLib.Width = 291;
            // 
            // Alertes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 342);
            this.Intro = "Gérez ici les alertes. Les alertes vous permettent de définir pour un ensemble d\'" +
                "articles, des ventes à (ou à ne pas) réaliser pour être alerté via le journal de" +
                "s alertes prévu à cet effet.";
            this.Name = "Alertes";
            this.Rights = JaldaNex.CSTRights.StockIdeal;
            this.Text = "Alertes dynamiques";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
