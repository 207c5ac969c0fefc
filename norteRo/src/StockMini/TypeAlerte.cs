/*
 * Two alert kinds, described as sales reaching or not reaching a given percentage of stock.
 */
using System.ComponentModel;

namespace norteRo.StockMini
{
  public enum TypeAlerte
  {
    [Description ("Atteindre un % de ventes par rapport au stock")]
    PourcentVentesStock,

    [Description ("Ne pas atteindre un % de ventes par rapport au stock")]
    PourcentNonVentesStock
  }
}
