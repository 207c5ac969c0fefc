/*
 * Edits one row of cpt_compte, an accounting account, together with its sub-family link rows, as a
 * WinForms control built on RecordTClassWrite. The base class's overrides pass the record through
 * in order: CreationTClassWrite or ModificationTClassWrite stores it in _Cpt_Compte, DataLoaded
 * pushes its values into the controls, CheckData validates the input, and Implementation copies
 * the values back onto the record. Changing avLien or vGenerique runs _SelecteRecherche, which
 * points the avLieur lookup at another table, enables the sub-family list and fixes or frees the
 * sense. Changing avNiveaux switches avRechNiveaux between company and store. DataLoaded sets
 * these same controls, so their handlers also run while a record is loading, and the order of its
 * assignments matters.
 */
using ObnoTor;
using GestionBase;
using GestionBase.ClassWrite;
using LoadResources;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TemplateRecord;

namespace BaseSetup
{
    /// <summary>
    /// Create and update form for one row of cpt_compte, together with its sub-family link rows.
    /// </summary>
    public class ParamComptaModif : RecordTClassWrite
    {
        private System.ComponentModel.IContainer components;
        private LienSGBDM.UIs.SchemaTextBox vCompte;
        private Browse.BrowseColumnHeader browseColumnHeaderMarque1;
        private Browse.BrowseColumnHeader browseColumnHeaderContact1;
        private MelnoBex.VLabel vLCompte;
        private MelnoBex.VGroupBox vGroupMain;
        private MelnoBex.VLabel vLCatgorie;
        private MelnoBex.AvComboBoxEnum avNiveaux;
        private MelnoBex.VLabel vLTable;
        private MelnoBex.VCheckBox vGenerique;
        private RenraLix.AvRechFile avLieur;
        private MelnoBex.VLabel vLLien;
        private MelnoBex.AvComboBoxEnum avLien;
        private RenraLix.AvRechFile avRechNiveaux;
        private MelnoBex.VLabel vLNiveau;
        private LanveTo.AvRfsListe avRfsListe1;
        private MelnoBex.AvComboBoxEnum avSens;
        private MelnoBex.VLabel vLabel1;
        private LienSGBDM.UIs.SchemaTextBox slibelle;
        private MelnoBex.VLabel vLabel2;

        /// <summary>
        /// The record being edited, assigned by CreationTClassWrite or ModificationTClassWrite.
        /// DataLoaded reads it, so one of those two must have run before data is shown.
        /// </summary>
        internal TCpt_Compte _Cpt_Compte;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and places every field control inside vGroupMain; the two column
        /// headers are the only controls created here that are not placed on the form. avSens,
        /// avLieur and avRfsListe1 start disabled until _SelecteRecherche enables them, and
        /// avRechNiveaux starts on the company table to match the "Société" label.
        /// </summary>
        private void InitializeComponent()
        {
            this.vCompte = new LienSGBDM.UIs.SchemaTextBox();
            this.vLCompte = new MelnoBex.VLabel();
            this.browseColumnHeaderMarque1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderContact1 = new Browse.BrowseColumnHeader();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.slibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.avSens = new MelnoBex.AvComboBoxEnum();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avRfsListe1 = new LanveTo.AvRfsListe();
            this.avRechNiveaux = new RenraLix.AvRechFile();
            this.vLNiveau = new MelnoBex.VLabel();
            this.vLTable = new MelnoBex.VLabel();
            this.vGenerique = new MelnoBex.VCheckBox();
            this.avLieur = new RenraLix.AvRechFile();
            this.vLLien = new MelnoBex.VLabel();
            this.avLien = new MelnoBex.AvComboBoxEnum();
            this.avNiveaux = new MelnoBex.AvComboBoxEnum();
            this.vLCatgorie = new MelnoBex.VLabel();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vCompte
            // 
            this.vCompte.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vCompte.Champs = "compte";
            this.vCompte.FileSchema = TableSchema;
            this.vCompte.ForceColor = false;
            this.vCompte.Location = new System.Drawing.Point(84, 19);
            this.vCompte.Name = "vCompte";
            this.vCompte.Size = new System.Drawing.Size(241, 20);
            this.vCompte.TabIndex = 1;
            // 
            // vLCompte
            // 
            this.vLCompte.BackColor = System.Drawing.Color.Transparent;
            this.vLCompte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLCompte.Location = new System.Drawing.Point(6, 19);
            this.vLCompte.Name = "vLCompte";
            this.vLCompte.Size = new System.Drawing.Size(72, 20);
            this.vLCompte.TabIndex = 0;
            this.vLCompte.Text = "&Compte";
            this.vLCompte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // browseColumnHeaderMarque1
            // 
            this.browseColumnHeaderMarque1.ChampSQL = "nom";
            this.browseColumnHeaderMarque1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.browseColumnHeaderMarque1.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeaderMarque1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderMarque1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeaderMarque1.IconPackImg = null;
            this.browseColumnHeaderMarque1.ImageIndex = 1;
            this.browseColumnHeaderMarque1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderMarque1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderMarque1.Width = 140;
            // 
            // browseColumnHeaderContact1
            // 
            this.browseColumnHeaderContact1.ChampSQL = "nom";
            this.browseColumnHeaderContact1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.browseColumnHeaderContact1.ColForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeaderContact1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeaderContact1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeaderContact1.IconPackImg = null;
            this.browseColumnHeaderContact1.ImageIndex = 1;
            this.browseColumnHeaderContact1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderContact1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderContact1.Width = 140;
            // 
            // vGroupMain
            // 
            this.vGroupMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.slibelle);
            this.vGroupMain.Controls.Add(this.vLabel2);
            this.vGroupMain.Controls.Add(this.avSens);
            this.vGroupMain.Controls.Add(this.vLabel1);
            this.vGroupMain.Controls.Add(this.avRfsListe1);
            this.vGroupMain.Controls.Add(this.avRechNiveaux);
            this.vGroupMain.Controls.Add(this.vLNiveau);
            this.vGroupMain.Controls.Add(this.vLTable);
            this.vGroupMain.Controls.Add(this.vGenerique);
            this.vGroupMain.Controls.Add(this.avLieur);
            this.vGroupMain.Controls.Add(this.vLLien);
            this.vGroupMain.Controls.Add(this.avLien);
            this.vGroupMain.Controls.Add(this.avNiveaux);
            this.vGroupMain.Controls.Add(this.vLCatgorie);
            this.vGroupMain.Controls.Add(this.vCompte);
            this.vGroupMain.Controls.Add(this.vLCompte);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(331, 520);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Compte de comptabilité";
            // 
            // slibelle
            // 
            this.slibelle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.slibelle.Champs = "libelle";
            this.slibelle.FileSchema = TableSchema;
            this.slibelle.ForceColor = false;
            this.slibelle.Location = new System.Drawing.Point(84, 153);
            this.slibelle.Name = "slibelle";
            this.slibelle.Size = new System.Drawing.Size(241, 20);
            this.slibelle.TabIndex = 11;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 152);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(72, 20);
            this.vLabel2.TabIndex = 10;
            this.vLabel2.Text = "&Libellé";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avSens
            // 
            this.avSens.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.avSens.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avSens.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avSens.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avSens.DropDownWidth = 73;
            this.avSens.Enabled = false;
            this.avSens.Enumeration = "RepCommon.SensCompta, RepCommon";
            this.avSens.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avSens.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avSens.FormattingEnabled = true;
            this.avSens.Location = new System.Drawing.Point(84, 126);
            this.avSens.Name = "avSens";
            this.avSens.Size = new System.Drawing.Size(241, 21);
            this.avSens.TabIndex = 9;
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 125);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(72, 20);
            this.vLabel1.TabIndex = 8;
            this.vLabel1.Text = "&Sens";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avRfsListe1
            // 
            this.avRfsListe1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.avRfsListe1.BackColor = System.Drawing.SystemColors.Control;
            this.avRfsListe1.Enabled = false;
            this.avRfsListe1.Location = new System.Drawing.Point(9, 229);
            this.avRfsListe1.Name = "avRfsListe1";
            this.avRfsListe1.Size = new System.Drawing.Size(316, 285);
            this.avRfsListe1.TabIndex = 15;
            // 
            // avRechNiveaux
            // 
            this.avRechNiveaux.BackColor = System.Drawing.SystemColors.Control;
            this.avRechNiveaux.FormSize = new System.Drawing.Size(0, 0);
            this.avRechNiveaux.IgnoreRef = "";
            this.avRechNiveaux.Location = new System.Drawing.Point(84, 72);
            this.avRechNiveaux.Name = "avRechNiveaux";
            this.avRechNiveaux.PreActiveRechereche = false;
            this.avRechNiveaux.Size = new System.Drawing.Size(241, 21);
            this.avRechNiveaux.TabIndex = 5;
            this.avRechNiveaux.TableToUse = RenraLix.AvRechFile.table.Societe;
            this.avRechNiveaux.Titre = "";
            // 
            // vLNiveau
            // 
            this.vLNiveau.BackColor = System.Drawing.Color.Transparent;
            this.vLNiveau.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLNiveau.Location = new System.Drawing.Point(6, 73);
            this.vLNiveau.Name = "vLNiveau";
            this.vLNiveau.Size = new System.Drawing.Size(72, 20);
            this.vLNiveau.TabIndex = 4;
            this.vLNiveau.Text = "&Société";
            this.vLNiveau.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLTable
            // 
            this.vLTable.BackColor = System.Drawing.Color.Transparent;
            this.vLTable.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLTable.Location = new System.Drawing.Point(6, 202);
            this.vLTable.Name = "vLTable";
            this.vLTable.Size = new System.Drawing.Size(72, 20);
            this.vLTable.TabIndex = 13;
            this.vLTable.Text = "&Table  de lien";
            this.vLTable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vGenerique
            // 
            this.vGenerique.AutoSize = true;
            this.vGenerique.BackColor = System.Drawing.Color.Transparent;
            this.vGenerique.ImageFromIconPack = null;
            this.vGenerique.Location = new System.Drawing.Point(9, 179);
            this.vGenerique.Name = "vGenerique";
            this.vGenerique.Size = new System.Drawing.Size(112, 17);
            this.vGenerique.TabIndex = 12;
            this.vGenerique.Text = "Compte &générique";
            this.vGenerique.UseVisualStyleBackColor = true;
            this.vGenerique.CheckedChanged += new System.EventHandler(this.vGenerique_CheckedChanged);
            // 
            // avLieur
            // 
            this.avLieur.BackColor = System.Drawing.SystemColors.Control;
            this.avLieur.Enabled = false;
            this.avLieur.FormSize = new System.Drawing.Size(0, 0);
            this.avLieur.IgnoreRef = "";
            this.avLieur.Location = new System.Drawing.Point(84, 202);
            this.avLieur.Name = "avLieur";
            this.avLieur.PreActiveRechereche = false;
            this.avLieur.Size = new System.Drawing.Size(241, 21);
            this.avLieur.TabIndex = 14;
            this.avLieur.Titre = "";
            // 
            // vLLien
            // 
            this.vLLien.BackColor = System.Drawing.Color.Transparent;
            this.vLLien.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLLien.Location = new System.Drawing.Point(6, 98);
            this.vLLien.Name = "vLLien";
            this.vLLien.Size = new System.Drawing.Size(72, 20);
            this.vLLien.TabIndex = 6;
            this.vLLien.Text = "&Lien";
            this.vLLien.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avLien
            // 
            this.avLien.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.avLien.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avLien.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avLien.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avLien.DropDownWidth = 118;
            this.avLien.Enumeration = "RepCommon.LienCompta, RepCommon";
            this.avLien.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avLien.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avLien.FormattingEnabled = true;
            this.avLien.Location = new System.Drawing.Point(84, 99);
            this.avLien.Name = "avLien";
            this.avLien.Size = new System.Drawing.Size(241, 21);
            this.avLien.TabIndex = 7;
            this.avLien.SelectedIndexChanged += new System.EventHandler(this.avLien_SelectedIndexChanged);
            // 
            // avNiveaux
            // 
            this.avNiveaux.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.avNiveaux.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avNiveaux.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avNiveaux.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avNiveaux.DropDownWidth = 81;
            this.avNiveaux.Enumeration = "RepCommon.LienCompte, RepCommon";
            this.avNiveaux.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avNiveaux.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avNiveaux.FormattingEnabled = true;
            this.avNiveaux.Location = new System.Drawing.Point(84, 45);
            this.avNiveaux.Name = "avNiveaux";
            this.avNiveaux.Size = new System.Drawing.Size(241, 21);
            this.avNiveaux.TabIndex = 3;
            this.avNiveaux.SelectedIndexChanged += new System.EventHandler(this.avNiveaux_SelectedIndexChanged);
            // 
            // vLCatgorie
            // 
            this.vLCatgorie.BackColor = System.Drawing.Color.Transparent;
            this.vLCatgorie.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLCatgorie.Location = new System.Drawing.Point(6, 46);
            this.vLCatgorie.Name = "vLCatgorie";
            this.vLCatgorie.Size = new System.Drawing.Size(72, 20);
            this.vLCatgorie.TabIndex = 2;
            this.vLCatgorie.Text = "&Niveaux";
            this.vLCatgorie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ParamComptaModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vGroupMain);
            this.MinimumSize = new System.Drawing.Size(332, 194);
            this.Name = "ParamComptaModif";
            this.Size = new System.Drawing.Size(332, 521);
            this.Load += new System.EventHandler(this.ParamComptaModif_Load);
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);
        }
        
        public ParamComptaModif()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands RepPriorities.High to the base class as the priority for this form's operations.
        /// </summary>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.High;
        }

        protected override string GetSQLTableName()
        {
            return "cpt_compte";
        }

        /// <summary>
        /// The French text is passed to LoadPack.Translate, which returns the caption that is
        /// shown; the update title below works the same way.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un compte de comptabilité");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un compte de comptabilité");
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
        }

        protected override void OnOpeningUpdate()
        {
            base.OnOpeningUpdate();
        }

        /// <summary>
        /// The new empty record is kept in _Cpt_Compte as well as returned, because DataLoaded
        /// reads that field rather than the returned value.
        /// </summary>
        protected override TClassWrite CreationTClassWrite()
        {
            _Cpt_Compte = new TCpt_Compte();
            return _Cpt_Compte;
        }

        /// <summary>
        /// _Reference is cast with "as", so a reference that is not a string reaches
        /// CreateCpt_Compte as null.
        /// </summary>
        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // On update, the record is read using the reference held by the base form.
            _Cpt_Compte = TCpt_Compte.CreateCpt_Compte(_Reference as string, LoadingTraitment);
            return _Cpt_Compte;
        }

        /// <summary>
        /// The link type and sense are shown before the level and the generic flag are set, and
        /// setting them raises the change handlers that reconfigure the dependent controls.
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {
            // The account number is appended to the caption; for example, "Compte de comptabilité"
            // becomes "Compte de comptabilité 411000".
            vGroupMain.Text += " " + _Cpt_Compte.Compte;
            vCompte.Text = _Cpt_Compte.Compte;
            slibelle.Text = _Cpt_Compte.Libelle;
            // When this changes the selection it fires avLien_SelectedIndexChanged, and
            // _SelecteRecherche may overwrite avSens with a fixed sense; the next line then
            // restores the stored sense, so the stored value wins.
            avLien.SelectedItem = _Cpt_Compte.Lien;
            avSens.SelectedItem = _Cpt_Compte.Sens;
            // "%nil%" marks an unset key. Société is tested first, so if both keys were set the
            // account would display at company level. If neither is set, avNiveaux keeps its
            // default and avRechNiveaux stays empty.
            if (_Cpt_Compte.No_Societe != "%nil%")
            {
                // When this changes the selection, avNiveaux_SelectedIndexChanged resets
                // avRechNiveaux and switches its table, so Choix has to be assigned afterwards, as
                // on the next line.
                avNiveaux.SelectedItem = RepCommon.LienCompte.Societe;
                avRechNiveaux.Choix = _Cpt_Compte.No_Societe;
            }
            else if (_Cpt_Compte.No_Magasin != "%nil%")
            {
                avNiveaux.SelectedItem = RepCommon.LienCompte.Magasin;
                avRechNiveaux.Choix = _Cpt_Compte.No_Magasin;
            }
            // An account counts as generic when every link key holds "%nil%"; sub-family links are
            // judged apart below, because an enRubRFS account keeps its links in
            // Cpt_LienComptaRFSs rather than in these keys.
            if (_Cpt_Compte.No_FamilleClient == "%nil%" && _Cpt_Compte.No_Fournisseur == "%nil%" && _Cpt_Compte.No_Groupe_Taxe == "%nil%" && _Cpt_Compte.No_Reglement == "%nil%" && _Cpt_Compte.No_Membre == "%nil%" && _Cpt_Compte.Lien != RepCommon.LienCompta.Marchandises)
            {
                // If this changes the box, _SelecteRecherche runs again and disables avLieur, so a
                // generic account shows no linked record.
                vGenerique.Checked = true;
            }
            else
            {
                // For enRubRFS the checkbox is left for the switch below to set from the link
                // rows.
                if (_Cpt_Compte.Lien != RepCommon.LienCompta.Marchandises)
                {
                    vGenerique.Checked = false;
                }

                // avLieur.Choix is set only after vGenerique, because the CheckedChanged handler
                // calls avLieur.ResetObject and would clear a choice made earlier. Aucun has no
                // case here, so nothing more is loaded for it.
                switch (_Cpt_Compte.Lien)
                {
                    case RepCommon.LienCompta.FClient:
                        avLieur.Choix = _Cpt_Compte.No_FamilleClient;
                        break;
                    case RepCommon.LienCompta.Fournisseur:
                        avLieur.Choix = _Cpt_Compte.No_Fournisseur;
                        break;
                    case RepCommon.LienCompta.Membre:
                        avLieur.Choix = _Cpt_Compte.No_Membre;
                        break;
                    case RepCommon.LienCompta.TVA:
                        avLieur.Choix = _Cpt_Compte.No_Groupe_Taxe;
                        break;
                    case RepCommon.LienCompta.Reglement:
                        avLieur.Choix = _Cpt_Compte.No_Reglement;
                        break;
                    case RepCommon.LienCompta.Marchandises:
                        // A sub-family account with no link rows, or with one row whose sub-family
                        // is empty or "%nil%", is shown as generic; that single "%nil%" row is
                        // exactly what Implementation writes for a generic enRubRFS account.
                        if (_Cpt_Compte.Cpt_LienComptaRFSs.Count == 0)
                        {
                            vGenerique.Checked = true;
                        }
                        else if (_Cpt_Compte.Cpt_LienComptaRFSs.Count == 1 && (_Cpt_Compte.Cpt_LienComptaRFSs[0].No_Sous_Famille == "" || _Cpt_Compte.Cpt_LienComptaRFSs[0].No_Sous_Famille == "%nil%"))
                        {
                            vGenerique.Checked = true;
                        }
                        else
                        {
                            // With the box unchecked, _SelecteRecherche keeps avRfsListe1 enabled
                            // for Marchandises, so the sub-families copied below can still be
                            // edited.
                            vGenerique.Checked = false;
                            // Only the sub-family numbers are handed to the list; Implementation
                            // rebuilds each row's sense and level from the account when saving.
                            List<string> _List = new List<string>();
                            foreach (TCpt_LienComptaRFS _Lien in _Cpt_Compte.Cpt_LienComptaRFSs)
                            {
                                _List.Add(_Lien.No_Sous_Famille);
                            }
                            avRfsListe1.SetListSousFamille(_List);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// All the checks run, even after one has failed, so that every faulty field gets flagged
        /// in a single pass.
        /// </summary>
        protected override bool CheckData()
        {
            bool Check = true;
            // The linked record is checked only while its lookup is enabled, that is for a
            // non-generic link that uses the lookup.
            if (avLieur.Enabled && !avLieur.CheckMustExist(true))
            {
                Check = false;
            }

            // The level lookup is always checked because every account belongs to either a company
            // or a store.
            if (!(avRechNiveaux.CheckMustExist(true)))
            {
                Check = false;
            }

            // Only an exactly empty string fails this test; text made only of spaces passes it.
            if (vCompte.Text == "")
            {
                new VCtrlHotSpot(vCompte, 150994945);
                Check = false;
            }

            if (slibelle.Text == "")
            {
                new VCtrlHotSpot(slibelle, 150994945);
                Check = false;
            }

            // Here a true result from ControlSaisie counts as a failure.
            if (avRfsListe1.Enabled && avRfsListe1.ControlSaisie())
            {
                Check = false;
            }

            // For example, an empty account number together with a missing company both get
            // flagged, and the result is false.
            return Check;
        }

        /// <summary>
        /// Copies the form's values onto the record. The level must be applied before the link
        /// handling, because the link rows reuse avRechNiveaux.Choix.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            // The cast throws InvalidCastException for any TClassWrite that is not a TCpt_Compte.
            TCpt_Compte _Cpt_Compte_Local = (TCpt_Compte)TModule;
            _Cpt_Compte_Local.Compte = vCompte.Text;
            _Cpt_Compte_Local.Libelle = slibelle.Text;
            
            // Only the key for the chosen level is written; its setter resets the other level's
            // key.
            if ((RepCommon.LienCompte)avNiveaux.SelectedItem == RepCommon.LienCompte.Societe)
            {
                _Cpt_Compte_Local.No_Societe = avRechNiveaux.Choix;
            }
            else if ((RepCommon.LienCompte)avNiveaux.SelectedItem == RepCommon.LienCompte.Magasin)
            {
                _Cpt_Compte_Local.No_Magasin = avRechNiveaux.Choix;
            }
            // This cast unboxes SelectedItem; if nothing were selected it would be null and the
            // unboxing would throw NullReferenceException.
            _Cpt_Compte_Local.Sens = (SensCompta)avSens.SelectedItem;
            // Generic, or no link at all: every link key is reset to "%nil%" so that a key from a
            // former link type does not survive on the record.
            if (vGenerique.Checked || (RepCommon.LienCompta)avLien.SelectedItem == RepCommon.LienCompta.Aucun)
            {
                _Cpt_Compte_Local.No_FamilleClient = "%nil%";
                _Cpt_Compte_Local.No_Fournisseur = "%nil%";
                _Cpt_Compte_Local.No_Groupe_Taxe = "%nil%";
                _Cpt_Compte_Local.No_Membre = "%nil%";
                _Cpt_Compte_Local.No_Reglement = "%nil%";
                // Lien comes straight from avLien, so a generic account keeps its link type. For
                // example, Fournisseur is stored with every key at "%nil%", and DataLoaded then
                // finds all keys unset and checks the generic box.
                _Cpt_Compte_Local.Lien = (LienCompta)avLien.SelectedItem;
                // A generic sub-family account still gets one link row with sub-family "%nil%",
                // carrying the sense and level, so that DataLoaded can tell it apart from an
                // account with real sub-families.
                if ((LienCompta)avLien.SelectedItem == LienCompta.Marchandises)
                {
                    // The old rows are cleared before the new list is passed in, so the
                    // sub-families the account had before are not kept in the collection.
                    _Cpt_Compte_Local.Cpt_LienComptaRFSs.Clear();
                    TCpt_LienComptaRFSs _Lien = new TCpt_LienComptaRFSs();
                    // Sens is copied from the account, so it must be set before this point.
                    TCpt_LienComptaRFS _RFS = new TCpt_LienComptaRFS();
                    _RFS.No_Sous_Famille = "%nil%";
                    _RFS.No_Cpt_Compte = _Cpt_Compte_Local.No_Interne;
                    _RFS.Sens = _Cpt_Compte_Local.Sens;
                    // A level other than Societe or Magasin leaves both level keys of the row
                    // untouched.
                    if ((RepCommon.LienCompte)avNiveaux.SelectedItem == RepCommon.LienCompte.Societe)
                    {
                        _RFS.No_Societe = avRechNiveaux.Choix;
                    }
                    else if ((RepCommon.LienCompte)avNiveaux.SelectedItem == RepCommon.LienCompte.Magasin)
                    {
                        _RFS.No_Magasin = avRechNiveaux.Choix;
                    }

                    _Lien.Add(_RFS);
                    _Cpt_Compte_Local.Cpt_LienComptaRFSs.Implementation(_Lien);
                }
            }
            else
            {
                // Only the key of the chosen link type is written here; its setter sets Lien and
                // resets the other keys.
                switch ((RepCommon.LienCompta)avLien.SelectedItem)
                {
                    case RepCommon.LienCompta.FClient:
                        _Cpt_Compte_Local.No_FamilleClient = avLieur.Choix;
                        break;
                    case RepCommon.LienCompta.Fournisseur:
                        _Cpt_Compte_Local.No_Fournisseur = avLieur.Choix;
                        break;
                    case RepCommon.LienCompta.Membre:
                        _Cpt_Compte_Local.No_Membre = avLieur.Choix;
                        break;
                    case RepCommon.LienCompta.TVA:
                        _Cpt_Compte_Local.No_Groupe_Taxe = avLieur.Choix;
                        break;
                    case RepCommon.LienCompta.Reglement:
                        _Cpt_Compte_Local.No_Reglement = avLieur.Choix;
                        break;
                    // Sub-family links replace the whole collection. One row is built per selected
                    // sub-family, each copying the account's internal number, sense and company or
                    // store.
                    case RepCommon.LienCompta.Marchandises:
                        // These are the same key resets as in the generic branch, so a sub-family
                        // account carries no single linked record.
                        _Cpt_Compte_Local.No_FamilleClient = "%nil%";
                        _Cpt_Compte_Local.No_Fournisseur = "%nil%";
                        _Cpt_Compte_Local.No_Groupe_Taxe = "%nil%";
                        _Cpt_Compte_Local.No_Membre = "%nil%";
                        _Cpt_Compte_Local.No_Reglement = "%nil%";
                        _Cpt_Compte_Local.Lien = (LienCompta)avLien.SelectedItem;
                        _Cpt_Compte_Local.Cpt_LienComptaRFSs.Clear();
                        TCpt_LienComptaRFSs _ListRFS = new TCpt_LienComptaRFSs();

                        // For example, two selected sub-families give two rows that share the
                        // account's internal number, sense and company or store. An empty
                        // selection leaves the collection empty, and DataLoaded later shows that
                        // account as generic.
                        foreach (string _NoSousFamille_item in avRfsListe1.GetSousFamille())
                        {
                            TCpt_LienComptaRFS _RFS = new TCpt_LienComptaRFS();
                            _RFS.No_Sous_Famille = _NoSousFamille_item;
                            _RFS.No_Cpt_Compte = _Cpt_Compte_Local.No_Interne;
                            _RFS.Sens = _Cpt_Compte_Local.Sens;
                            switch ((RepCommon.LienCompte)avNiveaux.SelectedItem)
                            {
                                case RepCommon.LienCompte.Societe:
                                    _RFS.No_Societe = avRechNiveaux.Choix;
                                    break;
                                case RepCommon.LienCompte.Magasin:
                                    _RFS.No_Magasin = avRechNiveaux.Choix;
                                    break;
                            }
                            _ListRFS.Add(_RFS);
                        }
                        _Cpt_Compte_Local.Cpt_LienComptaRFSs.Implementation(_ListRFS);
                        break;
                }
            }
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // The reference and the Quarantaine value are passed unchanged to Delete.Cpt_Compte,
            // which builds the delete instruction.
            return Delete.Cpt_Compte(reference, Quarantaine);
        }

        private void avLien_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also runs when DataLoaded sets the link type, not only when the user changes
            // it.
            _SelecteRecherche();
        }

        private void avNiveaux_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous number is cleared because it points into the other table.
            avRechNiveaux.ResetObject();
            // Any other level value leaves the lookup's table and the label as they were.
            switch ((RepCommon.LienCompte)avNiveaux.SelectedItem)
            {
                case RepCommon.LienCompte.Societe:
                    avRechNiveaux.TableToUse = RenraLix.AvRechFile.table.Societe;
                    vLNiveau.Text = LoadPack.Translate("Société");
                    break;
                case RepCommon.LienCompte.Magasin:
                    avRechNiveaux.TableToUse = RenraLix.AvRechFile.table.Magasin;
                    vLNiveau.Text = LoadPack.Translate("Magasin");
                    break;
            }
        }

        private void vGenerique_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox shares _SelecteRecherche with avLien, so the lookup and the sub-family
            // list follow both controls.
            _SelecteRecherche();
        }

        /// <summary>
        /// This one routine keeps the lookup, the sub-family list and the sense in step with the
        /// link type and the generic checkbox. It runs whenever either of them changes. The link
        /// types other than tax group and sub-family force a fixed sense and lock the combo; for
        /// example, a supplier link forces compteCredit.
        /// </summary>
        private void _SelecteRecherche()
        {
            // RechEnabled records whether the chosen link type uses avLieur; it is applied once at
            // the end, after the generic box has been taken into account.
            bool RechEnabled = true;
            // The list is disabled first and enabled again only in the Marchandises case.
            avRfsListe1.Enabled = false;
            // The current choice is cleared because it belonged to the table that was in use
            // before.
            avLieur.ResetObject();
            switch ((LienCompta)avLien.SelectedItem)
            {
                // FClient, Membre and Reglement force Vente and Fournisseur forces Achats, each
                // locking the combo; TVA and Marchandises keep the current sense and unlock it.
                case LienCompta.FClient:
                    avLieur.TableToUse = RenraLix.AvRechFile.table.FamilleClient;
                    avSens.Enabled = false;
                    avSens.SelectedItem = SensCompta.Vente;
                    break;
                case LienCompta.Fournisseur:
                    avLieur.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
                    avSens.Enabled = false;
                    avSens.SelectedItem = SensCompta.Achats;
                    break;
                case LienCompta.Membre:
                    avLieur.TableToUse = RenraLix.AvRechFile.table.Membre;
                    avSens.Enabled = false;
                    avSens.SelectedItem = SensCompta.Vente;
                    break;
                case LienCompta.TVA:
                    avLieur.TableToUse = RenraLix.AvRechFile.table.GroupeTaxe;
                    avSens.Enabled = true;
                    break;
                case LienCompta.Reglement:
                    avLieur.TableToUse = RenraLix.AvRechFile.table.ModeReglement;
                    avSens.Enabled = false;
                    avSens.SelectedItem = SensCompta.Vente;
                    break;
                case LienCompta.Marchandises:
                    RechEnabled = false;
                    // The sub-family list can be edited only for a non-generic enRubRFS account.
                    avRfsListe1.Enabled = !vGenerique.Checked;
                    avSens.Enabled = true;
                    break;
                // Aucun and any other value disable the lookup and leave avSens unchanged, whether
                // it is locked or not.
                default:
                    RechEnabled = false;
                    break;
            }
            // A generic account never has a single linked record, whatever the link type.
            avLieur.Enabled = vGenerique.Checked ? false : RechEnabled;
        }

        private void ParamComptaModif_Load(object sender, EventArgs e)
        {
            // Once the control has loaded, focus goes to the account number field.
            vCompte.Focus();
        }
    }
}
