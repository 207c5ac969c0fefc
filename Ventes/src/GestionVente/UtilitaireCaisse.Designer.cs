using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanveTo;
using RenraLix;
using Port;
using GestionBase.ClassWrite;
using RepGestionBase.Utilitaire.MessageLog;
using JaldaNex;
using ObnoTor;
using RepGestionSQL;
using LienSGBDM;
using TemplateObjet;
using TemplateObjet.API;
using DesignProgress;
using MelnoBex;
using ImpressionDirect;



namespace Ventes.GestionVente
{
    class UtilitaireCaisse : ObnoTor.VForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private RenraLix.AvListEnum avAction;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.Templates.VButtonTemplate vAnnule;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VGroupBox vGroupBox1;
        private LanveTo.ControlCode vCode;
        private MelnoBex.VLabel vLabel3;
        private AvLangage avLangage1;
        private MelnoBex.VGroupBox vGroupBoxCoord;
        private AvRechFile avPays1;
        private VButton vButtonCheckCodePostal;
        private MelnoBex.VLabel vLabelIdent;
        private MelnoBex.VLabel vLabelPays;
        private MelnoBex.VLabel vLabelNom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxVille;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxNom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCP;
        private MelnoBex.VLabel vLabelPrenom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr3;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxPrenom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr2;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxIdent;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr1;
        private MelnoBex.VLabel vLabelAdresse;
        private MelnoBex.VLabel vLabelVille;
        private MelnoBex.VLabel vLabelCP;
        private LienSGBDM.UIs.FileSchema vFamilleClient;
        private LienSGBDM.UIs.FileSchema vMembre;
        private AvComboBoxEnum avPhoto;
        private MelnoBex.VCheckBox vCheckBox1;
        private MelnoBex.VLabel vLabel4;
        private LienSGBDM.UIs.FileSchema fAdresses;
        private MelnoBex.VLabel vLabel5;
        private AvRechFile avDevise;
        private MelnoBex.VButton vAdresse;
        private VButton vRechercheDebit;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Listes.ORecherche orecherche5 = new Listes.ORecherche();
            Listes.ORecherche orecherche6 = new Listes.ORecherche();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vAnnule = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vRechercheDebit = new MelnoBex.VButton();
            this.avDevise = new RenraLix.AvRechFile();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.avPhoto = new MelnoBex.AvComboBoxEnum();
            this.vLabel3 = new MelnoBex.VLabel();
            this.avLangage1 = new RenraLix.AvLangage();
            this.vCode = new LanveTo.ControlCode();
            this.avAction = new RenraLix.AvListEnum();
            this.vGroupBoxCoord = new MelnoBex.VGroupBox();
            this.vAdresse = new MelnoBex.VButton();
            this.avPays1 = new RenraLix.AvRechFile();
            this.vButtonCheckCodePostal = new MelnoBex.VButton();
            this.vLabelIdent = new MelnoBex.VLabel();
            this.vLabelPays = new MelnoBex.VLabel();
            this.vLabelNom = new MelnoBex.VLabel();
            this.vTextBoxVille = new LienSGBDM.UIs.SchemaTextBox();
            this.fAdresses = new LienSGBDM.UIs.FileSchema(this.components);
            this.vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
            this.vMembre = new LienSGBDM.UIs.FileSchema(this.components);
            this.vTextBoxCP = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelPrenom = new MelnoBex.VLabel();
            this.vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxPrenom = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxIdent = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelAdresse = new MelnoBex.VLabel();
            this.vLabelVille = new MelnoBex.VLabel();
            this.vLabelCP = new MelnoBex.VLabel();
            this.vFamilleClient = new LienSGBDM.UIs.FileSchema(this.components);
            this.vGroupBox1.SuspendLayout();
            this.vGroupBoxCoord.SuspendLayout();
            this.SuspendLayout();
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 42);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(34, 13);
            this.vLabel1.TabIndex = 3;
            this.vLabel1.Text = "É&diter";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 16);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(73, 13);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "C&ode du débit";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vAnnule
            // 
            this.vAnnule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnule.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnule.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnule.IconSize = 32;
            this.vAnnule.Image = null;
            this.vAnnule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnule.ImageFromIconPack = "Annuler";
            this.vAnnule.Location = new System.Drawing.Point(274, 475);
            this.vAnnule.MultiLineLabel = true;
            this.vAnnule.Name = "vAnnule";
            this.vAnnule.Size = new System.Drawing.Size(75, 23);
            this.vAnnule.TabIndex = 2;
            this.vAnnule.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnule, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnule.UseVisualStyleBackColor = true;
            this.vAnnule.Click += new System.EventHandler(this.vAnnule_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(193, 475);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vRechercheDebit);
            this.vGroupBox1.Controls.Add(this.avDevise);
            this.vGroupBox1.Controls.Add(this.vLabel5);
            this.vGroupBox1.Controls.Add(this.vLabel4);
            this.vGroupBox1.Controls.Add(this.vCheckBox1);
            this.vGroupBox1.Controls.Add(this.avPhoto);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.avLangage1);
            this.vGroupBox1.Controls.Add(this.vCode);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.avAction);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vGroupBoxCoord);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(337, 457);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vRechercheDebit
            // 
            this.vRechercheDebit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vRechercheDebit.IconSize = 32;
            this.vRechercheDebit.ImageFromIconPack = null;
            this.vRechercheDebit.Location = new System.Drawing.Point(208, 13);
            this.vRechercheDebit.MultiLineLabel = true;
            this.vRechercheDebit.Name = "vRechercheDebit";
            this.vRechercheDebit.Size = new System.Drawing.Size(20, 20);
            this.vRechercheDebit.TabIndex = 2;
            this.vRechercheDebit.TabStop = false;
            this.vRechercheDebit.Text = "?";
            this.vToolTip.SetToolTip(this.vRechercheDebit, "");
            this.vRechercheDebit.UseVisualStyleBackColor = true;
            this.vRechercheDebit.Click += new System.EventHandler(this.vRechercheDebit_Click);
            // 
            // avDevise
            // 
            this.avDevise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avDevise.BackColor = System.Drawing.SystemColors.Control;
            this.avDevise.FormSize = new System.Drawing.Size(0, 0);
            this.avDevise.IgnoreRef = "";
            this.avDevise.Location = new System.Drawing.Point(97, 187);
            this.avDevise.Name = "avDevise";
            this.avDevise.PreActiveRechereche = false;
            this.avDevise.Size = new System.Drawing.Size(232, 21);
            this.avDevise.TabIndex = 8;
            this.avDevise.TableToUse = RenraLix.AvRechFile.table.Monnaie;
            this.avDevise.Titre = "";
            this.vToolTip.SetToolTip(this.avDevise, "");
            // 
            // vLabel5
            // 
            this.vLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(6, 187);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(85, 21);
            this.vLabel5.TabIndex = 7;
            this.vLabel5.Text = "&Devise d\'édition";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // vLabel4
            // 
            this.vLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(6, 214);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(85, 21);
            this.vLabel4.TabIndex = 9;
            this.vLabel4.Text = "T&ype de facture";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(208, 216);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(45, 17);
            this.vCheckBox1.TabIndex = 11;
            this.vCheckBox1.Text = "&Tva";
            this.vToolTip.SetToolTip(this.vCheckBox1, "");
            this.vCheckBox1.UseVisualStyleBackColor = true;
            // 
            // avPhoto
            // 
            this.avPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avPhoto.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avPhoto.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avPhoto.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avPhoto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avPhoto.DropDownWidth = 107;
            this.avPhoto.Enumeration = "RepGestionBase.Utilitaire.TacheCron.CronArgsFactures+PhotoFacture, RepGestionBase";
            this.avPhoto.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avPhoto.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avPhoto.FormattingEnabled = true;
            this.avPhoto.Location = new System.Drawing.Point(97, 214);
            this.avPhoto.Name = "avPhoto";
            this.avPhoto.Size = new System.Drawing.Size(105, 21);
            this.avPhoto.TabIndex = 10;
            this.vToolTip.SetToolTip(this.avPhoto, "");
            // 
            // vLabel3
            // 
            this.vLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 160);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(85, 21);
            this.vLabel3.TabIndex = 5;
            this.vLabel3.Text = "C&ulture d\'édition";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // avLangage1
            // 
            this.avLangage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avLangage1.BackColor = System.Drawing.SystemColors.Control;
            this.avLangage1.Location = new System.Drawing.Point(97, 160);
            this.avLangage1.MaximumSize = new System.Drawing.Size(4000, 21);
            this.avLangage1.MinimumSize = new System.Drawing.Size(100, 21);
            this.avLangage1.Name = "avLangage1";
            this.avLangage1.Size = new System.Drawing.Size(232, 21);
            this.avLangage1.TabIndex = 6;
            this.vToolTip.SetToolTip(this.avLangage1, "");
            this.avLangage1.TypeList = RenraLix.AvLangage.AvLangageType.RensarenLanguages;
            // 
            // vCode
            // 
            this.vCode.ForceColor = false;
            this.vCode.Location = new System.Drawing.Point(97, 13);
            this.vCode.Name = "vCode";
            this.vCode.Size = new System.Drawing.Size(105, 20);
            this.vCode.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vCode, "");
            this.vCode.Value = ((long)(0));
            this.vCode.Validated += new System.EventHandler(this.vCode_Validated);
            // 
            // avAction
            // 
            this.avAction.AllowDrop = true;
            this.avAction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avAction.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avAction.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            orecherche5.OrdreCroissant = true;
            orecherche6.ColonneRecherche = null;
            orecherche6.OrdreCroissant = true;
            this.avAction.ColonnesRecherche.Add(orecherche5);
            this.avAction.ColonnesRecherche.Add(orecherche6);
            this.avAction.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.avAction.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.avAction.ColorGrille = System.Drawing.Color.LightGray;
            this.avAction.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.avAction.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.avAction.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.avAction.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.avAction.ColumnMove = false;
            this.avAction.DoubleClic = this.vOk;
            this.avAction.Enumeration = "Ventes.GestionVente.ActionF8";
            this.avAction.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avAction.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avAction.GrillVertical = false;
            this.avAction.HeaderCliquable = false;
            this.avAction.HeaderVisible = false;
            this.avAction.Location = new System.Drawing.Point(97, 39);
            this.avAction.MenuSauve = false;
            this.avAction.Name = "avAction";
            this.avAction.SauveColList = false;
            this.avAction.SelectedItem = Ventes.GestionVente.ActionF8.Ticket;
            this.avAction.Size = new System.Drawing.Size(232, 115);
            this.avAction.TabIndex = 4;
            this.avAction.TailleHeader = ((short)(20));
            this.avAction.Tailleligne = ((short)(18));
            this.avAction.TailleSupHeader = ((short)(22));
            this.vToolTip.SetToolTip(this.avAction, "");
            this.avAction.TreeColumn = null;
            this.avAction.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.avAction_SelectedIndexChanged);
            // 
            // vGroupBoxCoord
            // 
            this.vGroupBoxCoord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vGroupBoxCoord.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCoord.Controls.Add(this.vAdresse);
            this.vGroupBoxCoord.Controls.Add(this.avPays1);
            this.vGroupBoxCoord.Controls.Add(this.vButtonCheckCodePostal);
            this.vGroupBoxCoord.Controls.Add(this.vLabelIdent);
            this.vGroupBoxCoord.Controls.Add(this.vLabelPays);
            this.vGroupBoxCoord.Controls.Add(this.vLabelNom);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxVille);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxNom);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxCP);
            this.vGroupBoxCoord.Controls.Add(this.vLabelPrenom);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxAdr3);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxPrenom);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxAdr2);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxIdent);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxAdr1);
            this.vGroupBoxCoord.Controls.Add(this.vLabelAdresse);
            this.vGroupBoxCoord.Controls.Add(this.vLabelVille);
            this.vGroupBoxCoord.Controls.Add(this.vLabelCP);
            this.vGroupBoxCoord.Location = new System.Drawing.Point(9, 241);
            this.vGroupBoxCoord.Name = "vGroupBoxCoord";
            this.vGroupBoxCoord.Size = new System.Drawing.Size(320, 211);
            this.vGroupBoxCoord.TabIndex = 12;
            this.vGroupBoxCoord.TabStop = false;
            this.vGroupBoxCoord.Text = "Coordonnées postales";
            this.vToolTip.SetToolTip(this.vGroupBoxCoord, "");
            // 
            // vAdresse
            // 
            this.vAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAdresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vAdresse.IconSize = 32;
            this.vAdresse.ImageFromIconPack = null;
            this.vAdresse.Location = new System.Drawing.Point(293, 0);
            this.vAdresse.MultiLineLabel = true;
            this.vAdresse.Name = "vAdresse";
            this.vAdresse.Size = new System.Drawing.Size(21, 21);
            this.vAdresse.TabIndex = 1;
            this.vAdresse.Text = "?";
            this.vToolTip.SetToolTip(this.vAdresse, "Choisir une autre adresse du client");
            this.vAdresse.UseVisualStyleBackColor = true;
            this.vAdresse.Click += new System.EventHandler(this.vAdresse_Click);
            // 
            // avPays1
            // 
            this.avPays1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avPays1.BackColor = System.Drawing.SystemColors.Control;
            this.avPays1.FormSize = new System.Drawing.Size(0, 0);
            this.avPays1.IgnoreRef = "";
            this.avPays1.Location = new System.Drawing.Point(79, 184);
            this.avPays1.Name = "avPays1";
            this.avPays1.PreActiveRechereche = false;
            this.avPays1.Size = new System.Drawing.Size(235, 21);
            this.avPays1.TabIndex = 16;
            this.avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.avPays1.Titre = "";
            this.vToolTip.SetToolTip(this.avPays1, "");
            // 
            // vButtonCheckCodePostal
            // 
            this.vButtonCheckCodePostal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonCheckCodePostal.IconSize = 32;
            this.vButtonCheckCodePostal.ImageFromIconPack = null;
            this.vButtonCheckCodePostal.Location = new System.Drawing.Point(293, 156);
            this.vButtonCheckCodePostal.MultiLineLabel = true;
            this.vButtonCheckCodePostal.Name = "vButtonCheckCodePostal";
            this.vButtonCheckCodePostal.Size = new System.Drawing.Size(21, 21);
            this.vButtonCheckCodePostal.TabIndex = 14;
            this.vButtonCheckCodePostal.Text = "?";
            this.vToolTip.SetToolTip(this.vButtonCheckCodePostal, "");
            this.vButtonCheckCodePostal.UseVisualStyleBackColor = true;
            this.vButtonCheckCodePostal.Click += new System.EventHandler(this.vButtonCheckCodePostal_Click);
            // 
            // vLabelIdent
            // 
            this.vLabelIdent.BackColor = System.Drawing.Color.Transparent;
            this.vLabelIdent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelIdent.Location = new System.Drawing.Point(6, 16);
            this.vLabelIdent.Name = "vLabelIdent";
            this.vLabelIdent.Size = new System.Drawing.Size(40, 16);
            this.vLabelIdent.TabIndex = 0;
            this.vLabelIdent.Text = "Id&ent.";
            this.vLabelIdent.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vToolTip.SetToolTip(this.vLabelIdent, "");
            // 
            // vLabelPays
            // 
            this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPays.Location = new System.Drawing.Point(6, 184);
            this.vLabelPays.Name = "vLabelPays";
            this.vLabelPays.Size = new System.Drawing.Size(40, 21);
            this.vLabelPays.TabIndex = 15;
            this.vLabelPays.Text = "Pay&s";
            this.vLabelPays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelPays, "");
            // 
            // vLabelNom
            // 
            this.vLabelNom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNom.Location = new System.Drawing.Point(62, 16);
            this.vLabelNom.Name = "vLabelNom";
            this.vLabelNom.Size = new System.Drawing.Size(72, 16);
            this.vLabelNom.TabIndex = 2;
            this.vLabelNom.Text = "&Nom";
            this.vLabelNom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vToolTip.SetToolTip(this.vLabelNom, "");
            // 
            // vTextBoxVille
            // 
            this.vTextBoxVille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxVille.Champs = "ville";
            this.vTextBoxVille.FileSchema = this.fAdresses;
            this.vTextBoxVille.ForceColor = false;
            this.vTextBoxVille.Location = new System.Drawing.Point(174, 157);
            this.vTextBoxVille.Name = "vTextBoxVille";
            this.vTextBoxVille.Size = new System.Drawing.Size(118, 20);
            this.vTextBoxVille.TabIndex = 13;
            this.vToolTip.SetToolTip(this.vTextBoxVille, "");
            // 
            // fAdresses
            // 
            this.fAdresses.Table = "adresses";
            // 
            // vTextBoxNom
            // 
            this.vTextBoxNom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxNom.Champs = "nom";
            this.vTextBoxNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.vTextBoxNom.FileSchema = this.vMembre;
            this.vTextBoxNom.ForceColor = false;
            this.vTextBoxNom.Location = new System.Drawing.Point(65, 35);
            this.vTextBoxNom.Name = "vTextBoxNom";
            this.vTextBoxNom.Size = new System.Drawing.Size(128, 20);
            this.vTextBoxNom.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTextBoxNom, "");
            // 
            // vMembre
            // 
            this.vMembre.Table = "membre";
            // 
            // vTextBoxCP
            // 
            this.vTextBoxCP.Champs = "code_postal";
            this.vTextBoxCP.FileSchema = this.fAdresses;
            this.vTextBoxCP.ForceColor = false;
            this.vTextBoxCP.Location = new System.Drawing.Point(79, 158);
            this.vTextBoxCP.Name = "vTextBoxCP";
            this.vTextBoxCP.Size = new System.Drawing.Size(42, 20);
            this.vTextBoxCP.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vTextBoxCP, "");
            // 
            // vLabelPrenom
            // 
            this.vLabelPrenom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPrenom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPrenom.Location = new System.Drawing.Point(196, 16);
            this.vLabelPrenom.Name = "vLabelPrenom";
            this.vLabelPrenom.Size = new System.Drawing.Size(62, 16);
            this.vLabelPrenom.TabIndex = 4;
            this.vLabelPrenom.Text = "&Prénom";
            this.vLabelPrenom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vToolTip.SetToolTip(this.vLabelPrenom, "");
            // 
            // vTextBoxAdr3
            // 
            this.vTextBoxAdr3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr3.Champs = "adresse3";
            this.vTextBoxAdr3.FileSchema = this.fAdresses;
            this.vTextBoxAdr3.ForceColor = false;
            this.vTextBoxAdr3.Location = new System.Drawing.Point(9, 125);
            this.vTextBoxAdr3.Name = "vTextBoxAdr3";
            this.vTextBoxAdr3.Size = new System.Drawing.Size(305, 20);
            this.vTextBoxAdr3.TabIndex = 9;
            this.vToolTip.SetToolTip(this.vTextBoxAdr3, "");
            // 
            // vTextBoxPrenom
            // 
            this.vTextBoxPrenom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxPrenom.Champs = "prenom";
            this.vTextBoxPrenom.FileSchema = this.vMembre;
            this.vTextBoxPrenom.ForceColor = false;
            this.vTextBoxPrenom.Location = new System.Drawing.Point(199, 35);
            this.vTextBoxPrenom.Name = "vTextBoxPrenom";
            this.vTextBoxPrenom.Size = new System.Drawing.Size(115, 20);
            this.vTextBoxPrenom.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vTextBoxPrenom, "");
            // 
            // vTextBoxAdr2
            // 
            this.vTextBoxAdr2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr2.Champs = "adresse2";
            this.vTextBoxAdr2.FileSchema = this.fAdresses;
            this.vTextBoxAdr2.ForceColor = false;
            this.vTextBoxAdr2.Location = new System.Drawing.Point(9, 102);
            this.vTextBoxAdr2.Name = "vTextBoxAdr2";
            this.vTextBoxAdr2.Size = new System.Drawing.Size(305, 20);
            this.vTextBoxAdr2.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vTextBoxAdr2, "");
            // 
            // vTextBoxIdent
            // 
            this.vTextBoxIdent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxIdent.Champs = "ident";
            this.vTextBoxIdent.FileSchema = this.vMembre;
            this.vTextBoxIdent.ForceColor = false;
            this.vTextBoxIdent.Location = new System.Drawing.Point(9, 35);
            this.vTextBoxIdent.Name = "vTextBoxIdent";
            this.vTextBoxIdent.Size = new System.Drawing.Size(50, 20);
            this.vTextBoxIdent.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBoxIdent, "");
            // 
            // vTextBoxAdr1
            // 
            this.vTextBoxAdr1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr1.Champs = "adresse1";
            this.vTextBoxAdr1.FileSchema = this.fAdresses;
            this.vTextBoxAdr1.ForceColor = false;
            this.vTextBoxAdr1.Location = new System.Drawing.Point(9, 79);
            this.vTextBoxAdr1.Name = "vTextBoxAdr1";
            this.vTextBoxAdr1.Size = new System.Drawing.Size(305, 20);
            this.vTextBoxAdr1.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vTextBoxAdr1, "");
            // 
            // vLabelAdresse
            // 
            this.vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAdresse.Location = new System.Drawing.Point(6, 60);
            this.vLabelAdresse.Name = "vLabelAdresse";
            this.vLabelAdresse.Size = new System.Drawing.Size(100, 16);
            this.vLabelAdresse.TabIndex = 6;
            this.vLabelAdresse.Text = "&Adresse";
            this.vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vToolTip.SetToolTip(this.vLabelAdresse, "");
            // 
            // vLabelVille
            // 
            this.vLabelVille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelVille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelVille.Location = new System.Drawing.Point(136, 158);
            this.vLabelVille.Name = "vLabelVille";
            this.vLabelVille.Size = new System.Drawing.Size(32, 16);
            this.vLabelVille.TabIndex = 12;
            this.vLabelVille.Text = "&Ville";
            this.vLabelVille.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vToolTip.SetToolTip(this.vLabelVille, "");
            // 
            // vLabelCP
            // 
            this.vLabelCP.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCP.Location = new System.Drawing.Point(6, 158);
            this.vLabelCP.Name = "vLabelCP";
            this.vLabelCP.Size = new System.Drawing.Size(72, 16);
            this.vLabelCP.TabIndex = 10;
            this.vLabelCP.Text = "&Code postal";
            this.vLabelCP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vToolTip.SetToolTip(this.vLabelCP, "");
            // 
            // vFamilleClient
            // 
            this.vFamilleClient.Table = "familleclient";
            // 
            // UtilitaireCaisse
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vAnnule;
            this.ClientSize = new System.Drawing.Size(361, 510);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UtilitaireCaisse";
            this.Text = "Utilitaire de caisse";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.UtilitaireCaisse_Load);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBoxCoord.ResumeLayout(false);
            this.vGroupBoxCoord.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion

        private System.Threading.Mutex _Mutex = new System.Threading.Mutex();
        private LMembre _Membre = new LMembre();
        private MsgLogin _MsgLogin = new MsgLogin();

        public UtilitaireCaisse()
        {
            InitializeComponent();
        }

        public UtilitaireCaisse(InfoVente InfoVente)
            : this()
        {
            this.InfoVente = InfoVente;
        }

        public InfoVente InfoVente;
        public GestionBase.ClassWrite.TLigVte _LigVte;

        private void vAnnule_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            switch ((ActionF8)this.avAction.SelectedItem)
            {
                case ActionF8.Facturette:
                case ActionF8.Ticket:
                case ActionF8.SansPVTicket:
                    if (_LigVte == null || _LigVte.No_Interne == "")
                    {
                        new VCtrlHotSpot(this.vCode, 150994948);
                        return;
                    }
                    else
                    {
                        Traitment traite = new Traitment();
                        OptionVente OptVente = new OptionVente();
                        OptVente.Date_Vte = this.InfoVente.Date_Vte;
                        OptVente.Caisse = InfoVente.Caisse;
                        OptVente.Code_Magasin = InfoVente.Code_Magasin;
                        OptVente.NomMagasin = InfoVente.NomMagasin;
                        OptVente.VilleMagasin = this.InfoVente.VilleMagasin;
                        OptVente.NomSociete = this.InfoVente.NomSociete;
                        OptVente.NomMonnaies = this.InfoVente.NomMonnaies;
                        OptVente.SymboleMonnaies = this.InfoVente.SymboleMonetaire;
                        OptVente.No_Magasin = this.InfoVente.No_Magasin;
                        if (InfoVente.SDMonnaie != null)
                        {
                            OptVente.NomMonnaies2 = InfoVente.SDMonnaie.Nom;
                            OptVente.SymboleMonnaies2 = InfoVente.SDMonnaie.Symbole;
                        }
                        else
                        {
                            OptVente.NomMonnaies2 = "";
                            OptVente.SymboleMonnaies2 = "";
                        }
                        OptVente.Culture = this.avLangage1.SelectedCulture;
                        OptVente.Duplicata = true;
						if((ActionF8)this.avAction.SelectedItem == ActionF8.SansPVTicket)
						{
                            OptVente.SansPrix = true;
                            
                        }
                        else
						{
                            OptVente.SansPrix = false;
						}
                        OptVente.Devise = null;
                        _LigVte.Carte.Membre.Ident = this.vTextBoxIdent.Text;
                        _LigVte.Carte.Membre.Nom = this.vTextBoxNom.Text;
                        _LigVte.Carte.Membre.Prenom = this.vTextBoxPrenom.Text;
                        _LigVte.Carte.Membre.FamilleClient.Adresses.Adresse1 = this.vTextBoxAdr1.Text;
                        _LigVte.Carte.Membre.FamilleClient.Adresses.Adresse2 = this.vTextBoxAdr2.Text;
                        _LigVte.Carte.Membre.FamilleClient.Adresses.Adresse3 = this.vTextBoxAdr3.Text;
                        _LigVte.Carte.Membre.FamilleClient.Adresses.Code_Postal = this.vTextBoxCP.Text;
                        _LigVte.Carte.Membre.FamilleClient.Adresses.Ville = this.vTextBoxVille.Text;
                        string[] val = avPays1.Text.Split(new char[] { ',' });
                        ((GestionBase.ClassWrite.StuctureTable.AFamilleClient)_LigVte.Carte.Membre.FamilleClient).Adresses.Pays.Pays = val[0];
                        if (val.Length > 1)
                        {
                            ((GestionBase.ClassWrite.StuctureTable.AFamilleClient)_LigVte.Carte.Membre.FamilleClient).Adresses.Pays.Province = val[1];
                        }
                        else
                        {
                            ((GestionBase.ClassWrite.StuctureTable.AFamilleClient)_LigVte.Carte.Membre.FamilleClient).Adresses.Pays.Province = "";
                        }
                        traite.ContextData = new object[] {
                            _LigVte.Clone(),
                            InfoVente.Date_Vte,
                            OptVente,
                            avDevise.Choix,
                            InfoVente.No_Monnaies
                        };
                        switch ((ActionF8)this.avAction.SelectedItem)
                        {
                            case ActionF8.Facturette:
                                traite.TraitmentProc += new Traitment.TraitmentEventHandler(facturette_TraitmentProc);
                                break;
                            case ActionF8.Ticket:
                            case ActionF8.SansPVTicket:
                                traite.TraitmentProc += new Traitment.TraitmentEventHandler(ticket_TraitmentProc);
                                break;
                            default:
                                break;
						}
                        
                        traite.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(close_TraitmentComplete);

                        if ((ActionF8)this.avAction.SelectedItem== ActionF8.Facturette)
                        {
                            if (DialogResult.OK == MessageBox.Show(this.FindForm(),
                                                LoadResources.LoadPack.Translate("Placer la facturette dans l'imprimante et appuyer sur Ok."),
                                                LoadResources.LoadPack.Translate("En attente !"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
							{
                                traite.BeginExecute(this.Owner);
                            }
						}
                        else
						{
                            traite.BeginExecute(this.Owner);
                        }
                    }
                    break;

                case ActionF8.Facture:
                    if (_LigVte == null || _LigVte.No_Interne == "")
                    {
                        new VCtrlHotSpot(this.vCode, 150994948);
                        return;
                    }
                    else
                    {
                        EditionsSpec.Facture.Facture.ContactFacture Contact = new EditionsSpec.Facture.Facture.ContactFacture();
                        Contact.Titre = this.vTextBoxIdent.Text;
                        Contact.Nom = this.vTextBoxNom.Text;
                        Contact.Prenom = this.vTextBoxPrenom.Text;
                        Contact.Adresse1 = this.vTextBoxAdr1.Text;
                        Contact.Adresse2 = this.vTextBoxAdr2.Text;
                        Contact.Adresse3 = this.vTextBoxAdr3.Text;
                        Contact.CP = this.vTextBoxCP.Text;
                        Contact.Ville = this.vTextBoxVille.Text;
                        Contact.RenderCulture = this.avLangage1.SelectedCulture;
                        Contact.Pays = avPays1.Text;
                        EditionsSpec.Facture.Factures facture = new EditionsSpec.Facture.Factures(Parametre.CurrentUser.Params, _LigVte.No_Interne, Contact, true);
                        if (avDevise.Choix != "")
                        {
                            facture.OptionsFactures.NoDevise = avDevise.Choix;
                        }
                        facture.OptionsFactures.TypePhoto = (RepGestionBase.Utilitaire.TacheCron.CronArgsFactures.PhotoFacture)this.avPhoto.SelectedItem;
                        facture.OptionsFactures.Traduire = false;
                        facture.OptionsFactures.SeulementClientAvecAchat = false;
                        facture.OptionsFactures.SeulementFactureAvecSoldeNonNul = false;
                        LienSGBDM.Impressions.VReporter.BuildAndPreview(this, facture, this.avLangage1.SelectedCulture);
                    }
                    break;

                case ActionF8.Tiroir:
                    if (LanveTo.VBVerrou.Autorisation(CSTRights.Modif_Ouverture_Tiroir, CSTRights.Question_Ouverture_Tiroir,  this.FindForm(), _MsgLogin, _Tiroir))
                    {
                        return;
                    }
                    break;

                case ActionF8.DebutTicket:
                    Traitment traite3 = new Traitment();
                    traite3.TraitmentProc += new Traitment.TraitmentEventHandler(debutTicket_TraitmentProc);
                    traite3.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(close_TraitmentComplete);
                    traite3.BeginExecute(this.Owner);
                    break;
            }
        }

        private void _Tiroir(params object[] Parametre)
        {
            Traitment traite = new Traitment();
            traite.TraitmentProc += (Source, Stats) => {ParamIDirect.OptionIDirect.PortTiroir.OpenTiroir(Source);};
            traite.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(close_TraitmentComplete);
            traite.BeginExecute(this.Owner);
        }

        private void facturette_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader read = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
            read.ContextData = Source.ContextData;
            read.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readfacturette_RawTraitement);
            read.Execute(Source);
            Source.ContextReturnData = read.ContextReturnData;
        }

        private void readfacturette_RawTraitement(SQLDirectReader Reader)
        {
            object[] myarg = (object[])Reader.ContextData;
            GestionBase.ClassWrite.TLigVte ligne = (GestionBase.ClassWrite.TLigVte)myarg[0];
            if (ligne == null || ligne.N_Debit != this.vCode.Value.ToString())
            {
                _Mutex.WaitOne();
                try
                {
                    ligne = GestionBase.ClassWrite.TLigVte.CreateOnEntVte(this.InfoVente.No_EntVte, this.vCode.Value, this.InfoVente.No_Pays,
                        new GestionBase.ClassWrite.TLigVte.TInfoEntete(this.InfoVente.Date_Vte, this.InfoVente.No_Magasin, this.InfoVente.Caisse,
                            this.InfoVente.Code_Magasin, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil),
                        new GestionBase.ClassWrite.TLigVte.TOptionMaj(
                            quaveZa.ParamVente.OptionVente.MajAuto, quaveZa.ParamVente.OptionVente.Negatif,
                            Parametre.CurrentUser.Params.Comportement.RbRemise, Parametre.CurrentUser.Params.Comportement.DateDActivation,
                            Parametre.CurrentUser.Params.Comportement.TailleDecimal), Reader);
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
			}
            if (ligne.ReadOk())
            {
                string NoMonnaie = (string)myarg[3];
                Port.OptionVente Optvente = (Port.OptionVente)myarg[2];
                if (NoMonnaie != null && NoMonnaie != "")
                {
                    Optvente.Devise = GestionBase.ClassWrite.LMonnaies.CreateOnMonnaies(NoMonnaie, (DateTime)myarg[1], Reader);
                    Optvente.Monnaies = GestionBase.ClassWrite.LMonnaies.CreateOnMonnaies((string)myarg[4], (DateTime)myarg[1], Reader);
                }
                ParamIDirect.OptionIDirect.PortFacturette.PrintFacturette(ligne, Optvente, Reader);
            }
        }

        private void ticket_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader read = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
            read.ContextData = Source.ContextData;
            read.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readticket_RawTraitement);
            read.Execute(Source);
            Source.ContextReturnData = read.ContextReturnData;
        }

        private void readticket_RawTraitement(SQLDirectReader Reader)
        {
            object[] myarg = (object[])Reader.ContextData;
            GestionBase.ClassWrite.TLigVte ligne = (GestionBase.ClassWrite.TLigVte)myarg[0];
            if (ligne == null || ligne.N_Debit != this.vCode.Value.ToString())
            {
                _Mutex.WaitOne();
                try
                {
                    ligne = GestionBase.ClassWrite.TLigVte.CreateOnEntVte(this.InfoVente.No_EntVte, this.vCode.Value, this.InfoVente.No_Pays,
                        new GestionBase.ClassWrite.TLigVte.TInfoEntete(this.InfoVente.Date_Vte, this.InfoVente.No_Magasin, this.InfoVente.Caisse,
                            this.InfoVente.Code_Magasin, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil),
                        new GestionBase.ClassWrite.TLigVte.TOptionMaj(
                            quaveZa.ParamVente.OptionVente.MajAuto, quaveZa.ParamVente.OptionVente.Negatif,
                            Parametre.CurrentUser.Params.Comportement.RbRemise, Parametre.CurrentUser.Params.Comportement.DateDActivation,
                            Parametre.CurrentUser.Params.Comportement.TailleDecimal), Reader);
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
			}
            if (ligne.ReadOk())
            {
                string NoMonnaie = (string)myarg[3];
                Port.OptionVente Optvente = (Port.OptionVente)myarg[2];
                if (NoMonnaie != null && NoMonnaie != "")
                {
                    Optvente.Devise = GestionBase.ClassWrite.LMonnaies.CreateOnMonnaies(NoMonnaie, (DateTime)myarg[1], Reader);
                    Optvente.Monnaies = GestionBase.ClassWrite.LMonnaies.CreateOnMonnaies((string)myarg[4], (DateTime)myarg[1], Reader);
                }
                ParamIDirect.OptionIDirect.PortTicket.PrintTicket(ligne, Optvente, Reader);
            }
        }
        private void debutTicket_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            ParamIDirect.OptionIDirect.PortTiroir.DebutTicket(Source);
        }

        private void close_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                this.Close();
            }
        }

        private void vButtonCheckCodePostal_Click(object sender, EventArgs e)
        {
            Clients.VerifCodesPostaux NewCPVille = new Clients.VerifCodesPostaux(vTextBoxCP.Text, vTextBoxVille.Text);

            NewCPVille.FormClosing += new FormClosingEventHandler(NewCPVille_FormClosing);
            NewCPVille.ShowDialog();
        }

        private void NewCPVille_FormClosing(object sender, FormClosingEventArgs e)
        {
            vTextBoxCP.Text = ((Clients.VerifCodesPostaux)(sender)).CPtoSend;
            vTextBoxVille.Text = ((Clients.VerifCodesPostaux)(sender)).VilleToSend;
        }

        private void UtilitaireCaisse_Load(object sender, EventArgs e)
        {
            actionAffichage();
            long noEntVte;
            long.TryParse(InfoVente.No_EntVte, out noEntVte);
            LienSGBDM.SQLReader lec = new LienSGBDM.SQLReader("SELECT CASE WHEN max(l.n_debit & ~" + 16383L + ") + " + (LienSGBDM.SGBDM.Replicateur.CurrentService.NUR) + " is null THEN " + (16384 + LienSGBDM.SGBDM.Replicateur.CurrentService.NUR) + " ELSE max(l.n_debit & ~" + 16383L + ")+ " + (16384 + LienSGBDM.SGBDM.Replicateur.CurrentService.NUR) + " END FROM ligvte AS l WHERE (l.n_debit & " + 16383L + " = " + (LienSGBDM.SGBDM.Replicateur.CurrentService.NUR) + ") AND l.no_entvte = " + noEntVte + "");
            lec.DatasReady += new SQLReader.DataReadyEventHandler(Read_DatasReady);
            lec.BeginExecute(this.FindForm());

            this.avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
        }

        private void Read_DatasReady(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            Reader.CancelCheck();
            if (SqlDataResult.DataReader.Read())
            {
                this.vCode.Value = SqlDataResult.DataReader.GetInt64(0) - 16384L;
                vCode_Validated(this, EventArgs.Empty);
            }
            else
            {
                this.vCode.Value = 0;
            }
        }

        private void LecVente_TraitmentProc(Traitment Source, ProgressStats Stats)
        {

            SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
            reader.ContextData = Source.ContextData;
            reader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readLecVente_RawTraitement);
            reader.Execute(Source);
            Source.ContextReturnData = reader.ContextReturnData;
        }

        private void readLecVente_RawTraitement(SQLDirectReader Reader)
        {
            object[] val = (object[])Reader.ContextData;
            GestionBase.ClassWrite.TLigVte ligne = GestionBase.ClassWrite.TLigVte.CreateOnEntVte((string)val[0], (long)val[1], (string)val[2],
                new GestionBase.ClassWrite.TLigVte.TInfoEntete(this.InfoVente.Date_Vte, this.InfoVente.No_Magasin, this.InfoVente.Caisse,
                    this.InfoVente.Code_Magasin, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil),
                new GestionBase.ClassWrite.TLigVte.TOptionMaj(
                    quaveZa.ParamVente.OptionVente.MajAuto, quaveZa.ParamVente.OptionVente.Negatif,
                    Parametre.CurrentUser.Params.Comportement.RbRemise, Parametre.CurrentUser.Params.Comportement.DateDActivation,
                    Parametre.CurrentUser.Params.Comportement.TailleDecimal), Reader);
            Reader.ContextReturnData = ligne;
        }

        private void avAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            actionAffichage();
        }

        private void actionAffichage()
        {
            switch ((ActionF8)this.avAction.SelectedItem)
            {
                case ActionF8.Ticket:
                    this.vGroupBoxCoord.Enabled = false;
                    this.avPhoto.Enabled = false;
                    this.vCheckBox1.Enabled = true;
                    break;

                case ActionF8.Facturette:
                    this.vGroupBoxCoord.Enabled = true;
                    this.avPhoto.Enabled = false;
                    this.vCheckBox1.Enabled = false;

                    break;

                case ActionF8.Facture:
                    this.vGroupBoxCoord.Enabled = true;
                    this.avPhoto.Enabled = true;
                    this.vCheckBox1.Enabled = false;
                    break;

                default:
                    this.vGroupBoxCoord.Enabled = false;
                    this.avPhoto.Enabled = false;
                    this.vCheckBox1.Enabled = false;
                    this.vCheckBox1.Checked = false;
                    break;
            }

        }

        private void ClearAdresse()
        {
            this.vTextBoxIdent.Text = "";
            this.vTextBoxNom.Text = "";
            this.vTextBoxPrenom.Text = "";
            this.vTextBoxAdr1.Text = "";
            this.vTextBoxAdr2.Text = "";
            this.vTextBoxAdr3.Text = "";
            this.vTextBoxCP.Text = "";
            this.vTextBoxVille.Text = "";
            this.avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
            this.vAdresse.Enabled = false;
        }

        private void vCode_Validated(object sender, EventArgs e)
        {
            if (_LigVte == null || _LigVte.N_Debit != this.vCode.Value.ToString())
            {
                Traitment traite = new Traitment();
                traite.ContextData = new object[] { this.InfoVente.No_EntVte, this.vCode.Value, this.InfoVente.No_Pays, this.InfoVente.Date_Vte };
                traite.TraitmentProc += new Traitment.TraitmentEventHandler(LecVente_TraitmentProc);
                traite.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(LecVente_TraitmentComplete);
                traite.BeginExecute(this.FindForm());
            }
        }

        private void LecVente_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                _Mutex.WaitOne();
                try
                {
                    _LigVte = (GestionBase.ClassWrite.TLigVte)Source.ContextReturnData;

                    if (_LigVte.ReadOk())
                    {
                        vCode.Value = Convert.ToInt64(_LigVte.N_Debit);
                        if (_LigVte.Carte.ReadOk())
                        {
                            if (_LigVte.Carte.Membre.ReadOk())
                            {
                                GestionBase.ClassWrite.LMembre mbre = _LigVte.Carte.Membre;
                                this.vTextBoxIdent.Text = mbre.Ident;
                                this.vTextBoxNom.Text = mbre.Nom;
                                this.vTextBoxPrenom.Text = mbre.Prenom;
                                this.vTextBoxAdr1.Text = mbre.FamilleClient.Adresses.Adresse1;
                                this.vTextBoxAdr2.Text = mbre.FamilleClient.Adresses.Adresse2;
                                this.vTextBoxAdr3.Text = mbre.FamilleClient.Adresses.Adresse3;
                                this.vTextBoxCP.Text = mbre.FamilleClient.Adresses.Code_Postal;
                                this.vTextBoxVille.Text = mbre.FamilleClient.Adresses.Ville;
                                this.avPays1.Choix = mbre.FamilleClient.Adresses.Pays.No_Interne;
                                this.vAdresse.Enabled = true;
                            }
                            else
                            {
                                ClearAdresse();
                            }
                        }
                        else
                        {
                            ClearAdresse();
                        }
                    }
                    else
                    {
                        ClearAdresse();
                    }
                }
                finally
                {
                    _Mutex.ReleaseMutex();
                }
            }
        }

		private void vAdresse_Click(object sender, EventArgs e)
		{
            if (_LigVte == null)
            {
                return;
            }
            Clients.AdresseMembre m_AdrMbre = new Clients.AdresseMembre();
            m_AdrMbre.No_Membre = _LigVte.Carte.Membre.No_Membre;
            m_AdrMbre.OnSelect += new Templates.ManagingParent.SelectEventHandler(AdresseMembre_OnSelect);
            m_AdrMbre.ShowOwned(this.FindForm());
        }

        private void AdresseMembre_OnSelect(object source, Listes.BrowseEventDataArgs e)
        {
            object[] Infos = ((Clients.AdresseMembre)source).ReturnInfo();

            if (Infos != null)
            {
                this.vTextBoxAdr1.Text = FormatString.Style((string)Infos[0]);
                this.vTextBoxAdr2.Text = FormatString.Style((string)Infos[1]);
                this.vTextBoxAdr3.Text = FormatString.Style((string)Infos[2]);
                this.vTextBoxCP.Text = FormatString.Style((string)Infos[3]);
                this.vTextBoxVille.Text = FormatString.Style((string)Infos[4]);
                this.avPays1.Choix = Convert.ToString(Infos[5]);
            }
		}

		private void vRechercheDebit_Click(object sender, EventArgs e)
		{
            ListeDebitAttente debitAttente = new ListeDebitAttente();
            debitAttente.ApresParentReactive += new EventHandler(ListeDebitAttente_ApresParentReactive);
            debitAttente.No_EntVte = InfoVente.No_EntVte;
            debitAttente.ShowOwned(this.FindForm());
		}

		private void ListeDebitAttente_ApresParentReactive(object sender, EventArgs e)
		{
            ListeDebitAttente debitAttente = (ListeDebitAttente)sender;
            if (debitAttente.No_LigVte != "")
			{
				Traitment Recup = new Traitment();
				Recup.TraitmentProc += new Traitment.TraitmentEventHandler(Traitment_TraitmentProc);
				Recup.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(LecVente_TraitmentComplete);
				Recup.BeginExecute(this.FindForm(), debitAttente.No_LigVte);
			}
		}

		private void Traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
            SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
			reader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(reader_RawTraitement);
			reader.ContextData = Source.ContextData;
			reader.Execute(Source);
			Source.ContextReturnData = reader.ContextReturnData;
		}

		private void reader_RawTraitement(SQLDirectReader Reader)
		{
            _Mutex.WaitOne();
			try
			{
				object[] OBj = (object[])Reader.ContextDatas;
                GestionBase.ClassWrite.TLigVte ligvt = GestionBase.ClassWrite.TLigVte.CreateOnLigVte((string)OBj[0], InfoVente.No_Pays,
                    new GestionBase.ClassWrite.TLigVte.TInfoEntete(this.InfoVente.Date_Vte, this.InfoVente.No_Magasin, this.InfoVente.Caisse,
                        this.InfoVente.Code_Magasin, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil),
                    new GestionBase.ClassWrite.TLigVte.TOptionMaj(
                        quaveZa.ParamVente.OptionVente.MajAuto, quaveZa.ParamVente.OptionVente.Negatif,
                        Parametre.CurrentUser.Params.Comportement.RbRemise, Parametre.CurrentUser.Params.Comportement.DateDActivation,
                        Parametre.CurrentUser.Params.Comportement.TailleDecimal), Reader);
				Reader.ContextReturnData = ligvt;
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}
    }


}
