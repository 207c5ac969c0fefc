/*
 * Lists the EDI norms as fixed-numbered values, each with a display label read through a
 * Description attribute.
 */
using System.ComponentModel;

namespace mellaNia.Common
{
    #region NORMEEDI
    
    public enum NormeEDI
    {
        [Description("Aucune")]
        Aucune=0,
        [Description("Eancom D96A")]
        Eancom_D96A=1,
        [Description("GS1 Xml(Non supporté)")]
        GS1_Xml=2,
        [Description("Eancom D96A par linéarisation")]
        Eancom_D96A_Ligne = 3,
    }
    #endregion
}
