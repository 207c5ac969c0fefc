/*
 * Edits a port setting through a ControlParamPort hosted in a PanelIndicateur. The Eltron flag
 * passed to the constructor is copied onto the control before its options are loaded from
 * ParamValue as a SerialiseurOption. SetParametre swaps in new options and calls AfficheDonnee
 * again; it requires the control that ConstructControl creates. The layout and the returned height
 * follow a fixed 44 px row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using Parametrage.Controls;
using Port;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    class CParamPort : CParam
    {
        #region variables locales

        private ControlParamPort _CtrlPort;
        /// <summary>
        /// Captured at construction and applied only when ConstructControl builds the control.
        /// </summary>
        private bool _Eltron;
        #endregion


        #region Constructeur(s)
        /// <summary>
        /// Crée un CParamPort à partir de la définition du paramètre
        /// </summary>
        /// <param name="definition">Infos permettant de créer un controle</param>
        public CParamPort(Param definition, ParamsValues valeurs, bool Eltron, Dictionary<String, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
            _Eltron = Eltron;
        }

        #endregion



        #region Properties



        /// <summary>
        /// Permet d'initialiser le paramètre avec l'objet renvoyé par la méthode GetParametre déjà appelée.
        /// </summary>        
        public override object SetParametre
        {
            set
            {
                _CtrlPort.SerialiseurOption = (SerialiseurOption)value;
                // AfficheDonnee follows every assignment of SerialiseurOption, here and in
                // ConstructControl.
                _CtrlPort.AfficheDonnee();
            }
        }

        #endregion

        #region Class methods


        /// <summary>
        /// Permet d'initialiser le controle
        /// </summary>
        public override int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {

            _OriginalEnabledFlag = Right;

            _CtrlPort = new ControlParamPort();
            // Eltron is set before SerialiseurOption is assigned and AfficheDonnee is called, so
            // both see the flag.
            _CtrlPort.Eltron = _Eltron;
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            _CtrlPort.Info = Definition.Title;
            _CtrlPort.SerialiseurOption = (SerialiseurOption)ParamValue;
            _CtrlPort.AfficheDonnee();

            GeneratedControl.Size = new System.Drawing.Size(264, 44);

            _CtrlPort.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _CtrlPort.Size = new System.Drawing.Size(248, 44);
            _CtrlPort.Location = new System.Drawing.Point(0, 0);

            GeneratedControl.Controls.Add(_CtrlPort);

            if (myEventHandler != null)
            {
                this._CtrlPort.EventApresValidation += myEventHandler;
            }

            // Same 8 px margins as the other parameter panels: 8 px left and top offset, 16 px
            // taken from the parent width.
            GeneratedControl.Location = new System.Drawing.Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Height = 44;
            GeneratedControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            GeneratedControl.Tag = this;

            if (toolTip != null)
                toolTip.SetToolTip(_CtrlPort, Definition.Description);
            GeneratedControl.Enabled = Right;

            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);
            
            // 44 + 16 = 60 px consumed, so the next parameter starts 60 px below WhereIAm.
            return GeneratedControl.Height + 16;
        }

        #endregion

    }
}
