/*
 * Formats till roll lines in font B. Each line is sized from the roll width in
 * ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB and written through the
 * inherited WriteLn.
 */
using System;

using Port;
using logger;
using RepGestionSQL;
using TemplateObjet.API;
using RepCommon;
using GestionBase.ClassWrite;
using Parametrage;
using LoadResources;

namespace ImpressionDirect.BandeCaisse
{
    public abstract class BCaisseEpson : CodePos
    {
        public void DebutActionBandeB()
        {
            WriteLn(String.Format("--{0}", DateTime.Now).PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB, '-'));
        }

        public void WriteDecaleBandeCaisseB(string libelle)
        {
            WriteLn(String.Format("{0}{1}", "".PadRight(4), TemplateObjet.API.FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB - 4)));
        }

        public void WriteSommeBandeCaisseB(string libelle, decimal Montant)
        {
            // The label and the amount share the width. At a width of 40, the label gets 29
            // characters, then one space, then the amount right-aligned in 10. This lines the
            // amount up with the dashes that BarTotalisationBandeCaisseB prints.
            WriteLn(String.Format("{0} {1}", TemplateObjet.API.FormatString.PadRight(libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB - 10 - 1), TemplateObjet.API.FormatString.PadLeft(String.Format("{0:f}", Montant), 10)));
        }

        public void BarTotalisationBandeCaisseB()
        {
            WriteLn(String.Format("{0} {1}", "".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB - 10 - 1), "".PadLeft(10, '-')));
        }

    }
}
