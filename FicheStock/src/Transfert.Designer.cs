using Browse;

namespace FicheStock
{
    partial class Transfert
    {
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private Browse.Browse browse2;
        private MelnoBex.Templates.VButtonTemplate vButton1;
        internal RenraLix.AvMagasin avMagasinDeb;
        private BrowseColumnHeader browseColumnHeader1;
        private BrowseColumnHeader browseColumnHeader2;
        private BrowseColumnHeader bEnt;
        private BrowseColumnHeader bLigne;
        private BrowseColumnHeader browseColumnHeader5;
        private BrowseColumnHeader browseColumnHeader6;
        private BrowseColumnHeader bPad;
        private BrowseColumnHeader bPac;
        private BrowseColumnHeader bPvd;
        private BrowseColumnHeader bPvc;
        internal RenraLix.AvMagasin avMagasinCred;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Transfert));
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.avMagasinCred = new RenraLix.AvMagasin();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.avMagasinDeb = new RenraLix.AvMagasin();
            this.browse2 = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.bEnt = new Browse.BrowseColumnHeader();
            this.bLigne = new Browse.BrowseColumnHeader();
            this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.bPad = new Browse.BrowseColumnHeader();
            this.bPac = new Browse.BrowseColumnHeader();
            this.bPvd = new Browse.BrowseColumnHeader();
            this.bPvc = new Browse.BrowseColumnHeader();

            this.vPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(773, 25);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.avMagasinCred);
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Controls.Add(this.avMagasinDeb);
            this.vPanel2.Controls.Add(this.browse2);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 25);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(773, 182);
            this.vPanel2.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // avMagasinCred
            // 
            this.avMagasinCred.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avMagasinCred.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasinCred.Checked = true;
            this.avMagasinCred.Intitule = "Tous rece&veurs";
            this.avMagasinCred.Location = new System.Drawing.Point(339, 161);
            this.avMagasinCred.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasinCred.Name = "avMagasinCred";
            this.avMagasinCred.Size = new System.Drawing.Size(333, 24);
            this.avMagasinCred.TabIndex = 2;
            this.avMagasinCred.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.vToolTip.SetToolTip(this.avMagasinCred, "");
            this.avMagasinCred.DataChanged += new System.EventHandler(this.avMagasinCred_DataChanged);
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(698, 158);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // avMagasinDeb
            // 
            this.avMagasinDeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avMagasinDeb.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasinDeb.Checked = true;
            this.avMagasinDeb.Intitule = "T&ous émetteurs";
            this.avMagasinDeb.Location = new System.Drawing.Point(0, 161);
            this.avMagasinDeb.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasinDeb.Name = "avMagasinDeb";
            this.avMagasinDeb.Size = new System.Drawing.Size(334, 24);
            this.avMagasinDeb.TabIndex = 1;
            this.avMagasinDeb.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.vToolTip.SetToolTip(this.avMagasinDeb, "");
            this.avMagasinDeb.DataChanged += new System.EventHandler(this.avMagasinDeb_DataChanged);
            // 
            // browse2
            // 
            this.browse2.ActiveLecture = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browse2.AutoGT = true;
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2,
            this.bEnt,
            this.bLigne,
            this.browseColumnHeader5,
            this.browseColumnHeader6,
            this.bPad,
            this.bPac,
            this.bPvd,
            this.bPvc});
            this.browse2.CreeGT = true;
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.FormatChamp = Listes.ColumnCasing.Style;
            this.browse2.LigneTotal = true;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 0);
            this.browse2.Name = "browse2";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(773, 152);
            this.browse2.SqlAddOrder = "l.no_ligtra";
            this.browse2.SqlAddTable = resources.GetString("browse2.SqlAddTable");
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "l.no_ligtra";
            this.browse2.SqlChampDonneeGT = "d.qt_t";
            this.browse2.SqlChampGT = "lt.libelle";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.SqlNoGT = "lt.no_grille_taille";
            this.browse2.SqlOrderGT = "lt.ordre";
            this.browse2.SqlPosGT = "lt.ordre";
            this.browse2.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) LEF" +
                "T JOIN critmod AS c ON (c.no_modele = m.no_modele)";
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 0;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            this.browse2.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(browse2_AvantAddColonneTaille);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "l.date_tra";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 1;
            this.browseColumnHeader1.InfoToolTip = "Date exacte du transfert";
            this.browseColumnHeader1.ListView = this.browse2;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Date";
            this.browseColumnHeader1.Width = 75;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "col.libelle";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse2;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Text = "Collection";
            this.browseColumnHeader2.Width = 62;
            // 
            // bEnt
            // 
            this.bEnt.ChampSQL = "e.code_ent";
            this.bEnt.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEnt.ColForeColor = System.Drawing.Color.Black;
            this.bEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bEnt.FormatChamp = Listes.ColumnCasing.Style;
            this.bEnt.IconPackImg = null;
            this.bEnt.InfoToolTip = "Code entête du transfert";
            this.bEnt.ListView = this.browse2;
            this.bEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEnt.Text = "Entête";
            this.bEnt.Width = 50;
            // 
            // bLigne
            // 
            this.bLigne.ChampSQL = "l.code_ligne";
            this.bLigne.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bLigne.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLigne.ColForeColor = System.Drawing.Color.Black;
            this.bLigne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLigne.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLigne.FormatChamp = Listes.ColumnCasing.Style;
            this.bLigne.IconPackImg = null;
            this.bLigne.InfoToolTip = "Code ligne du transfert";
            this.bLigne.ListView = this.browse2;
            this.bLigne.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bLigne.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLigne.Text = "Lignes";
            this.bLigne.Width = 50;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browse2;
            this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.Text = "Magasin émetteur";
            this.browseColumnHeader5.Width = 95;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browse2;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Magasin récepteur";
            this.browseColumnHeader6.Width = 95;
            // 
            // bPad
            // 
            this.bPad.AutoTotal = true;
            this.bPad.ChampSQL = "d.qt_t*d.pad";
            this.bPad.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPad.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPad.ColForeColor = System.Drawing.Color.Black;
            this.bPad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPad.FormatChamp = Listes.ColumnCasing.Style;
            this.bPad.IconPackImg = null;
            this.bPad.InfoToolTip = "Valeur d\'achat HT de la marchandise émise";
            this.bPad.ListView = this.browse2;
            this.bPad.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPad.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPad.Text = "PAHT. Emis";
            this.bPad.Width = 50;
            // 
            // bPac
            // 
            this.bPac.AutoTotal = true;
            this.bPac.ChampSQL = "d.qt_t*d.pac";
            this.bPac.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPac.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPac.ColForeColor = System.Drawing.Color.Black;
            this.bPac.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPac.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPac.FormatChamp = Listes.ColumnCasing.Style;
            this.bPac.IconPackImg = null;
            this.bPac.InfoToolTip = "Valeur d\'achat HT de la marchandise reçue";
            this.bPac.ListView = this.browse2;
            this.bPac.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPac.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPac.Text = "PAHT. Reçu";
            this.bPac.Width = 50;
            // 
            // bPvd
            // 
            this.bPvd.AutoTotal = true;
            this.bPvd.ChampSQL = "d.qt_t*d.pvd";
            this.bPvd.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPvd.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvd.ColForeColor = System.Drawing.Color.Black;
            this.bPvd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPvd.FormatChamp = Listes.ColumnCasing.Style;
            this.bPvd.IconPackImg = null;
            this.bPvd.InfoToolTip = "Valeur de vente théorique TTC de la marchandise émise";
            this.bPvd.ListView = this.browse2;
            this.bPvd.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPvd.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvd.Text = "PVTTC. Emis";
            this.bPvd.Width = 50;
            // 
            // bPvc
            // 
            this.bPvc.ChampSQL = "d.qt_t*d.pvc";
            this.bPvc.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPvc.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvc.ColForeColor = System.Drawing.Color.Black;
            this.bPvc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPvc.FormatChamp = Listes.ColumnCasing.Style;
            this.bPvc.IconPackImg = null;
            this.bPvc.InfoToolTip = "Valeur de vente théorique TTC de la marchandise reçue";
            this.bPvc.ListView = this.browse2;
            this.bPvc.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPvc.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPvc.Text = "PVTTC. Reçu";
            this.bPvc.Width = 50;
            // 
            // Transfert
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 300;
            this.FormMinimumSize = new System.Drawing.Size(624, 300);
            this.FormSize = new System.Drawing.Size(624, 300);
            this.FormWidth = 624;
            this.Name = "Transfert";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(773, 207);
            this.Titre = "Transferts";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.Transfert_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
