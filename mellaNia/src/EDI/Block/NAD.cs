/*
 * Writes the EDIFACT NAD segment. It starts with a party qualifier, then the four composites C082,
 * C058, C080 and C059, each serialized by its own WriteEDI with the UNA. The locality name,
 * territorial division, postal code and country follow as separate elements.
 */
using System;
using System.Linq;
using System.Text;

namespace mellaNia.EDI.Block
{
    class NAD : SegmentEDIFACT
    {
        public string QualifiantDeLIntervenant = "";
        public C082 C082 = new C082();
        public C058 C058 = new C058();
        public C080 C080 = new C080();
        public C059 C059 = new C059();
        public string NomDeLaLocalite = "";
        public string IdentificationDeLaDivisionTerritoriale = "";
        public string CodePostal = "";
        public string Pays = "";

        public NAD(UNA UNA)
            : base(UNA)
        {
        }

        public override string WriteEDI()
        {
            if (_UNA == null) return null;

            StringBuilder s = new StringBuilder();

            s.Append("NAD");
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(QualifiantDeLIntervenant, 3));
            s.Append(C082.WriteEDI(_UNA));
            s.Append(C058.WriteEDI(_UNA));
            s.Append(C080.WriteEDI(_UNA));
            s.Append(C059.WriteEDI(_UNA));
            // Simple elements get an explicit separator here, while the composites above are
            // appended as returned. The FiltreService size argument differs per field, for example
            // 35 for the locality and 9 for the postal code.
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(NomDeLaLocalite, 35));
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(IdentificationDeLaDivisionTerritoriale, 9));
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(CodePostal, 9));
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(Pays, 3));

            return s.ToString().TrimEnd(_UNA.Separateur, _UNA.SerparateurInterne) + _UNA.FinSegment;
        }
    }
}
