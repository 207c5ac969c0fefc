/*
 * Site configuration switches, one bit each, so any set of them fits in one combined value.
 */
using System;

namespace sydaZo.GestionCdes.Enums
{
  [Flags]
  public enum FlagsConfigSite
  {
    MailEnabled             = 0x00000001,
    RatingPostModeration    = 0x00000002,
    RatingEnabled           = 0x00000004,
    PreparateurIsVendeur    = 0x00000008,
    PaiementParCheque       = 0x00000010,
    PaiementCC              = 0x00000020,
    PaiementSwift           = 0x00000040,
    PaiementBons            = 0x00000080,
    /// <summary>
    /// The next free bit after this one is 0x200.
    /// </summary>
    DoNotBlockReservation   = 0x00000100,
  }
}
