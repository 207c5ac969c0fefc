/*
 * Describes a parallel (LPT) printer port. It builds an LPT port from its own settings and opens
 * an owned settings form, relaying that form's reactivation to its own subscribers. Its two
 * overrides let the inherited print methods run and pick the Lpt lookup entry.
 */
using System;
using TemplateObjet;
using System.Windows.Forms;
using TemplateObjet.ParamsControl;

namespace Port
{
    [Serializable]
    public class TOptionLPT : TOptionPort
    {
        /// <summary>
        /// Default port name, shown by ParamToString and passed to the LPT port through this
        /// option.
        /// </summary>
        public String PortName="LPT1";

        public TOptionLPT()
        {
            TypeDePort = TypeDePort.LPT;
        }

        public override IPort CreatePort()
        {
            return new LPT(this);
        }

        public override string ParamToString()
        {
            return LoadResources.LoadPack.StringFormat("Port {0}", new Object[] { PortName });
        }
        public override void Param(Form Parent)
        {
            SaisieParamLPT Sp=new SaisieParamLPT(this);
            // Forwards the form's event through OnApresParentReactive, so listeners on this option
            // are notified rather than listeners on the form.
            Sp.ApresParentReactive+= new EventHandler(s_ApresParentReactive);
            Sp.ShowOwned(Parent);
        }
        void s_ApresParentReactive(object sender, EventArgs e)
        {
            OnApresParentReactive();
        }
        public override bool IsParametrage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Without this override the base getter throws, so every inherited print method would
        /// fail.
        /// </summary>
        public override TypePortParam TypePortParam
        {
            get
            {
                return TypePortParam.Lpt;
            }
        }
    }
}
