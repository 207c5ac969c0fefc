/*
 * Builds a labelled date picker inside a PanelIndicateur, adds it to the parent at a given
 * vertical offset, and keeps ParamValue in step with the picker. SetParametre pushes a value back
 * into the picker. It only works after ConstructControl has created vDateTimePicker1. Both paths
 * cast the value to DateTime, so ParamValue must hold a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TemplateObjet.ParamsControl;
using MelnoBex;

namespace Parametrage.Controls
{
    class CParamDate : CParam
    {
        public VDateTimePicker vDateTimePicker1;

        /// <summary>
        /// Before ConstructControl runs, vDateTimePicker1 is null and this setter throws. A value
        /// that is not a DateTime fails the cast.
        /// </summary>
        public override object SetParametre 
        {
            set 
            {
                vDateTimePicker1.Value = (DateTime)value;
            }
        }

        public CParamDate(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        /// <summary>
        /// Returns the vertical space used so the caller can place the next control: the height of
        /// 24 plus 8 gives 32. TabIndex is advanced so the next control gets the following index.
        /// Right sets both the enabled state and _OriginalEnabledFlag.
        /// </summary>
        public override Int32 ConstructControl(Control pParent, VTooltip toolTip, ref Int32 TabIndex, Int32 WhereIAm, EventHandler myEventHandler, Boolean Right)
        {
            _OriginalEnabledFlag = Right;
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            vDateTimePicker1 = new VDateTimePicker();
            VLabel vLabel1 = new VLabel();
            // 
            // mcGeneratedControl
            // 
            GeneratedControl.Size = new System.Drawing.Size(264, 28);
            // 
            // vDateTimePicker1
            // 
            vDateTimePicker1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Top)));
            vDateTimePicker1.Location = new System.Drawing.Point(74, 0);
            vDateTimePicker1.Size = new System.Drawing.Size(174, 21);
            vDateTimePicker1.TabIndex = 0;
            // This runs before any ValueChanged handler is attached, so loading the stored value
            // neither rewrites ParamValue nor notifies the caller.
            vDateTimePicker1.Value = (DateTime)ParamValue;
            if (toolTip != null) toolTip.SetToolTip(this.vDateTimePicker1, Definition.Description);
            // 
            // label1
            // 
            vLabel1.Anchor = ((AnchorStyles)(((((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)
                        | AnchorStyles.Top))));
            vLabel1.Location = new System.Drawing.Point(0, 4);
            vLabel1.Size = new System.Drawing.Size(58, 20);
            vLabel1.TabIndex = 1;
            vLabel1.Text = Definition.Title;
            if (toolTip != null) toolTip.SetToolTip(vLabel1, Definition.Description);
            // 
            // mcGeneratedControl
            // 
            GeneratedControl.Controls.Add(vLabel1);
            GeneratedControl.Controls.Add(vDateTimePicker1);
            // The panel is inset 8 pixels from the parent's display rectangle. The width minus 16
            // leaves 8 on each side: a display width of 300 gives a panel 284 wide.
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            // This overrides the height of 28 set through Size above.
            GeneratedControl.Height = 24;
            GeneratedControl.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right) | AnchorStyles.Top)));
            GeneratedControl.Tag = this;
            // 
            vDateTimePicker1.ValueChanged += new System.EventHandler(this.vDateTimePicker1_ValueChanged);
            // The caller's handler is added after the internal one, so it runs with ParamValue
            // already updated.
            if (myEventHandler != null)
            {
                this.vDateTimePicker1.ValueChanged += myEventHandler;
            }

            GeneratedControl.Enabled = Right;
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);
            return GeneratedControl.Height + 8;
        }

        /// <summary>
        /// Copies the picker's new value into ParamValue.
        /// </summary>
        private void vDateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            ParamValue = ((VDateTimePicker)sender).Value;
        }
    }
}
