/*
 * Label sheet layout. Six listing formats hold one to six labels per row (values 0 to 5), and A4
 * has the value 6. FormatPlanche stores the chosen format, A4 by default, with the NoEtiquette and
 * LibelleEtiquette strings, both empty by default.
 */
using LoadResources;
using System.ComponentModel;

namespace EditionsSpec.Etiquettes
{
    public enum TypeFormatPlanche
    {
        [Description("Listing (une étiquette par ligne)")]
        Listing = 0,
        [Description("Listing double")]
        ListingDouble = 1,
        [Description("Listing triple")]
        ListingTriple = 2,
        [Description("Listing quadruple")]
        ListingQuadruple = 3,
        [Description("Listing quintuple")]
        ListingQuintuple = 4,
        [Description("Listing sextuple")]
        ListingSextuple = 5,
        [Description("A4")]
        A4 = 6
    }

    public class FormatPlanche
    {
        public TypeFormatPlanche Format = TypeFormatPlanche.A4;
        public string NoEtiquette = "";
        public string LibelleEtiquette = "";

    }
}
