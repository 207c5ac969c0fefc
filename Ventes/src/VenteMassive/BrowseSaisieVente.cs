/*
 * Specialises Listes.BrowseMem for InfoSaisieVente items, without adding any members.
 */
namespace Ventes.VenteMassive
{
    class browseSaisieVente : Listes.BrowseMem<InfoSaisieVente>
    {
    }
}
