/*
 * Enumerates who receives a guelte, either the store or the salesperson, each value with a French
 * description.
 */
using System.ComponentModel;

namespace cyvaVia
{
    public enum BeneficiaireGueltes
    {
        [Description("Le magasin est le bénéficiaire de la guelte")]
        Magasin = 0,
        [Description("Le vendeur est le bénéficiaire de la guelte")]
        Vendeur = 1
    }
}
