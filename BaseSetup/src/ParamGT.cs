/*
 * Sets up a window that manages size grids. The setup aims the inherited browse list at size
 * labels joined to their grid and group, sorted by grid key, and shows a grid-label column and a
 * group-label column. Edits open in BaseSetup.ParamGTModif. Filtre narrows the same browse by
 * setting its extra WHERE clause.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Browse;
using Listes;

namespace BaseSetup
{
	public class ParamGT : Templates.ManagingWindow 
	{		
		#region Code généré par le Concepteur Windows Form
		
		private System.ComponentModel.IContainer components;
	    /// <summary>
	    /// These are the grid label (gt.libelle) and group label (g.libelle) columns, at positions
	    /// 0 and 1.
	    /// </summary>
	    private BrowseColumnHeader browseColumnHeader1;
	    private BrowseColumnHeader browseColumnHeader2;

		public ParamGT()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
		}

        /// <summary>
        /// NumFourn is not used; this builds the same window as the parameterless constructor.
        /// </summary>
        public ParamGT(string NumFourn)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			// The container is disposed only on an explicit dispose, and only after the base
			// window has released its own resources.
			if (disposing) if(components != null) components.Dispose();
		}
		#endregion
        #region Code généré par le Concepteur de composants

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
            // vToolTip
            // 
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Text = "Gérez ici vos grilles de tailles.";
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
            this.vPictureBox.ImageFromIconPack = "paramGrillesTailles";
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
            this.browse.AutoGT = true;
            this.browse.AutoNum = true;
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
            this.browse.CreeGT = true;
            this.browse.FormatChamp = Listes.ColumnCasing.Style;
            this.browse.SauveIcone = true;
            this.browse.SqlAddOrder = "gt.no_grille_taille";
            this.browse.SqlAddTable = "libtaille AS lt LEFT JOIN grille_taille AS gt ON (lt.no_grille_taille = gt.no_grille" +
    "_taille) LEFT JOIN groupe_taille AS g ON (gt.no_groupe_taille = g.no_groupe_taill" +
    "e)";
            this.browse.SqlChampDeReference = "gt.no_grille_taille";
            this.browse.SqlChampDonneeGT = "lt.libelle";
            this.browse.SqlPosGT = "lt.ordre";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamGTModif,BaseSetup";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "gt.libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 150;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "g.libelle";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.InfoToolTip = "Groupe de grilles tailles";
            this.browseColumnHeader2.ListView = this.browse;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 1;
            this.browseColumnHeader2.Text = "Groupe";
            this.browseColumnHeader2.Width = 100;
            // 
            // ParamGT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(448, 291);
            this.Intro = "Gérez ici vos grilles de tailles.";
            this.Name = "ParamGT";
            this.Picture = "paramGrillesTailles";
            this.Rights = JaldaNex.CSTRights.Params_WriteGT;
            this.Text = "Fenêtre des grilles de tailles";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public override void Filtre(Object Filtre)
        {
            // The value is the key of one grid; the list keeps every grid in that grid's group.
            // Single quotes are doubled so the key stays one SQL literal. A null filter leaves any
            // earlier condition in place.
            if(Filtre!=null) browse.SqlAddWhere = string.Format("gt.no_groupe_taille IN(SELECT no_groupe_taille FROM grille_taille WHERE no_grille_taille = '{0}')", ((string)Filtre).Replace("'", "''"));
        }
    }
}
