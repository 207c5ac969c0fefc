using System.Windows.Forms;
using System.Drawing;

namespace GestionVteBis.Cartepaiement
{
	partial class ModifTCartePaiement
	{
		private System.ComponentModel.IContainer components;
		private MelnoBex.VTabControl vTabControl1;
		private MelnoBex.VTabPage vTabPage1;
		private MelnoBex.VTabPage vTabPage2;
		private LanveTo.AvMultiMag avMultiMag1;
		private ObnoTor.AvDateNull avDateDeb;
		private ObnoTor.AvDateNull avDateFin;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VTextBox vFormatCode;
		private MelnoBex.VCheckBox vDefCode;
		private MelnoBex.VCheckBox vBarre;
		private MelnoBex.VLabel vLabel10;
		private MelnoBex.VTextBox vDebutCode;
		private MelnoBex.VCheckBox vPreCode;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericMontant;
		private LienSGBDM.UIs.SchemaTextBox vLibelleCarte;
		private RenraLix.AvCritmod avModele;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VCheckBox vRechargeable;
		private MelnoBex.VCheckBox vNewValidite;
		private MelnoBex.VCheckBox vZeroPerime;
		private MelnoBex.VCheckBox vUnique;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.AvComboBoxEnum avComboDateValidite;
		private MelnoBex.VTextBox vScriptDate;
		private MelnoBex.VLabel vLabel5;
		private MelnoBex.VNumericUpDown vJours;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.VCheckBox vMaxValue;
		private MelnoBex.VCheckBox vCreat;
		private MelnoBex.VCheckBox vPrint;
		private MelnoBex.VCheckBox vLien;
		private MelnoBex.VCheckBox vPw;
		private MelnoBex.VCheckBox vDateDeb;
		private MelnoBex.VCheckBox vBonus;
		private MelnoBex.VLabel vLabel7;
		private MelnoBex.VLabel vLabel6;
		private MelnoBex.VCheckBox vDebordement;
		private MelnoBex.VLabel vLabel8;
		private MelnoBex.VNumericUpDown vNumericP100;
		private MelnoBex.VLabel vLabel9;
		private MelnoBex.VTextBox vText;
		private LienSGBDM.UIs.FileSchema fileCp_Carte;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifTCartePaiement));
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vPreCode = new MelnoBex.VCheckBox();
            this.vLabel10 = new MelnoBex.VLabel();
            this.vDebutCode = new MelnoBex.VTextBox();
            this.vBarre = new MelnoBex.VCheckBox();
            this.vFormatCode = new MelnoBex.VTextBox();
            this.vDefCode = new MelnoBex.VCheckBox();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vText = new MelnoBex.VTextBox();
            this.vLabel9 = new MelnoBex.VLabel();
            this.vDebordement = new MelnoBex.VCheckBox();
            this.vLabel8 = new MelnoBex.VLabel();
            this.vNumericP100 = new MelnoBex.VNumericUpDown();
            this.avDateFin = new ObnoTor.AvDateNull();
            this.avDateDeb = new ObnoTor.AvDateNull();
            this.vLabel7 = new MelnoBex.VLabel();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vBonus = new MelnoBex.VCheckBox();
            this.vDateDeb = new MelnoBex.VCheckBox();
            this.vPw = new MelnoBex.VCheckBox();
            this.vLien = new MelnoBex.VCheckBox();
            this.vPrint = new MelnoBex.VCheckBox();
            this.vCreat = new MelnoBex.VCheckBox();
            this.vMaxValue = new MelnoBex.VCheckBox();
            this.vNumericMontant = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vScriptDate = new MelnoBex.VTextBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vJours = new MelnoBex.VNumericUpDown();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.avComboDateValidite = new MelnoBex.AvComboBoxEnum();
            this.vUnique = new MelnoBex.VCheckBox();
            this.vZeroPerime = new MelnoBex.VCheckBox();
            this.vNewValidite = new MelnoBex.VCheckBox();
            this.vRechargeable = new MelnoBex.VCheckBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.avModele = new RenraLix.AvCritmod();
            this.vLibelleCarte = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.avMultiMag1 = new LanveTo.AvMultiMag();
            this.fileCp_Carte = new LienSGBDM.UIs.FileSchema(this.components);
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(649, 396);
            this.vTabControl1.TabIndex = 0;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vPreCode);
            this.vTabPage1.Controls.Add(this.vLabel10);
            this.vTabPage1.Controls.Add(this.vDebutCode);
            this.vTabPage1.Controls.Add(this.vBarre);
            this.vTabPage1.Controls.Add(this.vFormatCode);
            this.vTabPage1.Controls.Add(this.vDefCode);
            this.vTabPage1.Controls.Add(this.vSeparator1);
            this.vTabPage1.Controls.Add(this.vText);
            this.vTabPage1.Controls.Add(this.vLabel9);
            this.vTabPage1.Controls.Add(this.vDebordement);
            this.vTabPage1.Controls.Add(this.vLabel8);
            this.vTabPage1.Controls.Add(this.vNumericP100);
            this.vTabPage1.Controls.Add(this.avDateFin);
            this.vTabPage1.Controls.Add(this.avDateDeb);
            this.vTabPage1.Controls.Add(this.vLabel7);
            this.vTabPage1.Controls.Add(this.vLabel6);
            this.vTabPage1.Controls.Add(this.vBonus);
            this.vTabPage1.Controls.Add(this.vDateDeb);
            this.vTabPage1.Controls.Add(this.vPw);
            this.vTabPage1.Controls.Add(this.vLien);
            this.vTabPage1.Controls.Add(this.vPrint);
            this.vTabPage1.Controls.Add(this.vCreat);
            this.vTabPage1.Controls.Add(this.vMaxValue);
            this.vTabPage1.Controls.Add(this.vNumericMontant);
            this.vTabPage1.Controls.Add(this.vScriptDate);
            this.vTabPage1.Controls.Add(this.vLabel5);
            this.vTabPage1.Controls.Add(this.vJours);
            this.vTabPage1.Controls.Add(this.vLabel4);
            this.vTabPage1.Controls.Add(this.vLabel3);
            this.vTabPage1.Controls.Add(this.avComboDateValidite);
            this.vTabPage1.Controls.Add(this.vUnique);
            this.vTabPage1.Controls.Add(this.vZeroPerime);
            this.vTabPage1.Controls.Add(this.vNewValidite);
            this.vTabPage1.Controls.Add(this.vRechargeable);
            this.vTabPage1.Controls.Add(this.vLabel2);
            this.vTabPage1.Controls.Add(this.avModele);
            this.vTabPage1.Controls.Add(this.vLibelleCarte);
            this.vTabPage1.Controls.Add(this.vLabel1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(641, 370);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Options de la carte de paiement";
            // 
            // vPreCode
            // 
            this.vPreCode.AutoSize = true;
            this.vPreCode.BackColor = System.Drawing.Color.Transparent;
            this.vPreCode.ImageFromIconPack = null;
            this.vPreCode.Location = new System.Drawing.Point(6, 294);
            this.vPreCode.Name = "vPreCode";
            this.vPreCode.Size = new System.Drawing.Size(108, 17);
            this.vPreCode.TabIndex = 13;
            this.vPreCode.Text = "Code pré-généré ";
            this.vToolTip.SetToolTip(this.vPreCode, "Définit si les cartes ont leur code barres pré-génére sur un support");
            this.vPreCode.UseVisualStyleBackColor = true;
            this.vPreCode.CheckedChanged += new System.EventHandler(this.vPreCode_CheckedChanged);
            // 
            // vLabel10
            // 
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel10.Location = new System.Drawing.Point(3, 317);
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(86, 20);
            this.vLabel10.TabIndex = 14;
            this.vLabel10.Text = "Code de lecture";
            this.vLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vDebutCode
            // 
            this.vDebutCode.ForceColor = false;
            this.vDebutCode.Location = new System.Drawing.Point(95, 317);
            this.vDebutCode.Name = "vDebutCode";
            this.vDebutCode.Size = new System.Drawing.Size(183, 20);
            this.vDebutCode.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vDebutCode, "Défini le code de lecture du début du code barres pour la création automatique. L" +
        "e chiffre du code barres suivant immédiatement ce nombre correspond à la positio" +
        "n dans la grille de tailles. ");
            // 
            // vBarre
            // 
            this.vBarre.AutoSize = true;
            this.vBarre.BackColor = System.Drawing.Color.Transparent;
            this.vBarre.ImageFromIconPack = null;
            this.vBarre.Location = new System.Drawing.Point(6, 343);
            this.vBarre.Name = "vBarre";
            this.vBarre.Size = new System.Drawing.Size(178, 17);
            this.vBarre.TabIndex = 16;
            this.vBarre.Text = "Forcer la saisie d\'un code barres";
            this.vToolTip.SetToolTip(this.vBarre, "Définit si un code barres doit être saisi ");
            this.vBarre.UseVisualStyleBackColor = true;
            // 
            // vFormatCode
            // 
            this.vFormatCode.ForceColor = false;
            this.vFormatCode.Location = new System.Drawing.Point(95, 271);
            this.vFormatCode.Name = "vFormatCode";
            this.vFormatCode.Size = new System.Drawing.Size(183, 20);
            this.vFormatCode.TabIndex = 12;
            // 
            // vDefCode
            // 
            this.vDefCode.AutoSize = true;
            this.vDefCode.BackColor = System.Drawing.Color.Transparent;
            this.vDefCode.ImageFromIconPack = null;
            this.vDefCode.Location = new System.Drawing.Point(6, 248);
            this.vDefCode.Name = "vDefCode";
            this.vDefCode.Size = new System.Drawing.Size(195, 17);
            this.vDefCode.TabIndex = 11;
            this.vDefCode.Text = "Encodage du code barres par défaut";
            this.vToolTip.SetToolTip(this.vDefCode, "Définitl l\'encodage du code barres par défaut");
            this.vDefCode.UseVisualStyleBackColor = true;
            this.vDefCode.CheckedChanged += new System.EventHandler(this.vDefCode_CheckedChanged);
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(284, 3);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(13, 364);
            this.vSeparator1.TabIndex = 17;
            this.vSeparator1.TabStop = false;
            this.vSeparator1.VerticalSeparator = true;
            // 
            // vText
            // 
            this.vText.ForceColor = false;
            this.vText.Location = new System.Drawing.Point(306, 334);
            this.vText.Name = "vText";
            this.vText.Size = new System.Drawing.Size(324, 20);
            this.vText.TabIndex = 37;
            // 
            // vLabel9
            // 
            this.vLabel9.AutoSize = true;
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel9.Location = new System.Drawing.Point(303, 314);
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(99, 13);
            this.vLabel9.TabIndex = 36;
            this.vLabel9.Text = "Texte sur l\'étiquette";
            // 
            // vDebordement
            // 
            this.vDebordement.AutoSize = true;
            this.vDebordement.BackColor = System.Drawing.Color.Transparent;
            this.vDebordement.ImageFromIconPack = null;
            this.vDebordement.Location = new System.Drawing.Point(361, 248);
            this.vDebordement.Name = "vDebordement";
            this.vDebordement.Size = new System.Drawing.Size(151, 17);
            this.vDebordement.TabIndex = 33;
            this.vDebordement.Text = "Débordement par le bonus";
            this.vToolTip.SetToolTip(this.vDebordement, "Définit si le plafont de peut être dépassé par le bonus");
            this.vDebordement.UseVisualStyleBackColor = true;
            // 
            // vLabel8
            // 
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(358, 210);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(114, 20);
            this.vLabel8.TabIndex = 31;
            this.vLabel8.Text = "Pourcentage";
            this.vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel8, "Pourcentage de bonus");
            // 
            // vNumericP100
            // 
            this.vNumericP100.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericP100.DecimalPlaces = 2;
            this.vNumericP100.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericP100.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericP100.Location = new System.Drawing.Point(534, 210);
            this.vNumericP100.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vNumericP100.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericP100.Name = "vNumericP100";
            this.vNumericP100.SelectionLength = 0;
            this.vNumericP100.SelectionStart = 0;
            this.vNumericP100.Size = new System.Drawing.Size(96, 21);
            this.vNumericP100.TabIndex = 32;
            this.vToolTip.SetToolTip(this.vNumericP100, "Nombre de jours de validité des cartes");
            this.vNumericP100.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericP100.ValueDouble = ((double)(0));
            this.vNumericP100.ValueInt = 0;
            // 
            // avDateFin
            // 
            this.avDateFin.BackColor = System.Drawing.SystemColors.Control;
            this.avDateFin.IsUsed = false;
            this.avDateFin.Location = new System.Drawing.Point(478, 184);
            this.avDateFin.Name = "avDateFin";
            this.avDateFin.Size = new System.Drawing.Size(152, 20);
            this.avDateFin.TabIndex = 30;
            this.vToolTip.SetToolTip(this.avDateFin, "Date de fin des bonus");
            // 
            // avDateDeb
            // 
            this.avDateDeb.BackColor = System.Drawing.SystemColors.Control;
            this.avDateDeb.IsUsed = false;
            this.avDateDeb.Location = new System.Drawing.Point(478, 158);
            this.avDateDeb.Name = "avDateDeb";
            this.avDateDeb.Size = new System.Drawing.Size(152, 20);
            this.avDateDeb.TabIndex = 28;
            this.vToolTip.SetToolTip(this.avDateDeb, "Date de début des bonus");
            // 
            // vLabel7
            // 
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(358, 158);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(114, 20);
            this.vLabel7.TabIndex = 27;
            this.vLabel7.Text = "Date de début";
            this.vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(358, 184);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(114, 20);
            this.vLabel6.TabIndex = 29;
            this.vLabel6.Text = "Date de fin";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vBonus
            // 
            this.vBonus.AutoSize = true;
            this.vBonus.BackColor = System.Drawing.Color.Transparent;
            this.vBonus.ImageFromIconPack = null;
            this.vBonus.Location = new System.Drawing.Point(306, 129);
            this.vBonus.Name = "vBonus";
            this.vBonus.Size = new System.Drawing.Size(277, 17);
            this.vBonus.TabIndex = 26;
            this.vBonus.Text = "Activer un bonus lors de la création ou des recharges";
            this.vToolTip.SetToolTip(this.vBonus, "Défini si le programme calcule un bonus additionnel lors de la création ou de la " +
        "recharge des cartes");
            this.vBonus.UseVisualStyleBackColor = true;
            this.vBonus.CheckedChanged += new System.EventHandler(this.vBonus_CheckedChanged);
            // 
            // vDateDeb
            // 
            this.vDateDeb.AutoSize = true;
            this.vDateDeb.BackColor = System.Drawing.Color.Transparent;
            this.vDateDeb.ImageFromIconPack = null;
            this.vDateDeb.Location = new System.Drawing.Point(6, 225);
            this.vDateDeb.Name = "vDateDeb";
            this.vDateDeb.Size = new System.Drawing.Size(94, 17);
            this.vDateDeb.TabIndex = 10;
            this.vDateDeb.Text = "Date de début";
            this.vToolTip.SetToolTip(this.vDateDeb, "Défini si les clients doivent choisir une date de début d\'entrée en service des c" +
        "artes");
            this.vDateDeb.UseVisualStyleBackColor = true;
            // 
            // vPw
            // 
            this.vPw.AutoSize = true;
            this.vPw.BackColor = System.Drawing.Color.Transparent;
            this.vPw.ImageFromIconPack = null;
            this.vPw.Location = new System.Drawing.Point(6, 202);
            this.vPw.Name = "vPw";
            this.vPw.Size = new System.Drawing.Size(156, 17);
            this.vPw.TabIndex = 9;
            this.vPw.Text = "Demander un mot de passe";
            this.vToolTip.SetToolTip(this.vPw, "Défini si les clients doivent saisir un mot de passe pour la carte");
            this.vPw.UseVisualStyleBackColor = true;
            // 
            // vLien
            // 
            this.vLien.AutoSize = true;
            this.vLien.BackColor = System.Drawing.Color.Transparent;
            this.vLien.ImageFromIconPack = null;
            this.vLien.Location = new System.Drawing.Point(6, 179);
            this.vLien.Name = "vLien";
            this.vLien.Size = new System.Drawing.Size(91, 17);
            this.vLien.TabIndex = 8;
            this.vLien.Text = "Lien acheteur";
            this.vToolTip.SetToolTip(this.vLien, "Défini si les cartes sont liées automatiquement à l\'acheteur");
            this.vLien.UseVisualStyleBackColor = true;
            // 
            // vPrint
            // 
            this.vPrint.AutoSize = true;
            this.vPrint.BackColor = System.Drawing.Color.Transparent;
            this.vPrint.ImageFromIconPack = null;
            this.vPrint.Location = new System.Drawing.Point(395, 294);
            this.vPrint.Name = "vPrint";
            this.vPrint.Size = new System.Drawing.Size(118, 17);
            this.vPrint.TabIndex = 35;
            this.vPrint.Text = "Impression du code";
            this.vToolTip.SetToolTip(this.vPrint, "Imprimer le code automatiquement s\'il vient d\'être créé");
            this.vPrint.UseVisualStyleBackColor = true;
            // 
            // vCreat
            // 
            this.vCreat.AutoSize = true;
            this.vCreat.BackColor = System.Drawing.Color.Transparent;
            this.vCreat.ImageFromIconPack = null;
            this.vCreat.Location = new System.Drawing.Point(306, 271);
            this.vCreat.Name = "vCreat";
            this.vCreat.Size = new System.Drawing.Size(126, 17);
            this.vCreat.TabIndex = 34;
            this.vCreat.Text = "Création automatique";
            this.vToolTip.SetToolTip(this.vCreat, "Défini si les cartes sont crées automatiquement lors des ventes");
            this.vCreat.UseVisualStyleBackColor = true;
            this.vCreat.CheckedChanged += new System.EventHandler(this.vCreat_CheckedChanged);
            // 
            // vMaxValue
            // 
            this.vMaxValue.AutoSize = true;
            this.vMaxValue.BackColor = System.Drawing.Color.Transparent;
            this.vMaxValue.ImageFromIconPack = null;
            this.vMaxValue.Location = new System.Drawing.Point(6, 129);
            this.vMaxValue.Name = "vMaxValue";
            this.vMaxValue.Size = new System.Drawing.Size(114, 17);
            this.vMaxValue.TabIndex = 6;
            this.vMaxValue.Text = "Montant maximum ";
            this.vToolTip.SetToolTip(this.vMaxValue, "Défini si les cartes ont un montant maximum");
            this.vMaxValue.UseVisualStyleBackColor = true;
            this.vMaxValue.CheckedChanged += new System.EventHandler(this.vMaxValue_CheckedChanged);
            // 
            // vNumericMontant
            // 
            this.vNumericMontant.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericMontant.Champs = "valeur ";
            this.vNumericMontant.FileSchema = this.fileCp_Carte;
            this.vNumericMontant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericMontant.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericMontant.Location = new System.Drawing.Point(95, 152);
            this.vNumericMontant.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vNumericMontant.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericMontant.Name = "vNumericMontant";
            this.vNumericMontant.SelectionLength = 0;
            this.vNumericMontant.SelectionStart = 0;
            this.vNumericMontant.Size = new System.Drawing.Size(183, 21);
            this.vNumericMontant.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vNumericMontant, "Montant maximum sur les cartes");
            this.vNumericMontant.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericMontant.ValueDouble = ((double)(0));
            this.vNumericMontant.ValueInt = 0;
            // 
            // vScriptDate
            // 
            this.vScriptDate.ForceColor = false;
            this.vScriptDate.Location = new System.Drawing.Point(534, 87);
            this.vScriptDate.Name = "vScriptDate";
            this.vScriptDate.Size = new System.Drawing.Size(96, 20);
            this.vScriptDate.TabIndex = 25;
            // 
            // vLabel5
            // 
            this.vLabel5.AutoSize = true;
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(358, 90);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(135, 13);
            this.vLabel5.TabIndex = 24;
            this.vLabel5.Text = "Script de la date de validité";
            // 
            // vJours
            // 
            this.vJours.BackColor = System.Drawing.SystemColors.Window;
            this.vJours.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vJours.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vJours.Location = new System.Drawing.Point(534, 60);
            this.vJours.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vJours.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vJours.Name = "vJours";
            this.vJours.SelectionLength = 0;
            this.vJours.SelectionStart = 0;
            this.vJours.Size = new System.Drawing.Size(96, 21);
            this.vJours.TabIndex = 23;
            this.vToolTip.SetToolTip(this.vJours, "Nombre de jours de validité des cartes");
            this.vJours.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vJours.ValueDouble = ((double)(0));
            this.vJours.ValueInt = 0;
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(358, 64);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(130, 13);
            this.vLabel4.TabIndex = 22;
            this.vLabel4.Text = "Nombre de jours de validité";
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(303, 41);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(81, 13);
            this.vLabel3.TabIndex = 20;
            this.vLabel3.Text = "Date de validité";
            // 
            // avComboDateValidite
            // 
            this.avComboDateValidite.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboDateValidite.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboDateValidite.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboDateValidite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboDateValidite.DropDownWidth = 259;
            this.avComboDateValidite.Enumeration = "GestionBase.Carte.Validite";
            this.avComboDateValidite.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboDateValidite.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboDateValidite.FormattingEnabled = true;
            this.avComboDateValidite.Location = new System.Drawing.Point(427, 33);
            this.avComboDateValidite.Name = "avComboDateValidite";
            this.avComboDateValidite.Size = new System.Drawing.Size(203, 21);
            this.avComboDateValidite.TabIndex = 21;
            this.vToolTip.SetToolTip(this.avComboDateValidite, "Defini si les cartes ont des dates de validité");
            this.avComboDateValidite.SelectedIndexChanged += new System.EventHandler(this.avComboDateValidite_SelectedIndexChanged);
            // 
            // vUnique
            // 
            this.vUnique.AutoSize = true;
            this.vUnique.BackColor = System.Drawing.Color.Transparent;
            this.vUnique.ImageFromIconPack = null;
            this.vUnique.Location = new System.Drawing.Point(6, 106);
            this.vUnique.Name = "vUnique";
            this.vUnique.Size = new System.Drawing.Size(120, 17);
            this.vUnique.TabIndex = 5;
            this.vUnique.Text = "Une seule utilisation";
            this.vToolTip.SetToolTip(this.vUnique, "Défini si les cartes ne sont utilisables qu\'en une seule fois");
            this.vUnique.UseVisualStyleBackColor = true;
            // 
            // vZeroPerime
            // 
            this.vZeroPerime.AutoSize = true;
            this.vZeroPerime.BackColor = System.Drawing.Color.Transparent;
            this.vZeroPerime.ImageFromIconPack = null;
            this.vZeroPerime.Location = new System.Drawing.Point(95, 83);
            this.vZeroPerime.Name = "vZeroPerime";
            this.vZeroPerime.Size = new System.Drawing.Size(82, 17);
            this.vZeroPerime.TabIndex = 4;
            this.vZeroPerime.Text = "Remis à zéro si périmé";
            this.vToolTip.SetToolTip(this.vZeroPerime, "Défini si le montant sur les cartes est remis à zéro lors de la recharge si elle s" +
        "ont périmées");
            this.vZeroPerime.UseVisualStyleBackColor = true;
            // 
            // vNewValidite
            // 
            this.vNewValidite.AutoSize = true;
            this.vNewValidite.BackColor = System.Drawing.Color.Transparent;
            this.vNewValidite.ImageFromIconPack = null;
            this.vNewValidite.Location = new System.Drawing.Point(95, 60);
            this.vNewValidite.Name = "vNewValidite";
            this.vNewValidite.Size = new System.Drawing.Size(104, 17);
            this.vNewValidite.TabIndex = 3;
            this.vNewValidite.Text = "Nouvelle validité";
            this.vToolTip.SetToolTip(this.vNewValidite, "Défini si la date de validité est recalculée lors de la recharge de la carte");
            this.vNewValidite.UseVisualStyleBackColor = true;
            // 
            // vRechargeable
            // 
            this.vRechargeable.AutoSize = true;
            this.vRechargeable.BackColor = System.Drawing.Color.Transparent;
            this.vRechargeable.ImageFromIconPack = null;
            this.vRechargeable.Location = new System.Drawing.Point(6, 37);
            this.vRechargeable.Name = "vRechargeable";
            this.vRechargeable.Size = new System.Drawing.Size(93, 17);
            this.vRechargeable.TabIndex = 2;
            this.vRechargeable.Text = "Rechargeable";
            this.vToolTip.SetToolTip(this.vRechargeable, "Défini si les cartes sont rechargeables");
            this.vRechargeable.UseVisualStyleBackColor = true;
            this.vRechargeable.CheckedChanged += new System.EventHandler(this.vRechargeable_CheckedChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(303, 14);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(42, 13);
            this.vLabel2.TabIndex = 18;
            this.vLabel2.Text = "Modèle";
            // 
            // avModele
            // 
            this.avModele.BackColor = System.Drawing.SystemColors.Control;
            this.avModele.BaseModifier = "";
            this.avModele.FormSize = new System.Drawing.Size(0, 0);
            this.avModele.IgnoreRef = "";
            this.avModele.Location = new System.Drawing.Point(427, 6);
            this.avModele.Name = "avModele";
            this.avModele.PremierMembre = true;
            this.avModele.RefInterne = "c.no_critmod";
            this.avModele.Size = new System.Drawing.Size(203, 21);
            this.avModele.SqlAddTable = "_view_critere As _v";
            this.avModele.SqlChampDeReference = "no_critmod";
            this.avModele.TabIndex = 19;
            this.avModele.Table = resources.GetString("avModele.Table");
            this.avModele.Titre = "";
            this.vToolTip.SetToolTip(this.avModele, "Modèle correspondant à la vente de ce type de carte.");
            // 
            // vLibelleCarte
            // 
            this.vLibelleCarte.Champs = "libelle";
            this.vLibelleCarte.FileSchema = this.TableSchema;
            this.vLibelleCarte.ForceColor = false;
            this.vLibelleCarte.Location = new System.Drawing.Point(95, 11);
            this.vLibelleCarte.Name = "vLibelleCarte";
            this.vLibelleCarte.Size = new System.Drawing.Size(183, 20);
            this.vLibelleCarte.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vLibelleCarte, "Nom du type de carte");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 14);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(37, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Libellé";
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.avMultiMag1);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(641, 370);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Liste des magasins";
            // 
            // avMultiMag1
            // 
            this.avMultiMag1.BackColor = System.Drawing.SystemColors.Control;
            this.avMultiMag1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avMultiMag1.Location = new System.Drawing.Point(0, 0);
            this.avMultiMag1.Name = "avMultiMag1";
            this.avMultiMag1.Size = new System.Drawing.Size(641, 370);
            this.avMultiMag1.TabIndex = 0;
            // 
            // fileCp_Carte
            // 
            this.fileCp_Carte.Table = "cp_carte";
            // 
            // ModifTCartePaiement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vTabControl1);
            this.Name = "ModifTCartePaiement";
            this.Size = new System.Drawing.Size(649, 396);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage1.PerformLayout();
            this.vTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
