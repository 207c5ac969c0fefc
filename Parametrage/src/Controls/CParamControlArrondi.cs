/*
 * Wraps a ControlArrondi inside a PanelIndicateur so that a rounding-mode parameter can be edited
 * in the parameter form. ConstructControl creates the inner control, seeds it from ParamValue cast
 * to TypeParametre.Arrondi, places the panel just below WhereIAm and returns the vertical space it
 * used. SetParametre later pushes a value into that same inner control, so it can only be used
 * after ConstructControl has run.
 */
using System;
using System.Collections.Generic;
using RenraLix;
using System.Windows.Forms;
using MelnoBex;
using System.ComponentModel;
using Parametrage;
using RepCommon;
using LoadResources;
using TemplateObjet.ParamsControl;
using TypeParametre = TemplateObjet.ParamsControl.TypeParametre;
using Parametre;

namespace Parametrage.Controls
{
    /// <summary>
    /// Paramètre affichant les modes d'arrondi
    /// </summary>
    class CParamControlArrondi : CParam
    {
        /// <summary>
        /// Inner editor created by ConstructControl and reused by SetParametre; it stays null until
        /// ConstructControl runs.
        /// </summary>
        private ControlArrondi _CtrlArrondi;

        /// <summary>
        /// Permet d'initialiser le paramètre avec l'objet renvoyé par la méthode GetParametre déjà appelée.
        /// </summary>
        public override  object SetParametre
        {
            set
            {
                // Unboxing cast: value must be a boxed Arrondi, or a boxed value of its underlying
                // integral type, otherwise an InvalidCastException is thrown.
                _CtrlArrondi.Arrondi = (TypeParametre.Arrondi)value;
            }
        }

        #region Constructeur(s)
        /// <summary>
        /// Crée un CParamControlArrondi à partir de la définition du paramètre
        /// </summary>
        /// <param name="definition">Infos permettant de créer un controle</param>
        public CParamControlArrondi(Param definition, ParamsValues valeurs, Dictionary<String, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }
        #endregion

        #region Class methods


        /// <summary>
        /// Permet d'initialiser le controle
        /// </summary>
        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {

            _OriginalEnabledFlag = Right;

            // One fixed height is shared by the panel and the inner control, so both stay the same
            // height.
            int HauteurPanel = 184;
            _CtrlArrondi = new ControlArrondi();


            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            _CtrlArrondi.Text = Definition.Title;
            _CtrlArrondi.Arrondi = (TypeParametre.Arrondi)ParamValue;

            GeneratedControl.Size = new System.Drawing.Size(264, HauteurPanel);

            _CtrlArrondi.Text = Definition.Title;


            _CtrlArrondi.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _CtrlArrondi.Size = new System.Drawing.Size(248, HauteurPanel);
            _CtrlArrondi.Location = new System.Drawing.Point(0, 0);

            GeneratedControl.Controls.Add(_CtrlArrondi);

            if (myEventHandler != null)
            {
                this._CtrlArrondi.EventApresValidation += myEventHandler;
            }

            // The panel sits 8 px in from the parent's client left and 8 px below WhereIAm;
            // removing 16 from the width leaves an 8 px margin on each side.
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Height = HauteurPanel;
            GeneratedControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            GeneratedControl.Tag = this;

            if (toolTip != null)
                toolTip.SetToolTip(_CtrlArrondi, Definition.Description); 

            GeneratedControl.Enabled = Right;

            // Post-increment: this panel takes the current index and the caller's counter moves on
            // for the next parameter.
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);
            
            // Returns 184 + 16 = 200, covering the 8 px top offset plus an 8 px gap. For example,
            // with WhereIAm = 0 the panel spans y 8 to 192, and the next parameter starts at 200.
            return GeneratedControl.Height + 16;
        }

        #endregion

    }
}
