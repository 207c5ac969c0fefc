/*
 * Builds a labelled drop-down list inside a PanelIndicateur and adds it to the parent. The combo
 * is bound to the runtime type of the definition's default value. The stored value is selected
 * first, and only then are selection changes wired to write ParamValue and notify the caller's
 * handler. Each time the list opens, the combo is refreshed through UpdateIU.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;
using System.Drawing;

namespace Parametrage.Controls
{
    class CParamList : CParam
    {
        private AvComboBoxEnum vComboBox1;
        /// <summary>
        /// Needs ConstructControl to have created vComboBox1 first, otherwise it throws on null.
        /// </summary>
        public override object SetParametre 
        { 
            set 
            {
                vComboBox1.SelectedItem = value;
            }
        }

        public CParamList(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre) : base(definition, valeurs, ListDesControlParametre)
        {
        }

        public override Int32 ConstructControl(Control pParent, VTooltip toolTip, ref Int32 TabIndex, Int32 WhereIAm, System.EventHandler myEventHandler, Boolean Right)
        {
            _OriginalEnabledFlag = Right;

            PanelIndicateur mcGeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);

            vComboBox1 = new AvComboBoxEnum();
            // Gives the combo the assembly-qualified name of the default value's runtime type. A
            // null DefaultValue would throw NullReferenceException at GetType.
            vComboBox1.Enumeration = Definition.DefaultValue.GetType().AssemblyQualifiedName;
            vComboBox1.DropDown += new EventHandler(vComboBox1_DropDown);

            VLabel vLabel1 = new VLabel();
            // 
            // mcGeneratedControl
            // 
            mcGeneratedControl.Size = new Size(264, 28);
            // 
            // comboBox1
            // 
            vComboBox1.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            vComboBox1.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
            vComboBox1.BackColor_ligne2 = SystemColors.Window;
            vComboBox1.DrawMode = DrawMode.OwnerDrawFixed;
            vComboBox1.ForeColor_ligne1 = SystemColors.WindowText;
            vComboBox1.ForeColor_ligne2 = SystemColors.WindowText;
            // The label is 88 wide here, so the combo starts at 104 rather than at the 74 used for
            // the date control.
            vComboBox1.Location = new Point(104, 0);
            vComboBox1.Size = new Size(144, 21);
            vComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            vComboBox1.UneLigneSur_2 = false;
            vComboBox1.TabIndex = 0;
            vComboBox1.Text = "";
            if (toolTip != null) toolTip.SetToolTip(vComboBox1, Definition.Description);
            // 
            // label1
            // 
            vLabel1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            vLabel1.Location = new Point(0, 4);
            vLabel1.Size = new Size(88, 20);
            vLabel1.TabIndex = 1;
            vLabel1.Text = Definition.Title;
            if (toolTip != null) toolTip.SetToolTip(vLabel1, Definition.Description);

            mcGeneratedControl.Controls.Add(vLabel1);
            mcGeneratedControl.Controls.Add(vComboBox1);

            mcGeneratedControl.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            mcGeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            // This height of 24 overrides the 28 set through Size above, so the method returns 32.
            mcGeneratedControl.Height = 24;
            mcGeneratedControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mcGeneratedControl.Tag = this;

            // The initial selection is made before the SelectedIndexChanged handlers are attached.
            // Restoring the stored value therefore does not rewrite ParamValue or raise the
            // caller's handler.
            vComboBox1.SelectedItem = ParamValue;
            vComboBox1.SelectedIndexChanged+= new EventHandler(vComboBox1_SelectedIndexChanged);
            if (myEventHandler != null)
            {
                // Added after the internal handler, so the caller sees ParamValue already updated.
                vComboBox1.SelectedIndexChanged += myEventHandler;
            }

            mcGeneratedControl.Enabled = Right;
            mcGeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(mcGeneratedControl);
            return mcGeneratedControl.Height + 8;
        }

        /// <summary>
        /// Runs each time the list is opened, so UpdateIU acts on the combo just before its items
        /// are shown.
        /// </summary>
        private void vComboBox1_DropDown(object sender, EventArgs e)
        {
            (sender as VComboBox).UpdateIU();
        }

        /// <summary>
        /// Stores the selected item itself, the same kind of object that SetParametre and the
        /// initial selection put into SelectedItem.
        /// </summary>
        private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            AvComboBoxEnum cb = (AvComboBoxEnum)sender;
            ParamValue = cb.SelectedItem;
        }
    }
}
