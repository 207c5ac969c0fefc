/*
 * Shows the rows of one of four category tables in a browse list, each row joined to the names of
 * its tax group, season, label and size grid. The base window builds the five columns and a
 * default query in InitializeComponent, then calls the virtual SetHandledCategorySpecifics, which
 * each subclass overrides to set the table, key field, edit form type and heading text. UpdateIU
 * calls the same override again after the base refresh. Each override only assigns properties, so
 * repeating it gives the same result for the same category name. The four subclasses differ only
 * in the category number 1 to 4 used in those strings and in which user parameter names the
 * category.
 */
#region Using Directives
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Templates;

using JaldaNex;
using Listes;
using Browse;
using Parametre;
using TemplateObjet;

using LoadResources;
#endregion

namespace BaseSetup {
	/// <summary>
	/// Base list for the four category tables. Subclasses override SetHandledCategorySpecifics to
	/// set the table, key field and edit form, so the designer values here only act as defaults.
	/// </summary>
	public class ParamCategorie : Templates.ManagingWindow {
		#region Variables locales ...................................... 
		/// <summary>
		/// Columns in display order are label, tax group, season, 'Etiquette' and size grid. Each
		/// column's ChampSQL reads libelle through one of the aliases c, tax, s, e and gt that the
		/// subclass queries define.
		/// </summary>
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private Browse.BrowseColumnHeader browseColumnHeader2;
		private Browse.BrowseColumnHeader browseColumnHeader3;
		private Browse.BrowseColumnHeader browseColumnHeader4;
		private Browse.BrowseColumnHeader browseColumnHeader5;
		/// <summary>Variable nécessaire au concepteur.</summary>
		private System.ComponentModel.IContainer components;
		#endregion Variables locales ...................................... 

		#region Constructeurs + InitializeComponent()................... 
		/// <summary>
		/// SetHandledCategorySpecifics has no design-mode check here, so subclass overrides read
		/// Parametre.CurrentUser whenever the form is constructed.
		/// </summary>
		public ParamCategorie() {
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// This runs after InitializeComponent so the override replaces the designer's fixed
			// label and query. As a virtual call from the constructor, it runs before any subclass
			// constructor body.
			SetHandledCategorySpecifics();
		}

		/// <summary>
		/// Does nothing in design mode. Otherwise the category specifics are applied again after
		/// the base refresh, so the label and query follow the current category names.
		/// </summary>
		public override void UpdateIU() {
			// Si en mode design, ne rien faire.
			if ( Parametre.Params.DesignMode )
				return;

			base.UpdateIU();

			// Because this runs after base.UpdateIU, the subclass's label, intro and query are the
			// final values of each refresh.
			SetHandledCategorySpecifics();
		}

		/// <summary>
		/// Left empty so the base form keeps its designer values when no override exists.
		/// </summary>
		protected virtual void SetHandledCategorySpecifics() {
			/* doit être défini dans les classes enfant */
		}


		#region Code généré par le Concepteur Windows Form..............
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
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
			this.vLabelTxt.Text = "Gérer ici les catégories 1.";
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
			this.vPictureBox.ImageFromIconPack = "paramCategorie";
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
            this.browseColumnHeader2,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.browseColumnHeader5});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(501, 157);
			this.browse.SqlAddTable = "categorie1";
			this.browse.SqlAddWhere = "c.libelle != \'\'";
			this.browse.SqlChampDeReference = "no_categorie1";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamCategorie1Modif,BaseSetup";
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "c.libelle";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 0;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.Text = "Libellé";
			this.browseColumnHeader1.Width = 100;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "tax.libelle";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.Text = "Groupe Taxe";
			this.browseColumnHeader2.Width = 95;
			// 
			// browseColumnHeader3
			// 
			this.browseColumnHeader3.ChampSQL = "s.libelle";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ListView = this.browse;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.Text = "Saison";
			this.browseColumnHeader3.Width = 65;
			// 
			// browseColumnHeader4
			// 
			this.browseColumnHeader4.ChampSQL = "e.libelle";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browse;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.Text = "Etiquette";
			this.browseColumnHeader4.Width = 75;
			// 
			// browseColumnHeader5
			// 
			this.browseColumnHeader5.ChampSQL = "gt.libelle";
			this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader5.IconPackImg = null;
			this.browseColumnHeader5.ListView = this.browse;
			this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.Text = "Grille de tailles";
			this.browseColumnHeader5.Width = 95;
			// 
			// ParamCategorie
			// 
			this.ClientSize = new System.Drawing.Size(521, 291);
			this.Intro = "Gérer ici les catégories 1.";
			this.MinimumSize = new System.Drawing.Size(529, 325);
			this.Name = "ParamCategorie";
			this.Picture = "paramCategorie";
			this.Rights = JaldaNex.CSTRights.Params_WriteCategorie;
			this.Text = "Fenêtre des catégories";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Code généré par le Concepteur Windows Form..............
		#endregion Constructeurs + InitializeComponent()................... 
	}
	#region ParamCategorie1
	/// <summary>
	/// Category 1 window. Its key field and edit form type equal the designer defaults, so its
	/// override mainly adds the joined table list and the user's own name for category 1.
	/// </summary>
	public
	class ParamCategorie1 : ParamCategorie {
		#region Methodes ................................................
		protected override void SetHandledCategorySpecifics() {
			// For example, if Comportement.Categorie1 is 'Rayon', the label reads Gérer ici les
			// catégories 'Rayon'. instead of the designer's fixed text.
			this.vLabelTxt.Text = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie1);
			// Intro gets the same string as the label, so the two stay in step each time UpdateIU
			// reapplies the override.
			Intro = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie1);
			// The aliases c, tax, s, e and gt must match the column ChampSQL values and the
			// designer filter "c.libelle != ''". LEFT JOIN keeps categories that lack a tax group,
			// season, label or size grid; those cells show empty.
			browse.SqlAddTable = "categorie1 AS c LEFT JOIN groupe_taxe AS tax ON (c.no_groupe_taxe = tax.no_groupe_taxe) " +
			"LEFT JOIN saison AS s ON (c.no_saison = s.no_saison) " +
			"LEFT JOIN etiquette AS e ON (c.no_etiquette = e.no_etiquette) " +
			"LEFT JOIN grille_taille AS gt ON (c.no_grille_taille = gt.no_grille_taille)";
			// The key field and the edit form type must name the same category number as the table
			// in SqlAddTable.
			browse.SqlChampDeReference = "no_categorie1";
			// This is a "Type,Assembly" string, so the compiler does not check it. Renaming the
			// form class breaks it.
			browse.TypeFormSaisie = "BaseSetup.ParamCategorie1Modif,BaseSetup";
		}
		#endregion Methodes ................................................
	}
	#endregion ParamCategorie1

	#region ParamCategorie2
	/// <summary>
	/// Category 2 window. It repeats the category 1 override with every 1 replaced by 2, including
	/// the user parameter Categorie2.
	/// </summary>
	public
	class ParamCategorie2 : ParamCategorie {
		#region Methodes ................................................
		protected override void SetHandledCategorySpecifics() {
			this.vLabelTxt.Text = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie2);
			Intro = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie2);
			// Same join as categorie1. Only the table name differs, and the aliases must stay the
			// same.
			browse.SqlAddTable = "categorie2 AS c LEFT JOIN groupe_taxe AS tax ON (c.no_groupe_taxe = tax.no_groupe_taxe) " +
			"LEFT JOIN saison AS s ON (c.no_saison = s.no_saison) " +
			"LEFT JOIN etiquette AS e ON (c.no_etiquette = e.no_etiquette) " +
			"LEFT JOIN grille_taille AS gt ON (c.no_grille_taille = gt.no_grille_taille)";
			browse.SqlChampDeReference = "no_categorie2";
			// Names ParamCategorie2Modif. A wrong number here would open another category's edit
			// form on rows of categorie2.
			browse.TypeFormSaisie = "BaseSetup.ParamCategorie2Modif,BaseSetup";
		}
		#endregion Methodes ................................................
	}
	#endregion ParamCategorie2

	#region ParamCategorie3
	/// <summary>
	/// Category 3 window, following the same pattern with Categorie3, categorie3, no_categorie3 and
	/// ParamCategorie3Modif.
	/// </summary>
	public
	class ParamCategorie3 : ParamCategorie {
		#region Methodes ................................................
		protected override void SetHandledCategorySpecifics() {
			this.vLabelTxt.Text = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie3);
			Intro = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie3);
			// Same join as categorie1. Only the table name differs, and the aliases must stay the
			// same.
			browse.SqlAddTable = "categorie3 AS c LEFT JOIN groupe_taxe AS tax ON (c.no_groupe_taxe = tax.no_groupe_taxe) " +
			"LEFT JOIN saison AS s ON (c.no_saison = s.no_saison) " +
			"LEFT JOIN etiquette AS e ON (c.no_etiquette = e.no_etiquette) " +
			"LEFT JOIN grille_taille AS gt ON (c.no_grille_taille = gt.no_grille_taille)";
			browse.SqlChampDeReference = "no_categorie3";
			browse.TypeFormSaisie = "BaseSetup.ParamCategorie3Modif,BaseSetup";
		}
		#endregion Methodes ................................................
	}
	#endregion ParamCategorie3

	#region ParamCategorie4
	/// <summary>
	/// Category 4 window, following the same pattern with Categorie4, categorie4, no_categorie4 and
	/// ParamCategorie4Modif.
	/// </summary>
	public
	class ParamCategorie4 : ParamCategorie {
		#region Methodes ................................................
		protected override void SetHandledCategorySpecifics() {
			this.vLabelTxt.Text = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie4);
			Intro = LoadPack.StringFormat("Gérer ici les catégories '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie4);
			// Same join as categorie1. Only the table name differs, and the aliases must stay the
			// same.
			browse.SqlAddTable = "categorie4 AS c LEFT JOIN groupe_taxe AS tax ON (c.no_groupe_taxe = tax.no_groupe_taxe) " +
			"LEFT JOIN saison AS s ON (c.no_saison = s.no_saison) " +
			"LEFT JOIN etiquette AS e ON (c.no_etiquette = e.no_etiquette) " +
			"LEFT JOIN grille_taille AS gt ON (c.no_grille_taille = gt.no_grille_taille)";
			browse.SqlChampDeReference = "no_categorie4";
			// As in the other subclasses, this type name is only a string, so an error in it
			// surfaces at run time and not at build.
			browse.TypeFormSaisie = "BaseSetup.ParamCategorie4Modif,BaseSetup";
		}
		#endregion Methodes ................................................
	}
	#endregion ParamCategorie4
}
