/*
 * Two lists of payment provider choices, each value paired with the display name in its
 * Description attribute.
 */
using System.ComponentModel;

namespace sydaZo.Parametrage.PaymentsConfig
{
  public enum SIPSSuppliers
  {
    /// <summary>
    /// This is zero, so an unset field of this type reads as MercaNET.
    /// </summary>
    [Description("Mercanet")]
    MercaNET = 0,
    [Description("Sherlocks")]
    Sherlocks = 1,
    [Description("Cyberplus")]
    CyberPlus = 2,
    [Description("SogenActif")]
    Sogen = 3
  }

  public enum CMCICSuppliers
  {
    [Description("Crédit Mutuel")]
    CM = 0,
    [Description("CIC")]
    CIC = 1,
    [Description("OBC")]
    OBC = 2,
  }
}
