/*
 * Lets the user either accept all pricing schemes through a check box, or step through and search
 * a list of InfosTarification supplied by the caller. The selection is an index into that list,
 * with -1 meaning none. The previous and next buttons, Home/End/PageUp/PageDown, the search box
 * and SetNoTarification all move the index. Every move ends in DisplayTarification, which shows
 * the chosen number or a default text and raises DataChanged. UpdateUI enables the search box and
 * buttons only when the check box is hidden or cleared, and ResizeFromCheckBox lays the children
 * out from the check box width.
 */
using System;
using System.Collections.Generic;
using InfosReaders;
using RepGestionSQL;
using System.Windows.Forms;
using System.Drawing;
using MelnoBex;
using System.ComponentModel;

namespace RenraLix
{
    public class AvTarification : VUserControl
    {
        private IContainer components;
        private VButton vSuivant;
        private VButton vPrecedent;
        private AvRechFile avRechFileTarification;
        private VCheckBox vCheckBoxAllTarifications;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vSuivant = new MelnoBex.VButton();
            this.vPrecedent = new MelnoBex.VButton();
            this.vCheckBoxAllTarifications = new MelnoBex.VCheckBox();
            this.avRechFileTarification = new RenraLix.AvRechFile();
            this.SuspendLayout();
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vSuivant.Enabled = false;
            this.vSuivant.IconSize = 16;
            this.vSuivant.ImageFromIconPack = "sqlpc_fast";
            this.vSuivant.Location = new System.Drawing.Point(331, 0);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(21, 21);
            this.vSuivant.TabIndex = 4;
            this.vSuivant.TabStop = false;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // vPrecedent
            // 
            this.vPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vPrecedent.Enabled = false;
            this.vPrecedent.IconSize = 16;
            this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
            this.vPrecedent.Location = new System.Drawing.Point(310, 0);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(21, 21);
            this.vPrecedent.TabIndex = 3;
            this.vPrecedent.TabStop = false;
            this.vPrecedent.Click += new System.EventHandler(this.vBPrecedent_Click);
            // 
            // vCheckBoxAllTarifications
            // 
            this.vCheckBoxAllTarifications.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAllTarifications.Checked = true;
            this.vCheckBoxAllTarifications.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxAllTarifications.ImageFromIconPack = null;
            this.vCheckBoxAllTarifications.Location = new System.Drawing.Point(0, 2);
            this.vCheckBoxAllTarifications.Name = "vCheckBoxAllTarifications";
            this.vCheckBoxAllTarifications.Size = new System.Drawing.Size(135, 17);
            this.vCheckBoxAllTarifications.TabIndex = 0;
            this.vCheckBoxAllTarifications.Text = "Toutes les tarifications";
            this.vCheckBoxAllTarifications.UseVisualStyleBackColor = false;
            this.vCheckBoxAllTarifications.CheckedChanged += new System.EventHandler(this.vCheckBoxAllCriteres_CheckedChanged);
            // 
            // avRechFileTarification
            // 
            this.avRechFileTarification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileTarification.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTarification.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTarification.IgnoreRef = "";
            this.avRechFileTarification.Location = new System.Drawing.Point(141, 0);
            this.avRechFileTarification.Name = "avRechFileTarification";
            this.avRechFileTarification.Size = new System.Drawing.Size(163, 21);
            this.avRechFileTarification.TabIndex = 5;
            this.avRechFileTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
            this.avRechFileTarification.Titre = "";
            this.avRechFileTarification.DataValidated += new System.EventHandler(this.avRechFileTarification_DataValidated);
            // 
            // AvTarification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.avRechFileTarification);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Controls.Add(this.vCheckBoxAllTarifications);
            this.Name = "AvTarification";
            this.Size = new System.Drawing.Size(352, 21);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Text shown in the search box when no scheme is selected; Intitule replaces it.
        /// </summary>
        private string _DefaultValue = LoadResources.LoadPack.Translate("Toutes les tarifications");

        /// <summary>
        /// -1, or any value outside the list, means no scheme is selected.
        /// </summary>
        int _SelectedIndex = -1;
        /// <summary>
        /// The list passed to InitializeListTarifications is kept by reference, not copied, and
        /// SetNoTarification with forceUnique clears and refills that same list.
        /// </summary>
        List<InfosTarification> _Tarifications = new List<InfosTarification>();
        [Browsable(false)]
        public InfosTarification SelectedTarification
        {
            get
            {
                // Outside the valid range this returns InfosTarification.Empty instead of
                // throwing.
                if (_SelectedIndex >= 0 && _SelectedIndex < _Tarifications.Count)
                {
                    return _Tarifications[_SelectedIndex];
                }
                return InfosTarification.Empty;
            }
        }

        public AvTarification()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Changes neither the index nor the display, so an entry appears only after
        /// SetNoTarification, a Checked change or navigation.
        /// </summary>
        public void InitializeListTarifications(List<InfosTarification> tarifications)
        {
            _Tarifications = tarifications;
        }

        private void ResizeFromCheckBox(int larg)
        {
            int left;

            if (_bHideCheckBox)
            {
                // With the check box hidden, the search box starts at 0. At width 352 the buttons
                // land at 331 and 310 and the box gets 308 pixels.
                left = this.Width;
                left -= vSuivant.Width;
                vSuivant.Location = new Point(left, vSuivant.Location.Y);

                left -= vPrecedent.Width;
                vPrecedent.Location = new Point(left, vSuivant.Location.Y);

                left -= 2;

                avRechFileTarification.Location = new Point(0, avRechFileTarification.Location.Y);
                avRechFileTarification.Width = left;
            }
            else
            {
                int largeurMinimum;
                // The minimum width leaves room for the label, both buttons and a 12-pixel margin;
                // with larg 135 it is 189.
                largeurMinimum = 10 + larg + vPrecedent.Width + vSuivant.Width + 2;
                int largeurRestante = (this.Width - largeurMinimum);
                this.MinimumSize = new Size(largeurMinimum, this.MinimumSize.Height);
                vCheckBoxAllTarifications.Width = larg;

                left = this.Width;
                left -= vSuivant.Width;
                vSuivant.Location = new Point(left, vSuivant.Location.Y);

                left -= vPrecedent.Width;
                vPrecedent.Location = new Point(left, vSuivant.Location.Y);

                left -= 2;


                avRechFileTarification.Location = new Point(larg, avRechFileTarification.Location.Y);
                // The search box starts right after the label and fills the rest. With a width of
                // 352 and larg 135, largeurRestante is 163, so the box is 173 wide.
                avRechFileTarification.Width = largeurRestante + 10;
            }
        }

        private void UpdateUI()
        {
            try
            {
                this.SuspendLayout();
                // Search and navigation are usable only when the check box is hidden or cleared. A
                // hidden check box keeps its checked state, but that state is ignored here.
                bool bShowElement = _bHideCheckBox || !vCheckBoxAllTarifications.Checked;
                avRechFileTarification.Enabled = bShowElement;
                vPrecedent.Enabled = (bShowElement);
                vSuivant.Enabled = (bShowElement);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        private void avRechFileTarification_DataValidated(object sender, EventArgs e)
        {
            for (int i = 0; i < _Tarifications.Count; i++)
            {
                // If the search result is not in the list, the previous index stays in place and
                // the display is still refreshed.
                if (_Tarifications[i].NoTarification == avRechFileTarification.Choix)
                {
                    _SelectedIndex = i;
                    break;
                }
            }

            DisplayTarification();
        }

        public void SetNoTarification(string noTarification)
        {
            SetNoTarification(noTarification, false);
        }

        public void SetNoTarification(string noTarification, bool forceUnique)
        {
            // Clearing Checked runs the check box handler, which sets the index to 0 and raises
            // DataChanged once before the lookup below.
            Checked = false;
            if (forceUnique)
            {
                // The entry is looked up before the list is cleared, so the single remaining entry
                // is either the match or InfosTarification.Empty. Index 0, set through Checked
                // above, then points at it.
                InfosTarification infoTmp = GetInfoTarificationFromNo(noTarification);
                _Tarifications.Clear();
                _Tarifications.Add(infoTmp);
            }
            else
            {

                // Without a match the index stays 0 from the Checked step, so the first scheme is
                // shown.
                for (int i = 0; i < _Tarifications.Count; i++)
                {
                    if (_Tarifications[i].NoTarification == noTarification)
                    {
                        _SelectedIndex = i;
                        break;
                    }
                }
            }

            DisplayTarification();
        }

        private InfosTarification GetInfoTarificationFromNo(string noTarification)
        {
           for (int i = 0; i < _Tarifications.Count; i++)
            {
                if (_Tarifications[i].NoTarification == noTarification)
                {
                   return _Tarifications[i];
                }
            }
           return InfosTarification.Empty;
        }

        private void vCheckBoxAllCriteres_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
            // Clearing the check box selects the first scheme and focuses the search box with its
            // text selected. Checking it drops the selection to -1, so the default text is shown.
            if (!vCheckBoxAllTarifications.Checked)
            {
                _SelectedIndex = 0;
                avRechFileTarification.Focus();
                avRechFileTarification.SelectAll();
            }
            else
            {
                _SelectedIndex = -1;
            }

            DisplayTarification();
        }


        private void vBPrecedent_Click(object sender, EventArgs e)
        {
            if (_Tarifications.Count <= 0)
                return;

            // Wraps around to the last scheme. From -1 it also wraps to the last scheme.
            if (_SelectedIndex <= 0)
            {
                _SelectedIndex = _Tarifications.Count - 1;
            }
            else
            {
                _SelectedIndex--;
            }

            DisplayTarification();
        }



        private void vSuivant_Click(object sender, EventArgs e)
        {
            if (_Tarifications.Count <= 0)
                return;

            // The last entry wraps to 0, and -1 becomes 0 through the increment.
            if (_SelectedIndex == _Tarifications.Count - 1)
            {
                _SelectedIndex = 0;
            }
            else
            {
                _SelectedIndex++;
            }

            DisplayTarification();
        }

        public void OnPrecedent()
        {
            vPrecedent.PerformClick();
        }

        public void OnSuivant()
        {
            vSuivant.PerformClick();
        }
        /// <summary>
        /// True only when the latest key handled by ProcessCmdKey was one of the four navigation
        /// keys; it is reset on every call.
        /// </summary>
        private bool _ControlKeys = false;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ControlKeys
        {
            get { return _ControlKeys; }
        }
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            _ControlKeys = false;
            // Navigation keys are captured only while the check box is cleared. Otherwise, and for
            // any other key, processing goes to the base class.
            if (!this.vCheckBoxAllTarifications.Checked)
            {
                switch (keyData)
                {
                    case Keys.End:
                        _ControlKeys = true;
                        // With an empty list this gives -1, so the default text is shown.
                        _SelectedIndex = _Tarifications.Count - 1;
                        DisplayTarification();
                        return true;
                    case Keys.Home:
                        _ControlKeys = true;
                        _SelectedIndex = 0;
                        DisplayTarification();
                        return true;
                    // PageUp moves to the next scheme and PageDown to the previous one, through
                    // the buttons' click handlers.
                    case Keys.PageUp:
                        _ControlKeys = true;
                        vSuivant.PerformClick();
                        return true;
                    case Keys.PageDown:
                        _ControlKeys = true;
                        vPrecedent.PerformClick();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void DisplayTarification()
        {
            // A valid index puts the scheme number into the search box's Choix; otherwise the box
            // is reset and shows _DefaultValue. DataChanged is raised in both cases.
            if (_SelectedIndex >= 0 && _SelectedIndex < _Tarifications.Count)
            {
                avRechFileTarification.Choix = this.SelectedTarification.NoTarification;
            }
            else
            {
                avRechFileTarification.ResetObject();
                avRechFileTarification.Text = _DefaultValue;
            }
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Retourne ou définit si toutes les tarifications sont sélectionnées
        /// </summary>
        [Browsable(true)]
        [Category("Base"), Description("Retourne ou définit si toutes les tarifications sont sélectionnées")]
        public bool Checked
        {
            get
            {
                return this.vCheckBoxAllTarifications.Checked;
            }
            set
            {
                // Detaching the handler around the assignment stops the check box's own event from
                // running it; the explicit call below stands in for that event.
                this.vCheckBoxAllTarifications.CheckedChanged -= new System.EventHandler(this.vCheckBoxAllCriteres_CheckedChanged);
                this.vCheckBoxAllTarifications.Checked = value;
                this.vCheckBoxAllTarifications.CheckedChanged += new System.EventHandler(this.vCheckBoxAllCriteres_CheckedChanged);
                // The handler is called directly, once, so DataChanged fires once even when the
                // value does not change.
                vCheckBoxAllCriteres_CheckedChanged(vCheckBoxAllTarifications, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Retourne ou définit l'intitulé du checkbox
        /// </summary>
        [Browsable(true)]
        [Category("Base"), Description("Retourne ou définit l'intitulé du checkbox")]
        public string Intitule
        {
            get
            {
                return this.vCheckBoxAllTarifications.Text;
            }
            set
            {
                // An empty value restores the translated default text. The getter returns the
                // check box text, which this setter does not change.
                if (value == "")
                {
                    _DefaultValue = LoadResources.LoadPack.Translate("Toutes les tarifications");
                }
                else
                {
                    _DefaultValue = value;
                }
                // The search box text is replaced at once only when the check box is visible and
                // checked. Otherwise the new text appears at the next display with no selection.
                if (vCheckBoxAllTarifications.Checked && !_bHideCheckBox)
                {
                    avRechFileTarification.Text = _DefaultValue;
                }
            }
        }

        /// <summary>
        /// Retourne ou définit la longueur de l'intitulé du checkbox (en px)
        /// </summary>
        [Browsable(true)]
        [Category("Base"), Description("Retourne ou définit la longueur de l'intitulé du checkbox (en px)")]
        public int LongueurIntitule
        {
            get { return this.vCheckBoxAllTarifications.Width; }
            set
            {
                this.vCheckBoxAllTarifications.Width = value;
                // Re-runs the layout so the search box starts right after the check box.
                ResizeFromCheckBox(value);
            }
        }


        private bool _bHideCheckBox = false;
        /// <summary>
        /// Retourne ou définit si le checkbox doit être caché
        /// </summary>
        [Browsable(true)]
        [Category("Base"), Description("Retourne ou définit si le checkbox doit être caché")]
        public bool HideCheckBox
        {
            get { return _bHideCheckBox; }
            set
            {
                _bHideCheckBox = value;
                if (_bHideCheckBox)
                {
                    vCheckBoxAllTarifications.Hide();
                }
                else
                {
                    vCheckBoxAllTarifications.Show();
                }
                // Both the layout and the enabled state depend on the check box's visibility, so
                // both are redone.
                ResizeFromCheckBox(this.vCheckBoxAllTarifications.Width);
                UpdateUI();
            }
        }

        /// <summary>
        /// The text currently shown in the search box, either the displayed scheme or the default
        /// text.
        /// </summary>
        public string Libelle
        {
            get { return this.avRechFileTarification.Text; }
        }
        #region "Evénements"
        /// <summary>
        /// Evénement produit lors du changement de la sélection
        /// </summary>
        [Browsable(true)]
        [Category("Rensaren Event"), Description("Evénement produit lors du changement de la sélection")]
        public event EventHandler DataChanged;
        #endregion


    }
}
