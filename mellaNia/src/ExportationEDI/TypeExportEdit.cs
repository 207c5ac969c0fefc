/*
 * Lists two EDI export kinds, each with a Description label.
 */
using System.ComponentModel;

namespace mellaNia.ExportationEDI
{
    public enum TypeExportEdit
    {
        [Description("Inventaire (Invrpt)")]
        Invrpt_35,
        [Description("Vente (Slsrpt)")]
        Slsrpt
    }
}
