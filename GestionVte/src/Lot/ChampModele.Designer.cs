namespace GestionVte.Lot
{
    partial class ChampModele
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.vPanelModele = new MelnoBex.VFlowPanelResize();
            this.vPanelFlow2 = new MelnoBex.VPanelFlow();
            this.vLabel14 = new MelnoBex.VLabel();
            this.avTaxes = new RenraLix.AvRechFile();
            this.vPanelFlow1 = new MelnoBex.VPanelFlow();
            this.vLabel4 = new MelnoBex.VLabel();
            this.avEtiquette = new RenraLix.AvRechFile();
            this.vPanelModeles = new MelnoBex.VPanelFlow();
            this.vLabel13 = new MelnoBex.VLabel();
            this.avModele = new LienSGBDM.UIs.SchemaTextBox();
            this.vPanelN1 = new MelnoBex.VPanelFlow();
            this.vLabN1 = new MelnoBex.VLabel();
            this.avNiveau1 = new RenraLix.AvRechFile();
            this.vPanelN4 = new MelnoBex.VPanelFlow();
            this.vLabN4 = new MelnoBex.VLabel();
            this.avNiveau4 = new RenraLix.AvRechFile();
            this.vPanelCat2 = new MelnoBex.VPanelFlow();
            this.vLabCat2 = new MelnoBex.VLabel();
            this.avCat2 = new RenraLix.AvRechFile();
            this.vPanelN3 = new MelnoBex.VPanelFlow();
            this.vLabN3 = new MelnoBex.VLabel();
            this.avNiveau3 = new RenraLix.AvRechFile();
            this.vPanelN2 = new MelnoBex.VPanelFlow();
            this.vLabN2 = new MelnoBex.VLabel();
            this.avNiveau2 = new RenraLix.AvRechFile();
            this.vPanelLibCrit = new MelnoBex.VPanelFlow();
            this.vLabel7 = new MelnoBex.VLabel();
            this.vLibelleCritere = new LienSGBDM.UIs.SchemaTextBox();
            this.vPanelSaison = new MelnoBex.VPanelFlow();
            this.vLabel8 = new MelnoBex.VLabel();
            this.avSaison = new RenraLix.AvRechFile();
            this.vPanelCol = new MelnoBex.VPanelFlow();
            this.vLabel9 = new MelnoBex.VLabel();
            this.avCollection = new RenraLix.AvRechFile();
            this.vPanelCat4 = new MelnoBex.VPanelFlow();
            this.vLabCat4 = new MelnoBex.VLabel();
            this.avCat4 = new RenraLix.AvRechFile();
            this.vPanelCat3 = new MelnoBex.VPanelFlow();
            this.vLabCat3 = new MelnoBex.VLabel();
            this.avCat3 = new RenraLix.AvRechFile();
            this.vPanelCat1 = new MelnoBex.VPanelFlow();
            this.vLabCat1 = new MelnoBex.VLabel();
            this.avCat1 = new RenraLix.AvRechFile();
            this.vPanelMarque = new MelnoBex.VPanelFlow();
            this.avMarque = new RenraLix.AvRechFile();
            this.vLabel10 = new MelnoBex.VLabel();
            this.vPanelRFS = new MelnoBex.VPanelFlow();
            this.avSousFamille = new RenraLix.AvRechFile();
            this.vLabel11 = new MelnoBex.VLabel();
            this.vPanelLibMod = new MelnoBex.VPanelFlow();
            this.vLabel12 = new MelnoBex.VLabel();
            this.vLibelleModele = new LienSGBDM.UIs.SchemaTextBox();
            this.vPanelModele.SuspendLayout();
            this.vPanelFlow2.SuspendLayout();
            this.vPanelFlow1.SuspendLayout();
            this.vPanelModeles.SuspendLayout();
            this.vPanelN1.SuspendLayout();
            this.vPanelN4.SuspendLayout();
            this.vPanelCat2.SuspendLayout();
            this.vPanelN3.SuspendLayout();
            this.vPanelN2.SuspendLayout();
            this.vPanelLibCrit.SuspendLayout();
            this.vPanelSaison.SuspendLayout();
            this.vPanelCol.SuspendLayout();
            this.vPanelCat4.SuspendLayout();
            this.vPanelCat3.SuspendLayout();
            this.vPanelCat1.SuspendLayout();
            this.vPanelMarque.SuspendLayout();
            this.vPanelRFS.SuspendLayout();
            this.vPanelLibMod.SuspendLayout();
            this.SuspendLayout();
            // 
            // vPanelModele
            // 
            this.vPanelModele.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelModele.Controls.Add(this.vPanelFlow2);
            this.vPanelModele.Controls.Add(this.vPanelFlow1);
            this.vPanelModele.Controls.Add(this.vPanelModeles);
            this.vPanelModele.Controls.Add(this.vPanelN1);
            this.vPanelModele.Controls.Add(this.vPanelN4);
            this.vPanelModele.Controls.Add(this.vPanelCat2);
            this.vPanelModele.Controls.Add(this.vPanelN3);
            this.vPanelModele.Controls.Add(this.vPanelN2);
            this.vPanelModele.Controls.Add(this.vPanelLibCrit);
            this.vPanelModele.Controls.Add(this.vPanelSaison);
            this.vPanelModele.Controls.Add(this.vPanelCol);
            this.vPanelModele.Controls.Add(this.vPanelCat4);
            this.vPanelModele.Controls.Add(this.vPanelCat3);
            this.vPanelModele.Controls.Add(this.vPanelCat1);
            this.vPanelModele.Controls.Add(this.vPanelMarque);
            this.vPanelModele.Controls.Add(this.vPanelRFS);
            this.vPanelModele.Controls.Add(this.vPanelLibMod);
            this.vPanelModele.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelModele.Location = new System.Drawing.Point(0, 0);
            this.vPanelModele.Name = "vPanelModele";
            this.vPanelModele.Size = new System.Drawing.Size(620, 294);
            this.vPanelModele.TabIndex = 8;
            // 
            // vPanelFlow2
            // 
            this.vPanelFlow2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlow2.Controls.Add(this.vLabel14);
            this.vPanelFlow2.Controls.Add(this.avTaxes);
            this.vPanelFlow2.ListPos = 7;
            this.vPanelFlow2.Location = new System.Drawing.Point(255, 222);
            this.vPanelFlow2.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelFlow2.MinWidth = 250;
            this.vPanelFlow2.Name = "vPanelFlow2";
            this.vPanelFlow2.Size = new System.Drawing.Size(250, 27);
            this.vPanelFlow2.TabIndex = 16;
            // 
            // vLabel14
            // 
            this.vLabel14.BackColor = System.Drawing.Color.Transparent;
            this.vLabel14.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel14.Location = new System.Drawing.Point(3, 1);
            this.vLabel14.Name = "vLabel14";
            this.vLabel14.Size = new System.Drawing.Size(74, 20);
            this.vLabel14.TabIndex = 0;
            this.vLabel14.Text = "Taxes";
            this.vLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avTaxes
            // 
            this.avTaxes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avTaxes.BackColor = System.Drawing.SystemColors.Control;
            this.avTaxes.FormSize = new System.Drawing.Size(0, 0);
            this.avTaxes.IgnoreRef = "";
            this.avTaxes.Location = new System.Drawing.Point(95, 1);
            this.avTaxes.Name = "avTaxes";
            this.avTaxes.PreActiveRechereche = false;
            this.avTaxes.Size = new System.Drawing.Size(151, 21);
            this.avTaxes.TabIndex = 1;
            this.avTaxes.TableToUse = RenraLix.AvRechFile.table.GroupeTaxe;
            this.avTaxes.Titre = "";
            // 
            // vPanelFlow1
            // 
            this.vPanelFlow1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlow1.Controls.Add(this.vLabel4);
            this.vPanelFlow1.Controls.Add(this.avEtiquette);
            this.vPanelFlow1.ListPos = 7;
            this.vPanelFlow1.Location = new System.Drawing.Point(255, 194);
            this.vPanelFlow1.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelFlow1.MinWidth = 250;
            this.vPanelFlow1.Name = "vPanelFlow1";
            this.vPanelFlow1.Size = new System.Drawing.Size(250, 27);
            this.vPanelFlow1.TabIndex = 15;
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(3, 1);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(74, 20);
            this.vLabel4.TabIndex = 0;
            this.vLabel4.Text = "Étiquettes ";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avEtiquette
            // 
            this.avEtiquette.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avEtiquette.BackColor = System.Drawing.SystemColors.Control;
            this.avEtiquette.FormSize = new System.Drawing.Size(0, 0);
            this.avEtiquette.IgnoreRef = "";
            this.avEtiquette.Location = new System.Drawing.Point(95, 1);
            this.avEtiquette.Name = "avEtiquette";
            this.avEtiquette.PreActiveRechereche = false;
            this.avEtiquette.Size = new System.Drawing.Size(151, 21);
            this.avEtiquette.SQLAddCondition = "AND TypeEtiquette = '0'";
            this.avEtiquette.TabIndex = 1;
            this.avEtiquette.TableToUse = RenraLix.AvRechFile.table.QuadrilleStock;
            this.avEtiquette.Titre = "";
            // 
            // vPanelModeles
            // 
            this.vPanelModeles.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelModeles.Controls.Add(this.vLabel13);
            this.vPanelModeles.Controls.Add(this.avModele);
            this.vPanelModeles.ListPos = 0;
            this.vPanelModeles.Location = new System.Drawing.Point(3, 0);
            this.vPanelModeles.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelModeles.MinWidth = 250;
            this.vPanelModeles.Name = "vPanelModeles";
            this.vPanelModeles.Size = new System.Drawing.Size(250, 27);
            this.vPanelModeles.TabIndex = 0;
            // 
            // vLabel13
            // 
            this.vLabel13.BackColor = System.Drawing.Color.Transparent;
            this.vLabel13.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel13.Location = new System.Drawing.Point(3, 1);
            this.vLabel13.Name = "vLabel13";
            this.vLabel13.Size = new System.Drawing.Size(74, 20);
            this.vLabel13.TabIndex = 0;
            this.vLabel13.Text = "Modeles";
            this.vLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avModele
            // 
            this.avModele.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avModele.BackColor = System.Drawing.SystemColors.Window;
            this.avModele.Champs = "code_modele";
            this.avModele.ForceColor = false;
            this.avModele.Location = new System.Drawing.Point(95, 1);
            this.avModele.Name = "avModele";
            this.avModele.Size = new System.Drawing.Size(151, 20);
            this.avModele.TabIndex = 1;
            // 
            // vPanelN1
            // 
            this.vPanelN1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN1.Controls.Add(this.vLabN1);
            this.vPanelN1.Controls.Add(this.avNiveau1);
            this.vPanelN1.ListPos = 11;
            this.vPanelN1.Location = new System.Drawing.Point(255, 85);
            this.vPanelN1.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelN1.MinWidth = 250;
            this.vPanelN1.Name = "vPanelN1";
            this.vPanelN1.Size = new System.Drawing.Size(250, 27);
            this.vPanelN1.TabIndex = 10;
            // 
            // vLabN1
            // 
            this.vLabN1.BackColor = System.Drawing.Color.Transparent;
            this.vLabN1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN1.Location = new System.Drawing.Point(3, 1);
            this.vLabN1.Name = "vLabN1";
            this.vLabN1.Size = new System.Drawing.Size(74, 20);
            this.vLabN1.TabIndex = 0;
            this.vLabN1.Text = "Niveau 1";
            this.vLabN1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avNiveau1
            // 
            this.avNiveau1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau1.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau1.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau1.IgnoreRef = "";
            this.avNiveau1.Location = new System.Drawing.Point(95, 1);
            this.avNiveau1.Name = "avNiveau1";
            this.avNiveau1.PreActiveRechereche = false;
            this.avNiveau1.Size = new System.Drawing.Size(151, 21);
            this.avNiveau1.TabIndex = 1;
            this.avNiveau1.TableToUse = RenraLix.AvRechFile.table.Niveau1;
            this.avNiveau1.Titre = "";
            // 
            // vPanelN4
            // 
            this.vPanelN4.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN4.Controls.Add(this.vLabN4);
            this.vPanelN4.Controls.Add(this.avNiveau4);
            this.vPanelN4.ListPos = 14;
            this.vPanelN4.Location = new System.Drawing.Point(255, 167);
            this.vPanelN4.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelN4.MinWidth = 250;
            this.vPanelN4.Name = "vPanelN4";
            this.vPanelN4.Size = new System.Drawing.Size(250, 27);
            this.vPanelN4.TabIndex = 14;
            // 
            // vLabN4
            // 
            this.vLabN4.BackColor = System.Drawing.Color.Transparent;
            this.vLabN4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN4.Location = new System.Drawing.Point(3, 1);
            this.vLabN4.Name = "vLabN4";
            this.vLabN4.Size = new System.Drawing.Size(74, 20);
            this.vLabN4.TabIndex = 0;
            this.vLabN4.Text = "Niveau 4";
            this.vLabN4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avNiveau4
            // 
            this.avNiveau4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau4.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau4.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau4.IgnoreRef = "";
            this.avNiveau4.Location = new System.Drawing.Point(95, 1);
            this.avNiveau4.Name = "avNiveau4";
            this.avNiveau4.PreActiveRechereche = false;
            this.avNiveau4.Size = new System.Drawing.Size(151, 21);
            this.avNiveau4.TabIndex = 1;
            this.avNiveau4.TableToUse = RenraLix.AvRechFile.table.Niveau4;
            this.avNiveau4.Titre = "";
            // 
            // vPanelCat2
            // 
            this.vPanelCat2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat2.Controls.Add(this.vLabCat2);
            this.vPanelCat2.Controls.Add(this.avCat2);
            this.vPanelCat2.ListPos = 5;
            this.vPanelCat2.Location = new System.Drawing.Point(3, 139);
            this.vPanelCat2.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelCat2.MinWidth = 250;
            this.vPanelCat2.Name = "vPanelCat2";
            this.vPanelCat2.Size = new System.Drawing.Size(250, 27);
            this.vPanelCat2.TabIndex = 4;
            // 
            // vLabCat2
            // 
            this.vLabCat2.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat2.Location = new System.Drawing.Point(3, 1);
            this.vLabCat2.Name = "vLabCat2";
            this.vLabCat2.Size = new System.Drawing.Size(74, 20);
            this.vLabCat2.TabIndex = 0;
            this.vLabCat2.Text = "Catégorie 2";
            this.vLabCat2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avCat2
            // 
            this.avCat2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat2.BackColor = System.Drawing.SystemColors.Control;
            this.avCat2.FormSize = new System.Drawing.Size(0, 0);
            this.avCat2.IgnoreRef = "";
            this.avCat2.Location = new System.Drawing.Point(95, 0);
            this.avCat2.Name = "avCat2";
            this.avCat2.PreActiveRechereche = false;
            this.avCat2.Size = new System.Drawing.Size(151, 21);
            this.avCat2.TabIndex = 1;
            this.avCat2.TableToUse = RenraLix.AvRechFile.table.Categorie2;
            this.avCat2.Titre = "";
            // 
            // vPanelN3
            // 
            this.vPanelN3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN3.Controls.Add(this.vLabN3);
            this.vPanelN3.Controls.Add(this.avNiveau3);
            this.vPanelN3.ListPos = 12;
            this.vPanelN3.Location = new System.Drawing.Point(255, 140);
            this.vPanelN3.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelN3.MinWidth = 250;
            this.vPanelN3.Name = "vPanelN3";
            this.vPanelN3.Size = new System.Drawing.Size(250, 27);
            this.vPanelN3.TabIndex = 13;
            // 
            // vLabN3
            // 
            this.vLabN3.BackColor = System.Drawing.Color.Transparent;
            this.vLabN3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN3.Location = new System.Drawing.Point(3, 1);
            this.vLabN3.Name = "vLabN3";
            this.vLabN3.Size = new System.Drawing.Size(74, 20);
            this.vLabN3.TabIndex = 0;
            this.vLabN3.Text = "Niveau 3";
            this.vLabN3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avNiveau3
            // 
            this.avNiveau3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau3.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau3.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau3.IgnoreRef = "";
            this.avNiveau3.Location = new System.Drawing.Point(95, 1);
            this.avNiveau3.Name = "avNiveau3";
            this.avNiveau3.PreActiveRechereche = false;
            this.avNiveau3.Size = new System.Drawing.Size(151, 21);
            this.avNiveau3.TabIndex = 1;
            this.avNiveau3.TableToUse = RenraLix.AvRechFile.table.Niveau3;
            this.avNiveau3.Titre = "";
            // 
            // vPanelN2
            // 
            this.vPanelN2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN2.Controls.Add(this.vLabN2);
            this.vPanelN2.Controls.Add(this.avNiveau2);
            this.vPanelN2.ListPos = 12;
            this.vPanelN2.Location = new System.Drawing.Point(255, 112);
            this.vPanelN2.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelN2.MinWidth = 250;
            this.vPanelN2.Name = "vPanelN2";
            this.vPanelN2.Size = new System.Drawing.Size(250, 27);
            this.vPanelN2.TabIndex = 11;
            // 
            // vLabN2
            // 
            this.vLabN2.BackColor = System.Drawing.Color.Transparent;
            this.vLabN2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabN2.Location = new System.Drawing.Point(3, 1);
            this.vLabN2.Name = "vLabN2";
            this.vLabN2.Size = new System.Drawing.Size(74, 20);
            this.vLabN2.TabIndex = 0;
            this.vLabN2.Text = "Niveau 2";
            this.vLabN2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avNiveau2
            // 
            this.avNiveau2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avNiveau2.BackColor = System.Drawing.SystemColors.Control;
            this.avNiveau2.FormSize = new System.Drawing.Size(0, 0);
            this.avNiveau2.IgnoreRef = "";
            this.avNiveau2.Location = new System.Drawing.Point(95, 1);
            this.avNiveau2.Name = "avNiveau2";
            this.avNiveau2.PreActiveRechereche = false;
            this.avNiveau2.Size = new System.Drawing.Size(151, 21);
            this.avNiveau2.TabIndex = 1;
            this.avNiveau2.TableToUse = RenraLix.AvRechFile.table.Niveau2;
            this.avNiveau2.Titre = "";
            // 
            // vPanelLibCrit
            // 
            this.vPanelLibCrit.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelLibCrit.Controls.Add(this.vLabel7);
            this.vPanelLibCrit.Controls.Add(this.vLibelleCritere);
            this.vPanelLibCrit.ListPos = 10;
            this.vPanelLibCrit.Location = new System.Drawing.Point(255, 57);
            this.vPanelLibCrit.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelLibCrit.MinWidth = 250;
            this.vPanelLibCrit.Name = "vPanelLibCrit";
            this.vPanelLibCrit.Size = new System.Drawing.Size(250, 27);
            this.vPanelLibCrit.TabIndex = 5;
            // 
            // vLabel7
            // 
            this.vLabel7.AutoSize = true;
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(3, 3);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(69, 13);
            this.vLabel7.TabIndex = 0;
            this.vLabel7.Text = "Libellé critère";
            // 
            // vLibelleCritere
            // 
            this.vLibelleCritere.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vLibelleCritere.Champs = "libelle";
            this.vLibelleCritere.ForceColor = false;
            this.vLibelleCritere.Location = new System.Drawing.Point(95, 0);
            this.vLibelleCritere.Name = "vLibelleCritere";
            this.vLibelleCritere.Size = new System.Drawing.Size(151, 20);
            this.vLibelleCritere.TabIndex = 1;
            // 
            // vPanelSaison
            // 
            this.vPanelSaison.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSaison.Controls.Add(this.vLabel8);
            this.vPanelSaison.Controls.Add(this.avSaison);
            this.vPanelSaison.ListPos = 9;
            this.vPanelSaison.Location = new System.Drawing.Point(255, 29);
            this.vPanelSaison.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelSaison.MinWidth = 250;
            this.vPanelSaison.Name = "vPanelSaison";
            this.vPanelSaison.Size = new System.Drawing.Size(250, 27);
            this.vPanelSaison.TabIndex = 8;
            // 
            // vLabel8
            // 
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(3, 1);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(74, 20);
            this.vLabel8.TabIndex = 0;
            this.vLabel8.Text = "Saison";
            this.vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avSaison
            // 
            this.avSaison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avSaison.BackColor = System.Drawing.SystemColors.Control;
            this.avSaison.FormSize = new System.Drawing.Size(0, 0);
            this.avSaison.IgnoreRef = "";
            this.avSaison.Location = new System.Drawing.Point(95, 1);
            this.avSaison.Name = "avSaison";
            this.avSaison.PreActiveRechereche = false;
            this.avSaison.Size = new System.Drawing.Size(151, 21);
            this.avSaison.TabIndex = 1;
            this.avSaison.TableToUse = RenraLix.AvRechFile.table.Saison;
            this.avSaison.Titre = "";
            // 
            // vPanelCol
            // 
            this.vPanelCol.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCol.Controls.Add(this.vLabel9);
            this.vPanelCol.Controls.Add(this.avCollection);
            this.vPanelCol.ListPos = 8;
            this.vPanelCol.Location = new System.Drawing.Point(255, 1);
            this.vPanelCol.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelCol.MinWidth = 250;
            this.vPanelCol.Name = "vPanelCol";
            this.vPanelCol.Size = new System.Drawing.Size(250, 27);
            this.vPanelCol.TabIndex = 7;
            // 
            // vLabel9
            // 
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel9.Location = new System.Drawing.Point(3, 1);
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(74, 20);
            this.vLabel9.TabIndex = 0;
            this.vLabel9.Text = "Collection";
            this.vLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avCollection
            // 
            this.avCollection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avCollection.BackColor = System.Drawing.SystemColors.Control;
            this.avCollection.FormSize = new System.Drawing.Size(0, 0);
            this.avCollection.IgnoreRef = "";
            this.avCollection.Location = new System.Drawing.Point(95, 1);
            this.avCollection.Name = "avCollection";
            this.avCollection.PreActiveRechereche = false;
            this.avCollection.Size = new System.Drawing.Size(151, 21);
            this.avCollection.TabIndex = 1;
            this.avCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.avCollection.Titre = "";
            // 
            // vPanelCat4
            // 
            this.vPanelCat4.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat4.Controls.Add(this.vLabCat4);
            this.vPanelCat4.Controls.Add(this.avCat4);
            this.vPanelCat4.ListPos = 7;
            this.vPanelCat4.Location = new System.Drawing.Point(3, 194);
            this.vPanelCat4.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelCat4.MinWidth = 250;
            this.vPanelCat4.Name = "vPanelCat4";
            this.vPanelCat4.Size = new System.Drawing.Size(250, 27);
            this.vPanelCat4.TabIndex = 6;
            // 
            // vLabCat4
            // 
            this.vLabCat4.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat4.Location = new System.Drawing.Point(3, 1);
            this.vLabCat4.Name = "vLabCat4";
            this.vLabCat4.Size = new System.Drawing.Size(74, 20);
            this.vLabCat4.TabIndex = 0;
            this.vLabCat4.Text = "Catégorie 4 ";
            this.vLabCat4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avCat4
            // 
            this.avCat4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat4.BackColor = System.Drawing.SystemColors.Control;
            this.avCat4.FormSize = new System.Drawing.Size(0, 0);
            this.avCat4.IgnoreRef = "";
            this.avCat4.Location = new System.Drawing.Point(95, 1);
            this.avCat4.Name = "avCat4";
            this.avCat4.PreActiveRechereche = false;
            this.avCat4.Size = new System.Drawing.Size(151, 21);
            this.avCat4.TabIndex = 1;
            this.avCat4.TableToUse = RenraLix.AvRechFile.table.Categorie4;
            this.avCat4.Titre = "";
            // 
            // vPanelCat3
            // 
            this.vPanelCat3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat3.Controls.Add(this.vLabCat3);
            this.vPanelCat3.Controls.Add(this.avCat3);
            this.vPanelCat3.ListPos = 6;
            this.vPanelCat3.Location = new System.Drawing.Point(3, 166);
            this.vPanelCat3.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelCat3.MinWidth = 250;
            this.vPanelCat3.Name = "vPanelCat3";
            this.vPanelCat3.Size = new System.Drawing.Size(250, 27);
            this.vPanelCat3.TabIndex = 5;
            // 
            // vLabCat3
            // 
            this.vLabCat3.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat3.Location = new System.Drawing.Point(3, 1);
            this.vLabCat3.Name = "vLabCat3";
            this.vLabCat3.Size = new System.Drawing.Size(74, 20);
            this.vLabCat3.TabIndex = 0;
            this.vLabCat3.Text = "Catégotie 3";
            this.vLabCat3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avCat3
            // 
            this.avCat3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat3.BackColor = System.Drawing.SystemColors.Control;
            this.avCat3.FormSize = new System.Drawing.Size(0, 0);
            this.avCat3.IgnoreRef = "";
            this.avCat3.Location = new System.Drawing.Point(95, 1);
            this.avCat3.Name = "avCat3";
            this.avCat3.PreActiveRechereche = false;
            this.avCat3.Size = new System.Drawing.Size(151, 21);
            this.avCat3.TabIndex = 1;
            this.avCat3.TableToUse = RenraLix.AvRechFile.table.Categorie3;
            this.avCat3.Titre = "";
            // 
            // vPanelCat1
            // 
            this.vPanelCat1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat1.Controls.Add(this.vLabCat1);
            this.vPanelCat1.Controls.Add(this.avCat1);
            this.vPanelCat1.ListPos = 4;
            this.vPanelCat1.Location = new System.Drawing.Point(3, 111);
            this.vPanelCat1.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelCat1.MinWidth = 250;
            this.vPanelCat1.Name = "vPanelCat1";
            this.vPanelCat1.Size = new System.Drawing.Size(250, 27);
            this.vPanelCat1.TabIndex = 3;
            // 
            // vLabCat1
            // 
            this.vLabCat1.BackColor = System.Drawing.Color.Transparent;
            this.vLabCat1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabCat1.Location = new System.Drawing.Point(3, 1);
            this.vLabCat1.Name = "vLabCat1";
            this.vLabCat1.Size = new System.Drawing.Size(74, 20);
            this.vLabCat1.TabIndex = 2;
            this.vLabCat1.Text = "Catégorie 1";
            this.vLabCat1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avCat1
            // 
            this.avCat1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avCat1.BackColor = System.Drawing.SystemColors.Control;
            this.avCat1.FormSize = new System.Drawing.Size(0, 0);
            this.avCat1.IgnoreRef = "";
            this.avCat1.Location = new System.Drawing.Point(95, 1);
            this.avCat1.Name = "avCat1";
            this.avCat1.PreActiveRechereche = false;
            this.avCat1.Size = new System.Drawing.Size(151, 21);
            this.avCat1.TabIndex = 0;
            this.avCat1.TableToUse = RenraLix.AvRechFile.table.Categorie1;
            this.avCat1.Titre = "";
            // 
            // vPanelMarque
            // 
            this.vPanelMarque.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMarque.Controls.Add(this.avMarque);
            this.vPanelMarque.Controls.Add(this.vLabel10);
            this.vPanelMarque.ListPos = 3;
            this.vPanelMarque.Location = new System.Drawing.Point(2, 84);
            this.vPanelMarque.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelMarque.MinWidth = 250;
            this.vPanelMarque.Name = "vPanelMarque";
            this.vPanelMarque.Size = new System.Drawing.Size(250, 27);
            this.vPanelMarque.TabIndex = 3;
            // 
            // avMarque
            // 
            this.avMarque.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avMarque.BackColor = System.Drawing.SystemColors.Control;
            this.avMarque.FormSize = new System.Drawing.Size(0, 0);
            this.avMarque.IgnoreRef = "";
            this.avMarque.Location = new System.Drawing.Point(95, 0);
            this.avMarque.Name = "avMarque";
            this.avMarque.PreActiveRechereche = false;
            this.avMarque.Size = new System.Drawing.Size(151, 21);
            this.avMarque.TabIndex = 1;
            this.avMarque.TableToUse = RenraLix.AvRechFile.table.Marque;
            this.avMarque.Titre = "";
            // 
            // vLabel10
            // 
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel10.Location = new System.Drawing.Point(3, 1);
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(74, 20);
            this.vLabel10.TabIndex = 0;
            this.vLabel10.Text = "Marque";
            this.vLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vPanelRFS
            // 
            this.vPanelRFS.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelRFS.Controls.Add(this.avSousFamille);
            this.vPanelRFS.Controls.Add(this.vLabel11);
            this.vPanelRFS.ListPos = 2;
            this.vPanelRFS.Location = new System.Drawing.Point(3, 57);
            this.vPanelRFS.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelRFS.MinWidth = 250;
            this.vPanelRFS.Name = "vPanelRFS";
            this.vPanelRFS.Size = new System.Drawing.Size(250, 27);
            this.vPanelRFS.TabIndex = 2;
            // 
            // avSousFamille
            // 
            this.avSousFamille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avSousFamille.BackColor = System.Drawing.SystemColors.Control;
            this.avSousFamille.FormSize = new System.Drawing.Size(0, 0);
            this.avSousFamille.IgnoreRef = "";
            this.avSousFamille.Location = new System.Drawing.Point(95, 0);
            this.avSousFamille.Name = "avSousFamille";
            this.avSousFamille.PreActiveRechereche = false;
            this.avSousFamille.Size = new System.Drawing.Size(151, 21);
            this.avSousFamille.TabIndex = 0;
            this.avSousFamille.TableToUse = RenraLix.AvRechFile.table.SousFamille;
            this.avSousFamille.Titre = "";
            // 
            // vLabel11
            // 
            this.vLabel11.BackColor = System.Drawing.Color.Transparent;
            this.vLabel11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel11.Location = new System.Drawing.Point(3, 1);
            this.vLabel11.Name = "vLabel11";
            this.vLabel11.Size = new System.Drawing.Size(74, 20);
            this.vLabel11.TabIndex = 0;
            this.vLabel11.Text = "Sous-Famille";
            this.vLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vPanelLibMod
            // 
            this.vPanelLibMod.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelLibMod.Controls.Add(this.vLabel12);
            this.vPanelLibMod.Controls.Add(this.vLibelleModele);
            this.vPanelLibMod.ListPos = 1;
            this.vPanelLibMod.Location = new System.Drawing.Point(3, 28);
            this.vPanelLibMod.MinimumSize = new System.Drawing.Size(250, 27);
            this.vPanelLibMod.MinWidth = 250;
            this.vPanelLibMod.Name = "vPanelLibMod";
            this.vPanelLibMod.Size = new System.Drawing.Size(250, 27);
            this.vPanelLibMod.TabIndex = 1;
            // 
            // vLabel12
            // 
            this.vLabel12.AutoSize = true;
            this.vLabel12.BackColor = System.Drawing.Color.Transparent;
            this.vLabel12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel12.Location = new System.Drawing.Point(3, 3);
            this.vLabel12.Name = "vLabel12";
            this.vLabel12.Size = new System.Drawing.Size(74, 13);
            this.vLabel12.TabIndex = 0;
            this.vLabel12.Text = "Libellé modèle";
            // 
            // vLibelleModele
            // 
            this.vLibelleModele.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vLibelleModele.Champs = "libelle";
            this.vLibelleModele.ForceColor = false;
            this.vLibelleModele.Location = new System.Drawing.Point(95, 0);
            this.vLibelleModele.Name = "vLibelleModele";
            this.vLibelleModele.Size = new System.Drawing.Size(151, 20);
            this.vLibelleModele.TabIndex = 1;
            // 
            // ChampModele
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vPanelModele);
            this.Name = "ChampModele";
            this.Size = new System.Drawing.Size(620, 294);
            this.vPanelModele.ResumeLayout(false);
            this.vPanelFlow2.ResumeLayout(false);
            this.vPanelFlow1.ResumeLayout(false);
            this.vPanelModeles.ResumeLayout(false);
            this.vPanelModeles.PerformLayout();
            this.vPanelN1.ResumeLayout(false);
            this.vPanelN4.ResumeLayout(false);
            this.vPanelCat2.ResumeLayout(false);
            this.vPanelN3.ResumeLayout(false);
            this.vPanelN2.ResumeLayout(false);
            this.vPanelLibCrit.ResumeLayout(false);
            this.vPanelLibCrit.PerformLayout();
            this.vPanelSaison.ResumeLayout(false);
            this.vPanelCol.ResumeLayout(false);
            this.vPanelCat4.ResumeLayout(false);
            this.vPanelCat3.ResumeLayout(false);
            this.vPanelCat1.ResumeLayout(false);
            this.vPanelMarque.ResumeLayout(false);
            this.vPanelRFS.ResumeLayout(false);
            this.vPanelLibMod.ResumeLayout(false);
            this.vPanelLibMod.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private MelnoBex.VFlowPanelResize vPanelModele;
        private MelnoBex.VPanelFlow vPanelFlow2;
        private MelnoBex.VLabel vLabel14;
        private MelnoBex.VPanelFlow vPanelFlow1;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VPanelFlow vPanelModeles;
        private MelnoBex.VLabel vLabel13;
        private MelnoBex.VPanelFlow vPanelN1;
        private MelnoBex.VLabel vLabN1;
        private MelnoBex.VPanelFlow vPanelN4;
        private MelnoBex.VLabel vLabN4;
        private MelnoBex.VPanelFlow vPanelCat2;
        private MelnoBex.VLabel vLabCat2;
        private MelnoBex.VPanelFlow vPanelN3;
        private MelnoBex.VLabel vLabN3;
        private MelnoBex.VPanelFlow vPanelN2;
        private MelnoBex.VLabel vLabN2;
        private MelnoBex.VPanelFlow vPanelLibCrit;
        private MelnoBex.VLabel vLabel7;
        private MelnoBex.VPanelFlow vPanelSaison;
        private MelnoBex.VLabel vLabel8;
        private MelnoBex.VPanelFlow vPanelCol;
        private MelnoBex.VLabel vLabel9;
        private MelnoBex.VPanelFlow vPanelCat4;
        private MelnoBex.VLabel vLabCat4;
        private MelnoBex.VPanelFlow vPanelCat3;
        private MelnoBex.VLabel vLabCat3;
        private MelnoBex.VPanelFlow vPanelCat1;
        private MelnoBex.VLabel vLabCat1;
        private MelnoBex.VPanelFlow vPanelMarque;
        private MelnoBex.VLabel vLabel10;
        private MelnoBex.VPanelFlow vPanelRFS;
        private MelnoBex.VLabel vLabel11;
        private MelnoBex.VPanelFlow vPanelLibMod;
        private MelnoBex.VLabel vLabel12;
        public LienSGBDM.UIs.SchemaTextBox avModele;
        public RenraLix.AvRechFile avNiveau1;
        public RenraLix.AvRechFile avNiveau4;
        public RenraLix.AvRechFile avCat2;
        public RenraLix.AvRechFile avNiveau3;
        public RenraLix.AvRechFile avNiveau2;
        public LienSGBDM.UIs.SchemaTextBox vLibelleCritere;
        public RenraLix.AvRechFile avSaison;
        public RenraLix.AvRechFile avCollection;
        public RenraLix.AvRechFile avCat4;
        public RenraLix.AvRechFile avCat3;
        public RenraLix.AvRechFile avCat1;
        public RenraLix.AvRechFile avMarque;
        public RenraLix.AvRechFile avSousFamille;
        public LienSGBDM.UIs.SchemaTextBox vLibelleModele;
        public RenraLix.AvRechFile avTaxes;
        public RenraLix.AvRechFile avEtiquette;
    }
}
