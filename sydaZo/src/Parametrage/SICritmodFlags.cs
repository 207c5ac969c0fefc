using System;
using System.ComponentModel;

namespace sydaZo.Parametrage
{
  /// <summary>
  /// Méthode utilisée par iCatalog pour déterminer la disponibilité de stock d'un article
  /// </summary>
  public enum StockMethod
  {
    /// <summary>
    /// Numeric values are likely stored as settings, so add new methods at the end rather than
    /// renumbering.
    /// </summary>
    [Description("Tout le stock disponible")]
    All = 0,
    [Description("Celui des magasins publiés")]
    OnlyPublished = 1,
    [Description("Celui du magasin Internet seulement ")]
    OnlyInternetMag = 2,
    [Description("Celui des magasins non publiés")]
    OnlyNotPublished = 3,
    [Description("Ne pas gérer le stock sur Internet")]
    DoNotHandle = 4
  }

  /// <summary>
  /// None is zero and cannot be tested with HasFlag, which always returns true for zero.
  /// </summary>
  [Flags]
  public enum SICritmodFlags
  {
    [Description("Aucun")]
    None    = 0x00,
    [Description("Toujours en stock")]
    AlswaysStock = 0x01,
  }
}
