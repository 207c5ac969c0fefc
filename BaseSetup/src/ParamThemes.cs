/*
 * Shows theme groups and their themes as a two-level tree, built from groupetheme left-joined to
 * theme and ordered by group label, then theme label. Before each create, modify or delete,
 * ParamToCall picks the group or theme editor from the selected row's level, and
 * browse_EventApresCreation then gives the theme editor a reference. A separate button opens the
 * group editor directly and reloads the list when this window is reactivated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using TemplateRecord;
using ObnoTor;
using Listes;
using Templates;

namespace BaseSetup
{
	/// <summary>
	/// Paramétrage général des thèmes.
	/// </summary>
	public class ParamThemes : ManagingWindow
	{
		#region Variables locales

		/// <summary>
		/// Éléments du designer.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MelnoBex.VButton vButtonCreateGroupe;
		private Browse.BrowseColumnHeader browseColumnHeader1;

		#endregion

		#region Destructeur

		/// <summary>
		/// Méthode de destruction. <i>Les ressources allouées sont libéres</i>.
		/// </summary>
		/// <param name="disposing"><b>True</b> si les ressources gérées doivent être supprimées, sinon <b>false</b>.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Listes.ORecherche orecherche1 = new Listes.ORecherche();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vButtonCreateGroupe = new MelnoBex.VButton();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(492, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Location = new System.Drawing.Point(8, 245);
			this.vSeparator2.Size = new System.Drawing.Size(548, 16);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(492, 40);
			this.vLabelTxt.Text = "Gérer ici vos thèmes.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(481, 261);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(384, 261);
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
			// 
			// vButtonCreate
			// 
			this.vButtonCreate.Location = new System.Drawing.Point(133, 261);
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			// 
			this.vButtonModify.Location = new System.Drawing.Point(213, 261);
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			// 
			// vButtonDelete
			// 
			this.vButtonDelete.Location = new System.Drawing.Point(293, 261);
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// vPictureBox
			// 
			this.vPictureBox.ImageFromIconPack = "paramTheme";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			// 
			this.vTabControl.Size = new System.Drawing.Size(552, 183);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(544, 157);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// browse
			// 
			orecherche1.ColonneRecherche = this.browseColumnHeader1;
			orecherche1.OrdreCroissant = true;
			this.browse.ColonnesRecherche.Add(orecherche1);
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(544, 157);
			this.browse.SqlAddOrder = "gt.libelle, t.libelle";
			this.browse.SqlAddTable = "groupetheme AS gt LEFT JOIN theme AS t ON (gt.no_groupetheme = t.no_groupetheme)";
			this.browse.SqlChampDeReference = "t.no_theme";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TreeColumn = this.browseColumnHeader1;
			this.browse.TypeFormSaisie = "BaseSetup.ParamThemesGroupeModif, BaseSetup";
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.AutoTrie = false;
			this.browseColumnHeader1.ChampSQL = "gt.libelle,t.libelle, gt.no_groupetheme,COALESCE(t.quarantaine,0)";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = 0;
			this.browseColumnHeader1.Text = "Thèmes";
			this.browseColumnHeader1.Width = 445;
			// 
			// vButtonCreateGroupe
			// 
			this.vButtonCreateGroupe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonCreateGroupe.IconSize = 32;
			this.vButtonCreateGroupe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreateGroupe.ImageFromIconPack = "Ok";
			this.vButtonCreateGroupe.Location = new System.Drawing.Point(8, 261);
			this.vButtonCreateGroupe.MultiLineLabel = true;
			this.vButtonCreateGroupe.Name = "vButtonCreateGroupe";
			this.vButtonCreateGroupe.Size = new System.Drawing.Size(119, 23);
			this.vButtonCreateGroupe.TabIndex = 6013;
			this.vButtonCreateGroupe.Text = "Créer un Groupe";
			this.vToolTip.SetToolTip(this.vButtonCreateGroupe, "");
			this.vButtonCreateGroupe.UseVisualStyleBackColor = true;
			this.vButtonCreateGroupe.Click += new System.EventHandler(this.vButtonCreateGroupe_Click);
			// 
			// ParamThemes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(564, 291);
			this.Controls.Add(this.vButtonCreateGroupe);
			this.Intro = "Gérer ici vos thèmes.";
			this.MinimumSize = new System.Drawing.Size(572, 325);
			this.Name = "ParamThemes";
			this.Picture = "paramTheme";
			this.Rights = JaldaNex.CSTRights.Params_WriteTheme;
			this.Text = "Fenêtre des thèmes";
			this.vToolTip.SetToolTip(this, "");
			this.Controls.SetChildIndex(this.vButtonCreate, 0);
			this.Controls.SetChildIndex(this.vButtonModify, 0);
			this.Controls.SetChildIndex(this.vButtonDelete, 0);
			this.Controls.SetChildIndex(this.vLabelTxt, 0);
			this.Controls.SetChildIndex(this.vButtonSelect, 0);
			this.Controls.SetChildIndex(this.vButtonClose, 0);
			this.Controls.SetChildIndex(this.vSeparator2, 0);
			this.Controls.SetChildIndex(this.vPictureBox, 0);
			this.Controls.SetChildIndex(this.vSeparator1, 0);
			this.Controls.SetChildIndex(this.vTabControl, 0);
			this.Controls.SetChildIndex(this.vButtonCreateGroupe, 0);
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructeur

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public ParamThemes()
		{
			// The designer controls must exist before the browse handlers below are attached to
			// them.
			InitializeComponent();

			// ParamTheme_TreeFormat turns the four SQL fields of browseColumnHeader1 into tree
			// labels, references and quarantine values.
			this.browse.TreeFormat = new Listes.TTreeFormat(this.ParamTheme_TreeFormat);
			this.browse.EventCreation += new Listes.EventData(this.browse_EventCreation);
			this.browse.EventModification += new Listes.EventData(this.browse_EventModification);
			this.browse.EventSuppression += new Listes.EventData(this.browse_EventSuppression);
			this.browse.EventApresCreation += new Listes.PEventArpreConstructeur(this.browse_EventApresCreation);
		}

		#endregion
		#region Fonctions privées
		/// <summary>
		/// Runs after the editor is built and does nothing when the selection is out of range or
		/// the row is not at level 1 or 2.
		/// </summary>
		private void browse_EventApresCreation(object sender, Listes.EventRecord e)
		{
			if (this.browse.Selected < 0)
				return;
			if (!(this.browse.Selected < this.browse.Items.Count))
				return;
			// For a level-1 row, No_Record gets the browse's ChampDeReference; for a level-2 row,
			// it gets the node reference from GetNodeChampDeReference.
			switch ( browse.Items[browse.Selected].NiveauAbs)
			{
				case 1:
					(e.CtrlModif as ParamThemesModif).No_Record = this.browse.ChampDeReference.ToString();
					break;
				case 2:
					(e.CtrlModif as ParamThemesModif).No_Record = this.browse.GetNodeChampDeReference();
					break;
				default:
					return;
			}
		}
		private void browse_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
		{
			ParamToCall(true);
		}

		private void browse_EventModification(object sender, Listes.BrowseEventDataArgs e)
		{
			ParamToCall(true);
		}

		private void browse_EventCreation(object sender, Listes.BrowseEventDataArgs e)
		{
			ParamToCall(false);
		}

		/// <summary>
		/// firstLvl is true for modify and delete, which act on the selected row itself, and false
		/// for creation.
		/// </summary>
		private void ParamToCall(bool firstLvl)
		{
			if (this.browse.Selected < 0 || this.browse.Selected >= this.browse.Items.Count)
			{
				LoadPack.Translate("Mauvais enregistrement sélectionné");
			}
			else
			{
				if(firstLvl)
				{
					// A level-1 row is edited with the group editor and a level-2 row with the
					// theme editor.
					int niveau = this.browse.Items[this.browse.Selected].Niveau;
					switch (niveau)
					{
						case 1:
							this.browse.TypeFormSaisie = "BaseSetup.ParamThemesGroupeModif, BaseSetup";
							break;
						case 2:
							this.browse.TypeFormSaisie = "BaseSetup.ParamThemesModif, BaseSetup";
							break;
						default:
							MessageBox.Show(this.FindForm(), LoadPack.Translate("Mauvais enregistrement sélectionné"));
							break;
					}
				}
				else
				{
					// Creating from a row at either level always opens the theme editor.
					switch (this.browse.Items[this.browse.Selected].Niveau)
					{
						case 1:
						case 2:
							this.browse.TypeFormSaisie = "BaseSetup.ParamThemesModif, BaseSetup";
							break;
						default:
							MessageBox.Show(this.FindForm(), LoadPack.Translate("Mauvais enregistrement sélectionné"));
							break;
					}
				}
			}
		}

		#endregion

		#region Ev. de la liste
		/// <summary>
		/// Champ follows the ChampSQL order: group label, theme label, group number, then
		/// quarantine (0 when the group has no theme). For example, the row (A, B, 7, 0) gives the
		/// labels [A, B], Reftree ["7", ""] and Quarantaine ["0", ""].
		/// </summary>
		private object[] ParamTheme_TreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine)
		{
            string[] retour = new string[2];
            string[] refTreeOut = new string[2];
            refTreeOut[0] = "";
            refTreeOut[1] = "";
            Quarantaine = new string[2];
            Quarantaine[1] = "";

            retour[0] = Champ[0].ToString();
			retour[1] = Champ[1].ToString();
            refTreeOut[0] = Champ[2].ToString();
            Quarantaine[0] = Champ[3].ToString();

            Reftree = refTreeOut;

			return retour;
		}
        private void vButtonCreateGroupe_Click(object sender, EventArgs e)
        {
            // This button bypasses the browse events, so it sets the group editor type here
            // itself.
            this.browse.TypeFormSaisie = "BaseSetup.ParamThemesGroupeModif, BaseSetup";
            TemplateRecord.RecordObjectControl ctrl = new BaseSetup.ParamThemesGroupeModif();
            ObnoTor.VForm vForm = ctrl.CreateRecordWindow(this);
            vForm.Owner = this;
            // Reactivating this window after the editor closes regenerates the browse, so the list
            // is reloaded.
            vForm.ApresParentReactive += new EventHandler(this.form_ApresParentReactive);
            // Data is loaded only after the window exists and its reactivation handler is
            // attached.
            ctrl.LoadData("");
        }
 
        private void form_ApresParentReactive(object sender, EventArgs e)
        {
            this.browse.GeneListe();
        }
		#endregion

	}
}
