/*
 * Edits a BalanceClientsArgs through a sort combo box, four option check boxes and an account
 * filter. The caller assigns Args, calls Populate to load it into the controls, may call
 * ControlCheck, then reads Args back. The _Populated flag decides whether reading Args pulls
 * values from the controls or returns the stored object untouched. Assigning Args clears that
 * flag, so Populate must run again before control edits are picked up.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using EditionsSpec.BalanceClients;

namespace CronDesigner.LocalControls
{
    /// <summary>
    /// Réglages de la balance clients : tri, options et filtre des comptes. Populate porte Args dans
    /// les contrôles ; Args rend les contrôles portés dans l'objet.
    /// </summary>
    public class BalanceClientsArgsDesigner : VUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private VLabel vLabelTri;
        private AvComboBoxEnum avComboBoxEnumTri;
        private VGroupBox vGroupBoxOptions;
        private VCheckBox vCheckBoxSoldeNul;
        private VCheckBox vCheckBoxSoldeCrediteur;
        private VCheckBox vCheckBoxSoldeAvecZero;
        private VCheckBox vCheckBoxCouleur;
        private ExtractionWindow.FiltreBouton filtreBouton1;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;

        private BalanceClientsArgs _Args = new BalanceClientsArgs();
        /// <summary>
        /// True once Populate has run for the current _Args; until then the controls hold nothing
        /// that belongs to it.
        /// </summary>
        private bool _Populated;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BalanceClientsArgs Args
        {
            get
            {
                if (_Populated)
                {
                    _Args.Sort = (BalanceClientsSorts)avComboBoxEnumTri.SelectedItem;
                    // Options are rebuilt from nothing, so an unchecked box clears its flag: with
                    // only SoldeNul and Couleur checked the result is ExclureSoldeNul |
                    // AvecCouleur, whatever _Args held before.
                    BalanceClientsOptions Options = 0;
                    if (vCheckBoxSoldeNul.Checked) Options |= BalanceClientsOptions.ExclureSoldeNul;
                    if (vCheckBoxSoldeCrediteur.Checked) Options |= BalanceClientsOptions.ExclureSoldeCrediteur;
                    if (vCheckBoxSoldeAvecZero.Checked) Options |= BalanceClientsOptions.SoldeAvecZero;
                    if (vCheckBoxCouleur.Checked) Options |= BalanceClientsOptions.AvecCouleur;
                    _Args.Options = Options;
                    _Args.Filter = frontEndFilterComponent1.XMLFilter;
                }
                return _Args;
            }
            set
            {
                // A null value is replaced by a default BalanceClientsArgs, so the getter never
                // returns null.
                _Args = value ?? new BalanceClientsArgs();
                _Populated = false;
            }
        }

        public BalanceClientsArgsDesigner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Porte Args dans les contrôles.
        /// </summary>
        public void Populate()
        {
            avComboBoxEnumTri.SelectedItem = _Args.Sort;
            vCheckBoxSoldeNul.Checked = (_Args.Options & BalanceClientsOptions.ExclureSoldeNul) != 0;
            vCheckBoxSoldeCrediteur.Checked = (_Args.Options & BalanceClientsOptions.ExclureSoldeCrediteur) != 0;
            vCheckBoxSoldeAvecZero.Checked = (_Args.Options & BalanceClientsOptions.SoldeAvecZero) != 0;
            vCheckBoxCouleur.Checked = (_Args.Options & BalanceClientsOptions.AvecCouleur) != 0;
            // The account query is set first, then the saved filter is loaded, and the button menu
            // is refreshed last.
            frontEndFilterComponent1.FilterQuery("FROM compte");
            frontEndFilterComponent1.XMLFilter = _Args.Filter;
            filtreBouton1.RefreshMenu();
            _Populated = true;
        }

        /// <summary>
        /// Un tri doit être choisi.
        /// </summary>
        public bool ControlCheck()
        {
            // Only the sort is required; the options and the filter accept any value.
            if (avComboBoxEnumTri.SelectedItem == null)
            {
                new VCtrlHotSpot(avComboBoxEnumTri, 150994945);
                return false;
            }
            return true;
        }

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
            this.components = new System.ComponentModel.Container();
            this.vLabelTri = new VLabel();
            this.avComboBoxEnumTri = new AvComboBoxEnum();
            this.vGroupBoxOptions = new VGroupBox();
            this.vCheckBoxSoldeNul = new VCheckBox();
            this.vCheckBoxSoldeCrediteur = new VCheckBox();
            this.vCheckBoxSoldeAvecZero = new VCheckBox();
            this.vCheckBoxCouleur = new VCheckBox();
            this.filtreBouton1 = new ExtractionWindow.FiltreBouton();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vGroupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // vLabelTri
            // 
            this.vLabelTri.Location = new System.Drawing.Point(6, 9);
            this.vLabelTri.Name = "vLabelTri";
            this.vLabelTri.Size = new System.Drawing.Size(100, 17);
            this.vLabelTri.Text = "&Tri :";
            // 
            // avComboBoxEnumTri
            // 
            this.avComboBoxEnumTri.DropDownStyle = ComboBoxStyle.DropDownList;
            this.avComboBoxEnumTri.Enumeration = "EditionsSpec.BalanceClients.BalanceClientsSorts, EditionsSpec";
            this.avComboBoxEnumTri.Location = new System.Drawing.Point(110, 6);
            this.avComboBoxEnumTri.Name = "avComboBoxEnumTri";
            this.avComboBoxEnumTri.Size = new System.Drawing.Size(250, 21);
            this.avComboBoxEnumTri.TabIndex = 0;
            // 
            // vGroupBoxOptions
            // 
            this.vGroupBoxOptions.Controls.Add(this.vCheckBoxSoldeNul);
            this.vGroupBoxOptions.Controls.Add(this.vCheckBoxSoldeCrediteur);
            this.vGroupBoxOptions.Controls.Add(this.vCheckBoxSoldeAvecZero);
            this.vGroupBoxOptions.Controls.Add(this.vCheckBoxCouleur);
            this.vGroupBoxOptions.Location = new System.Drawing.Point(6, 36);
            this.vGroupBoxOptions.Name = "vGroupBoxOptions";
            this.vGroupBoxOptions.Size = new System.Drawing.Size(354, 110);
            this.vGroupBoxOptions.TabIndex = 1;
            this.vGroupBoxOptions.TabStop = false;
            this.vGroupBoxOptions.Text = "Options";
            // 
            // vCheckBoxSoldeNul
            // 
            this.vCheckBoxSoldeNul.Location = new System.Drawing.Point(10, 20);
            this.vCheckBoxSoldeNul.Name = "vCheckBoxSoldeNul";
            this.vCheckBoxSoldeNul.Size = new System.Drawing.Size(330, 17);
            this.vCheckBoxSoldeNul.TabIndex = 0;
            this.vCheckBoxSoldeNul.Text = "Exclure les clients au solde nul";
            // 
            // vCheckBoxSoldeCrediteur
            // 
            this.vCheckBoxSoldeCrediteur.Location = new System.Drawing.Point(10, 42);
            this.vCheckBoxSoldeCrediteur.Name = "vCheckBoxSoldeCrediteur";
            this.vCheckBoxSoldeCrediteur.Size = new System.Drawing.Size(330, 17);
            this.vCheckBoxSoldeCrediteur.TabIndex = 1;
            this.vCheckBoxSoldeCrediteur.Text = "Exclure les clients au solde créditeur";
            // 
            // vCheckBoxSoldeAvecZero
            // 
            this.vCheckBoxSoldeAvecZero.Location = new System.Drawing.Point(10, 64);
            this.vCheckBoxSoldeAvecZero.Name = "vCheckBoxSoldeAvecZero";
            this.vCheckBoxSoldeAvecZero.Size = new System.Drawing.Size(330, 17);
            this.vCheckBoxSoldeAvecZero.TabIndex = 2;
            this.vCheckBoxSoldeAvecZero.Text = "Afficher les soldes à zéro";
            // 
            // vCheckBoxCouleur
            // 
            this.vCheckBoxCouleur.Location = new System.Drawing.Point(10, 86);
            this.vCheckBoxCouleur.Name = "vCheckBoxCouleur";
            this.vCheckBoxCouleur.Size = new System.Drawing.Size(330, 17);
            this.vCheckBoxCouleur.TabIndex = 3;
            this.vCheckBoxCouleur.Text = "Édition en couleur";
            // 
            // filtreBouton1
            // 
            this.filtreBouton1.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.Normal;
            this.filtreBouton1.FilterComponent = this.frontEndFilterComponent1;
            this.filtreBouton1.Location = new System.Drawing.Point(263, 152);
            this.filtreBouton1.Name = "filtreBouton1";
            this.filtreBouton1.Size = new System.Drawing.Size(97, 33);
            this.filtreBouton1.TabIndex = 2;
            // 
            // BalanceClientsArgsDesigner
            // 
            this.Controls.Add(this.vLabelTri);
            this.Controls.Add(this.avComboBoxEnumTri);
            this.Controls.Add(this.vGroupBoxOptions);
            this.Controls.Add(this.filtreBouton1);
            this.Name = "BalanceClientsArgsDesigner";
            this.Size = new System.Drawing.Size(553, 448);
            this.vGroupBoxOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
