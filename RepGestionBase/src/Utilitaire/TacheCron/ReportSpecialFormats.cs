using System.ComponentModel;
namespace RepGestionBase.Utilitaire.TacheCron {
    /// <summary>
    /// Caractéristiques des services de type Rapports ROL
    /// </summary>
    public enum ReportSpecialFormats { 
        /// <summary>
        /// Standard format
        /// </summary>
        [Description("Standard")]
        Standard,
        /// <summary>
        /// Optimisé iPhone
        /// </summary>
        [Description("Optimisé iPhone")]
        iPhone
    }
}
