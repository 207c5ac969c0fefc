/*
 * Edits one instalment of a payment schedule. SetBrowseContext builds the schedule and instalment
 * objects from the passed context, then loads the schedule as a background task. When that load
 * completes, bs_Loading_TraitmentComplete picks the matching instalment and fills the fields and
 * the summary totals. The amount-type combo drives DisplayMontantAPayer, which either derives the
 * amount from the schedule total or unlocks manual entry. SaveData validates the input, warns if
 * the total is exceeded, copies the fields into the instalment and sends its save instruction to
 * the replicator in a background task; on success the completion handler refreshes the calling
 * list and closes the form. SetBrowseContext must run before SaveData or any amount-type change,
 * because both read _ManageEcheancier.
 */
namespace Echeancier
{
    using Browse;
    using DesignProgress;
    using LienSGBDM;
    using LienSGBDM.UIs;
    using Listes;
    using LoadResources;
    using Parametre;
    using RepClient;
    using RepCommon;
    using RepGestionBase;
    using RepGestionBase.Replication;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TemplateObjet;
    using TemplateRecord;
    using MelnoBex;

    /// <summary>
    /// Record control for one instalment. The three Get overrides at the end give the base class
    /// its table name and its titles for creation and update.
    /// </summary>
    public class SaisieEcheance : RecordObjectControl
    {
        private IContainer components;
        private ObnoTor.AvDate avDatePaiement;
        private AvComboBoxEnum avComboBoxEnumStatutRegl;
        private AvComboBoxEnum avComboBoxEnumTypeMontant;
        private RenraLix.AvRechFile avRechFileTypeReglEcheancier;
        /// <summary>
        /// Instalment being edited. It is replaced by the loaded instance when its number matches,
        /// and SaveData fills it from the controls.
        /// </summary>
        private ManageEcheance _ManageEcheance;
        /// <summary>
        /// Schedule that owns the instalment. It supplies TotalAPayer and the summary amounts, and
        /// it is loaded in SetBrowseContext.
        /// </summary>
        private ManageEcheancier _ManageEcheancier;
        /// <summary>
        /// List received in the context and regenerated after a successful save.
        /// </summary>
        private global::Browse.Browse _BrowseToRefresh;
        private VGroupBox vGroupBoxRappels;
        private VLabel vLabelDatePaiement;
        private VLabel vLabelEchEnAttente;
        private VLabel vLabelEchPaid;
        private VLabel vLabelModeReglement;
        private VLabel vLabelMontant;
        private VLabel vLabelResteARegler;
        private VLabel vLabelStatutReglement;
        private SchemaNumericUpDown vNumericUpDownEnAttente;
        private SchemaNumericUpDown vNumericUpDownMontant;
        private SchemaNumericUpDown vNumericUpDownPaid;
        private SchemaNumericUpDown vNumericUpDownResteARegler;
        private TabPage tabPage1;
        private VTabControl vTabControlInfos;

        /// <summary>
        /// Only builds the controls; no data is read until SetBrowseContext is called.
        /// </summary>
        public SaisieEcheance()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Wired in InitializeComponent, so every change of amount type recomputes or unlocks the
        /// amount box.
        /// </summary>
        private void avComboBoxEnumTypeMontant_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayMontantAPayer();
        }

        /// <summary>
        /// Releases the designer container only when called with disposing set, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the amount box from the selected amount type, using the schedule already loaded
        /// into _ManageEcheancier.
        /// </summary>
        private void DisplayMontantAPayer()
        {
            // The cast assumes the combo holds a TypeMontant value. An empty selection would make
            // the unboxing throw.
            TypeMontant selectedItem = (TypeMontant) this.avComboBoxEnumTypeMontant.SelectedItem;
            switch (selectedItem)
            {
                case TypeMontant.Quart:
                    // Fractions are taken of TotalAPayer, the full schedule amount, not of the
                    // remaining balance, and are rounded to the user's decimal setting. Example:
                    // 1000 / 3 with two decimals gives 333.33.
                    this.vNumericUpDownMontant.Value = Math.Round(this._ManageEcheancier.TotalAPayer / 4M, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    break;

                case TypeMontant.Tiers:
                    this.vNumericUpDownMontant.Value = Math.Round(this._ManageEcheancier.TotalAPayer / 3M, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    break;

                case TypeMontant.Moitie:
                    this.vNumericUpDownMontant.Value = Math.Round(this._ManageEcheancier.TotalAPayer / 2M, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    break;

                case TypeMontant.DeuxTiers:
                    // The amount is multiplied before dividing so that only one rounding applies.
                    // Example: 1000 * 2 / 3 gives 666.67 with two decimals.
                    this.vNumericUpDownMontant.Value = Math.Round(this._ManageEcheancier.TotalAPayer * 2M / 3M, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    break;

                case TypeMontant.TroisQuarts:
                    this.vNumericUpDownMontant.Value = Math.Round(this._ManageEcheancier.TotalAPayer * 3M / 4M, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    break;

                // Copies the remaining balance as it is, without the non-negative check that is
                // applied when a new instalment is loaded.
                case TypeMontant.ResteFacture:
                    this.vNumericUpDownMontant.Value = this._ManageEcheancier.MontantResteFacture;
                    break;

                // Only these two modes enable the amount box. The fraction and remaining-balance
                // cases do not touch Enabled, so the box keeps whatever state it had before.
                case TypeMontant.SaisieDirecte:
                case TypeMontant.Pourcentage:
                    this.vNumericUpDownMontant.Enabled = true;
                    this.vNumericUpDownMontant.Focus();
                    if (selectedItem == TypeMontant.Pourcentage)
                    {
                        // In percentage mode the box shows the instalment's stored percentage,
                        // which SaveData later turns back into an amount.
                        this.vNumericUpDownMontant.Value = this._ManageEcheance.Pourcentage;
                    }
                    break;

                // Any other enum value locks the amount box.
                default:
                    this.vNumericUpDownMontant.Enabled = false;
                    break;
            }
        }

        public override void SaveData()
        {
            // If the payment method fails its check, the method returns without saving and the
            // form stays open.
            if (this.CheckData())
            {
                // Exclude this instalment's stored amount from the schedule total so that, when
                // editing, it is not counted twice against the new value. Example: total of
                // instalments 900, this one stored at 300, typed 400 gives 600 + 400 = 1000.
                decimal autresEcheances = this._ManageEcheancier.MontantTotalDesEcheances - this._ManageEcheance.Montant;
                // The amount checked against the total is computed exactly as the value stored
                // below, so the warning and the saved figure agree.
                decimal montant = (((TypeMontant) this.avComboBoxEnumTypeMontant.SelectedItem) == TypeMontant.Pourcentage) ? Math.Round(this._ManageEcheancier.TotalAPayer * this.vNumericUpDownMontant.Value / 100M, Parametre.CurrentUser.Params.Comportement.TailleDecimal) : this.vNumericUpDownMontant.Value;
                // The warning fires only when the new sum exceeds TotalAPayer. Its default button
                // is No, so pressing Enter cancels the save; answering Yes saves anyway.
                if ((this._ManageEcheancier.TotalAPayer < (autresEcheances + montant)) && (MessageBox.Show(LoadPack.Translate("Le total des montants de chaque échéance est supérieur au montant de l'échéancier à régler.\nConfirmez-vous ce choix ?"), LoadPack.Translate("Attention !"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
                {
                    return;
                }
                // In Pourcentage mode the box holds a percentage, not an amount. The percentage is
                // stored and the amount is derived from it. Example: TotalAPayer 1200 and 25 give
                // 300, rounded to TailleDecimal places.
                if (((TypeMontant) this.avComboBoxEnumTypeMontant.SelectedItem) == TypeMontant.Pourcentage)
                {
                    this._ManageEcheance.Pourcentage = this.vNumericUpDownMontant.Value;
                    this._ManageEcheance.Montant = montant;
                }
                else
                {
                    this._ManageEcheance.Montant = montant;
                }
                // These fields are copied only after the warning, so cancelling it leaves the
                // instalment object unchanged.
                this._ManageEcheance.DatePaiement = this.avDatePaiement.Date;
                this._ManageEcheance.NoTypeReglement = this.avRechFileTypeReglEcheancier.Choix;
                this._ManageEcheance.StatutPaiement = (StatutEcheance) this.avComboBoxEnumStatutRegl.SelectedItem;
                // Both handlers are attached before BeginExecute starts the work; the exception
                // thrown inside TraitmentProc reaches bs_Saving_TraitmentComplete as Error.
                DesignProgress.Traitment sauvegarde = new DesignProgress.Traitment();
                sauvegarde.TraitmentProc += delegate (Traitment Source, ProgressStats Stats)
                {
                    // The instruction is built on the worker thread. A null instruction sends
                    // nothing and still completes without error, so the list refreshes and the
                    // form closes.
                    Instruction psqlInstructionForSave = this._ManageEcheance.SaveEcheance();
                    if (psqlInstructionForSave != null)
                    {
                        RepMessage message = SGBDM.SendToReplicateur(Source, psqlInstructionForSave);
                        if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        {
                            // Any answer other than request accepted is thrown so that
                            // TraitmentComplete receives it as Error, and the form stays open.
                            throw new RepException(message);
                        }
                    }
                };
                sauvegarde.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.bs_Saving_TraitmentComplete);
                // No arguments are passed, because the worker reads _ManageEcheance directly.
                sauvegarde.BeginExecute(base.FindForm(), new object[0]);
            }
        }

        /// <summary>
        /// Runs on completion of the load started in SetBrowseContext. On error nothing is filled
        /// in, and the controls keep their designer defaults.
        /// </summary>
        private void bs_Loading_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                DateTime minValue = DateTime.MinValue;
                // A single pass both finds the instalment being edited and tracks the latest
                // payment date across all instalments, including the edited one.
                foreach (ManageEcheance _echeance in this._ManageEcheancier.Echeances)
                {
                    // An empty NoEcheance means a new instalment, so no loaded entry is matched.
                    // When one matches, the freshly loaded instance replaces the one built in
                    // SetBrowseContext.
                    if ((this._ManageEcheance.NoEcheance != "") && (_echeance.NoEcheance == this._ManageEcheance.NoEcheance))
                    {
                        this._ManageEcheance = _echeance;
                    }
                    if (_echeance.DatePaiement > minValue)
                    {
                        minValue = _echeance.DatePaiement;
                    }
                }
                // An existing instalment shows its stored values, and the tab title changes from
                // the creation text to its payment date.
                if (this._ManageEcheance.NoEcheance != "")
                {
                    this.tabPage1.Text = string.Format("Echéance du {0}", this._ManageEcheance.DatePaiement.ToShortDateString());
                    this.avDatePaiement.Date = this._ManageEcheance.DatePaiement;
                    this.vNumericUpDownMontant.Value = this._ManageEcheance.Montant;
                    this.avRechFileTypeReglEcheancier.Choix = this._ManageEcheance.NoTypeReglement;
                    this.avComboBoxEnumStatutRegl.SelectedItem = this._ManageEcheance.StatutPaiement;
                }
                else
                {
                    // A new instalment defaults to one month after the latest existing payment
                    // date. With no instalments, minValue is DateTime.MinValue, so the default
                    // becomes one month after it.
                    this.avDatePaiement.Date = minValue.AddMonths(1);
                    // A negative remaining balance (overpaid) is not proposed as the default
                    // amount.
                    if (this._ManageEcheancier.MontantResteFacture >= 0M)
                    {
                        this.vNumericUpDownMontant.Value = this._ManageEcheancier.MontantResteFacture;
                    }
                }
                // These summary boxes are read-only and are refreshed only here, so they show the
                // totals as loaded, before the current edit.
                this.vNumericUpDownPaid.Value = this._ManageEcheancier.MontantDejaPaye;
                this.vNumericUpDownEnAttente.Value = this._ManageEcheancier.MontantPasEncorePaye;
                this.vNumericUpDownResteARegler.Value = this._ManageEcheancier.MontantResteFacture;
                // The amount type always resets to direct entry after loading, so an existing
                // instalment shows its stored amount and not a recomputed fraction. The explicit
                // call that follows re-runs the mode logic even if setting SelectedItem raised no
                // event.
                this.avComboBoxEnumTypeMontant.SelectedItem = TypeMontant.SaisieDirecte;
                this.DisplayMontantAPayer();
            }
        }

        /// <summary>
        /// On error nothing happens here: the form stays open with the entered values, so they can
        /// be corrected and saved again.
        /// </summary>
        private void bs_Saving_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // The list is refreshed before the host form closes, so the new or changed
                // instalment appears at once.
                this._BrowseToRefresh.GeneListe();
                base.FindForm().Close();
            }
        }

        /// <summary>
        /// Called first by SaveData; a false result stops the save.
        /// </summary>
        protected override bool CheckData()
        {
            bool valide = true;
            // The payment method must exist in the client payment-type table. No other field is
            // checked before saving.
            if (!this.avRechFileTypeReglEcheancier.CheckMustExist(true))
            {
                valide = false;
            }
            return valide;
        }

        /// <summary>
        /// Builds both managers from the context and starts the background load. The fields show
        /// data only once bs_Loading_TraitmentComplete runs. An empty string as the first element
        /// opens a new instalment.
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            // Data must be an object array in this order: instalment number, schedule number, then
            // the Browse to refresh after saving.
            object[] contexte = (object[]) Data;
            this._ManageEcheancier = new ManageEcheancier((string) contexte[1], Parametre.CurrentUser.Params);
            // The instalment is bound to the schedule object before that schedule has been loaded;
            // the loading handler may then swap it for the loaded instance.
            this._ManageEcheance = new ManageEcheance(this._ManageEcheancier, (string) contexte[0]);
            this._BrowseToRefresh = (global::Browse.Browse) contexte[2];
            DesignProgress.Traitment chargement = new DesignProgress.Traitment();
            chargement.TraitmentProc += delegate (Traitment Source, ProgressStats Stats)
            {
                // The schedule number passed to the constructor is what is loaded here, on the
                // background thread.
                this._ManageEcheancier.LoadFromNoEcheancier(Source, SGBDM.ListeConnexions, this._ManageEcheancier.NoEcheancier);
            };
            chargement.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.bs_Loading_TraitmentComplete);
            // The load is started from the form that hosts this control, so SetBrowseContext needs
            // the control to be placed on a form already.
            chargement.BeginExecute(base.FindForm(), new object[0]);
        }

        /// <summary>
        /// Designer layout. The amount box starts disabled and the three summary boxes stay
        /// disabled. The combos take their enum type from the Enumeration strings. The tab title
        /// starts with the creation text.
        /// </summary>
        private void InitializeComponent()
        {
            this.vLabelDatePaiement = new VLabel();
            avDatePaiement = new ObnoTor.AvDate();
            avRechFileTypeReglEcheancier = new RenraLix.AvRechFile();
            this.vLabelModeReglement = new VLabel();
            this.avComboBoxEnumTypeMontant = new AvComboBoxEnum();
            this.vNumericUpDownMontant = new SchemaNumericUpDown();
            this.vLabelMontant = new VLabel();
            this.avComboBoxEnumStatutRegl = new AvComboBoxEnum();
            this.vLabelStatutReglement = new VLabel();
            this.vTabControlInfos = new VTabControl();
            this.tabPage1 = new TabPage();
            this.vGroupBoxRappels = new VGroupBox();
            this.vLabelEchPaid = new VLabel();
            this.vLabelEchEnAttente = new VLabel();
            this.vLabelResteARegler = new VLabel();
            this.vNumericUpDownPaid = new SchemaNumericUpDown();
            this.vNumericUpDownEnAttente = new SchemaNumericUpDown();
            this.vNumericUpDownResteARegler = new SchemaNumericUpDown();
            this.vTabControlInfos.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.vGroupBoxRappels.SuspendLayout();
            base.SuspendLayout();
            this.vLabelDatePaiement.AutoSize = true;
            this.vLabelDatePaiement.BackColor = Color.Transparent;
            this.vLabelDatePaiement.ForeColor = SystemColors.WindowText;
            this.vLabelDatePaiement.Location = new Point(6, 10);
            this.vLabelDatePaiement.Name = "vLabelDatePaiement";
            this.vLabelDatePaiement.Size = new Size(0x5b, 13);
            this.vLabelDatePaiement.TabIndex = 0;
            this.vLabelDatePaiement.Text = "&Date de paiement";
            avDatePaiement.BackColor = SystemColors.Control;
            avDatePaiement.DateMin = null;
            avDatePaiement.Location = new Point(110, 6);
            avDatePaiement.Name = "avDatePaiement";
            avDatePaiement.Size = new Size(0x5f, 0x15);
            avDatePaiement.TabIndex = 1;
            avRechFileTypeReglEcheancier.BackColor = SystemColors.Control;
            avRechFileTypeReglEcheancier.FormSize = new Size(0, 0);
            avRechFileTypeReglEcheancier.IgnoreRef = "";
            avRechFileTypeReglEcheancier.Location = new Point(110, 0x21);
            avRechFileTypeReglEcheancier.Name = "avRechFileTypeReglEcheancier";
            avRechFileTypeReglEcheancier.Size = new Size(0xec, 0x15);
            avRechFileTypeReglEcheancier.TabIndex = 3;
            this.avRechFileTypeReglEcheancier.TableToUse = RenraLix.AvRechFile.table.TypeReglEcheancier;
            avRechFileTypeReglEcheancier.Titre = "";
            this.vLabelModeReglement.AutoSize = true;
            this.vLabelModeReglement.BackColor = Color.Transparent;
            this.vLabelModeReglement.ForeColor = SystemColors.WindowText;
            this.vLabelModeReglement.Location = new Point(5, 0x24);
            this.vLabelModeReglement.Name = "vLabelModeReglement";
            this.vLabelModeReglement.Size = new Size(0x62, 13);
            this.vLabelModeReglement.TabIndex = 2;
            this.vLabelModeReglement.Text = "Mode de &réglement";
            this.avComboBoxEnumTypeMontant.BackColor_ligne1 = Color.FromArgb(220, 0xe8, 0xff);
            this.avComboBoxEnumTypeMontant.BackColor_ligne2 = SystemColors.Window;
            this.avComboBoxEnumTypeMontant.DrawMode = DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumTypeMontant.DropDownStyle = ComboBoxStyle.DropDownList;
            this.avComboBoxEnumTypeMontant.DropDownWidth = 0x85;
            this.avComboBoxEnumTypeMontant.Enumeration = "Echeancier.TypeMontant";
            this.avComboBoxEnumTypeMontant.ForeColor_ligne1 = SystemColors.WindowText;
            this.avComboBoxEnumTypeMontant.ForeColor_ligne2 = SystemColors.WindowText;
            this.avComboBoxEnumTypeMontant.FormattingEnabled = true;
            this.avComboBoxEnumTypeMontant.Location = new Point(110, 60);
            this.avComboBoxEnumTypeMontant.Name = "avComboBoxEnumTypeMontant";
            this.avComboBoxEnumTypeMontant.Size = new Size(130, 0x15);
            this.avComboBoxEnumTypeMontant.TabIndex = 5;
            this.avComboBoxEnumTypeMontant.SelectedIndexChanged += new EventHandler(this.avComboBoxEnumTypeMontant_SelectedIndexChanged);
            this.vNumericUpDownMontant.BackColor = SystemColors.Window;
            this.vNumericUpDownMontant.Champs = "somme";
            this.vNumericUpDownMontant.Enabled = false;
            this.vNumericUpDownMontant.FileSchema = TableSchema;
            this.vNumericUpDownMontant.ForeColor = SystemColors.WindowText;
            this.vNumericUpDownMontant.Location = new Point(0xf6, 60);
            this.vNumericUpDownMontant.Name = "vNumericUpDownMontant";
            this.vNumericUpDownMontant.Size = new Size(100, 0x15);
            this.vNumericUpDownMontant.TabIndex = 6;
            this.vLabelMontant.AutoSize = true;
            this.vLabelMontant.BackColor = Color.Transparent;
            this.vLabelMontant.ForeColor = SystemColors.WindowText;
            this.vLabelMontant.Location = new Point(5, 0x3f);
            this.vLabelMontant.Name = "vLabelMontant";
            this.vLabelMontant.Size = new Size(0x2e, 13);
            this.vLabelMontant.TabIndex = 4;
            this.vLabelMontant.Text = "&Montant";
            this.avComboBoxEnumStatutRegl.BackColor_ligne1 = Color.FromArgb(220, 0xe8, 0xff);
            this.avComboBoxEnumStatutRegl.BackColor_ligne2 = SystemColors.Window;
            this.avComboBoxEnumStatutRegl.DrawMode = DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumStatutRegl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.avComboBoxEnumStatutRegl.DropDownWidth = 0xa3;
            this.avComboBoxEnumStatutRegl.Enumeration = "RepCommon.StatutEcheance";
            this.avComboBoxEnumStatutRegl.ForeColor_ligne1 = SystemColors.WindowText;
            this.avComboBoxEnumStatutRegl.ForeColor_ligne2 = SystemColors.WindowText;
            this.avComboBoxEnumStatutRegl.FormattingEnabled = true;
            this.avComboBoxEnumStatutRegl.Location = new Point(110, 0x57);
            this.avComboBoxEnumStatutRegl.Name = "avComboBoxEnumStatutRegl";
            this.avComboBoxEnumStatutRegl.Size = new Size(0xec, 0x15);
            this.avComboBoxEnumStatutRegl.TabIndex = 8;
            this.vLabelStatutReglement.AutoSize = true;
            this.vLabelStatutReglement.BackColor = Color.Transparent;
            this.vLabelStatutReglement.ForeColor = SystemColors.WindowText;
            this.vLabelStatutReglement.Location = new Point(5, 90);
            this.vLabelStatutReglement.Name = "vLabelStatutReglement";
            this.vLabelStatutReglement.Size = new Size(0x63, 13);
            this.vLabelStatutReglement.TabIndex = 7;
            this.vLabelStatutReglement.Text = "&Statut du réglement";
            this.vTabControlInfos.Controls.Add(this.tabPage1);
            this.vTabControlInfos.Dock = DockStyle.Fill;
            this.vTabControlInfos.Location = new Point(0, 0);
            this.vTabControlInfos.Name = "vTabControlInfos";
            this.vTabControlInfos.SelectedIndex = 0;
            this.vTabControlInfos.Size = new Size(0x16e, 0x103);
            this.vTabControlInfos.TabIndex = 2;
            this.tabPage1.Controls.Add(this.vGroupBoxRappels);
            this.tabPage1.Controls.Add(this.vLabelDatePaiement);
            this.tabPage1.Controls.Add(avDatePaiement);
            this.tabPage1.Controls.Add(avRechFileTypeReglEcheancier);
            this.tabPage1.Controls.Add(this.vLabelModeReglement);
            this.tabPage1.Controls.Add(this.avComboBoxEnumTypeMontant);
            this.tabPage1.Controls.Add(this.vLabelStatutReglement);
            this.tabPage1.Controls.Add(this.vNumericUpDownMontant);
            this.tabPage1.Controls.Add(this.avComboBoxEnumStatutRegl);
            this.tabPage1.Controls.Add(this.vLabelMontant);
            this.tabPage1.Location = new Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0x166, 0xe9);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Création d'une nouvelle échéance";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.vGroupBoxRappels.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.vGroupBoxRappels.BackColor = Color.Transparent;
            this.vGroupBoxRappels.Controls.Add(this.vLabelEchPaid);
            this.vGroupBoxRappels.Controls.Add(this.vLabelEchEnAttente);
            this.vGroupBoxRappels.Controls.Add(this.vLabelResteARegler);
            this.vGroupBoxRappels.Controls.Add(this.vNumericUpDownPaid);
            this.vGroupBoxRappels.Controls.Add(this.vNumericUpDownEnAttente);
            this.vGroupBoxRappels.Controls.Add(this.vNumericUpDownResteARegler);
            this.vGroupBoxRappels.Location = new Point(6, 0x7b);
            this.vGroupBoxRappels.Name = "vGroupBoxRappels";
            this.vGroupBoxRappels.Size = new Size(0x15a, 0x68);
            this.vGroupBoxRappels.TabIndex = 9;
            this.vGroupBoxRappels.TabStop = false;
            this.vGroupBoxRappels.Text = "Rappels sur les échéances";
            this.vLabelEchPaid.AutoSize = true;
            this.vLabelEchPaid.BackColor = Color.Transparent;
            this.vLabelEchPaid.ForeColor = SystemColors.WindowText;
            this.vLabelEchPaid.Location = new Point(10, 0x18);
            this.vLabelEchPaid.Name = "vLabelEchPaid";
            this.vLabelEchPaid.Size = new Size(150, 13);
            this.vLabelEchPaid.TabIndex = 12;
            this.vLabelEchPaid.Text = "Total des échéances payées :";
            this.vLabelEchEnAttente.AutoSize = true;
            this.vLabelEchEnAttente.BackColor = Color.Transparent;
            this.vLabelEchEnAttente.ForeColor = SystemColors.WindowText;
            this.vLabelEchEnAttente.Location = new Point(10, 0x33);
            this.vLabelEchEnAttente.Name = "vLabelEchEnAttente";
            this.vLabelEchEnAttente.Size = new Size(0xa4, 13);
            this.vLabelEchEnAttente.TabIndex = 14;
            this.vLabelEchEnAttente.Text = "Total des échéances en attente :";
            this.vLabelResteARegler.AutoSize = true;
            this.vLabelResteARegler.BackColor = Color.Transparent;
            this.vLabelResteARegler.ForeColor = SystemColors.WindowText;
            this.vLabelResteARegler.Location = new Point(10, 0x4e);
            this.vLabelResteARegler.Name = "vLabelResteARegler";
            this.vLabelResteARegler.Size = new Size(0x6f, 13);
            this.vLabelResteARegler.TabIndex = 0x10;
            this.vLabelResteARegler.Text = "Ce qu'il reste à régler :";
            this.vNumericUpDownPaid.BackColor = SystemColors.Window;
            this.vNumericUpDownPaid.Champs = "somme";
            this.vNumericUpDownPaid.Enabled = false;
            this.vNumericUpDownPaid.FileSchema = TableSchema;
            this.vNumericUpDownPaid.ForeColor = SystemColors.WindowText;
            this.vNumericUpDownPaid.Location = new Point(180, 0x13);
            this.vNumericUpDownPaid.Name = "vNumericUpDownPaid";
            this.vNumericUpDownPaid.Size = new Size(0x52, 0x15);
            this.vNumericUpDownPaid.TabIndex = 13;
            this.vNumericUpDownEnAttente.BackColor = SystemColors.Window;
            this.vNumericUpDownEnAttente.Champs = "somme";
            this.vNumericUpDownEnAttente.Enabled = false;
            this.vNumericUpDownEnAttente.FileSchema = TableSchema;
            this.vNumericUpDownEnAttente.ForeColor = SystemColors.WindowText;
            this.vNumericUpDownEnAttente.Location = new Point(180, 0x2e);
            this.vNumericUpDownEnAttente.Name = "vNumericUpDownEnAttente";
            this.vNumericUpDownEnAttente.Size = new Size(0x52, 0x15);
            this.vNumericUpDownEnAttente.TabIndex = 15;
            this.vNumericUpDownResteARegler.BackColor = SystemColors.Window;
            this.vNumericUpDownResteARegler.Champs = "somme";
            this.vNumericUpDownResteARegler.Enabled = false;
            this.vNumericUpDownResteARegler.FileSchema = TableSchema;
            this.vNumericUpDownResteARegler.ForeColor = SystemColors.WindowText;
            this.vNumericUpDownResteARegler.Location = new Point(180, 0x49);
            this.vNumericUpDownResteARegler.Name = "vNumericUpDownResteARegler";
            this.vNumericUpDownResteARegler.Size = new Size(0x52, 0x15);
            this.vNumericUpDownResteARegler.TabIndex = 0x11;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.vTabControlInfos);
            base.Name = "SaisieEcheance";
            base.Size = new Size(0x16e, 0x103);
            this.vTabControlInfos.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.vGroupBoxRappels.ResumeLayout(false);
            this.vGroupBoxRappels.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Name of the table this record control works with.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "ligech";
        }

        /// <summary>
        /// Title text for creation mode.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            return "Création d'une échéance";
        }

        /// <summary>
        /// Title text for update mode, when an existing instalment is opened.
        /// </summary>
        protected override string GetTitleOnUpdate()
        {
            return "Modification d'une échéance";
        }
    }
}
