/*
 * Writes the interchange header and trailer segments. WriteEDI joins the literal "UNB" tag, plain
 * data elements and the composite elements S002 to S005. FinUN builds the closing "UNZ" segment
 * with a count and the control reference. Both use the UNA instance given to the constructor for
 * separators, FiltreService and the segment terminator. Both also write
 * ReferenceDeControleDeLInterchange, so the header and trailer carry the same value.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using mellaNia.Common;
using LoadResources;
using TemplateObjet;
using System.Linq;

namespace mellaNia.EDI.Block
{
    /// <summary>
    /// Segment UNB : Début Message
    /// </summary>
    internal class UNB : UN
    {
        public UNB(UNA UNA)
            : base(UNA)
        {
            // The group list receives the same UNA instance as this segment.
            this._UNGs = new ListUNA<UNG>(UNA);
        }

        public override string WriteEDI()
        {
            StringBuilder Res = new StringBuilder();
            Res.Append("UNB");
            Res.Append(this.UNA.Separateur);
            // Syntax identifier and version form the first element, joined by the internal
            // separator. With the defaults this writes "UNB", E, "UNOA", I, "3".
            Res.Append(this.UNA.FiltreService(IdentifiantDeSyntaxe, 4));
            Res.Append(this.UNA.SerparateurInterne);
            Res.Append(this.UNA.FiltreService(NumeroDeLaVersion, 1));
            // Each composite writes its own leading separator. An entirely empty composite returns
            // "", so nothing, not even a separator, is added at its position.
            Res.Append(S002.WriteEDI(this.UNA));

            Res.Append(S003.WriteEDI(this.UNA));
            Res.Append(S004.WriteEDI(this.UNA));

            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(ReferenceDeControleDeLInterchange, 14));
            Res.Append(S005.WriteEDI(this.UNA));

            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(ReferenceDApplication, 14));
            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(CodePrioritePourLeRraitement, 1));
            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(DemandeDAccuseDeReception, 1));
            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(IdentificationDeLAccordDEchange, 35));
            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(IndicateurDEssai, 1));
            // Trailing empty elements and their separators are trimmed before the segment
            // terminator is appended.
            return Res.ToString().TrimEnd(UNA.Separateur , UNA.SerparateurInterne) + UNA.FinSegment;
        }

        public override string FinUN()
        {
            StringBuilder Res = new StringBuilder();

            // With exactly one group, the count is that group's UNHs count. Otherwise it is the
            // number of groups. So one group with 3 messages writes 3, two groups write 2, and no
            // groups write 0.
            int Nb = _UNGs.Count ;
            if (Nb == 1)
                Nb = _UNGs[0].UNHs.Count;

            Res.Append("UNZ");
            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(Nb.ToString(), 6));
            Res.Append(this.UNA.Separateur);
            Res.Append(this.UNA.FiltreService(ReferenceDeControleDeLInterchange, 14));
            return Res.ToString().TrimEnd(UNA.Separateur , UNA.SerparateurInterne) + UNA.FinSegment;
        }

        private ListUNA<UNG> _UNGs;

        public ListUNA<UNG> UNGs { get { return _UNGs; } }

        public String IdentifiantDeSyntaxe = "UNOA";

        public String NumeroDeLaVersion = "3";

        /// <summary>
        /// S002 : Emetteur
        /// </summary>
        public S002 S002 = new S002();

        /// <summary>
        /// S003 : Destinataire
        /// </summary>
        public S003 S003 = new S003();

        /// <summary>
        /// S004 : Date/heure de préparation
        /// </summary>
        public S004 S004 = new S004();

        public String ReferenceDeControleDeLInterchange = "";

        public S005 S005 = new S005();

        public String ReferenceDApplication = "";

        public String CodePrioritePourLeRraitement = "";

        public String DemandeDAccuseDeReception = "";

        public String IdentificationDeLAccordDEchange = "";

        public String IndicateurDEssai = "";
    }
}
