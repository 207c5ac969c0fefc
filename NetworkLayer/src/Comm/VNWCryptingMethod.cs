/*
 * Lists the selectable encryption methods (none, DES, triple DES or AES), each with a French
 * display description.
 */
using System.ComponentModel;

namespace NetworkLayer.Comm
{
    public enum VNWCryptingMethod
    {
        [Description("Aucun")]
        None,

        [Description("DES")]
        DES,
        [Description("3DES")]
        DES3,
        [Description("AES")]
        AES
    }

}
