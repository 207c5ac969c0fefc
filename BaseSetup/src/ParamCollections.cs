/*
 * Shows the collections in a list window built on the inherited managing window, read from the
 * collection table and keyed by its number. The list has two columns: the name and the start date.
 * The start date is shown as date and time. The edit form type is given by name, and the window
 * carries the collection-writing right.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex;
using ObnoTor;
using LanveTo;
using Browse;
using Templates;

namespace BaseSetup
{
	/// <summary>
	/// Paramétrage des collections
	/// </summary>
	public class ParamCollections : Templates.ManagingWindow
	{
	    /// <summary>
	    /// Cleared in Dispose. Everything else is owned by the ManagingWindow base.
	    /// </summary>
	    private IContainer components;
        private BrowseColumnHeader browseColumnHeader1;
        /// <summary>
        /// Columns show the collection name and its start date, formatted as date and hour.
        /// </summary>
        private BrowseColumnHeader browseColumnHeader2;
		// Nettoyage des ressources utilisées.
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				// Guards against a Dispose that runs before InitializeComponent has assigned the
				// container.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base call must run even when disposing is false, so the inherited window
			// releases its own resources.
			base.Dispose(disposing);
		}
		
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(449, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 245);
            this.vSeparator2.Size = new System.Drawing.Size(505, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(449, 40);
            this.vLabelTxt.Text = "Gérer ici les collections.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(438, 261);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(341, 261);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(8, 261);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(88, 261);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(168, 261);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramCollection";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(509, 183);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(501, 157);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(501, 157);
            this.browse.SqlAddTable = "collection AS c";
            this.browse.SqlChampDeReference = "c.no_collection";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamCollectionsModif, BaseSetup";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "c.libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 120;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "c.date_debut";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.DateTime;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ImageIndex = 1;
            this.browseColumnHeader2.ListView = this.browse;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 1;
            this.browseColumnHeader2.Text = "Date de début";
            this.browseColumnHeader2.Width = 120;
            // 
            // ParamCollections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(521, 291);
            this.Intro = "Gérer ici les collections.";
            this.MinimumSize = new System.Drawing.Size(529, 325);
            this.Name = "ParamCollections";
            this.Picture = "paramCollection";
            this.Rights = JaldaNex.CSTRights.Params_WriteCollection;
            this.Text = "Fenêtre des collections";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion
		
		/// <summary>
		/// Le constructeur
		/// </summary>
		public ParamCollections()
		{
			//
			// Requis pour la prise en charge du concepteur
			//
			InitializeComponent();
		}
	}
}
