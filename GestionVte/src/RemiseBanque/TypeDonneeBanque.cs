/*
 * Kinds of bank remittance data; each Description is a code-prefixed label, and CD's holds a {0:d}
 * date placeholder to fill with string.Format.
 */
using System.ComponentModel;
using RepGestionBase.Replication;

namespace GestionVte.RemiseBanque
{
    enum TypeDonneeBanque
    {
        [Description("CH - Chèques")]
        Cheque,
        [Description("CC - Cartes de crédits")]
        Carte,
        [Description("CD - Chèques différé : {0:d}")]
        CD,
    }

}
