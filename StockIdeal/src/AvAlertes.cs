/*
 * Lets the user choose either every stock alert or one alert. A check box selects all alerts. When
 * it is unticked, a search box on the alerte table and previous and next buttons pick a single
 * alert. On Load, outside design mode, a background treatment reads every no_alerte and libelle
 * pair into _Alertes. Only when that finishes without error does InitialisationDemarrage set the
 * enabled state and text. The check box, the search box and navigation all update _SelectedAlerte.
 * Consumers read Choix and Libelle when DataChanged is raised. AvantDataChanged comes only from
 * the check box path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelnoBex;
using System.ComponentModel;
using RenraLix;
using Listes;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;

namespace StockIdeal
{
    public partial class AvAlertes : VUserControl, IHotModifiableCtrl
    {
        /// <summary>
        /// One row of the alerte table. no_alerte is kept as the text returned by GetString, and
        /// avSimpleMag1_ValideSelection compares it by string equality with the search box's Choix.
        /// </summary>
        public class Alerte
        {
            public string libelle = "";
            public string no_alerte = "";
            public Alerte(string no_alerte, string lib)
            {
                this.no_alerte = no_alerte;
                this.libelle = lib;
            }
        }

        /// <summary>
        /// Filled only by AvAlertes_Load, in the order rows come back from a query without ORDER
        /// BY, and that order drives previous, next, Home and End. It stays empty until the
        /// background load completes, so navigation before then selects nothing.
        /// </summary>
        private List<Alerte> _Alertes = new List<Alerte>();

        /// <summary>
        /// Null when the check box selects all alerts or when no single alert has been picked yet;
        /// Choix then returns "0".
        /// </summary>
        private Alerte _SelectedAlerte = null;
        /// <summary>
        /// Text put in the search box while all alerts are selected; Intitule can replace it.
        /// </summary>
        private string _DefaultValue = LoadResources.LoadPack.Translate("T&outes les alertes");
        #region Gestion des events

        /// <summary>
        /// Evénement produit lors d'un changement de la valeur 
        /// </summary>
        [Description("Evénement produit lors du changement de la sélection")]
        [Browsable(true)]
        [Category("Rensaren Event")]
        public event System.EventHandler DataChanged;

        /// <summary>
        /// Raised from the check box handler before _SelectedAlerte is cleared and before the
        /// search box text changes, so a handler still sees the previous Choix.
        /// </summary>
        [Description("Evénement produit avant le changement de la sélection")]
        [Browsable(true)]
        [Category("Rensaren Event")]
        public event System.EventHandler AvantDataChanged;
        #endregion

        #region Propriétés
        
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Base")]
        [Description("Retourne ou définit si tous les alertes sont sélectionnées")]
        public bool Checked
        {
            get { return this.vCheckBox1.Checked; }
            set
            {
                // Only a real change runs the handler, so assigning the current value raises
                // neither AvantDataChanged nor DataChanged.
                if (this.vCheckBox1.Checked != value)
                {
                    this.vCheckBox1.Checked = value;
                    vCheckBox1_CheckedChanged(this.vCheckBox1, System.EventArgs.Empty);
                }
            }
        }


        private bool _bHideCheckBox = false;
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Base")]
        [Description("Retourne ou définit si le checkbox de sélection de toutes les alertes doit être caché")]
        public bool HideCheckBox
        {
            get { return _bHideCheckBox; }
            set
            {
                // When hidden, the search box takes all the width left of the buttons. _UpdateUI
                // then enables the search box and buttons whatever the check box state, because a
                // hidden check box can no longer be unticked.
                _bHideCheckBox = value;
                if (_bHideCheckBox)
                {
                    this.vCheckBox1.Visible = false;
                    this.vCheckBox1.TabStop = false;
                    ResizeFromCheckBox(0);
                }
                else
                {
                    this.vCheckBox1.Visible = true;
                    this.vCheckBox1.TabStop = true;
                    ResizeFromCheckBox(this.vCheckBox1.Width);
                }
                _UpdateUI();
                this.Invalidate();
            }

        }

        [DefaultValue("Tous les Alertes")]
        [Browsable(true)]
        [Category("Base")]
        [Description("Retourne ou définit l'intitulé du checkbox")]
        public string Intitule
        {
            get { return this.vCheckBox1.Text; }
            set
            {
                // An empty string restores the translated default instead of leaving the check box
                // label blank.
                if (value == "")
                    _DefaultValue = LoadResources.LoadPack.Translate("T&outes les alertes");
                else
                    _DefaultValue = value;

                this.vCheckBox1.Text = _DefaultValue;

                // The search box mirrors the label only in all-alerts mode; otherwise it keeps the
                // chosen alert's text.
                if (this.vCheckBox1.Checked)
                    this.avSimpleMag1.Text = FormatString.FiltreEtCommercial(_DefaultValue);
            }
        }

        [DefaultValue((int)124)]
        [Browsable(true)]
        [Category("Base")]
        [Description("Retourne ou définit la longueur de l'intitulé du checkbox (en px)")]
        public int LongueurIntitule
        {
            get { return this.vCheckBox1.Width; }
            set
            {
                // Setting the width also moves and resizes the search box and buttons through
                // ResizeFromCheckBox.
                this.vCheckBox1.Width = value;
                ResizeFromCheckBox(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public string Choix
        {
            get
            {
                // "0" stands for no single alert, which includes the all-alerts mode.
                if (_SelectedAlerte != null)
                    return _SelectedAlerte.no_alerte;
                else
                    return "0";
            }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Libelle
        {
            // In all-alerts mode this is the check box label after FiltreEtCommercial, not an
            // alert libelle.
            get { return this.avSimpleMag1.Text; }
        }
        #endregion

        #region Constructeur

        public AvAlertes()
        {
            InitializeComponent();
            // Fixed width and height styles stop the control from being resized through the
            // automatic scaling that uses those styles.
            this.SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.avSimpleMag1.Champ = "libelle";
            // Starting ticked opens the control in all-alerts mode, so Choix returns "0" until a
            // single alert is picked.
            this.vCheckBox1.Checked = true;
        }

        #endregion

        /// <summary>
        /// Lays controls out from the right edge: vSuivant flush right, vPrecedent to its left,
        /// then a 2 px gap before the search box. A width of 0 means no check box, and the search
        /// box then starts at x = 0.
        /// </summary>
        private void ResizeFromCheckBox(int larg)
        {
            if (larg == 0)
            {
                //Position des boutons en fonction de la largeur
                int x;
                x = this.Width;
                x -= this.vSuivant.Width;
                this.vSuivant.Location = new System.Drawing.Point(x, this.vSuivant.Location.Y);
                x -= this.vPrecedent.Width;
                this.vPrecedent.Location = new System.Drawing.Point(x, this.vPrecedent.Location.Y);
                x -= 2;

                this.avSimpleMag1.Location = new System.Drawing.Point(0, this.avSimpleMag1.Location.Y);
                this.avSimpleMag1.Width = x;
            }
            else
            {
                // Example with Width 273, larg 110 and 21 px buttons: width = 10+110+21+21+2 =
                // 164, x = 109, MinimumSize width 164, vSuivant at 252, vPrecedent at 231.
                int width = 10 + larg + vPrecedent.Width + vSuivant.Width + 2;
                int x = this.Width - width;
                this.MinimumSize = new System.Drawing.Size(width, this.MinimumSize.Height);


                //Resize de la boite de saisie
                //largeur mini: 10+CheckBox+Bouton1+Bouton2+2
                this.vCheckBox1.Width = larg;

                //Position des boutons en fonction de la largeur
                int xx;
                xx = this.Width;
                xx -= this.vSuivant.Width;
                this.vSuivant.Location = new System.Drawing.Point(xx, this.vSuivant.Location.Y);
                xx -= this.vPrecedent.Width;
                this.vPrecedent.Location = new System.Drawing.Point(xx, this.vPrecedent.Location.Y);
                xx -= 2;                
                this.avSimpleMag1.Location = new System.Drawing.Point(larg, this.avSimpleMag1.Location.Y);
                // Continuing the example, the box runs from 110 with width 119 and ends at 229, 2
                // px before vPrecedent. In general larg + (Width - width) + 10 always lands on
                // Width minus both buttons minus 2.
                this.avSimpleMag1.Width = x + 10;
            }
        }

        private void _UpdateUI()
        {
            try
            {
                this.SuspendLayout();
                // The search box and buttons are usable when the check box is hidden or unticked.
                bool bDisableGoKit = (_bHideCheckBox || !this.vCheckBox1.Checked);
                this.avSimpleMag1.Enabled = bDisableGoKit;
                this.vPrecedent.Enabled = bDisableGoKit;
                this.vSuivant.Enabled = bDisableGoKit;
            }
            finally
            {
                // The finally block resumes layout even if setting Enabled throws.
                this.ResumeLayout();
            }
        }

        #region Evènements
        /// <summary>
        /// Enables navigation exactly when the box is unticked. Ticking clears the selection and
        /// shows the label; unticking raises DataChanged only once an alert has already been
        /// selected.
        /// </summary>
        private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.vPrecedent.Enabled = !this.vCheckBox1.Checked;
            this.vSuivant.Enabled = !this.vCheckBox1.Checked;
            this.avSimpleMag1.Enabled = !this.vCheckBox1.Checked;
            if (AvantDataChanged != null)
                AvantDataChanged(this, System.EventArgs.Empty);
            if (!this.vCheckBox1.Checked)
            // Sélection d'un niveau d'alerte
            {
                // Outside design mode, unticking with nothing selected yet returns before
                // DataChanged, so listeners never see Choix "0" as a single-alert choice.
                if (!Parametre.Params.DesignMode)  //Pour éviter l'appel en designmode
                    if (this._SelectedAlerte == null)
                        return;
            }
            else
            {// Sélection de toutes les alertes
                this._SelectedAlerte = null;
                this.avSimpleMag1.Text = FormatString.FiltreEtCommercial(_DefaultValue);
            }
            if (DataChanged != null)
                DataChanged(this, System.EventArgs.Empty);
        }


        private bool _Test = false;

        /// <summary>
        /// Wired to both EvFinRecherche and DataValidated of the search box. It looks up the alert
        /// whose no_alerte equals the search box Choix. If none matches, the previous
        /// _SelectedAlerte is kept, yet DataChanged is still raised.
        /// </summary>
        private void avSimpleMag1_ValideSelection(object sender, EventArgs e)
        {
            if (!_Test)
            {
                // The _Test flag drops nested calls. A DataChanged handler that makes the search
                // box validate again therefore cannot re-enter this method.
                _Test = true;

                foreach (Alerte a in _Alertes)
                {
                    if (a.no_alerte == this.avSimpleMag1.Choix)
                    {
                        _SelectedAlerte = a;
                        break;
                    }
                }

                if (DataChanged != null)
                    DataChanged(this, System.EventArgs.Empty);

                _Test = false;
            }
        }

        /// <summary>
        /// Steps back one place in _Alertes. With nothing selected it goes to the first alert, as
        /// vSuivant does.
        /// </summary>
        private void vPrecedent_Click(object sender, EventArgs e)
        {
            if (this._SelectedAlerte != null)
            {
                if (this._Alertes.Contains(_SelectedAlerte))
                {
                    int index = this._Alertes.IndexOf(_SelectedAlerte);
                    // At index 0 the selection stays on the first alert, with no wrap-around.
                    if (index > 0)
                    {
                        this._SelectedAlerte = (Alerte)this._Alertes[index - 1];
                        this.avSimpleMag1.Choix = _SelectedAlerte.no_alerte;
                    }
                }
            }
            else
            {
                if (this._Alertes.Count > 0)
                {
                    this._SelectedAlerte = (Alerte)this._Alertes[0];
                    this.avSimpleMag1.Choix = _SelectedAlerte.no_alerte;
                }
            }
        }

        private void vSuivant_Click(object sender, EventArgs e)
        {
            if (this._SelectedAlerte != null)
            {
                if (this._Alertes.Contains(_SelectedAlerte))
                {
                    int index = this._Alertes.IndexOf(_SelectedAlerte);
                    // At the last index the selection stays put; for 3 alerts, index 2 fails 2 <
                    // 2.
                    if (index >= 0 && index < this._Alertes.Count - 1)
                    {
                        this._SelectedAlerte = (Alerte)this._Alertes[index + 1];
                        this.avSimpleMag1.Choix = _SelectedAlerte.no_alerte;
                    }
                }
            }
            else
            {
                if (this._Alertes.Count > 0)
                {
                    this._SelectedAlerte = (Alerte)this._Alertes[0];
                    this.avSimpleMag1.Choix = _SelectedAlerte.no_alerte;
                }
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Runs after the alerts are loaded and uses the same enable rule as _UpdateUI. It either
        /// selects the search box text for editing or shows the all-alerts label.
        /// </summary>
        private void InitialisationDemarrage()
        {
            this.vPrecedent.Enabled = _bHideCheckBox || !this.vCheckBox1.Checked;
            this.vSuivant.Enabled = _bHideCheckBox || !this.vCheckBox1.Checked;
            this.avSimpleMag1.Enabled = _bHideCheckBox || !this.vCheckBox1.Checked;

            if (!this.vCheckBox1.Checked)
            {
                // Sélection d'un niveau d'alerte
                this.avSimpleMag1.SelectAll();
            }
            else
            {// Sélection de toutes les alertes
                this.avSimpleMag1.Text = FormatString.FiltreEtCommercial(_DefaultValue);
            }
        }

        /// <summary>
        /// Home and End jump to the first and last alert. PageUp clicks vSuivant and PageDown
        /// clicks vPrecedent.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            switch (keyData)
            {
                case System.Windows.Forms.Keys.Home:
                    // Home and End push the new choice to the search box through Choix, like the
                    // buttons. They are left to the search box while it has focus or while
                    // navigation is disabled.
                    if (this.avSimpleMag1.ContainsFocus || !this.vPrecedent.Enabled)
                        break;
                    if (_Alertes.Count > 0)
                    {
                        _SelectedAlerte = (Alerte)_Alertes[0];
                        this.avSimpleMag1.Choix = _SelectedAlerte.no_alerte;
                    }
                    // The key is consumed even when _Alertes is empty, so it does not reach the
                    // base handler.
                    return true;
                case System.Windows.Forms.Keys.End:
                    if (this.avSimpleMag1.ContainsFocus || !this.vPrecedent.Enabled)
                        break;
                    if (_Alertes.Count > 0)
                    {
                        _SelectedAlerte = (Alerte)_Alertes[(_Alertes.Count - 1)];
                        this.avSimpleMag1.Choix = _SelectedAlerte.no_alerte;
                    }
                    return true;
                case System.Windows.Forms.Keys.PageUp:
                    vSuivant.PerformClick();
                    return true;
                case System.Windows.Forms.Keys.PageDown:
                    vPrecedent.PerformClick();
                    return true;
                default:
                    break;

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Méthodes interfaces

        /// <summary>
        /// These methods forward to the search box, except OnDataChanged, which lets a caller raise
        /// DataChanged without any change of selection.
        /// </summary>
        public void SelectToCorrect()
        {
            this.avSimpleMag1.SelectToCorrect();
        }

        public void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, System.EventArgs.Empty);
        }

        public bool CheckMustExist(bool bAlert)
        {
            return this.avSimpleMag1.CheckMustExist(bAlert);
        }

        public void ResetObject()
        {
            this.avSimpleMag1.ResetObject();
        }

        #endregion
        #endregion

        /// <summary>
        /// Loading is skipped in design mode. Otherwise the query runs through a DesignProgress
        /// treatment started with the parent form, and the rest of the setup waits for its
        /// completion callback.
        /// </summary>
        private void AvAlertes_Load(object sender, EventArgs e)
        {
            if (Parametre.Params.DesignMode)
                return;

            DesignProgress.Traitment Tr = new DesignProgress.Traitment();
            Tr.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
            {
                // Each row adds one Alerte to _Alertes, which is appended to and not cleared
                // first.
                SQLDirectReader Trait = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT no_alerte, libelle FROM alerte");
                Trait.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Alerte Al = new Alerte(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));
                        this._Alertes.Add(Al);
                    }
                };
                Trait.Execute(Source);
            };
            Tr.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                // When loading fails, InitialisationDemarrage is skipped, so the controls keep the
                // state set by the constructor and the designer.
                if (Error != null)
                    return;
                InitialisationDemarrage();
            };
            Tr.BeginExecute(this.FindForm());
        }
    }
}
