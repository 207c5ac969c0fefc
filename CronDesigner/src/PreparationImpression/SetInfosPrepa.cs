/*
 * Dialog that gathers the options of a print preparation: a message, a destination store or all
 * concerned stores, a per-brand flag and one format per label type. The parameterised constructor
 * builds one label and one enum combo for each entry of the given dictionary, stacked in the
 * formats group box. Closing with OK writes each chosen format into the caller's FormatPlanche
 * objects and fills Options. Combo choices and the brand flag are also loaded from and saved to
 * the current user's settings under the form's save name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MelnoBex.Templates;
using MelnoBex;
using RenraLix;
using EditionsSpec.Etiquettes;

namespace CronDesigner.PreparationImpression
{
    public partial class SetInfosPrepa : ObnoTor.VForm
    {
        /// <summary>
        /// Caller's dictionary, kept so FormClosing can write the chosen formats into its entries;
        /// it stays null when the parameterless constructor is used.
        /// </summary>
        private Dictionary<string, FormatPlanche> _Formats;

        public SetInfosPrepa()
        {
            InitializeComponent();
        }

        public SetInfosPrepa(Dictionary<string, FormatPlanche> Params) : this()
        {
            this.vTextBoxMsgContent.Lines = TemplateObjet.API.FormatString.TransformIntoLines(LoadResources.LoadPack.Translate("Bonjour,\nIl y a de nouveaux travaux d'édition qui attendent d'être imprimés dans vos <rensaren href=\"Préparations d'impression\">préparations d'impression</rensaren>."));

            // Rows start 15 pixels down and step by 22, so the third row sits at y = 59.
            int y = 15;
            _Formats = Params;

            VLabel lbl;
            AvComboBoxEnum enume;
            foreach (KeyValuePair<string, FormatPlanche> fmt in Params)
            {
                lbl = new MelnoBex.VLabel();
                lbl.Text = TemplateObjet.API.FormatString.Style(fmt.Value.LibelleEtiquette);
                lbl.AutoSize = false;
                lbl.Size = new Size(95, lbl.Height);
                lbl.AutoEllipsis = true;
                lbl.Location = new Point(5, y);

                enume = new AvComboBoxEnum();
                enume.Enumeration = "EditionsSpec.Etiquettes.TypeFormatPlanche";
                enume.Location = new Point(100, y);
                // The combo fills the group width minus the 100-pixel label column and a 10-pixel
                // margin; with the designer width of 268 that is 158 pixels.
                enume.Size = new Size(this.vGroupBoxFormats.Width - 10 - 100, enume.Height);

                // Keyed like the format entry, so FormClosing and the settings handlers can find
                // each combo.
                _Values.Add(fmt.Key, enume);

                this.vGroupBoxFormats.Controls.Add(lbl);
                this.vGroupBoxFormats.Controls.Add(enume);
                y += 22;
            }
        }

        private void vButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void vButtonValider_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        Dictionary<string, AvComboBoxEnum> _Values = new Dictionary<string, AvComboBoxEnum>();
        public PrepaOptions Options = new PrepaOptions();

        /// <summary>
        /// Checked means every concerned store gets the message, so the single-store picker is
        /// disabled; this matches the designer's initial state.
        /// </summary>
        private void vCheckBoxSendConcernedMags_CheckedChanged(object sender, EventArgs e)
        {
            if (this.vCheckBoxSendConcernedMags.Checked)
            {
                this.avMagasin1.Enabled = false;
            }
            else
            {
                this.avMagasin1.Enabled = true;
            }
        }

        private void SetInfosPrepa_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK updates the formats and Options; Cancel leaves the caller's objects
            // unchanged.
            if (this.DialogResult == DialogResult.OK)
            {
                // On enregistre les formats
                foreach (KeyValuePair<string, FormatPlanche> fmt in _Formats)
                {
                    fmt.Value.Format = (TypeFormatPlanche)_Values[fmt.Key].SelectedItem;
                }

                // On enregistre les options
                this.Options.Message = this.vTextBoxMsgContent.Text;
                if (this.vCheckBoxSendConcernedMags.Checked)
                {
                    // "-1" replaces a store number when all concerned stores are chosen.
                    this.Options.NoMag = "-1";
                }
                else
                {
                    this.Options.NoMag = this.avMagasin1.Choix;
                }
                this.Options.EtiMarque = this.vCheckBoxMarque.Checked;
                // Options holds the same dictionary the caller passed, not a copy.
                this.Options.dicFormats = _Formats;
            }
        }

        private void SetInfosPrepa_ApresLectureXml(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, AvComboBoxEnum> kvp in _Values)
            {
                // A missing setting gives the default -1, cast to the enum type.
                TypeFormatPlanche fmt = (TypeFormatPlanche)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "format_" + kvp.Key, -1);
                kvp.Value.SelectedItem = fmt;
            }

            this.vCheckBoxMarque.Checked = (Boolean)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "EtiMarque", false);
        }

        private void SetInfosPrepa_AvantSauvegardXml(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, AvComboBoxEnum> kvp in _Values)
            {
                TypeFormatPlanche fmt = (TypeFormatPlanche)kvp.Value.SelectedItem;
                // Saved as an int so the load handler can cast it back to the enum.
                Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "format_" + kvp.Key, (int)fmt);
            }

            Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "EtiMarque", this.vCheckBoxMarque.Checked);
        }
    }
}
