/*
 * Shows size groups in a managing window. InitializeComponent binds the inherited browse list to
 * table groupe_taille, keyed by no_groupe_taille, with one Libellé column read from libelle. It
 * names ParamGroupeTailleModif as the entry form type for records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex;
using Browse;
using Listes;
using LienSGBDM;
using RepGestionBase.Replication;
using Filters;
using DesignProgress;
using logger;

namespace BaseSetup
{
	///
	/// <summary>
	/// 	Description résumée de ParamGroupeTaille.
	/// </summary>
	///
	public class ParamGroupeTaille : Templates.ManagingWindow
	{
		///
		/// <summary> 
		/// 	Variable nécessaire au concepteur.
		/// </summary>
		///
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then always calls the base
		/// Dispose.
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
		private BrowseColumnHeader browseColumnHeader1;

		///
		/// <summary>
		/// 	Méthode requise pour la gestion du concepteur - ne modifiez pas
		/// 	le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		///
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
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
			this.vLabelTxt.Text = "Gérer ici les groupes de tailles.";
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
			
			this.vPictureBox.ImageFromIconPack = "paramGroupeTailles";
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
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
																		this.browseColumnHeader1});
			this.browse.SqlAddTable = "groupe_taille";
			this.browse.SqlChampDeReference = "no_groupe_taille";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamGroupeTailleModif, BaseSetup";
			// 
			// browseColumnHeader1
			//	
			this.browseColumnHeader1.ChampSQL = "libelle";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 0;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = 0;
			this.browseColumnHeader1.Text = "Libellé";
			this.browseColumnHeader1.Width = 150;
			// 
			// ParamGroupeTaille
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(448, 286);
			this.Intro = "Gérer ici les groupes de tailles.";
			this.Name = "ParamGroupeTaille";
			this.Picture = "paramGroupeTailles";
			this.Rights = ((JaldaNex.CSTRights)(32 + 4 + 2));
			this.Text = "Fenêtre des groupes de tailles";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The designer setup must run here before the browse list is used.
		/// </summary>
		public ParamGroupeTaille()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}


	}
}
