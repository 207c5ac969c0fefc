/*
 * Builds one row of a parameter form for a secret text value: a PanelIndicateur holding a title
 * label and a VTextBox that masks its characters with the system password character. Typing
 * updates ParamValue through vTextBox1_TextChanged and then the caller's handler, if any.
 * SetParametre writes a value into the text box and so needs ConstructControl to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    internal class CParamPassword
        : CParam
    {
        /// <summary>
        /// Null until ConstructControl creates it.
        /// </summary>
        MelnoBex.VTextBox vTextBox1;

        #region constructeur
		public CParamPassword(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre) { }
        #endregion

        /// <summary>
        /// Returns 24 + 8 = 32, the panel height set below plus its 8-pixel top offset, which is
        /// the space the caller must leave before the next row.
        /// </summary>
        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            _OriginalEnabledFlag = Right;
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);

            vTextBox1 = new MelnoBex.VTextBox();
            MelnoBex.VLabel vLabel1 = new MelnoBex.VLabel();

            // Children are added while the panel has this size, so their anchors keep the gaps
            // measured against it: the text box, anchored right, keeps its 16-pixel gap (264 − 104
            // − 144) when the width changes below, while the label, anchored on all sides,
            // stretches.
            GeneratedControl.Size = new System.Drawing.Size(264, 28);

            vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            vTextBox1.Location = new System.Drawing.Point(104, 0);
            vTextBox1.Size = new System.Drawing.Size(144, 21);
            vTextBox1.TabIndex = 0;
            // Masking only affects what is shown; ParamValue still receives the plain text.
            vTextBox1.UseSystemPasswordChar = true;
            // A ParamValue that is not a string throws InvalidCastException here; null passes
            // through the cast.
            vTextBox1.Text = (string)this.ParamValue;
            if (toolTip != null)
                toolTip.SetToolTip(vTextBox1, Definition.Description);

            vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            vLabel1.Location = new System.Drawing.Point(0, 4);
            vLabel1.Size = new System.Drawing.Size(88, 20);
            vLabel1.TabIndex = 1;
            vLabel1.Text =Definition.Title;
            if (toolTip != null)
                toolTip.SetToolTip(vLabel1, Definition.Description);

            GeneratedControl.Controls.Add(vLabel1);
            GeneratedControl.Controls.Add(vTextBox1);
            GeneratedControl.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Height = 28 - 4;
            GeneratedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                       | System.Windows.Forms.AnchorStyles.Right)));
            GeneratedControl.Tag = this;
            // Subscribed before myEventHandler, so ParamValue already holds the new text when the
            // caller's handler runs.
            vTextBox1.TextChanged += new System.EventHandler(vTextBox1_TextChanged);
            if (myEventHandler != null)
                vTextBox1.TextChanged += myEventHandler;
            
            GeneratedControl.Enabled = Right;
            // Uses the caller's tab index and advances it through the ref parameter, keeping rows
            // in build order.
            GeneratedControl.TabIndex = TabIndex++;
		   
            pParent.Controls.Add(GeneratedControl);
            return GeneratedControl.Height + 8;
        }
	   
        void vTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Copies the whole text on each change, so ParamValue follows every keystroke.
            ParamValue = ((MelnoBex.VTextBox)sender).Text;
        }
     
        public override object SetParametre
        {
            set
            {
                vTextBox1.Text = (string)value;
            }
        }
    }
}
