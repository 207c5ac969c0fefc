namespace Referencier.Utilitaires
{
	#pragma warning disable 1591

	partial class ArgsExportationEDI
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.vPanel1 = new MelnoBex.VPanel();
			this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
			this.vLabel10 = new MelnoBex.VLabel();
			this.vDate = new MelnoBex.VTextBox();
			this.vLabel9 = new MelnoBex.VLabel();
			this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
			this.vLabel8 = new MelnoBex.VLabel();
			this.vLabel4 = new MelnoBex.VLabel();
			this.vLabel3 = new MelnoBex.VLabel();
			this.vRecepteur = new MelnoBex.VTextBox();
			this.vEmetteur = new MelnoBex.VTextBox();
			this.sendWorkControl1 = new CronDesigner.LocalControls.SendWorkControl();
			this.vLabel17 = new MelnoBex.VLabel();
			this.avFounisseur = new RenraLix.AvRechFile();
			this.vTooltip1 = new MelnoBex.VTooltip();
			this.vCheckMessageEdit = new MelnoBex.VCheckBox();
			this.bMagasin1 = new Referencier.Utilitaires.BMagasin();
			this.bMagasin = new Listes.BColumnHeader();
			this.bCodeMagasin = new Listes.BColumnHeader();
			this.bAPI = new Listes.BColumnHeader();
			this.bZZZ = new Listes.BColumnHeader();
			this.bPq = new Listes.BColumnHeader();
			this.bX47 = new Listes.BColumnHeader();
			this.bMarque1 = new Referencier.Utilitaires.BMarque();
			this.bMarque = new Listes.BColumnHeader();
			this.bCodeMarque = new Listes.BColumnHeader();
			this.bType = new Referencier.Utilitaires.BrowseTImp();
			this.vPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vPanel1
			// 
			this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Controls.Add(this.vCheckMessageEdit);
			this.vPanel1.Controls.Add(this.bMagasin1);
			this.vPanel1.Controls.Add(this.bMarque1);
			this.vPanel1.Controls.Add(this.vNumericUpDown1);
			this.vPanel1.Controls.Add(this.vLabel10);
			this.vPanel1.Controls.Add(this.vDate);
			this.vPanel1.Controls.Add(this.vLabel9);
			this.vPanel1.Controls.Add(this.avComboBoxEnum1);
			this.vPanel1.Controls.Add(this.vLabel8);
			this.vPanel1.Controls.Add(this.vLabel4);
			this.vPanel1.Controls.Add(this.vLabel3);
			this.vPanel1.Controls.Add(this.vRecepteur);
			this.vPanel1.Controls.Add(this.vEmetteur);
			this.vPanel1.Controls.Add(this.sendWorkControl1);
			this.vPanel1.Controls.Add(this.vLabel17);
			this.vPanel1.Controls.Add(this.avFounisseur);
			this.vPanel1.Controls.Add(this.bType);
			this.vPanel1.Location = new System.Drawing.Point(10, 13);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(685, 441);
			this.vPanel1.TabIndex = 0;
			this.vTooltip1.SetToolTip(this.vPanel1, "");
			// 
			// vNumericUpDown1
			// 
			this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDown1.Location = new System.Drawing.Point(135, 57);
			this.vNumericUpDown1.Name = "vNumericUpDown1";
			this.vNumericUpDown1.Size = new System.Drawing.Size(175, 21);
			this.vNumericUpDown1.TabIndex = 6;
			this.vTooltip1.SetToolTip(this.vNumericUpDown1, "");
			// 
			// vLabel10
			// 
			this.vLabel10.BackColor = System.Drawing.Color.Transparent;
			this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel10.Location = new System.Drawing.Point(3, 57);
			this.vLabel10.Name = "vLabel10";
			this.vLabel10.Size = new System.Drawing.Size(126, 21);
			this.vLabel10.TabIndex = 5;
			this.vLabel10.Text = "Nombre de jours précédant";
			this.vLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel10, "");
			// 
			// vDate
			// 
			this.vDate.ForceColor = false;
			this.vDate.Location = new System.Drawing.Point(134, 31);
			this.vDate.Name = "vDate";
			this.vDate.Size = new System.Drawing.Size(176, 20);
			this.vDate.TabIndex = 4;
			this.vTooltip1.SetToolTip(this.vDate, "");
			// 
			// vLabel9
			// 
			this.vLabel9.BackColor = System.Drawing.Color.Transparent;
			this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel9.Location = new System.Drawing.Point(3, 30);
			this.vLabel9.Name = "vLabel9";
			this.vLabel9.Size = new System.Drawing.Size(126, 21);
			this.vLabel9.TabIndex = 3;
			this.vLabel9.Text = "Date d\'exportation";
			this.vLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel9, "");
			// 
			// avComboBoxEnum1
			// 
			this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnum1.DropDownWidth = 127;
			this.avComboBoxEnum1.Enumeration = "mellaNia.ExportationEDI.TypeExportEdit";
			this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum1.FormattingEnabled = true;
			this.avComboBoxEnum1.Location = new System.Drawing.Point(134, 4);
			this.avComboBoxEnum1.Name = "avComboBoxEnum1";
			this.avComboBoxEnum1.Size = new System.Drawing.Size(176, 21);
			this.avComboBoxEnum1.TabIndex = 1;
			this.vTooltip1.SetToolTip(this.avComboBoxEnum1, "");
			this.avComboBoxEnum1.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum1_SelectedIndexChanged);
			// 
			// vLabel8
			// 
			this.vLabel8.BackColor = System.Drawing.Color.Transparent;
			this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel8.Location = new System.Drawing.Point(3, 3);
			this.vLabel8.Name = "vLabel8";
			this.vLabel8.Size = new System.Drawing.Size(126, 21);
			this.vLabel8.TabIndex = 0;
			this.vLabel8.Text = "Type d\'exportation";
			this.vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel8, "");
			// 
			// vLabel4
			// 
			this.vLabel4.BackColor = System.Drawing.Color.Transparent;
			this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel4.Location = new System.Drawing.Point(3, 109);
			this.vLabel4.Name = "vLabel4";
			this.vLabel4.Size = new System.Drawing.Size(126, 21);
			this.vLabel4.TabIndex = 9;
			this.vLabel4.Text = "Code récepteur";
			this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel4, "");
			// 
			// vLabel3
			// 
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel3.Location = new System.Drawing.Point(3, 83);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(126, 21);
			this.vLabel3.TabIndex = 7;
			this.vLabel3.Text = "Code émetteur ";
			this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel3, "");
			// 
			// vRecepteur
			// 
			this.vRecepteur.ForceColor = false;
			this.vRecepteur.Location = new System.Drawing.Point(134, 110);
			this.vRecepteur.Name = "vRecepteur";
			this.vRecepteur.Size = new System.Drawing.Size(176, 20);
			this.vRecepteur.TabIndex = 10;
			this.vTooltip1.SetToolTip(this.vRecepteur, "");
			// 
			// vEmetteur
			// 
			this.vEmetteur.ForceColor = false;
			this.vEmetteur.Location = new System.Drawing.Point(134, 84);
			this.vEmetteur.Name = "vEmetteur";
			this.vEmetteur.Size = new System.Drawing.Size(176, 20);
			this.vEmetteur.TabIndex = 8;
			this.vTooltip1.SetToolTip(this.vEmetteur, "");
			// 
			// sendWorkControl1
			// 
			this.sendWorkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sendWorkControl1.AutoName = true;
			this.sendWorkControl1.BackColor = System.Drawing.SystemColors.Control;
			this.sendWorkControl1.Compression = true;
			this.sendWorkControl1.Destinataires = "";
			this.sendWorkControl1.EMail = "";
			this.sendWorkControl1.Filename = "Automatique";
			this.sendWorkControl1.FilePath = "";
			this.sendWorkControl1.Location = new System.Drawing.Point(316, 31);
			this.sendWorkControl1.Name = "sendWorkControl1";
			this.sendWorkControl1.SaisieFilename = false;
			this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP;
			this.sendWorkControl1.Size = new System.Drawing.Size(369, 340);
			this.sendWorkControl1.Subject = "";
			this.sendWorkControl1.TabIndex = 23;
			this.vTooltip1.SetToolTip(this.sendWorkControl1, "");
			// 
			// vLabel17
			// 
			this.vLabel17.BackColor = System.Drawing.Color.Transparent;
			this.vLabel17.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel17.Location = new System.Drawing.Point(2, 136);
			this.vLabel17.Name = "vLabel17";
			this.vLabel17.Size = new System.Drawing.Size(126, 21);
			this.vLabel17.TabIndex = 11;
			this.vLabel17.Text = "Fournisseur";
			this.vLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel17, "");
			// 
			// avFounisseur
			// 
			this.avFounisseur.BackColor = System.Drawing.SystemColors.Control;
			this.avFounisseur.FormSize = new System.Drawing.Size(0, 0);
			this.avFounisseur.IgnoreRef = "";
			this.avFounisseur.Location = new System.Drawing.Point(134, 136);
			this.avFounisseur.Name = "avFounisseur";
			this.avFounisseur.PreActiveRechereche = false;
			this.avFounisseur.Size = new System.Drawing.Size(176, 21);
			this.avFounisseur.SqlAddTable = "si_site";
			this.avFounisseur.SqlChampDeReference = "no_si_site";
			this.avFounisseur.TabIndex = 12;
			this.avFounisseur.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
			this.avFounisseur.Titre = "";
			this.vTooltip1.SetToolTip(this.avFounisseur, "");
			this.avFounisseur.DataValidated += new System.EventHandler(this.avFounisseur_DataValidated);
			// 
			// vTooltip1
			// 
			this.vTooltip1.AutoPopDelay = 5000;
			this.vTooltip1.ToolTipTitle = "";
			// 
			// vCheckMessageEdit
			// 
			this.vCheckMessageEdit.BackColor = System.Drawing.Color.Transparent;
			this.vCheckMessageEdit.ImageFromIconPack = null;
			this.vCheckMessageEdit.Location = new System.Drawing.Point(316, 4);
			this.vCheckMessageEdit.Name = "vCheckMessageEdit";
			this.vCheckMessageEdit.Size = new System.Drawing.Size(366, 21);
			this.vCheckMessageEdit.TabIndex = 19;
			this.vCheckMessageEdit.Text = "Message EDI";
			this.vTooltip1.SetToolTip(this.vCheckMessageEdit, "");
			this.vCheckMessageEdit.UseVisualStyleBackColor = true;
			// 
			// bMagasin1
			// 
			this.bMagasin1.AllowDrop = true;
			this.bMagasin1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.bMagasin1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.bMagasin1.BCreer = null;
			this.bMagasin1.BModifier = null;
			this.bMagasin1.BSelect = null;
			this.bMagasin1.BSupprimer = null;
			this.bMagasin1.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.bMagasin1.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.bMagasin1.ColorGrille = System.Drawing.Color.LightGray;
			this.bMagasin1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.bMagasin1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.bMagasin1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.bMagasin1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.bMagasin1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bMagasin,
            this.bCodeMagasin,
            this.bAPI,
            this.bZZZ,
            this.bPq,
            this.bX47});
			this.bMagasin1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.bMagasin1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.bMagasin1.Location = new System.Drawing.Point(5, 279);
			this.bMagasin1.Name = "bMagasin1";
			this.bMagasin1.SaisieBox = true;
			this.bMagasin1.SelectNiveauTree = 0;
			this.bMagasin1.Size = new System.Drawing.Size(306, 159);
			this.bMagasin1.TabIndex = 25;
			this.bMagasin1.TailleHeader = 20;
			this.bMagasin1.Tailleligne = 18;
			this.bMagasin1.TailleSupHeader = 20;
			this.bMagasin1.Text = "bMagasin1";
			this.vTooltip1.SetToolTip(this.bMagasin1, "");
			this.bMagasin1.TreeColumn = null;
			this.bMagasin1.TypeFormSaisie = "";
			// 
			// bMagasin
			// 
			this.bMagasin.CheckBox = true;
			this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ColForeColor = System.Drawing.Color.Black;
			this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMagasin.FormatChamp = Listes.ColumnCasing.Code;
			this.bMagasin.IconPackImg = null;
			this.bMagasin.ImageIndex = 0;
			this.bMagasin.ListView = this.bMagasin1;
			this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.Text = "Magasins";
			this.bMagasin.Width = 90;
			// 
			// bCodeMagasin
			// 
			this.bCodeMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeMagasin.ColForeColor = System.Drawing.Color.Black;
			this.bCodeMagasin.ColonneEdit = true;
			this.bCodeMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCodeMagasin.FormatChamp = Listes.ColumnCasing.Lower;
			this.bCodeMagasin.IconPackImg = null;
			this.bCodeMagasin.ListView = this.bMagasin1;
			this.bCodeMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCodeMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeMagasin.Text = "Codes magasins";
			this.bCodeMagasin.Width = 120;
			// 
			// bAPI
			// 
			this.bAPI.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bAPI.ColForeColor = System.Drawing.Color.Black;
			this.bAPI.ColonneEdit = true;
			this.bAPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bAPI.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bAPI.FormatChamp = Listes.ColumnCasing.Lower;
			this.bAPI.IconPackImg = null;
			this.bAPI.ListView = this.bMagasin1;
			this.bAPI.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bAPI.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bAPI.Text = "API";
			this.bAPI.Width = 60;
			// 
			// bZZZ
			// 
			this.bZZZ.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bZZZ.ColForeColor = System.Drawing.Color.Black;
			this.bZZZ.ColonneEdit = true;
			this.bZZZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bZZZ.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bZZZ.FormatChamp = Listes.ColumnCasing.Lower;
			this.bZZZ.IconPackImg = null;
			this.bZZZ.ListView = this.bMagasin1;
			this.bZZZ.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bZZZ.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bZZZ.Text = "ZZZ";
			this.bZZZ.Width = 60;
			// 
			// bPq
			// 
			this.bPq.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPq.ColForeColor = System.Drawing.Color.Black;
			this.bPq.ColonneEdit = true;
			this.bPq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPq.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPq.FormatChamp = Listes.ColumnCasing.Lower;
			this.bPq.IconPackImg = null;
			this.bPq.ListView = this.bMagasin1;
			this.bPq.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPq.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPq.Text = "PQ";
			this.bPq.Width = 60;
			// 
			// bX47
			// 
			this.bX47.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bX47.ColForeColor = System.Drawing.Color.Black;
			this.bX47.ColonneEdit = true;
			this.bX47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bX47.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bX47.FormatChamp = Listes.ColumnCasing.Lower;
			this.bX47.IconPackImg = null;
			this.bX47.ListView = this.bMagasin1;
			this.bX47.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bX47.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bX47.Text = "X47";
			this.bX47.Width = 67;
			// 
			// bMarque1
			// 
			this.bMarque1.AllowDrop = true;
			this.bMarque1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.bMarque1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.bMarque1.BCreer = null;
			this.bMarque1.BModifier = null;
			this.bMarque1.BSelect = null;
			this.bMarque1.BSupprimer = null;
			this.bMarque1.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.bMarque1.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.bMarque1.ColorGrille = System.Drawing.Color.LightGray;
			this.bMarque1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.bMarque1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.bMarque1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.bMarque1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.bMarque1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bMarque,
            this.bCodeMarque});
			this.bMarque1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.bMarque1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.bMarque1.Location = new System.Drawing.Point(6, 163);
			this.bMarque1.Name = "bMarque1";
			this.bMarque1.SaisieBox = true;
			this.bMarque1.SelectNiveauTree = 0;
			this.bMarque1.Size = new System.Drawing.Size(305, 110);
			this.bMarque1.TabIndex = 24;
			this.bMarque1.TailleHeader = 20;
			this.bMarque1.Tailleligne = 18;
			this.bMarque1.TailleSupHeader = 20;
			this.bMarque1.Text = "bMarque1";
			this.vTooltip1.SetToolTip(this.bMarque1, "");
			this.bMarque1.TreeColumn = null;
			this.bMarque1.TypeFormSaisie = "";
			// 
			// bMarque
			// 
			this.bMarque.CheckBox = true;
			this.bMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMarque.ColForeColor = System.Drawing.Color.Black;
			this.bMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMarque.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMarque.IconPackImg = null;
			this.bMarque.ImageIndex = 0;
			this.bMarque.ListView = this.bMarque1;
			this.bMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMarque.Text = "Marques";
			this.bMarque.Width = 90;
			// 
			// bCodeMarque
			// 
			this.bCodeMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeMarque.ColForeColor = System.Drawing.Color.Black;
			this.bCodeMarque.ColonneEdit = true;
			this.bCodeMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeMarque.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCodeMarque.FormatChamp = Listes.ColumnCasing.Lower;
			this.bCodeMarque.IconPackImg = null;
			this.bCodeMarque.ListView = this.bMarque1;
			this.bCodeMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCodeMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeMarque.Text = "Code des marques";
			this.bCodeMarque.Width = 120;
			// 
			// bType
			// 
			this.bType.AllowDrop = true;
			this.bType.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.bType.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.bType.BCreer = null;
			this.bType.BModifier = null;
			this.bType.BSelect = null;
			this.bType.BSupprimer = null;
			this.bType.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.bType.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.bType.ColorGrille = System.Drawing.Color.LightGray;
			this.bType.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.bType.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.bType.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.bType.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.bType.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.bType.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.bType.Location = new System.Drawing.Point(0, 0);
			this.bType.Name = "bType";
			this.bType.SelectNiveauTree = 0;
			this.bType.Size = new System.Drawing.Size(0, 0);
			this.bType.TabIndex = 14;
			this.bType.TailleHeader = 20;
			this.bType.Tailleligne = 18;
			this.bType.TailleSupHeader = 20;
			this.vTooltip1.SetToolTip(this.bType, "");
			this.bType.TreeColumn = null;
			this.bType.TypeFormSaisie = "";
			// 
			// ArgsExportationEDI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vPanel1);
			this.Name = "ArgsExportationEDI";
			this.Size = new System.Drawing.Size(707, 470);
			this.vTooltip1.SetToolTip(this, "");
			this.vPanel1.ResumeLayout(false);
			this.vPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private MelnoBex.VPanel vPanel1;
		private MelnoBex.VTooltip vTooltip1;
		private MelnoBex.VLabel vLabel17;
		private RenraLix.AvRechFile avFounisseur;
		private CronDesigner.LocalControls.SendWorkControl sendWorkControl1;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VTextBox vRecepteur;
		private MelnoBex.VTextBox vEmetteur;
		private MelnoBex.AvComboBoxEnum avComboBoxEnum1;
		private MelnoBex.VLabel vLabel8;
		private MelnoBex.VTextBox vDate;
		private MelnoBex.VLabel vLabel9;
		private MelnoBex.VNumericUpDown vNumericUpDown1;
		private MelnoBex.VLabel vLabel10;
		private Referencier.Utilitaires.BMagasin bMagasin1;
		private Listes.BColumnHeader bMagasin;
		private Referencier.Utilitaires.BMarque bMarque1;
		private Listes.BColumnHeader bMarque;
		private Listes.BColumnHeader bCodeMarque;
		private Listes.BColumnHeader bCodeMagasin;
		private Listes.BColumnHeader bAPI;
		private Listes.BColumnHeader bZZZ;
		private Listes.BColumnHeader bPq;
		private Listes.BColumnHeader bX47;
		private Referencier.Utilitaires.BrowseTImp bType;
		private MelnoBex.VCheckBox vCheckMessageEdit;
	}

	#pragma warning restore 1591
}
