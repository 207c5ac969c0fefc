/*
 * A tax settings window that keeps three linked lists: tax groups in browse, taxes with their
 * country in browseSD, and dated rates in browse3. browseSD shows each row as a two-level tree,
 * with the country row built by ParamTaxes_TreeFormat and the tax below it. When the selection in
 * browseSD changes, synchrobrowse3 refills browse3 with the rates of the selected tax. The
 * after-creation and after-modification handlers copy the parent list's current reference into the
 * edit form, so a record is linked to the group or tax selected at that moment. Edits on country
 * rows are cancelled through their "P" reference.
 */
namespace BaseSetup
{
    using System;
    
    using Listes;
    using TemplateObjet.API;
    using ManagingWindowTriple = Templates.ManagingWindowTriple;

    public class ParamTaxes : ManagingWindowTriple
    {
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private System.ComponentModel.IContainer components;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;

        public ParamTaxes()
        {
            InitializeComponent();
            // Set after InitializeComponent, so every row that browseSD builds is split into a
            // country level and a tax level by ParamTaxes_TreeFormat.
            browseSD.TreeFormat = new TTreeFormat(ParamTaxes_TreeFormat);
        }

        /// <summary>
        /// Builds the two tree levels for browseSD from the columns of browseColumnHeader2's
        /// ChampSQL, in order: pays, province, libelle, no_pays, no_taxe. It returns the labels and
        /// sets Reftree to the reference of each level.
        /// </summary>
        private object[] ParamTaxes_TreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine)
        {
            // Index 0 is the country level and index 1 is the tax level, and the same holds in Ref
            // and Quarantaine.
            string[] desc = new string[2];

            string[] Ref = new string[2];

            Quarantaine = new string[2];

            // The "P" prefix marks the country row's reference, and browseSD_EventModification
            // relies on it to refuse edits. For example, no_pays 3 gives "P3".
            Ref[0] = ("P" + Champ[3].ToString());
            // The tax level's reference is the bare no_taxe, so for a tax row
            // browseSD.ChampDeReference is the number used in browse3's filter and given to
            // No_Taxe.
            Ref[1] = Champ[4].ToString();

            Quarantaine[0] = (0.ToString());
            Quarantaine[1] = ("");

            desc[0] = FormatString.Style(Champ[0].ToString());
            // The province is appended only when it is not empty. For example, "France" and
            // "Alsace" give "France, Alsace", while an empty province leaves just "France".
            if (Champ[1].ToString().Length > 0)
            {
                // tab is the same array as desc, so this appends to desc[0].
                String[] tab = desc;

                tab[0] += ", " + FormatString.Style(Champ[1].ToString());
            }
            desc[1] = FormatString.Style(Champ[2].ToString());

            // Reftree gets the Ref array itself, not a copy.
            Reftree = Ref;

            return desc;
        }

        private void browseSD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the rates list in step with the selected tax.
            synchrobrowse3();
        }

        /// <summary>
        /// Toggles the tax and rates panes between side by side and stacked.
        /// </summary>
        private void vButton1_Click(object sender, System.EventArgs e)
        {
            if (vSplitContainer2.Orientation == System.Windows.Forms.Orientation.Vertical)
            {
                vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            }
            else
            {
                vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Vertical;
            }
        }

        private void browseSD_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // synchrobrowse3 runs first and leaves browse3 alone when nothing is selected, so the
            // empty case below is the only place the old rates are cleared.
            synchrobrowse3();
            if (browse3 != null)
            {
                // With an empty tax list there is no selection, so the rates are cleared here
                // instead.
                if (browseSD.Items.Count == 0)
                {
                    browse3.Items.Clear();
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no valid selection, so the rates list keeps its previous
        /// rows.
        /// </summary>
        private void synchrobrowse3()
        {
            // Guards against no selection, such as -1, and against an index left over from a list
            // that has since shrunk.
            if (browseSD.Selected >= 0 && browseSD.Selected < browseSD.Items.Count)
            {
                // Rows at level 1 or above are country headers. For these the buttons are disabled
                // (a rate is made on a tax, not on a country's "P" reference) and the rates list
                // is not refilled.
                if (browseSD.Items[browseSD.Selected].NiveauAbs <= 1)
                {
                    vButtonModifySD.Enabled = false;
                    vButtonDeleteSD.Enabled = false;
                    vButtonCreate3.Enabled = false;
                }
                else
                {
                    vButtonModifySD.Enabled = true;
                    vButtonDeleteSD.Enabled = true;
                    // Filters the rates by the selected tax, as tt.no_taxe = selected t.no_taxe.
                    browse3.SqlAddWhere = string.Format("{0} = {1}", browseSD.SQLLien, browseSD.ChampDeReference);
                    browse3.GeneListe();
                }
            }
        }

        /// <summary>
        /// Links the new tax to the group currently selected in browse.
        /// </summary>
        private void browseSD_EventApresCreation(object sender, EventRecord e)
        {
            ((ParamTaxesModif)e.CtrlModif).No_Groupe_Taxe = browse.ChampDeReference.ToString();
        }

        private void browseSD_EventApresModification(object sender, EventRecord e)
        {
            // Like creation, this reads browse's current selection at edit time, so the tax takes
            // whichever group is selected then, not the group it was loaded with.
            string refGroupe = browse.ChampDeReference.ToString();
            ((ParamTaxesModif)e.CtrlModif).No_Groupe_Taxe = refGroupe;
        }

        /// <summary>
        /// Links the new rate to the tax currently selected in browseSD.
        /// </summary>
        private void browse3_EventApresCreation(object sender, EventRecord e)
        {
            ((ParamTauxTaxeModif)e.CtrlModif).No_Taxe = browseSD.ChampDeReference.ToString();
        }

        /// <summary>
        /// Sets No_Taxe from browseSD's current selection, the same way creation does.
        /// </summary>
        private void browse3_EventApresModification(object sender, EventRecord e)
        {
            ((ParamTauxTaxeModif)e.CtrlModif).No_Taxe = browseSD.ChampDeReference.ToString();
        }

        private void browse3_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // With no valid rate selected, the Modify and Delete buttons keep whatever state they
            // had before.
            if (browse3.Selected >= 0 && browse3.Selected < browse3.Items.Count)
            {
                if (browse3.Items[browse3.Selected].NiveauAbs <= 1)
                {
                    vButtonModify3.Enabled = false;
                    vButtonDelete3.Enabled = false;
                }
                else
                {
                    vButtonModify3.Enabled = true;
                    vButtonDelete3.Enabled = true;
                }
            }
        }

        private void browseSD_EventModification(object sender, BrowseEventDataArgs e)
        {
            // Tax references are bare numbers and country references start with "P". So "P3" is
            // cancelled, while "12" goes through.
            string refTaxe = browseSD.ChampDeReference.ToString();
            // A reference starting with 'P' belongs to a country header row, which cannot be
            // edited.
            if (0 == refTaxe.IndexOf('P'))
            {
                // Cancelling stops the edit form from opening on a country row.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // With disposing false, only the base class cleanup runs, and the managed components
            // are left alone.
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer
        /// <summary>
        /// The order of the columns in browseColumnHeader2.ChampSQL must match the Champ indices 0
        /// to 4 read by ParamTaxes_TreeFormat, so reordering or inserting columns there breaks the
        /// tree labels and the references. browseSD is sorted by country, then province, then
        /// t.ordre.
        /// </summary>
        private void InitializeComponent()
        {
            Listes.ORecherche orecherche2 = new Listes.ORecherche();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vTabControlSD.SuspendLayout();
            this.vTabPageMainSD.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.vTabControl3.SuspendLayout();
            this.vTabPageMain3.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(539, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 473);
            this.vSeparator2.Size = new System.Drawing.Size(595, 4);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(539, 40);
            this.vLabelTxt.Text = "Gérer ici les taxes.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(528, 483);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(431, 483);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(0, 356);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(81, 356);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(162, 356);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramMonnaies";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(280, 405);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(272, 379);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.ActiveColleEntete = true;
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(272, 350);
            this.browse.SqlAddTable = "groupe_taxe";
            this.browse.SqlChampDeReference = "no_groupe_taxe";
            this.browse.SQLLien = "t.no_groupe_taxe";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "Liste des groupes de taxe reliée aux modèles");
            this.browse.TypeFormSaisie = "BaseSetup.ParamGroupe_TaxeModif,BaseSetup";
            // 
            // browseSD
            // 
            this.browseSD.ActiveColleEntete = true;
            this.browseSD.BLien = null;
            orecherche2.ColonneRecherche = this.browseColumnHeader2;
            orecherche2.OrdreCroissant = true;
            this.browseSD.ColonnesRecherche.Add(orecherche2);
            this.browseSD.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader2});
            this.browseSD.Size = new System.Drawing.Size(300, 151);
            this.browseSD.SqlAddOrder = "p.pays,p.province,t.ordre";
            this.browseSD.SqlAddTable = "taxe AS t LEFT JOIN pays AS p ON (t.no_pays = p.no_pays)";
            this.browseSD.SqlChampDeReference = "t.no_taxe";
            this.browseSD.SQLLien = "tt.no_taxe";
            this.browseSD.TailleHeader = 20;
            this.browseSD.Tailleligne = 18;
            this.browseSD.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browseSD, "Liste des taxes associée à un groupe de taxe en fonction d\'un pays");
            this.browseSD.TreeColumn = this.browseColumnHeader2;
            this.browseSD.TypeFormSaisie = "BaseSetup.ParamTaxesModif,BaseSetup";
            this.browseSD.EventApresCreation += new Listes.PEventArpreConstructeur(this.browseSD_EventApresCreation);
            this.browseSD.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseSD_SelectedIndexChanged);
            this.browseSD.EventApresModification += new Listes.PEventArpreConstructeur(this.browseSD_EventApresModification);
            this.browseSD.EventModification += new Listes.EventData(this.browseSD_EventModification);
            this.browseSD.ApresConstructionListe += new Listes.EventBrowse(this.browseSD_ApresConstructionListe);
            // 
            // vButtonDeleteSD
            // 
            this.vButtonDeleteSD.Location = new System.Drawing.Point(162, 156);
            this.vToolTip.SetToolTip(this.vButtonDeleteSD, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vButtonModifySD
            // 
            this.vButtonModifySD.Location = new System.Drawing.Point(81, 156);
            this.vToolTip.SetToolTip(this.vButtonModifySD, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonCreateSD
            // 
            this.vButtonCreateSD.Location = new System.Drawing.Point(0, 156);
            this.vToolTip.SetToolTip(this.vButtonCreateSD, "Crée un nouvel enregistrement");
            // 
            // vSplitContainer1.Panel1
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(595, 405);
            this.vSplitContainer1.SplitterDistance = 280;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vTabControlSD
            // 
            this.vTabControlSD.Size = new System.Drawing.Size(311, 205);
            this.vToolTip.SetToolTip(this.vTabControlSD, "");
            // 
            // vTabPageMainSD
            // 
            this.vTabPageMainSD.Size = new System.Drawing.Size(303, 179);
            this.vTabPageMainSD.Text = "Liste des taxes en fonction d\'un pays";
            this.vToolTip.SetToolTip(this.vTabPageMainSD, "");
            // 
            // vSplitContainer2.Panel1
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            // 
            // vSplitContainer2.Panel2
            // 
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.Size = new System.Drawing.Size(311, 405);
            this.vSplitContainer2.SplitterDistance = 205;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // vTabControl3
            // 
            this.vTabControl3.Size = new System.Drawing.Size(311, 196);
            this.vToolTip.SetToolTip(this.vTabControl3, "");
            // 
            // vTabPageMain3
            // 
            this.vTabPageMain3.Size = new System.Drawing.Size(303, 170);
            this.vTabPageMain3.Text = "Liste des taux de taxe en fonction de la date";
            this.vToolTip.SetToolTip(this.vTabPageMain3, "");
            // 
            // vButtonDelete3
            // 
            this.vButtonDelete3.Location = new System.Drawing.Point(162, 147);
            this.vToolTip.SetToolTip(this.vButtonDelete3, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vButtonModify3
            // 
            this.vButtonModify3.Location = new System.Drawing.Point(81, 147);
            this.vToolTip.SetToolTip(this.vButtonModify3, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonCreate3
            // 
            this.vButtonCreate3.Location = new System.Drawing.Point(0, 147);
            this.vToolTip.SetToolTip(this.vButtonCreate3, "Crée un nouvel enregistrement");
            // 
            // browse3
            // 
            this.browse3.ActiveLecture = false;
            this.browse3.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader3,
            this.browseColumnHeader4});
            this.browse3.Size = new System.Drawing.Size(303, 141);
            this.browse3.SqlAddTable = "tauxtaxe AS tt";
            this.browse3.SqlChampDeReference = "no_tauxtaxe";
            this.browse3.TabIndex = 3;
            this.browse3.TailleHeader = 20;
            this.browse3.Tailleligne = 18;
            this.browse3.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse3, "Liste des taux de taxe en fonction de la date");
            this.browse3.TypeFormSaisie = "BaseSetup.ParamTauxTaxeModif,BaseSetup";
            this.browse3.EventApresCreation += new Listes.PEventArpreConstructeur(this.browse3_EventApresCreation);
            this.browse3.EventApresModification += new Listes.PEventArpreConstructeur(this.browse3_EventApresModification);
            this.browse3.ApresConstructionListe += new Listes.EventBrowse(this.browse3_ApresConstructionListe);
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.AutoTrie = false;
            this.browseColumnHeader2.ChampSQL = "p.pays,p.province,t.libelle, p.no_pays, t.no_taxe";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browseSD;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Taxes en fonction du pays";
            this.browseColumnHeader2.Width = 295;
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "libelle";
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
            this.browseColumnHeader1.Width = 267;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "tt.date";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.DateOnly;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ImageIndex = 1;
            this.browseColumnHeader3.InfoToolTip = "Date à partir de la quel la taxe sera active";
            this.browseColumnHeader3.ListView = this.browse3;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Date de début";
            this.browseColumnHeader3.Width = 90;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "tt.taux";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browse3;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Taux";
            this.browseColumnHeader4.Width = 80;
            // 
            // ParamTaxes
            // 
            this.ClientSize = new System.Drawing.Size(611, 513);
            this.Intro = "Gérer ici les taxes.";
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "ParamTaxes";
            this.Picture = "paramMonnaies";
            this.Rights = JaldaNex.CSTRights.Params_WriteTaxe;
            this.Text = "Fenêtre des taxes";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vTabControlSD.ResumeLayout(false);
            this.vTabPageMainSD.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.vTabControl3.ResumeLayout(false);
            this.vTabPageMain3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
