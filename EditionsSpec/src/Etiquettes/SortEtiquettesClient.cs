/*
 * Client label sort orders. Each carries the SQL ordering expression in its SortEtiquettes
 * attribute. CodePostalVille nests ADDSTR calls over country, postal code, city and member name
 * from the billing address view.
 */
using System.ComponentModel;

namespace EditionsSpec.Etiquettes
{
    public enum SortEtiquettesClient
    {
        [Description("Par nom")]
        [SortEtiquettes("membre.nom")]
        Alpha = 0,
        [Description("Par géolocalisation")]
        [SortEtiquettes("ADDSTR(_view_u_adresses_facturation.pays, '', ADDSTR(_view_u_adresses_facturation.code_postal, '', ADDSTR(_view_u_adresses_facturation.ville, '', membre.nom)))")]
        CodePostalVille = 1
    }
}
