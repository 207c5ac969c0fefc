/*
 * Three string fields start empty, not null; PNiveaus adds nothing to its list base.
 */
using System.Collections.Generic;

namespace BaseSetup.AideSaisie
{
    public class PNiveau
    {
        public string Libelle = "";
        public string No_Niveau = "";
        public string No_LienGrilleNiveau = "";
    }

    public class PNiveaus : List<PNiveau>
    {
    }

}
