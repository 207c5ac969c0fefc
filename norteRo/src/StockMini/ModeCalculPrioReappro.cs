/*
 * Sole restocking-priority mode, described as the item's sales share per store, then per brand.
 */
using System.ComponentModel;

namespace norteRo.StockMini
{
  public enum ModeCalculPrioReappro
  {
    [Description ("Proportion des ventes de l'article par magasin puis par marque")]
    VentesSurLivr
  }
}
