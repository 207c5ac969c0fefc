/*
 * Price basis for the cumulative transfer invoice. The five choices, with explicit values 0 to 4,
 * are the HT purchase or sale price of the sending or receiving store, or the HT transfer price.
 * Each is labelled through its Description attribute.
 */
using System.ComponentModel;

namespace EditionsSpec.FactureTraCumulee
{
    public enum FactureTraCumuleePrix
    {
        [Description("Prix d'achat HT magasin expéditeur")]
        AchatHTMagExpediteur = 0,
        [Description("Prix de cession HT")]
        CessionHT = 1,
        [Description("Prix d'achat HT magasin destinataire")]
        AchatHTMagDestinataire = 2,
        [Description("Prix de vente HT magasin expéditeur")]
        VenteHTMagExpediteur = 3,
        [Description("Prix de vente HT magasin destinataire")]
        VenteHTMagDestinataire=4
    }
}
