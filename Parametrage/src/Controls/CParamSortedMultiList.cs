/*
 * Same layout as the plain multi-list control, but ActiveSorting is called on the ControlList
 * right after it is built and before its value is loaded. The ControlList comes from the
 * definition's title and Configuration array inside a fixed-height PanelIndicateur. ParamValue is
 * read and written as a string, and CheckChanged keeps it updated.
 */
using System;
using System.Collections.Generic;
using TemplateObjet.ParamsControl;
using System.Windows.Forms;
using MelnoBex;
using LanveTo;

namespace Parametrage.Controls
{
    class CParamSortedMultiList : CParam
    {
        private ControlList _CtrlList;
        /// <summary>
        /// Throws on null before ConstructControl has created _CtrlList. The value must be a string
        /// or null.
        /// </summary>
        public override object SetParametre
        {
            set
            {
                _CtrlList.Value = (String)value;
            }
        }

        public CParamSortedMultiList(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        public override Int32 ConstructControl(Control pParent, VTooltip toolTip, ref Int32 TabIndex, Int32 WhereIAm, EventHandler myEventHandler, Boolean Right)
        {
            _OriginalEnabledFlag = Right;

            const Int32 cn_Height = 184;

            // Configuration must be an Object[] or null, otherwise the cast throws
            // InvalidCastException.
            _CtrlList = new ControlList(Definition.Title, (Object[])Definition.Configuration);
            // Called before Value is set, so the stored value is loaded into a list whose sorting
            // is already active.
            _CtrlList.ActiveSorting();

            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            // 
            // mcGeneratedControl
            // 
            GeneratedControl.Size = new System.Drawing.Size(264, cn_Height);
            // 
            // Ctrl
            // 
            _CtrlList.Text = Definition.Title;
            // Loaded before CheckChanged is subscribed, so this assignment does not update
            // ParamValue or notify the caller.
            _CtrlList.Value = (String)ParamValue;
            _CtrlList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) 
                                                | AnchorStyles.Right))));
            _CtrlList.Size = new System.Drawing.Size(248, cn_Height);
            _CtrlList.Location = new System.Drawing.Point(0, 0);

            GeneratedControl.Controls.Add(_CtrlList);
            // The caller's handler is subscribed before the internal one below, so it runs while
            // ParamValue still holds the old value.
            if (myEventHandler != null)
            {
                _CtrlList.CheckChanged += myEventHandler;
            }
            // 
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Height = cn_Height;
            GeneratedControl.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right) | AnchorStyles.Top)));
            GeneratedControl.Tag = this;
            GeneratedControl.Enabled = Right;
            GeneratedControl.TabIndex = TabIndex++;

            if (toolTip != null) toolTip.SetToolTip(_CtrlList, Definition.Description);
            pParent.Controls.Add(GeneratedControl);

            _CtrlList.CheckChanged += new EventHandler(myNewControl_CheckedChanged);
            // Returns 184 + 16 = 200 for the caller's next vertical offset.
            return GeneratedControl.Height + 16;
        }

        /// <summary>
        /// Copies the list's string value into ParamValue.
        /// </summary>
        private void myNewControl_CheckedChanged(object sender, EventArgs e)
        {
            ParamValue = ((ControlList)sender).Value;

        }
    }
}
