/*
 * Kinds of email the site sends a customer about an order, payment, shipment or reservation, each
 * with a French label; explicit numbers keep every value fixed if members are reordered.
 */
using System;
using System.ComponentModel;

namespace sydaZo.Parametrage
{
  /// <summary>
  /// Type de mail envoyé au client depuis le site Internet
  /// </summary>
  public enum TypeMailSiteInternet
  {
    /// <summary>
    /// This is zero, so a default or unset value means an order confirmation.
    /// </summary>
    [Description("Confirmation de commande")]
    ConfirmationCde = 0,
    [Description("Annulation de la commande")]
    AnnulationCde = 1,
    [Description("Confirmation de paiement")]
    ConfirmationPaiement = 2,
    [Description("Préparation de la commande")]
    EnPreparation = 3,
    [Description("Avertissement d'expédition")]
    Expedition = 4,
    [Description("Avertissement d'expédition partielle")]
    ExpeditionPartielle = 5,
    [Description("Modification de commande")]
    ModificationCde = 6,
    [Description("Confirmation de réservation")]
    ConfirmationResa = 7,
    [Description("Annulation de réservation")]
    AnnulationResa = 8
  }
}
