/*
 * Edits a Point value (X and Y) through a ControlPoint placed in a PanelIndicateur and labelled
 * with the parameter's title. ParamValue must be a boxed Point when the editor is built.
 * SetParametre needs ConstructControl to have created the inner control first. Each DataChanged
 * stores the new Point in ParamValue, then calls the caller's handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Paramètre de type Point (positions sur le chèque) : un ControlPoint X / Y.
    /// </summary>
    class CParamPoints : CParam
    {
        private ControlPoint _ControlPoint;

        public override object SetParametre
        {
            set { _ControlPoint.Point = (System.Drawing.Point)value; }
        }

        public CParamPoints(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            _OriginalEnabledFlag = Right;

            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            _ControlPoint = new ControlPoint();
            _ControlPoint.Label = Definition.Title;
            // Unboxing fails unless ParamValue holds a System.Drawing.Point.
            _ControlPoint.Point = (System.Drawing.Point)ParamValue;
            _ControlPoint.Location = new System.Drawing.Point(0, 0);
            _ControlPoint.Width = 248;
            _ControlPoint.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            if (toolTip != null) toolTip.SetToolTip(_ControlPoint, Definition.Description);
            // Attached before myEventHandler, so the caller sees ParamValue already updated.
            _ControlPoint.DataChanged += new EventHandler(_ControlPoint_DataChanged);
            if (myEventHandler != null)
                _ControlPoint.DataChanged += myEventHandler;

            GeneratedControl.Controls.Add(_ControlPoint);
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            // The panel is as tall as the ControlPoint; for a 30 pixel control the return value is
            // 38.
            GeneratedControl.Height = _ControlPoint.Height;
            GeneratedControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            GeneratedControl.Tag = this;
            GeneratedControl.Enabled = Right;
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);
            return GeneratedControl.Height + 8;
        }

        private void _ControlPoint_DataChanged(object sender, EventArgs e)
        {
            // The point is read from the sender, the ControlPoint that raised the event.
            ParamValue = ((ControlPoint)sender).Point;
        }
    }
}
