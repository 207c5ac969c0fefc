/*
 * Edits a Commandes list through a ControlAfficheur placed in a PanelIndicateur below the previous
 * editor. ParamValue must hold a Commandes instance, because it is cast when the editor is built.
 * SetParametre works only once ConstructControl has created the inner control. Both the validation
 * event and the position-change event copy the control's Commandes back into ParamValue before the
 * caller's handler runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;
using Parametrage.Controls.Afficheur;

namespace Parametrage.Controls
{
    /// <summary>
    /// Paramètre de type Afficheur : la liste des commandes d'affichage (ControlAfficheur).
    /// </summary>
    class CParamControlAfficheur : CParam
    {
        private ControlAfficheur _ControlAfficheur;

        public override object SetParametre
        {
            // The field is null until ConstructControl runs, and a value that is not a Commandes
            // fails the cast.
            set { _ControlAfficheur.Commandes = (Commandes)value; }
        }

        public CParamControlAfficheur(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            _OriginalEnabledFlag = Right;

            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            _ControlAfficheur = new ControlAfficheur();
            _ControlAfficheur.Commandes = (Commandes)ParamValue;
            _ControlAfficheur.Location = new System.Drawing.Point(0, 0);
            _ControlAfficheur.Width = 248;
            _ControlAfficheur.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            if (toolTip != null) toolTip.SetToolTip(_ControlAfficheur, Definition.Description);
            // The internal handlers are attached first, so when myEventHandler runs for either
            // event, ParamValue already holds the new Commandes.
            _ControlAfficheur.EventApresValidation += new EventHandler(_ControlAfficheur_Changed);
            _ControlAfficheur.EvChangePosition += new EventHandler(_ControlAfficheur_Changed);
            if (myEventHandler != null)
            {
                _ControlAfficheur.EventApresValidation += myEventHandler;
                _ControlAfficheur.EvChangePosition += myEventHandler;
            }

            GeneratedControl.Controls.Add(_ControlAfficheur);
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            // The panel takes the inner control's height, so the returned step is that height plus
            // the 8 pixel top margin.
            GeneratedControl.Height = _ControlAfficheur.Height;
            GeneratedControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            GeneratedControl.Tag = this;
            GeneratedControl.Enabled = Right;
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);
            return GeneratedControl.Height + 8;
        }

        private void _ControlAfficheur_Changed(object sender, EventArgs e)
        {
            // Reads the field rather than sender, so the same handler serves both events.
            ParamValue = _ControlAfficheur.Commandes;
        }
    }
}
