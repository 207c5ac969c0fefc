/*
 * Shows a text parameter as a multiline text box with a title label, inside an indicator panel
 * that the base class keeps as its generated control. ConstructControl fills the box from the
 * stored value and then hooks TextChanged, so each later edit goes back through ParamValue, which
 * raises ValueChanged before storing. SetParametre replaces the lines from outside once the
 * control exists.
 */
using System.Windows.Forms;
using TemplateObjet.ParamsControl;
using MelnoBex;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Parametrage
{
    namespace Controls
    {
        class CParamMemo : CParam
        {
            /// <summary>
            /// Zone de texte multiligne
            /// </summary>
            VTextBox vTextBox1;

            public CParamMemo(Param definition, ParamsValues valeurs, System.Collections.Generic.Dictionary<string, CParam> ListDesControlParametre) :
                base(definition, valeurs, ListDesControlParametre)
            { }

            /// <summary>
            /// Places the panel below the previous control: it starts 8 pixels past WhereIAm and
            /// spans the parent's display width minus 8 on each side. The returned 104 (height 96
            /// plus an 8-pixel gap) is how far the caller moves down. Right is kept so that the
            /// base Enable setter cannot enable a control built without rights.
            /// </summary>
            public override int ConstructControl(Control pParent, MelnoBex.VTooltip toolTip, ref int TabIndex, int WhereIAm, System.EventHandler myEventHandler, bool Right)
            {
                this._OriginalEnabledFlag = Right;
                GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);

                vTextBox1 = new VTextBox();
                VLabel label1 = new VLabel();

                GeneratedControl.Size = new Size(264, 28);

                // vTextBox1
                vTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                vTextBox1.Location = new Point(104, 0);
                vTextBox1.Size = new Size(144, 21);
                vTextBox1.Multiline = true;
                vTextBox1.AcceptsReturn = true;
                vTextBox1.ScrollBars = ScrollBars.Both;
                vTextBox1.WordWrap = false;
                vTextBox1.TabIndex = 0;
                // The stored value is split on "\r\n" or line feed, so no carriage return stays
                // at the end of a line.
                vTextBox1.Lines = ((string)ParamValue).Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None);

                if (toolTip != null) toolTip.SetToolTip(vTextBox1, Definition.Description);

                // label1
                label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                label1.Location = new Point(0, 4);
                label1.Size = new Size(88, 20);
                label1.TabIndex = 1;
                label1.Text = Definition.Title;
                if (toolTip != null) toolTip.SetToolTip(label1, Definition.Description);

                GeneratedControl.Controls.Add(label1);
                GeneratedControl.Controls.Add(vTextBox1);

                GeneratedControl.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
                GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
                GeneratedControl.Height = 96;
                GeneratedControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                GeneratedControl.Tag = this;

                // The handlers are attached only after the first Lines assignment, so filling the
                // box does not write the value back. The internal handler is added first, so
                // ParamValue is already updated when myEventHandler runs.
                vTextBox1.TextChanged += vTextBox1_TextChanged;
                if (myEventHandler != null) vTextBox1.TextChanged += myEventHandler;
                GeneratedControl.Enabled = Right;

                // The panel takes the current tab index, and the caller's counter then moves on by
                // one.
                GeneratedControl.TabIndex = TabIndex++;
                pParent.Controls.Add(GeneratedControl);

                return GeneratedControl.Height + 8;
            }

            private void vTextBox1_TextChanged(object sender, System.EventArgs e)
            {
                ParamValue = ((VTextBox)sender).Text;
            }

            public override object SetParametre
            {
                set
                {
                    // This needs ConstructControl to have run, because vTextBox1 is created there.
                    // It splits only on Environment.NewLine, and any text change it causes fires
                    // both attached handlers.
                    vTextBox1.Lines = ((string)value).Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.None);
                }
            }
        }
    }
}
