/*
 * Edits a CronArgsFactures built lazily from the current user's default options. Each read of
 * Options writes the controls into that one stored object and returns it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using RepGestionBase.Utilitaire.TacheCron;

namespace CronDesigner.LocalControls
{
    /// <summary>
    /// Réglages de l'édition des factures clients (034 Clients.Factures.Factures) : tri, photo,
    /// clients avec achats, factures au solde non nul. Options part des réglages de l'utilisateur
    /// (BillingLikeBuilder.GetDefaultOptions) et y porte les choix des contrôles.
    /// </summary>
    public class FacturesConfigurator : VUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private VLabel vLabelTri;
        private AvComboBoxEnum avComboBoxEnumTri;
        private VLabel vLabelPhoto;
        private AvComboBoxEnum avComboBoxEnumPhoto;
        private VCheckBox vCheckBoxAvecAchat;
        private VCheckBox vCheckBoxSoldeNonNul;

        private CronArgsFactures _Options;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CronArgsFactures Options
        {
            get
            {
                // Created on the first read only; later reads return the same instance with the
                // latest control values.
                if (_Options == null)
                    _Options = EditionsSpec.Facture.BillingLikeBuilder.GetDefaultOptions(Parametre.CurrentUser.Params);
                // A combo box with no selection leaves the default sort or photo in place, while
                // both check boxes always overwrite their flags.
                if (avComboBoxEnumTri.SelectedItem != null)
                    _Options.Sorting = (CronArgsFactures.FacturesSortMethods)avComboBoxEnumTri.SelectedItem;
                if (avComboBoxEnumPhoto.SelectedItem != null)
                    _Options.TypePhoto = (CronArgsFactures.PhotoFacture)avComboBoxEnumPhoto.SelectedItem;
                _Options.SeulementClientAvecAchat = vCheckBoxAvecAchat.Checked;
                _Options.SeulementFactureAvecSoldeNonNul = vCheckBoxSoldeNonNul.Checked;
                // The same reference is returned each time, so an object kept by a caller changes
                // on the next read.
                return _Options;
            }
        }

        public FacturesConfigurator()
        {
            InitializeComponent();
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
            this.vLabelPhoto = new VLabel();
            this.avComboBoxEnumPhoto = new AvComboBoxEnum();
            this.vCheckBoxAvecAchat = new VCheckBox();
            this.vCheckBoxSoldeNonNul = new VCheckBox();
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
            this.avComboBoxEnumTri.Enumeration = "RepGestionBase.Utilitaire.TacheCron.CronArgsFactures+FacturesSortMethods, RepGestionBase";
            this.avComboBoxEnumTri.Location = new System.Drawing.Point(110, 6);
            this.avComboBoxEnumTri.Name = "avComboBoxEnumTri";
            this.avComboBoxEnumTri.Size = new System.Drawing.Size(250, 21);
            this.avComboBoxEnumTri.TabIndex = 0;
            // 
            // vLabelPhoto
            // 
            this.vLabelPhoto.Location = new System.Drawing.Point(6, 36);
            this.vLabelPhoto.Name = "vLabelPhoto";
            this.vLabelPhoto.Size = new System.Drawing.Size(100, 17);
            this.vLabelPhoto.Text = "&Photo :";
            // 
            // avComboBoxEnumPhoto
            // 
            this.avComboBoxEnumPhoto.DropDownStyle = ComboBoxStyle.DropDownList;
            this.avComboBoxEnumPhoto.Enumeration = "RepGestionBase.Utilitaire.TacheCron.CronArgsFactures+PhotoFacture, RepGestionBase";
            this.avComboBoxEnumPhoto.Location = new System.Drawing.Point(110, 33);
            this.avComboBoxEnumPhoto.Name = "avComboBoxEnumPhoto";
            this.avComboBoxEnumPhoto.Size = new System.Drawing.Size(250, 21);
            this.avComboBoxEnumPhoto.TabIndex = 1;
            // 
            // vCheckBoxAvecAchat
            // 
            this.vCheckBoxAvecAchat.Checked = true;
            this.vCheckBoxAvecAchat.Location = new System.Drawing.Point(10, 64);
            this.vCheckBoxAvecAchat.Name = "vCheckBoxAvecAchat";
            this.vCheckBoxAvecAchat.Size = new System.Drawing.Size(350, 17);
            this.vCheckBoxAvecAchat.TabIndex = 2;
            this.vCheckBoxAvecAchat.Text = "Seulement les clients avec achats";
            // 
            // vCheckBoxSoldeNonNul
            // 
            this.vCheckBoxSoldeNonNul.Location = new System.Drawing.Point(10, 86);
            this.vCheckBoxSoldeNonNul.Name = "vCheckBoxSoldeNonNul";
            this.vCheckBoxSoldeNonNul.Size = new System.Drawing.Size(350, 17);
            this.vCheckBoxSoldeNonNul.TabIndex = 3;
            this.vCheckBoxSoldeNonNul.Text = "Seulement les factures au solde non nul";
            // 
            // FacturesConfigurator
            // 
            this.Controls.Add(this.vLabelTri);
            this.Controls.Add(this.avComboBoxEnumTri);
            this.Controls.Add(this.vLabelPhoto);
            this.Controls.Add(this.avComboBoxEnumPhoto);
            this.Controls.Add(this.vCheckBoxAvecAchat);
            this.Controls.Add(this.vCheckBoxSoldeNonNul);
            this.Name = "FacturesConfigurator";
            this.Size = new System.Drawing.Size(553, 448);
            this.ResumeLayout(false);
        }
    }
}
