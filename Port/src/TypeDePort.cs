using System.ComponentModel;
using TemplateObjet;

namespace Port
{
    /// <summary>
    /// Type du port d'un périphérique. OptionAttribut donne la classe des paramètres du port que
    /// le choix du type crée (070 ControlParamPort).
    /// </summary>
    public enum TypeDePort
    {
        /// <summary>
        /// Valeur par défaut : TOptionPort, qui n'imprime rien.
        /// </summary>
        [Description("Aucun")]
        [OptionAttribut(typeof(TOptionPort))]
        Aucun = 0,
        [Description("Port série (RS232)")]
        [OptionAttribut(typeof(TOptionRS232))]
        RS232,
        [Description("Port parallèle (LPT)")]
        [OptionAttribut(typeof(TOptionLPT))]
        LPT
    }
}
