namespace TelleLio.Gencod
{
    partial class AvGencods
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vPrecedent = new MelnoBex.VButton();
            this.vSuivant = new MelnoBex.VButton();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.avCritere1 = new RenraLix.AvCritereManuel();
            this.listeGencods1 = new TelleLio.Gencod.ListeGencods();
            this.bTaille = new Listes.BColumnHeader();
            this.bGencod = new Listes.BColumnHeader();
            this.SuspendLayout();
            // 
            // vPrecedent
            // 
            this.vPrecedent.Enabled = false;
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageFromIconPack = "sqlpc_back";
            this.vPrecedent.Location = new System.Drawing.Point(127, 0);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(21, 21);
            this.vPrecedent.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.vPrecedent, "Page de gencods précédente (Alt + Pg Down)");
            this.vPrecedent.UseVisualStyleBackColor = true;
            this.vPrecedent.Click += new System.EventHandler(this.vPrecedent_Click);
            // 
            // vSuivant
            // 
            this.vSuivant.Enabled = false;
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageFromIconPack = "sqlpc_play";
            this.vSuivant.Location = new System.Drawing.Point(150, 0);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(21, 21);
            this.vSuivant.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vSuivant, "Page de gencods suivante (Alt + Pg Up)");
            this.vSuivant.UseVisualStyleBackColor = true;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(-3, 4);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(96, 13);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "Pages de gencods";
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // avCritere1
            // 
            this.avCritere1.BackColor = System.Drawing.SystemColors.Control;
            this.avCritere1.Checked = false;
            this.avCritere1.HideCheckBox = true;
            this.avCritere1.Intitule = "Tous les critères";
            this.avCritere1.Location = new System.Drawing.Point(208, 0);
            this.avCritere1.LongueurIntitule = 124;
            this.avCritere1.MinimumSize = new System.Drawing.Size(199, 0);
            this.avCritere1.Name = "avCritere1";
            this.avCritere1.Size = new System.Drawing.Size(258, 21);
            this.avCritere1.TabIndex = 4;
            this.vTooltip1.SetToolTip(this.avCritere1, "");
            this.avCritere1.EvClickPrecedant += new System.EventHandler(this.avCritere1_EvClickPrecedant);
            this.avCritere1.DataChanged += new System.EventHandler(this.avCritere1_DataChanged);
            this.avCritere1.EvClickSuivant += new System.EventHandler(this.avCritere1_EvClickSuivant);
            // 
            // listeGencods1
            // 
            this.listeGencods1.ActiveLecture = false;
            this.listeGencods1.AllowDrop = true;
            this.listeGencods1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listeGencods1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.listeGencods1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeGencods1.BCreer = null;
            this.listeGencods1.BModifier = null;
            this.listeGencods1.BSelect = null;
            this.listeGencods1.BSupprimer = null;
            this.listeGencods1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeGencods1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeGencods1.ColorGrille = System.Drawing.Color.LightGray;
            this.listeGencods1.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            this.listeGencods1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeGencods1.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            this.listeGencods1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeGencods1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bTaille,
            this.bGencod});
            this.listeGencods1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeGencods1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeGencods1.Location = new System.Drawing.Point(0, 27);
            this.listeGencods1.Name = "listeGencods1";
            this.listeGencods1.SaisieBox = true;
            this.listeGencods1.SelectNiveauTree = 0;
            this.listeGencods1.Size = new System.Drawing.Size(516, 352);
            this.listeGencods1.TabIndex = 3;
            this.listeGencods1.TailleHeader = 20;
            this.listeGencods1.Tailleligne = 18;
            this.listeGencods1.TailleSupHeader = 20;
            this.listeGencods1.Text = "listeGencods1";
            this.vTooltip1.SetToolTip(this.listeGencods1, "");
            this.listeGencods1.TreeColumn = null;
            this.listeGencods1.TypeFormSaisie = "";
            this.listeGencods1.ValideEdit += new Listes.BListView.PEdit(this.listeGencods1_ValideEdit);
            this.listeGencods1.ApresConstructionListe += new Listes.EventBrowse(this.listeGencods1_ApresConstructionListe);
            // 
            // bTaille
            // 
            this.bTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.ColForeColor = System.Drawing.Color.Black;
            this.bTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTaille.FormatChamp = ((Listes.ColumnCasing)(21));
            this.bTaille.IconPackImg = null;
            this.bTaille.ImageIndex = 0;
            this.bTaille.ListView = this.listeGencods1;
            this.bTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTaille.Text = "Tailles";
            this.bTaille.Width = 60;
            // 
            // bGencod
            // 
            this.bGencod.AutoTrie = false;
            this.bGencod.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bGencod.ColForeColor = System.Drawing.Color.Black;
            this.bGencod.ColonneEdit = true;
            this.bGencod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bGencod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bGencod.FormatChamp = ((Listes.ColumnCasing)(1));
            this.bGencod.IconPackImg = null;
            this.bGencod.ListView = this.listeGencods1;
            this.bGencod.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bGencod.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bGencod.Text = "Gencods";
            this.bGencod.TypeSaisie = 1;
            this.bGencod.Width = 150;
            // 
            // AvGencods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.avCritere1);
            this.Controls.Add(this.listeGencods1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Name = "AvGencods";
            this.Size = new System.Drawing.Size(516, 379);
            this.vTooltip1.SetToolTip(this, "");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MelnoBex.VButton vPrecedent;
        private MelnoBex.VButton vSuivant;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTooltip vTooltip1;
        private TelleLio.Gencod.ListeGencods listeGencods1;
        private Listes.BColumnHeader bTaille;
        private Listes.BColumnHeader bGencod;
        private RenraLix.AvCritereManuel avCritere1;
    }
}
