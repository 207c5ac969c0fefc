/*
 * Window that lists keyboards and, below them, the keys of the selected keyboard, built almost
 * entirely from the designer settings in InitializeComponent. The constructor connects the key
 * list to the keyboard list: each key entry form receives the selected keyboard, and the key
 * column is formatted as a key name. Each time the keyboard list is rebuilt, key creation is
 * enabled only if at least one keyboard exists.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ObnoTor;
using LoadResources;
using RepClient;
using RepGestionSQL;
using Listes;
using Browse;
using Templates;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using MelnoBex;
using RepGestionBase;

using GestionBase;

using TelleLio;

namespace BaseSetup
{
	/// <summary>
	/// Description résumée de ListeClavier.
	/// </summary>
	public class ListeClavier : ManagingWindowDouble
	{
		/// <summary>
		/// Window with two linked lists: keyboards in browse, and beneath it the keys of the
		/// selected keyboard in browseSD, joined on c.no_typeclaviers.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		private BrowseColumnHeader bColHeaderClavier;
		private BrowseColumnHeader bColHeaderLibelle;
		/// <summary>
		/// Key column of browseSD, read from t.touche at position 1 and formatted through
		/// FormatTouche.
		/// </summary>
		private BrowseColumnHeader bColHeaderTouche;
		
		public ListeClavier()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			
			// The key entry form needs to know its keyboard, so each form browseSD creates gets
			// the selected keyboard reference.
			this.browseSD.EventApresCreation += new PEventArpreConstructeur(browseSD_EventApresCreation);
			// The key column stores a Keys code; this formatter turns it into the enum description
			// instead of the raw number.
			this.bColHeaderTouche.procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatTouche);
		}
		
		private string FormatTouche (ParamsControl.ParamsValues UserParam, object[] Reader)
		{
			// Reader[0] is cast directly to Keys, so the t.touche value must hold a Keys code.
			System.Windows.Forms.Keys keycode = (System.Windows.Forms.Keys) Reader [0];
			
			return EnumDescription.ReturnDescription (keycode);
		}
		
		/// <summary>
		/// The cast fits because browseSD's TypeFormSaisie is SaisieToucheSequences; giving
		/// browseSD another form type would make this cast throw.
		/// </summary>
		private void browseSD_EventApresCreation(object sender, EventRecord e) 
		{
			((BaseSetup.SaisieToucheSequences)e.CtrlModif).TypeClavier = browse.ChampDeReference.ToString();
		}

		/// <summary>
		/// Runs after the keyboard list is built, because a key needs a parent keyboard: 0
		/// keyboards disables key creation, while 3 enables it.
		/// </summary>
		private void browse_ApresConstructionListe(object sender, EventBrowseArgs e)
		{
			// Désactivation création sous-table
			if ( browse.Items.Count == 0 )
			{
				vButtonCreateSD.Enabled = false;
				return;
			}
			else vButtonCreateSD.Enabled = true;
		}
		
		#region Dispose
		/// <summary>
		/// Nettoyage des ressources utilisées.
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
			// The base form is disposed after this form's own components.
			base.Dispose( disposing );
		}
		#endregion
		
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bColHeaderClavier = new Browse.BrowseColumnHeader();
            this.bColHeaderLibelle = new Browse.BrowseColumnHeader();
            this.bColHeaderTouche = new Browse.BrowseColumnHeader();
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
            this.vSeparator1.Size = new System.Drawing.Size(376, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 430);
            this.vSeparator2.Size = new System.Drawing.Size(432, 4);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(368, 40);
            this.vLabelTxt.Text = "Gérer dans ce panneau la liste des claviers relégendables.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(365, 440);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(268, 440);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(0, 134);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(81, 134);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(162, 134);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramClaviers";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(432, 183);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(424, 157);
            this.vTabPageMain.Text = "Liste des claviers";
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColHeaderClavier});
            this.browse.FenetrePop = false;
            this.browse.Size = new System.Drawing.Size(424, 128);
            this.browse.SqlAddTable = "TypeClaviers";
            this.browse.SqlChampDeReference = "No_TypeClaviers";
            this.browse.SQLLien = "c.no_typeclaviers";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.Clavier, BaseSetup";
            this.browse.ApresConstructionListe += new Listes.EventBrowse(this.browse_ApresConstructionListe);
            // 
            // browseSD
            // 
            this.browseSD.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColHeaderLibelle,
            this.bColHeaderTouche});
            this.browseSD.FenetrePop = false;
            this.browseSD.MultiSelect = false;
            this.browseSD.Size = new System.Drawing.Size(424, 120);
            this.browseSD.SqlAddTable = "touches AS t LEFT JOIN typeclaviers AS c ON (c.no_typeclaviers = t.no_typeclavier" +
                "s)";
            this.browseSD.SqlChampDeReference = "no_touches";
            this.browseSD.SQLLien = "c.no_typeclaviers";
            this.browseSD.TailleHeader = 20;
            this.browseSD.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.browseSD, "");
            this.browseSD.TypeFormSaisie = "BaseSetup.SaisieToucheSequences, BaseSetup";
            // 
            // vButtonDeleteSD
            // 
            this.vButtonDeleteSD.Location = new System.Drawing.Point(162, 126);
            this.vToolTip.SetToolTip(this.vButtonDeleteSD, "Supprime l'enregistrement actuellement sélectionné");
            // 
            // vButtonModifySD
            // 
            this.vButtonModifySD.Location = new System.Drawing.Point(81, 126);
            this.vToolTip.SetToolTip(this.vButtonModifySD, "Modifie l'enregistrement actuellement sélectionné");
            // 
            // vButtonCreateSD
            // 
            this.vButtonCreateSD.Location = new System.Drawing.Point(0, 126);
            this.vToolTip.SetToolTip(this.vButtonCreateSD, "Crée un nouvel enregistrement");
            // 
            // vSplitContainer1.Panel1
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(432, 362);
            this.vSplitContainer1.SplitterDistance = 183;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vTabControlSD
            // 
            this.vTabControlSD.Size = new System.Drawing.Size(432, 175);
            this.vToolTip.SetToolTip(this.vTabControlSD, "");
            // 
            // vTabPageMainSD
            // 
            this.vTabPageMainSD.Size = new System.Drawing.Size(424, 149);
            this.vTabPageMainSD.Text = "Touches associées aux claviers";
            this.vToolTip.SetToolTip(this.vTabPageMainSD, "");
            // 
            // bColHeaderClavier
            // 
            this.bColHeaderClavier.ChampSQL = "Libelle";
            this.bColHeaderClavier.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderClavier.ColForeColor = System.Drawing.Color.Black;
            this.bColHeaderClavier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderClavier.ForeColor = System.Drawing.SystemColors.WindowText;
            this.bColHeaderClavier.IconPackImg = null;
            this.bColHeaderClavier.ListView = this.browse;
            this.bColHeaderClavier.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColHeaderClavier.PosIndex = 0;
            this.bColHeaderClavier.Text = "Libellé";
            this.bColHeaderClavier.Width = 200;
            // 
            // bColHeaderLibelle
            // 
            this.bColHeaderLibelle.ChampSQL = "t.Libelle";
            this.bColHeaderLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bColHeaderLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.bColHeaderLibelle.IconPackImg = null;
            this.bColHeaderLibelle.ListView = this.browseSD;
            this.bColHeaderLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColHeaderLibelle.PosIndex = 0;
            this.bColHeaderLibelle.Text = "Libellé";
            this.bColHeaderLibelle.Width = 200;
            // 
            // bColHeaderTouche
            // 
            this.bColHeaderTouche.ChampSQL = "t.touche";
            this.bColHeaderTouche.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderTouche.ColForeColor = System.Drawing.Color.Black;
            this.bColHeaderTouche.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderTouche.ForeColor = System.Drawing.SystemColors.WindowText;
            this.bColHeaderTouche.FormatChamp = Listes.ColumnCasing.Style;
            this.bColHeaderTouche.IconPackImg = null;
            this.bColHeaderTouche.ListView = this.browseSD;
            this.bColHeaderTouche.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColHeaderTouche.PosIndex = 1;
            this.bColHeaderTouche.Text = "Touche";
            this.bColHeaderTouche.Width = 200;
            // 
            // ListeClavier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 466);
            this.Intro = "Gérer dans ce panneau la liste des claviers relégendables.";
            this.MinimumSize = new System.Drawing.Size(350, 450);
            this.Name = "ListeClavier";
            this.Opacity = 1D;
            this.Picture = "paramClaviers";
            this.Text = "Claviers relégendables";
            this.vToolTip.SetToolTip(this, "");
            this.Controls.SetChildIndex(this.vSeparator2, 0);
            this.Controls.SetChildIndex(this.vButtonClose, 0);
            this.Controls.SetChildIndex(this.vButtonSelect, 0);
            this.Controls.SetChildIndex(this.vLabelTxt, 0);
            this.Controls.SetChildIndex(this.vPictureBox, 0);
            this.Controls.SetChildIndex(this.vSeparator1, 0);
            this.Controls.SetChildIndex(this.vSplitContainer1, 0);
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
		#endregion
		
	}
}
