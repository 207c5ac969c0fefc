/*
 * Builds a labelled numeric editor for one decimal parameter, with two decimal places and a 0 to
 * 10 000 000 range, inside a panel on the parent. ConstructControl creates the spin box, so it
 * must run before SetParametre writes to it. Each ValueChanged copies the new value into
 * ParamValue before any caller handler runs. The method returns the vertical space used, counted
 * from the caller's offset.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MelnoBex;
using System.ComponentModel;

namespace Parametrage.Controls
{
    class CParamSpinDecimal : CParam
    {

        VNumericUpDown vNumericUpDown1;

        public CParamSpinDecimal(TemplateObjet.ParamsControl.Param definition, 
            TemplateObjet.ParamsControl.ParamsValues valeurs, 
            System.Collections.Generic.Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {

        }

        #region Paramètre généraux CParam

        public override object  SetParametre
        {
            set
            {
                // Unboxes value as decimal, so only a boxed decimal is accepted; an int or double
                // throws InvalidCastException.
                vNumericUpDown1.Value = (decimal)value;
            }
        }

        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, 
            int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            // On sauvegarde le statut du controle.
            _OriginalEnabledFlag = Right;

            //On crée notre panel indicateur ici.
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);

            vNumericUpDown1 = new VNumericUpDown();
            VLabel label = new VLabel();

            GeneratedControl.Size = new Size(264, 28);

            vNumericUpDown1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            // The spin box sits at X 104, right of the 88-wide label at X 0, and right anchoring
            // keeps it against the panel's right edge on resize.
            vNumericUpDown1.Location = new Point(104, 0);
            vNumericUpDown1.Size = new System.Drawing.Size(144, 24);
            vNumericUpDown1.TabIndex = 0;
            vNumericUpDown1.Minimum = new decimal(0);
            vNumericUpDown1.Maximum = new decimal(10000000);
            vNumericUpDown1.DecimalPlaces = 2;
            // This is assigned before any ValueChanged handler is attached, so the initial load
            // neither writes back to ParamValue nor fires the caller's handler.
            vNumericUpDown1.Value = (decimal)this.ParamValue;
            if (toolTip != null)
                toolTip.SetToolTip(vNumericUpDown1, Definition.Description);


            label.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom
                | AnchorStyles.Left | AnchorStyles.Right);
            label.Location = new Point(0, 4);
            label.Size = new Size(88, 20);
            label.TabIndex = 1;
            label.Text = Definition.Title;            
            if (toolTip != null)
                toolTip.SetToolTip(label, Definition.Description);

            GeneratedControl.Controls.Add(label);
            GeneratedControl.Controls.Add(vNumericUpDown1);

            //Taille et position
            GeneratedControl.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            // The height drops from the initial 28 to 24, so the method returns 24 + 8 = 32.
            GeneratedControl.Height = 24;
            GeneratedControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            GeneratedControl.Tag = this;

            //On lui applique l'evenement ValueChanged.
            vNumericUpDown1.ValueChanged += new EventHandler(vNumericUpDown1_ValueChanged);
            // This is attached after the internal handler, so the caller's handler sees ParamValue
            // already updated.
            if (myEventHandler != null)
                vNumericUpDown1.ValueChanged += myEventHandler;

            //On assigne le paramètre enabled.
            GeneratedControl.Enabled = Right;

            //On crée un control container pour positionner ce control sur le domuser.
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);


            return GeneratedControl.Height + 8;
        }
        #endregion

        /// <summary>
        /// Recuperation Valeur Controle pour le Paramétrage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void vNumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Value is already a decimal, so Convert.ToDecimal returns it unchanged.
            this.ParamValue = Convert.ToDecimal(((VNumericUpDown)sender).Value);
        }
    }
}
