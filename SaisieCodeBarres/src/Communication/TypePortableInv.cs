/*
 * Enumerates the portable device types used by the inventory communication code, each with display
 * text in a Description attribute; Aucun, value 0, stands for no device.
 */
using System.ComponentModel;

namespace SaisieCodeBarres.Communication
{
    public enum TypePortableInv
    {
        [Description("Aucun portable")]
        Aucun = 0,
        [Description("Opl 97xx")]
        OPL_97xx = 1,
        [Description("PHL 1700")]
        PHL1700 = 2,
        [Description("PHL 2700")]
        PHL2700 = 3,
        [Description("PHL 1700 IRDA")]
        PHL1700IRDA = 4,
        [Description("CPT711")]
        CPT711 = 5,
        [Description("CPT720")]
        CPT720 = 6,
        [Description("OPH 10xx")]
        OPH_10xx = 7,
    }
}
