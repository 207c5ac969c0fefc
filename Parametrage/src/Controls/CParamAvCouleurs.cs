/*
 * Builds one row of a parameter form for a colour value: a PanelIndicateur holding a title label
 * and an AvCouleurs picker, placed at a given height inside the parent. Edits in the picker flow
 * back into ParamValue through myNewControl_ColorChanged, then to the caller's handler if one is
 * given. SetParametre pushes a value the other way, into the picker, so ConstructControl must run
 * before it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TemplateObjet.ParamsControl;
using MelnoBex;
using RenraLix;

namespace Parametrage.Controls
{
	internal class CParamAvCouleurs : CParam
	{
		/// <summary>
		/// Created by ConstructControl and null until then, which is why SetParametre needs that
		/// call first.
		/// </summary>
		private AvCouleurs avCouleurs;

		#region constructeur
		public CParamAvCouleurs(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre) { }
        #endregion

        /// <summary>
        /// Returns the panel height plus its 8-pixel top offset, 26 + 8 = 34, so the caller can
        /// place the next row; Right both enables the panel and is kept in _OriginalEnabledFlag.
        /// </summary>
        public override int ConstructControl(Control pParent, MelnoBex.VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
		{
            _OriginalEnabledFlag = Right;
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);

			avCouleurs = new AvCouleurs();
			MelnoBex.VLabel vLabel1 = new MelnoBex.VLabel();

			// Children are added while the panel has this size, so anchoring keeps their measured
			// gaps when Width and Height change below: the picker stays 16 pixels (364 − 54 − 294)
			// from the right edge and the label, anchored on four sides, stretches.
			GeneratedControl.Size = new System.Drawing.Size(364, 20);

			avCouleurs.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right));
			avCouleurs.Location = new System.Drawing.Point(54, 0);
			avCouleurs.Size = new System.Drawing.Size(294, 17);
            avCouleurs.TabIndex = 0;
            // Both casts unbox, so DefaultValue and ParamValue must hold a Color; any other type,
            // or null, throws here.
            avCouleurs.DefaultColor =(Color)Definition.DefaultValue;
			avCouleurs.Color = (Color)this.ParamValue;
            string tooltipvalue = Definition.Description;
            if (toolTip != null)
            {
                toolTip.SetToolTip(avCouleurs, tooltipvalue);
                toolTip.SetToolTip(avCouleurs.vPanel, tooltipvalue);
                toolTip.SetToolTip(avCouleurs.vSelect, tooltipvalue);
                toolTip.SetToolTip(avCouleurs.vDefault, LoadResources.LoadPack.Translate("Remplace le paramètre par sa valeur par défaut"));
            }

			vLabel1.AutoSize = false;
			vLabel1.AutoEllipsis = true;
			vLabel1.Location = new System.Drawing.Point(0, 4);
			vLabel1.Size = new System.Drawing.Size(48, 15);
			vLabel1.TabIndex = 1;
			vLabel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			vLabel1.Text = Definition.Title;
			if (toolTip != null)
				toolTip.SetToolTip(vLabel1, tooltipvalue);

			GeneratedControl.Controls.Add(vLabel1);
			GeneratedControl.Controls.Add(avCouleurs);
			// Keeps an 8-pixel margin on each side: in a parent whose display area starts at X 0
			// and is 400 wide, the panel sits at X 8 with width 384.
			GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
			GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
			GeneratedControl.Height = 26;
            GeneratedControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right)
                );
            GeneratedControl.Tag =this;
            GeneratedControl.Enabled = Right;
			// Takes the caller's current tab index and advances it through the ref parameter, so
			// rows keep the order they were built in.
			GeneratedControl.TabIndex = TabIndex++;
		   
			pParent.Controls.Add(GeneratedControl);
			// Subscribed before myEventHandler, so ParamValue already holds the new colour when
			// the caller's handler runs.
			avCouleurs.DataChanged += new EventHandler(myNewControl_ColorChanged);
            if (myEventHandler != null)
                avCouleurs.DataChanged += myEventHandler;
		   
			return GeneratedControl.Height + 8;
		}
	   
		void myNewControl_ColorChanged(object sender, System.EventArgs e)
		{
			this.ParamValue = ((AvCouleurs)sender).Color;
        }

        public override object SetParametre
        {
            set
            {
                avCouleurs.Color = (Color)value;
            }
        }
	}
}
