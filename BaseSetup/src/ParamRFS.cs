/*
 * Edits a three-level tree of departments, families and sub-families shown in a single browse
 * list. ParamRFS_TreeFormat turns the ten values of each row into three tree labels, prefixed
 * reference keys and quarantine flags. The create, modify and delete events call ParamToCall,
 * which picks the edit form type and tree level from the selected row. Once a form is built, the
 * after-create and after-modify handlers copy the parent number into it, with its prefix stripped.
 * A tab change moves the browse into the chosen tab and opens or closes nodes to show one depth.
 */
using VODBControlsManageRecord = TemplateRecord.RecordObjectControl;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using Templates;
using Browse;
using MelnoBex;
using Filters;
using Claviers;
using LoadResources;
using InfosReaders;
using JaldaNex;

namespace BaseSetup
{
	public class ParamRFS : ManagingWindow
	{
		/// <summary>
		/// The column format call has to come after InitializeComponent, because
		/// browseColumnHeader2 is created there.
		/// </summary>
		public ParamRFS()
		{
            //
            // Requis pour la prise en charge du Concepteur Windows Form
            //
            this.InitializeComponent();
            browse.TreeFormat = new TTreeFormat(this.ParamRFS_TreeFormat);
			browse.EventCreation += new Listes.EventData(browse_EventCreation);
			browse.EventModification += new Listes.EventData(browse_EventModification);
			browse.EventSuppression += new Listes.EventData(browse_EventSuppression);
            browse.EventApresCreation += new Listes.PEventArpreConstructeur(browse_EventApresCreation);
            Browse.AutoFormat.ForceFormat(browseColumnHeader2, Browse.FormatHeaderType.Saison, new string[] { "s" });
		}

        /// <summary>
        /// Runs after the edit form is built for a creation and fills in the parent the new record
        /// belongs to. A family form takes the department number from the selected row's key, so
        /// with department "R12" selected No_Rayon becomes "12". A sub-family form takes No_Famille
        /// from the selected family's key at level 2. At level 3 the selected row is itself a
        /// sub-family, so it comes from GetNodeChampDeReference instead.
        /// </summary>
        private void browse_EventApresCreation(object sender, Listes.EventRecord e)
        {
            if (browse.SelectValide())
            {
                // TrimStart removes every leading occurrence of the listed characters, so "R12"
                // becomes "12" and "F7" becomes "7".
                if ((VODBControlsManageRecord)e.CtrlModif is ParamRFSFamilleModif)
                    ((ParamRFSFamilleModif)(VODBControlsManageRecord)e.CtrlModif).No_Rayon = browse.ChampDeReference.ToString().TrimStart('R');

                else if ((VODBControlsManageRecord)e.CtrlModif is ParamRFSRFSModif && browse.Items[browse.Selected].NiveauAbs == 2)
                    ((ParamRFSRFSModif)(VODBControlsManageRecord)e.CtrlModif).No_Famille = browse.ChampDeReference.ToString().TrimStart(new char[] { 'R', 'F' });

                else if ((VODBControlsManageRecord)e.CtrlModif is ParamRFSRFSModif && browse.Items[browse.Selected].NiveauAbs == 3)
                    ((ParamRFSRFSModif)(VODBControlsManageRecord)e.CtrlModif).No_Famille = browse.GetNodeChampDeReference().TrimStart(new char[] { 'R', 'F' });
            }
        }

        /// <summary>
        /// Runs after the edit form is built for a modification. The selected row is the record
        /// being edited, so the parent number comes from GetNodeChampDeReference rather than
        /// ChampDeReference. A family at level 2 gets its No_Rayon and a sub-family at level 3 its
        /// No_Famille. Level 1 has no parent and is left unchanged.
        /// </summary>
        private void browse_EventApresModification(object sender, Listes.EventRecord e)
        {
            if (browse.SelectValide())
            {
                switch (browse.Items[browse.Selected].NiveauAbs)
                {
                    case 2:
                        if ((VODBControlsManageRecord)e.CtrlModif is ParamRFSFamilleModif)
                            ((ParamRFSFamilleModif)(VODBControlsManageRecord)e.CtrlModif).No_Rayon = browse.GetNodeChampDeReference().TrimStart('R');

                        break;
                    case 3:
                        if ((VODBControlsManageRecord)e.CtrlModif is ParamRFSRFSModif)
                            ((ParamRFSRFSModif)(VODBControlsManageRecord)e.CtrlModif).No_Famille = browse.GetNodeChampDeReference().TrimStart(new char[] { 'F' });
                        break;

                }
            }
        }

		/// <summary>
		/// Deletion uses the same form selection as modification, so the form matches the selected
		/// row.
		/// </summary>
		private void browse_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
		{
            ParamToCall(sender,true);

		}

		private void browse_EventModification(object sender, Listes.BrowseEventDataArgs e)
			{
            ParamToCall(sender,true);
			}

		private void browse_EventCreation(object sender, Listes.BrowseEventDataArgs e)
		{
            ParamToCall(sender,false);
		}

        /// <summary>
        /// Modify and delete pass firstLvl true, so the form matches the selected level. Create
        /// passes false, so the form is for the level below it. Creating from a sub-family (level
        /// 3) makes a sibling sub-family under the same family.
        /// </summary>
        private void ParamToCall(object sender, bool firstLvl)
        {
            // The click handler for this button has already chosen the department form and level
            // 1. Returning here keeps that choice from being overwritten by the selected row.
            if (sender as Control == vButtonCreateRayon) return;

            // Without a valid selection no form type or level is set here, and the values from the
            // previous call remain.
            if (browse.SelectValide())
            {
                int lvl = 0;
                // NiveauAbs is the row's depth: 1 department, 2 family, 3 sub-family.
                lvl = browse.Items[browse.Selected].NiveauAbs;
                if (firstLvl)
                {
                    switch (lvl)
                    {
                        case 1:
                            browse.TypeFormSaisie = "BaseSetup.ParamRFSRayonModif, BaseSetup"; break;
                        case 2:
                            browse.TypeFormSaisie = "BaseSetup.ParamRFSFamilleModif, BaseSetup"; break;
                        case 3:
                            browse.TypeFormSaisie = "BaseSetup.ParamRFSRFSModif, BaseSetup"; break;
                        default:
                            System.Windows.Forms.MessageBox.Show(this.FindForm(), LoadPack.Translate("Mauvais enregistrement sélectionné")); break;
                    }
                    // Keeps the tree level in step with the form chosen above. For a level outside
                    // 1 to 3 the message is shown and the level is still copied.
                    browse.SelectNiveauTree = browse.Items[browse.Selected].NiveauAbs;
                }
                else
                {
                    switch (lvl)
                    {
                        case 1:
                            browse.TypeFormSaisie = "BaseSetup.ParamRFSFamilleModif, BaseSetup"; browse.SelectNiveauTree = 2; break;
                        case 2:
                        case 3:
                            browse.TypeFormSaisie = "BaseSetup.ParamRFSRFSModif, BaseSetup"; browse.SelectNiveauTree = 3; break;
                        // Unlike the branch above, this default leaves SelectNiveauTree unchanged.
                        default:
                            System.Windows.Forms.MessageBox.Show(this.FindForm(), LoadPack.Translate("Mauvais enregistrement sélectionné")); break;
                    }
                }
            }
            else LoadPack.Translate("Mauvais enregistrement sélectionné");
        }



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
            base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// browseColumnHeader1 is the tree column and the ascending search column. Its ChampSQL
        /// supplies the ten values read by ParamRFS_TreeFormat.
        /// </summary>
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader browseColumnHeader5;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        /// <summary>
        /// Creates a department whatever row is selected; see vButtonCreateRayon_Click.
        /// </summary>
        private VButton vButtonCreateRayon;
        private VTabPage vTabPage1;
        private VTabPage vTabPage2;
        private VTabPage vTabPage3;

        /// <summary>
        /// Rows are ordered by department, family and sub-family code. The where clause drops any
        /// row whose department, family or sub-family code is an empty string, while a NULL code
        /// becomes 'null' through COALESCE and is kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamRFS));
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.vButtonCreateRayon = new MelnoBex.VButton();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vTabPage3 = new MelnoBex.VTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(681, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 328);
            this.vSeparator2.Size = new System.Drawing.Size(737, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(681, 40);
            this.vLabelTxt.Text = "Cette fenêtre vous permet d\'éditer vos rayons / familles / sous-familles.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(670, 344);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(561, 344);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(118, 344);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(198, 344);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(278, 344);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramRFS";
            this.vPictureBox.ImageLocation = "";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Controls.Add(this.vTabPage1);
            this.vTabControl.Controls.Add(this.vTabPage2);
            this.vTabControl.Controls.Add(this.vTabPage3);
            this.vTabControl.Size = new System.Drawing.Size(737, 266);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            this.vTabControl.SelectedIndexChanged += new System.EventHandler(this.vTabControl_SelectedIndexChanged);
            this.vTabControl.Controls.SetChildIndex(this.vTabPage3, 0);
            this.vTabControl.Controls.SetChildIndex(this.vTabPage2, 0);
            this.vTabControl.Controls.SetChildIndex(this.vTabPage1, 0);
            this.vTabControl.Controls.SetChildIndex(this.vTabPageMain, 0);
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(729, 240);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            oRecherche1.ColonneRecherche = this.browseColumnHeader1;
            oRecherche1.OrdreCroissant = true;
            this.browse.ColonnesRecherche.Add(oRecherche1);
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6});
              this.browse.HeaderCliquable = false;
            this.browse.Size = new System.Drawing.Size(729, 240);
            this.browse.SqlAddOrder = "r.code_rayon,f.code_rf,sf.code_rfs";
            this.browse.SqlAddTable = resources.GetString("browse.SqlAddTable");
            this.browse.SqlAddWhere = "COALESCE(r.code_rayon,\'null\') != \'\' AND COALESCE(f.code_famille,\'null\') !=\'\' AN" +
                "D COALESCE(sf.code_rfs,\'null\') !=\'\'";
            this.browse.SqlChampDeReference = "sf.no_sous_famille";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TreeColumn = this.browseColumnHeader1;
            this.browse.TypeFormSaisie = "BaseSetup.ParamRFSRayonModif, BaseSetup";
            this.browse.EventApresCreation += new Listes.PEventArpreConstructeur(this.browse_EventApresCreation);
            this.browse.EventAvantGesliste += new System.EventHandler(this.browse_EventAvantGesliste);
            this.browse.EventApresModification += new Listes.PEventArpreConstructeur(this.browse_EventApresModification);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "r.code_rayon,r.libelle,f.code_rf,f.libelle,sf.code_rfs,sf.libelle,r.no_rayon,f.no_" +
                "famille,COALESCE(r.quarantaine,0),COALESCE(f.quarantaine,0)";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.Text = "Liste Rayons/Familles/Sous-familles";
            this.browseColumnHeader1.Width = 255;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "s.libelle";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 1;
            this.browseColumnHeader2.Text = "Saison";
            this.browseColumnHeader2.Width = 66;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "et.libelle";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.PosIndex = 2;
            this.browseColumnHeader3.Text = "Etiquette";
            this.browseColumnHeader3.Width = 97;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "gt.libelle";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browse;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.PosIndex = 3;
            this.browseColumnHeader4.Text = "TVA";
            this.browseColumnHeader4.Width = 66;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ChampSQL = "gp.libelle";
            this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browse;
            this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.PosIndex = 4;
            this.browseColumnHeader5.Text = "Gamme de prix";
            this.browseColumnHeader5.Width = 110;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "gtt.libelle";
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browse;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.PosIndex = 5;
            this.browseColumnHeader6.Text = "Grille de taille";
            this.browseColumnHeader6.Width = 105;
            // 
            // vButtonCreateRayon
            // 
            this.vButtonCreateRayon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonCreateRayon.IconSize = 32;
            this.vButtonCreateRayon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreateRayon.ImageFromIconPack = null;
            this.vButtonCreateRayon.Location = new System.Drawing.Point(8, 344);
            this.vButtonCreateRayon.MultiLineLabel = true;
            this.vButtonCreateRayon.Name = "vButtonCreateRayon";
            this.vButtonCreateRayon.Size = new System.Drawing.Size(104, 23);
            this.vButtonCreateRayon.TabIndex = 6012;
            this.vButtonCreateRayon.Text = "Créer un rayon";
            this.vToolTip.SetToolTip(this.vButtonCreateRayon, "");
            this.vButtonCreateRayon.UseVisualStyleBackColor = true;
            this.vButtonCreateRayon.Click += new System.EventHandler(this.vButtonCreateRayon_Click);
            // 
            // vTabPage1
            // 
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(729, 240);
            this.vTabPage1.TabIndex = 1;
            this.vTabPage1.Text = "Rayon";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(729, 240);
            this.vTabPage2.TabIndex = 2;
            this.vTabPage2.Text = "Famille";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // vTabPage3
            // 
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(729, 240);
            this.vTabPage3.TabIndex = 3;
            this.vTabPage3.Text = "Sous famille";
            this.vToolTip.SetToolTip(this.vTabPage3, "");
            // 
            // ParamRFS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(757, 379);
            this.Controls.Add(this.vButtonCreateRayon);
            this.Intro = "Cette fenêtre vous permet d\'éditer vos rayons / familles / sous-familles.";
            this.Name = "ParamRFS";
            this.Picture = "paramRFS";
            this.Rights = JaldaNex.CSTRights.Params_WriteRFS;
            this.Text = "Fenêtre des sous-familles";
            this.vToolTip.SetToolTip(this, "");
            this.Controls.SetChildIndex(this.vButtonDelete, 0);
            this.Controls.SetChildIndex(this.vButtonModify, 0);
            this.Controls.SetChildIndex(this.vButtonCreate, 0);
            this.Controls.SetChildIndex(this.vButtonCreateRayon, 0);
            this.Controls.SetChildIndex(this.vSeparator2, 0);
            this.Controls.SetChildIndex(this.vButtonSelect, 0);
            this.Controls.SetChildIndex(this.vButtonClose, 0);
            this.Controls.SetChildIndex(this.vLabelTxt, 0);
            this.Controls.SetChildIndex(this.vPictureBox, 0);
            this.Controls.SetChildIndex(this.vSeparator1, 0);
            this.Controls.SetChildIndex(this.vTabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Champ follows the ChampSQL order of browseColumnHeader1: 0/1 department code and label,
		/// 2/3 family, 4/5 sub-family, 6 no_rayon, 7 no_famille, 8/9 quarantine flags. The returned
		/// array holds one display text per level, and a level whose code is empty stays null. For
		/// example, code "ab" with label "FRUITS" gives "AB Fruits".
		/// </summary>
		private object[] ParamRFS_TreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine)
		{
            string[] formatBrow = new string[3];

			// Reference keys carry an "R" or "F" prefix, which the after-create and after-modify
			// handlers strip off again. Sub-families get no key here, so index 2 stays empty.
			Reftree = new string[3];
			((string[])Reftree)[0] = "";
			((string[])Reftree)[1] = "";
			((string[])Reftree)[2] = "";
            // "0" is the default when the query gives no flag. The query already maps NULL to 0
            // through COALESCE.
            Quarantaine = new string[3];
            Quarantaine[0] = "0";
            Quarantaine[1] = "0";
            Quarantaine[2] = "0";
			string civ;
			if (Champ[0].ToString().Length>0)
			{
				// The label is lower-cased, then only its first character is raised. An empty
				// label leaves just the code and a trailing space, so code "ab" gives "AB ".
				civ = Champ[1].ToString().ToLower();
				if (civ.Length > 0)
					civ = Convert.ToString(((char)civ[0])).ToUpper() + civ.Substring(1);
                formatBrow[0] = Champ[0].ToString().ToUpper() + " " + civ;
				// When no_rayon is empty the key keeps the empty string set above.
				if (Champ[6].ToString().Length>0)
					((string[])Reftree)[0] = "R" + Champ[6].ToString();
                if (Champ[8].ToString().Length > 0)
                    Quarantaine[0] = Champ[8].ToString();
			}
			if (Champ[2].ToString().Length>0)
			{
				civ = Champ[3].ToString().ToLower();
				if (civ.Length > 0)
					civ = Convert.ToString(((char)civ[0])).ToUpper() + civ.Substring(1);
                formatBrow[1] = Champ[2].ToString().ToUpper() + " " + civ;
                if (Champ[7].ToString().Length>0)
					((string[])Reftree)[1] = "F" + Champ[7].ToString();
                if (Champ[9].ToString().Length > 0)
                    Quarantaine[1] = Champ[9].ToString();
			}
			if (Champ[4].ToString().Length>0)
			{
				civ = Champ[5].ToString().ToLower();
				if (civ.Length > 0)
					civ = Convert.ToString(((char)civ[0])).ToUpper() + civ.Substring(1);
                formatBrow[2] = Champ[4].ToString().ToUpper() + " " + civ;
			}
			return formatBrow;

		}

        /// <summary>
        /// Both settings are made before AppelCreation so the creation uses the department form at
        /// level 1 whatever row is selected.
        /// </summary>
        private void vButtonCreateRayon_Click(object sender, EventArgs e)
        {
            browse.TypeFormSaisie = "BaseSetup.ParamRFSRayonModif, BaseSetup";
            browse.SelectNiveauTree = 1;
            browse.AppelCreation(sender);
        }

        private void browse_EventAvantGesliste(object sender, EventArgs e)
        {
            // Turns the browse row limit off before each list load.
            browse.ActiveLimite = false;
        }

        private void vTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The single browse control is moved into whichever tab is selected, so every tab
            // shows the same list.
            this.vTabControl.SelectedTab.Controls.Add(browse);
            // Index 0 is vTabPageMain and 1 to 3 are the department, family and sub-family pages,
            // following the SetChildIndex order in InitializeComponent.
            switch (vTabControl.SelectedIndex)
            {
                // Department tab: every open node is collapsed. The code treats a positive Niveau
                // as open and a negative one as closed.
                case 1:
                   
                    for (int i = 0; i < browse.Items.Count; i++)
                    {
                        if (browse.Items[i].Niveau > 0)
                            browse.Items[i].CloseTree();
                    }
                    break;

                // Family tab: departments are expanded and families and sub-families are
                // collapsed, so families are the deepest rows shown.
                case 2:
                    
                    for (int i = 0; i < browse.Items.Count; i++)
                    {
                        // NiveauAbs gives the depth whatever the node's state, while the sign of
                        // Niveau gives its open state.
                        if (browse.Items[i].NiveauAbs >= 2)
                        {
                            if (browse.Items[i].Niveau > 0) browse.Items[i].CloseTree();
                        }
                        else
                        {
                            if (browse.Items[i].Niveau < 0) browse.Items[i].OpenTree();
                        }
                    }
                    break;

                // Main and sub-family tabs expand every node.
                default:
                  
                    for (int i = 0; i < browse.Items.Count; i++)
                    {
                        if (browse.Items[i].Niveau < 0)
                            browse.Items[i].OpenTree();
                    }
                   
                    break;
            }
           
        }

        public override void Filtre(object Filtre)
        {
            // A null filter leaves the current clause alone. A non-null one replaces the whole
            // clause, including the empty-code exclusion set at design time.
            if (Filtre != null) browse.SqlAddWhere = (string)Filtre;
        }

	}
}
