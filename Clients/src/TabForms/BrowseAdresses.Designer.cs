namespace Clients.TabForms
{
    partial class BrowseAdresses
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
            this.vButtonModif = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSupp = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonCreate = new MelnoBex.Templates.VButtonTemplate();
            this.browse1 = new Browse.Browse();
            this.bType = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
            this.bpays = new Browse.BrowseColumnHeader();
            this.browseColumnHeader9 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader10 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader11 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader12 = new Browse.BrowseColumnHeader();
            this.vBPrincipal = new MelnoBex.VButton();
            this.SuspendLayout();
            // 
            // vButtonModif
            // 
            this.vButtonModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonModif.IconSize = 32;
            this.vButtonModif.Image = null;
            this.vButtonModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonModif.ImageFromIconPack = "Modifier";
            this.vButtonModif.Location = new System.Drawing.Point(81, 204);
            this.vButtonModif.MultiLineLabel = true;
            this.vButtonModif.Name = "vButtonModif";
            this.vButtonModif.Size = new System.Drawing.Size(75, 23);
            this.vButtonModif.TabIndex = 7;
            this.vButtonModif.Text = "&Modifier";
            this.vButtonModif.UseVisualStyleBackColor = true;
            // 
            // vButtonSupp
            // 
            this.vButtonSupp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSupp.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonSupp.IconSize = 32;
            this.vButtonSupp.Image = null;
            this.vButtonSupp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSupp.ImageFromIconPack = "Supprimer";
            this.vButtonSupp.Location = new System.Drawing.Point(162, 204);
            this.vButtonSupp.MultiLineLabel = true;
            this.vButtonSupp.Name = "vButtonSupp";
            this.vButtonSupp.Size = new System.Drawing.Size(83, 23);
            this.vButtonSupp.TabIndex = 6;
            this.vButtonSupp.Text = "&Supprimer";
            this.vButtonSupp.UseVisualStyleBackColor = true;
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vButtonCreate.IconSize = 32;
            this.vButtonCreate.Image = null;
            this.vButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCreate.ImageFromIconPack = "Creer";
            this.vButtonCreate.Location = new System.Drawing.Point(0, 204);
            this.vButtonCreate.MultiLineLabel = true;
            this.vButtonCreate.Name = "vButtonCreate";
            this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
            this.vButtonCreate.TabIndex = 5;
            this.vButtonCreate.Text = "&Créer";
            this.vButtonCreate.UseVisualStyleBackColor = true;
            // 
            // browse1
            // 
            this.browse1.ActiveLecture = false;
            this.browse1.AllowDrop = true;
            this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = this.vButtonCreate;
            this.browse1.BLien = null;
            this.browse1.BModifier = this.vButtonModif;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = this.vButtonSupp;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bType,
            this.browseColumnHeader3,
            this.browseColumnHeader2,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6,
            this.browseColumnHeader7,
            this.browseColumnHeader8,
            this.bpays,
            this.browseColumnHeader9,
            this.browseColumnHeader10,
            this.browseColumnHeader11,
            this.browseColumnHeader12});
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(0, 0);
            this.browse1.Name = "browse1";
            this.browse1.Rights = ((JaldaNex.CSTRights)((((JaldaNex.CSTRights.Client_ReadMembres | JaldaNex.CSTRights.Client_WriteMembres) | JaldaNex.CSTRights.Client_WriteMembres) | JaldaNex.CSTRights.Client_WriteMembres) | JaldaNex.CSTRights.Client_ReadMembres));
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(576, 198);
            this.browse1.SqlAddTable = "adresses AS ad LEFT JOIN membre AS m ON (m.no_membre = ad.no_membre) LEFT JOIN pays AS p ON (p.no_pays = ad.no_pays)";
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "ad.no_adresses";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 4;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "Clients.ModifAdresses,Clients";
            this.browse1.EventModification += new Listes.EventData(this.browse1_EventCreation);
            this.browse1.EventCreation += new Listes.EventData(this.browse1_EventCreation);
            this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
            // 
            // bType
            // 
            this.bType.ChampSQL = "ad.typeadresse";
            this.bType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bType.ColForeColor = System.Drawing.Color.Black;
            this.bType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bType.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bType.IconPackImg = null;
            this.bType.ListView = this.browse1;
            this.bType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bType.Text = "Type d\'adresse";
            this.bType.Width = 90;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "ad.libelle";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse1;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Nom de l\'adresse";
            this.browseColumnHeader3.Width = 90;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "ad.raisonsociale";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse1;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Raison sociale";
            this.browseColumnHeader2.Width = 90;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "ad.adresse1";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browse1;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Adresse (1)";
            this.browseColumnHeader4.Width = 90;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ChampSQL = "ad.adresse2";
            this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader5.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browse1;
            this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.Text = "Adresse (2)";
            this.browseColumnHeader5.Width = 90;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "ad.adresse3";
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browse1;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Adresse (3)";
            this.browseColumnHeader6.Width = 90;
            // 
            // browseColumnHeader7
            // 
            this.browseColumnHeader7.ChampSQL = "ad.code_postal";
            this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader7.IconPackImg = null;
            this.browseColumnHeader7.ListView = this.browse1;
            this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.Text = "Code postal";
            this.browseColumnHeader7.Width = 90;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.ChampSQL = "ad.ville";
            this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader8.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.ListView = this.browse1;
            this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.Text = "Ville";
            this.browseColumnHeader8.Width = 90;
            // 
            // bpays
            // 
            this.bpays.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bpays.ColForeColor = System.Drawing.Color.Black;
            this.bpays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bpays.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bpays.IconPackImg = null;
            this.bpays.ListView = this.browse1;
            this.bpays.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bpays.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // browseColumnHeader9
            // 
            this.browseColumnHeader9.ChampSQL = "ad.tel1";
            this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader9.IconPackImg = null;
            this.browseColumnHeader9.ListView = this.browse1;
            this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.Text = "Téléphone";
            this.browseColumnHeader9.Width = 70;
            // 
            // browseColumnHeader10
            // 
            this.browseColumnHeader10.ChampSQL = "ad.fax";
            this.browseColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader10.IconPackImg = null;
            this.browseColumnHeader10.ListView = this.browse1;
            this.browseColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader10.Text = "Fax";
            this.browseColumnHeader10.Width = 70;
            // 
            // browseColumnHeader11
            // 
            this.browseColumnHeader11.ChampSQL = "m.nom";
            this.browseColumnHeader11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader11.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader11.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader11.IconPackImg = null;
            this.browseColumnHeader11.ListView = this.browse1;
            this.browseColumnHeader11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader11.Text = "Nom";
            this.browseColumnHeader11.Width = 90;
            // 
            // browseColumnHeader12
            // 
            this.browseColumnHeader12.ChampSQL = "m.prenom";
            this.browseColumnHeader12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader12.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader12.FormatChamp = Listes.ColumnCasing.Style;
            this.browseColumnHeader12.IconPackImg = null;
            this.browseColumnHeader12.ListView = this.browse1;
            this.browseColumnHeader12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader12.Text = "Prénom";
            this.browseColumnHeader12.Width = 90;
            // 
            // vBPrincipal
            // 
            this.vBPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vBPrincipal.Enabled = false;
            this.vBPrincipal.IconSize = 32;
            this.vBPrincipal.ImageFromIconPack = null;
            this.vBPrincipal.Location = new System.Drawing.Point(466, 204);
            this.vBPrincipal.MultiLineLabel = true;
            this.vBPrincipal.Name = "vBPrincipal";
            this.vBPrincipal.Size = new System.Drawing.Size(110, 23);
            this.vBPrincipal.TabIndex = 8;
            this.vBPrincipal.Text = "&Adresse principale";
            this.vBPrincipal.UseVisualStyleBackColor = true;
            this.vBPrincipal.Click += new System.EventHandler(this.vBPrincipal_Click);
            // 
            // BrowseAdresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vBPrincipal);
            this.Controls.Add(this.vButtonModif);
            this.Controls.Add(this.vButtonSupp);
            this.Controls.Add(this.vButtonCreate);
            this.Controls.Add(this.browse1);
            this.Name = "BrowseAdresses";
            this.Size = new System.Drawing.Size(576, 227);
            this.ResumeLayout(false);

        }

        private MelnoBex.Templates.VButtonTemplate vButtonModif;
        private MelnoBex.Templates.VButtonTemplate vButtonSupp;
        private MelnoBex.Templates.VButtonTemplate vButtonCreate;
        private Browse.BrowseColumnHeader bType;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader browseColumnHeader5;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        private Browse.BrowseColumnHeader browseColumnHeader7;
        private Browse.BrowseColumnHeader browseColumnHeader8;
        private Browse.BrowseColumnHeader browseColumnHeader9;
        private Browse.BrowseColumnHeader browseColumnHeader10;
        private Browse.BrowseColumnHeader browseColumnHeader11;
        private Browse.BrowseColumnHeader browseColumnHeader12;
        private Browse.BrowseColumnHeader bpays;
        public Browse.Browse browse1;
        private MelnoBex.VButton vBPrincipal;
    }
}
