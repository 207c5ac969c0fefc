/*
 * Edits one row of the sous_famille table inside a tabbed record form built on RecordSQLObject.
 * OnOpeningCreation restores the last creation's lookup choices, and ReceiptSQLData fills the
 * controls from a string array read by index. Both then start LoadFamille, whose asynchronous
 * result in ReadFamille_DatasReady fills the family labels, rebuilds the combined code and
 * snapshots the data. Typing a sub-family code also rebuilds that combined code. CheckData
 * validates the fields, and the Instruction methods turn the control values into add, update or
 * delete instructions. No_Famille is not assigned in this class and feeds both the family lookup
 * and the instructions.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TemplateRecord;
using LienSGBDM;
using LienSGBDM.UIs;
using DesignProgress;
using ObnoTor;
using RenraLix;
using MelnoBex;

namespace BaseSetup
{
    /// <summary>
    /// Fiche de création et d'édition d'une sous-famille
    /// </summary>
    public class ParamRFSRFSModif : RecordSQLObject
    {
        private VGroupBox vGroupMain;
        private VLabel vLabelLibelleFamille;
        private VLabel vLabelCodeFamille;
        private VLabel vLabelFamille;
        private VGroupBox vGroupBoxSF;
        private VLabel vLabelCRFS;
        private VLabel vLabelLibelleSF;
        private SchemaTextBox vTextBoxSousFamille;
        private VLabel vLabelCodeRFS;
        private VLabel vLabelCodeSF;
        private SchemaTextBox vTextBoxCodeSF;
        private VLabel vLabelGT;
        private AvRechFile avRechercheGT;
        private VLabel vLabelTaxe;
        private AvRechFile avRechercheTVA;
        private VLabel vLabelSaison;
        private System.ComponentModel.IContainer components;
        private AvRechFile avRechercheSaison;
        private AvRechFile avRechercheEtiq;
        private VLabel vLabelEtiq;
        private ObnoTor.FormFlottante.ConteneurTabForm vContainer;
        private System.Windows.Forms.TabPage tabPage1;

        /// <summary>
        /// Family number of the sub-family, empty by default. While it stays empty, the code box
        /// does not rebuild the combined code. It goes as it stands into the add and update
        /// instructions, while LoadFamille strips its leading R and F letters before querying.
        /// </summary>
        public string No_Famille = "";
        /// <summary>
        /// Static so the last creation's choices outlive this form; OnOpeningCreation copies them
        /// into the search boxes. All four start empty, and only CheckData in creation mode sets
        /// them.
        /// </summary>
        private static string _No_Grille_Taille = "";
        private static string _No_Taxe = "";
        private static string _No_Saison = "";
        private static string _No_Etiquette = "";
        public ParamRFSRFSModif()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The two text boxes are bound to the libelle and code_sous_famille
        /// fields of TableSchema, and the etiquette search gets an extra AND condition. IdTable is
        /// set to sf.no_sous_famille, and SqlSelect is read from the form's resources. TextChanged
        /// is wired here, so any code typed or set later rebuilds the combined code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamRFSRFSModif));
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vLabelLibelleFamille = new MelnoBex.VLabel();
            this.vLabelCodeFamille = new MelnoBex.VLabel();
            this.vLabelFamille = new MelnoBex.VLabel();
            this.vGroupBoxSF = new MelnoBex.VGroupBox();
            this.avRechercheEtiq = new RenraLix.AvRechFile();
            this.vLabelEtiq = new MelnoBex.VLabel();
            this.avRechercheSaison = new RenraLix.AvRechFile();
            this.vLabelSaison = new MelnoBex.VLabel();
            this.vLabelTaxe = new MelnoBex.VLabel();
            this.avRechercheTVA = new RenraLix.AvRechFile();
            this.vLabelGT = new MelnoBex.VLabel();
            this.avRechercheGT = new RenraLix.AvRechFile();
            this.vLabelCRFS = new MelnoBex.VLabel();
            this.vLabelLibelleSF = new MelnoBex.VLabel();
            this.vTextBoxSousFamille = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelCodeRFS = new MelnoBex.VLabel();
            this.vLabelCodeSF = new MelnoBex.VLabel();
            this.vTextBoxCodeSF = new LienSGBDM.UIs.SchemaTextBox();
            this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.vGroupMain.SuspendLayout();
            this.vGroupBoxSF.SuspendLayout();
            this.vContainer.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vLabelLibelleFamille);
            this.vGroupMain.Controls.Add(this.vLabelCodeFamille);
            this.vGroupMain.Controls.Add(this.vLabelFamille);
            this.vGroupMain.Location = new System.Drawing.Point(6, 6);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(284, 44);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Famille";
            // 
            // vLabelLibelleFamille
            // 
            this.vLabelLibelleFamille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelleFamille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelLibelleFamille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelleFamille.Location = new System.Drawing.Point(86, 22);
            this.vLabelLibelleFamille.Name = "vLabelLibelleFamille";
            this.vLabelLibelleFamille.Size = new System.Drawing.Size(146, 13);
            this.vLabelLibelleFamille.TabIndex = 2;
            this.vLabelLibelleFamille.Text = "-";
            // 
            // vLabelCodeFamille
            // 
            this.vLabelCodeFamille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeFamille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelCodeFamille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeFamille.Location = new System.Drawing.Point(55, 22);
            this.vLabelCodeFamille.Name = "vLabelCodeFamille";
            this.vLabelCodeFamille.Size = new System.Drawing.Size(25, 13);
            this.vLabelCodeFamille.TabIndex = 1;
            this.vLabelCodeFamille.Text = "-";
            // 
            // vLabelFamille
            // 
            this.vLabelFamille.AutoSize = true;
            this.vLabelFamille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelFamille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelFamille.Location = new System.Drawing.Point(6, 22);
            this.vLabelFamille.Name = "vLabelFamille";
            this.vLabelFamille.Size = new System.Drawing.Size(45, 13);
            this.vLabelFamille.TabIndex = 0;
            this.vLabelFamille.Text = "Famille :";
            // 
            // vGroupBoxSF
            // 
            this.vGroupBoxSF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxSF.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSF.Controls.Add(this.avRechercheEtiq);
            this.vGroupBoxSF.Controls.Add(this.vLabelEtiq);
            this.vGroupBoxSF.Controls.Add(this.avRechercheSaison);
            this.vGroupBoxSF.Controls.Add(this.vLabelSaison);
            this.vGroupBoxSF.Controls.Add(this.vLabelTaxe);
            this.vGroupBoxSF.Controls.Add(this.avRechercheTVA);
            this.vGroupBoxSF.Controls.Add(this.vLabelGT);
            this.vGroupBoxSF.Controls.Add(this.avRechercheGT);
            this.vGroupBoxSF.Controls.Add(this.vLabelCRFS);
            this.vGroupBoxSF.Controls.Add(this.vLabelLibelleSF);
            this.vGroupBoxSF.Controls.Add(this.vTextBoxSousFamille);
            this.vGroupBoxSF.Controls.Add(this.vLabelCodeRFS);
            this.vGroupBoxSF.Controls.Add(this.vLabelCodeSF);
            this.vGroupBoxSF.Controls.Add(this.vTextBoxCodeSF);
            this.vGroupBoxSF.Location = new System.Drawing.Point(6, 56);
            this.vGroupBoxSF.Name = "vGroupBoxSF";
            this.vGroupBoxSF.Size = new System.Drawing.Size(284, 195);
            this.vGroupBoxSF.TabIndex = 1;
            this.vGroupBoxSF.TabStop = false;
            this.vGroupBoxSF.Text = "Sous-famille";
            // 
            // avRechercheEtiq
            // 
            this.avRechercheEtiq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheEtiq.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheEtiq.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheEtiq.IgnoreRef = "";
            this.avRechercheEtiq.Location = new System.Drawing.Point(101, 161);
            this.avRechercheEtiq.Name = "avRechercheEtiq";
            this.avRechercheEtiq.Size = new System.Drawing.Size(177, 21);
            this.avRechercheEtiq.SQLAddCondition = "AND TypeEtiquette = '0'";
            this.avRechercheEtiq.TabIndex = 13;
            this.avRechercheEtiq.TableToUse = RenraLix.AvRechFile.table.QuadrilleStock;
            this.avRechercheEtiq.Titre = "";
            // 
            // vLabelEtiq
            // 
            this.vLabelEtiq.AutoSize = true;
            this.vLabelEtiq.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEtiq.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEtiq.Location = new System.Drawing.Point(6, 165);
            this.vLabelEtiq.Name = "vLabelEtiq";
            this.vLabelEtiq.Size = new System.Drawing.Size(49, 13);
            this.vLabelEtiq.TabIndex = 12;
            this.vLabelEtiq.Text = "&Etiquette";
            // 
            // avRechercheSaison
            // 
            this.avRechercheSaison.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheSaison.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheSaison.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheSaison.IgnoreRef = "";
            this.avRechercheSaison.Location = new System.Drawing.Point(101, 131);
            this.avRechercheSaison.Name = "avRechercheSaison";
            this.avRechercheSaison.Size = new System.Drawing.Size(177, 21);
            this.avRechercheSaison.TabIndex = 11;
            this.avRechercheSaison.TableToUse = RenraLix.AvRechFile.table.Saison;
            this.avRechercheSaison.Titre = "";
            // 
            // vLabelSaison
            // 
            this.vLabelSaison.AutoSize = true;
            this.vLabelSaison.BackColor = System.Drawing.Color.Transparent;
            this.vLabelSaison.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelSaison.Location = new System.Drawing.Point(6, 135);
            this.vLabelSaison.Name = "vLabelSaison";
            this.vLabelSaison.Size = new System.Drawing.Size(39, 13);
            this.vLabelSaison.TabIndex = 10;
            this.vLabelSaison.Text = "Sa&ison";
            // 
            // vLabelTaxe
            // 
            this.vLabelTaxe.AutoSize = true;
            this.vLabelTaxe.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTaxe.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTaxe.Location = new System.Drawing.Point(6, 105);
            this.vLabelTaxe.Name = "vLabelTaxe";
            this.vLabelTaxe.Size = new System.Drawing.Size(31, 13);
            this.vLabelTaxe.TabIndex = 8;
            this.vLabelTaxe.Text = "&Taxe";
            // 
            // avRechercheTVA
            // 
            this.avRechercheTVA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheTVA.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheTVA.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheTVA.IgnoreRef = "";
            this.avRechercheTVA.Location = new System.Drawing.Point(101, 101);
            this.avRechercheTVA.Name = "avRechercheTVA";
            this.avRechercheTVA.Size = new System.Drawing.Size(177, 21);
            this.avRechercheTVA.TabIndex = 9;
            this.avRechercheTVA.TableToUse = RenraLix.AvRechFile.table.Taxe;
            this.avRechercheTVA.Titre = "";
            // 
            // vLabelGT
            // 
            this.vLabelGT.AutoSize = true;
            this.vLabelGT.BackColor = System.Drawing.Color.Transparent;
            this.vLabelGT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelGT.Location = new System.Drawing.Point(6, 75);
            this.vLabelGT.Name = "vLabelGT";
            this.vLabelGT.Size = new System.Drawing.Size(74, 13);
            this.vLabelGT.TabIndex = 6;
            this.vLabelGT.Text = "&Grille de tailles";
            // 
            // avRechercheGT
            // 
            this.avRechercheGT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheGT.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheGT.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheGT.IgnoreRef = "";
            this.avRechercheGT.Location = new System.Drawing.Point(101, 71);
            this.avRechercheGT.Name = "avRechercheGT";
            this.avRechercheGT.Size = new System.Drawing.Size(177, 21);
            this.avRechercheGT.TabIndex = 7;
            this.avRechercheGT.TableToUse = RenraLix.AvRechFile.table.Grille_tailles;
            this.avRechercheGT.Titre = "";
            // 
            // vLabelCRFS
            // 
            this.vLabelCRFS.AutoSize = true;
            this.vLabelCRFS.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCRFS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCRFS.Location = new System.Drawing.Point(246, 22);
            this.vLabelCRFS.Name = "vLabelCRFS";
            this.vLabelCRFS.Size = new System.Drawing.Size(10, 13);
            this.vLabelCRFS.TabIndex = 3;
            this.vLabelCRFS.Text = "-";
            // 
            // vLabelLibelleSF
            // 
            this.vLabelLibelleSF.AutoSize = true;
            this.vLabelLibelleSF.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelleSF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelleSF.Location = new System.Drawing.Point(6, 48);
            this.vLabelLibelleSF.Name = "vLabelLibelleSF";
            this.vLabelLibelleSF.Size = new System.Drawing.Size(63, 13);
            this.vLabelLibelleSF.TabIndex = 4;
            this.vLabelLibelleSF.Text = "&Sous-famille";
            // 
            // vTextBoxSousFamille
            // 
            this.vTextBoxSousFamille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxSousFamille.Champs = "libelle";
            this.vTextBoxSousFamille.FileSchema = this.TableSchema;
            this.vTextBoxSousFamille.ForceColor = false;
            this.vTextBoxSousFamille.Location = new System.Drawing.Point(101, 45);
            this.vTextBoxSousFamille.Name = "vTextBoxSousFamille";
            this.vTextBoxSousFamille.Size = new System.Drawing.Size(177, 20);
            this.vTextBoxSousFamille.TabIndex = 5;
            // 
            // vLabelCodeRFS
            // 
            this.vLabelCodeRFS.AutoSize = true;
            this.vLabelCodeRFS.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeRFS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeRFS.Location = new System.Drawing.Point(169, 22);
            this.vLabelCodeRFS.Name = "vLabelCodeRFS";
            this.vLabelCodeRFS.Size = new System.Drawing.Size(71, 13);
            this.vLabelCodeRFS.TabIndex = 2;
            this.vLabelCodeRFS.Text = "Code R.F.S. :";
            // 
            // vLabelCodeSF
            // 
            this.vLabelCodeSF.AutoSize = true;
            this.vLabelCodeSF.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeSF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeSF.Location = new System.Drawing.Point(6, 22);
            this.vLabelCodeSF.Name = "vLabelCodeSF";
            this.vLabelCodeSF.Size = new System.Drawing.Size(89, 13);
            this.vLabelCodeSF.TabIndex = 0;
            this.vLabelCodeSF.Text = "&Code sous-famille";
            // 
            // vTextBoxCodeSF
            // 
            this.vTextBoxCodeSF.Champs = "code_sous_famille";
            this.vTextBoxCodeSF.FileSchema = this.TableSchema;
            this.vTextBoxCodeSF.ForceColor = false;
            this.vTextBoxCodeSF.Location = new System.Drawing.Point(101, 19);
            this.vTextBoxCodeSF.Name = "vTextBoxCodeSF";
            this.vTextBoxCodeSF.Size = new System.Drawing.Size(62, 20);
            this.vTextBoxCodeSF.TabIndex = 1;
            this.vTextBoxCodeSF.TextChanged += new System.EventHandler(this.vTextBoxCodeSF_TextChanged);
            // 
            // vContainer
            // 
            this.vContainer.Controls.Add(this.tabPage1);
            this.vContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vContainer.Location = new System.Drawing.Point(0, 0);
            this.vContainer.Name = "vContainer";
            this.vContainer.SelectedIndex = 0;
            this.vContainer.Size = new System.Drawing.Size(304, 282);
            this.vContainer.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vGroupMain);
            this.tabPage1.Controls.Add(this.vGroupBoxSF);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(296, 255);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Informations générales";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ParamRFSRFSModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vContainer);
            this.IdTable = "sf.no_sous_famille";
            this.MinimumSize = new System.Drawing.Size(304, 282);
            this.Name = "ParamRFSRFSModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(304, 282);
            this.SqlSelect = resources.GetString("$this.SqlSelect");
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vGroupBoxSF.ResumeLayout(false);
            this.vGroupBoxSF.PerformLayout();
            this.vContainer.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Evènement generer lors de la saisie dans la zone de texte du code
        /// Permet de générer le code R.F.S.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vTextBoxCodeSF_TextChanged(object sender, EventArgs e)
        {
            // While no family number is set, the combined code label keeps its current text.
            if (No_Famille != "")
            {
                // This concatenation does not change case, unlike the one in
                // ReadFamille_DatasReady.
                this.vLabelCRFS.Text = this.vLabelCodeFamille.Text + this.vTextBoxCodeSF.Text;
            }
        }

        /// <summary>
        /// Retourne le nom de la table gérée par la fiche liée
        /// </summary>
        /// <returns></returns>
        protected override string GetSQLTableName()
        {
            // Table name handed to the base class for this record.
            return "sous_famille";
        }

        /// <summary>
        /// Retourne la priorité associer à l'objet
        /// </summary>
        /// <returns></returns>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Medium;
        }

        /// <summary>
        /// Charge le libellé de la famille associer à la sous-famille
        /// </summary>
        private void LoadFamille()
        {
            // TrimStart drops every leading 'R' and 'F' from the number, so "RF12" becomes "12".
            // Doubling the single quotes keeps a quote inside the number from ending the SQL
            // literal.
            SQLReader Reader = new SQLReader(string.Format("SELECT code_rf, libelle FROM famille WHERE no_famille = '{0}'", No_Famille.TrimStart(new char[] { 'R', 'F' }).Replace("'", "''")));
            // The handler is attached before the query starts, so ReadFamille_DatasReady receives
            // its result.
            Reader.DatasReady += new SQLReader.DataReadyEventHandler(ReadFamille_DatasReady);
            // Only starts the query against the owner of the form's window; the labels change
            // later, when DatasReady fires.
            Reader.BeginExecute(base.GetWindow().Owner);
        }

        protected override void OnOpeningCreation()
        {
            // The base opening runs first, and the family lookup and remembered choices are
            // applied on top of it.
            base.OnOpeningCreation();
            // The family lookup runs asynchronously; the remembered choices below are set before
            // its result arrives.
            LoadFamille();
            avRechercheEtiq.Choix = _No_Etiquette;
            avRechercheGT.Choix = _No_Grille_Taille;
            avRechercheSaison.Choix = _No_Saison;
            avRechercheTVA.Choix = _No_Taxe;
        }

        /// <summary>
        /// Gestionnaire d'événement en retour du chargement des informations de la famille
        /// </summary>
        private void ReadFamille_DatasReady(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // When no family row matches, the labels keep their previous text, the combined code
            // is not rebuilt and SnapData is not called.
            if (SqlDataResult.DataReader.Read())
            {
                // Only the first row is used.
                Reader.CancelCheck();
                this.vLabelCodeFamille.Text = Convert.ToString(SqlDataResult.DataReader[0]).ToUpper();
                this.vLabelLibelleFamille.Text = SqlDataResult.DataReader[1].ToString();
                // The combined code is the family code followed by the sub-family code, both in
                // upper case, so "ab" and "01" give "AB01".
                this.vLabelCRFS.Text = this.vLabelCodeFamille.Text.ToUpper() + this.vTextBoxCodeSF.Text.ToUpper();

                // Mise à jour de la source de données
                base.SnapData();
            }
        }
        /// <summary>
        /// Permet d'alimenter les zones de textes avec les données extraites grace à GestionBase.
        /// </summary>
        /// <param name="SqlData"></param>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);

            this.vGroupMain.Text = "Famille";
            // Indexes read from SqlData: 1 size grid, 2 tax, 3 label, 6 sub-family code, 7
            // sub-family label, 8 season, 9 family code, 10 family label. Items 0, 4 and 5 are not
            // read here, and the array must hold at least 11 items or indexing throws.
            this.vGroupBoxSF.Text = "Sous-famille " + SqlData[7];
            this.avRechercheGT.Choix = SqlData[1];
            this.avRechercheTVA.Choix = SqlData[2];
            this.avRechercheEtiq.Choix = SqlData[3];
            this.vLabelCRFS.Text = Convert.ToString(SqlData[6] + SqlData[7]).ToUpper();
            // Setting the code can raise vTextBoxCodeSF_TextChanged. When No_Famille is set, that
            // handler rebuilds the combined code from the family code label as it stands before
            // the lines below set it.
            this.vTextBoxCodeSF.Text = SqlData[6];
            this.vTextBoxSousFamille.Text = SqlData[7];
            this.avRechercheSaison.Choix = SqlData[8];
            this.vLabelCodeFamille.Text = Convert.ToString(SqlData[9]).ToUpper();
            this.vLabelLibelleFamille.Text = SqlData[10];

            // A non-empty reference means an existing record, so the sub-family code cannot be
            // changed after creation.
            if (this._Reference.ToString() != "")
            {
                this.vTextBoxCodeSF.Enabled = false;
            }

            // Reloads the family from the database. When a row comes back, its code and label
            // replace the values just set from SqlData.
            LoadFamille();
        }
        /// <summary>
        /// Returns true only when all four lookups pass CheckMustExist and both text boxes hold
        /// non-blank text.
        /// </summary>
        protected override bool CheckData()
        {
            // Every check runs instead of returning at the first failure, so each faulty field is
            // marked in one pass.
            bool vReturn = true;
            if (!this.avRechercheSaison.CheckMustExist(true))
            {
                vReturn = false;
            }
            if (!this.avRechercheEtiq.CheckMustExist(true))
            {
                vReturn = false;
            }
            if (!this.avRechercheGT.CheckMustExist(true))
            {
                vReturn = false;
            }
            if (!this.avRechercheTVA.CheckMustExist(true))
            {
                vReturn = false;
            }
            // Trim makes a box holding only spaces count as blank, so "  " fails while " a "
            // passes.
            if (this.vTextBoxSousFamille.Text.Trim() == "")
            {
                // The two required text boxes show the same message code when left blank.
                new VCtrlHotSpot(this.vTextBoxSousFamille, 150994945);
                vReturn = false;
            }
            if (this.vTextBoxCodeSF.Text.Trim() == "")
            {
                new VCtrlHotSpot(this.vTextBoxCodeSF, 150994945);
                vReturn = false;
            }

            // Runs whether or not validation passed. The static fields are shared by every
            // instance of this form, so the next creation in any instance starts with these
            // choices.
            if (this.IsInCreation)
            {
                _No_Etiquette = avRechercheEtiq.Choix;
                _No_Grille_Taille = avRechercheGT.Choix;
                _No_Saison = avRechercheSaison.Choix;
                _No_Taxe = avRechercheTVA.Choix;
            }

            return vReturn;
        }
        /// <summary>
        /// Add and Update pass the same nine values in the same order, with Update adding the
        /// reference at the end; a change to one list needs the same change in the other.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // The combined code shown in the label is sent as it stands, together with the typed
            // sub-family code and label.
            return GestionBase.Add.RFSRFS(this.No_Famille, this.avRechercheGT.Choix, this.avRechercheTVA.Choix, avRechercheEtiq.Choix, "%nil%", vLabelCRFS.Text, vTextBoxCodeSF.Text, vTextBoxSousFamille.Text, this.avRechercheSaison.Choix);
        }
        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.RFSRFS(this.No_Famille, this.avRechercheGT.Choix, this.avRechercheTVA.Choix, this.avRechercheEtiq.Choix, "%nil%", vLabelCRFS.Text, this.vTextBoxCodeSF.Text, this.vTextBoxSousFamille.Text, this.avRechercheSaison.Choix, reference);
        }
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // The first letter of the reference picks which delete is built: 'R', then 'F',
            // otherwise the sub-family delete. An empty reference throws here, since index 0 does
            // not exist.
            if (reference[0] == 'R')
                return GestionBase.Delete.RFSRayon(reference.TrimStart(new char[] { 'R', 'F' }), Quarantaine);
            // Worked cases: "R3" gives the rayon delete with "3", "F12" the family delete with
            // "12", and "45" the sub-family delete with "45". Because TrimStart removes every
            // leading R and F, "FR7" goes to the family delete with "7".
            if (reference[0] == 'F')
                return GestionBase.Delete.RFSFamille(reference.TrimStart(new char[] { 'R', 'F' }), Quarantaine);
            return GestionBase.Delete.RFSRFS(reference.TrimStart(new char[] { 'R', 'F' }), Quarantaine);
        }
        /// <summary>
        /// Both titles go through LoadPack.Translate rather than being returned as written.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Création d'une nouvelle sous-famille");
        }
        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.Translate("Mise à jour d'une sous-famille");
        }
    }
}
