/*
 * Kinds of measure a palier is based on, each with a French display label in its Description.
 */
using System.ComponentModel;

namespace sydaZo.GestionFP
{
  public enum TypePalier
  {
    [Description("Quantité commandée")]
    Qte = 0,
    [Description("Valeur des marchandises")]
    Valeur = 1,
    [Description("Encombrement des produits")]
    Encombrement = 2,
  }
}
