/*
 * Builds a checkbox editor for one boolean parameter inside a panel on the parent and keeps
 * ParamValue in step with it. ConstructControl creates the checkbox, so it must run before
 * SetParametre writes to it. The panel is placed at the caller's vertical offset, and the method
 * returns the space it used. Every CheckedChanged copies the new state back into ParamValue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MelnoBex;

namespace Parametrage.Controls
{
    class CParamBool : CParam
    {
        VCheckBox _ChckBox;

        public CParamBool(TemplateObjet.ParamsControl.Param definition, 
            TemplateObjet.ParamsControl.ParamsValues valeurs, 
            System.Collections.Generic.Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {

        }

        #region Paramètre généraux CParam

        /// <summary>
        /// Unboxes value as bool, so any other type throws InvalidCastException.
        /// </summary>
        public override object SetParametre
        {
            set
            {
                _ChckBox.Checked = (bool)value;
            }
        }

        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, 
            int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            
            // On sauvegarde le statut du controle.
            _OriginalEnabledFlag = Right;

            //On crée notre checkbox ici.
            _ChckBox = new VCheckBox();
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            GeneratedControl.Size = new Size(264, 16);
            
            _ChckBox.Height = 16;
            _ChckBox.Text = Definition.Title;
            // ParamValue must hold a boxed bool here, or the cast throws.
            _ChckBox.Checked = (bool)this.ParamValue;
            _ChckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _ChckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            
            _ChckBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom
                | AnchorStyles.Left | AnchorStyles.Right);
            // The checkbox is 16 pixels narrower than the panel's initial 264 width, and anchoring
            // on all sides keeps that margin when the panel is resized.
            _ChckBox.Size = new Size(248, 16);
            _ChckBox.Location = new Point(0,0);
            GeneratedControl.Controls.Add(_ChckBox);

            if (myEventHandler != null)
                _ChckBox.CheckedChanged += myEventHandler;

            //Taille et position
            GeneratedControl.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            // The panel spans the parent's display area less 8 pixels on each side; for example, a
            // 300-wide area gives a 284-wide panel starting at X + 8.
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            _ChckBox.Tag = this;

            if (toolTip != null)
                toolTip.SetToolTip(_ChckBox, Definition.Description);

            //On assigne le paramètre enabled.
            GeneratedControl.Enabled = Right;

            //On crée un control container pour positionner ce control sur le domuser.
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);

            // This handler is attached after myEventHandler, so the caller's handler runs first
            // and still sees the old ParamValue.
            _ChckBox.CheckedChanged += new EventHandler(myNewControl_CheckedChanged);
            // The height is 16, so 16 + 8 = 24 is returned, which counts the panel plus an 8-pixel
            // gap.
            return GeneratedControl.Height + 8;
        }
        #endregion



        /// <summary>
        /// Recuperation Valeur Controle pour le Paramétrage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void myNewControl_CheckedChanged(object sender, EventArgs e)
        {
            // Writes made through SetParametre also raise CheckedChanged and reach this line.
            this.ParamValue = ((VCheckBox)sender).Checked;
        }
    }
}
