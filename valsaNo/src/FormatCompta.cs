/*
 * Defines two format choices, each with display text in a Description attribute.
 */
using System.ComponentModel;

namespace valsaNo
{
    public enum FormatCompta
    {
        [Description("Normal")]
        Normal = 0,

        [Description("EBP")]
        EBP = 1
    }
}
