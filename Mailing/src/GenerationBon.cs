/*
 * Builds gift vouchers for the members of one mailing campaign and sends them for saving as
 * replication instructions in batches. vOk_Click checks the form and packs its values into a
 * positional object array for a two-step Traitment job. traitment_TraitmentProc unpacks that
 * array, queries the campaign's members and runs an SQLReader. The reader's row callback,
 * reader_DatasTraitment, turns each row into one instruction and hands the list back through
 * ContextReturnData. The radio buttons drive _GestionRadio, which switches the amount field
 * between fixed-amount and percentage limits. The dialog closes after the job only when no error
 * is reported.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using MelnoBex;
using RepGestionBase;
using LienSGBDM;
using TemplateObjet;
using DesignProgress;
using Parametre;
using RepGestionSQL;
using GestionBase;
using RepCommon;

namespace Mailing
{
    /// <summary>
    /// Dialog that creates or updates one voucher for each member of a mailing campaign, then saves
    /// the vouchers in batches while showing progress.
    /// </summary>
    public class GenerationBon : ObnoTor.VForm
    {
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private System.ComponentModel.IContainer components;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        /// <summary>
        /// When IsUsed is false, vouchers get no validity date; vOk_Click then passes the "%nil%"
        /// marker instead of a formatted date.
        /// </summary>
        private ObnoTor.AvDateNull avDateValidite;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VRadioButton vRadioPourcentage;
        private MelnoBex.VRadioButton vRadioFixe;
        private MelnoBex.VTabPage vTabPage2;
        /// <summary>
        /// Supplies the rounding applied to percentage-based amounts only; fixed amounts go into
        /// the vouchers exactly as typed.
        /// </summary>
        private Parametrage.Controls.ControlArrondi controlArrondi1;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VLabel vLabel3;
        /// <summary>
        /// Holds either the fixed amount or the percentage, depending on the checked radio;
        /// _GestionRadio sets its range and decimal count for each mode.
        /// </summary>
        private MelnoBex.VNumericUpDown vMontPour;
        private ObnoTor.AvDate avDateFin;
        private ObnoTor.AvDate avDateDeb;
        private MelnoBex.VLabel vLabelText;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VSeparator vSeparator1;
        /// <summary>
        /// Its Choix is the currency number written to no_monnaies of every created or updated
        /// voucher.
        /// </summary>
        private RenraLix.AvRechFile avMonnaie;

        #region supporttypes
        /// <summary>
        /// Chooses how each voucher amount is found: Fix uses the entered value for every member,
        /// Pourcentage applies it to each member's purchase total between the two dates.
        /// </summary>
        private enum TypeDeBon { Fix, Pourcentage }
        #endregion

        /// <summary>
        /// These keep their empty defaults when the parameterless constructor is used.
        /// </summary>
        private string _No_EntMail = "";
        /// <summary>
        /// Becomes date_emis of every new or updated voucher.
        /// </summary>
        private DateTime _DateMailing = DateTime.MinValue;
        /// <summary>
        /// Written in lower case as the label of every voucher.
        /// </summary>
        private string _Libelle = "";

        #region Constructeur
        public GenerationBon()
        {
            InitializeComponent();

            // Setting Checked fires CheckedChanged, which sets the limits and decimals of
            // vMontPour, so this must run after InitializeComponent.
            vRadioFixe.Checked = true;
            // Starts the rounding tab from an empty rounding setting, replacing the value
            // InitializeComponent loaded from the resources.
            controlArrondi1.Arrondi = TemplateObjet.ParamsControl.TypeParametre.Arrondi.Empty();
            // Preselects the user's default currency; _CheckData still runs CheckMustExist on
            // whatever is chosen.
            avMonnaie.Choix = Parametre.CurrentUser.Params.Comportement.MonnaieDefaut;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls and their defaults exist
        /// before the campaign values are stored.
        /// </summary>
        public GenerationBon(string No_EntMail, DateTime DateMailing, string Libelle) : this()
        {
            this._No_EntMail = No_EntMail;
            this._DateMailing = DateMailing;
            this._Libelle = Libelle;
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Builds the control tree. The Cancel and OK buttons carry DialogResult values and are set
        /// as CancelButton and AcceptButton. vMontPour starts with a 0 to 100 range that
        /// _GestionRadio replaces as soon as the constructor checks vRadioFixe.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerationBon));
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.avMonnaie = new RenraLix.AvRechFile();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vMontPour = new MelnoBex.VNumericUpDown();
            this.avDateFin = new ObnoTor.AvDate();
            this.avDateDeb = new ObnoTor.AvDate();
            this.vLabelText = new MelnoBex.VLabel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vRadioPourcentage = new MelnoBex.VRadioButton();
            this.vRadioFixe = new MelnoBex.VRadioButton();
            this.avDateValidite = new ObnoTor.AvDateNull();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.controlArrondi1 = new Parametrage.Controls.ControlArrondi();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(465, 191);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 2;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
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
            this.vOk.Location = new System.Drawing.Point(384, 191);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(12, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(528, 173);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vLabel2);
            this.vTabPage1.Controls.Add(this.vSeparator1);
            this.vTabPage1.Controls.Add(this.avMonnaie);
            this.vTabPage1.Controls.Add(this.vLabel4);
            this.vTabPage1.Controls.Add(this.vLabel3);
            this.vTabPage1.Controls.Add(this.vMontPour);
            this.vTabPage1.Controls.Add(this.avDateFin);
            this.vTabPage1.Controls.Add(this.avDateDeb);
            this.vTabPage1.Controls.Add(this.vLabelText);
            this.vTabPage1.Controls.Add(this.vGroupBox1);
            this.vTabPage1.Controls.Add(this.avDateValidite);
            this.vTabPage1.Controls.Add(this.vLabel1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(520, 147);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Infomations sur les bons";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(262, 117);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(83, 21);
            this.vLabel2.TabIndex = 10;
            this.vLabel2.Text = "Monnaie";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(3, 101);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(508, 10);
            this.vSeparator1.TabIndex = 7;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // avMonnaie
            // 
            this.avMonnaie.BackColor = System.Drawing.SystemColors.Control;
            this.avMonnaie.FormSize = new System.Drawing.Size(0, 0);
            this.avMonnaie.IgnoreRef = "";
            this.avMonnaie.Location = new System.Drawing.Point(351, 117);
            this.avMonnaie.Name = "avMonnaie";
            this.avMonnaie.Size = new System.Drawing.Size(160, 21);
            this.avMonnaie.TabIndex = 11;
            this.avMonnaie.TableToUse = RenraLix.AvRechFile.table.Monnaie;
            this.avMonnaie.Titre = "";
            this.vToolTip.SetToolTip(this.avMonnaie, "Monnaie des bons crées");
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(262, 72);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(142, 21);
            this.vLabel4.TabIndex = 5;
            this.vLabel4.Text = "Date de fin";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(262, 45);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(143, 21);
            this.vLabel3.TabIndex = 3;
            this.vLabel3.Text = "Date de début";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vMontPour
            // 
            this.vMontPour.BackColor = System.Drawing.SystemColors.Window;
            this.vMontPour.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vMontPour.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vMontPour.Location = new System.Drawing.Point(410, 18);
            this.vMontPour.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vMontPour.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vMontPour.Name = "vMontPour";
            this.vMontPour.SelectionLength = 1;
            this.vMontPour.SelectionStart = 0;
            this.vMontPour.Size = new System.Drawing.Size(101, 21);
            this.vMontPour.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vMontPour, "");
            this.vMontPour.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vMontPour.ValueDouble = 0;
            this.vMontPour.ValueInt = 0;
            // 
            // avDateFin
            // 
            this.avDateFin.BackColor = System.Drawing.SystemColors.Control;
            this.avDateFin.DateMin = null;
            this.avDateFin.Location = new System.Drawing.Point(410, 72);
            this.avDateFin.Name = "avDateFin";
            this.avDateFin.Size = new System.Drawing.Size(101, 21);
            this.avDateFin.TabIndex = 6;
            this.vToolTip.SetToolTip(this.avDateFin, "Date de fin de prise en compte des achats du client");
            // 
            // avDateDeb
            // 
            this.avDateDeb.BackColor = System.Drawing.SystemColors.Control;
            this.avDateDeb.DateMin = null;
            this.avDateDeb.Location = new System.Drawing.Point(410, 45);
            this.avDateDeb.Name = "avDateDeb";
            this.avDateDeb.Size = new System.Drawing.Size(101, 21);
            this.avDateDeb.TabIndex = 4;
            this.vToolTip.SetToolTip(this.avDateDeb, "Date de début de prise en compte des achats du client");
            // 
            // vLabelText
            // 
            this.vLabelText.BackColor = System.Drawing.Color.Transparent;
            this.vLabelText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelText.Location = new System.Drawing.Point(262, 18);
            this.vLabelText.Name = "vLabelText";
            this.vLabelText.Size = new System.Drawing.Size(143, 21);
            this.vLabelText.TabIndex = 1;
            this.vLabelText.Text = "Pourcentage des ventes";
            this.vLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelText, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vRadioPourcentage);
            this.vGroupBox1.Controls.Add(this.vRadioFixe);
            this.vGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(253, 90);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Calcul du montant";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vRadioPourcentage
            // 
            this.vRadioPourcentage.AutoSize = true;
            this.vRadioPourcentage.BackColor = System.Drawing.Color.Transparent;
            this.vRadioPourcentage.Location = new System.Drawing.Point(12, 42);
            this.vRadioPourcentage.Name = "vRadioPourcentage";
            this.vRadioPourcentage.Size = new System.Drawing.Size(220, 17);
            this.vRadioPourcentage.TabIndex = 1;
            this.vRadioPourcentage.TabStop = true;
            this.vRadioPourcentage.Text = "Pourcentage des ventes entre deux dates";
            this.vToolTip.SetToolTip(this.vRadioPourcentage, "");
            this.vRadioPourcentage.UseVisualStyleBackColor = true;
            this.vRadioPourcentage.CheckedChanged += new System.EventHandler(this.vRadioPourcentage_CheckedChanged);
            // 
            // vRadioFixe
            // 
            this.vRadioFixe.AutoSize = true;
            this.vRadioFixe.BackColor = System.Drawing.Color.Transparent;
            this.vRadioFixe.Location = new System.Drawing.Point(12, 19);
            this.vRadioFixe.Name = "vRadioFixe";
            this.vRadioFixe.Size = new System.Drawing.Size(83, 17);
            this.vRadioFixe.TabIndex = 0;
            this.vRadioFixe.TabStop = true;
            this.vRadioFixe.Text = "Montant fixe";
            this.vToolTip.SetToolTip(this.vRadioFixe, "");
            this.vRadioFixe.UseVisualStyleBackColor = true;
            this.vRadioFixe.CheckedChanged += new System.EventHandler(this.vRadioFixe_CheckedChanged);
            // 
            // avDateValidite
            // 
            this.avDateValidite.BackColor = System.Drawing.SystemColors.Control;
            this.avDateValidite.IsUsed = false;
            this.avDateValidite.Location = new System.Drawing.Point(131, 118);
            this.avDateValidite.Name = "avDateValidite";
            this.avDateValidite.Size = new System.Drawing.Size(125, 20);
            this.avDateValidite.TabIndex = 9;
            this.vToolTip.SetToolTip(this.avDateValidite, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(12, 118);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(111, 20);
            this.vLabel1.TabIndex = 8;
            this.vLabel1.Text = "Date de validité";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.controlArrondi1);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(520, 147);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Arrondi";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // controlArrondi1
            // 
            this.controlArrondi1.Arrondi = ((TemplateObjet.ParamsControl.TypeParametre.Arrondi)(resources.GetObject("controlArrondi1.Arrondi")));
            this.controlArrondi1.BackColor = System.Drawing.SystemColors.Control;
            this.controlArrondi1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlArrondi1.Location = new System.Drawing.Point(0, 0);
            this.controlArrondi1.Name = "controlArrondi1";
            this.controlArrondi1.Size = new System.Drawing.Size(520, 147);
            this.controlArrondi1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.controlArrondi1, "");
            // 
            // GenerationBon
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(552, 226);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "GenerationBon";
            this.Text = "Génération de bon de commande sur mailing";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Gestion Radio
        /// <summary>
        /// Both radio handlers only delegate to _GestionRadio. CheckedChanged fires for the button
        /// losing the check as well as the one gaining it, so the method reads the final Checked
        /// state and ignores the sender.
        /// </summary>
        private void vRadioFixe_CheckedChanged(object sender, EventArgs e)
        {
            this._GestionRadio();
        }

        private void vRadioPourcentage_CheckedChanged(object sender, EventArgs e)
        {
            this._GestionRadio();
        }

        /// <summary>
        /// Reconfigures the amount label, the date pickers and the limits of vMontPour for the
        /// selected mode. When neither button is checked, no branch runs and the controls keep
        /// their current state.
        /// </summary>
        private void _GestionRadio()
        {
            //Si on a is checked on grise les dates :
            if (vRadioFixe.Checked)
            {
                this.vLabelText.Text = LoadResources.LoadPack.Translate("Montant des bons");
                this.avDateDeb.Enabled = false;
                this.avDateFin.Enabled = false;

                // A fixed amount has no upper limit and uses the user's decimal count; a
                // percentage is held between 0 and 100 with 2 decimals.
                this.vMontPour.Minimum = 0;
                this.vMontPour.Maximum = Decimal.MaxValue;
                // This is the same decimal count that reader_DatasTraitment uses when rounding
                // percentage results.
                this.vMontPour.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
            }
            else if (vRadioPourcentage.Checked)
            {
                this.vLabelText.Text = LoadResources.LoadPack.Translate("Pourcentage des ventes");
                this.avDateDeb.Enabled = true;
                this.avDateFin.Enabled = true;

                this.vMontPour.Minimum = 0;
                this.vMontPour.Maximum = 100;
                this.vMontPour.DecimalPlaces = 2;
            }
        }
        #endregion

        #region Annuler
        /// <summary>
        /// Closes without starting any work.
        /// </summary>
        private void vAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Vérification des données
        /// <summary>
        /// Runs every check instead of stopping at the first failure, so all faulty fields are
        /// marked in one pass. The result is inverted from a usual validity flag: true means
        /// invalid.
        /// </summary>
        private bool _CheckData()
        {
            bool expt = false;
            // The date order matters only in percentage mode; in fixed mode the dates are disabled
            // and ignored.
            if (this.avDateDeb.Date > this.avDateFin.Date && vRadioPourcentage.Checked)
            {
                new VCtrlHotSpot(avDateDeb, 150994952);
                expt = true;
            }
            // Zero is rejected in both modes.
            if (this.vMontPour.Value == 0)
            {
                new VCtrlHotSpot(vMontPour, 150994945);
                expt = true;
            }
            // A false result from the currency control counts as a failure; any marking of the
            // field is left to CheckMustExist itself.
            if (!avMonnaie.CheckMustExist(true))
            {
                expt = true;
            }
            return expt;
        }
        #endregion

        #region Validation
        private void vOk_Click(object sender, EventArgs e)
        {
            // _CheckData returns true when at least one check fails.
            if (this._CheckData())
            {
                return;
            }

            // Both handlers are attached before BeginExecute, so the work and its completion are
            // both routed to this form's methods.
            Traitment recherches = new Traitment();
            recherches.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_TraitmentProc);
            recherches.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);

            // Fix is the default, so the type becomes Pourcentage only when that radio is checked.
            TypeDeBon type = TypeDeBon.Fix;
            if (vRadioPourcentage.Checked) type = TypeDeBon.Pourcentage;

            // "%nil%" marks an unset validity date; reader_DatasTraitment tests for this exact
            // value.
            string date_val = "%nil%";
            // A used date is turned into SQL date text here; for new vouchers,
            // reader_DatasTraitment turns it back with FromSQLDateTime.
            if(avDateValidite.IsUsed)
                date_val = RepCommon.StringSQL.FormatSQLDate(avDateValidite.Date);

            // The background work gets the Clone result rather than the control's own instance.
            TemplateObjet.ParamsControl.TypeParametre.Arrondi paramArrondi = (TemplateObjet.ParamsControl.TypeParametre.Arrondi)controlArrondi1.Arrondi.Clone();

            // This search step is index 0 and the save step is index 1; the save step gets its
            // item count later from ChangeToStep, once the instruction list is known.
            recherches.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Recherche"),
                LoadResources.LoadPack.Translate("Recherche et calcul des bons"), false));
            recherches.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Enregistrement"),
                LoadResources.LoadPack.Translate("Enregistrement dans la base de données des bons du mailing"), true));

            // The order of this array must match the indexes read in traitment_TraitmentProc.
            recherches.BeginExecute(this,
                new object[] {
                    _No_EntMail, avMonnaie.Choix, avDateDeb.Date, avDateFin.Date, type, vMontPour.Value, date_val, _DateMailing, _Libelle, paramArrondi
                });
        }
        
        /// <summary>
        /// The dialog closes only when the work ends without error; otherwise it stays open.
        /// </summary>
        private void traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // ExceptionHandled is left as passed in, so a failed run keeps the dialog open with
            // its values.
            if (Error == null)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Unpacks the context by position, so a change of order or type in vOk_Click makes these
        /// casts fail. Both dates are unpacked even in fixed mode, where the query does not use
        /// them.
        /// </summary>
        private void traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            string No_Mailing = (string)((object[])Source.ContextDatas)[0];
            string No_Monnaie = (string)((object[])Source.ContextDatas)[1];
            DateTime dateDeb = (DateTime)((object[])Source.ContextDatas)[2];
            DateTime dateFn = (DateTime)((object[])Source.ContextDatas)[3];
            TypeDeBon type = (TypeDeBon)((object[])Source.ContextDatas)[4];
            decimal val = (decimal)((object[])Source.ContextDatas)[5];
            string dateVal = (string)((object[])Source.ContextDatas)[6];
            DateTime DateMailing = (DateTime)((object[])Source.ContextDatas)[7];
            string Libelle = (string)((object[])Source.ContextDatas)[8];
            TemplateObjet.ParamsControl.TypeParametre.Arrondi paramArrondi = (TemplateObjet.ParamsControl.TypeParametre.Arrondi)((object[])Source.ContextDatas)[9];

            // The campaign number is put inside a quoted SQL literal, so single quotes are
            // doubled; a null number becomes an empty string rather than failing.
            string No_MailingSQL = (No_Mailing ?? "").Replace("'", "''");

            string sql = "";
            // The fixed-mode query returns only three columns; reader_DatasTraitment reads the
            // purchase sum in column 3 only in percentage mode.
            if((int)type == (int)TypeDeBon.Fix)
            {//Recherche de tous les membres sans calcul du prix, car montant fixe.
                sql = String.Format(
                    "SELECT cl.no_membre, cl.no_bon, cl.no_climailing" +
                    " FROM climailing AS cl" +
                    " WHERE no_entmail = '{0}'",
                    No_MailingSQL);
            }
            else
            {
                // The LEFT JOIN keeps every campaign member, even one with no purchases in the
                // range, and the grouping gives one row per member with the purchase total in
                // column 3.
                sql = String.Format(
                    "SELECT cl.no_membre, cl.no_bon, cl.no_climailing, sum(a.pvt)" +
                    " FROM climailing AS cl" +
                    " LEFT JOIN achats AS a ON(a.no_membre = cl.no_membre AND a.date_vte >= '{1}' AND a.date_vte <= '{2}')" +
                    " WHERE no_entmail = '{0}'" +
                    " GROUP BY cl.no_membre, cl.no_bon, cl.no_climailing",
                    No_MailingSQL, RepCommon.StringSQL.FormatSQLDate(dateDeb), RepCommon.StringSQL.FormatSQLDate(dateFn));
            }

            SQLReader reader = new SQLReader(sql);
            reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
            // Set before Execute so that errors in the reader are thrown rather than kept inside
            // it.
            reader.ThrowErrors = true;
            // The order of this array must match the indexes read in reader_DatasTraitment.
            reader.Execute(Source, new object[] { type, DateMailing, Libelle, dateVal, val, No_Monnaie, paramArrondi });

            // When this list is empty, both the batch loop and the remainder block send nothing,
            // and the save step ends at zero.
            RepGestionBase.Replication.Instructions instructs = (RepGestionBase.Replication.Instructions)reader.ContextReturnData;
            // Step 1 is the second step added in vOk_Click, the save step, and its total is the
            // number of instructions to send.
            Source.Stats.ChangeToStep(1, instructs.Count);

            // A batch buffer, separate from the full list being walked; it is cleared after each
            // send.
            RepGestionBase.Replication.Instructions instrs = new RepGestionBase.Replication.Instructions();
            foreach (RepGestionBase.Replication.Instruction ins in instructs)
            {
                instrs.Add(ins);
                // Instructions are sent in batches of 10, and a failed batch stops the run with an
                // exception; batches sent before it are not undone.
                if (instrs.Count >= 10)
                {
                    RepClient.RepMessage message = SGBDM.SendToReplicateur(Source, instrs);
                    if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepGestionBase.RepException(message);
                    }
                    // This must match the batch size above, or the progress count drifts.
                    Source.Stats.CurrentNbMade += 10;
                    instrs.Clear();
                }
            }
            // Sends the remainder of fewer than 10, e.g. 23 instructions go as 10, 10 and 3.
            if (instrs.Count > 0)
            {
                RepClient.RepMessage message = SGBDM.SendToReplicateur(Source, instrs);
                if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(message);
                }
                // Adds the true remainder size rather than 10, so the made count ends equal to the
                // total given to ChangeToStep.
                Source.Stats.CurrentNbMade += instrs.Count;
                instrs.Clear();
            }
        }

        /// <summary>
        /// Receives the open query result and turns each row into one instruction: a voucher write
        /// carrying the climailing link for a member with no voucher yet, or an update of the
        /// existing bon row. Columns are read by position: 0 is no_membre, 1 is no_bon, 2 is
        /// no_climailing, and 3 is the purchase sum in percentage mode.
        /// </summary>
        private void reader_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            RepGestionBase.Replication.Instructions instrs = new RepGestionBase.Replication.Instructions();

            TypeDeBon type = (TypeDeBon)((object[])Reader.ContextDatas)[0];
            DateTime DateMailing = (DateTime)((object[])Reader.ContextDatas)[1];
            string Libelle = (string)((object[])Reader.ContextDatas)[2];
            string dateVal = (string)((object[])Reader.ContextDatas)[3];
            decimal val = (decimal)((object[])Reader.ContextDatas)[4];
            string No_Monnaie = (string)((object[])Reader.ContextDatas)[5];
            TemplateObjet.ParamsControl.TypeParametre.Arrondi paramArrondi = (TemplateObjet.ParamsControl.TypeParametre.Arrondi)((object[])Reader.ContextDatas)[6];

            while (SqlDataResult.DataReader.Read())
            {
                // Checked on every row so that a cancel request takes effect between rows.
                Reader.CancelCheck();//Verif du t de l'annulation.
                decimal montantxbons = 0;
                if ((int)type == (int)TypeDeBon.Fix)
                {
                    // In fixed mode every member gets the same entered value, with no rounding.
                    montantxbons = val;
                }
                else if (type == TypeDeBon.Pourcentage)
                {
                    // The percentage applies to the member's purchase total and is then rounded
                    // with the chosen rounding to the user's decimal count, e.g. 5 % of 240.50
                    // gives 12.025 before rounding.
                    montantxbons = paramArrondi.Round((val * SqlDataResult.DataReader.GetDecimal(3)) / 100, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                }

                // A member with no voucher yet (no_bon is null) gets a new voucher; otherwise the
                // existing voucher row is overwritten, so running the dialog again on a campaign
                // updates its vouchers instead of duplicating them.
                if (SqlDataResult.DataReader.IsDBNull(1))
                {
                    // Built only for members with a null no_bon; its write instruction is added to
                    // instrs, and the climailing update is then attached through tbon.Instruction.
                    GestionBase.ClassWrite.TBon tbon = new GestionBase.ClassWrite.TBon();
                    tbon.Date_Emis = DateMailing;
                    /* On enregistre une date seulement si elle a été remplie, sinon par
                     * convention au niveau du SQL et du GetBons du site, on enregistre DateTime.MinValue*/
                    if (dateVal != "%nil%")
                        tbon.Date_Validite = RepCommon.StringSQL.FromSQLDateTime(dateVal);
                    else
                        tbon.Date_Validite = DateTime.MinValue;
                    // The label is stored in lower case both for new vouchers and for updated
                    // ones.
                    tbon.Libelle = Libelle.ToLower();
                    tbon.Montant = montantxbons;
                    // Every voucher created here has the BonCadeaux type.
                    tbon.Type_Bon = TType_Bon.BonCadeaux;
                    tbon.No_Membre = SqlDataResult.DataReader.GetString(0);
                    tbon.No_Monnaies = No_Monnaie;

                    instrs.Add(tbon.InstructionWrite());
                    //Mise à jour de climailing
                    RepGestionBase.Replication.InstructionUpdate instr = 
                        new RepGestionBase.Replication.InstructionUpdate(
                        "climailing", new RepGestionBase.Replication.Field[]{
                            new RepGestionBase.Replication.Field("no_bon", "")
                        }, SqlDataResult.DataReader.GetString(2));
                    // The climailing update is nested in the voucher's own instruction rather than
                    // added to instrs, so it is sent together with that voucher write.
                    tbon.Instruction.Instructions.Add(instr);
                }
                else
                {
                    // Keys the update by the existing no_bon from column 1 and rewrites all six
                    // fields, including the member and the currency, with the values of this run.
                    RepGestionBase.Replication.InstructionUpdate instr = new RepGestionBase.Replication.InstructionUpdate(
                        "bon", new RepGestionBase.Replication.Field[] {
                        new RepGestionBase.Replication.Field("date_emis", DateMailing),
                        new RepGestionBase.Replication.Field("date_validite", dateVal),
                        new RepGestionBase.Replication.Field("libelle", Libelle.ToLower()),
                        new RepGestionBase.Replication.Field("montant", montantxbons),
                        new RepGestionBase.Replication.Field("no_membre", SqlDataResult.DataReader.GetString(0)),
                        new RepGestionBase.Replication.Field("no_monnaies", No_Monnaie)}
                        , SqlDataResult.DataReader.GetString(1));

                    instrs.Add(instr);
                }
            }
            // traitment_TraitmentProc reads this list back once the reader has finished.
            Reader.ContextReturnData = instrs;
        }

        #endregion
    }
}
