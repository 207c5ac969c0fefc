#pragma warning disable 1591

namespace Parametrage.Controls
{
    using RenraLix;
    using System;
    using System.Windows.Forms;
    using TemplateObjet;
    using ParamsControl = TemplateObjet.ParamsControl;
    using ObnoTor;
    using MelnoBex;

	/// <summary>
	/// Paramètre de Type AvFont (RenraLix.AvFont)
	/// </summary>
	internal class CParamAvFont : CParam
	{
        /// <summary>
        /// Font picker created in ConstructControl. SetParametre dereferences it, so it must only
        /// be used after construction.
        /// </summary>
        private AvFont AvFont;

        public override object SetParametre
        {
            // The cast requires a System.Drawing.Font or null. Any other type throws
            // InvalidCastException.
            set {AvFont.SelectFont = (System.Drawing.Font)value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="definition"> Param de base du paramètre </param>
        /// <param name="valeurs"> DataTable contenant les valeurs actuelles des paramètres </param>
        /// <param name="ListDesControlParametre"> Dictionnaire des CParam de la page de paramètres </param>
        public CParamAvFont(ParamsControl.Param definition, ParamsControl.ParamsValues valeurs,System.Collections.Generic.Dictionary<string,CParam> ListDesControlParametre)
            :base(definition,valeurs,ListDesControlParametre)
		{

		}


        /// <summary>
        /// Ajout du AvFont aux contrôle d'une WinParams
        /// </summary>
        /// <param name="pParent"> Control auquel les contrôles seront ajoutés </param>
        /// <param name="toolTip"> VTooltip pour les contrôles ajoutés </param>
        /// <param name="TabIndex"> TabindexMinimal </param>
        /// <param name="WhereIAm"> Ordonnée en haut à droite du contrôle en construction </param>
        /// <param name="myEventHandler"> Evenement qui sera appellé lors du click du bouton "Appliquer" </param>
        /// <param name="Right"> Rights </param>
        /// <returns> Taille du paramètres construits </returns>
        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, System.EventHandler myEventHandler, bool Right)
		{
            _OriginalEnabledFlag = Right;

            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            AvFont = new AvFont();
            VLabel vLabel1 = new VLabel();

            // 
            // _Indicateur
            // 
            GeneratedControl.Size = new System.Drawing.Size(364, 20);

            // 
            // myNewControl
            // 
            AvFont.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            AvFont.Location = new System.Drawing.Point(54, 0);
            AvFont.Size = new System.Drawing.Size(294, 17);
            AvFont.TabIndex = 0;
            // Definition.DefaultValue must hold a Font (or null) for this cast. It supplies the
            // value used by the picker's reset-to-default button.
            AvFont.DefaultSelectFont = (System.Drawing.Font)Definition.DefaultValue;
            // Shows the current value before DataChanged is wired, so initialisation does not mark
            // the parameter as changed.
            AvFont.SelectFont = (System.Drawing.Font)ParamValue;


            string Description = Definition.Description;
            if (toolTip != null)
            {
                toolTip.SetToolTip(AvFont, Description);
                // Tooltips are set on the inner parts too. Hovering the panel or the select button
                // would otherwise show nothing.
                toolTip.SetToolTip(AvFont.vPanel, Description);
                toolTip.SetToolTip(AvFont.vSelect, Description);
                // The reset button gets its own translated hint rather than the parameter's
                // description.
                toolTip.SetToolTip(AvFont.vDefault, LoadResources.LoadPack.Translate("Remplace le paramètre par sa valeur par défaut"));
            }

            vLabel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            vLabel1.AutoSize = false;
            vLabel1.AutoEllipsis = true;
            vLabel1.Location = new System.Drawing.Point(0, 4);
            // The label is only 48 px wide with AutoEllipsis on, so long titles are truncated with
            // "..." instead of being hidden under the picker at x 54.
            vLabel1.Size = new System.Drawing.Size(48, 15);
            vLabel1.TabIndex = 1;
            vLabel1.Text = Definition.Title;

            if (toolTip != null)
                toolTip.SetToolTip(vLabel1, Description);

            // 
            // _Indicateur
            // 
            GeneratedControl.Controls.Add(vLabel1);
            GeneratedControl.Controls.Add(AvFont);
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            // The panel is 26 px tall, so with the 8 px margin this row takes 34 px, taller than a
            // numeric row.
            GeneratedControl.Height = 26;
            GeneratedControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            GeneratedControl.Tag = this;


            GeneratedControl.Enabled = Right;
            GeneratedControl.TabIndex = TabIndex++;

            // The panel is added to the parent before the events are wired. Any DataChanged fired
            // while it is being attached is therefore ignored.
            pParent.Controls.Add(GeneratedControl);

            // - Evenements associés
            // Evenement associé a la spécificité de ce paramètre
            AvFont.DataChanged += new EventHandler(myNewControl_FontChanged);

            // Evenement générique 
            if (myEventHandler != null)
                AvFont.DataChanged += myEventHandler;


            // Returns 26 + 8 = 34 px of vertical space used.
            return GeneratedControl.Height + 8;      // Hauteur du ParamPart + Margin
		}

        private void myNewControl_FontChanged(object sender, EventArgs e)
        {
            ParamValue = ((AvFont)sender).SelectFont;
        }
	}
}

#pragma warning restore 1591
