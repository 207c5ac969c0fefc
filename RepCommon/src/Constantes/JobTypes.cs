/*
 * Declares job kinds as combinable bit flags, and four job priorities that each carry a French
 * display label.
 */
using System;

namespace RepCommon.Constantes
{
    [Flags]
    public enum JobTypes
    {
        Standard=1,
        Private=2,
        BlockedToTLR=4,
        Inventaire=8,
        /// <summary>
        /// Tous is 0, the default value, and sets no bit, so test it with equality rather than a
        /// bit mask.
        /// </summary>
        Tous=0
    }
    public enum RepPriorities
    {
        [System.ComponentModel.Description("Urgente")]
        Urgent,
        [System.ComponentModel.Description("Haute")]
        High,
        [System.ComponentModel.Description("Moyenne")]
        Medium,
        /// <summary>
        /// Priorities count up from Urgent at 0 to Low at 3, so a lower number means a more
        /// pressing priority.
        /// </summary>
        [System.ComponentModel.Description("Basse")]
        Low
    }
}
