/*
 * Shows a browse list over one of four level grid tables and hands the chosen level to each browse
 * action. Assigning Grille points the inherited browse at that level's table and key field and
 * sets the window title from the current user's label for the level. UpdateIU later rebuilds only
 * the title. Each create, modify, select or delete event copies the current Grille into the event
 * args as BrowseContext, so the entry form named in TypeFormSaisie receives the level it works on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Listes;
using Browse;
using Parametre;
using Parametrage;

using LanveTo;
using ObnoTor;

using RepCommon;
using RepGestionBase;
using LienSGBDM;

using TemplateObjet;

using LoadResources;

namespace BaseSetup.AideSaisie {
	public class GrilleNiveau : Templates.ManagingWindow {
		/// <summary>
		/// The initializer writes the field directly and skips the setter, so browse gets no table
		/// or key field until Grille is assigned; the derived forms assign it after
		/// InitializeComponent.
		/// </summary>
		private TypeGrille _Grille = TypeGrille.Niveau1;
		private System.ComponentModel.IContainer components = null;

		private Browse.BrowseColumnHeader browseColumnHeader1;

		/// <summary>
		/// The setter changes the title, SqlAddTable and SqlChampDeReference together. A value
		/// outside the four cases is stored but changes nothing else.
		/// </summary>
		public TypeGrille Grille {
			get { return _Grille;}
			set {
				_Grille = value;
				switch (_Grille) {
					// The {0} placeholder takes the user's label for the level, so a Niveau1 label
					// of Rayon gives the title Grille de saisie de "Rayon".
					case TypeGrille.Niveau1:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau1);
						browse.SqlAddTable = SchemaDB.TABLES.grilleniveau1;
						browse.SqlChampDeReference = SchemaDB.Champs.no_grilleniveau1;
						break;
					case TypeGrille.Niveau2:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau2);
						browse.SqlAddTable = SchemaDB.TABLES.grilleniveau2;
						browse.SqlChampDeReference = SchemaDB.Champs.no_grilleniveau2;
						break;
					case TypeGrille.Niveau3:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau3);
						browse.SqlAddTable = SchemaDB.TABLES.grilleniveau3;
						browse.SqlChampDeReference = SchemaDB.Champs.no_grilleniveau3;
						break;
					case TypeGrille.Niveau4:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau4);
						browse.SqlAddTable = SchemaDB.TABLES.grilleniveau4;
						browse.SqlChampDeReference = SchemaDB.Champs.no_grilleniveau4;
						break;
				}
			}
		}

		public GrilleNiveau() {
			// Requis pour la prise en charge du Concepteur Windows Forms
			InitializeComponent();
		}

		/// <summary>
		/// In design mode it returns before the base refresh. Otherwise it only rebuilds the title,
		/// so a changed level label shows up without touching the browse table.
		/// </summary>
		public override void UpdateIU() {
			if (Parametre.Params.DesignMode) {
				return;
			}

			base.UpdateIU();

			// This is the same title switch as the setter, minus the table and key field changes.
			switch (_Grille) {
				case TypeGrille.Niveau1:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau1);
					break;
				case TypeGrille.Niveau2:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau2);
					break;
				case TypeGrille.Niveau3:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau3);
					break;
				case TypeGrille.Niveau4:Text = LoadPack.StringFormat("Grille de saisie de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau4);
					break;
			}
		}

		public enum TypeGrille {
			Niveau1,
			Niveau2,
			Niveau3,
			Niveau4
		}

		/// <summary>
		/// All four handlers pass the Grille value as BrowseContext at the moment of the event, so
		/// changing Grille later affects only later actions.
		/// </summary>
		private void browse_EventCreation(object sender, Listes.BrowseEventDataArgs e) {
			e.BrowseContext = Grille;
		}

		private void browse_EventModification(object sender, BrowseEventDataArgs e) {
			e.BrowseContext = Grille;
		}

		private void browse_EventSelection(object sender, Listes.BrowseEventDataArgs e) {
			e.BrowseContext = Grille;
		}

		private void browse_EventSuppression(object sender, Listes.BrowseEventDataArgs e) {
			e.BrowseContext = Grille;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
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
			// 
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
			this.vPictureBox.ImageFromIconPack = "paramNiveau";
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
			this.browse.Rights = JaldaNex.CSTRights.Params_WriteGrilleNiveau;
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.AideSaisie.SaisieGrilleNiveau, BaseSetup";
			this.browse.EventModification += new Listes.EventData(this.browse_EventModification);
			this.browse.EventCreation += new Listes.EventData(this.browse_EventCreation);
			this.browse.EventSuppression += new Listes.EventData(this.browse_EventSuppression);
			this.browse.EventSelection += new Listes.EventData(this.browse_EventSelection);
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "libelle";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.Text = "Libellé";
			this.browseColumnHeader1.Width = 200;
			// 
			// GrilleNiveau
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(448, 286);
			this.Name = "GrilleNiveau";
			this.Picture = "paramNiveau";
			this.Text = "GrilleNiveau";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
