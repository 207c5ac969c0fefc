using System.ComponentModel;

namespace RepCommon.Formats
{
    /// <summary>
    /// Les formats de numéro de téléphone
    /// </summary>
    public enum TypePhone
    {
        /// <summary>
        /// Français
        /// </summary>
        [Description("Français")]
        Francais,
        /// <summary>
        /// International is 1, after the default Francais at 0.
        /// </summary>
        [Description("International")]
        International
    }
}
