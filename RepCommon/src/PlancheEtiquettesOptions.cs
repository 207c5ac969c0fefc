/*
 * Label-sheet option flags with one bit each, from 0x01 to 0x20, and no zero member.
 */
using System;

namespace RepCommon
{
    [Flags]
    public enum PlancheEtiquettesOptions
    {
        SansCodeBarres = 0x00000001,
        Sans2ndPrix =    0x00000002,
        InverserMonnaies = 0x00000004,
        EtiquetteSeparation = 0x00000008,
        Marquee = 0x00000010,
        PageBreak = 0x00000020
    }
}
