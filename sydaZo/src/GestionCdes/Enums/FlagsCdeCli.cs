/*
 * Bit flags for a client order; zero (Normale) means none set.
 */
using System;

namespace sydaZo.GestionCdes.Enums
{
  [Flags]
  public enum FlagsCdeCli
  {
    Normale                = 0,
    ConfirmationDemandee   = 0x01,
  }
}
