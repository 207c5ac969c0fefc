#pragma warning disable 1591

namespace Parametrage.Controls
{
	using System;
	using System.Windows.Forms;
	using TemplateObjet;
	using ParamsControl = TemplateObjet.ParamsControl;
	using ObnoTor;
	using MelnoBex;
    
    /// <summary>
    /// Paramètre de Type NumericUpDown
    /// </summary>
	internal class CParamSpin : CParam
	{
        /// <summary>
        /// Numeric editor created in ConstructControl. SetParametre writes to it, so it must not be
        /// assigned before the control has been built.
        /// </summary>
        private VNumericUpDown vNumericUpDown1;

        public override object SetParametre
        {
            // The incoming value is unboxed with a cast to int, so it must be a boxed int. A long
            // or a decimal would throw InvalidCastException.
            set {vNumericUpDown1.Value = (int)value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="definition"> Param de base du paramètre </param>
        /// <param name="valeurs"> DataTable contenant les valeurs actuelles des paramètres </param>
        /// <param name="ListDesControlParametre"> Dictionnaire des CParam de la page de paramètres </param>
        public CParamSpin(ParamsControl.Param definition, ParamsControl.ParamsValues valeurs,System.Collections.Generic.Dictionary<string,CParam> ListDesControlParametre)
            :base(definition,valeurs,ListDesControlParametre)
		{

		}

        /// <summary>
        /// Ajout du NumericUpDown aux contrôle d'une WinParams
        /// </summary>
        /// <param name="pParent"> Control auquel les contrôles seront ajoutés </param>
        /// <param name="toolTip"> VTooltip pour les contrôles ajoutés </param>
        /// <param name="TabIndex"> TabindexMinimal </param>
        /// <param name="WhereIAm"> Ordonnée en haut à droite du contrôle en construction </param>
        /// <param name="myEventHandler"> Evenement qui sera appellé lors du click du bouton "Appliquer" </param>
        /// <param name="Right"> Rights </param>
        /// <returns> Taille du paramètres construits </returns>
        public override int ConstructControl(Control pParent,VTooltip toolTip,ref int TabIndex,int WhereIAm,System.EventHandler myEventHandler,bool Right)
		{
            // Remembers the rights flag passed to ConstructControl, separately from the Enabled
            // state of the panel.
            _OriginalEnabledFlag = Right;

            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            vNumericUpDown1 = new VNumericUpDown();
            VLabel vLabel1 = new VLabel();

            // 
            // _Indicateur
            // 
            GeneratedControl.Size = new System.Drawing.Size(264,28);

            // 
            // VNumericUpDown1
            // 
            vNumericUpDown1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            vNumericUpDown1.Location = new System.Drawing.Point(104, 0);
            vNumericUpDown1.Size = new System.Drawing.Size(144, 24);
            vNumericUpDown1.TabIndex = 0;
            // Range is -1000000 to 1000000. Setting Value outside that range throws
            // ArgumentOutOfRangeException, so the stored value must fit before it is assigned
            // below.
            vNumericUpDown1.Minimum = -1000000;
            vNumericUpDown1.Maximum = 1000000;
            // Value is assigned before ValueChanged is wired further down, so loading the current
            // value neither rewrites ParamValue nor fires the caller's handler.
            vNumericUpDown1.Value = (int)ParamValue;

            if (toolTip != null) toolTip.SetToolTip(vNumericUpDown1, Definition.Description);

            // 
            // DLabel1
            // 
            vLabel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)); 
            vLabel1.Location = new System.Drawing.Point(0, 4);
            vLabel1.Size = new System.Drawing.Size(88, 20);
            vLabel1.TabIndex = 1;
            vLabel1.Text = Definition.Title;

            if (toolTip != null)
                toolTip.SetToolTip(vLabel1, Definition.Description);

            // 
            // _Indicateur
            // 
            GeneratedControl.Controls.Add(vLabel1);
            GeneratedControl.Controls.Add(vNumericUpDown1);
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            // The panel width tracks the parent's client area with 8 px of margin on each side.
            // For example, a 672 px display gives a 656 px panel.
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Height = 24;
            GeneratedControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            GeneratedControl.Tag = this;


            // The local handler is added first, so ParamValue is already updated by the time the
            // caller's handler runs.
            vNumericUpDown1.ValueChanged += new System.EventHandler(vNumericUpDown1_ValueChanged);
            if (myEventHandler != null)
                vNumericUpDown1.ValueChanged += myEventHandler;


            GeneratedControl.Enabled = Right;
            GeneratedControl.TabIndex = TabIndex++;

            pParent.Controls.Add(GeneratedControl);

            // Returns the vertical space consumed: 24 px of panel plus 8 px of margin, which is
            // 32. The caller adds this to WhereIAm to place the next parameter.
            return GeneratedControl.Height + 8;      // Hauteur du ParamPart + Margin
		}

        private void vNumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Converts the decimal Value to int. Values in range are whole numbers, so no overflow
            // is possible.
            ParamValue = Convert.ToInt32(((MelnoBex.VNumericUpDown)sender).Value);
        }
	}
}

#pragma warning restore 1591
