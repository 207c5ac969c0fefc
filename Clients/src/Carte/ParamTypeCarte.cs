/*
 * Sets up a window that lists loyalty-card types in one browse column showing the libelle field,
 * reusing the buttons, tab page, picture and browse inherited from ManagingWindow and only setting
 * their texts, tooltips and sizes.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Browse;
using Clients;
using Clients.Carte;
using GestionBase;
using GestionBase.ClassWrite.StuctureTable;
using JaldaNex;
using Listes;
using Parametrage;
using RepClient;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using Templates;

namespace Clients.Carte
{
	/// <summary>
	/// List window over the typecarte table, keyed by no_typecarte; create and modify open
	/// ParamTypeCarteModif, which is resolved from its type-name string.
	/// </summary>
	public class ParamTypeCarte : ManagingWindow
	{
		public ParamTypeCarte()
		{
			//Cet appel est requis par le concepteur Windows Form.
			InitializeComponent();
		}

		//Méthode substituée pour supprimer la maintenant non utilisée.
		protected override void Dispose(bool disposing)
		{
			// components is created only inside InitializeComponent, so the null check covers
			// disposal before that call; base.Dispose runs in both cases.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Single list column, bound to libelle and attached to the inherited browse.
		/// </summary>
		private Browse.BrowseColumnHeader browseColumnHeader1;
		/// <summary>
		/// TypeFormSaisie is a "Type,Assembly" string resolved at runtime, so renaming or moving
		/// ParamTypeCarteModif breaks it without a compile error.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			//
			//vSeparator1
			//
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			//
			//vSeparator2
			//
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			//
			//vLabelTxt
			//
			this.vLabelTxt.Text = "Gérez ici les paramètres des cartes de fidélité de vos clients.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			//
			//vButtonClose
			//
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			//
			//vButtonSelect
			//
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
			//
			//vButtonCreate
			//
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			//
			//vButtonModify
			//
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			//
			//vButtonDelete
			//
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			//
			//vPictureBox
			//
			this.vPictureBox.ImageFromIconPack = "paramCarteFidel";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			//
			//vTabControl
			//
			this.vToolTip.SetToolTip(this.vTabControl, "");
			//
			//vTabPageMain
			//
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			//
			//browse
			//
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {this.browseColumnHeader1});
			this.browse.SqlAddTable = "typecarte";
			this.browse.SqlChampDeReference = "no_typecarte";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "Clients.Carte.ParamTypeCarteModif,Clients";
			//
			//browseColumnHeader1
			//
			this.browseColumnHeader1.ChampSQL = "libelle";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 0;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = 0;
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader1.Text = "Type de carte";
			this.browseColumnHeader1.Width = 207;
			//
			//ParamTypeCarte
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(448, 286);
			this.Intro = "Gérez ici les paramètres des cartes de fidélité de vos clients.";
			this.Name = "ParamTypeCarte";
			this.Picture = "paramCarteFidel";
			this.Rights = (JaldaNex.CSTRights)195;
			this.Text = "Fenêtre des types de carte";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
