/*
 * Builds one check box per BrouillardOptions value at construction and maps the Options flag
 * combination to and from their checked states. The dictionary _Cases ties each option to its box
 * and is the only link the Options property uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace CronDesigner.LocalControls
{
    /// <summary>
    /// Options du brouillard de caisse : une case par option de CronArgsBrouillard.BrouillardOptions
    /// (libellé de sa description) ; Options rend la combinaison des cases cochées.
    /// </summary>
    public class BrouillardCaisseParam : VUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private readonly Dictionary<CronArgsBrouillard.BrouillardOptions, VCheckBox> _Cases = new Dictionary<CronArgsBrouillard.BrouillardOptions, VCheckBox>();

        [Category("Comportement")]
        public CronArgsBrouillard.BrouillardOptions Options
        {
            get
            {
                // Starts from Rien and ORs in the key of every checked box, so the result does not
                // depend on the order of the dictionary.
                CronArgsBrouillard.BrouillardOptions Result = CronArgsBrouillard.BrouillardOptions.Rien;
                foreach (KeyValuePair<CronArgsBrouillard.BrouillardOptions, VCheckBox> Case in _Cases)
                    if (Case.Value.Checked)
                        Result |= Case.Key;
                return Result;
            }
            set
            {
                foreach (KeyValuePair<CronArgsBrouillard.BrouillardOptions, VCheckBox> Case in _Cases)
                    Case.Value.Checked = (value & Case.Key) == Case.Key;
            }
        }

        public BrouillardCaisseParam()
        {
            InitializeComponent();

            int y = 3;
            foreach (CronArgsBrouillard.BrouillardOptions Option in Enum.GetValues(typeof(CronArgsBrouillard.BrouillardOptions)))
            {
                // Rien gets no box; it only serves as the getter's starting value.
                if (Option == CronArgsBrouillard.BrouillardOptions.Rien)
                    continue;
                VCheckBox Case = new VCheckBox();
                Case.Text = EnumDescription.ReturnDescription(Option);
                Case.Location = new System.Drawing.Point(4, y);
                Case.Size = new System.Drawing.Size(260, 17);
                Case.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Case.BackColor = System.Drawing.Color.Transparent;
                Case.TabIndex = _Cases.Count;
                Controls.Add(Case);
                // Each enum value must be distinct, since Dictionary.Add throws on a key already
                // present.
                _Cases.Add(Option, Case);
                y += 19;
            }
            // y ends just below the last box: with three options the boxes sit at 3, 22 and 41,
            // and y ends at 60, the minimum height.
            MinimumSize = new System.Drawing.Size(0, y);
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
            this.SuspendLayout();
            this.Name = "BrouillardCaisseParam";
            this.Size = new System.Drawing.Size(271, 162);
            this.ResumeLayout(false);
        }
    }
}
