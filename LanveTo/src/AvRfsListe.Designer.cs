namespace LanveTo {
    public partial class AvRfsListe {
        private System.ComponentModel.IContainer components;

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            Listes.ORecherche resources_0 = new Listes.ORecherche();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanveTo.AvRfsListe));
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browse = new Browse.Browse();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "r.code_rayon,r.libelle,f.code_rf,f.libelle,sf.code_rfs,sf.libelle,r.no_rayon,f.no_f" +
                "amille,COALESCE(r.quarantaine,0),COALESCE(f.quarantaine,0)";
            this.browseColumnHeader1.CheckBox = true;
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Liste Rayons/Familles/Sous-familles";
            this.browseColumnHeader1.Width = 580;
            // 
            // browse
            // 
            this.browse.ActiveColleEntete = true;
            this.browse.ActiveLecture = false;
            this.browse.AllowDrop = true;
            this.browse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse.BCreer = null;
            this.browse.BLien = null;
            this.browse.BModifier = null;
            this.browse.BSelect = null;
            this.browse.BSupprimer = null;
            resources_0.ColonneRecherche = this.browseColumnHeader1;
            resources_0.OrdreCroissant = true;
            this.browse.ColonnesRecherche.Add(resources_0);
            this.browse.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse.ColorGrille = System.Drawing.Color.LightGray;
            this.browse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.browse.DesActiveFiltre = true;
            this.browse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse.HeaderCliquable = false;
            this.browse.LinkedTabForms = null;
            this.browse.Location = new System.Drawing.Point(0, 0);
            this.browse.MonoLecture = true;
            this.browse.Name = "browse";
            this.browse.SauveFiltre = false;
            this.browse.SelectNiveauTree = 0;
            this.browse.Size = new System.Drawing.Size(585, 384);
            this.browse.SqlAddOrder = "r.code_rayon,f.code_rf,sf.code_rfs";
            this.browse.SqlAddTable = resources.GetString("browse.SqlAddTable");
            this.browse.SqlAddWhere = "COALESCE(r.code_rayon,\'null\') != \'\' AND COALESCE(f.code_famille,\'null\') !=\'\' AND" +
                " COALESCE(sf.code_rfs,\'null\') !=\'\'";
            this.browse.SqlAddWhereAvancer = "";
            this.browse.SqlChampDeReference = "sf.no_sous_famille";
            this.browse.SqlHavingFiltre = "";
            this.browse.SQLLien = "";
            this.browse.SupportLocalization = false;
            this.browse.TabIndex = 0;
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vTooltip1.SetToolTip(this.browse, "");
            this.browse.TreeColumn = this.browseColumnHeader1;
            this.browse.TypeFormSaisie = "";
            this.browse.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browse_EvCheckBoxChange);
            this.browse.EventAvantGesliste += new System.EventHandler(this.browse_EventAvantGesliste);
            this.browse.ApresConstructionListe += new Listes.EventBrowse(this.browse_ApresConstructionListe);
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // AvRfsListe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browse);
            this.Name = "AvRfsListe";
            this.Size = new System.Drawing.Size(585, 384);
            this.vTooltip1.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.AvRfsListe_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.Browse browse;
        private MelnoBex.VTooltip vTooltip1;
    }
}
